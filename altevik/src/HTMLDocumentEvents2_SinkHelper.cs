/*
 * Passes events, each carrying an IHTMLEventObj, to delegates stored in per-event fields. Each
 * public method reads its own delegate field and, if a delegate is set, calls it with the event
 * object. Methods typed bool return the delegate's result, or false when no delegate is set. Void
 * methods do nothing when their field is null. The internal constructor clears every delegate
 * field and sets m_dwCookie to 0, so a new instance ignores all events until delegates are
 * assigned.
 */
namespace altevik
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed partial class HTMLDocumentEvents2_SinkHelper
	{
		/// <summary>
		/// The bool handlers share one shape: the delegate's return value passes straight back to
		/// the caller. With no delegate set, the result is false, so a missing subscriber and a
		/// subscriber that returns false look the same to the caller.
		/// </summary>
		public bool onhelp(IHTMLEventObj a)
		{
			// The null check makes an unset event a quiet no-op rather than a
			// NullReferenceException.
			if (m_onhelpDelegate != null)
			{
				return m_onhelpDelegate(a);
			}
			return false;
		}
		public bool onclick(IHTMLEventObj a)
		{
			if (m_onclickDelegate != null)
			{
				return m_onclickDelegate(a);
			}
			return false;
		}
		public bool ondblclick(IHTMLEventObj a)
		{
			if (m_ondblclickDelegate != null)
			{
				return m_ondblclickDelegate(a);
			}
			return false;
		}
		/// <summary>
		/// Unlike onkeypress, onkeydown and onkeyup return nothing, so their delegates can react to
		/// the event but cannot report a result through this method.
		/// </summary>
		public void onkeydown(IHTMLEventObj a)
		{
			if (m_onkeydownDelegate != null)
			{
				m_onkeydownDelegate(a);
				return;
			}
		}
		public void onkeyup(IHTMLEventObj a)
		{
			if (m_onkeyupDelegate != null)
			{
				m_onkeyupDelegate(a);
				return;
			}
		}
		/// <summary>
		/// onkeypress is one of the bool handlers, unlike its keydown and keyup neighbours. For
		/// example, a delegate that returns true makes this method return true, and with no
		/// delegate the method returns false.
		/// </summary>
		public bool onkeypress(IHTMLEventObj a)
		{
			if (m_onkeypressDelegate != null)
			{
				return m_onkeypressDelegate(a);
			}
			return false;
		}
		public void onmousedown(IHTMLEventObj a)
		{
			if (m_onmousedownDelegate != null)
			{
				m_onmousedownDelegate(a);
				return;
			}
		}
		public void onmousemove(IHTMLEventObj a)
		{
			if (m_onmousemoveDelegate != null)
			{
				m_onmousemoveDelegate(a);
				return;
			}
		}
		public void onmouseup(IHTMLEventObj a)
		{
			if (m_onmouseupDelegate != null)
			{
				m_onmouseupDelegate(a);
				return;
			}
		}
		public void onmouseout(IHTMLEventObj a)
		{
			if (m_onmouseoutDelegate != null)
			{
				m_onmouseoutDelegate(a);
				return;
			}
		}
		public void onmouseover(IHTMLEventObj a)
		{
			if (m_onmouseoverDelegate != null)
			{
				m_onmouseoverDelegate(a);
				return;
			}
		}
		/// <summary>
		/// Like the other void handlers, onreadystatechange just calls its delegate when one is
		/// set. It returns nothing either way.
		/// </summary>
		public void onreadystatechange(IHTMLEventObj a)
		{
			if (m_onreadystatechangeDelegate != null)
			{
				m_onreadystatechangeDelegate(a);
				return;
			}
		}
		/// <summary>
		/// onbeforeupdate returns a bool, while onafterupdate is void, so only the "before" event
		/// can send a delegate's answer back.
		/// </summary>
		public bool onbeforeupdate(IHTMLEventObj a)
		{
			if (m_onbeforeupdateDelegate != null)
			{
				return m_onbeforeupdateDelegate(a);
			}
			return false;
		}
		public void onafterupdate(IHTMLEventObj a)
		{
			if (m_onafterupdateDelegate != null)
			{
				m_onafterupdateDelegate(a);
				return;
			}
		}
		public bool onrowexit(IHTMLEventObj a)
		{
			if (m_onrowexitDelegate != null)
			{
				return m_onrowexitDelegate(a);
			}
			return false;
		}
		public void onrowenter(IHTMLEventObj a)
		{
			if (m_onrowenterDelegate != null)
			{
				m_onrowenterDelegate(a);
				return;
			}
		}
		public bool ondragstart(IHTMLEventObj a)
		{
			if (m_ondragstartDelegate != null)
			{
				return m_ondragstartDelegate(a);
			}
			return false;
		}
		public bool onselectstart(IHTMLEventObj a)
		{
			if (m_onselectstartDelegate != null)
			{
				return m_onselectstartDelegate(a);
			}
			return false;
		}
		public bool onerrorupdate(IHTMLEventObj a)
		{
			if (m_onerrorupdateDelegate != null)
			{
				return m_onerrorupdateDelegate(a);
			}
			return false;
		}
		public bool oncontextmenu(IHTMLEventObj a)
		{
			if (m_oncontextmenuDelegate != null)
			{
				return m_oncontextmenuDelegate(a);
			}
			return false;
		}
		/// <summary>
		/// onstop follows the same bool rule: the delegate's result if one is set, false if not.
		/// </summary>
		public bool onstop(IHTMLEventObj a)
		{
			if (m_onstopDelegate != null)
			{
				return m_onstopDelegate(a);
			}
			return false;
		}
		/// <summary>
		/// The row, cell, property and dataset handlers that follow are all void, so none of them
		/// returns a delegate's result.
		/// </summary>
		public void onrowsdelete(IHTMLEventObj a)
		{
			if (m_onrowsdeleteDelegate != null)
			{
				m_onrowsdeleteDelegate(a);
				return;
			}
		}
		public void onrowsinserted(IHTMLEventObj a)
		{
			if (m_onrowsinsertedDelegate != null)
			{
				m_onrowsinsertedDelegate(a);
				return;
			}
		}
		public void oncellchange(IHTMLEventObj a)
		{
			if (m_oncellchangeDelegate != null)
			{
				m_oncellchangeDelegate(a);
				return;
			}
		}
		public void onpropertychange(IHTMLEventObj a)
		{
			if (m_onpropertychangeDelegate != null)
			{
				m_onpropertychangeDelegate(a);
				return;
			}
		}
		public void ondatasetchanged(IHTMLEventObj a)
		{
			if (m_ondatasetchangedDelegate != null)
			{
				m_ondatasetchangedDelegate(a);
				return;
			}
		}
		public void ondataavailable(IHTMLEventObj a)
		{
			if (m_ondataavailableDelegate != null)
			{
				m_ondataavailableDelegate(a);
				return;
			}
		}
		public void ondatasetcomplete(IHTMLEventObj a)
		{
			if (m_ondatasetcompleteDelegate != null)
			{
				m_ondatasetcompleteDelegate(a);
				return;
			}
		}
		public void onbeforeeditfocus(IHTMLEventObj a)
		{
			if (m_onbeforeeditfocusDelegate != null)
			{
				m_onbeforeeditfocusDelegate(a);
				return;
			}
		}
		public void onselectionchange(IHTMLEventObj a)
		{
			if (m_onselectionchangeDelegate != null)
			{
				m_onselectionchangeDelegate(a);
				return;
			}
		}
		/// <summary>
		/// oncontrolselect and onmousewheel both return the delegate's result, or false when their
		/// field is null.
		/// </summary>
		public bool oncontrolselect(IHTMLEventObj a)
		{
			if (m_oncontrolselectDelegate != null)
			{
				return m_oncontrolselectDelegate(a);
			}
			return false;
		}
		public bool onmousewheel(IHTMLEventObj a)
		{
			if (m_onmousewheelDelegate != null)
			{
				return m_onmousewheelDelegate(a);
			}
			return false;
		}
		public void onfocusin(IHTMLEventObj a)
		{
			if (m_onfocusinDelegate != null)
			{
				m_onfocusinDelegate(a);
				return;
			}
		}
		public void onfocusout(IHTMLEventObj a)
		{
			if (m_onfocusoutDelegate != null)
			{
				m_onfocusoutDelegate(a);
				return;
			}
		}
		/// <summary>
		/// onactivate and ondeactivate are void, while onbeforeactivate and onbeforedeactivate
		/// below return bool, the same split as the update pair.
		/// </summary>
		public void onactivate(IHTMLEventObj a)
		{
			if (m_onactivateDelegate != null)
			{
				m_onactivateDelegate(a);
				return;
			}
		}
		public void ondeactivate(IHTMLEventObj a)
		{
			if (m_ondeactivateDelegate != null)
			{
				m_ondeactivateDelegate(a);
				return;
			}
		}
		/// <summary>
		/// With no delegate attached, onbeforeactivate returns false.
		/// </summary>
		public bool onbeforeactivate(IHTMLEventObj a)
		{
			if (m_onbeforeactivateDelegate != null)
			{
				return m_onbeforeactivateDelegate(a);
			}
			return false;
		}
		public bool onbeforedeactivate(IHTMLEventObj a)
		{
			if (m_onbeforedeactivateDelegate != null)
			{
				return m_onbeforedeactivateDelegate(a);
			}
			return false;
		}
		/// <summary>
		/// The constructor is internal, so only code in the same assembly can create an instance.
		/// It sets every handler field explicitly, so each delegate starts null and every method
		/// behaves as a no-op until its field is assigned.
		/// </summary>
		internal HTMLDocumentEvents2_SinkHelper()
		{
			// m_dwCookie starts at 0 before any other code sets it.
			this.m_dwCookie = 0;
			// These assignments cover the same events, in the same order, as the handler methods
			// above. A new event needs both a method and a matching line here.
			this.m_onhelpDelegate = null;
			this.m_onclickDelegate = null;
			this.m_ondblclickDelegate = null;
			this.m_onkeydownDelegate = null;
			this.m_onkeyupDelegate = null;
			this.m_onkeypressDelegate = null;
			this.m_onmousedownDelegate = null;
			this.m_onmousemoveDelegate = null;
			this.m_onmouseupDelegate = null;
			this.m_onmouseoutDelegate = null;
			this.m_onmouseoverDelegate = null;
			this.m_onreadystatechangeDelegate = null;
			this.m_onbeforeupdateDelegate = null;
			this.m_onafterupdateDelegate = null;
			this.m_onrowexitDelegate = null;
			this.m_onrowenterDelegate = null;
			this.m_ondragstartDelegate = null;
			this.m_onselectstartDelegate = null;
			this.m_onerrorupdateDelegate = null;
			this.m_oncontextmenuDelegate = null;
			this.m_onstopDelegate = null;
			this.m_onrowsdeleteDelegate = null;
			this.m_onrowsinsertedDelegate = null;
			this.m_oncellchangeDelegate = null;
			this.m_onpropertychangeDelegate = null;
			this.m_ondatasetchangedDelegate = null;
			this.m_ondataavailableDelegate = null;
			this.m_ondatasetcompleteDelegate = null;
			this.m_onbeforeeditfocusDelegate = null;
			this.m_onselectionchangeDelegate = null;
			this.m_oncontrolselectDelegate = null;
			this.m_onmousewheelDelegate = null;
			this.m_onfocusinDelegate = null;
			this.m_onfocusoutDelegate = null;
			this.m_onactivateDelegate = null;
			this.m_ondeactivateDelegate = null;
			this.m_onbeforeactivateDelegate = null;
			this.m_onbeforedeactivateDelegate = null;
		}
	}
}
