/*
 * Declares a parameterless delegate whose handlers return a bool, not exposed to COM.
 */
using System.Runtime.InteropServices;

namespace altevik
{
    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onselectstartEventHandler();
}
