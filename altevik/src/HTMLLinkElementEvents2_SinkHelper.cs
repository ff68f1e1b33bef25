/*
 * Receives HTML link element events through the HTMLLinkElementEvents2 interface and passes each
 * one to a delegate field named after that event, so a caller only has to handle the events it
 * cares about. Each handler reads its own m_…Delegate field. Void handlers call the delegate when
 * it is set and otherwise return without doing anything. Bool handlers return whatever the
 * delegate returns, or false when none is set. The internal constructor sets each delegate field
 * the handlers read to null and m_dwCookie to 0, so a new instance forwards nothing until fields
 * are assigned.
 */
using System.Runtime.InteropServices;
namespace altevik
{
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed partial class HTMLLinkElementEvents2_SinkHelper : HTMLLinkElementEvents2
    {
        /// <summary>
        /// Void handlers have no result to pass back, so with no delegate assigned the event is
        /// dropped. The null test keeps an unassigned field from raising a NullReferenceException
        /// when the event arrives.
        /// </summary>
        public void onerror(IHTMLEventObj a)
        {
            if (null != m_onerrorDelegate) m_onerrorDelegate(a);
        }
        
        /// <summary>
        /// Bool handlers pass back the delegate's own answer. On a new instance m_onhelpDelegate is
        /// null and onhelp returns false. Once a delegate that returns true is assigned, onhelp
        /// returns true.
        /// </summary>
        public bool onhelp(IHTMLEventObj a)
        {
            return m_onhelpDelegate == null ? false : m_onhelpDelegate(a);
        }
        
        /// <summary>
        /// Same rule as onhelp. The caller gets false unless m_onclickDelegate is set, and
        /// otherwise gets exactly the delegate's return value.
        /// </summary>
        public bool onclick(IHTMLEventObj a)
        {
            return m_onclickDelegate == null ? false : m_onclickDelegate(a);
        }
        
        public bool ondblclick(IHTMLEventObj a)
        {
            return m_ondblclickDelegate == null ? false : m_ondblclickDelegate(a);
        }
        
        /// <summary>
        /// onkeypress is one of the bool handlers, while onkeydown and onkeyup below are void. Only
        /// onkeypress can hand a keyboard handler's answer back to the caller.
        /// </summary>
        public bool onkeypress(IHTMLEventObj a)
        {
            return m_onkeypressDelegate == null ? false : m_onkeypressDelegate(a);
        }
        
        /// <summary>
        /// Nothing is returned from this call, so whatever the assigned delegate does, the caller
        /// sees no result for key-down events.
        /// </summary>
        public void onkeydown(IHTMLEventObj a)
        {
            if (null != m_onkeydownDelegate) m_onkeydownDelegate(a);
        }
        
        public void onkeyup(IHTMLEventObj a)
        {
            if (null != m_onkeyupDelegate) m_onkeyupDelegate(a);
        }
        
        public void onmouseout(IHTMLEventObj a)
        {
            if (null != m_onmouseoutDelegate) m_onmouseoutDelegate(a);
        }
        
        /// <summary>
        /// The mouse movement handlers from here through onmouseup are all void and forward their
        /// event object unchanged to the matching field.
        /// </summary>
        public void onmouseover(IHTMLEventObj a)
        {
            if (null != m_onmouseoverDelegate) m_onmouseoverDelegate(a);
        }
        
        public void onmousemove(IHTMLEventObj a)
        {
            if (null != m_onmousemoveDelegate) m_onmousemoveDelegate(a);
        }
        
        public void onmousedown(IHTMLEventObj a)
        {
            if (null != m_onmousedownDelegate) m_onmousedownDelegate(a);
        }
        
        public void onmouseup(IHTMLEventObj a)
        {
            if (null != m_onmouseupDelegate) m_onmouseupDelegate(a);
        }
        
        /// <summary>
        /// Like the other bool handlers, returns false when m_onselectstartDelegate is unassigned.
        /// Assigning a delegate is the only way to make the caller see true.
        /// </summary>
        public bool onselectstart(IHTMLEventObj a)
        {
            return m_onselectstartDelegate == null ? false : m_onselectstartDelegate(a);
        }
        
        public void onfilterchange(IHTMLEventObj a)
        {
            if (null != m_onfilterchangeDelegate) m_onfilterchangeDelegate(a);
        }
        
        /// <summary>
        /// ondragstart returns a bool. ondragend and ondragleave further down are void, so within
        /// the drag events only some pass an answer back.
        /// </summary>
        public bool ondragstart(IHTMLEventObj a)
        {
            return m_ondragstartDelegate == null ? false : m_ondragstartDelegate(a);
        }
        
        /// <summary>
        /// onbeforeupdate and onerrorupdate are bool, while onafterupdate between them is void.
        /// Pick the delegate type by the handler's return type, not by the event's family.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a)
        {
            return m_onbeforeupdateDelegate == null ? false : m_onbeforeupdateDelegate(a);
        }
        
        public void onafterupdate(IHTMLEventObj a)
        {
            if (null != m_onafterupdateDelegate) m_onafterupdateDelegate(a);
        }
        
        public bool onerrorupdate(IHTMLEventObj a)
        {
            return m_onerrorupdateDelegate == null ? false : m_onerrorupdateDelegate(a);
        }
        
        public bool onrowexit(IHTMLEventObj a)
        {
            return m_onrowexitDelegate == null ? false : m_onrowexitDelegate(a);
        }
        
        /// <summary>
        /// The row and data set notifications from here to ondatasetcomplete are void. The caller
        /// learns nothing from the delegate's outcome.
        /// </summary>
        public void onrowenter(IHTMLEventObj a)
        {
            if (null != m_onrowenterDelegate) m_onrowenterDelegate(a);
        }
        
        public void ondatasetchanged(IHTMLEventObj a)
        {
            if (null != m_ondatasetchangedDelegate) m_ondatasetchangedDelegate(a);
        }
        
        public void ondataavailable(IHTMLEventObj a)
        {
            if (null != m_ondataavailableDelegate) m_ondataavailableDelegate(a);
        }
        
        public void ondatasetcomplete(IHTMLEventObj a)
        {
            if (null != m_ondatasetcompleteDelegate) m_ondatasetcompleteDelegate(a);
        }
        
        public void onlosecapture(IHTMLEventObj a)
        {
            if (null != m_onlosecaptureDelegate) m_onlosecaptureDelegate(a);
        }
        
        public void onpropertychange(IHTMLEventObj a)
        {
            if (null != m_onpropertychangeDelegate) m_onpropertychangeDelegate(a);
        }
        
        public void onscroll(IHTMLEventObj a)
        {
            if (null != m_onscrollDelegate) m_onscrollDelegate(a);
        }
        
        public void onfocus(IHTMLEventObj a)
        {
            if (null != m_onfocusDelegate) m_onfocusDelegate(a);
        }
        
        public void onblur(IHTMLEventObj a)
        {
            if (null != m_onblurDelegate) m_onblurDelegate(a);
        }
        
        public void onresize(IHTMLEventObj a)
        {
            if (null != m_onresizeDelegate) m_onresizeDelegate(a);
        }
        
        /// <summary>
        /// ondrag, ondragenter, ondragover and ondrop return the delegate's bool, or false with no
        /// delegate. ondragend and ondragleave only notify.
        /// </summary>
        public bool ondrag(IHTMLEventObj a)
        {
            return m_ondragDelegate == null ? false : m_ondragDelegate(a);
        }
        
        public void ondragend(IHTMLEventObj a)
        {
            if (null != m_ondragendDelegate) m_ondragendDelegate(a);
        }
        
        public bool ondragenter(IHTMLEventObj a)
        {
            return m_ondragenterDelegate == null ? false : m_ondragenterDelegate(a);
        }
        
        public bool ondragover(IHTMLEventObj a)
        {
            return m_ondragoverDelegate == null ? false : m_ondragoverDelegate(a);
        }
        
        public void ondragleave(IHTMLEventObj a)
        {
            if (null != m_ondragleaveDelegate) m_ondragleaveDelegate(a);
        }
        
        public bool ondrop(IHTMLEventObj a)
        {
            return m_ondropDelegate == null ? false : m_ondropDelegate(a);
        }
        
        /// <summary>
        /// Each before/after clipboard pair here, such as onbeforecut and oncut, is made up of two
        /// bool handlers. Each one returns false until its own field is assigned, so setting only
        /// one of the pair leaves the other at false.
        /// </summary>
        public bool onbeforecut(IHTMLEventObj a)
        {
            return m_onbeforecutDelegate == null ? false : m_onbeforecutDelegate(a);
        }
        
        public bool oncut(IHTMLEventObj a)
        {
            return m_oncutDelegate == null ? false : m_oncutDelegate(a);
        }
        
        public bool onbeforecopy(IHTMLEventObj a)
        {
            return m_onbeforecopyDelegate == null ? false : m_onbeforecopyDelegate(a);
        }
        
        public bool oncopy(IHTMLEventObj a)
        {
            return m_oncopyDelegate == null ? false : m_oncopyDelegate(a);
        }
        
        public bool onbeforepaste(IHTMLEventObj a)
        {
            return m_onbeforepasteDelegate == null ? false : m_onbeforepasteDelegate(a);
        }
        
        public bool onpaste(IHTMLEventObj a)
        {
            return m_onpasteDelegate == null ? false : m_onpasteDelegate(a);
        }
        
        /// <summary>
        /// Returns false when m_oncontextmenuDelegate is null, the same fallback as every other
        /// bool handler in this class.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a)
        {
            return m_oncontextmenuDelegate == null ? false : m_oncontextmenuDelegate(a);
        }
        
        public void onrowsdelete(IHTMLEventObj a)
        {
            if (null != m_onrowsdeleteDelegate) m_onrowsdeleteDelegate(a);
        }
        
        public void onrowsinserted(IHTMLEventObj a)
        {
            if (null != m_onrowsinsertedDelegate) m_onrowsinsertedDelegate(a);
        }
        
        public void oncellchange(IHTMLEventObj a)
        {
            if (null != m_oncellchangeDelegate) m_oncellchangeDelegate(a);
        }
        
        /// <summary>
        /// readystatechange, layoutcomplete and page events are void and forward the event object
        /// as received.
        /// </summary>
        public void onreadystatechange(IHTMLEventObj a)
        {
            if (null != m_onreadystatechangeDelegate) m_onreadystatechangeDelegate(a);
        }
        
        public void onlayoutcomplete(IHTMLEventObj a)
        {
            if (null != m_onlayoutcompleteDelegate) m_onlayoutcompleteDelegate(a);
        }
        
        public void onpage(IHTMLEventObj a)
        {
            if (null != m_onpageDelegate) m_onpageDelegate(a);
        }
        
        public void onmouseenter(IHTMLEventObj a)
        {
            if (null != m_onmouseenterDelegate) m_onmouseenterDelegate(a);
        }
        
        public void onmouseleave(IHTMLEventObj a)
        {
            if (null != m_onmouseleaveDelegate) m_onmouseleaveDelegate(a);
        }
        
        public void onactivate(IHTMLEventObj a)
        {
            if (null != m_onactivateDelegate) m_onactivateDelegate(a);
        }
        
        /// <summary>
        /// ondeactivate only notifies, while onbeforedeactivate below returns a bool. A delegate
        /// meant to produce a result must be assigned to the "before" field.
        /// </summary>
        public void ondeactivate(IHTMLEventObj a)
        {
            if (null != m_ondeactivateDelegate) m_ondeactivateDelegate(a);
        }
        
        public bool onbeforedeactivate(IHTMLEventObj a)
        {
            return m_onbeforedeactivateDelegate == null ? false : m_onbeforedeactivateDelegate(a);
        }
        
        public bool onbeforeactivate(IHTMLEventObj a)
        {
            return m_onbeforeactivateDelegate == null ? false : m_onbeforeactivateDelegate(a);
        }
        
        public void onfocusin(IHTMLEventObj a)
        {
            if (null != m_onfocusinDelegate) m_onfocusinDelegate(a);
        }
        
        public void onfocusout(IHTMLEventObj a)
        {
            if (null != m_onfocusoutDelegate) m_onfocusoutDelegate(a);
        }
        
        public void onmove(IHTMLEventObj a)
        {
            if (null != m_onmoveDelegate) m_onmoveDelegate(a);
        }
        
        /// <summary>
        /// oncontrolselect, onmovestart and onresizestart are bool. onmove, onmoveend and
        /// onresizeend are void, so of the move and resize events only the start events pass a
        /// value back.
        /// </summary>
        public bool oncontrolselect(IHTMLEventObj a)
        {
            return m_oncontrolselectDelegate == null ? false : m_oncontrolselectDelegate(a);
        }
        
        public bool onmovestart(IHTMLEventObj a)
        {
            return m_onmovestartDelegate == null ? false : m_onmovestartDelegate(a);
        }
        
        public void onmoveend(IHTMLEventObj a)
        {
            if (null != m_onmoveendDelegate) m_onmoveendDelegate(a);
        }
        
        public bool onresizestart(IHTMLEventObj a)
        {
            return m_onresizestartDelegate == null ? false : m_onresizestartDelegate(a);
        }
        
        public void onresizeend(IHTMLEventObj a)
        {
            if (null != m_onresizeendDelegate) m_onresizeendDelegate(a);
        }
        
        /// <summary>
        /// onmousewheel is the one mouse handler in this class that returns a bool. With no
        /// delegate assigned it returns false.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a)
        {
            return m_onmousewheelDelegate == null ? false : m_onmousewheelDelegate(a);
        }
        
        /// <summary>
        /// Last handler. It forwards the load event to m_onloadDelegate only when that field is
        /// set.
        /// </summary>
        public void onload(IHTMLEventObj a)
        {
            if (null != m_onloadDelegate) m_onloadDelegate(a);
        }
        
        /// <summary>
        /// Internal, so only code in the same assembly can create an instance. Every handler then
        /// starts in its "no listener" state, which means void handlers do nothing and bool
        /// handlers return false.
        /// </summary>
        internal HTMLLinkElementEvents2_SinkHelper()
        {
            // m_dwCookie starts at 0. The handlers in this class forward events without reading
            // it.
            m_dwCookie = 0;
            // Fields are reset in the same order the handlers are declared, onerror through
            // onload. A handler added to the class should get a matching line here so it also
            // starts unassigned.
            m_onerrorDelegate = null;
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
            // ondrag through ondrop are reset together. Their handlers include both bool and void
            // forms, and each still falls back to false or to doing nothing.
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
            // After this line every delegate field read by a handler is null. Any delegate the
            // handlers use must be assigned after construction.
            m_onloadDelegate = null;
        }
    }
}
