/*
 * Receives table events through one public method per event and passes each call's IHTMLEventObj
 * argument to the matching delegate field, so callers pick the events they handle by assigning
 * only those fields. Handlers declared to return bool give false when their field is null and
 * otherwise return the delegate's result. Void handlers do nothing when their field is null. The
 * internal constructor starts every delegate field as null and m_dwCookie as 0, so a new instance
 * ignores all events until fields are assigned.
 */
namespace altevik {
    #region HTMLTableEvents2_SinkHelper class

    /// <summary>
    /// Wrapper class for handling events coming from objects that support the HTMLTableEvents2
    /// event interface.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed partial class HTMLTableEvents2_SinkHelper
    {
        /// <summary>
        /// Every bool handler works this way. The null check comes first, so an unset field gives
        /// false instead of a NullReferenceException from invoking null. A set field's result is
        /// passed back unchanged. If the delegate holds several targets, C# calls them in order and
        /// returns only the last one's result, so targets returning true and then false make this
        /// method return false.
        /// </summary>
        public bool onhelp(mshtml.IHTMLEventObj a)
        {
            return m_onhelpDelegate == null?false:
                m_onhelpDelegate(a);
        }

        /// <summary>
        /// With no delegate assigned, onclick returns false. With a delegate that returns true, it
        /// returns true. A result of false therefore cannot tell a missing handler from a handler
        /// that answered false.
        /// </summary>
        public bool onclick(mshtml.IHTMLEventObj a)
        {
            return m_onclickDelegate == null?false:
                m_onclickDelegate(a);
        }

        /// <summary>
        /// Each event has its own field, so assigning only the onclick delegate leaves this method
        /// returning false.
        /// </summary>
        public bool ondblclick(mshtml.IHTMLEventObj a)
        {
            return m_ondblclickDelegate == null?false:
                m_ondblclickDelegate(a);
        }

        /// <summary>
        /// The keyboard events use both shapes: onkeypress returns a bool, while onkeydown and
        /// onkeyup below return nothing, so only keypress hands a handler's answer back to its
        /// caller.
        /// </summary>
        public bool onkeypress(mshtml.IHTMLEventObj a)
        {
            return m_onkeypressDelegate == null?false:
                m_onkeypressDelegate(a);
        }

        /// <summary>
        /// Every void handler works this way. With its field set, the delegate runs with the event
        /// object. With the field null, the call returns with no effect. An exception thrown by the
        /// delegate propagates to whoever called this method.
        /// </summary>
        public void onkeydown(mshtml.IHTMLEventObj a)
        {
            if (m_onkeydownDelegate != null) {
              m_onkeydownDelegate(a);
              return;
            }
        }

        public void onkeyup(mshtml.IHTMLEventObj a)
        {
            if (m_onkeyupDelegate != null) {
              m_onkeyupDelegate(a);
              return;
            }
        }

        /// <summary>
        /// The handlers onmouseout, onmouseover, onmousemove, onmousedown and onmouseup all have
        /// the void shape, so nothing their delegates produce reaches the caller.
        /// </summary>
        public void onmouseout(mshtml.IHTMLEventObj a)
        {
            if (m_onmouseoutDelegate != null) {
              m_onmouseoutDelegate(a);
              return;
            }
        }

        public void onmouseover(mshtml.IHTMLEventObj a)
        {
            if (m_onmouseoverDelegate != null) {
              m_onmouseoverDelegate(a);
              return;
            }
        }

        public void onmousemove(mshtml.IHTMLEventObj a)
        {
            if (m_onmousemoveDelegate != null) {
              m_onmousemoveDelegate(a);
              return;
            }
        }

        public void onmousedown(mshtml.IHTMLEventObj a)
        {
            if (m_onmousedownDelegate != null) {
              m_onmousedownDelegate(a);
              return;
            }
        }

        public void onmouseup(mshtml.IHTMLEventObj a)
        {
            if (m_onmouseupDelegate != null) {
              m_onmouseupDelegate(a);
              return;
            }
        }

        /// <summary>
        /// Unlike the mouse handlers just above, onselectstart reports a bool. It is false both
        /// when no delegate is assigned and when the delegate answers false.
        /// </summary>
        public bool onselectstart(mshtml.IHTMLEventObj a)
        {
            return m_onselectstartDelegate == null?false:
                m_onselectstartDelegate(a);
        }

        /// <summary>
        /// The event object is forwarded as received, so the delegate sees the same reference the
        /// caller passed.
        /// </summary>
        public void onfilterchange(mshtml.IHTMLEventObj a)
        {
            if (m_onfilterchangeDelegate != null) {
              m_onfilterchangeDelegate(a);
              return;
            }
        }

        /// <summary>
        /// Among the drag events, ondragstart, ondrag, ondragenter, ondragover and ondrop return
        /// bool, while ondragend and ondragleave are void. Each must keep its declared shape
        /// because its callers bind to that signature.
        /// </summary>
        public bool ondragstart(mshtml.IHTMLEventObj a)
        {
            return m_ondragstartDelegate == null?false:
                m_ondragstartDelegate(a);
        }

        /// <summary>
        /// The pair onbeforeupdate and onafterupdate differ in shape: only the before method
        /// returns the delegate's bool, and the after method below returns nothing.
        /// </summary>
        public bool onbeforeupdate(mshtml.IHTMLEventObj a)
        {
            return m_onbeforeupdateDelegate == null?false:
                m_onbeforeupdateDelegate(a);
        }

        public void onafterupdate(mshtml.IHTMLEventObj a)
        {
            if (m_onafterupdateDelegate != null) {
              m_onafterupdateDelegate(a);
              return;
            }
        }

        public bool onerrorupdate(mshtml.IHTMLEventObj a)
        {
            return m_onerrorupdateDelegate == null?false:
                m_onerrorupdateDelegate(a);
        }

        /// <summary>
        /// onrowexit returns a bool, while its counterpart onrowenter just below is void.
        /// </summary>
        public bool onrowexit(mshtml.IHTMLEventObj a)
        {
            return m_onrowexitDelegate == null?false:
                m_onrowexitDelegate(a);
        }

        public void onrowenter(mshtml.IHTMLEventObj a)
        {
            if (m_onrowenterDelegate != null) {
              m_onrowenterDelegate(a);
              return;
            }
        }

        /// <summary>
        /// ondatasetchanged, ondataavailable and ondatasetcomplete share no state, so each needs
        /// its own delegate assigned even if one handler should serve all three.
        /// </summary>
        public void ondatasetchanged(mshtml.IHTMLEventObj a)
        {
            if (m_ondatasetchangedDelegate != null) {
              m_ondatasetchangedDelegate(a);
              return;
            }
        }

        public void ondataavailable(mshtml.IHTMLEventObj a)
        {
            if (m_ondataavailableDelegate != null) {
              m_ondataavailableDelegate(a);
              return;
            }
        }

        public void ondatasetcomplete(mshtml.IHTMLEventObj a)
        {
            if (m_ondatasetcompleteDelegate != null) {
              m_ondatasetcompleteDelegate(a);
              return;
            }
        }

        public void onlosecapture(mshtml.IHTMLEventObj a)
        {
            if (m_onlosecaptureDelegate != null) {
              m_onlosecaptureDelegate(a);
              return;
            }
        }

        public void onpropertychange(mshtml.IHTMLEventObj a)
        {
            if (m_onpropertychangeDelegate != null) {
              m_onpropertychangeDelegate(a);
              return;
            }
        }

        public void onscroll(mshtml.IHTMLEventObj a)
        {
            if (m_onscrollDelegate != null) {
              m_onscrollDelegate(a);
              return;
            }
        }

        public void onfocus(mshtml.IHTMLEventObj a)
        {
            if (m_onfocusDelegate != null) {
              m_onfocusDelegate(a);
              return;
            }
        }

        public void onblur(mshtml.IHTMLEventObj a)
        {
            if (m_onblurDelegate != null) {
              m_onblurDelegate(a);
              return;
            }
        }

        public void onresize(mshtml.IHTMLEventObj a)
        {
            if (m_onresizeDelegate != null) {
              m_onresizeDelegate(a);
              return;
            }
        }

        public bool ondrag(mshtml.IHTMLEventObj a)
        {
            return m_ondragDelegate == null?false:
                m_ondragDelegate(a);
        }

        public void ondragend(mshtml.IHTMLEventObj a)
        {
            if (m_ondragendDelegate != null) {
              m_ondragendDelegate(a);
              return;
            }
        }

        public bool ondragenter(mshtml.IHTMLEventObj a)
        {
            return m_ondragenterDelegate == null?false:
                m_ondragenterDelegate(a);
        }

        public bool ondragover(mshtml.IHTMLEventObj a)
        {
            return m_ondragoverDelegate == null?false:
                m_ondragoverDelegate(a);
        }

        public void ondragleave(mshtml.IHTMLEventObj a)
        {
            if (m_ondragleaveDelegate != null) {
              m_ondragleaveDelegate(a);
              return;
            }
        }

        public bool ondrop(mshtml.IHTMLEventObj a)
        {
            return m_ondropDelegate == null?false:
                m_ondropDelegate(a);
        }

        /// <summary>
        /// The methods from onbeforecut through onpaste all return bool, each from its own field. A
        /// handler set for oncut does not run for onbeforecut, and the reverse holds too.
        /// </summary>
        public bool onbeforecut(mshtml.IHTMLEventObj a)
        {
            return m_onbeforecutDelegate == null?false:
                m_onbeforecutDelegate(a);
        }

        public bool oncut(mshtml.IHTMLEventObj a)
        {
            return m_oncutDelegate == null?false:
                m_oncutDelegate(a);
        }

        public bool onbeforecopy(mshtml.IHTMLEventObj a)
        {
            return m_onbeforecopyDelegate == null?false:
                m_onbeforecopyDelegate(a);
        }

        public bool oncopy(mshtml.IHTMLEventObj a)
        {
            return m_oncopyDelegate == null?false:
                m_oncopyDelegate(a);
        }

        public bool onbeforepaste(mshtml.IHTMLEventObj a)
        {
            return m_onbeforepasteDelegate == null?false:
                m_onbeforepasteDelegate(a);
        }

        public bool onpaste(mshtml.IHTMLEventObj a)
        {
            return m_onpasteDelegate == null?false:
                m_onpasteDelegate(a);
        }

        public bool oncontextmenu(mshtml.IHTMLEventObj a)
        {
            return m_oncontextmenuDelegate == null?false:
                m_oncontextmenuDelegate(a);
        }

        public void onrowsdelete(mshtml.IHTMLEventObj a)
        {
            if (m_onrowsdeleteDelegate != null) {
              m_onrowsdeleteDelegate(a);
              return;
            }
        }

        public void onrowsinserted(mshtml.IHTMLEventObj a)
        {
            if (m_onrowsinsertedDelegate != null) {
              m_onrowsinsertedDelegate(a);
              return;
            }
        }

        public void oncellchange(mshtml.IHTMLEventObj a)
        {
            if (m_oncellchangeDelegate != null) {
              m_oncellchangeDelegate(a);
              return;
            }
        }

        public void onreadystatechange(mshtml.IHTMLEventObj a)
        {
            if (m_onreadystatechangeDelegate != null) {
              m_onreadystatechangeDelegate(a);
              return;
            }
        }

        public void onlayoutcomplete(mshtml.IHTMLEventObj a)
        {
            if (m_onlayoutcompleteDelegate != null) {
              m_onlayoutcompleteDelegate(a);
              return;
            }
        }

        public void onpage(mshtml.IHTMLEventObj a)
        {
            if (m_onpageDelegate != null) {
              m_onpageDelegate(a);
              return;
            }
        }

        /// <summary>
        /// onmouseenter and onmouseleave use fields separate from those of onmouseover and
        /// onmouseout, so handlers set on one pair are not called for the other.
        /// </summary>
        public void onmouseenter(mshtml.IHTMLEventObj a)
        {
            if (m_onmouseenterDelegate != null) {
              m_onmouseenterDelegate(a);
              return;
            }
        }

        public void onmouseleave(mshtml.IHTMLEventObj a)
        {
            if (m_onmouseleaveDelegate != null) {
              m_onmouseleaveDelegate(a);
              return;
            }
        }

        public void onactivate(mshtml.IHTMLEventObj a)
        {
            if (m_onactivateDelegate != null) {
              m_onactivateDelegate(a);
              return;
            }
        }

        public void ondeactivate(mshtml.IHTMLEventObj a)
        {
            if (m_ondeactivateDelegate != null) {
              m_ondeactivateDelegate(a);
              return;
            }
        }

        /// <summary>
        /// onbeforedeactivate and onbeforeactivate return bool, while onactivate and ondeactivate
        /// above are void, so only the before methods carry a delegate's answer out.
        /// </summary>
        public bool onbeforedeactivate(mshtml.IHTMLEventObj a)
        {
            return m_onbeforedeactivateDelegate == null?false:
                m_onbeforedeactivateDelegate(a);
        }

        public bool onbeforeactivate(mshtml.IHTMLEventObj a)
        {
            return m_onbeforeactivateDelegate == null?false:
                m_onbeforeactivateDelegate(a);
        }

        /// <summary>
        /// onfocusin and onfocusout use fields separate from those of onfocus and onblur, so
        /// setting one pair leaves the other pair inert.
        /// </summary>
        public void onfocusin(mshtml.IHTMLEventObj a)
        {
            if (m_onfocusinDelegate != null) {
              m_onfocusinDelegate(a);
              return;
            }
        }

        public void onfocusout(mshtml.IHTMLEventObj a)
        {
            if (m_onfocusoutDelegate != null) {
              m_onfocusoutDelegate(a);
              return;
            }
        }

        public void onmove(mshtml.IHTMLEventObj a)
        {
            if (m_onmoveDelegate != null) {
              m_onmoveDelegate(a);
              return;
            }
        }

        public bool oncontrolselect(mshtml.IHTMLEventObj a)
        {
            return m_oncontrolselectDelegate == null?false:
                m_oncontrolselectDelegate(a);
        }

        /// <summary>
        /// Move and resize each have a start method that returns bool and an end method that is
        /// void.
        /// </summary>
        public bool onmovestart(mshtml.IHTMLEventObj a)
        {
            return m_onmovestartDelegate == null?false:
                m_onmovestartDelegate(a);
        }

        public void onmoveend(mshtml.IHTMLEventObj a)
        {
            if (m_onmoveendDelegate != null) {
              m_onmoveendDelegate(a);
              return;
            }
        }

        public bool onresizestart(mshtml.IHTMLEventObj a)
        {
            return m_onresizestartDelegate == null?false:
                m_onresizestartDelegate(a);
        }

        public void onresizeend(mshtml.IHTMLEventObj a)
        {
            if (m_onresizeendDelegate != null) {
              m_onresizeendDelegate(a);
              return;
            }
        }

        /// <summary>
        /// This is the last handler. Like the other bool handlers, it returns false when
        /// m_onmousewheelDelegate is null.
        /// </summary>
        public bool onmousewheel(mshtml.IHTMLEventObj a)
        {
            return m_onmousewheelDelegate == null?false:
                m_onmousewheelDelegate(a);
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create an instance. It
        /// sets m_dwCookie to 0 and every delegate field to null, which leaves each void handler
        /// inert and each bool handler returning false until a field is assigned.
        /// </summary>
        internal HTMLTableEvents2_SinkHelper()
        {
            // m_dwCookie is only set here; none of the handler methods read or write it.
            m_dwCookie = 0;
            // The delegate fields are cleared in the same order as the handler methods above, so a
            // new field can be checked against its handler's place in that sequence.
            m_onhelpDelegate = null;
            m_onclickDelegate = null;
            m_ondblclickDelegate = null;
            m_onkeypressDelegate = null;
            m_onkeydownDelegate = null;
            m_onkeyupDelegate = null;
            m_onmouseoutDelegate = null;
            m_onmouseoverDelegate = null;
            m_onmousemoveDelegate = null;
            m_onmousedownDelegate = null;
            m_onmouseupDelegate = null;
            m_onselectstartDelegate = null;
            m_onfilterchangeDelegate = null;
            m_ondragstartDelegate = null;
            m_onbeforeupdateDelegate = null;
            m_onafterupdateDelegate = null;
            m_onerrorupdateDelegate = null;
            m_onrowexitDelegate = null;
            m_onrowenterDelegate = null;
            m_ondatasetchangedDelegate = null;
            m_ondataavailableDelegate = null;
            m_ondatasetcompleteDelegate = null;
            m_onlosecaptureDelegate = null;
            m_onpropertychangeDelegate = null;
            m_onscrollDelegate = null;
            m_onfocusDelegate = null;
            m_onblurDelegate = null;
            m_onresizeDelegate = null;
            m_ondragDelegate = null;
            m_ondragendDelegate = null;
            m_ondragenterDelegate = null;
            m_ondragoverDelegate = null;
            m_ondragleaveDelegate = null;
            m_ondropDelegate = null;
            m_onbeforecutDelegate = null;
            m_oncutDelegate = null;
            m_onbeforecopyDelegate = null;
            m_oncopyDelegate = null;
            m_onbeforepasteDelegate = null;
            m_onpasteDelegate = null;
            m_oncontextmenuDelegate = null;
            m_onrowsdeleteDelegate = null;
            m_onrowsinsertedDelegate = null;
            m_oncellchangeDelegate = null;
            m_onreadystatechangeDelegate = null;
            m_onlayoutcompleteDelegate = null;
            m_onpageDelegate = null;
            m_onmouseenterDelegate = null;
            m_onmouseleaveDelegate = null;
            m_onactivateDelegate = null;
            m_ondeactivateDelegate = null;
            m_onbeforedeactivateDelegate = null;
            m_onbeforeactivateDelegate = null;
            m_onfocusinDelegate = null;
            m_onfocusoutDelegate = null;
            m_onmoveDelegate = null;
            m_oncontrolselectDelegate = null;
            m_onmovestartDelegate = null;
            m_onmoveendDelegate = null;
            m_onresizestartDelegate = null;
            m_onresizeendDelegate = null;
            // Under C# default initialisation a delegate field also starts as null, so a field
            // left out of this list would still make its handler return false or do nothing until
            // it is assigned.
            m_onmousewheelDelegate = null;
        }
    }
    #endregion
}
