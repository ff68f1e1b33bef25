/*
 * Receives the events of an HTML text input element through the HTMLInputTextElementEvents2
 * interface and hands each one, with its IHTMLEventObj unchanged, to a matching delegate field.
 * Every handler takes the same path: it tests its own field for null and, if a delegate is
 * present, invokes it. Void handlers drop the event when no delegate is set, while bool handlers
 * return false in that case and otherwise pass back whatever the delegate returns. The internal
 * constructor starts with m_dwCookie at 0 and every delegate null, so nothing is forwarded until
 * same-assembly code assigns delegates; each handler reads only its own field.
 */
using System.Runtime.InteropServices;

namespace altevik
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class HTMLInputTextElementEvents2_SinkHelper : HTMLInputTextElementEvents2
    {
        /// <summary>
        /// With m_onselectDelegate null the select event is dropped, and because the method is void
        /// there is no result the caller could observe either way.
        /// </summary>
        public void onselect(IHTMLEventObj a)
        {
            // The null test is what lets a sink exist with only some events wired: invoking a null
            // delegate field would throw NullReferenceException back into the event source.
            if (m_onselectDelegate != null)
                m_onselectDelegate(a);
        }

        public void onload(IHTMLEventObj a)
        {
            if (m_onloadDelegate != null)
                m_onloadDelegate(a);
        }

        public void onerror(IHTMLEventObj a)
        {
            if (m_onerrorDelegate != null)
                m_onerrorDelegate(a);
        }

        public void onabort(IHTMLEventObj a)
        {
            if (m_onabortDelegate != null)
                m_onabortDelegate(a);
        }

        /// <summary>
        /// First of the bool handlers: the delegate's own return value is passed straight back to
        /// the caller, so whatever the delegate decides is exactly what the event source sees.
        /// </summary>
        public bool onhelp(IHTMLEventObj a)
        {
            if (m_onhelpDelegate != null)
                return (m_onhelpDelegate(a));

            // Fallback when no delegate is assigned, so an unwired help event always yields false
            // rather than throwing.
            return false;
        }

        /// <summary>
        /// Same shape as onhelp: a set m_onclickDelegate decides the result; an unset one gives
        /// false.
        /// </summary>
        public bool onclick(IHTMLEventObj a)
        {
            if (m_onclickDelegate != null)
                return (m_onclickDelegate(a));

            return false;
        }

        public bool ondblclick(IHTMLEventObj a)
        {
            if (m_ondblclickDelegate != null)
                return (m_ondblclickDelegate(a));

            return false;
        }

        /// <summary>
        /// onkeypress returns bool while the neighbouring onkeydown and onkeyup are void, so only
        /// keypress lets a delegate send a value back to the caller.
        /// </summary>
        public bool onkeypress(IHTMLEventObj a)
        {
            if (m_onkeypressDelegate != null)
                return (m_onkeypressDelegate(a));

            return false;
        }

        /// <summary>
        /// Void handler: the delegate's result, if its type has one, is not observed, and a null
        /// field makes the call a no-op.
        /// </summary>
        public void onkeydown(IHTMLEventObj a)
        {
            if (m_onkeydownDelegate != null)
                m_onkeydownDelegate(a);
        }

        public void onkeyup(IHTMLEventObj a)
        {
            if (m_onkeyupDelegate != null)
                m_onkeyupDelegate(a);
        }

        public void onmouseout(IHTMLEventObj a)
        {
            if (m_onmouseoutDelegate != null)
                m_onmouseoutDelegate(a);
        }

        public void onmouseover(IHTMLEventObj a)
        {
            if (m_onmouseoverDelegate != null)
                m_onmouseoverDelegate(a);
        }

        public void onmousemove(IHTMLEventObj a)
        {
            if (m_onmousemoveDelegate != null)
                m_onmousemoveDelegate(a);
        }

        public void onmousedown(IHTMLEventObj a)
        {
            if (m_onmousedownDelegate != null)
                m_onmousedownDelegate(a);
        }

        public void onmouseup(IHTMLEventObj a)
        {
            if (m_onmouseupDelegate != null)
                m_onmouseupDelegate(a);
        }

        /// <summary>
        /// A delegate assigned here can return true or false to the caller; unassigned, the handler
        /// answers false.
        /// </summary>
        public bool onselectstart(IHTMLEventObj a)
        {
            if (m_onselectstartDelegate != null)
                return (m_onselectstartDelegate(a));

            return false;
        }

        public void onfilterchange(IHTMLEventObj a)
        {
            if (m_onfilterchangeDelegate != null)
                m_onfilterchangeDelegate(a);
        }

        /// <summary>
        /// ondragstart belongs to the drag family; of its members, ondragstart, ondrag,
        /// ondragenter, ondragover and ondrop return bool, while ondragend and ondragleave are
        /// void.
        /// </summary>
        public bool ondragstart(IHTMLEventObj a)
        {
            if (m_ondragstartDelegate != null)
                return (m_ondragstartDelegate(a));

            return false;
        }

        /// <summary>
        /// Paired with onafterupdate below: only the before-update handler carries a return value,
        /// the after-update one merely notifies.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a)
        {
            if (m_onbeforeupdateDelegate != null)
                return (m_onbeforeupdateDelegate(a));

            return false;
        }

        public void onafterupdate(IHTMLEventObj a)
        {
            if (m_onafterupdateDelegate != null)
                m_onafterupdateDelegate(a);
        }

        /// <summary>
        /// Like onbeforeupdate, onerrorupdate returns the delegate's bool, or false when the field
        /// is null.
        /// </summary>
        public bool onerrorupdate(IHTMLEventObj a)
        {
            if (m_onerrorupdateDelegate != null)
                return (m_onerrorupdateDelegate(a));

            return false;
        }

        /// <summary>
        /// onrowexit returns bool, whereas onrowenter, ondatasetchanged, ondataavailable and
        /// ondatasetcomplete that follow are void notifications.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a)
        {
            if (m_onrowexitDelegate != null)
                return (m_onrowexitDelegate(a));

            return false;
        }

        public void onrowenter(IHTMLEventObj a)
        {
            if (m_onrowenterDelegate != null)
                m_onrowenterDelegate(a);
        }

        public void ondatasetchanged(IHTMLEventObj a)
        {
            if (m_ondatasetchangedDelegate != null)
                m_ondatasetchangedDelegate(a);
        }

        public void ondataavailable(IHTMLEventObj a)
        {
            if (m_ondataavailableDelegate != null)
                m_ondataavailableDelegate(a);
        }

        public void ondatasetcomplete(IHTMLEventObj a)
        {
            if (m_ondatasetcompleteDelegate != null)
                m_ondatasetcompleteDelegate(a);
        }

        public void onlosecapture(IHTMLEventObj a)
        {
            if (m_onlosecaptureDelegate != null)
                m_onlosecaptureDelegate(a);
        }

        /// <summary>
        /// Void notification for property changes; a handler assigned here receives the same
        /// IHTMLEventObj instance the source passed in.
        /// </summary>
        public void onpropertychange(IHTMLEventObj a)
        {
            if (m_onpropertychangeDelegate != null)
                m_onpropertychangeDelegate(a);
        }

        public void onscroll(IHTMLEventObj a)
        {
            if (m_onscrollDelegate != null)
                m_onscrollDelegate(a);
        }

        public void onfocus(IHTMLEventObj a)
        {
            if (m_onfocusDelegate != null)
                m_onfocusDelegate(a);
        }

        public void onblur(IHTMLEventObj a)
        {
            if (m_onblurDelegate != null)
                m_onblurDelegate(a);
        }

        public void onresize(IHTMLEventObj a)
        {
            if (m_onresizeDelegate != null)
                m_onresizeDelegate(a);
        }

        /// <summary>
        /// Returns m_ondragDelegate's result; with no delegate, false as for every other bool
        /// handler.
        /// </summary>
        public bool ondrag(IHTMLEventObj a)
        {
            if (m_ondragDelegate != null)
                return (m_ondragDelegate(a));

            return false;
        }

        public void ondragend(IHTMLEventObj a)
        {
            if (m_ondragendDelegate != null)
                m_ondragendDelegate(a);
        }

        public bool ondragenter(IHTMLEventObj a)
        {
            if (m_ondragenterDelegate != null)
                return (m_ondragenterDelegate(a));

            return false;
        }

        public bool ondragover(IHTMLEventObj a)
        {
            if (m_ondragoverDelegate != null)
                return (m_ondragoverDelegate(a));

            return false;
        }

        public void ondragleave(IHTMLEventObj a)
        {
            if (m_ondragleaveDelegate != null)
                m_ondragleaveDelegate(a);
        }

        public bool ondrop(IHTMLEventObj a)
        {
            if (m_ondropDelegate != null)
                return (m_ondropDelegate(a));

            return false;
        }

        /// <summary>
        /// The clipboard handlers come in before/after pairs (cut, copy, paste), and all six return
        /// bool in the same null-or-forward way.
        /// </summary>
        public bool onbeforecut(IHTMLEventObj a)
        {
            if (m_onbeforecutDelegate != null)
                return (m_onbeforecutDelegate(a));

            return false;
        }

        public bool oncut(IHTMLEventObj a)
        {
            if (m_oncutDelegate != null)
                return (m_oncutDelegate(a));

            return false;
        }

        public bool onbeforecopy(IHTMLEventObj a)
        {
            if (m_onbeforecopyDelegate != null)
                return (m_onbeforecopyDelegate(a));

            return false;
        }

        public bool oncopy(IHTMLEventObj a)
        {
            if (m_oncopyDelegate != null)
                return (m_oncopyDelegate(a));

            return false;
        }

        public bool onbeforepaste(IHTMLEventObj a)
        {
            if (m_onbeforepasteDelegate != null)
                return (m_onbeforepasteDelegate(a));

            return false;
        }

        public bool onpaste(IHTMLEventObj a)
        {
            if (m_onpasteDelegate != null)
                return (m_onpasteDelegate(a));

            return false;
        }

        /// <summary>
        /// With m_oncontextmenuDelegate unset the handler reports false; with it set, the delegate
        /// alone fixes the result.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a)
        {
            if (m_oncontextmenuDelegate != null)
                return (m_oncontextmenuDelegate(a));

            return false;
        }

        /// <summary>
        /// onrowsdelete, onrowsinserted and oncellchange are all void and forward only when their
        /// own delegate field is non-null.
        /// </summary>
        public void onrowsdelete(IHTMLEventObj a)
        {
            if (m_onrowsdeleteDelegate != null)
                m_onrowsdeleteDelegate(a);
        }

        public void onrowsinserted(IHTMLEventObj a)
        {
            if (m_onrowsinsertedDelegate != null)
                m_onrowsinsertedDelegate(a);
        }

        public void oncellchange(IHTMLEventObj a)
        {
            if (m_oncellchangeDelegate != null)
                m_oncellchangeDelegate(a);
        }

        /// <summary>
        /// Void like the neighbouring layout and page handlers; assigning
        /// m_onreadystatechangeDelegate is the only way to observe this event through the sink.
        /// </summary>
        public void onreadystatechange(IHTMLEventObj a)
        {
            if (m_onreadystatechangeDelegate != null)
                m_onreadystatechangeDelegate(a);
        }

        public void onlayoutcomplete(IHTMLEventObj a)
        {
            if (m_onlayoutcompleteDelegate != null)
                m_onlayoutcompleteDelegate(a);
        }

        public void onpage(IHTMLEventObj a)
        {
            if (m_onpageDelegate != null)
                m_onpageDelegate(a);
        }

        public void onmouseenter(IHTMLEventObj a)
        {
            if (m_onmouseenterDelegate != null)
                m_onmouseenterDelegate(a);
        }

        public void onmouseleave(IHTMLEventObj a)
        {
            if (m_onmouseleaveDelegate != null)
                m_onmouseleaveDelegate(a);
        }

        public void onactivate(IHTMLEventObj a)
        {
            if (m_onactivateDelegate != null)
                m_onactivateDelegate(a);
        }

        public void ondeactivate(IHTMLEventObj a)
        {
            if (m_ondeactivateDelegate != null)
                m_ondeactivateDelegate(a);
        }

        /// <summary>
        /// The activation handlers split the same way as update: onbeforeactivate and
        /// onbeforedeactivate return bool, onactivate and ondeactivate are void.
        /// </summary>
        public bool onbeforedeactivate(IHTMLEventObj a)
        {
            if (m_onbeforedeactivateDelegate != null)
                return (m_onbeforedeactivateDelegate(a));

            return false;
        }

        public bool onbeforeactivate(IHTMLEventObj a)
        {
            if (m_onbeforeactivateDelegate != null)
                return (m_onbeforeactivateDelegate(a));

            return false;
        }

        /// <summary>
        /// onfocusin and onfocusout are forwarded separately from onfocus and onblur; each reads
        /// its own field, so wiring one does not wire the others.
        /// </summary>
        public void onfocusin(IHTMLEventObj a)
        {
            if (m_onfocusinDelegate != null)
                m_onfocusinDelegate(a);
        }

        public void onfocusout(IHTMLEventObj a)
        {
            if (m_onfocusoutDelegate != null)
                m_onfocusoutDelegate(a);
        }

        public void onmove(IHTMLEventObj a)
        {
            if (m_onmoveDelegate != null)
                m_onmoveDelegate(a);
        }

        /// <summary>
        /// Returns the delegate's bool; false when m_oncontrolselectDelegate is null.
        /// </summary>
        public bool oncontrolselect(IHTMLEventObj a)
        {
            if (m_oncontrolselectDelegate != null)
                return (m_oncontrolselectDelegate(a));

            return false;
        }

        /// <summary>
        /// Of the move and resize handlers, onmovestart and onresizestart return bool while onmove,
        /// onmoveend and onresizeend are void.
        /// </summary>
        public bool onmovestart(IHTMLEventObj a)
        {
            if (m_onmovestartDelegate != null)
                return (m_onmovestartDelegate(a));

            return false;
        }

        public void onmoveend(IHTMLEventObj a)
        {
            if (m_onmoveendDelegate != null)
                m_onmoveendDelegate(a);
        }

        public bool onresizestart(IHTMLEventObj a)
        {
            if (m_onresizestartDelegate != null)
                return (m_onresizestartDelegate(a));

            return false;
        }

        public void onresizeend(IHTMLEventObj a)
        {
            if (m_onresizeendDelegate != null)
                m_onresizeendDelegate(a);
        }

        /// <summary>
        /// onmousewheel returns bool, unlike the void mouse movement handlers above; an unset
        /// delegate yields false.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a)
        {
            if (m_onmousewheelDelegate != null)
                return (m_onmousewheelDelegate(a));

            return false;
        }

        /// <summary>
        /// Last bool handler; onchange follows the same rule as all the others, returning the
        /// delegate's value or false.
        /// </summary>
        public bool onchange(IHTMLEventObj a)
        {
            if (m_onchangeDelegate != null)
                return (m_onchangeDelegate(a));

            return false;
        }

        /// <summary>
        /// Internal, so only code in the same assembly can create the sink; callers outside it
        /// cannot construct one directly.
        /// </summary>
        internal HTMLInputTextElementEvents2_SinkHelper()
        {
            // m_dwCookie begins at 0 and is not read or changed by any handler shown here.
            m_dwCookie = 0;
            // Each delegate field is set to null one by one, so a new sink starts with every event
            // unwired: void handlers do nothing and bool handlers return false until a delegate is
            // stored.
            m_onselectDelegate = null;
            m_onloadDelegate = null;
            m_onerrorDelegate = null;
            m_onabortDelegate = null;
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
            // m_onchangeDelegate is the last field reset; every handler above has a matching field
            // in this list, so each starts in the unwired state.
            m_onchangeDelegate = null;
        }
    }
}
