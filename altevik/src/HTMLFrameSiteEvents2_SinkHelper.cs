/*
 * Relays HTML frame-site events, one public method per event, to a matching delegate field, and
 * does nothing when that field is null. Methods declared to return bool pass back the handler's
 * result, or false when no handler is attached. Void methods just invoke the handler. The internal
 * constructor zeroes the cookie and clears every delegate, so a new helper ignores all events
 * until handlers are assigned. The class attributes hide it in the type library and stop COM from
 * generating a class interface, so only the interfaces the class implements are exposed.
 */
using System.Runtime.InteropServices;

namespace altevik {
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class HTMLFrameSiteEvents2_SinkHelper {
        /// <summary>
        /// Template for every bool-returning event method: the &amp;&amp; short-circuits, so a null
        /// field yields false and the delegate is never called.
        /// </summary>
        public bool onhelp(IHTMLEventObj a) {
            // With no handler, onhelp returns false. With a handler that returns true, it returns
            // true. A handler returning false also gives false, so the caller cannot tell "no
            // handler" from "handler said false".
            return m_onhelpDelegate != null && m_onhelpDelegate(a);
        }

        public bool onclick(IHTMLEventObj a) {
            // Same rule as onhelp: the result is false unless a delegate is attached and itself
            // returns true.
            return m_onclickDelegate != null && m_onclickDelegate(a);
        }

        public bool ondblclick(IHTMLEventObj a) {
            return m_ondblclickDelegate != null && m_ondblclickDelegate(a);
        }

        public bool onkeypress(IHTMLEventObj a) {
            return m_onkeypressDelegate != null && m_onkeypressDelegate(a);
        }

        /// <summary>
        /// Template for every void event method: the event has no result to report, so an unset
        /// handler simply means the event is dropped.
        /// </summary>
        public void onkeydown(IHTMLEventObj a) {
            // The null-conditional operator reads the field once and calls Invoke only on a
            // non-null value, so a null handler neither throws nor runs.
            m_onkeydownDelegate?.Invoke(a);
        }

        public void onkeyup(IHTMLEventObj a) {
            m_onkeyupDelegate?.Invoke(a);
        }

        public void onmouseout(IHTMLEventObj a) {
            m_onmouseoutDelegate?.Invoke(a);
        }

        public void onmouseover(IHTMLEventObj a) {
            m_onmouseoverDelegate?.Invoke(a);
        }

        public void onmousemove(IHTMLEventObj a) {
            m_onmousemoveDelegate?.Invoke(a);
        }

        public void onmousedown(IHTMLEventObj a) {
            m_onmousedownDelegate?.Invoke(a);
        }

        public void onmouseup(IHTMLEventObj a) {
            m_onmouseupDelegate?.Invoke(a);
        }

        /// <summary>
        /// onselectstart is one of the events that reports a result: the handler's bool goes back
        /// to whoever raised the event.
        /// </summary>
        public bool onselectstart(IHTMLEventObj a) {
            return m_onselectstartDelegate != null && m_onselectstartDelegate(a);
        }

        public void onfilterchange(IHTMLEventObj a) {
            m_onfilterchangeDelegate?.Invoke(a);
        }

        /// <summary>
        /// The drag family is mixed. ondragstart, ondrag, ondragenter, ondragover and ondrop return
        /// the handler's bool, while ondragend and ondragleave only notify.
        /// </summary>
        public bool ondragstart(IHTMLEventObj a) {
            return m_ondragstartDelegate != null && m_ondragstartDelegate(a);
        }

        public bool onbeforeupdate(IHTMLEventObj a) {
            return m_onbeforeupdateDelegate != null && m_onbeforeupdateDelegate(a);
        }

        public void onafterupdate(IHTMLEventObj a) {
            m_onafterupdateDelegate?.Invoke(a);
        }

        /// <summary>
        /// The data-binding events split the same way: onbeforeupdate, onerrorupdate and onrowexit
        /// return a value, while the other update and row events are notifications.
        /// </summary>
        public bool onerrorupdate(IHTMLEventObj a) {
            return m_onerrorupdateDelegate != null && m_onerrorupdateDelegate(a);
        }

        public bool onrowexit(IHTMLEventObj a) {
            return m_onrowexitDelegate != null && m_onrowexitDelegate(a);
        }

        public void onrowenter(IHTMLEventObj a) {
            m_onrowenterDelegate?.Invoke(a);
        }

        public void ondatasetchanged(IHTMLEventObj a) {
            m_ondatasetchangedDelegate?.Invoke(a);
        }

        public void ondataavailable(IHTMLEventObj a) {
            m_ondataavailableDelegate?.Invoke(a);
        }

        public void ondatasetcomplete(IHTMLEventObj a) {
            m_ondatasetcompleteDelegate?.Invoke(a);
        }

        public void onlosecapture(IHTMLEventObj a) {
            m_onlosecaptureDelegate?.Invoke(a);
        }

        public void onpropertychange(IHTMLEventObj a) {
            m_onpropertychangeDelegate?.Invoke(a);
        }

        public void onscroll(IHTMLEventObj a) {
            m_onscrollDelegate?.Invoke(a);
        }

        public void onfocus(IHTMLEventObj a) {
            m_onfocusDelegate?.Invoke(a);
        }

        public void onblur(IHTMLEventObj a) {
            m_onblurDelegate?.Invoke(a);
        }

        public void onresize(IHTMLEventObj a) {
            m_onresizeDelegate?.Invoke(a);
        }

        public bool ondrag(IHTMLEventObj a) {
            return m_ondragDelegate != null && m_ondragDelegate(a);
        }

        public void ondragend(IHTMLEventObj a) {
            m_ondragendDelegate?.Invoke(a);
        }

        public bool ondragenter(IHTMLEventObj a) {
            return m_ondragenterDelegate != null && m_ondragenterDelegate(a);
        }

        public bool ondragover(IHTMLEventObj a) {
            return m_ondragoverDelegate != null && m_ondragoverDelegate(a);
        }

        public void ondragleave(IHTMLEventObj a) {
            m_ondragleaveDelegate?.Invoke(a);
        }

        public bool ondrop(IHTMLEventObj a) {
            return m_ondropDelegate != null && m_ondropDelegate(a);
        }

        /// <summary>
        /// Every clipboard event here, both the "before" checks and the actions themselves, returns
        /// the handler's bool, falling back to false when nothing is attached.
        /// </summary>
        public bool onbeforecut(IHTMLEventObj a) {
            return m_onbeforecutDelegate != null && m_onbeforecutDelegate(a);
        }

        public bool oncut(IHTMLEventObj a) {
            return m_oncutDelegate != null && m_oncutDelegate(a);
        }

        public bool onbeforecopy(IHTMLEventObj a) {
            return m_onbeforecopyDelegate != null && m_onbeforecopyDelegate(a);
        }

        public bool oncopy(IHTMLEventObj a) {
            return m_oncopyDelegate != null && m_oncopyDelegate(a);
        }

        public bool onbeforepaste(IHTMLEventObj a) {
            return m_onbeforepasteDelegate != null && m_onbeforepasteDelegate(a);
        }

        public bool onpaste(IHTMLEventObj a) {
            return m_onpasteDelegate != null && m_onpasteDelegate(a);
        }

        /// <summary>
        /// oncontextmenu follows the bool pattern, so an unset handler produces false.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a) {
            return m_oncontextmenuDelegate != null && m_oncontextmenuDelegate(a);
        }

        public void onrowsdelete(IHTMLEventObj a) {
            m_onrowsdeleteDelegate?.Invoke(a);
        }

        public void onrowsinserted(IHTMLEventObj a) {
            m_onrowsinsertedDelegate?.Invoke(a);
        }

        public void oncellchange(IHTMLEventObj a) {
            m_oncellchangeDelegate?.Invoke(a);
        }

        /// <summary>
        /// onreadystatechange is a plain notification; nothing about the state is returned.
        /// </summary>
        public void onreadystatechange(IHTMLEventObj a) {
            m_onreadystatechangeDelegate?.Invoke(a);
        }

        public void onlayoutcomplete(IHTMLEventObj a) {
            m_onlayoutcompleteDelegate?.Invoke(a);
        }

        public void onpage(IHTMLEventObj a) {
            m_onpageDelegate?.Invoke(a);
        }

        public void onmouseenter(IHTMLEventObj a) {
            m_onmouseenterDelegate?.Invoke(a);
        }

        public void onmouseleave(IHTMLEventObj a) {
            m_onmouseleaveDelegate?.Invoke(a);
        }

        /// <summary>
        /// onactivate and ondeactivate notify only. Their "before" counterparts below are the ones
        /// that return a value.
        /// </summary>
        public void onactivate(IHTMLEventObj a) {
            m_onactivateDelegate?.Invoke(a);
        }

        public void ondeactivate(IHTMLEventObj a) {
            m_ondeactivateDelegate?.Invoke(a);
        }

        /// <summary>
        /// onbeforedeactivate passes the handler's bool back, and gives false if no handler is
        /// attached.
        /// </summary>
        public bool onbeforedeactivate(IHTMLEventObj a) {
            return m_onbeforedeactivateDelegate != null && m_onbeforedeactivateDelegate(a);
        }

        public bool onbeforeactivate(IHTMLEventObj a) {
            return m_onbeforeactivateDelegate != null && m_onbeforeactivateDelegate(a);
        }

        public void onfocusin(IHTMLEventObj a) {
            m_onfocusinDelegate?.Invoke(a);
        }

        public void onfocusout(IHTMLEventObj a) {
            m_onfocusoutDelegate?.Invoke(a);
        }

        public void onmove(IHTMLEventObj a) {
            m_onmoveDelegate?.Invoke(a);
        }

        /// <summary>
        /// oncontrolselect returns the handler's bool like the other "before" style events.
        /// </summary>
        public bool oncontrolselect(IHTMLEventObj a) {
            return m_oncontrolselectDelegate != null && m_oncontrolselectDelegate(a);
        }

        /// <summary>
        /// Move and resize come in start/end pairs: the start methods return the handler's bool and
        /// the end methods are void.
        /// </summary>
        public bool onmovestart(IHTMLEventObj a) {
            return m_onmovestartDelegate != null && m_onmovestartDelegate(a);
        }

        public void onmoveend(IHTMLEventObj a) {
            m_onmoveendDelegate?.Invoke(a);
        }

        public bool onresizestart(IHTMLEventObj a) {
            return m_onresizestartDelegate != null && m_onresizestartDelegate(a);
        }

        public void onresizeend(IHTMLEventObj a) {
            m_onresizeendDelegate?.Invoke(a);
        }

        /// <summary>
        /// onmousewheel is the only mouse event here with a result; the button and motion events
        /// above are void.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a) {
            return m_onmousewheelDelegate != null && m_onmousewheelDelegate(a);
        }

        /// <summary>
        /// onload is a void notification like the other document-level events.
        /// </summary>
        public void onload(IHTMLEventObj a) {
            m_onloadDelegate?.Invoke(a);
        }

        /// <summary>
        /// internal limits construction to code in the same assembly; outside callers cannot create
        /// a helper directly.
        /// </summary>
        internal HTMLFrameSiteEvents2_SinkHelper() {
            // The cookie starts at zero here; nothing else in these methods reads or changes it.
            m_dwCookie = 0;
            // Clearing every handler fixes the starting behaviour: each void method does nothing
            // and each bool method returns false until a delegate is assigned.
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
            // Once this last field is cleared, every event method in the class is in its
            // no-handler state.
            m_onloadDelegate = null;
        }
    }
}
