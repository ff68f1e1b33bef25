/*
 * Declares a parameterless, void-returning delegate type that COM cannot see.
 */
namespace altevik
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLElementEvents_onrowenterEventHandler();
}
