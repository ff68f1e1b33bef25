/*
 * Declares a parameterless, void-returning delegate type that COM clients cannot see.
 */
using System.Runtime.InteropServices;

namespace altevik
{
    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onreadystatechangeEventHandler();
}
