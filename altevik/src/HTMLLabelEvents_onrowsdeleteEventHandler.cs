/*
 * Declares a parameterless delegate with no return value, invisible to COM clients.
 */
using System.Runtime.InteropServices;

namespace altevik
{
    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onrowsdeleteEventHandler();
}
