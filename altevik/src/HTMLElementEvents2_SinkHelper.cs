/*
 * Bridges HTML element event callbacks to optional .NET delegates. Each interface method checks
 * its own delegate field and, if one is assigned, invokes it with the event object; otherwise it
 * does nothing. Methods with a bool result pass back the delegate's return value, or false when no
 * delegate is set, while void methods simply return. The internal constructor starts every
 * delegate field as null and the cookie field at zero, so a new helper answers every event with no
 * effect until a delegate is assigned. The attributes hide the class from type library listings
 * and suppress a generated class interface, so COM sees it only through the interfaces it
 * implements.
 */
namespace altevik {
    [System.Runtime.InteropServices.TypeLibTypeAttribute( System.Runtime.InteropServices.TypeLibTypeFlags.FHidden )]
    [System.Runtime.InteropServices.ClassInterfaceAttribute( System.Runtime.InteropServices.ClassInterfaceType.None )]
    public sealed partial class HTMLElementEvents2_SinkHelper : altevik.HTMLElementEvents2 {
        /// <summary>
        /// Returns the delegate's own result unchanged. With no delegate assigned the caller always
        /// gets false, so to the caller an unhandled help event looks the same as a handler that
        /// returns false.
        /// </summary>
        public bool onhelp( altevik.IHTMLEventObj a ) {
            if( m_onhelpDelegate != null )
                return m_onhelpDelegate(a);

            return false; 
        }
        /// <summary>
        /// Follows the same forwarding pattern as onhelp. The event object a is handed to the
        /// delegate as is, with no check on a itself, so a null event object reaches the handler
        /// unchanged.
        /// </summary>
        public bool onclick( altevik.IHTMLEventObj a ) {
            if( m_onclickDelegate != null )
                return m_onclickDelegate(a);

            return false; 
        }
        /// <summary>
        /// A double click goes through its own delegate field, separate from the click field.
        /// Assigning only a click handler therefore leaves double clicks returning false.
        /// </summary>
        public bool ondblclick( altevik.IHTMLEventObj a ) {
            if( m_ondblclickDelegate != null )
                return m_ondblclickDelegate(a);

            return false; 
        }
        /// <summary>
        /// Key press is one of the bool events, while key down and key up below are void. Only a
        /// key press handler can pass a result back to the caller.
        /// </summary>
        public bool onkeypress( altevik.IHTMLEventObj a ) {
            if( m_onkeypressDelegate != null )
                return m_onkeypressDelegate(a);

            return false; 
        }
        /// <summary>
        /// In a void event the delegate has no return value to forward. When the field is null the
        /// method returns at once, with no effect.
        /// </summary>
        public void onkeydown( altevik.IHTMLEventObj a ) {
            if( m_onkeydownDelegate != null )
                m_onkeydownDelegate(a);

            return; 
        }
        public void onkeyup( altevik.IHTMLEventObj a ) {
            if( m_onkeyupDelegate != null )
                m_onkeyupDelegate(a);

            return; 
        }
        /// <summary>
        /// Mouse out, over, move, down and up are all void forwards. Each reads only its own
        /// delegate field, so a handler set for one mouse event never fires for another.
        /// </summary>
        public void onmouseout( altevik.IHTMLEventObj a ) {
            if( m_onmouseoutDelegate != null )
                m_onmouseoutDelegate(a);

            return; 
        }
        public void onmouseover( altevik.IHTMLEventObj a ) {
            if( m_onmouseoverDelegate != null )
                m_onmouseoverDelegate(a);

            return; 
        }
        /// <summary>
        /// The delegate runs synchronously on the thread that calls this method, once per call. A
        /// slow move handler therefore delays the caller on every move reported.
        /// </summary>
        public void onmousemove( altevik.IHTMLEventObj a ) {
            if( m_onmousemoveDelegate != null )
                m_onmousemoveDelegate(a);

            return; 
        }
        public void onmousedown( altevik.IHTMLEventObj a ) {
            if( m_onmousedownDelegate != null )
                m_onmousedownDelegate(a);

            return; 
        }
        public void onmouseup( altevik.IHTMLEventObj a ) {
            if( m_onmouseupDelegate != null )
                m_onmouseupDelegate(a);

            return; 
        }
        /// <summary>
        /// Forwards a bool result as is. For example, a handler that returns true makes this method
        /// return true, while an unset field yields false.
        /// </summary>
        public bool onselectstart( altevik.IHTMLEventObj a ) {
            if( m_onselectstartDelegate != null )
                return m_onselectstartDelegate(a);

            return false; 
        }
        public void onfilterchange( altevik.IHTMLEventObj a ) {
            if( m_onfilterchangeDelegate != null )
                m_onfilterchangeDelegate(a);

            return; 
        }
        public bool ondragstart( altevik.IHTMLEventObj a ) {
            if( m_ondragstartDelegate != null )
                return m_ondragstartDelegate(a);

            return false; 
        }
        /// <summary>
        /// Before update, error update and row exit return bool, while after update and row enter
        /// are void. Only the first three can report a handler's answer back.
        /// </summary>
        public bool onbeforeupdate( altevik.IHTMLEventObj a ) {
            if( m_onbeforeupdateDelegate != null )
                return m_onbeforeupdateDelegate(a);

            return false; 
        }
        public void onafterupdate( altevik.IHTMLEventObj a ) {
            if( m_onafterupdateDelegate != null )
                m_onafterupdateDelegate(a);

            return; 
        }
        public bool onerrorupdate( altevik.IHTMLEventObj a ) {
            if( m_onerrorupdateDelegate != null )
                return m_onerrorupdateDelegate(a);

            return false; 
        }
        public bool onrowexit( altevik.IHTMLEventObj a ) {
            if( m_onrowexitDelegate != null )
                return m_onrowexitDelegate(a);

            return false; 
        }
        public void onrowenter( altevik.IHTMLEventObj a ) {
            if( m_onrowenterDelegate != null )
                m_onrowenterDelegate(a);

            return; 
        }
        /// <summary>
        /// The three data set and data availability events are void forwards. Their handlers can
        /// only react and cannot return anything through this method.
        /// </summary>
        public void ondatasetchanged( altevik.IHTMLEventObj a ) {
            if( m_ondatasetchangedDelegate != null )
                m_ondatasetchangedDelegate(a);

            return; 
        }
        public void ondataavailable( altevik.IHTMLEventObj a ) {
            if( m_ondataavailableDelegate != null )
                m_ondataavailableDelegate(a);

            return; 
        }
        public void ondatasetcomplete( altevik.IHTMLEventObj a ) {
            if( m_ondatasetcompleteDelegate != null )
                m_ondatasetcompleteDelegate(a);

            return; 
        }
        public void onlosecapture( altevik.IHTMLEventObj a ) {
            if( m_onlosecaptureDelegate != null )
                m_onlosecaptureDelegate(a);

            return; 
        }
        /// <summary>
        /// A property change is forwarded like any other void event. The helper does not inspect
        /// the event object, so any filtering by property is left to the assigned delegate.
        /// </summary>
        public void onpropertychange( altevik.IHTMLEventObj a ) {
            if( m_onpropertychangeDelegate != null )
                m_onpropertychangeDelegate(a);

            return; 
        }
        public void onscroll( altevik.IHTMLEventObj a ) {
            if( m_onscrollDelegate != null )
                m_onscrollDelegate(a);

            return; 
        }
        public void onfocus( altevik.IHTMLEventObj a ) {
            if( m_onfocusDelegate != null )
                m_onfocusDelegate(a);

            return; 
        }
        public void onblur( altevik.IHTMLEventObj a ) {
            if( m_onblurDelegate != null )
                m_onblurDelegate(a);

            return; 
        }
        public void onresize( altevik.IHTMLEventObj a ) {
            if( m_onresizeDelegate != null )
                m_onresizeDelegate(a);

            return; 
        }
        /// <summary>
        /// In the drag group, ondragstart, ondrag, ondragenter, ondragover and ondrop return bool,
        /// while ondragend and ondragleave are void. Only the first five can report a result.
        /// </summary>
        public bool ondrag( altevik.IHTMLEventObj a ) {
            if( m_ondragDelegate != null )
                return m_ondragDelegate(a);

            return false; 
        }
        public void ondragend( altevik.IHTMLEventObj a ) {
            if( m_ondragendDelegate != null )
                m_ondragendDelegate(a);

            return; 
        }
        public bool ondragenter( altevik.IHTMLEventObj a ) {
            if( m_ondragenterDelegate != null )
                return m_ondragenterDelegate(a);

            return false; 
        }
        public bool ondragover( altevik.IHTMLEventObj a ) {
            if( m_ondragoverDelegate != null )
                return m_ondragoverDelegate(a);

            return false; 
        }
        public void ondragleave( altevik.IHTMLEventObj a ) {
            if( m_ondragleaveDelegate != null )
                m_ondragleaveDelegate(a);

            return; 
        }
        public bool ondrop( altevik.IHTMLEventObj a ) {
            if( m_ondropDelegate != null )
                return m_ondropDelegate(a);

            return false; 
        }
        /// <summary>
        /// All six clipboard methods (before cut, cut, before copy, copy, before paste, paste) are
        /// bool forwards with the same false default. Each needs its own delegate to return
        /// anything else.
        /// </summary>
        public bool onbeforecut( altevik.IHTMLEventObj a ) {
            if( m_onbeforecutDelegate != null )
                return m_onbeforecutDelegate(a);

            return false; 
        }
        public bool oncut( altevik.IHTMLEventObj a ) {
            if( m_oncutDelegate != null )
                return m_oncutDelegate(a);

            return false; 
        }
        public bool onbeforecopy( altevik.IHTMLEventObj a ) {
            if( m_onbeforecopyDelegate != null )
                return m_onbeforecopyDelegate(a);

            return false; 
        }
        public bool oncopy( altevik.IHTMLEventObj a ) {
            if( m_oncopyDelegate != null )
                return m_oncopyDelegate(a);

            return false; 
        }
        public bool onbeforepaste( altevik.IHTMLEventObj a ) {
            if( m_onbeforepasteDelegate != null )
                return m_onbeforepasteDelegate(a);

            return false; 
        }
        public bool onpaste( altevik.IHTMLEventObj a ) {
            if( m_onpasteDelegate != null )
                return m_onpasteDelegate(a);

            return false; 
        }
        /// <summary>
        /// Context menu is a bool event. A caller querying it with no handler assigned receives
        /// false, the same default as the clipboard and drag methods.
        /// </summary>
        public bool oncontextmenu( altevik.IHTMLEventObj a ) {
            if( m_oncontextmenuDelegate != null )
                return m_oncontextmenuDelegate(a);

            return false; 
        }
        /// <summary>
        /// Row deletion, row insertion and cell change are void forwards, each with its own
        /// delegate field and no shared handler.
        /// </summary>
        public void onrowsdelete( altevik.IHTMLEventObj a ) {
            if( m_onrowsdeleteDelegate != null )
                m_onrowsdeleteDelegate(a);

            return; 
        }
        public void onrowsinserted( altevik.IHTMLEventObj a ) {
            if( m_onrowsinsertedDelegate != null )
                m_onrowsinsertedDelegate(a);

            return; 
        }
        public void oncellchange( altevik.IHTMLEventObj a ) {
            if( m_oncellchangeDelegate != null )
                m_oncellchangeDelegate(a);

            return; 
        }
        /// <summary>
        /// Ready state changes are forwarded with the event object only. Any state value must be
        /// read from the event object or the element by the handler itself.
        /// </summary>
        public void onreadystatechange( altevik.IHTMLEventObj a ) {
            if( m_onreadystatechangeDelegate != null )
                m_onreadystatechangeDelegate(a);

            return; 
        }
        public void onlayoutcomplete( altevik.IHTMLEventObj a ) {
            if( m_onlayoutcompleteDelegate != null )
                m_onlayoutcompleteDelegate(a);

            return; 
        }
        public void onpage( altevik.IHTMLEventObj a ) {
            if( m_onpageDelegate != null )
                m_onpageDelegate(a);

            return; 
        }
        /// <summary>
        /// Mouse enter and leave use fields separate from mouse over and out. Handling one pair
        /// does not make this method call anything.
        /// </summary>
        public void onmouseenter( altevik.IHTMLEventObj a ) {
            if( m_onmouseenterDelegate != null )
                m_onmouseenterDelegate(a);

            return; 
        }
        public void onmouseleave( altevik.IHTMLEventObj a ) {
            if( m_onmouseleaveDelegate != null )
                m_onmouseleaveDelegate(a);

            return; 
        }
        public void onactivate( altevik.IHTMLEventObj a ) {
            if( m_onactivateDelegate != null )
                m_onactivateDelegate(a);

            return; 
        }
        public void ondeactivate( altevik.IHTMLEventObj a ) {
            if( m_ondeactivateDelegate != null )
                m_ondeactivateDelegate(a);

            return; 
        }
        /// <summary>
        /// The before activate and before deactivate methods return bool, while activate and
        /// deactivate are void. Only the "before" handlers can hand a result back.
        /// </summary>
        public bool onbeforedeactivate( altevik.IHTMLEventObj a ) {
            if( m_onbeforedeactivateDelegate != null )
                return m_onbeforedeactivateDelegate(a);

            return false; 
        }
        public bool onbeforeactivate( altevik.IHTMLEventObj a ) {
            if( m_onbeforeactivateDelegate != null )
                return m_onbeforeactivateDelegate(a);

            return false; 
        }
        /// <summary>
        /// Focus in and focus out are kept apart from the focus and blur methods above. A handler
        /// assigned to one of those pairs is never invoked here.
        /// </summary>
        public void onfocusin( altevik.IHTMLEventObj a ) {
            if( m_onfocusinDelegate != null )
                m_onfocusinDelegate(a);

            return; 
        }
        public void onfocusout( altevik.IHTMLEventObj a ) {
            if( m_onfocusoutDelegate != null )
                m_onfocusoutDelegate(a);

            return; 
        }
        public void onmove( altevik.IHTMLEventObj a ) {
            if( m_onmoveDelegate != null )
                m_onmoveDelegate(a);

            return; 
        }
        /// <summary>
        /// Control select is a bool event with the usual false result when no delegate is set.
        /// </summary>
        public bool oncontrolselect( altevik.IHTMLEventObj a ) {
            if( m_oncontrolselectDelegate != null )
                return m_oncontrolselectDelegate(a);

            return false; 
        }
        /// <summary>
        /// Move start returns bool, while move and move end are void. Only the start of a move can
        /// carry a handler's result back.
        /// </summary>
        public bool onmovestart( altevik.IHTMLEventObj a ) {
            if( m_onmovestartDelegate != null )
                return m_onmovestartDelegate(a);

            return false; 
        }
        public void onmoveend( altevik.IHTMLEventObj a ) {
            if( m_onmoveendDelegate != null )
                m_onmoveendDelegate(a);

            return; 
        }
        /// <summary>
        /// Resize start returns bool and resize end is void, matching the move start and move end
        /// pair.
        /// </summary>
        public bool onresizestart( altevik.IHTMLEventObj a ) {
            if( m_onresizestartDelegate != null )
                return m_onresizestartDelegate(a);

            return false; 
        }
        public void onresizeend( altevik.IHTMLEventObj a ) {
            if( m_onresizeendDelegate != null )
                m_onresizeendDelegate(a);

            return; 
        }
        /// <summary>
        /// Mouse wheel is the last bool forward. Like the others it returns false whenever its
        /// delegate field is null.
        /// </summary>
        public bool onmousewheel( altevik.IHTMLEventObj a ) {
            if( m_onmousewheelDelegate != null )
                return m_onmousewheelDelegate(a);

            return false; 
        }
        /// <summary>
        /// Because the constructor is internal, only code in this assembly can create a helper.
        /// Every delegate field is set to null here, which puts every event method on its no-op
        /// path until a delegate is assigned.
        /// </summary>
        internal HTMLElementEvents2_SinkHelper() {
            // The cookie starts at zero. None of the event methods shown here read it.
            this.m_dwCookie = 0;
            // Each event method reads exactly one field reset in this list. A new event method
            // needs its field reset here as well to start in the same unhandled state.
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
            this.m_onmousewheelDelegate = null;
        }
    }
}
