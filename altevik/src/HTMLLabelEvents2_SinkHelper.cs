/*
 * Routes the label events of the HTMLLabelEvents2 interface to optional per-event delegate fields,
 * one handler method per event. Each method reads its matching m_…Delegate field, calls it with
 * the incoming IHTMLEventObj when set, and otherwise does nothing. Handlers declared to return
 * bool pass back the delegate's result, or false when no delegate is set. The void handlers ignore
 * any outcome. The internal constructor starts with m_dwCookie at 0 and every delegate field null,
 * so until delegates are assigned each event is a no-op.
 */
namespace altevik {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed partial class HTMLLabelEvents2_SinkHelper : HTMLLabelEvents2 {

        /// <summary>
        /// Shows the pattern every bool-returning handler in this class follows. It calls the
        /// onhelp delegate only when one is set and returns its answer unchanged. If the delegate
        /// throws, the exception leaves this method and goes to the caller, because nothing here
        /// catches it.
        /// </summary>
        public bool onhelp(IHTMLEventObj a) {
            if ((m_onhelpDelegate != null)) {
                return m_onhelpDelegate(a);
            }
            else {
                // With no delegate assigned, the fixed result is false. For example, a freshly
                // constructed instance answers false to onhelp, since the constructor nulls
                // m_onhelpDelegate.
                return  false;
            }
        }

        /// <summary>
        /// Same dispatch as onhelp. The bool result of m_onclickDelegate is returned as is, and
        /// false is returned when no click delegate has been set.
        /// </summary>
        public bool onclick(IHTMLEventObj a) {
            if ((m_onclickDelegate != null)) {
                return m_onclickDelegate(a);
            }
            else {
                return  false;
            }
        }

        /// <summary>
        /// Double clicks go through their own delegate field, separate from single clicks, so
        /// setting m_onclickDelegate has no effect here.
        /// </summary>
        public bool ondblclick(IHTMLEventObj a) {
            if ((m_ondblclickDelegate != null)) {
                return m_ondblclickDelegate(a);
            }
            else {
                return  false;
            }
        }

        /// <summary>
        /// Key press is the keyboard event with a bool result. Key down and key up further below
        /// are void and discard any outcome.
        /// </summary>
        public bool onkeypress(IHTMLEventObj a) {
            if ((m_onkeypressDelegate != null)) {
                return m_onkeypressDelegate(a);
            }
            else {
                return  false;
            }
        }

        /// <summary>
        /// Shows the pattern every void handler follows. It invokes the delegate if present and
        /// then returns, so nothing reaches the caller except an exception thrown by the delegate.
        /// </summary>
        public void onkeydown(IHTMLEventObj a) {
            if ((m_onkeydownDelegate != null)) {
                m_onkeydownDelegate(a);
                // This return and the one after the if block end the method the same way. The
                // delegate branch exits early, and the fall-through covers the case where no
                // delegate is set.
                return ;
            }
            return ;
        }

        public void onkeyup(IHTMLEventObj a) {
            if ((m_onkeyupDelegate != null)) {
                m_onkeyupDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// Mouse out and mouse over are dispatched through two independent fields. Assigning one
        /// does not enable the other.
        /// </summary>
        public void onmouseout(IHTMLEventObj a) {
            if ((m_onmouseoutDelegate != null)) {
                m_onmouseoutDelegate(a);
                return ;
            }
            return ;
        }

        public void onmouseover(IHTMLEventObj a) {
            if ((m_onmouseoverDelegate != null)) {
                m_onmouseoverDelegate(a);
                return ;
            }
            return ;
        }

        public void onmousemove(IHTMLEventObj a) {
            if ((m_onmousemoveDelegate != null)) {
                m_onmousemoveDelegate(a);
                return ;
            }
            return ;
        }

        public void onmousedown(IHTMLEventObj a) {
            if ((m_onmousedownDelegate != null)) {
                m_onmousedownDelegate(a);
                return ;
            }
            return ;
        }

        public void onmouseup(IHTMLEventObj a) {
            if ((m_onmouseupDelegate != null)) {
                m_onmouseupDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// The selection-start handler returns the delegate's bool, or false when none is assigned,
        /// following the same rule as onclick.
        /// </summary>
        public bool onselectstart(IHTMLEventObj a) {
            if ((m_onselectstartDelegate != null)) {
                return m_onselectstartDelegate(a);
            }
            else {
                return  false;
            }
        }

        public void onfilterchange(IHTMLEventObj a) {
            if ((m_onfilterchangeDelegate != null)) {
                m_onfilterchangeDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// Drag start returns a bool. The later ondragend and ondragleave are void, so only some of
        /// the drag events carry a result back to the caller.
        /// </summary>
        public bool ondragstart(IHTMLEventObj a) {
            if ((m_ondragstartDelegate != null)) {
                return m_ondragstartDelegate(a);
            }
            else {
                return  false;
            }
        }

        /// <summary>
        /// Before-update returns the delegate's bool, while the matching after-update below is void
        /// and reports nothing.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a) {
            if ((m_onbeforeupdateDelegate != null)) {
                return m_onbeforeupdateDelegate(a);
            }
            else {
                return  false;
            }
        }

        public void onafterupdate(IHTMLEventObj a) {
            if ((m_onafterupdateDelegate != null)) {
                m_onafterupdateDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// The error-update handler follows the bool pattern. With no delegate it returns false
        /// instead of throwing.
        /// </summary>
        public bool onerrorupdate(IHTMLEventObj a) {
            if ((m_onerrorupdateDelegate != null)) {
                return m_onerrorupdateDelegate(a);
            }
            else {
                return  false;
            }
        }

        public bool onrowexit(IHTMLEventObj a) {
            if ((m_onrowexitDelegate != null)) {
                return m_onrowexitDelegate(a);
            }
            else {
                return  false;
            }
        }

        public void onrowenter(IHTMLEventObj a) {
            if ((m_onrowenterDelegate != null)) {
                m_onrowenterDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// The three data events here (dataset changed, data available, dataset complete) are void
        /// and each reads its own field, so each needs its own delegate.
        /// </summary>
        public void ondatasetchanged(IHTMLEventObj a) {
            if ((m_ondatasetchangedDelegate != null)) {
                m_ondatasetchangedDelegate(a);
                return ;
            }
            return ;
        }

        public void ondataavailable(IHTMLEventObj a) {
            if ((m_ondataavailableDelegate != null)) {
                m_ondataavailableDelegate(a);
                return ;
            }
            return ;
        }

        public void ondatasetcomplete(IHTMLEventObj a) {
            if ((m_ondatasetcompleteDelegate != null)) {
                m_ondatasetcompleteDelegate(a);
                return ;
            }
            return ;
        }

        public void onlosecapture(IHTMLEventObj a) {
            if ((m_onlosecaptureDelegate != null)) {
                m_onlosecaptureDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// Property change is a void handler. The event object is passed to the delegate as
        /// received, and this method reads nothing from it.
        /// </summary>
        public void onpropertychange(IHTMLEventObj a) {
            if ((m_onpropertychangeDelegate != null)) {
                m_onpropertychangeDelegate(a);
                return ;
            }
            return ;
        }

        public void onscroll(IHTMLEventObj a) {
            if ((m_onscrollDelegate != null)) {
                m_onscrollDelegate(a);
                return ;
            }
            return ;
        }

        public void onfocus(IHTMLEventObj a) {
            if ((m_onfocusDelegate != null)) {
                m_onfocusDelegate(a);
                return ;
            }
            return ;
        }

        public void onblur(IHTMLEventObj a) {
            if ((m_onblurDelegate != null)) {
                m_onblurDelegate(a);
                return ;
            }
            return ;
        }

        public void onresize(IHTMLEventObj a) {
            if ((m_onresizeDelegate != null)) {
                m_onresizeDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// Continuous drag is a bool handler. The result comes only from m_ondragDelegate, and
        /// false is returned when it is null.
        /// </summary>
        public bool ondrag(IHTMLEventObj a) {
            if ((m_ondragDelegate != null)) {
                return m_ondragDelegate(a);
            }
            else {
                return  false;
            }
        }

        public void ondragend(IHTMLEventObj a) {
            if ((m_ondragendDelegate != null)) {
                m_ondragendDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// Drag enter and drag over, both bool, each return their own delegate's value. They do not
        /// share state, so one may be set while the other stays null.
        /// </summary>
        public bool ondragenter(IHTMLEventObj a) {
            if ((m_ondragenterDelegate != null)) {
                return m_ondragenterDelegate(a);
            }
            else {
                return  false;
            }
        }

        public bool ondragover(IHTMLEventObj a) {
            if ((m_ondragoverDelegate != null)) {
                return m_ondragoverDelegate(a);
            }
            else {
                return  false;
            }
        }

        public void ondragleave(IHTMLEventObj a) {
            if ((m_ondragleaveDelegate != null)) {
                m_ondragleaveDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// Drop returns the delegate's bool, or false with no delegate, exactly like the other bool
        /// handlers.
        /// </summary>
        public bool ondrop(IHTMLEventObj a) {
            if ((m_ondropDelegate != null)) {
                return m_ondropDelegate(a);
            }
            else {
                return  false;
            }
        }

        /// <summary>
        /// The clipboard events come in before/after pairs (beforecut/cut, beforecopy/copy,
        /// beforepaste/paste). All six are bool and each uses a separate delegate field.
        /// </summary>
        public bool onbeforecut(IHTMLEventObj a) {
            if ((m_onbeforecutDelegate != null)) {
                return m_onbeforecutDelegate(a);
            }
            else {
                return  false;
            }
        }

        public bool oncut(IHTMLEventObj a) {
            if ((m_oncutDelegate != null)) {
                return m_oncutDelegate(a);
            }
            else {
                return  false;
            }
        }

        public bool onbeforecopy(IHTMLEventObj a) {
            if ((m_onbeforecopyDelegate != null)) {
                return m_onbeforecopyDelegate(a);
            }
            else {
                return  false;
            }
        }

        public bool oncopy(IHTMLEventObj a) {
            if ((m_oncopyDelegate != null)) {
                return m_oncopyDelegate(a);
            }
            else {
                return  false;
            }
        }

        public bool onbeforepaste(IHTMLEventObj a) {
            if ((m_onbeforepasteDelegate != null)) {
                return m_onbeforepasteDelegate(a);
            }
            else {
                return  false;
            }
        }

        public bool onpaste(IHTMLEventObj a) {
            if ((m_onpasteDelegate != null)) {
                return m_onpasteDelegate(a);
            }
            else {
                return  false;
            }
        }

        /// <summary>
        /// The context-menu handler returns the delegate's bool. When m_oncontextmenuDelegate is
        /// null, the result is false.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a) {
            if ((m_oncontextmenuDelegate != null)) {
                return m_oncontextmenuDelegate(a);
            }
            else {
                return  false;
            }
        }

        /// <summary>
        /// Row deletion, row insertion and cell change are void handlers that only forward the
        /// event object.
        /// </summary>
        public void onrowsdelete(IHTMLEventObj a) {
            if ((m_onrowsdeleteDelegate != null)) {
                m_onrowsdeleteDelegate(a);
                return ;
            }
            return ;
        }

        public void onrowsinserted(IHTMLEventObj a) {
            if ((m_onrowsinsertedDelegate != null)) {
                m_onrowsinsertedDelegate(a);
                return ;
            }
            return ;
        }

        public void oncellchange(IHTMLEventObj a) {
            if ((m_oncellchangeDelegate != null)) {
                m_oncellchangeDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// Ready-state change forwards the event object to its delegate. Nothing is returned, and
        /// the method has no effect when the field is null.
        /// </summary>
        public void onreadystatechange(IHTMLEventObj a) {
            if ((m_onreadystatechangeDelegate != null)) {
                m_onreadystatechangeDelegate(a);
                return ;
            }
            return ;
        }

        public void onlayoutcomplete(IHTMLEventObj a) {
            if ((m_onlayoutcompleteDelegate != null)) {
                m_onlayoutcompleteDelegate(a);
                return ;
            }
            return ;
        }

        public void onpage(IHTMLEventObj a) {
            if ((m_onpageDelegate != null)) {
                m_onpageDelegate(a);
                return ;
            }
            return ;
        }

        public void onmouseenter(IHTMLEventObj a) {
            if ((m_onmouseenterDelegate != null)) {
                m_onmouseenterDelegate(a);
                return ;
            }
            return ;
        }

        public void onmouseleave(IHTMLEventObj a) {
            if ((m_onmouseleaveDelegate != null)) {
                m_onmouseleaveDelegate(a);
                return ;
            }
            return ;
        }

        public void onactivate(IHTMLEventObj a) {
            if ((m_onactivateDelegate != null)) {
                m_onactivateDelegate(a);
                return ;
            }
            return ;
        }

        public void ondeactivate(IHTMLEventObj a) {
            if ((m_ondeactivateDelegate != null)) {
                m_ondeactivateDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// The before-deactivate and before-activate handlers return bool, while their counterparts
        /// onactivate and ondeactivate above are void.
        /// </summary>
        public bool onbeforedeactivate(IHTMLEventObj a) {
            if ((m_onbeforedeactivateDelegate != null)) {
                return m_onbeforedeactivateDelegate(a);
            }
            else {
                return  false;
            }
        }

        public bool onbeforeactivate(IHTMLEventObj a) {
            if ((m_onbeforeactivateDelegate != null)) {
                return m_onbeforeactivateDelegate(a);
            }
            else {
                return  false;
            }
        }

        public void onfocusin(IHTMLEventObj a) {
            if ((m_onfocusinDelegate != null)) {
                m_onfocusinDelegate(a);
                return ;
            }
            return ;
        }

        public void onfocusout(IHTMLEventObj a) {
            if ((m_onfocusoutDelegate != null)) {
                m_onfocusoutDelegate(a);
                return ;
            }
            return ;
        }

        public void onmove(IHTMLEventObj a) {
            if ((m_onmoveDelegate != null)) {
                m_onmoveDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// Control select returns the delegate's bool, or false when m_oncontrolselectDelegate has
        /// not been assigned.
        /// </summary>
        public bool oncontrolselect(IHTMLEventObj a) {
            if ((m_oncontrolselectDelegate != null)) {
                return m_oncontrolselectDelegate(a);
            }
            else {
                return  false;
            }
        }

        /// <summary>
        /// Move start and resize start are bool handlers. Their matching end events, onmoveend and
        /// onresizeend, are void.
        /// </summary>
        public bool onmovestart(IHTMLEventObj a) {
            if ((m_onmovestartDelegate != null)) {
                return m_onmovestartDelegate(a);
            }
            else {
                return  false;
            }
        }

        public void onmoveend(IHTMLEventObj a) {
            if ((m_onmoveendDelegate != null)) {
                m_onmoveendDelegate(a);
                return ;
            }
            return ;
        }

        public bool onresizestart(IHTMLEventObj a) {
            if ((m_onresizestartDelegate != null)) {
                return m_onresizestartDelegate(a);
            }
            else {
                return  false;
            }
        }

        public void onresizeend(IHTMLEventObj a) {
            if ((m_onresizeendDelegate != null)) {
                m_onresizeendDelegate(a);
                return ;
            }
            return ;
        }

        /// <summary>
        /// Mouse wheel is the last handler. It returns m_onmousewheelDelegate's result, or false
        /// when that field is null.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a) {
            if ((m_onmousewheelDelegate != null)) {
                return m_onmousewheelDelegate(a);
            }
            else {
                return  false;
            }
        }

        /// <summary>
        ///HTMLLabelEvents2_SinkHelper 的构造函数
        ///</summary>
        internal HTMLLabelEvents2_SinkHelper() {
        // Sets m_dwCookie to 0 before any other field. The constructor is internal, so only code
        // in the same assembly can create an instance.
        m_dwCookie = 0;
        // From here on, each delegate field is set to null. After construction every handler
        // method takes its no-delegate branch: bool handlers return false and void handlers return
        // without doing anything.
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
        // Last of the delegate resets. Each event field has one assignment here, and each must be
        // set again before its handler does anything.
        m_onmousewheelDelegate = null;
        }
    }
}
