/*
 * Routes HTML script-element event callbacks to delegates held in fields of this partial class.
 * Each callback takes an IHTMLEventObj and reads its own delegate field; if the field is null the
 * event goes no further. Methods returning bool hand the delegate's result back to the caller and
 * give false when no delegate is attached, while void methods drop any result. The internal
 * constructor clears every field, so no callback reaches user code until another member of the
 * class assigns a delegate. The attributes on the class stop a COM class interface from being
 * generated and mark the type hidden in the type library.
 */
namespace altevik
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed partial class HTMLScriptEvents2_SinkHelper
    {
        /// <summary>
        /// Bool-returning pattern: the &amp;&amp; short-circuits, so Invoke runs only when a
        /// delegate is attached. With no delegate the answer is false; with one, its own return
        /// value passes through unchanged, so a handler returning true makes onhelp return true.
        /// </summary>
        public bool onhelp(IHTMLEventObj a)
        {
            return m_onhelpDelegate != null && m_onhelpDelegate.Invoke(a);
        }
        /// <summary>
        /// Because a missing delegate and a delegate that returns false both produce false, the
        /// caller cannot tell "nobody listened" apart from "listener answered false".
        /// </summary>
        public bool onclick(IHTMLEventObj a)
        {
            return m_onclickDelegate != null && m_onclickDelegate.Invoke(a);
        }
        public bool ondblclick(IHTMLEventObj a)
        {
            return m_ondblclickDelegate != null && m_ondblclickDelegate.Invoke(a);
        }
        public bool onkeypress(IHTMLEventObj a)
        {
            return m_onkeypressDelegate != null && m_onkeypressDelegate.Invoke(a);
        }
        /// <summary>
        /// Void pattern: the delegate runs only when the field is set, and with no delegate the
        /// key-down event is silently ignored.
        /// </summary>
        public void onkeydown(IHTMLEventObj a)
        {
            if (m_onkeydownDelegate != null)
            {
                m_onkeydownDelegate.Invoke(a);
                // Nothing follows the if block, so leaving here or falling through to the end of
                // the method gives the same result.
                return;
            }
        }
        /// <summary>
        /// Key-up uses its own field, separate from key-down, so attaching a handler to one leaves
        /// the other unhandled.
        /// </summary>
        public void onkeyup(IHTMLEventObj a)
        {
            if (m_onkeyupDelegate != null)
            {
                m_onkeyupDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Mouse-out and mouse-over are wired to separate fields; a handler on only one of them
        /// sees half of each enter/leave pair.
        /// </summary>
        public void onmouseout(IHTMLEventObj a)
        {
            if (m_onmouseoutDelegate != null)
            {
                m_onmouseoutDelegate.Invoke(a);
                return;
            }
        }
        public void onmouseover(IHTMLEventObj a)
        {
            if (m_onmouseoverDelegate != null)
            {
                m_onmouseoverDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Mouse-move follows the void pattern; the caller is told nothing about whether a handler
        /// ran.
        /// </summary>
        public void onmousemove(IHTMLEventObj a)
        {
            if (m_onmousemoveDelegate != null)
            {
                m_onmousemoveDelegate.Invoke(a);
                return;
            }
        }
        public void onmousedown(IHTMLEventObj a)
        {
            if (m_onmousedownDelegate != null)
            {
                m_onmousedownDelegate.Invoke(a);
                return;
            }
        }
        public void onmouseup(IHTMLEventObj a)
        {
            if (m_onmouseupDelegate != null)
            {
                m_onmouseupDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Select-start returns its delegate's result, and false when none is attached.
        /// </summary>
        public bool onselectstart(IHTMLEventObj a)
        {
            return m_onselectstartDelegate != null && m_onselectstartDelegate.Invoke(a);
        }
        public void onfilterchange(IHTMLEventObj a)
        {
            if (m_onfilterchangeDelegate != null)
            {
                m_onfilterchangeDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Drag-start gives false when no delegate is set, like every bool method here.
        /// </summary>
        public bool ondragstart(IHTMLEventObj a)
        {
            return m_ondragstartDelegate != null && m_ondragstartDelegate.Invoke(a);
        }
        /// <summary>
        /// Of the three update callbacks, before-update and error-update return bool, while
        /// after-update, further down, is void.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a)
        {
            return m_onbeforeupdateDelegate != null && m_onbeforeupdateDelegate.Invoke(a);
        }
        /// <summary>
        /// After-update has no return value, so its delegate's outcome never reaches the caller.
        /// </summary>
        public void onafterupdate(IHTMLEventObj a)
        {
            if (m_onafterupdateDelegate != null)
            {
                m_onafterupdateDelegate.Invoke(a);
                return;
            }
        }
        public bool onerrorupdate(IHTMLEventObj a)
        {
            return m_onerrorupdateDelegate != null && m_onerrorupdateDelegate.Invoke(a);
        }
        /// <summary>
        /// Row-exit returns bool, while its companion row-enter below is void.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a)
        {
            return m_onrowexitDelegate != null && m_onrowexitDelegate.Invoke(a);
        }
        public void onrowenter(IHTMLEventObj a)
        {
            if (m_onrowenterDelegate != null)
            {
                m_onrowenterDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// The three data-set callbacks starting here all follow the void pattern, each with its
        /// own field.
        /// </summary>
        public void ondatasetchanged(IHTMLEventObj a)
        {
            if (m_ondatasetchangedDelegate != null)
            {
                m_ondatasetchangedDelegate.Invoke(a);
                return;
            }
        }
        public void ondataavailable(IHTMLEventObj a)
        {
            if (m_ondataavailableDelegate != null)
            {
                m_ondataavailableDelegate.Invoke(a);
                return;
            }
        }
        public void ondatasetcomplete(IHTMLEventObj a)
        {
            if (m_ondatasetcompleteDelegate != null)
            {
                m_ondatasetcompleteDelegate.Invoke(a);
                return;
            }
        }
        public void onlosecapture(IHTMLEventObj a)
        {
            if (m_onlosecaptureDelegate != null)
            {
                m_onlosecaptureDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Property-change forwards the event object as is; the object's contents are left for the
        /// delegate to read.
        /// </summary>
        public void onpropertychange(IHTMLEventObj a)
        {
            if (m_onpropertychangeDelegate != null)
            {
                m_onpropertychangeDelegate.Invoke(a);
                return;
            }
        }
        public void onscroll(IHTMLEventObj a)
        {
            if (m_onscrollDelegate != null)
            {
                m_onscrollDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Focus and blur are separate void callbacks; neither touches the focus-in or focus-out
        /// fields further down.
        /// </summary>
        public void onfocus(IHTMLEventObj a)
        {
            if (m_onfocusDelegate != null)
            {
                m_onfocusDelegate.Invoke(a);
                return;
            }
        }
        public void onblur(IHTMLEventObj a)
        {
            if (m_onblurDelegate != null)
            {
                m_onblurDelegate.Invoke(a);
                return;
            }
        }
        public void onresize(IHTMLEventObj a)
        {
            if (m_onresizeDelegate != null)
            {
                m_onresizeDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Within the drag group, drag, drag-enter, drag-over and drop return bool; drag-end and
        /// drag-leave are void.
        /// </summary>
        public bool ondrag(IHTMLEventObj a)
        {
            return m_ondragDelegate != null && m_ondragDelegate.Invoke(a);
        }
        public void ondragend(IHTMLEventObj a)
        {
            if (m_ondragendDelegate != null)
            {
                m_ondragendDelegate.Invoke(a);
                return;
            }
        }
        public bool ondragenter(IHTMLEventObj a)
        {
            return m_ondragenterDelegate != null && m_ondragenterDelegate.Invoke(a);
        }
        /// <summary>
        /// Drag-over returns false when no delegate is attached, and otherwise whatever the
        /// attached delegate returns.
        /// </summary>
        public bool ondragover(IHTMLEventObj a)
        {
            return m_ondragoverDelegate != null && m_ondragoverDelegate.Invoke(a);
        }
        public void ondragleave(IHTMLEventObj a)
        {
            if (m_ondragleaveDelegate != null)
            {
                m_ondragleaveDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Drop passes through its delegate's result, with false as the answer when nothing is
        /// attached.
        /// </summary>
        public bool ondrop(IHTMLEventObj a)
        {
            return m_ondropDelegate != null && m_ondropDelegate.Invoke(a);
        }
        /// <summary>
        /// Each clipboard operation has a "before" callback and an action callback, and all six
        /// return bool the same way.
        /// </summary>
        public bool onbeforecut(IHTMLEventObj a)
        {
            return m_onbeforecutDelegate != null && m_onbeforecutDelegate.Invoke(a);
        }
        public bool oncut(IHTMLEventObj a)
        {
            return m_oncutDelegate != null && m_oncutDelegate.Invoke(a);
        }
        public bool onbeforecopy(IHTMLEventObj a)
        {
            return m_onbeforecopyDelegate != null && m_onbeforecopyDelegate.Invoke(a);
        }
        public bool oncopy(IHTMLEventObj a)
        {
            return m_oncopyDelegate != null && m_oncopyDelegate.Invoke(a);
        }
        public bool onbeforepaste(IHTMLEventObj a)
        {
            return m_onbeforepasteDelegate != null && m_onbeforepasteDelegate.Invoke(a);
        }
        public bool onpaste(IHTMLEventObj a)
        {
            return m_onpasteDelegate != null && m_onpasteDelegate.Invoke(a);
        }
        /// <summary>
        /// Context-menu returns the delegate's result, or false when no delegate is set.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a)
        {
            return m_oncontextmenuDelegate != null && m_oncontextmenuDelegate.Invoke(a);
        }
        /// <summary>
        /// Rows-delete, rows-inserted and cell-change all use the void pattern.
        /// </summary>
        public void onrowsdelete(IHTMLEventObj a)
        {
            if (m_onrowsdeleteDelegate != null)
            {
                m_onrowsdeleteDelegate.Invoke(a);
                return;
            }
        }
        public void onrowsinserted(IHTMLEventObj a)
        {
            if (m_onrowsinsertedDelegate != null)
            {
                m_onrowsinsertedDelegate.Invoke(a);
                return;
            }
        }
        public void oncellchange(IHTMLEventObj a)
        {
            if (m_oncellchangeDelegate != null)
            {
                m_oncellchangeDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Ready-state-change forwards the event object only when its field is set.
        /// </summary>
        public void onreadystatechange(IHTMLEventObj a)
        {
            if (m_onreadystatechangeDelegate != null)
            {
                m_onreadystatechangeDelegate.Invoke(a);
                return;
            }
        }
        public void onlayoutcomplete(IHTMLEventObj a)
        {
            if (m_onlayoutcompleteDelegate != null)
            {
                m_onlayoutcompleteDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Layout-complete and page each have their own field and return nothing.
        /// </summary>
        public void onpage(IHTMLEventObj a)
        {
            if (m_onpageDelegate != null)
            {
                m_onpageDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Mouse-enter and mouse-leave use fields separate from mouse-over and mouse-out, so
        /// handlers for one pair do not receive the other pair's events.
        /// </summary>
        public void onmouseenter(IHTMLEventObj a)
        {
            if (m_onmouseenterDelegate != null)
            {
                m_onmouseenterDelegate.Invoke(a);
                return;
            }
        }
        public void onmouseleave(IHTMLEventObj a)
        {
            if (m_onmouseleaveDelegate != null)
            {
                m_onmouseleaveDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Activate and deactivate are void, unlike before-activate and before-deactivate below.
        /// </summary>
        public void onactivate(IHTMLEventObj a)
        {
            if (m_onactivateDelegate != null)
            {
                m_onactivateDelegate.Invoke(a);
                return;
            }
        }
        public void ondeactivate(IHTMLEventObj a)
        {
            if (m_ondeactivateDelegate != null)
            {
                m_ondeactivateDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Before-deactivate returns bool, false when no delegate is attached.
        /// </summary>
        public bool onbeforedeactivate(IHTMLEventObj a)
        {
            return m_onbeforedeactivateDelegate != null && m_onbeforedeactivateDelegate.Invoke(a);
        }
        public bool onbeforeactivate(IHTMLEventObj a)
        {
            return m_onbeforeactivateDelegate != null && m_onbeforeactivateDelegate.Invoke(a);
        }
        /// <summary>
        /// Focus-in and focus-out each read their own field and return nothing.
        /// </summary>
        public void onfocusin(IHTMLEventObj a)
        {
            if (m_onfocusinDelegate != null)
            {
                m_onfocusinDelegate.Invoke(a);
                return;
            }
        }
        public void onfocusout(IHTMLEventObj a)
        {
            if (m_onfocusoutDelegate != null)
            {
                m_onfocusoutDelegate.Invoke(a);
                return;
            }
        }
        public void onmove(IHTMLEventObj a)
        {
            if (m_onmoveDelegate != null)
            {
                m_onmoveDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Control-select gives false when no delegate is attached.
        /// </summary>
        public bool oncontrolselect(IHTMLEventObj a)
        {
            return m_oncontrolselectDelegate != null && m_oncontrolselectDelegate.Invoke(a);
        }
        /// <summary>
        /// Move-start returns bool, while move and move-end are void.
        /// </summary>
        public bool onmovestart(IHTMLEventObj a)
        {
            return m_onmovestartDelegate != null && m_onmovestartDelegate.Invoke(a);
        }
        public void onmoveend(IHTMLEventObj a)
        {
            if (m_onmoveendDelegate != null)
            {
                m_onmoveendDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Resize-start returns bool; resize-end below and onresize above are void and use separate
        /// fields.
        /// </summary>
        public bool onresizestart(IHTMLEventObj a)
        {
            return m_onresizestartDelegate != null && m_onresizestartDelegate.Invoke(a);
        }
        public void onresizeend(IHTMLEventObj a)
        {
            if (m_onresizeendDelegate != null)
            {
                m_onresizeendDelegate.Invoke(a);
                return;
            }
        }
        /// <summary>
        /// Mouse-wheel passes through the delegate's result, or false when no delegate is attached.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a)
        {
            return m_onmousewheelDelegate != null && m_onmousewheelDelegate.Invoke(a);
        }
        /// <summary>
        /// onerror has its own field, separate from the one behind onerrorupdate, so a handler on
        /// one never sees the other's events.
        /// </summary>
        public void onerror(IHTMLEventObj a)
        {
            if (m_onerrorDelegate != null)
            {
                m_onerrorDelegate.Invoke(a);
                return;
            }
        }

        /// <summary>
        /// Being internal, the constructor can be called only from code in the same assembly. It
        /// zeroes m_dwCookie and sets each delegate field to null. A fresh instance therefore
        /// returns false from every bool callback and does nothing in every void callback until
        /// some delegate is assigned.
        /// </summary>
        internal HTMLScriptEvents2_SinkHelper()
        {
            m_dwCookie = 0;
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
            // This is the final field cleared; each callback method above has a matching null
            // assignment in this list.
            m_onerrorDelegate = null;
        }
    }
}
