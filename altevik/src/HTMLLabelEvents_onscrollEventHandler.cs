/*
 * Declares a parameterless delegate returning nothing, kept out of COM's view.
 */
using System.Runtime.InteropServices;

namespace altevik
{
    [ComVisible(false)]
    public delegate void HTMLLabelEvents_onscrollEventHandler();
}
