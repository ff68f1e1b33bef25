/*
 * Declares a parameterless delegate type returning bool, hidden from COM.
 */
namespace altevik
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLElementEvents_onselectstartEventHandler();
}
