/*
 * Receives HTML anchor element events through the HTMLAnchorEvents2 interface and hands each one
 * to a matching delegate field, so managed code can handle only the events it cares about. Each
 * interface method checks its own delegate field and, when one is set, passes the IHTMLEventObj
 * argument straight through to it. Methods whose signature returns bool pass the delegate's result
 * back to their caller, and return false when no delegate is set. Void methods do nothing in that
 * case. The internal constructor starts every delegate field at null and the cookie field at zero,
 * so a new helper handles no event until a delegate is assigned.
 */
namespace altevik
{
  using System.Runtime.InteropServices;

  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed partial class HTMLAnchorEvents2_SinkHelper : HTMLAnchorEvents2
  {
    /// <summary>
    /// Returns the delegate's result unchanged. With no delegate set it returns false, so an
    /// unhandled help event gives the same answer as a delegate that returns false.
    /// </summary>
    public bool onhelp(IHTMLEventObj a)
    {
      // The null test is what lets an unassigned event be skipped; invoking a null delegate
      // directly would throw NullReferenceException back into the COM caller.
      if (this.m_onhelpDelegate != null)
        return this.m_onhelpDelegate(a);
      else
        return false;
    }

    /// <summary>
    /// Example: if m_onclickDelegate holds a handler that returns true, a click yields true here;
    /// setting the field back to null makes the next click return false without calling anything.
    /// </summary>
    public bool onclick(IHTMLEventObj a)
    {
      if (this.m_onclickDelegate != null)
        return this.m_onclickDelegate(a);
      else
        return false;
    }

    /// <summary>
    /// Double clicks use their own delegate field, separate from the single-click one, so assigning
    /// one leaves the other event unhandled.
    /// </summary>
    public bool ondblclick(IHTMLEventObj a)
    {
      if (this.m_ondblclickDelegate != null)
        return this.m_ondblclickDelegate(a);
      else
        return false;
    }

    /// <summary>
    /// onkeypress returns bool, while onkeydown and onkeyup below are void, so of the three key
    /// events only key presses can hand a result back to the caller.
    /// </summary>
    public bool onkeypress(IHTMLEventObj a)
    {
      if (this.m_onkeypressDelegate != null)
        return this.m_onkeypressDelegate(a);
      else
        return false;
    }

    /// <summary>
    /// Void handler: nothing is returned to the caller, and when the field is null the event is
    /// dropped without any effect.
    /// </summary>
    public void onkeydown(IHTMLEventObj a)
    {
      if (this.m_onkeydownDelegate != null)
        this.m_onkeydownDelegate(a);
    }

    public void onkeyup(IHTMLEventObj a)
    {
      if (this.m_onkeyupDelegate != null)
        this.m_onkeyupDelegate(a);
    }

    /// <summary>
    /// The mouse handlers from here through onmouseup are all void and only forward the event
    /// object to their delegate.
    /// </summary>
    public void onmouseout(IHTMLEventObj a)
    {
      if (this.m_onmouseoutDelegate != null)
        this.m_onmouseoutDelegate(a);
    }

    /// <summary>
    /// Mouse-over and mouse-out have separate fields, so handling entry and exit needs both
    /// delegates set.
    /// </summary>
    public void onmouseover(IHTMLEventObj a)
    {
      if (this.m_onmouseoverDelegate != null)
        this.m_onmouseoverDelegate(a);
    }

    public void onmousemove(IHTMLEventObj a)
    {
      if (this.m_onmousemoveDelegate != null)
        this.m_onmousemoveDelegate(a);
    }

    public void onmousedown(IHTMLEventObj a)
    {
      if (this.m_onmousedownDelegate != null)
        this.m_onmousedownDelegate(a);
    }

    public void onmouseup(IHTMLEventObj a)
    {
      if (this.m_onmouseupDelegate != null)
        this.m_onmouseupDelegate(a);
    }

    /// <summary>
    /// Like the other bool handlers, the result comes from the delegate or defaults to false when
    /// none is assigned.
    /// </summary>
    public bool onselectstart(IHTMLEventObj a)
    {
      if (this.m_onselectstartDelegate != null)
        return this.m_onselectstartDelegate(a);
      else
        return false;
    }

    public void onfilterchange(IHTMLEventObj a)
    {
      if (this.m_onfilterchangeDelegate != null)
        this.m_onfilterchangeDelegate(a);
    }

    /// <summary>
    /// First of the drag handlers. ondrag, ondragenter, ondragover and ondrop also return bool,
    /// while ondragend and ondragleave are void.
    /// </summary>
    public bool ondragstart(IHTMLEventObj a)
    {
      if (this.m_ondragstartDelegate != null)
        return this.m_ondragstartDelegate(a);
      else
        return false;
    }

    /// <summary>
    /// Data-binding events: onbeforeupdate, onerrorupdate and onrowexit return bool, while
    /// onafterupdate, onrowenter and the three dataset events are void.
    /// </summary>
    public bool onbeforeupdate(IHTMLEventObj a)
    {
      if (this.m_onbeforeupdateDelegate != null)
        return this.m_onbeforeupdateDelegate(a);
      else
        return false;
    }

    public void onafterupdate(IHTMLEventObj a)
    {
      if (this.m_onafterupdateDelegate != null)
        this.m_onafterupdateDelegate(a);
    }

    public bool onerrorupdate(IHTMLEventObj a)
    {
      if (this.m_onerrorupdateDelegate != null)
        return this.m_onerrorupdateDelegate(a);
      else
        return false;
    }

    public bool onrowexit(IHTMLEventObj a)
    {
      if (this.m_onrowexitDelegate != null)
        return this.m_onrowexitDelegate(a);
      else
        return false;
    }

    public void onrowenter(IHTMLEventObj a)
    {
      if (this.m_onrowenterDelegate != null)
        this.m_onrowenterDelegate(a);
    }

    public void ondatasetchanged(IHTMLEventObj a)
    {
      if (this.m_ondatasetchangedDelegate != null)
        this.m_ondatasetchangedDelegate(a);
    }

    public void ondataavailable(IHTMLEventObj a)
    {
      if (this.m_ondataavailableDelegate != null)
        this.m_ondataavailableDelegate(a);
    }

    public void ondatasetcomplete(IHTMLEventObj a)
    {
      if (this.m_ondatasetcompleteDelegate != null)
        this.m_ondatasetcompleteDelegate(a);
    }

    public void onlosecapture(IHTMLEventObj a)
    {
      if (this.m_onlosecaptureDelegate != null)
        this.m_onlosecaptureDelegate(a);
    }

    /// <summary>
    /// The event object is passed on as received; this method neither reads nor changes it before
    /// the delegate sees it.
    /// </summary>
    public void onpropertychange(IHTMLEventObj a)
    {
      if (this.m_onpropertychangeDelegate != null)
        this.m_onpropertychangeDelegate(a);
    }

    public void onscroll(IHTMLEventObj a)
    {
      if (this.m_onscrollDelegate != null)
        this.m_onscrollDelegate(a);
    }

    /// <summary>
    /// Focus and blur each have their own field, separate from the onfocusin and onfocusout fields
    /// further down, so each of these four events needs its own delegate.
    /// </summary>
    public void onfocus(IHTMLEventObj a)
    {
      if (this.m_onfocusDelegate != null)
        this.m_onfocusDelegate(a);
    }

    public void onblur(IHTMLEventObj a)
    {
      if (this.m_onblurDelegate != null)
        this.m_onblurDelegate(a);
    }

    public void onresize(IHTMLEventObj a)
    {
      if (this.m_onresizeDelegate != null)
        this.m_onresizeDelegate(a);
    }

    /// <summary>
    /// ondrag returns the delegate's bool, or false when no drag delegate is set, in the same way
    /// as ondragstart.
    /// </summary>
    public bool ondrag(IHTMLEventObj a)
    {
      if (this.m_ondragDelegate != null)
        return this.m_ondragDelegate(a);
      else
        return false;
    }

    public void ondragend(IHTMLEventObj a)
    {
      if (this.m_ondragendDelegate != null)
        this.m_ondragendDelegate(a);
    }

    public bool ondragenter(IHTMLEventObj a)
    {
      if (this.m_ondragenterDelegate != null)
        return this.m_ondragenterDelegate(a);
      else
        return false;
    }

    public bool ondragover(IHTMLEventObj a)
    {
      if (this.m_ondragoverDelegate != null)
        return this.m_ondragoverDelegate(a);
      else
        return false;
    }

    public void ondragleave(IHTMLEventObj a)
    {
      if (this.m_ondragleaveDelegate != null)
        this.m_ondragleaveDelegate(a);
    }

    public bool ondrop(IHTMLEventObj a)
    {
      if (this.m_ondropDelegate != null)
        return this.m_ondropDelegate(a);
      else
        return false;
    }

    /// <summary>
    /// Clipboard events come in before/after pairs, and all six of them return bool, defaulting to
    /// false when their delegate is unset.
    /// </summary>
    public bool onbeforecut(IHTMLEventObj a)
    {
      if (this.m_onbeforecutDelegate != null)
        return this.m_onbeforecutDelegate(a);
      else
        return false;
    }

    public bool oncut(IHTMLEventObj a)
    {
      if (this.m_oncutDelegate != null)
        return this.m_oncutDelegate(a);
      else
        return false;
    }

    public bool onbeforecopy(IHTMLEventObj a)
    {
      if (this.m_onbeforecopyDelegate != null)
        return this.m_onbeforecopyDelegate(a);
      else
        return false;
    }

    public bool oncopy(IHTMLEventObj a)
    {
      if (this.m_oncopyDelegate != null)
        return this.m_oncopyDelegate(a);
      else
        return false;
    }

    public bool onbeforepaste(IHTMLEventObj a)
    {
      if (this.m_onbeforepasteDelegate != null)
        return this.m_onbeforepasteDelegate(a);
      else
        return false;
    }

    public bool onpaste(IHTMLEventObj a)
    {
      if (this.m_onpasteDelegate != null)
        return this.m_onpasteDelegate(a);
      else
        return false;
    }

    /// <summary>
    /// Returns bool like the clipboard handlers; with no delegate assigned the result is false.
    /// </summary>
    public bool oncontextmenu(IHTMLEventObj a)
    {
      if (this.m_oncontextmenuDelegate != null)
        return this.m_oncontextmenuDelegate(a);
      else
        return false;
    }

    /// <summary>
    /// Row and cell change events are void, so their delegates can only observe the event and
    /// cannot return a result.
    /// </summary>
    public void onrowsdelete(IHTMLEventObj a)
    {
      if (this.m_onrowsdeleteDelegate != null)
        this.m_onrowsdeleteDelegate(a);
    }

    public void onrowsinserted(IHTMLEventObj a)
    {
      if (this.m_onrowsinsertedDelegate != null)
        this.m_onrowsinsertedDelegate(a);
    }

    public void oncellchange(IHTMLEventObj a)
    {
      if (this.m_oncellchangeDelegate != null)
        this.m_oncellchangeDelegate(a);
    }

    /// <summary>
    /// Ready-state, layout and page events are void and are forwarded only when their delegate
    /// field is set.
    /// </summary>
    public void onreadystatechange(IHTMLEventObj a)
    {
      if (this.m_onreadystatechangeDelegate != null)
        this.m_onreadystatechangeDelegate(a);
    }

    public void onlayoutcomplete(IHTMLEventObj a)
    {
      if (this.m_onlayoutcompleteDelegate != null)
        this.m_onlayoutcompleteDelegate(a);
    }

    public void onpage(IHTMLEventObj a)
    {
      if (this.m_onpageDelegate != null)
        this.m_onpageDelegate(a);
    }

    public void onmouseenter(IHTMLEventObj a)
    {
      if (this.m_onmouseenterDelegate != null)
        this.m_onmouseenterDelegate(a);
    }

    public void onmouseleave(IHTMLEventObj a)
    {
      if (this.m_onmouseleaveDelegate != null)
        this.m_onmouseleaveDelegate(a);
    }

    /// <summary>
    /// Activation events: the before-variants onbeforedeactivate and onbeforeactivate return bool,
    /// while onactivate and ondeactivate are void.
    /// </summary>
    public void onactivate(IHTMLEventObj a)
    {
      if (this.m_onactivateDelegate != null)
        this.m_onactivateDelegate(a);
    }

    public void ondeactivate(IHTMLEventObj a)
    {
      if (this.m_ondeactivateDelegate != null)
        this.m_ondeactivateDelegate(a);
    }

    public bool onbeforedeactivate(IHTMLEventObj a)
    {
      if (this.m_onbeforedeactivateDelegate != null)
        return this.m_onbeforedeactivateDelegate(a);
      else
        return false;
    }

    public bool onbeforeactivate(IHTMLEventObj a)
    {
      if (this.m_onbeforeactivateDelegate != null)
        return this.m_onbeforeactivateDelegate(a);
      else
        return false;
    }

    public void onfocusin(IHTMLEventObj a)
    {
      if (this.m_onfocusinDelegate != null)
        this.m_onfocusinDelegate(a);
    }

    public void onfocusout(IHTMLEventObj a)
    {
      if (this.m_onfocusoutDelegate != null)
        this.m_onfocusoutDelegate(a);
    }

    public void onmove(IHTMLEventObj a)
    {
      if (this.m_onmoveDelegate != null)
        this.m_onmoveDelegate(a);
    }

    /// <summary>
    /// oncontrolselect, onmovestart, onresizestart and onmousewheel return bool; onmove, onmoveend
    /// and onresizeend are void.
    /// </summary>
    public bool oncontrolselect(IHTMLEventObj a)
    {
      if (this.m_oncontrolselectDelegate != null)
        return this.m_oncontrolselectDelegate(a);
      else
        return false;
    }

    public bool onmovestart(IHTMLEventObj a)
    {
      if (this.m_onmovestartDelegate != null)
        return this.m_onmovestartDelegate(a);
      else
        return false;
    }

    public void onmoveend(IHTMLEventObj a)
    {
      if (this.m_onmoveendDelegate != null)
        this.m_onmoveendDelegate(a);
    }

    public bool onresizestart(IHTMLEventObj a)
    {
      if (this.m_onresizestartDelegate != null)
        return this.m_onresizestartDelegate(a);
      else
        return false;
    }

    public void onresizeend(IHTMLEventObj a)
    {
      if (this.m_onresizeendDelegate != null)
        this.m_onresizeendDelegate(a);
    }

    /// <summary>
    /// Same pattern as the other bool handlers: the wheel delegate's result, or false if that field
    /// is null.
    /// </summary>
    public bool onmousewheel(IHTMLEventObj a)
    {
      if (this.m_onmousewheelDelegate != null)
        return this.m_onmousewheelDelegate(a);
      else
        return false;
    }

    /// <summary>
    /// Internal, so only code in this assembly can call this constructor to create a helper.
    /// </summary>
    internal HTMLAnchorEvents2_SinkHelper()
    {
      // The cookie starts at zero alongside the null delegates, so every new helper begins in the
      // same state.
      this.m_dwCookie = 0;
      // Every delegate starts null, so until one is assigned its event method returns false or
      // does nothing. Assigning these fields one by one is how individual events are turned on.
      this.m_onhelpDelegate = null;
      this.m_onclickDelegate = null;
      this.m_ondblclickDelegate = null;
      this.m_onkeypressDelegate = null;
      this.m_onkeydownDelegate = null;
      this.m_onkeyupDelegate = null;
      this.m_onmouseoutDelegate = null;
      this.m_onmouseoverDelegate = null;
      this.m_onmousemoveDelegate = null;
      this.m_onmousedownDelegate = null;
      this.m_onmouseupDelegate = null;
      this.m_onselectstartDelegate = null;
      this.m_onfilterchangeDelegate = null;
      this.m_ondragstartDelegate = null;
      this.m_onbeforeupdateDelegate = null;
      this.m_onafterupdateDelegate = null;
      this.m_onerrorupdateDelegate = null;
      this.m_onrowexitDelegate = null;
      this.m_onrowenterDelegate = null;
      this.m_ondatasetchangedDelegate = null;
      this.m_ondataavailableDelegate = null;
      this.m_ondatasetcompleteDelegate = null;
      this.m_onlosecaptureDelegate = null;
      this.m_onpropertychangeDelegate = null;
      this.m_onscrollDelegate = null;
      this.m_onfocusDelegate = null;
      this.m_onblurDelegate = null;
      this.m_onresizeDelegate = null;
      this.m_ondragDelegate = null;
      this.m_ondragendDelegate = null;
      this.m_ondragenterDelegate = null;
      this.m_ondragoverDelegate = null;
      this.m_ondragleaveDelegate = null;
      this.m_ondropDelegate = null;
      this.m_onbeforecutDelegate = null;
      this.m_oncutDelegate = null;
      this.m_onbeforecopyDelegate = null;
      this.m_oncopyDelegate = null;
      this.m_onbeforepasteDelegate = null;
      this.m_onpasteDelegate = null;
      this.m_oncontextmenuDelegate = null;
      this.m_onrowsdeleteDelegate = null;
      this.m_onrowsinsertedDelegate = null;
      this.m_oncellchangeDelegate = null;
      this.m_onreadystatechangeDelegate = null;
      this.m_onlayoutcompleteDelegate = null;
      this.m_onpageDelegate = null;
      this.m_onmouseenterDelegate = null;
      this.m_onmouseleaveDelegate = null;
      this.m_onactivateDelegate = null;
      this.m_ondeactivateDelegate = null;
      this.m_onbeforedeactivateDelegate = null;
      this.m_onbeforeactivateDelegate = null;
      this.m_onfocusinDelegate = null;
      this.m_onfocusoutDelegate = null;
      this.m_onmoveDelegate = null;
      this.m_oncontrolselectDelegate = null;
      this.m_onmovestartDelegate = null;
      this.m_onmoveendDelegate = null;
      this.m_onresizestartDelegate = null;
      this.m_onresizeendDelegate = null;
      // The mouse wheel delegate is the last one cleared. An event method added to this class
      // needs its delegate field cleared here in the same way to keep that starting state.
      this.m_onmousewheelDelegate = null;
    }
  }
}
