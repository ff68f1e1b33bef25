using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on a document. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("953CE290-1598-5257-A0FB-5FD500CB88C3")]
	public interface HTMLDocumentEvents2
	{
		/// <summary>
		/// Members that return bool hand a result for the event back to the engine, and their
		/// delegates below return bool as well. The void members give nothing back. A signature
		/// changed here has to change in its delegate, its event in HTMLDocumentEvents2_Event and
		/// in the provider, and its field in HTMLDocumentEvents2_SinkHelper.
		/// </summary>
		bool onhelp(IHTMLEventObj pEvtObj);
		bool onclick(IHTMLEventObj pEvtObj);
		bool ondblclick(IHTMLEventObj pEvtObj);
		void onkeydown(IHTMLEventObj pEvtObj);
		void onkeyup(IHTMLEventObj pEvtObj);
		bool onkeypress(IHTMLEventObj pEvtObj);
		void onmousedown(IHTMLEventObj pEvtObj);
		void onmousemove(IHTMLEventObj pEvtObj);
		void onmouseup(IHTMLEventObj pEvtObj);
		void onmouseout(IHTMLEventObj pEvtObj);
		void onmouseover(IHTMLEventObj pEvtObj);
		void onreadystatechange(IHTMLEventObj pEvtObj);
		bool onbeforeupdate(IHTMLEventObj pEvtObj);
		void onafterupdate(IHTMLEventObj pEvtObj);
		bool onrowexit(IHTMLEventObj pEvtObj);
		void onrowenter(IHTMLEventObj pEvtObj);
		bool ondragstart(IHTMLEventObj pEvtObj);
		bool onselectstart(IHTMLEventObj pEvtObj);
		bool onerrorupdate(IHTMLEventObj pEvtObj);
		bool oncontextmenu(IHTMLEventObj pEvtObj);
		bool onstop(IHTMLEventObj pEvtObj);
		void onrowsdelete(IHTMLEventObj pEvtObj);
		void onrowsinserted(IHTMLEventObj pEvtObj);
		void oncellchange(IHTMLEventObj pEvtObj);
		void onpropertychange(IHTMLEventObj pEvtObj);
		void ondatasetchanged(IHTMLEventObj pEvtObj);
		void ondataavailable(IHTMLEventObj pEvtObj);
		void ondatasetcomplete(IHTMLEventObj pEvtObj);
		void onbeforeeditfocus(IHTMLEventObj pEvtObj);
		void onselectionchange(IHTMLEventObj pEvtObj);
		bool oncontrolselect(IHTMLEventObj pEvtObj);
		bool onmousewheel(IHTMLEventObj pEvtObj);
		void onfocusin(IHTMLEventObj pEvtObj);
		void onfocusout(IHTMLEventObj pEvtObj);
		void onactivate(IHTMLEventObj pEvtObj);
		void ondeactivate(IHTMLEventObj pEvtObj);
		bool onbeforeactivate(IHTMLEventObj pEvtObj);
		bool onbeforedeactivate(IHTMLEventObj pEvtObj);
	}

	/// <summary>
	/// Handlers of the HTMLDocumentEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// Like the one above, each delegate carries ComVisible(false), so the delegate types are not
	/// exposed to COM. They are used on the .NET side only, as the event types and the sink's field
	/// types.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_onstopEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onbeforeeditfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onselectionchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLDocumentEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLDocumentEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLDocumentEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLDocumentEvents2), typeof(HTMLDocumentEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLDocumentEvents2_Event
	{
		/// <summary>
		/// ComEventInterface ties this interface to HTMLDocumentEvents2 and to
		/// HTMLDocumentEvents2_EventProvider. Adding or removing one of these events on a COM
		/// object cast to this interface is then handled by that provider. Each event's name and
		/// delegate type must stay equal to the provider's, which implements this interface.
		/// </summary>
		event HTMLDocumentEvents2_onhelpEventHandler onhelp;
		event HTMLDocumentEvents2_onclickEventHandler onclick;
		event HTMLDocumentEvents2_ondblclickEventHandler ondblclick;
		event HTMLDocumentEvents2_onkeydownEventHandler onkeydown;
		event HTMLDocumentEvents2_onkeyupEventHandler onkeyup;
		event HTMLDocumentEvents2_onkeypressEventHandler onkeypress;
		event HTMLDocumentEvents2_onmousedownEventHandler onmousedown;
		event HTMLDocumentEvents2_onmousemoveEventHandler onmousemove;
		event HTMLDocumentEvents2_onmouseupEventHandler onmouseup;
		event HTMLDocumentEvents2_onmouseoutEventHandler onmouseout;
		event HTMLDocumentEvents2_onmouseoverEventHandler onmouseover;
		event HTMLDocumentEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLDocumentEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLDocumentEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLDocumentEvents2_onrowexitEventHandler onrowexit;
		event HTMLDocumentEvents2_onrowenterEventHandler onrowenter;
		event HTMLDocumentEvents2_ondragstartEventHandler ondragstart;
		event HTMLDocumentEvents2_onselectstartEventHandler onselectstart;
		event HTMLDocumentEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLDocumentEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLDocumentEvents2_onstopEventHandler onstop;
		event HTMLDocumentEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLDocumentEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLDocumentEvents2_oncellchangeEventHandler oncellchange;
		event HTMLDocumentEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLDocumentEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLDocumentEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLDocumentEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLDocumentEvents2_onbeforeeditfocusEventHandler onbeforeeditfocus;
		event HTMLDocumentEvents2_onselectionchangeEventHandler onselectionchange;
		event HTMLDocumentEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLDocumentEvents2_onmousewheelEventHandler onmousewheel;
		event HTMLDocumentEvents2_onfocusinEventHandler onfocusin;
		event HTMLDocumentEvents2_onfocusoutEventHandler onfocusout;
		event HTMLDocumentEvents2_onactivateEventHandler onactivate;
		event HTMLDocumentEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLDocumentEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLDocumentEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLDocumentEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLDocumentEvents2_EventProvider : HTMLDocumentEvents2_Event
	{
		/// <summary>
		/// Holds every sink advised through the connection point found in the constructor. All
		/// events of this provider add to and remove from this one collection, each picking out its
		/// own field in the sink.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLDocumentEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLDocumentEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLDocumentEvents2_EventProvider(IConnectionPointContainer source)
		{
			// typeof(HTMLDocumentEvents2).GUID is read from the Guid attribute on that interface,
			// so changing the attribute changes which connection point is looked up on the source.
			// Both lambdas must use m_dwCookie. The collection stores the cookie from each advise
			// on the sink itself and reads it back to unadvise that sink; any other field would
			// give unadvise a different cookie than the one advise returned.
			m_sinks = new ConnectionPointSinks<HTMLDocumentEvents2_SinkHelper>(source, typeof(HTMLDocumentEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		public event HTMLDocumentEvents2_onhelpEventHandler onhelp
		{
			// Every add builds a new sink with only this event's field set, and advises it
			// separately with its own cookie. Adding the same handler twice therefore advises two
			// sinks, and value is not checked for null before the sink is advised.
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onhelpDelegate = value }); }
			// Unadvise gets this event's field and the handler to look for. The selector must read
			// the same field the add above sets, or a sink advised by that add cannot be found by
			// its handler.
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLDocumentEvents2_onclickEventHandler onclick
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLDocumentEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLDocumentEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLDocumentEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLDocumentEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLDocumentEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLDocumentEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLDocumentEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLDocumentEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLDocumentEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLDocumentEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLDocumentEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLDocumentEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLDocumentEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLDocumentEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLDocumentEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLDocumentEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLDocumentEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLDocumentEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLDocumentEvents2_onstopEventHandler onstop
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onstopDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onstopDelegate, value); }
		}

		public event HTMLDocumentEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLDocumentEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLDocumentEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLDocumentEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLDocumentEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLDocumentEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLDocumentEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLDocumentEvents2_onbeforeeditfocusEventHandler onbeforeeditfocus
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onbeforeeditfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeeditfocusDelegate, value); }
		}

		public event HTMLDocumentEvents2_onselectionchangeEventHandler onselectionchange
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onselectionchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectionchangeDelegate, value); }
		}

		public event HTMLDocumentEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLDocumentEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}

		public event HTMLDocumentEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLDocumentEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLDocumentEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLDocumentEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLDocumentEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLDocumentEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLDocumentEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLDocumentEvents2_SinkHelper : HTMLDocumentEvents2
	{
		/// <summary>
		/// This is written through the cookie setter that the provider passes to
		/// ConnectionPointSinks once the sink is advised, and read back when it is unadvised. Until
		/// the sink is advised it holds the int default of 0.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// The provider sets only one of these fields per sink, the one for the event whose add
		/// created it; all others stay null. The field a remove selects must be the one its add
		/// set.
		/// </summary>
		internal HTMLDocumentEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLDocumentEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLDocumentEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLDocumentEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLDocumentEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLDocumentEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLDocumentEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLDocumentEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLDocumentEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLDocumentEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLDocumentEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLDocumentEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLDocumentEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLDocumentEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLDocumentEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLDocumentEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLDocumentEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLDocumentEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLDocumentEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLDocumentEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLDocumentEvents2_onstopEventHandler m_onstopDelegate;
		internal HTMLDocumentEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLDocumentEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLDocumentEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLDocumentEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLDocumentEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLDocumentEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLDocumentEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLDocumentEvents2_onbeforeeditfocusEventHandler m_onbeforeeditfocusDelegate;
		internal HTMLDocumentEvents2_onselectionchangeEventHandler m_onselectionchangeDelegate;
		internal HTMLDocumentEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLDocumentEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
		internal HTMLDocumentEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLDocumentEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLDocumentEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLDocumentEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLDocumentEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLDocumentEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
	}
}
