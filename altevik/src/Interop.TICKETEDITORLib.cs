/*
 * Declares parameterless delegate signatures for handlers of form element events, covering mouse,
 * move, resize, paste, row, scroll, selection, reset and submit notifications. Each one is hidden
 * from COM, so these types serve only managed subscribers. Some handlers return a bool to the code
 * raising the event, and the others return nothing.
 */
using System.Runtime.InteropServices;

namespace altevik
{
    /// <summary>
    /// ComVisible(false) keeps this delegate type out of COM type library export, even when the
    /// assembly itself is COM visible.
    /// </summary>
    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onmouseoutEventHandler();
    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onmouseoverEventHandler();
    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onmouseupEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onmousewheelEventHandler();
    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onmoveEventHandler();
    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onmoveendEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onmovestartEventHandler();
    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onpageEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onpasteEventHandler();
    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onpropertychangeEventHandler();
    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onreadystatechangeEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onresetEventHandler();
    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onresizeEventHandler();
    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onresizeendEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onresizestartEventHandler();
    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onrowenterEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onrowexitEventHandler();
    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onrowsdeleteEventHandler();
    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onrowsinsertedEventHandler();
    [ComVisible(false)]
    public delegate void HTMLFormElementEvents_onscrollEventHandler();
    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onselectstartEventHandler();
    /// <summary>
    /// With several subscribers attached, invoking this multicast delegate yields only the last
    /// handler's bool result.
    /// </summary>
    [ComVisible(false)]
    public delegate bool HTMLFormElementEvents_onsubmitEventHandler();
}
