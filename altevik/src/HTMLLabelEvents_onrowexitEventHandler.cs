/*
 * Declares a delegate taking no arguments that returns a bool, excluded from COM.
 */
using System.Runtime.InteropServices;

namespace altevik
{
    [ComVisible(false)]
    public delegate bool HTMLLabelEvents_onrowexitEventHandler();
}
