/*
 * Receives the select element's events through the HTMLSelectElementEvents2 interface and forwards
 * each one to its own delegate field, so callers can attach handlers to single events instead of
 * implementing the whole interface. Every event method first checks its delegate: when it is
 * unassigned, methods returning bool give false and void methods return having done nothing. The
 * constructor clears every delegate and sets the cookie field to zero, so a new instance forwards
 * nothing until delegates are assigned. The class attributes ask COM interop to generate no class
 * interface and mark the type hidden in type libraries, so it is reached through the event
 * interface it implements.
 */
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace altevik
{
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed partial class HTMLSelectElementEvents2_SinkHelper : HTMLSelectElementEvents2
	{
		/// <summary>
		/// The short-circuiting &amp;&amp; means an unassigned delegate yields false without any
		/// call. Otherwise the handler's bool is returned unchanged, so a handler returning true
		/// makes onhelp return true.
		/// </summary>
		public bool onhelp(altevik.IHTMLEventObj pEvtObj) { return m_onhelpDelegate != null && m_onhelpDelegate.Invoke(pEvtObj); }

		/// <summary>
		/// Follows the onhelp pattern, so the caller cannot tell an unassigned m_onclickDelegate
		/// from a handler that returned false.
		/// </summary>
		public bool onclick(altevik.IHTMLEventObj pEvtObj) { return m_onclickDelegate != null && m_onclickDelegate.Invoke(pEvtObj); }

		public bool ondblclick(altevik.IHTMLEventObj pEvtObj) { return m_ondblclickDelegate != null && m_ondblclickDelegate.Invoke(pEvtObj); }

		public bool onkeypress(altevik.IHTMLEventObj pEvtObj) { return m_onkeypressDelegate != null && m_onkeypressDelegate.Invoke(pEvtObj); }

		/// <summary>
		/// Void events only forward. The null check is needed because invoking a null delegate
		/// throws NullReferenceException. With no handler the method returns without doing
		/// anything.
		/// </summary>
		public void onkeydown(altevik.IHTMLEventObj pEvtObj) { if (m_onkeydownDelegate != null) { m_onkeydownDelegate.Invoke(pEvtObj); return; }
		}

		public void onkeyup(altevik.IHTMLEventObj pEvtObj) { if (m_onkeyupDelegate != null) { m_onkeyupDelegate.Invoke(pEvtObj); return; }
		}

		public void onmouseout(altevik.IHTMLEventObj pEvtObj) { if (m_onmouseoutDelegate != null) { m_onmouseoutDelegate.Invoke(pEvtObj); return; }
		}

		public void onmouseover(altevik.IHTMLEventObj pEvtObj) { if (m_onmouseoverDelegate != null) { m_onmouseoverDelegate.Invoke(pEvtObj); return; }
		}

		public void onmousemove(altevik.IHTMLEventObj pEvtObj) { if (m_onmousemoveDelegate != null) { m_onmousemoveDelegate.Invoke(pEvtObj); return; }
		}

		public void onmousedown(altevik.IHTMLEventObj pEvtObj) { if (m_onmousedownDelegate != null) { m_onmousedownDelegate.Invoke(pEvtObj); return; }
		}

		public void onmouseup(altevik.IHTMLEventObj pEvtObj) { if (m_onmouseupDelegate != null) { m_onmouseupDelegate.Invoke(pEvtObj); return; }
		}

		/// <summary>
		/// Whether an event returns bool or void is fixed by the interface's signature. Changing a
		/// return type here would stop the class from implementing HTMLSelectElementEvents2.
		/// </summary>
		public bool onselectstart(altevik.IHTMLEventObj pEvtObj) { return m_onselectstartDelegate != null && m_onselectstartDelegate.Invoke(pEvtObj); }

		public void onfilterchange(altevik.IHTMLEventObj pEvtObj) { if (m_onfilterchangeDelegate != null) { m_onfilterchangeDelegate.Invoke(pEvtObj); return; }
		}

		public bool ondragstart(altevik.IHTMLEventObj pEvtObj) { return m_ondragstartDelegate != null && m_ondragstartDelegate.Invoke(pEvtObj); }

		/// <summary>
		/// The data-binding events split the same way. onbeforeupdate, onerrorupdate and onrowexit
		/// pass the handler's bool back, while onafterupdate and onrowenter are void.
		/// </summary>
		public bool onbeforeupdate(altevik.IHTMLEventObj pEvtObj) { return m_onbeforeupdateDelegate != null && m_onbeforeupdateDelegate.Invoke(pEvtObj); }

		public void onafterupdate(altevik.IHTMLEventObj pEvtObj) { if (m_onafterupdateDelegate != null) { m_onafterupdateDelegate.Invoke(pEvtObj); return; }
		}

		public bool onerrorupdate(altevik.IHTMLEventObj pEvtObj) { return m_onerrorupdateDelegate != null && m_onerrorupdateDelegate.Invoke(pEvtObj); }

		public bool onrowexit(altevik.IHTMLEventObj pEvtObj) { return m_onrowexitDelegate != null && m_onrowexitDelegate.Invoke(pEvtObj); }

		public void onrowenter(altevik.IHTMLEventObj pEvtObj) { if (m_onrowenterDelegate != null) { m_onrowenterDelegate.Invoke(pEvtObj); return; }
		}

		public void ondatasetchanged(altevik.IHTMLEventObj pEvtObj) { if (m_ondatasetchangedDelegate != null) { m_ondatasetchangedDelegate.Invoke(pEvtObj); return; }
		}

		public void ondataavailable(altevik.IHTMLEventObj pEvtObj) { if (m_ondataavailableDelegate != null) { m_ondataavailableDelegate.Invoke(pEvtObj); return; }
		}

		public void ondatasetcomplete(altevik.IHTMLEventObj pEvtObj) { if (m_ondatasetcompleteDelegate != null) { m_ondatasetcompleteDelegate.Invoke(pEvtObj); return; }
		}

		public void onlosecapture(altevik.IHTMLEventObj pEvtObj) { if (m_onlosecaptureDelegate != null) { m_onlosecaptureDelegate.Invoke(pEvtObj); return; }
		}

		public void onpropertychange(altevik.IHTMLEventObj pEvtObj) { if (m_onpropertychangeDelegate != null) { m_onpropertychangeDelegate.Invoke(pEvtObj); return; }
		}

		public void onscroll(altevik.IHTMLEventObj pEvtObj) { if (m_onscrollDelegate != null) { m_onscrollDelegate.Invoke(pEvtObj); return; }
		}

		public void onfocus(altevik.IHTMLEventObj pEvtObj) { if (m_onfocusDelegate != null) { m_onfocusDelegate.Invoke(pEvtObj); return; }
		}

		public void onblur(altevik.IHTMLEventObj pEvtObj) { if (m_onblurDelegate != null) { m_onblurDelegate.Invoke(pEvtObj); return; }
		}

		public void onresize(altevik.IHTMLEventObj pEvtObj) { if (m_onresizeDelegate != null) { m_onresizeDelegate.Invoke(pEvtObj); return; }
		}

		public bool ondrag(altevik.IHTMLEventObj pEvtObj) { return m_ondragDelegate != null && m_ondragDelegate.Invoke(pEvtObj); }

		public void ondragend(altevik.IHTMLEventObj pEvtObj) { if (m_ondragendDelegate != null) { m_ondragendDelegate.Invoke(pEvtObj); return; }
		}

		/// <summary>
		/// In the drag group, ondrag, ondragenter, ondragover and ondrop return the handler's
		/// result. ondragend and ondragleave are void, so only some steps of a drag let a handler
		/// report a value back.
		/// </summary>
		public bool ondragenter(altevik.IHTMLEventObj pEvtObj) { return m_ondragenterDelegate != null && m_ondragenterDelegate.Invoke(pEvtObj); }

		public bool ondragover(altevik.IHTMLEventObj pEvtObj) { return m_ondragoverDelegate != null && m_ondragoverDelegate.Invoke(pEvtObj); }

		public void ondragleave(altevik.IHTMLEventObj pEvtObj) { if (m_ondragleaveDelegate != null) { m_ondragleaveDelegate.Invoke(pEvtObj); return; }
		}

		public bool ondrop(altevik.IHTMLEventObj pEvtObj) { return m_ondropDelegate != null && m_ondropDelegate.Invoke(pEvtObj); }

		/// <summary>
		/// Each clipboard event has its own delegate field. A handler attached to onbeforecut is
		/// not called for oncut, so a caller wanting both must assign both fields.
		/// </summary>
		public bool onbeforecut(altevik.IHTMLEventObj pEvtObj) { return m_onbeforecutDelegate != null && m_onbeforecutDelegate.Invoke(pEvtObj); }

		public bool oncut(altevik.IHTMLEventObj pEvtObj) { return m_oncutDelegate != null && m_oncutDelegate.Invoke(pEvtObj); }

		public bool onbeforecopy(altevik.IHTMLEventObj pEvtObj) { return m_onbeforecopyDelegate != null && m_onbeforecopyDelegate.Invoke(pEvtObj); }

		public bool oncopy(altevik.IHTMLEventObj pEvtObj) { return m_oncopyDelegate != null && m_oncopyDelegate.Invoke(pEvtObj); }

		public bool onbeforepaste(altevik.IHTMLEventObj pEvtObj) { return m_onbeforepasteDelegate != null && m_onbeforepasteDelegate.Invoke(pEvtObj); }

		public bool onpaste(altevik.IHTMLEventObj pEvtObj) { return m_onpasteDelegate != null && m_onpasteDelegate.Invoke(pEvtObj); }

		public bool oncontextmenu(altevik.IHTMLEventObj pEvtObj) { return m_oncontextmenuDelegate != null && m_oncontextmenuDelegate.Invoke(pEvtObj); }

		public void onrowsdelete(altevik.IHTMLEventObj pEvtObj) { if (m_onrowsdeleteDelegate != null) { m_onrowsdeleteDelegate.Invoke(pEvtObj); return; }
		}

		public void onrowsinserted(altevik.IHTMLEventObj pEvtObj) { if (m_onrowsinsertedDelegate != null) { m_onrowsinsertedDelegate.Invoke(pEvtObj); return; }
		}

		public void oncellchange(altevik.IHTMLEventObj pEvtObj) { if (m_oncellchangeDelegate != null) { m_oncellchangeDelegate.Invoke(pEvtObj); return; }
		}

		public void onreadystatechange(altevik.IHTMLEventObj pEvtObj) { if (m_onreadystatechangeDelegate != null) { m_onreadystatechangeDelegate.Invoke(pEvtObj); return; }
		}

		public void onlayoutcomplete(altevik.IHTMLEventObj pEvtObj) { if (m_onlayoutcompleteDelegate != null) { m_onlayoutcompleteDelegate.Invoke(pEvtObj); return; }
		}

		public void onpage(altevik.IHTMLEventObj pEvtObj) { if (m_onpageDelegate != null) { m_onpageDelegate.Invoke(pEvtObj); return; }
		}

		public void onmouseenter(altevik.IHTMLEventObj pEvtObj) { if (m_onmouseenterDelegate != null) { m_onmouseenterDelegate.Invoke(pEvtObj); return; }
		}

		public void onmouseleave(altevik.IHTMLEventObj pEvtObj) { if (m_onmouseleaveDelegate != null) { m_onmouseleaveDelegate.Invoke(pEvtObj); return; }
		}

		public void onactivate(altevik.IHTMLEventObj pEvtObj) { if (m_onactivateDelegate != null) { m_onactivateDelegate.Invoke(pEvtObj); return; }
		}

		public void ondeactivate(altevik.IHTMLEventObj pEvtObj) { if (m_ondeactivateDelegate != null) { m_ondeactivateDelegate.Invoke(pEvtObj); return; }
		}

		/// <summary>
		/// The focus-change events are also split. onbeforedeactivate and onbeforeactivate return
		/// the handler's bool, while onactivate, ondeactivate, onfocusin and onfocusout are void.
		/// </summary>
		public bool onbeforedeactivate(altevik.IHTMLEventObj pEvtObj) { return m_onbeforedeactivateDelegate != null && m_onbeforedeactivateDelegate.Invoke(pEvtObj); }

		public bool onbeforeactivate(altevik.IHTMLEventObj pEvtObj) { return m_onbeforeactivateDelegate != null && m_onbeforeactivateDelegate.Invoke(pEvtObj); }

		public void onfocusin(altevik.IHTMLEventObj pEvtObj) { if (m_onfocusinDelegate != null) { m_onfocusinDelegate.Invoke(pEvtObj); return; }
		}

		public void onfocusout(altevik.IHTMLEventObj pEvtObj) { if (m_onfocusoutDelegate != null) { m_onfocusoutDelegate.Invoke(pEvtObj); return; }
		}

		public void onmove(altevik.IHTMLEventObj pEvtObj) { if (m_onmoveDelegate != null) { m_onmoveDelegate.Invoke(pEvtObj); return; }
		}

		public bool oncontrolselect(altevik.IHTMLEventObj pEvtObj) { return m_oncontrolselectDelegate != null && m_oncontrolselectDelegate.Invoke(pEvtObj); }

		public bool onmovestart(altevik.IHTMLEventObj pEvtObj) { return m_onmovestartDelegate != null && m_onmovestartDelegate.Invoke(pEvtObj); }

		public void onmoveend(altevik.IHTMLEventObj pEvtObj) { if (m_onmoveendDelegate != null) { m_onmoveendDelegate.Invoke(pEvtObj); return; }
		}

		public bool onresizestart(altevik.IHTMLEventObj pEvtObj) { return m_onresizestartDelegate != null && m_onresizestartDelegate.Invoke(pEvtObj); }

		public void onresizeend(altevik.IHTMLEventObj pEvtObj) { if (m_onresizeendDelegate != null) { m_onresizeendDelegate.Invoke(pEvtObj); return; }
		}

		/// <summary>
		/// When several handlers are combined into one multicast delegate, Invoke runs them all but
		/// returns only the last one's bool. For example, handlers returning true then false make
		/// onmousewheel return false.
		/// </summary>
		public bool onmousewheel(altevik.IHTMLEventObj pEvtObj) { return m_onmousewheelDelegate != null && m_onmousewheelDelegate.Invoke(pEvtObj); }

		/// <summary>
		/// This is the last event method. A new event needs a method here with the interface's
		/// exact signature, a delegate field, and a matching null assignment in the constructor to
		/// keep that list complete.
		/// </summary>
		public void onchange(altevik.IHTMLEventObj pEvtObj) { if (m_onchangeDelegate != null) { m_onchangeDelegate.Invoke(pEvtObj); return; }
		}

		/// <summary>
		/// Because the constructor is internal, only code in this assembly can create the helper.
		/// The assignments below set the values C# fields already default to. A new instance
		/// therefore starts with no handlers and answers false to every bool event.
		/// </summary>
		internal HTMLSelectElementEvents2_SinkHelper()
		{
			// m_dwCookie starts at zero, and none of the event methods reads it.
			this.m_dwCookie = 0;
			// The delegates are cleared in the same order as the event methods are declared, one
			// assignment per event. A missing or duplicated line can be found by comparing the two
			// lists side by side.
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
			// onchange is cleared last, matching its place as the final event method. After this
			// line all 63 delegates are null, so every void event is a no-op and every bool event
			// returns false.
			this.m_onchangeDelegate = null;
		}

	}
}
