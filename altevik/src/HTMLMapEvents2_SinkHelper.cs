/*
 * Forwards event calls, each carrying an IHTMLEventObj, to optional per-event delegate fields, and
 * is marked for COM interop with no generated class interface and as hidden in type libraries.
 * Each public method reads only its own delegate field. The void methods call that delegate when
 * it is set and otherwise do nothing. The bool methods return the delegate's result, or false when
 * it is not set. The internal constructor zeroes m_dwCookie and clears every delegate field the
 * methods read, so a new instance treats every event as a no-op until handlers are assigned.
 */
namespace altevik
{
    #pragma warning disable 108, 114, 618
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed partial class HTMLMapEvents2_SinkHelper
    {
        /// <summary>
        /// Every bool-returning event method here works the same way. The &amp;&amp;
        /// short-circuits, so with no handler the delegate is never invoked and the method returns
        /// false. With a handler, the method returns exactly what the handler returns.
        /// </summary>
        public bool onhelp(global::altevik.IHTMLEventObj a)
        {
            // A caller that receives false cannot tell an unset handler from a handler that
            // returned false. A null m_onhelpDelegate gives false, and so does a handler that
            // returns false.
            return m_onhelpDelegate != null && m_onhelpDelegate(a);
        }
        /// <summary>
        /// If a handler returning true is stored in m_onclickDelegate, onclick(a) returns true.
        /// Once the field is set back to null, onclick(a) returns false again.
        /// </summary>
        public bool onclick(global::altevik.IHTMLEventObj a)
        {
            return m_onclickDelegate != null && m_onclickDelegate(a);
        }
        public bool ondblclick(global::altevik.IHTMLEventObj a)
        {
            return m_ondblclickDelegate != null && m_ondblclickDelegate(a);
        }
        public bool onkeypress(global::altevik.IHTMLEventObj a)
        {
            return m_onkeypressDelegate != null && m_onkeypressDelegate(a);
        }
        /// <summary>
        /// Every void event method here works the same way. The handler runs only when its field is
        /// non-null; otherwise the call is a silent no-op and nothing is reported back.
        /// </summary>
        public void onkeydown(global::altevik.IHTMLEventObj a)
        {
            // This null test guards the invocation. Calling a null delegate would throw
            // NullReferenceException instead of quietly ignoring the event.
            if (m_onkeydownDelegate != null)
            {
                // Nothing here catches exceptions, so any exception the handler throws reaches the
                // caller of onkeydown.
                m_onkeydownDelegate(a);
                return;
            }
        }
        public void onkeyup(global::altevik.IHTMLEventObj a)
        {
            if (m_onkeyupDelegate != null)
            {
                m_onkeyupDelegate(a);
                return;
            }
        }
        public void onmouseout(global::altevik.IHTMLEventObj a)
        {
            if (m_onmouseoutDelegate != null)
            {
                m_onmouseoutDelegate(a);
                return;
            }
        }
        public void onmouseover(global::altevik.IHTMLEventObj a)
        {
            if (m_onmouseoverDelegate != null)
            {
                m_onmouseoverDelegate(a);
                return;
            }
        }
        public void onmousemove(global::altevik.IHTMLEventObj a)
        {
            if (m_onmousemoveDelegate != null)
            {
                m_onmousemoveDelegate(a);
                return;
            }
        }
        public void onmousedown(global::altevik.IHTMLEventObj a)
        {
            if (m_onmousedownDelegate != null)
            {
                m_onmousedownDelegate(a);
                return;
            }
        }
        public void onmouseup(global::altevik.IHTMLEventObj a)
        {
            if (m_onmouseupDelegate != null)
            {
                m_onmouseupDelegate(a);
                return;
            }
        }
        /// <summary>
        /// onselectstart returns a bool like onhelp, so the handler's result is passed back to the
        /// caller. The void methods around it give the caller no result at all.
        /// </summary>
        public bool onselectstart(global::altevik.IHTMLEventObj a)
        {
            return m_onselectstartDelegate != null && m_onselectstartDelegate(a);
        }
        public void onfilterchange(global::altevik.IHTMLEventObj a)
        {
            if (m_onfilterchangeDelegate != null)
            {
                m_onfilterchangeDelegate(a);
                return;
            }
        }
        /// <summary>
        /// With no handler, ondragstart returns false, as do the other bool drag methods: ondrag,
        /// ondragenter, ondragover and ondrop. ondragend and ondragleave return nothing.
        /// </summary>
        public bool ondragstart(global::altevik.IHTMLEventObj a)
        {
            return m_ondragstartDelegate != null && m_ondragstartDelegate(a);
        }
        /// <summary>
        /// onbeforeupdate and onerrorupdate pass the handler's bool back to the caller.
        /// onafterupdate is void, so only the first two can report a result.
        /// </summary>
        public bool onbeforeupdate(global::altevik.IHTMLEventObj a)
        {
            return m_onbeforeupdateDelegate != null && m_onbeforeupdateDelegate(a);
        }
        public void onafterupdate(global::altevik.IHTMLEventObj a)
        {
            if (m_onafterupdateDelegate != null)
            {
                m_onafterupdateDelegate(a);
                return;
            }
        }
        public bool onerrorupdate(global::altevik.IHTMLEventObj a)
        {
            return m_onerrorupdateDelegate != null && m_onerrorupdateDelegate(a);
        }
        /// <summary>
        /// onrowexit returns a bool, while its counterpart onrowenter is void. Changing either
        /// signature changes what the caller receives.
        /// </summary>
        public bool onrowexit(global::altevik.IHTMLEventObj a)
        {
            return m_onrowexitDelegate != null && m_onrowexitDelegate(a);
        }
        public void onrowenter(global::altevik.IHTMLEventObj a)
        {
            if (m_onrowenterDelegate != null)
            {
                m_onrowenterDelegate(a);
                return;
            }
        }
        public void ondatasetchanged(global::altevik.IHTMLEventObj a)
        {
            if (m_ondatasetchangedDelegate != null)
            {
                m_ondatasetchangedDelegate(a);
                return;
            }
        }
        public void ondataavailable(global::altevik.IHTMLEventObj a)
        {
            if (m_ondataavailableDelegate != null)
            {
                m_ondataavailableDelegate(a);
                return;
            }
        }
        public void ondatasetcomplete(global::altevik.IHTMLEventObj a)
        {
            if (m_ondatasetcompleteDelegate != null)
            {
                m_ondatasetcompleteDelegate(a);
                return;
            }
        }
        public void onlosecapture(global::altevik.IHTMLEventObj a)
        {
            if (m_onlosecaptureDelegate != null)
            {
                m_onlosecaptureDelegate(a);
                return;
            }
        }
        /// <summary>
        /// The argument a is handed to the handler unchanged. Nothing here reads or checks it, so a
        /// null event object reaches the handler as null.
        /// </summary>
        public void onpropertychange(global::altevik.IHTMLEventObj a)
        {
            if (m_onpropertychangeDelegate != null)
            {
                m_onpropertychangeDelegate(a);
                return;
            }
        }
        public void onscroll(global::altevik.IHTMLEventObj a)
        {
            if (m_onscrollDelegate != null)
            {
                m_onscrollDelegate(a);
                return;
            }
        }
        public void onfocus(global::altevik.IHTMLEventObj a)
        {
            if (m_onfocusDelegate != null)
            {
                m_onfocusDelegate(a);
                return;
            }
        }
        public void onblur(global::altevik.IHTMLEventObj a)
        {
            if (m_onblurDelegate != null)
            {
                m_onblurDelegate(a);
                return;
            }
        }
        public void onresize(global::altevik.IHTMLEventObj a)
        {
            if (m_onresizeDelegate != null)
            {
                m_onresizeDelegate(a);
                return;
            }
        }
        /// <summary>
        /// ondrag uses the same short-circuit as onhelp. Assigning m_ondragDelegate affects only
        /// this method, not ondragstart or ondragend, because each method tests its own field.
        /// </summary>
        public bool ondrag(global::altevik.IHTMLEventObj a)
        {
            return m_ondragDelegate != null && m_ondragDelegate(a);
        }
        public void ondragend(global::altevik.IHTMLEventObj a)
        {
            if (m_ondragendDelegate != null)
            {
                m_ondragendDelegate(a);
                return;
            }
        }
        public bool ondragenter(global::altevik.IHTMLEventObj a)
        {
            return m_ondragenterDelegate != null && m_ondragenterDelegate(a);
        }
        public bool ondragover(global::altevik.IHTMLEventObj a)
        {
            return m_ondragoverDelegate != null && m_ondragoverDelegate(a);
        }
        public void ondragleave(global::altevik.IHTMLEventObj a)
        {
            if (m_ondragleaveDelegate != null)
            {
                m_ondragleaveDelegate(a);
                return;
            }
        }
        public bool ondrop(global::altevik.IHTMLEventObj a)
        {
            return m_ondropDelegate != null && m_ondropDelegate(a);
        }
        /// <summary>
        /// Each clipboard method from onbeforecut to onpaste returns its handler's bool, or false
        /// when its own field is null. Setting m_oncutDelegate therefore has no effect on
        /// onbeforecut or onbeforecopy.
        /// </summary>
        public bool onbeforecut(global::altevik.IHTMLEventObj a)
        {
            return m_onbeforecutDelegate != null && m_onbeforecutDelegate(a);
        }
        public bool oncut(global::altevik.IHTMLEventObj a)
        {
            return m_oncutDelegate != null && m_oncutDelegate(a);
        }
        public bool onbeforecopy(global::altevik.IHTMLEventObj a)
        {
            return m_onbeforecopyDelegate != null && m_onbeforecopyDelegate(a);
        }
        public bool oncopy(global::altevik.IHTMLEventObj a)
        {
            return m_oncopyDelegate != null && m_oncopyDelegate(a);
        }
        public bool onbeforepaste(global::altevik.IHTMLEventObj a)
        {
            return m_onbeforepasteDelegate != null && m_onbeforepasteDelegate(a);
        }
        public bool onpaste(global::altevik.IHTMLEventObj a)
        {
            return m_onpasteDelegate != null && m_onpasteDelegate(a);
        }
        /// <summary>
        /// With no handler in m_oncontextmenuDelegate, oncontextmenu returns false.
        /// </summary>
        public bool oncontextmenu(global::altevik.IHTMLEventObj a)
        {
            return m_oncontextmenuDelegate != null && m_oncontextmenuDelegate(a);
        }
        public void onrowsdelete(global::altevik.IHTMLEventObj a)
        {
            if (m_onrowsdeleteDelegate != null)
            {
                m_onrowsdeleteDelegate(a);
                return;
            }
        }
        public void onrowsinserted(global::altevik.IHTMLEventObj a)
        {
            if (m_onrowsinsertedDelegate != null)
            {
                m_onrowsinsertedDelegate(a);
                return;
            }
        }
        public void oncellchange(global::altevik.IHTMLEventObj a)
        {
            if (m_oncellchangeDelegate != null)
            {
                m_oncellchangeDelegate(a);
                return;
            }
        }
        /// <summary>
        /// onreadystatechange is void, so the caller gets no outcome back whether or not a handler
        /// ran.
        /// </summary>
        public void onreadystatechange(global::altevik.IHTMLEventObj a)
        {
            if (m_onreadystatechangeDelegate != null)
            {
                m_onreadystatechangeDelegate(a);
                return;
            }
        }
        public void onlayoutcomplete(global::altevik.IHTMLEventObj a)
        {
            if (m_onlayoutcompleteDelegate != null)
            {
                m_onlayoutcompleteDelegate(a);
                return;
            }
        }
        public void onpage(global::altevik.IHTMLEventObj a)
        {
            if (m_onpageDelegate != null)
            {
                m_onpageDelegate(a);
                return;
            }
        }
        public void onmouseenter(global::altevik.IHTMLEventObj a)
        {
            if (m_onmouseenterDelegate != null)
            {
                m_onmouseenterDelegate(a);
                return;
            }
        }
        public void onmouseleave(global::altevik.IHTMLEventObj a)
        {
            if (m_onmouseleaveDelegate != null)
            {
                m_onmouseleaveDelegate(a);
                return;
            }
        }
        public void onactivate(global::altevik.IHTMLEventObj a)
        {
            if (m_onactivateDelegate != null)
            {
                m_onactivateDelegate(a);
                return;
            }
        }
        public void ondeactivate(global::altevik.IHTMLEventObj a)
        {
            if (m_ondeactivateDelegate != null)
            {
                m_ondeactivateDelegate(a);
                return;
            }
        }
        /// <summary>
        /// The two guard methods, onbeforedeactivate and onbeforeactivate, return the handler's
        /// bool. The plain onactivate and ondeactivate above are void.
        /// </summary>
        public bool onbeforedeactivate(global::altevik.IHTMLEventObj a)
        {
            return m_onbeforedeactivateDelegate != null && m_onbeforedeactivateDelegate(a);
        }
        public bool onbeforeactivate(global::altevik.IHTMLEventObj a)
        {
            return m_onbeforeactivateDelegate != null && m_onbeforeactivateDelegate(a);
        }
        /// <summary>
        /// onfocusin and onfocusout each check a separate field. A handler assigned to one is not
        /// called for the other.
        /// </summary>
        public void onfocusin(global::altevik.IHTMLEventObj a)
        {
            if (m_onfocusinDelegate != null)
            {
                m_onfocusinDelegate(a);
                return;
            }
        }
        public void onfocusout(global::altevik.IHTMLEventObj a)
        {
            if (m_onfocusoutDelegate != null)
            {
                m_onfocusoutDelegate(a);
                return;
            }
        }
        public void onmove(global::altevik.IHTMLEventObj a)
        {
            if (m_onmoveDelegate != null)
            {
                m_onmoveDelegate(a);
                return;
            }
        }
        /// <summary>
        /// oncontrolselect, onmovestart and onresizestart return bool, while onmove, onmoveend and
        /// onresizeend are void and report nothing back.
        /// </summary>
        public bool oncontrolselect(global::altevik.IHTMLEventObj a)
        {
            return m_oncontrolselectDelegate != null && m_oncontrolselectDelegate(a);
        }
        public bool onmovestart(global::altevik.IHTMLEventObj a)
        {
            return m_onmovestartDelegate != null && m_onmovestartDelegate(a);
        }
        public void onmoveend(global::altevik.IHTMLEventObj a)
        {
            if (m_onmoveendDelegate != null)
            {
                m_onmoveendDelegate(a);
                return;
            }
        }
        public bool onresizestart(global::altevik.IHTMLEventObj a)
        {
            return m_onresizestartDelegate != null && m_onresizestartDelegate(a);
        }
        public void onresizeend(global::altevik.IHTMLEventObj a)
        {
            if (m_onresizeendDelegate != null)
            {
                m_onresizeendDelegate(a);
                return;
            }
        }
        /// <summary>
        /// onmousewheel follows the bool pattern: it returns false with no handler, and otherwise
        /// whatever the handler returns.
        /// </summary>
        public bool onmousewheel(global::altevik.IHTMLEventObj a)
        {
            return m_onmousewheelDelegate != null && m_onmousewheelDelegate(a);
        }
        /// <summary>
        /// *** For internal use only, do not use ***
        /// </summary>
        internal HTMLMapEvents2_SinkHelper()
        {
            // The constructor is internal, so only code in this assembly can create an instance.
            // m_dwCookie starts at zero before any delegate is assigned.
            m_dwCookie = 0;
            // Every delegate field starts null. Until a handler is stored in the matching field,
            // each void method does nothing and each bool method returns false.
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
            // This is the field read by onmousewheel. No assignment here reads another field, so
            // the order of these lines does not change the resulting state.
            m_onmousewheelDelegate = null;
        }
    }
}
