/*
 * Forwards each HTMLButtonElementEvents2 callback to its own delegate field, so one object can
 * serve the whole event interface while callers fill in only the handlers they need. Each method
 * reads its field when the event arrives. If the field is null the event is ignored, and the
 * bool-returning methods answer false. Otherwise the delegate runs and its result, if any, is
 * passed back. The constructor starts the cookie at zero and every field at null, so a new
 * instance reacts to nothing until delegates are assigned.
 */
using System.Runtime.InteropServices;

namespace altevik {
        /// -----------------------------------------------------------------------
        /// <summary>
        /// helper to sink HTMLButtonElementEvents2
        /// </summary>
        /// -----------------------------------------------------------------------
    [TypeLibType(TypeLibTypeFlags.FHidden)]
		[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class HTMLButtonElementEvents2_SinkHelper : HTMLButtonElementEvents2 {
			#region HTMLButtonElementEvents2
		/// <summary>
		/// This is the pattern for every bool-returning event: the delegate's result goes straight
		/// back to the caller, and false is returned when no delegate is set. For example, with
		/// m_onhelpDelegate set to a handler that returns true, onhelp returns true; once the field
		/// is set back to null, it returns false.
		/// </summary>
		public bool onhelp(IHTMLEventObj a) {
			return m_onhelpDelegate != null ? m_onhelpDelegate(a) : false;
		}

		/// <summary>
		/// The field is read on every call, so assigning or clearing m_onclickDelegate changes what
		/// happens on the very next click without rebuilding the sink.
		/// </summary>
		public bool onclick(IHTMLEventObj a) {
			return m_onclickDelegate != null ? m_onclickDelegate(a) : false;
		}

		public bool ondblclick(IHTMLEventObj a) {
			return m_ondblclickDelegate != null ? m_ondblclickDelegate(a) : false;
		}

		public bool onkeypress(IHTMLEventObj a) {
			return m_onkeypressDelegate != null ? m_onkeypressDelegate(a) : false;
		}

		/// <summary>
		/// This is the pattern for the void events: the delegate runs only when its field is
		/// non-null, and nothing reaches the caller either way.
		/// </summary>
		public void onkeydown(IHTMLEventObj a) {
			if (m_onkeydownDelegate != null)
				m_onkeydownDelegate(a);
		}

		public void onkeyup(IHTMLEventObj a) {
			if (m_onkeyupDelegate != null)
				m_onkeyupDelegate(a);
		}

		public void onmouseout(IHTMLEventObj a) {
			if (m_onmouseoutDelegate != null)
				m_onmouseoutDelegate(a);
		}

		public void onmouseover(IHTMLEventObj a) {
			if (m_onmouseoverDelegate != null)
				m_onmouseoverDelegate(a);
		}

		public void onmousemove(IHTMLEventObj a) {
			if (m_onmousemoveDelegate != null)
				m_onmousemoveDelegate(a);
		}

		public void onmousedown(IHTMLEventObj a) {
			if (m_onmousedownDelegate != null)
				m_onmousedownDelegate(a);
		}

		public void onmouseup(IHTMLEventObj a) {
			if (m_onmouseupDelegate != null)
				m_onmouseupDelegate(a);
		}

		/// <summary>
		/// With no handler, onselectstart answers false like the other bool events, so an empty
		/// sink never passes on a handler's decision.
		/// </summary>
		public bool onselectstart(IHTMLEventObj a) {
			return m_onselectstartDelegate != null ? m_onselectstartDelegate(a) : false;
		}

		public void onfilterchange(IHTMLEventObj a) {
			if (m_onfilterchangeDelegate != null)
				m_onfilterchangeDelegate(a);
		}

		/// <summary>
		/// Within the drag group, ondragstart, ondrag, ondragenter, ondragover and ondrop return a
		/// value, while ondragend and ondragleave are void. A handler's result is therefore seen
		/// only for the first five.
		/// </summary>
		public bool ondragstart(IHTMLEventObj a) {
			return m_ondragstartDelegate != null ? m_ondragstartDelegate(a) : false;
		}

		/// <summary>
		/// Among the update and row events, onbeforeupdate, onerrorupdate and onrowexit return the
		/// handler's bool, while onafterupdate and onrowenter only invoke it.
		/// </summary>
		public bool onbeforeupdate(IHTMLEventObj a) {
			return m_onbeforeupdateDelegate != null ? m_onbeforeupdateDelegate(a) : false;
		}

		public void onafterupdate(IHTMLEventObj a) {
			if (m_onafterupdateDelegate != null)
				m_onafterupdateDelegate(a);
		}

		public bool onerrorupdate(IHTMLEventObj a) {
			return m_onerrorupdateDelegate != null ? m_onerrorupdateDelegate(a) : false;
		}

		public bool onrowexit(IHTMLEventObj a) {
			return m_onrowexitDelegate != null ? m_onrowexitDelegate(a) : false;
		}

		public void onrowenter(IHTMLEventObj a) {
			if (m_onrowenterDelegate != null)
				m_onrowenterDelegate(a);
		}

		public void ondatasetchanged(IHTMLEventObj a) {
			if (m_ondatasetchangedDelegate != null)
				m_ondatasetchangedDelegate(a);
		}

		public void ondataavailable(IHTMLEventObj a) {
			if (m_ondataavailableDelegate != null)
				m_ondataavailableDelegate(a);
		}

		public void ondatasetcomplete(IHTMLEventObj a) {
			if (m_ondatasetcompleteDelegate != null)
				m_ondatasetcompleteDelegate(a);
		}

		public void onlosecapture(IHTMLEventObj a) {
			if (m_onlosecaptureDelegate != null)
				m_onlosecaptureDelegate(a);
		}

		public void onpropertychange(IHTMLEventObj a) {
			if (m_onpropertychangeDelegate != null)
				m_onpropertychangeDelegate(a);
		}

		public void onscroll(IHTMLEventObj a) {
			if (m_onscrollDelegate != null)
				m_onscrollDelegate(a);
		}

		public void onfocus(IHTMLEventObj a) {
			if (m_onfocusDelegate != null)
				m_onfocusDelegate(a);
		}

		public void onblur(IHTMLEventObj a) {
			if (m_onblurDelegate != null)
				m_onblurDelegate(a);
		}

		public void onresize(IHTMLEventObj a) {
			if (m_onresizeDelegate != null)
				m_onresizeDelegate(a);
		}

		public bool ondrag(IHTMLEventObj a) {
			return m_ondragDelegate != null ? m_ondragDelegate(a) : false;
		}

		public void ondragend(IHTMLEventObj a) {
			if (m_ondragendDelegate != null)
				m_ondragendDelegate(a);
		}

		public bool ondragenter(IHTMLEventObj a) {
			return m_ondragenterDelegate != null ? m_ondragenterDelegate(a) : false;
		}

		public bool ondragover(IHTMLEventObj a) {
			return m_ondragoverDelegate != null ? m_ondragoverDelegate(a) : false;
		}

		public void ondragleave(IHTMLEventObj a) {
			if (m_ondragleaveDelegate != null)
				m_ondragleaveDelegate(a);
		}

		public bool ondrop(IHTMLEventObj a) {
			return m_ondropDelegate != null ? m_ondropDelegate(a) : false;
		}

		/// <summary>
		/// Each clipboard event has its own separate delegate. Setting m_oncutDelegate does not
		/// handle onbeforecut, and the same holds for the copy and paste pairs. Every unhandled one
		/// of the six returns false.
		/// </summary>
		public bool onbeforecut(IHTMLEventObj a) {
			return m_onbeforecutDelegate != null ? m_onbeforecutDelegate(a) : false;
		}

		public bool oncut(IHTMLEventObj a) {
			return m_oncutDelegate != null ? m_oncutDelegate(a) : false;
		}

		public bool onbeforecopy(IHTMLEventObj a) {
			return m_onbeforecopyDelegate != null ? m_onbeforecopyDelegate(a) : false;
		}

		public bool oncopy(IHTMLEventObj a) {
			return m_oncopyDelegate != null ? m_oncopyDelegate(a) : false;
		}

		public bool onbeforepaste(IHTMLEventObj a) {
			return m_onbeforepasteDelegate != null ? m_onbeforepasteDelegate(a) : false;
		}

		public bool onpaste(IHTMLEventObj a) {
			return m_onpasteDelegate != null ? m_onpasteDelegate(a) : false;
		}

		/// <summary>
		/// oncontextmenu returns the delegate's result, or false when m_oncontextmenuDelegate is
		/// null.
		/// </summary>
		public bool oncontextmenu(IHTMLEventObj a) {
			return m_oncontextmenuDelegate != null ? m_oncontextmenuDelegate(a) : false;
		}

		public void onrowsdelete(IHTMLEventObj a) {
			if (m_onrowsdeleteDelegate != null)
				m_onrowsdeleteDelegate(a);
		}

		public void onrowsinserted(IHTMLEventObj a) {
			if (m_onrowsinsertedDelegate != null)
				m_onrowsinsertedDelegate(a);
		}

		public void oncellchange(IHTMLEventObj a) {
			if (m_oncellchangeDelegate != null)
				m_oncellchangeDelegate(a);
		}

		public void onreadystatechange(IHTMLEventObj a) {
			if (m_onreadystatechangeDelegate != null)
				m_onreadystatechangeDelegate(a);
		}

		public void onlayoutcomplete(IHTMLEventObj a) {
			if (m_onlayoutcompleteDelegate != null)
				m_onlayoutcompleteDelegate(a);
		}

		public void onpage(IHTMLEventObj a) {
			if (m_onpageDelegate != null)
				m_onpageDelegate(a);
		}

		public void onmouseenter(IHTMLEventObj a) {
			if (m_onmouseenterDelegate != null)
				m_onmouseenterDelegate(a);
		}

		public void onmouseleave(IHTMLEventObj a) {
			if (m_onmouseleaveDelegate != null)
				m_onmouseleaveDelegate(a);
		}

		public void onactivate(IHTMLEventObj a) {
			if (m_onactivateDelegate != null)
				m_onactivateDelegate(a);
		}

		public void ondeactivate(IHTMLEventObj a) {
			if (m_ondeactivateDelegate != null)
				m_ondeactivateDelegate(a);
		}

		/// <summary>
		/// The "before" activation events return bool, unlike onactivate and ondeactivate above,
		/// which are void. A handler attached to onbeforedeactivate can therefore return a result,
		/// and the paired onactivate cannot.
		/// </summary>
		public bool onbeforedeactivate(IHTMLEventObj a) {
			return m_onbeforedeactivateDelegate != null ? m_onbeforedeactivateDelegate(a) : false;
		}

		public bool onbeforeactivate(IHTMLEventObj a) {
			return m_onbeforeactivateDelegate != null ? m_onbeforeactivateDelegate(a) : false;
		}

		public void onfocusin(IHTMLEventObj a) {
			if (m_onfocusinDelegate != null)
				m_onfocusinDelegate(a);
		}

		public void onfocusout(IHTMLEventObj a) {
			if (m_onfocusoutDelegate != null)
				m_onfocusoutDelegate(a);
		}

		public void onmove(IHTMLEventObj a) {
			if (m_onmoveDelegate != null)
				m_onmoveDelegate(a);
		}

		public bool oncontrolselect(IHTMLEventObj a) {
			return m_oncontrolselectDelegate != null ? m_oncontrolselectDelegate(a) : false;
		}

		public bool onmovestart(IHTMLEventObj a) {
			return m_onmovestartDelegate != null ? m_onmovestartDelegate(a) : false;
		}

		public void onmoveend(IHTMLEventObj a) {
			if (m_onmoveendDelegate != null)
				m_onmoveendDelegate(a);
		}

		/// <summary>
		/// onresizestart returns a result, while onresize and onresizeend only invoke their
		/// delegates. Handlers for the same resize action can differ in whether their return value
		/// is used.
		/// </summary>
		public bool onresizestart(IHTMLEventObj a) {
			return m_onresizestartDelegate != null ? m_onresizestartDelegate(a) : false;
		}

		public void onresizeend(IHTMLEventObj a) {
			if (m_onresizeendDelegate != null)
				m_onresizeendDelegate(a);
		}

		/// <summary>
		/// onmousewheel is the last event member and follows the bool pattern, returning false when
		/// m_onmousewheelDelegate is null.
		/// </summary>
		public bool onmousewheel(IHTMLEventObj a) {
			return m_onmousewheelDelegate != null ? m_onmousewheelDelegate(a) : false;
		}

			#region .ctor, m_dwCookie
		/// <summary>
		/// Being internal, this constructor can only be called from inside the assembly. It sets
		/// each field to its default value, which leaves a sink that ignores every event until
		/// delegates are assigned.
		/// </summary>
		internal HTMLButtonElementEvents2_SinkHelper() {
			// The cookie starts at zero. No event method here reads it.
			m_dwCookie = 0;

			// The reset list follows the same order as the event methods above, one field per
			// method, from onhelp down to onmousewheel. Keeping that order makes a missing entry
			// easy to spot when a member is added.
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
			// This is the last reset. After it, every bool event of a new instance returns false
			// and every void event does nothing.
			m_onmousewheelDelegate = null;
		}
			#endregion
			#endregion
	}
}
