/*
 * Declares a parameterless delegate type returning bool; multicast invocation yields the last
 * handler's result.
 */
namespace altevik
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onrowexitEventHandler();
}
