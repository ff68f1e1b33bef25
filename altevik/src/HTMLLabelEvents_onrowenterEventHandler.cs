/*
 * Declares a void delegate taking no arguments, kept out of COM's view.
 */
using System.Runtime.InteropServices;

namespace altevik
{
    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onrowenterEventHandler();
}
