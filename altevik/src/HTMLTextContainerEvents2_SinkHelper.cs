/*
 * Receives the events of the HTMLTextContainerEvents2 interface and hands each one to a matching
 * delegate field, one field per event. Every event method reads only its own field. When the field
 * is null the call does nothing; when it is set, the delegate is invoked with the same
 * IHTMLEventObj argument. Methods declared to return bool pass back the delegate's result, or
 * false if no delegate is set, while void methods return nothing either way. The internal
 * constructor clears the cookie field and every delegate, so all events are ignored until a
 * delegate is assigned.
 */
namespace altevik {
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed partial class HTMLTextContainerEvents2_SinkHelper : HTMLTextContainerEvents2 {
        /// <summary>
        /// This is the void pattern used by every void method here: the delegate runs only when its
        /// field is set. With a null field the method simply returns, so an event nobody subscribed
        /// to costs one null check.
        /// </summary>
        public void onselect(IHTMLEventObj a) {
            if (m_onselectDelegate != null) {
                // If the handler throws, the exception leaves onselect and reaches whatever called
                // it, since nothing here catches it.
                m_onselectDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// This is the boolean pattern shared by every bool method: the &amp;&amp; short-circuits.
        /// A null field yields false without any call, and a set field yields exactly what the
        /// delegate returns.
        /// </summary>
        public bool onhelp(IHTMLEventObj a) {
            // If the delegate combines several handlers, all of them run in order and only the
            // last one's bool becomes the result. For example, handlers returning true and then
            // false make onhelp return false.
            return m_onhelpDelegate != null && m_onhelpDelegate.Invoke(a);
        }
        /// <summary>
        /// With no handler, onclick returns false, the same value a handler can return, so the
        /// caller cannot tell an absent handler from one that returned false.
        /// </summary>
        public bool onclick(IHTMLEventObj a) {
            return m_onclickDelegate != null && m_onclickDelegate.Invoke(a);
        }
        /// <summary>
        /// Double clicks go to their own field, so a handler assigned only to the onclick field is
        /// not called here.
        /// </summary>
        public bool ondblclick(IHTMLEventObj a) {
            return m_ondblclickDelegate != null && m_ondblclickDelegate.Invoke(a);
        }
        /// <summary>
        /// onkeypress returns a bool, but onkeydown and onkeyup below are void, so of the three key
        /// events only key presses can pass a handler result back.
        /// </summary>
        public bool onkeypress(IHTMLEventObj a) {
            return m_onkeypressDelegate != null && m_onkeypressDelegate.Invoke(a);
        }
        public void onkeydown(IHTMLEventObj a) {
            if (m_onkeydownDelegate != null) {
                m_onkeydownDelegate.Invoke(a);
                return;
            }
        }
        public void onkeyup(IHTMLEventObj a) {
            if (m_onkeyupDelegate != null) {
                m_onkeyupDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// The mouse methods from here through onmouseup all follow the void pattern, and each one
        /// is tied only to the field that carries its own name.
        /// </summary>
        public void onmouseout(IHTMLEventObj a) {
            if (m_onmouseoutDelegate != null) {
                m_onmouseoutDelegate.Invoke(a);
                return;
            }
        }
        public void onmouseover(IHTMLEventObj a) {
            if (m_onmouseoverDelegate != null) {
                m_onmouseoverDelegate.Invoke(a);
                return;
            }
        }
        public void onmousemove(IHTMLEventObj a) {
            if (m_onmousemoveDelegate != null) {
                m_onmousemoveDelegate.Invoke(a);
                return;
            }
        }
        public void onmousedown(IHTMLEventObj a) {
            if (m_onmousedownDelegate != null) {
                m_onmousedownDelegate.Invoke(a);
                return;
            }
        }
        public void onmouseup(IHTMLEventObj a) {
            if (m_onmouseupDelegate != null) {
                m_onmouseupDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// onselectstart returns the handler's bool, while onselect at the top is void, so only the
        /// start of a selection can pass a value back.
        /// </summary>
        public bool onselectstart(IHTMLEventObj a) {
            return m_onselectstartDelegate != null && m_onselectstartDelegate.Invoke(a);
        }
        public void onfilterchange(IHTMLEventObj a) {
            if (m_onfilterchangeDelegate != null) {
                m_onfilterchangeDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Of the drag methods, ondragstart, ondrag, ondragenter, ondragover and ondrop return
        /// bool, while ondragend and ondragleave are void. The return type alone decides whether a
        /// handler result reaches the caller.
        /// </summary>
        public bool ondragstart(IHTMLEventObj a) {
            return m_ondragstartDelegate != null && m_ondragstartDelegate.Invoke(a);
        }
        /// <summary>
        /// onbeforeupdate and onerrorupdate return the handler's bool, while onafterupdate between
        /// them is void.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a) {
            return m_onbeforeupdateDelegate != null && m_onbeforeupdateDelegate.Invoke(a);
        }
        public void onafterupdate(IHTMLEventObj a) {
            if (m_onafterupdateDelegate != null) {
                m_onafterupdateDelegate.Invoke(a);
                return;
            }
        }
        public bool onerrorupdate(IHTMLEventObj a) {
            return m_onerrorupdateDelegate != null && m_onerrorupdateDelegate.Invoke(a);
        }
        /// <summary>
        /// onrowexit returns the handler's bool, but onrowenter just below is void, so only leaving
        /// a row can report a value back.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a) {
            return m_onrowexitDelegate != null && m_onrowexitDelegate.Invoke(a);
        }
        public void onrowenter(IHTMLEventObj a) {
            if (m_onrowenterDelegate != null) {
                m_onrowenterDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// The three data set methods that follow are void and independent of one another; a
        /// handler on ondatasetchanged does not see ondatasetcomplete.
        /// </summary>
        public void ondatasetchanged(IHTMLEventObj a) {
            if (m_ondatasetchangedDelegate != null) {
                m_ondatasetchangedDelegate.Invoke(a);
                return;
            }
        }
        public void ondataavailable(IHTMLEventObj a) {
            if (m_ondataavailableDelegate != null) {
                m_ondataavailableDelegate.Invoke(a);
                return;
            }
        }
        public void ondatasetcomplete(IHTMLEventObj a) {
            if (m_ondatasetcompleteDelegate != null) {
                m_ondatasetcompleteDelegate.Invoke(a);
                return;
            }
        }
        public void onlosecapture(IHTMLEventObj a) {
            if (m_onlosecaptureDelegate != null) {
                m_onlosecaptureDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// The event object a is passed through unchanged, so whatever the handler reads from it is
        /// what the caller supplied.
        /// </summary>
        public void onpropertychange(IHTMLEventObj a) {
            if (m_onpropertychangeDelegate != null) {
                m_onpropertychangeDelegate.Invoke(a);
                return;
            }
        }
        public void onscroll(IHTMLEventObj a) {
            if (m_onscrollDelegate != null) {
                m_onscrollDelegate.Invoke(a);
                return;
            }
        }
        public void onfocus(IHTMLEventObj a) {
            if (m_onfocusDelegate != null) {
                m_onfocusDelegate.Invoke(a);
                return;
            }
        }
        public void onblur(IHTMLEventObj a) {
            if (m_onblurDelegate != null) {
                m_onblurDelegate.Invoke(a);
                return;
            }
        }
        public void onresize(IHTMLEventObj a) {
            if (m_onresizeDelegate != null) {
                m_onresizeDelegate.Invoke(a);
                return;
            }
        }
        public bool ondrag(IHTMLEventObj a) {
            return m_ondragDelegate != null && m_ondragDelegate.Invoke(a);
        }
        public void ondragend(IHTMLEventObj a) {
            if (m_ondragendDelegate != null) {
                m_ondragendDelegate.Invoke(a);
                return;
            }
        }
        public bool ondragenter(IHTMLEventObj a) {
            return m_ondragenterDelegate != null && m_ondragenterDelegate.Invoke(a);
        }
        public bool ondragover(IHTMLEventObj a) {
            return m_ondragoverDelegate != null && m_ondragoverDelegate.Invoke(a);
        }
        public void ondragleave(IHTMLEventObj a) {
            if (m_ondragleaveDelegate != null) {
                m_ondragleaveDelegate.Invoke(a);
                return;
            }
        }
        public bool ondrop(IHTMLEventObj a) {
            return m_ondropDelegate != null && m_ondropDelegate.Invoke(a);
        }
        /// <summary>
        /// Each before and after clipboard pair, such as onbeforecut and oncut, uses two separate
        /// fields. Each method returns false when its own field is null, regardless of the other
        /// field.
        /// </summary>
        public bool onbeforecut(IHTMLEventObj a) {
            return m_onbeforecutDelegate != null && m_onbeforecutDelegate.Invoke(a);
        }
        public bool oncut(IHTMLEventObj a) {
            return m_oncutDelegate != null && m_oncutDelegate.Invoke(a);
        }
        public bool onbeforecopy(IHTMLEventObj a) {
            return m_onbeforecopyDelegate != null && m_onbeforecopyDelegate.Invoke(a);
        }
        public bool oncopy(IHTMLEventObj a) {
            return m_oncopyDelegate != null && m_oncopyDelegate.Invoke(a);
        }
        public bool onbeforepaste(IHTMLEventObj a) {
            return m_onbeforepasteDelegate != null && m_onbeforepasteDelegate.Invoke(a);
        }
        public bool onpaste(IHTMLEventObj a) {
            return m_onpasteDelegate != null && m_onpasteDelegate.Invoke(a);
        }
        /// <summary>
        /// oncontextmenu follows the boolean pattern: false with no handler, otherwise the
        /// handler's own result.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a) {
            return m_oncontextmenuDelegate != null && m_oncontextmenuDelegate.Invoke(a);
        }
        /// <summary>
        /// onrowsdelete, onrowsinserted and oncellchange are void, so handlers for table changes
        /// can only observe the event.
        /// </summary>
        public void onrowsdelete(IHTMLEventObj a) {
            if (m_onrowsdeleteDelegate != null) {
                m_onrowsdeleteDelegate.Invoke(a);
                return;
            }
        }
        public void onrowsinserted(IHTMLEventObj a) {
            if (m_onrowsinsertedDelegate != null) {
                m_onrowsinsertedDelegate.Invoke(a);
                return;
            }
        }
        public void oncellchange(IHTMLEventObj a) {
            if (m_oncellchangeDelegate != null) {
                m_oncellchangeDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// onreadystatechange, onlayoutcomplete and onpage are void and forward the event object
        /// only when their field is set.
        /// </summary>
        public void onreadystatechange(IHTMLEventObj a) {
            if (m_onreadystatechangeDelegate != null) {
                m_onreadystatechangeDelegate.Invoke(a);
                return;
            }
        }
        public void onlayoutcomplete(IHTMLEventObj a) {
            if (m_onlayoutcompleteDelegate != null) {
                m_onlayoutcompleteDelegate.Invoke(a);
                return;
            }
        }
        public void onpage(IHTMLEventObj a) {
            if (m_onpageDelegate != null) {
                m_onpageDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// onmouseenter and onmouseleave have fields separate from onmouseover and onmouseout, so a
        /// handler on one pair is not called for the other.
        /// </summary>
        public void onmouseenter(IHTMLEventObj a) {
            if (m_onmouseenterDelegate != null) {
                m_onmouseenterDelegate.Invoke(a);
                return;
            }
        }
        public void onmouseleave(IHTMLEventObj a) {
            if (m_onmouseleaveDelegate != null) {
                m_onmouseleaveDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// onactivate and ondeactivate are void, while onbeforedeactivate and onbeforeactivate
        /// below return the handler's bool, or false if unset.
        /// </summary>
        public void onactivate(IHTMLEventObj a) {
            if (m_onactivateDelegate != null) {
                m_onactivateDelegate.Invoke(a);
                return;
            }
        }
        public void ondeactivate(IHTMLEventObj a) {
            if (m_ondeactivateDelegate != null) {
                m_ondeactivateDelegate.Invoke(a);
                return;
            }
        }
        public bool onbeforedeactivate(IHTMLEventObj a) {
            return m_onbeforedeactivateDelegate != null && m_onbeforedeactivateDelegate.Invoke(a);
        }
        public bool onbeforeactivate(IHTMLEventObj a) {
            return m_onbeforeactivateDelegate != null && m_onbeforeactivateDelegate.Invoke(a);
        }
        /// <summary>
        /// onfocusin and onfocusout use fields distinct from onfocus and onblur above, so each of
        /// the four focus events needs its own assignment.
        /// </summary>
        public void onfocusin(IHTMLEventObj a) {
            if (m_onfocusinDelegate != null) {
                m_onfocusinDelegate.Invoke(a);
                return;
            }
        }
        public void onfocusout(IHTMLEventObj a) {
            if (m_onfocusoutDelegate != null) {
                m_onfocusoutDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// In the move group, onmovestart returns a bool while onmove and onmoveend are void. The
        /// resize group below matches this, with onresizestart returning bool and onresizeend void.
        /// </summary>
        public void onmove(IHTMLEventObj a) {
            if (m_onmoveDelegate != null) {
                m_onmoveDelegate.Invoke(a);
                return;
            }
        }
        public bool oncontrolselect(IHTMLEventObj a) {
            return m_oncontrolselectDelegate != null && m_oncontrolselectDelegate.Invoke(a);
        }
        public bool onmovestart(IHTMLEventObj a) {
            return m_onmovestartDelegate != null && m_onmovestartDelegate.Invoke(a);
        }
        public void onmoveend(IHTMLEventObj a) {
            if (m_onmoveendDelegate != null) {
                m_onmoveendDelegate.Invoke(a);
                return;
            }
        }
        public bool onresizestart(IHTMLEventObj a) {
            return m_onresizestartDelegate != null && m_onresizestartDelegate.Invoke(a);
        }
        public void onresizeend(IHTMLEventObj a) {
            if (m_onresizeendDelegate != null) {
                m_onresizeendDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// onmousewheel returns false unless a handler is set, and then returns whatever that
        /// handler gives back.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a) {
            return m_onmousewheelDelegate != null && m_onmousewheelDelegate.Invoke(a);
        }
        /// <summary>
        /// onchange follows the void pattern: a null field means the change is not forwarded
        /// anywhere.
        /// </summary>
        public void onchange(IHTMLEventObj a) {
            if (m_onchangeDelegate != null) {
                m_onchangeDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Internal, so only code in the same assembly can create the helper.
        /// </summary>
        internal HTMLTextContainerEvents2_SinkHelper() {
            // The cookie starts at 0 here, and no event method above reads it.
            m_dwCookie = 0;
            // Every delegate starts null, which puts each event method on its no-handler path:
            // void methods return at once and bool methods return false.
            m_onselectDelegate = null;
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
            m_onmousewheelDelegate = null;
            // onchange is cleared last. Any field assigned after construction replaces its null
            // and takes effect from the next event that arrives.
            m_onchangeDelegate = null;
        }
    }
}
