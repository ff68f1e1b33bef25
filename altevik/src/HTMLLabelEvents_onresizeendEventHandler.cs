/*
 * Declares a parameterless delegate returning nothing, marked invisible to COM callers.
 */
using System.Runtime.InteropServices;

namespace altevik
{
    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onresizeendEventHandler();
}
