/*
 * Declares parameterless delegate types for text-container events (mouse, move, paste, resize,
 * row, scroll and select), each usable as the handler type of a .NET event, and each hidden from
 * COM by the same attribute.
 */
namespace altevik
{
    /// <summary>
    /// ComVisible(false) keeps this delegate out of any COM type library exported from the
    /// assembly, so COM clients cannot see the type; the same attribute precedes every delegate
    /// below.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onmousedownEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onmouseenterEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onmouseleaveEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onmousemoveEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onmouseoutEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onmouseoverEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onmouseupEventHandler();
    /// <summary>
    /// Unlike the mouse handlers above it, this one returns bool, so whoever invokes it gets a
    /// value back; with several handlers combined into one multicast delegate, only the last
    /// handler's result is returned.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLTextContainerEvents_onmousewheelEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onmoveEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onmoveendEventHandler();
    /// <summary>
    /// Among the move and resize groups only the start events return bool; move, moveend, resize
    /// and resizeend return void.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLTextContainerEvents_onmovestartEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onpageEventHandler();
    /// <summary>
    /// Paste also returns bool, unlike the page and propertychange handlers around it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLTextContainerEvents_onpasteEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onpropertychangeEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onreadystatechangeEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onresizeEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onresizeendEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLTextContainerEvents_onresizestartEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onrowenterEventHandler();
    /// <summary>
    /// Rowexit returns bool while rowenter, rowsdelete and rowsinserted return void.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLTextContainerEvents_onrowexitEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onrowsdeleteEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onrowsinsertedEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onscrollEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void HTMLTextContainerEvents_onselectEventHandler();
    /// <summary>
    /// Selectstart is the sixth bool-returning delegate, and no delegate here takes parameters, so
    /// a handler gets no event data through its signature.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate bool HTMLTextContainerEvents_onselectstartEventHandler();
}
