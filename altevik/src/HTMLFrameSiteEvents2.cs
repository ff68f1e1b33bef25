using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on a frame site. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("4D58128F-2BA8-52AC-A78B-46554267B034")]
	public interface HTMLFrameSiteEvents2
	{
		/// <summary>
		/// Keep these members in their declared order. COM interop lays out an interface's methods
		/// in declaration order, so moving one shifts the slot of every member after it. The
		/// members returning bool give the engine a result for the event; the void ones return
		/// nothing.
		/// </summary>
		bool onhelp(IHTMLEventObj pEvtObj);
		bool onclick(IHTMLEventObj pEvtObj);
		bool ondblclick(IHTMLEventObj pEvtObj);
		bool onkeypress(IHTMLEventObj pEvtObj);
		/// <summary>
		/// This is the first event whose handler returns nothing. The mix of bool and void results
		/// follows no grouping, so each member's return type has to be checked on its own against
		/// the handler type with the same name.
		/// </summary>
		void onkeydown(IHTMLEventObj pEvtObj);
		void onkeyup(IHTMLEventObj pEvtObj);
		void onmouseout(IHTMLEventObj pEvtObj);
		void onmouseover(IHTMLEventObj pEvtObj);
		void onmousemove(IHTMLEventObj pEvtObj);
		void onmousedown(IHTMLEventObj pEvtObj);
		void onmouseup(IHTMLEventObj pEvtObj);
		bool onselectstart(IHTMLEventObj pEvtObj);
		void onfilterchange(IHTMLEventObj pEvtObj);
		bool ondragstart(IHTMLEventObj pEvtObj);
		bool onbeforeupdate(IHTMLEventObj pEvtObj);
		void onafterupdate(IHTMLEventObj pEvtObj);
		bool onerrorupdate(IHTMLEventObj pEvtObj);
		bool onrowexit(IHTMLEventObj pEvtObj);
		void onrowenter(IHTMLEventObj pEvtObj);
		void ondatasetchanged(IHTMLEventObj pEvtObj);
		void ondataavailable(IHTMLEventObj pEvtObj);
		void ondatasetcomplete(IHTMLEventObj pEvtObj);
		void onlosecapture(IHTMLEventObj pEvtObj);
		void onpropertychange(IHTMLEventObj pEvtObj);
		void onscroll(IHTMLEventObj pEvtObj);
		void onfocus(IHTMLEventObj pEvtObj);
		void onblur(IHTMLEventObj pEvtObj);
		void onresize(IHTMLEventObj pEvtObj);
		bool ondrag(IHTMLEventObj pEvtObj);
		void ondragend(IHTMLEventObj pEvtObj);
		bool ondragenter(IHTMLEventObj pEvtObj);
		bool ondragover(IHTMLEventObj pEvtObj);
		void ondragleave(IHTMLEventObj pEvtObj);
		bool ondrop(IHTMLEventObj pEvtObj);
		bool onbeforecut(IHTMLEventObj pEvtObj);
		bool oncut(IHTMLEventObj pEvtObj);
		bool onbeforecopy(IHTMLEventObj pEvtObj);
		bool oncopy(IHTMLEventObj pEvtObj);
		bool onbeforepaste(IHTMLEventObj pEvtObj);
		bool onpaste(IHTMLEventObj pEvtObj);
		bool oncontextmenu(IHTMLEventObj pEvtObj);
		void onrowsdelete(IHTMLEventObj pEvtObj);
		void onrowsinserted(IHTMLEventObj pEvtObj);
		void oncellchange(IHTMLEventObj pEvtObj);
		void onreadystatechange(IHTMLEventObj pEvtObj);
		void onlayoutcomplete(IHTMLEventObj pEvtObj);
		void onpage(IHTMLEventObj pEvtObj);
		void onmouseenter(IHTMLEventObj pEvtObj);
		void onmouseleave(IHTMLEventObj pEvtObj);
		void onactivate(IHTMLEventObj pEvtObj);
		void ondeactivate(IHTMLEventObj pEvtObj);
		bool onbeforedeactivate(IHTMLEventObj pEvtObj);
		bool onbeforeactivate(IHTMLEventObj pEvtObj);
		void onfocusin(IHTMLEventObj pEvtObj);
		void onfocusout(IHTMLEventObj pEvtObj);
		void onmove(IHTMLEventObj pEvtObj);
		bool oncontrolselect(IHTMLEventObj pEvtObj);
		bool onmovestart(IHTMLEventObj pEvtObj);
		void onmoveend(IHTMLEventObj pEvtObj);
		bool onresizestart(IHTMLEventObj pEvtObj);
		void onresizeend(IHTMLEventObj pEvtObj);
		bool onmousewheel(IHTMLEventObj pEvtObj);
		/// <summary>
		/// Add new members after this one. Inserting one earlier would move every later member to a
		/// different slot.
		/// </summary>
		void onload(IHTMLEventObj pEvtObj);
	}

	/// <summary>
	/// Handlers of the HTMLFrameSiteEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// The handler types are hidden from COM. The engine calls the sink through
	/// HTMLFrameSiteEvents2, never a delegate directly, so only the managed side sees these types.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLFrameSiteEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLFrameSiteEvents2_onloadEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLFrameSiteEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLFrameSiteEvents2), typeof(HTMLFrameSiteEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLFrameSiteEvents2_Event
	{
		/// <summary>
		/// The attribute above names HTMLFrameSiteEvents2 as the source interface and
		/// HTMLFrameSiteEvents2_EventProvider as the class that implements these events. Each event
		/// here shares its name with a source member and uses the handler type whose return matches
		/// that member, so the three lists must change together.
		/// </summary>
		event HTMLFrameSiteEvents2_onhelpEventHandler onhelp;
		event HTMLFrameSiteEvents2_onclickEventHandler onclick;
		event HTMLFrameSiteEvents2_ondblclickEventHandler ondblclick;
		event HTMLFrameSiteEvents2_onkeypressEventHandler onkeypress;
		event HTMLFrameSiteEvents2_onkeydownEventHandler onkeydown;
		event HTMLFrameSiteEvents2_onkeyupEventHandler onkeyup;
		event HTMLFrameSiteEvents2_onmouseoutEventHandler onmouseout;
		event HTMLFrameSiteEvents2_onmouseoverEventHandler onmouseover;
		event HTMLFrameSiteEvents2_onmousemoveEventHandler onmousemove;
		event HTMLFrameSiteEvents2_onmousedownEventHandler onmousedown;
		event HTMLFrameSiteEvents2_onmouseupEventHandler onmouseup;
		event HTMLFrameSiteEvents2_onselectstartEventHandler onselectstart;
		event HTMLFrameSiteEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLFrameSiteEvents2_ondragstartEventHandler ondragstart;
		event HTMLFrameSiteEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLFrameSiteEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLFrameSiteEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLFrameSiteEvents2_onrowexitEventHandler onrowexit;
		event HTMLFrameSiteEvents2_onrowenterEventHandler onrowenter;
		event HTMLFrameSiteEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLFrameSiteEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLFrameSiteEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLFrameSiteEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLFrameSiteEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLFrameSiteEvents2_onscrollEventHandler onscroll;
		event HTMLFrameSiteEvents2_onfocusEventHandler onfocus;
		event HTMLFrameSiteEvents2_onblurEventHandler onblur;
		event HTMLFrameSiteEvents2_onresizeEventHandler onresize;
		event HTMLFrameSiteEvents2_ondragEventHandler ondrag;
		event HTMLFrameSiteEvents2_ondragendEventHandler ondragend;
		event HTMLFrameSiteEvents2_ondragenterEventHandler ondragenter;
		event HTMLFrameSiteEvents2_ondragoverEventHandler ondragover;
		event HTMLFrameSiteEvents2_ondragleaveEventHandler ondragleave;
		event HTMLFrameSiteEvents2_ondropEventHandler ondrop;
		event HTMLFrameSiteEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLFrameSiteEvents2_oncutEventHandler oncut;
		event HTMLFrameSiteEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLFrameSiteEvents2_oncopyEventHandler oncopy;
		event HTMLFrameSiteEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLFrameSiteEvents2_onpasteEventHandler onpaste;
		event HTMLFrameSiteEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLFrameSiteEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLFrameSiteEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLFrameSiteEvents2_oncellchangeEventHandler oncellchange;
		event HTMLFrameSiteEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLFrameSiteEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLFrameSiteEvents2_onpageEventHandler onpage;
		event HTMLFrameSiteEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLFrameSiteEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLFrameSiteEvents2_onactivateEventHandler onactivate;
		event HTMLFrameSiteEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLFrameSiteEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLFrameSiteEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLFrameSiteEvents2_onfocusinEventHandler onfocusin;
		event HTMLFrameSiteEvents2_onfocusoutEventHandler onfocusout;
		event HTMLFrameSiteEvents2_onmoveEventHandler onmove;
		event HTMLFrameSiteEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLFrameSiteEvents2_onmovestartEventHandler onmovestart;
		event HTMLFrameSiteEvents2_onmoveendEventHandler onmoveend;
		event HTMLFrameSiteEvents2_onresizestartEventHandler onresizestart;
		event HTMLFrameSiteEvents2_onresizeendEventHandler onresizeend;
		event HTMLFrameSiteEvents2_onmousewheelEventHandler onmousewheel;
		event HTMLFrameSiteEvents2_onloadEventHandler onload;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLFrameSiteEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLFrameSiteEvents2_EventProvider : HTMLFrameSiteEvents2_Event
	{
		/// <summary>
		/// This holds one sink per added handler, so that a later remove can find the sink for that
		/// handler and unadvise it. It is bound to the single connection point found in the
		/// constructor.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLFrameSiteEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLFrameSiteEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLFrameSiteEvents2_EventProvider(IConnectionPointContainer source)
		{
			// The connection point is looked up by the GUID attribute on HTMLFrameSiteEvents2, so
			// changing that attribute changes which point is advised. The two lambdas let the sink
			// set read and store each sink's advise cookie in m_dwCookie. The same cookie is
			// needed again to unadvise that sink.
			m_sinks = new ConnectionPointSinks<HTMLFrameSiteEvents2_SinkHelper>(source, typeof(HTMLFrameSiteEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// Every event below follows the same pattern and differs only in which sink field it fills
		/// and which field its remove selects.
		/// </summary>
		public event HTMLFrameSiteEvents2_onhelpEventHandler onhelp
		{
			// Each add builds a fresh sink that holds only this handler, with every other handler
			// field left null. Adding the same handler twice therefore advises two sinks on the
			// connection point.
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onhelpDelegate = value }); }
			// The selector reads the field that this event's add filled, so a sink is matched by
			// the handler it was created for.
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		/// <summary>
		/// The onclick handler returns bool. The sink for it holds only this one handler, so the
		/// result it can give back comes from this handler alone.
		/// </summary>
		public event HTMLFrameSiteEvents2_onclickEventHandler onclick
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}

		public event HTMLFrameSiteEvents2_onloadEventHandler onload
		{
			add { m_sinks.Advise(new HTMLFrameSiteEvents2_SinkHelper { m_onloadDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onloadDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLFrameSiteEvents2_SinkHelper : HTMLFrameSiteEvents2
	{
		/// <summary>
		/// This field holds the cookie from advising this sink, stored through the provider's
		/// setter and read back through its getter. The value is the one the connection point
		/// returned, and it is the only key for unadvising this sink.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// The provider's add accessors set exactly one of these handler fields per sink instance
		/// and leave the rest null. The fields are internal so that only code in this assembly,
		/// such as the provider's accessors and remove selectors, can reach them.
		/// </summary>
		internal HTMLFrameSiteEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLFrameSiteEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLFrameSiteEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLFrameSiteEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLFrameSiteEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLFrameSiteEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLFrameSiteEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLFrameSiteEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLFrameSiteEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLFrameSiteEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLFrameSiteEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLFrameSiteEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLFrameSiteEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLFrameSiteEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLFrameSiteEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLFrameSiteEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLFrameSiteEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLFrameSiteEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLFrameSiteEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLFrameSiteEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLFrameSiteEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLFrameSiteEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLFrameSiteEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLFrameSiteEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLFrameSiteEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLFrameSiteEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLFrameSiteEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLFrameSiteEvents2_onresizeEventHandler m_onresizeDelegate;
		internal HTMLFrameSiteEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLFrameSiteEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLFrameSiteEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLFrameSiteEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLFrameSiteEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLFrameSiteEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLFrameSiteEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLFrameSiteEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLFrameSiteEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLFrameSiteEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLFrameSiteEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLFrameSiteEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLFrameSiteEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLFrameSiteEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLFrameSiteEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLFrameSiteEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLFrameSiteEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLFrameSiteEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLFrameSiteEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLFrameSiteEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLFrameSiteEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLFrameSiteEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLFrameSiteEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLFrameSiteEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLFrameSiteEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLFrameSiteEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLFrameSiteEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLFrameSiteEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLFrameSiteEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLFrameSiteEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLFrameSiteEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLFrameSiteEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLFrameSiteEvents2_onresizeendEventHandler m_onresizeendDelegate;
		internal HTMLFrameSiteEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
		/// <summary>
		/// Each field's type must be the handler type for the interface member of the same name.
		/// The provider's initializers and selectors refer to these fields by name, so renaming one
		/// means changing its add and remove accessors as well.
		/// </summary>
		internal HTMLFrameSiteEvents2_onloadEventHandler m_onloadDelegate;
	}
}
