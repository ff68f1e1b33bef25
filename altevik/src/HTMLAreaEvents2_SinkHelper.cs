/*
 * Forwards events, each carried as an IHTMLEventObj, to optional delegates kept one per event in
 * instance fields. The constructor sets m_dwCookie to zero and every delegate field to null, so a
 * fresh instance forwards nothing until a field is assigned. Each public method tests only its own
 * delegate. The bool methods return the delegate's result, or false when none is set; the void
 * methods call the delegate or do nothing. The methods share no state beyond these fields, so they
 * can be called in any order, and the attributes hide the type from type library listings and stop
 * a COM class interface from being generated.
 */
using System.Runtime.InteropServices;
namespace altevik
{
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed partial class HTMLAreaEvents2_SinkHelper
    {
        /// <summary>
        /// Being internal, the constructor lets only code in the same assembly create instances,
        /// and it puts all sixty-two delegate fields and the cookie into their starting state.
        /// </summary>
        internal HTMLAreaEvents2_SinkHelper()
        {
            // m_dwCookie starts at zero, and none of the forwarding methods below reads or changes
            // it.
            this.m_dwCookie = 0;
            // Null is the no-handler state: each forwarding method checks its field for null
            // before invoking it, so an unset field never throws and just yields false or nothing.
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
            // The fields are cleared in the same order as the forwarding methods below, one field
            // per method, which makes it easy to match each field with its method.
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
            // When adding an event, clear its new field here and add a matching forwarding method
            // below, so the two lists stay in step.
            this.m_onmousewheelDelegate = null;
        }

        /// <summary>
        /// Bool forwarder: with a delegate set, its return value goes straight back to the caller;
        /// with none, the result is false. For example, a delegate that returns true makes onhelp
        /// return true, and resetting the field to null makes it return false again.
        /// </summary>
        public bool onhelp(IHTMLEventObj a)
        {
            // Without this null test, invoking an unset delegate would throw
            // NullReferenceException instead of falling back to the default.
            if (this.m_onhelpDelegate != null)
                return this.m_onhelpDelegate(a);

            return false;
        }

        /// <summary>
        /// Same pattern as onhelp; the event object is passed on unchanged, so the delegate
        /// receives the same reference the caller supplied.
        /// </summary>
        public bool onclick(IHTMLEventObj a)
        {
            if (this.m_onclickDelegate != null)
                return this.m_onclickDelegate(a);

            return false;
        }

        public bool ondblclick(IHTMLEventObj a)
        {
            if (this.m_ondblclickDelegate != null)
                return this.m_ondblclickDelegate(a);

            return false;
        }

        /// <summary>
        /// Of the four key methods, only key press returns bool, so only it can report a delegate's
        /// result; key down and key up discard nothing because their delegates return nothing.
        /// </summary>
        public bool onkeypress(IHTMLEventObj a)
        {
            if (this.m_onkeypressDelegate != null)
                return this.m_onkeypressDelegate(a);

            return false;
        }

        /// <summary>
        /// Void forwarder: nothing comes back, so the delegate's own work is the only effect, and
        /// with no delegate the call does nothing.
        /// </summary>
        public void onkeydown(IHTMLEventObj a)
        {
            if (this.m_onkeydownDelegate != null)
            {
                // The return ends the method right after the delegate runs; a null delegate skips
                // the block and reaches the end, which has the same outcome.
                this.m_onkeydownDelegate(a);
                return;
            }
        }

        public void onkeyup(IHTMLEventObj a)
        {
            if (this.m_onkeyupDelegate != null)
            {
                this.m_onkeyupDelegate(a);
                return;
            }
        }

        public void onmouseout(IHTMLEventObj a)
        {
            if (this.m_onmouseoutDelegate != null)
            {
                this.m_onmouseoutDelegate(a);
                return;
            }
        }

        public void onmouseover(IHTMLEventObj a)
        {
            if (this.m_onmouseoverDelegate != null)
            {
                this.m_onmouseoverDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Mouse move may be called often, and each call costs only one null test when no delegate
        /// is set.
        /// </summary>
        public void onmousemove(IHTMLEventObj a)
        {
            if (this.m_onmousemoveDelegate != null)
            {
                this.m_onmousemoveDelegate(a);
                return;
            }
        }

        public void onmousedown(IHTMLEventObj a)
        {
            if (this.m_onmousedownDelegate != null)
            {
                this.m_onmousedownDelegate(a);
                return;
            }
        }

        public void onmouseup(IHTMLEventObj a)
        {
            if (this.m_onmouseupDelegate != null)
            {
                this.m_onmouseupDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Returns bool like the click methods, while the nearby mouse methods are void; changing a
        /// method between bool and void also means changing the type of its delegate field, because
        /// the delegate's result is returned directly.
        /// </summary>
        public bool onselectstart(IHTMLEventObj a)
        {
            if (this.m_onselectstartDelegate != null)
                return this.m_onselectstartDelegate(a);

            return false;
        }

        /// <summary>
        /// Void forwarder; a filter change reports no result to the caller even when a delegate is
        /// set.
        /// </summary>
        public void onfilterchange(IHTMLEventObj a)
        {
            if (this.m_onfilterchangeDelegate != null)
            {
                this.m_onfilterchangeDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Bool forwarder with the false default, the same as the drag methods further down that
        /// return bool.
        /// </summary>
        public bool ondragstart(IHTMLEventObj a)
        {
            if (this.m_ondragstartDelegate != null)
                return this.m_ondragstartDelegate(a);

            return false;
        }

        /// <summary>
        /// Of the three update methods, before and error return bool while after is void, so the
        /// false default applies only to the first and the last.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a)
        {
            if (this.m_onbeforeupdateDelegate != null)
                return this.m_onbeforeupdateDelegate(a);

            return false;
        }

        public void onafterupdate(IHTMLEventObj a)
        {
            if (this.m_onafterupdateDelegate != null)
            {
                this.m_onafterupdateDelegate(a);
                return;
            }
        }

        public bool onerrorupdate(IHTMLEventObj a)
        {
            if (this.m_onerrorupdateDelegate != null)
                return this.m_onerrorupdateDelegate(a);

            return false;
        }

        /// <summary>
        /// Row exit returns bool and row enter below is void, so only leaving a row can pass a
        /// delegate's answer back.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a)
        {
            if (this.m_onrowexitDelegate != null)
                return this.m_onrowexitDelegate(a);

            return false;
        }

        public void onrowenter(IHTMLEventObj a)
        {
            if (this.m_onrowenterDelegate != null)
            {
                this.m_onrowenterDelegate(a);
                return;
            }
        }

        /// <summary>
        /// The three data set notifications here are all void forwarders and never report anything
        /// back, whether or not a delegate is set.
        /// </summary>
        public void ondatasetchanged(IHTMLEventObj a)
        {
            if (this.m_ondatasetchangedDelegate != null)
            {
                this.m_ondatasetchangedDelegate(a);
                return;
            }
        }

        public void ondataavailable(IHTMLEventObj a)
        {
            if (this.m_ondataavailableDelegate != null)
            {
                this.m_ondataavailableDelegate(a);
                return;
            }
        }

        public void ondatasetcomplete(IHTMLEventObj a)
        {
            if (this.m_ondatasetcompleteDelegate != null)
            {
                this.m_ondatasetcompleteDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Void forwarder; like the focus, blur and resize methods that follow, it only runs its
        /// delegate when one is set.
        /// </summary>
        public void onlosecapture(IHTMLEventObj a)
        {
            if (this.m_onlosecaptureDelegate != null)
            {
                this.m_onlosecaptureDelegate(a);
                return;
            }
        }

        public void onpropertychange(IHTMLEventObj a)
        {
            if (this.m_onpropertychangeDelegate != null)
            {
                this.m_onpropertychangeDelegate(a);
                return;
            }
        }

        public void onscroll(IHTMLEventObj a)
        {
            if (this.m_onscrollDelegate != null)
            {
                this.m_onscrollDelegate(a);
                return;
            }
        }

        public void onfocus(IHTMLEventObj a)
        {
            if (this.m_onfocusDelegate != null)
            {
                this.m_onfocusDelegate(a);
                return;
            }
        }

        public void onblur(IHTMLEventObj a)
        {
            if (this.m_onblurDelegate != null)
            {
                this.m_onblurDelegate(a);
                return;
            }
        }

        public void onresize(IHTMLEventObj a)
        {
            if (this.m_onresizeDelegate != null)
            {
                this.m_onresizeDelegate(a);
                return;
            }
        }

        /// <summary>
        /// In the drag group, drag, enter, over and drop return bool while end and leave are void;
        /// with no delegates set, each bool one yields false.
        /// </summary>
        public bool ondrag(IHTMLEventObj a)
        {
            if (this.m_ondragDelegate != null)
                return this.m_ondragDelegate(a);

            return false;
        }

        public void ondragend(IHTMLEventObj a)
        {
            if (this.m_ondragendDelegate != null)
            {
                this.m_ondragendDelegate(a);
                return;
            }
        }

        public bool ondragenter(IHTMLEventObj a)
        {
            if (this.m_ondragenterDelegate != null)
                return this.m_ondragenterDelegate(a);

            return false;
        }

        public bool ondragover(IHTMLEventObj a)
        {
            if (this.m_ondragoverDelegate != null)
                return this.m_ondragoverDelegate(a);

            return false;
        }

        /// <summary>
        /// Drag leave is void, unlike drag over just above, so a handler here cannot send a result
        /// back.
        /// </summary>
        public void ondragleave(IHTMLEventObj a)
        {
            if (this.m_ondragleaveDelegate != null)
            {
                this.m_ondragleaveDelegate(a);
                return;
            }
        }

        public bool ondrop(IHTMLEventObj a)
        {
            if (this.m_ondropDelegate != null)
                return this.m_ondropDelegate(a);

            return false;
        }

        /// <summary>
        /// All six clipboard methods (before and after cut, copy and paste) are bool forwarders
        /// with the same false default; for example, with only m_oncopyDelegate set, oncopy returns
        /// that delegate's result while onbeforecopy still returns false.
        /// </summary>
        public bool onbeforecut(IHTMLEventObj a)
        {
            if (this.m_onbeforecutDelegate != null)
                return this.m_onbeforecutDelegate(a);

            return false;
        }

        public bool oncut(IHTMLEventObj a)
        {
            if (this.m_oncutDelegate != null)
                return this.m_oncutDelegate(a);

            return false;
        }

        public bool onbeforecopy(IHTMLEventObj a)
        {
            if (this.m_onbeforecopyDelegate != null)
                return this.m_onbeforecopyDelegate(a);

            return false;
        }

        public bool oncopy(IHTMLEventObj a)
        {
            if (this.m_oncopyDelegate != null)
                return this.m_oncopyDelegate(a);

            return false;
        }

        public bool onbeforepaste(IHTMLEventObj a)
        {
            if (this.m_onbeforepasteDelegate != null)
                return this.m_onbeforepasteDelegate(a);

            return false;
        }

        public bool onpaste(IHTMLEventObj a)
        {
            if (this.m_onpasteDelegate != null)
                return this.m_onpasteDelegate(a);

            return false;
        }

        /// <summary>
        /// Bool forwarder; a context menu delegate's return value passes through unchanged, and
        /// false is returned when the field is null.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a)
        {
            if (this.m_oncontextmenuDelegate != null)
                return this.m_oncontextmenuDelegate(a);

            return false;
        }

        /// <summary>
        /// The row deletion, row insertion and cell change methods are all void, so their delegates
        /// can only act and cannot answer.
        /// </summary>
        public void onrowsdelete(IHTMLEventObj a)
        {
            if (this.m_onrowsdeleteDelegate != null)
            {
                this.m_onrowsdeleteDelegate(a);
                return;
            }
        }

        public void onrowsinserted(IHTMLEventObj a)
        {
            if (this.m_onrowsinsertedDelegate != null)
            {
                this.m_onrowsinsertedDelegate(a);
                return;
            }
        }

        public void oncellchange(IHTMLEventObj a)
        {
            if (this.m_oncellchangeDelegate != null)
            {
                this.m_oncellchangeDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Void forwarder for ready state changes; it behaves the same as the layout complete and
        /// page methods that follow.
        /// </summary>
        public void onreadystatechange(IHTMLEventObj a)
        {
            if (this.m_onreadystatechangeDelegate != null)
            {
                this.m_onreadystatechangeDelegate(a);
                return;
            }
        }

        public void onlayoutcomplete(IHTMLEventObj a)
        {
            if (this.m_onlayoutcompleteDelegate != null)
            {
                this.m_onlayoutcompleteDelegate(a);
                return;
            }
        }

        public void onpage(IHTMLEventObj a)
        {
            if (this.m_onpageDelegate != null)
            {
                this.m_onpageDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Mouse enter and leave are void, unlike mouse wheel at the end, which returns bool.
        /// </summary>
        public void onmouseenter(IHTMLEventObj a)
        {
            if (this.m_onmouseenterDelegate != null)
            {
                this.m_onmouseenterDelegate(a);
                return;
            }
        }

        public void onmouseleave(IHTMLEventObj a)
        {
            if (this.m_onmouseleaveDelegate != null)
            {
                this.m_onmouseleaveDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Activate and deactivate are void, while the two before methods below return bool, so
        /// only those can pass a delegate's answer back.
        /// </summary>
        public void onactivate(IHTMLEventObj a)
        {
            if (this.m_onactivateDelegate != null)
            {
                this.m_onactivateDelegate(a);
                return;
            }
        }

        public void ondeactivate(IHTMLEventObj a)
        {
            if (this.m_ondeactivateDelegate != null)
            {
                this.m_ondeactivateDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Bool forwarder; with no delegate it returns false, the same default as every other bool
        /// method in this class.
        /// </summary>
        public bool onbeforedeactivate(IHTMLEventObj a)
        {
            if (this.m_onbeforedeactivateDelegate != null)
                return this.m_onbeforedeactivateDelegate(a);

            return false;
        }

        public bool onbeforeactivate(IHTMLEventObj a)
        {
            if (this.m_onbeforeactivateDelegate != null)
                return this.m_onbeforeactivateDelegate(a);

            return false;
        }

        public void onfocusin(IHTMLEventObj a)
        {
            if (this.m_onfocusinDelegate != null)
            {
                this.m_onfocusinDelegate(a);
                return;
            }
        }

        public void onfocusout(IHTMLEventObj a)
        {
            if (this.m_onfocusoutDelegate != null)
            {
                this.m_onfocusoutDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Move itself is void, while move start below returns bool; the resize start and end pair
        /// later follows the same split.
        /// </summary>
        public void onmove(IHTMLEventObj a)
        {
            if (this.m_onmoveDelegate != null)
            {
                this.m_onmoveDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Bool forwarder; the result is the delegate's value, or false when no control select
        /// delegate is set.
        /// </summary>
        public bool oncontrolselect(IHTMLEventObj a)
        {
            if (this.m_oncontrolselectDelegate != null)
                return this.m_oncontrolselectDelegate(a);

            return false;
        }

        /// <summary>
        /// Bool forwarder that starts the move sequence; move end, further on, is void.
        /// </summary>
        public bool onmovestart(IHTMLEventObj a)
        {
            if (this.m_onmovestartDelegate != null)
                return this.m_onmovestartDelegate(a);

            return false;
        }

        public void onmoveend(IHTMLEventObj a)
        {
            if (this.m_onmoveendDelegate != null)
            {
                this.m_onmoveendDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Bool forwarder; resize end below is void, matching the start and end split used for
        /// move.
        /// </summary>
        public bool onresizestart(IHTMLEventObj a)
        {
            if (this.m_onresizestartDelegate != null)
                return this.m_onresizestartDelegate(a);

            return false;
        }

        public void onresizeend(IHTMLEventObj a)
        {
            if (this.m_onresizeendDelegate != null)
            {
                this.m_onresizeendDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Last of the sixty-two forwarders and a bool one: it returns the delegate's result, or
        /// false when the field is null.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a)
        {
            if (this.m_onmousewheelDelegate != null)
                return this.m_onmousewheelDelegate(a);

            return false;
        }
    }
}
