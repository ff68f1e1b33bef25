/*
 * Declares a parameterless delegate with no return value, hidden from COM clients.
 */
using System.Runtime.InteropServices;

namespace altevik
{
    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onpropertychangeEventHandler();
}
