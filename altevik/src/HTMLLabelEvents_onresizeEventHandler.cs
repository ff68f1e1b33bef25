/*
 * Declares a delegate type with no arguments and no result, excluded from COM.
 */
using System.Runtime.InteropServices;

namespace altevik
{
    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onresizeEventHandler();
}
