using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on a table. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("29234709-5D61-5535-A085-DF47758C628E")]
	public interface HTMLTableEvents2
	{
		/// <summary>
		/// Each member's return type must match the delegate of the same event and the handler
		/// field of the same name on HTMLTableEvents2_SinkHelper. Some events return bool and
		/// others void, so a change here means changing all three in step.
		/// </summary>
		bool onhelp(mshtml.IHTMLEventObj pEvtObj);
		bool onclick(mshtml.IHTMLEventObj pEvtObj);
		bool ondblclick(mshtml.IHTMLEventObj pEvtObj);
		bool onkeypress(mshtml.IHTMLEventObj pEvtObj);
		void onkeydown(mshtml.IHTMLEventObj pEvtObj);
		void onkeyup(mshtml.IHTMLEventObj pEvtObj);
		void onmouseout(mshtml.IHTMLEventObj pEvtObj);
		void onmouseover(mshtml.IHTMLEventObj pEvtObj);
		void onmousemove(mshtml.IHTMLEventObj pEvtObj);
		void onmousedown(mshtml.IHTMLEventObj pEvtObj);
		void onmouseup(mshtml.IHTMLEventObj pEvtObj);
		bool onselectstart(mshtml.IHTMLEventObj pEvtObj);
		void onfilterchange(mshtml.IHTMLEventObj pEvtObj);
		bool ondragstart(mshtml.IHTMLEventObj pEvtObj);
		bool onbeforeupdate(mshtml.IHTMLEventObj pEvtObj);
		void onafterupdate(mshtml.IHTMLEventObj pEvtObj);
		bool onerrorupdate(mshtml.IHTMLEventObj pEvtObj);
		bool onrowexit(mshtml.IHTMLEventObj pEvtObj);
		void onrowenter(mshtml.IHTMLEventObj pEvtObj);
		void ondatasetchanged(mshtml.IHTMLEventObj pEvtObj);
		void ondataavailable(mshtml.IHTMLEventObj pEvtObj);
		void ondatasetcomplete(mshtml.IHTMLEventObj pEvtObj);
		void onlosecapture(mshtml.IHTMLEventObj pEvtObj);
		void onpropertychange(mshtml.IHTMLEventObj pEvtObj);
		void onscroll(mshtml.IHTMLEventObj pEvtObj);
		void onfocus(mshtml.IHTMLEventObj pEvtObj);
		void onblur(mshtml.IHTMLEventObj pEvtObj);
		void onresize(mshtml.IHTMLEventObj pEvtObj);
		bool ondrag(mshtml.IHTMLEventObj pEvtObj);
		void ondragend(mshtml.IHTMLEventObj pEvtObj);
		bool ondragenter(mshtml.IHTMLEventObj pEvtObj);
		bool ondragover(mshtml.IHTMLEventObj pEvtObj);
		void ondragleave(mshtml.IHTMLEventObj pEvtObj);
		bool ondrop(mshtml.IHTMLEventObj pEvtObj);
		bool onbeforecut(mshtml.IHTMLEventObj pEvtObj);
		bool oncut(mshtml.IHTMLEventObj pEvtObj);
		bool onbeforecopy(mshtml.IHTMLEventObj pEvtObj);
		bool oncopy(mshtml.IHTMLEventObj pEvtObj);
		bool onbeforepaste(mshtml.IHTMLEventObj pEvtObj);
		bool onpaste(mshtml.IHTMLEventObj pEvtObj);
		bool oncontextmenu(mshtml.IHTMLEventObj pEvtObj);
		void onrowsdelete(mshtml.IHTMLEventObj pEvtObj);
		void onrowsinserted(mshtml.IHTMLEventObj pEvtObj);
		void oncellchange(mshtml.IHTMLEventObj pEvtObj);
		void onreadystatechange(mshtml.IHTMLEventObj pEvtObj);
		void onlayoutcomplete(mshtml.IHTMLEventObj pEvtObj);
		void onpage(mshtml.IHTMLEventObj pEvtObj);
		void onmouseenter(mshtml.IHTMLEventObj pEvtObj);
		void onmouseleave(mshtml.IHTMLEventObj pEvtObj);
		void onactivate(mshtml.IHTMLEventObj pEvtObj);
		void ondeactivate(mshtml.IHTMLEventObj pEvtObj);
		bool onbeforedeactivate(mshtml.IHTMLEventObj pEvtObj);
		bool onbeforeactivate(mshtml.IHTMLEventObj pEvtObj);
		void onfocusin(mshtml.IHTMLEventObj pEvtObj);
		void onfocusout(mshtml.IHTMLEventObj pEvtObj);
		void onmove(mshtml.IHTMLEventObj pEvtObj);
		bool oncontrolselect(mshtml.IHTMLEventObj pEvtObj);
		bool onmovestart(mshtml.IHTMLEventObj pEvtObj);
		void onmoveend(mshtml.IHTMLEventObj pEvtObj);
		bool onresizestart(mshtml.IHTMLEventObj pEvtObj);
		void onresizeend(mshtml.IHTMLEventObj pEvtObj);
		bool onmousewheel(mshtml.IHTMLEventObj pEvtObj);
	}

	/// <summary>
	/// Handlers of the HTMLTableEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onhelpEventHandler(mshtml.IHTMLEventObj pEvtObj);
	/// <summary>
	/// ComVisible(false) keeps these delegates out of what COM sees. Only .NET subscribers use
	/// them, through HTMLTableEvents2_Event.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onclickEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_ondblclickEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onkeypressEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onkeydownEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onkeyupEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onmouseoutEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onmouseoverEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onmousemoveEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onmousedownEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onmouseupEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onselectstartEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onfilterchangeEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_ondragstartEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onbeforeupdateEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onafterupdateEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onerrorupdateEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onrowexitEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onrowenterEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_ondatasetchangedEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_ondataavailableEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_ondatasetcompleteEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onlosecaptureEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onpropertychangeEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onscrollEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onfocusEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onblurEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onresizeEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_ondragEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_ondragendEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_ondragenterEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_ondragoverEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_ondragleaveEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_ondropEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onbeforecutEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_oncutEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onbeforecopyEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_oncopyEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onbeforepasteEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onpasteEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_oncontextmenuEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onrowsdeleteEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onrowsinsertedEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_oncellchangeEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onreadystatechangeEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onlayoutcompleteEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onpageEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onmouseenterEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onmouseleaveEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onactivateEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_ondeactivateEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onbeforedeactivateEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onbeforeactivateEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onfocusinEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onfocusoutEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onmoveEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_oncontrolselectEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onmovestartEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onmoveendEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onresizestartEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTableEvents2_onresizeendEventHandler(mshtml.IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTableEvents2_onmousewheelEventHandler(mshtml.IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLTableEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLTableEvents2), typeof(HTMLTableEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLTableEvents2_Event
	{
		/// <summary>
		/// The events here match the members of HTMLTableEvents2 in name and order. The
		/// ComEventInterface attribute ties this interface to that source interface and to
		/// HTMLTableEvents2_EventProvider, which implements these events.
		/// </summary>
		event HTMLTableEvents2_onhelpEventHandler onhelp;
		event HTMLTableEvents2_onclickEventHandler onclick;
		event HTMLTableEvents2_ondblclickEventHandler ondblclick;
		event HTMLTableEvents2_onkeypressEventHandler onkeypress;
		event HTMLTableEvents2_onkeydownEventHandler onkeydown;
		event HTMLTableEvents2_onkeyupEventHandler onkeyup;
		event HTMLTableEvents2_onmouseoutEventHandler onmouseout;
		event HTMLTableEvents2_onmouseoverEventHandler onmouseover;
		event HTMLTableEvents2_onmousemoveEventHandler onmousemove;
		event HTMLTableEvents2_onmousedownEventHandler onmousedown;
		event HTMLTableEvents2_onmouseupEventHandler onmouseup;
		event HTMLTableEvents2_onselectstartEventHandler onselectstart;
		event HTMLTableEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLTableEvents2_ondragstartEventHandler ondragstart;
		event HTMLTableEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLTableEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLTableEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLTableEvents2_onrowexitEventHandler onrowexit;
		event HTMLTableEvents2_onrowenterEventHandler onrowenter;
		event HTMLTableEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLTableEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLTableEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLTableEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLTableEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLTableEvents2_onscrollEventHandler onscroll;
		event HTMLTableEvents2_onfocusEventHandler onfocus;
		event HTMLTableEvents2_onblurEventHandler onblur;
		event HTMLTableEvents2_onresizeEventHandler onresize;
		event HTMLTableEvents2_ondragEventHandler ondrag;
		event HTMLTableEvents2_ondragendEventHandler ondragend;
		event HTMLTableEvents2_ondragenterEventHandler ondragenter;
		event HTMLTableEvents2_ondragoverEventHandler ondragover;
		event HTMLTableEvents2_ondragleaveEventHandler ondragleave;
		event HTMLTableEvents2_ondropEventHandler ondrop;
		event HTMLTableEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLTableEvents2_oncutEventHandler oncut;
		event HTMLTableEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLTableEvents2_oncopyEventHandler oncopy;
		event HTMLTableEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLTableEvents2_onpasteEventHandler onpaste;
		event HTMLTableEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLTableEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLTableEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLTableEvents2_oncellchangeEventHandler oncellchange;
		event HTMLTableEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLTableEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLTableEvents2_onpageEventHandler onpage;
		event HTMLTableEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLTableEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLTableEvents2_onactivateEventHandler onactivate;
		event HTMLTableEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLTableEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLTableEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLTableEvents2_onfocusinEventHandler onfocusin;
		event HTMLTableEvents2_onfocusoutEventHandler onfocusout;
		event HTMLTableEvents2_onmoveEventHandler onmove;
		event HTMLTableEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLTableEvents2_onmovestartEventHandler onmovestart;
		event HTMLTableEvents2_onmoveendEventHandler onmoveend;
		event HTMLTableEvents2_onresizestartEventHandler onresizestart;
		event HTMLTableEvents2_onresizeendEventHandler onresizeend;
		event HTMLTableEvents2_onmousewheelEventHandler onmousewheel;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLTableEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLTableEvents2_EventProvider : HTMLTableEvents2_Event
	{
		/// <summary>
		/// This one list holds the sinks of every event of this provider. Each sink carries a
		/// single handler, and removal picks a sink out of the list by the handler field of the
		/// event being removed.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLTableEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLTableEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLTableEvents2_EventProvider(IConnectionPointContainer source)
		{
			// typeof(HTMLTableEvents2).GUID is the value of the Guid attribute on
			// HTMLTableEvents2, so changing that attribute changes which connection point is
			// looked up on source. The two lambdas let ConnectionPointSinks read and write a
			// sink's m_dwCookie without knowing the sink type, so the cookie each advise returns
			// stays with the sink it belongs to.
			m_sinks = new ConnectionPointSinks<HTMLTableEvents2_SinkHelper>(source, typeof(HTMLTableEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// Every event below has the same shape: add advises a fresh sink that holds only the added
		/// handler, and remove looks that handler up by the sink field for the same event.
		/// </summary>
		public event HTMLTableEvents2_onhelpEventHandler onhelp
		{
			// A new sink is made on every add, so adding the same handler twice gives two sinks
			// and two advises on the connection point. The handler is then called once per sink
			// for each event until both are removed.
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onhelpDelegate = value }); }
			// The selector reads only m_onhelpDelegate, so sinks made for other events are not
			// matched by this removal even if they hold the same delegate instance.
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLTableEvents2_onclickEventHandler onclick
		{
			// As with every bool event here, each added handler sits in its own sink, so several
			// handlers of onclick are never combined into one delegate in a single sink.
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onclickDelegate = value }); }
			// The field read here must be the same field set in the add accessor above. If the two
			// name different fields, remove will not find the sink that add created.
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLTableEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLTableEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLTableEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLTableEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLTableEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLTableEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLTableEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLTableEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLTableEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLTableEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLTableEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLTableEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLTableEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLTableEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLTableEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLTableEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLTableEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLTableEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLTableEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLTableEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLTableEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLTableEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLTableEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLTableEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLTableEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLTableEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLTableEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLTableEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLTableEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLTableEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLTableEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLTableEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLTableEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLTableEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLTableEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLTableEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLTableEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLTableEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLTableEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLTableEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLTableEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLTableEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLTableEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLTableEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLTableEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLTableEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLTableEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLTableEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLTableEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLTableEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLTableEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLTableEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLTableEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLTableEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLTableEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLTableEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLTableEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLTableEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLTableEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLTableEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLTableEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLTableEvents2_SinkHelper : HTMLTableEvents2
	{
		/// <summary>
		/// This field is the only place a sink keeps the cookie of its advise. It is read and
		/// written only through the lambdas given to ConnectionPointSinks by the provider's
		/// constructor. It holds zero until a value is written there.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// The provider sets exactly one of these fields on each sink it creates and leaves the
		/// others null. Each field's delegate type fixes the signature the matching
		/// HTMLTableEvents2 member must have.
		/// </summary>
		internal HTMLTableEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLTableEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLTableEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLTableEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLTableEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLTableEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLTableEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLTableEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLTableEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLTableEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLTableEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLTableEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLTableEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLTableEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLTableEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLTableEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLTableEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLTableEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLTableEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLTableEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLTableEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLTableEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLTableEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLTableEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLTableEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLTableEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLTableEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLTableEvents2_onresizeEventHandler m_onresizeDelegate;
		internal HTMLTableEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLTableEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLTableEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLTableEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLTableEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLTableEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLTableEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLTableEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLTableEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLTableEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLTableEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLTableEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLTableEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLTableEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLTableEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLTableEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLTableEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLTableEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLTableEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLTableEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLTableEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLTableEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLTableEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLTableEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLTableEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLTableEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLTableEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLTableEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLTableEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLTableEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLTableEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLTableEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLTableEvents2_onresizeendEventHandler m_onresizeendDelegate;
		internal HTMLTableEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
	}
}
