using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on a script element. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("446F63F5-73D1-5BDF-A567-A31AB19EA571")]
	public interface HTMLScriptEvents2
	{
		/// <summary>
		/// Members are laid out in declaration order, and each one's place is the slot the HTML
		/// engine calls into. Moving, inserting or removing a member shifts every later slot. Each
		/// member's return type, bool or void, must match the delegate of the same name below and
		/// the sink's implementation of it.
		/// </summary>
		bool onhelp(IHTMLEventObj pEvtObj);
		bool onclick(IHTMLEventObj pEvtObj);
		bool ondblclick(IHTMLEventObj pEvtObj);
		bool onkeypress(IHTMLEventObj pEvtObj);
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
		/// This is the last member, so adding one after it leaves every earlier slot where it is.
		/// </summary>
		void onerror(IHTMLEventObj pEvtObj);
	}

	/// <summary>
	/// Handlers of the HTMLScriptEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// This delegate, like every delegate here, is hidden from COM. The delegates are only the
	/// .NET-side signatures of the interface members, and each one returns bool or void exactly as
	/// its member does.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLScriptEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLScriptEvents2_onerrorEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLScriptEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLScriptEvents2), typeof(HTMLScriptEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLScriptEvents2_Event
	{
		/// <summary>
		/// Each event here must match an HTMLScriptEvents2 member by name and use that member's
		/// delegate. The attribute above pairs this interface with HTMLScriptEvents2 as its source
		/// and with HTMLScriptEvents2_EventProvider as the class that implements these events.
		/// </summary>
		event HTMLScriptEvents2_onhelpEventHandler onhelp;
		event HTMLScriptEvents2_onclickEventHandler onclick;
		event HTMLScriptEvents2_ondblclickEventHandler ondblclick;
		event HTMLScriptEvents2_onkeypressEventHandler onkeypress;
		event HTMLScriptEvents2_onkeydownEventHandler onkeydown;
		event HTMLScriptEvents2_onkeyupEventHandler onkeyup;
		event HTMLScriptEvents2_onmouseoutEventHandler onmouseout;
		event HTMLScriptEvents2_onmouseoverEventHandler onmouseover;
		event HTMLScriptEvents2_onmousemoveEventHandler onmousemove;
		event HTMLScriptEvents2_onmousedownEventHandler onmousedown;
		event HTMLScriptEvents2_onmouseupEventHandler onmouseup;
		event HTMLScriptEvents2_onselectstartEventHandler onselectstart;
		event HTMLScriptEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLScriptEvents2_ondragstartEventHandler ondragstart;
		event HTMLScriptEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLScriptEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLScriptEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLScriptEvents2_onrowexitEventHandler onrowexit;
		event HTMLScriptEvents2_onrowenterEventHandler onrowenter;
		event HTMLScriptEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLScriptEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLScriptEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLScriptEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLScriptEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLScriptEvents2_onscrollEventHandler onscroll;
		event HTMLScriptEvents2_onfocusEventHandler onfocus;
		event HTMLScriptEvents2_onblurEventHandler onblur;
		event HTMLScriptEvents2_onresizeEventHandler onresize;
		event HTMLScriptEvents2_ondragEventHandler ondrag;
		event HTMLScriptEvents2_ondragendEventHandler ondragend;
		event HTMLScriptEvents2_ondragenterEventHandler ondragenter;
		event HTMLScriptEvents2_ondragoverEventHandler ondragover;
		event HTMLScriptEvents2_ondragleaveEventHandler ondragleave;
		event HTMLScriptEvents2_ondropEventHandler ondrop;
		event HTMLScriptEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLScriptEvents2_oncutEventHandler oncut;
		event HTMLScriptEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLScriptEvents2_oncopyEventHandler oncopy;
		event HTMLScriptEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLScriptEvents2_onpasteEventHandler onpaste;
		event HTMLScriptEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLScriptEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLScriptEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLScriptEvents2_oncellchangeEventHandler oncellchange;
		event HTMLScriptEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLScriptEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLScriptEvents2_onpageEventHandler onpage;
		event HTMLScriptEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLScriptEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLScriptEvents2_onactivateEventHandler onactivate;
		event HTMLScriptEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLScriptEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLScriptEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLScriptEvents2_onfocusinEventHandler onfocusin;
		event HTMLScriptEvents2_onfocusoutEventHandler onfocusout;
		event HTMLScriptEvents2_onmoveEventHandler onmove;
		event HTMLScriptEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLScriptEvents2_onmovestartEventHandler onmovestart;
		event HTMLScriptEvents2_onmoveendEventHandler onmoveend;
		event HTMLScriptEvents2_onresizestartEventHandler onresizestart;
		event HTMLScriptEvents2_onresizeendEventHandler onresizeend;
		event HTMLScriptEvents2_onmousewheelEventHandler onmousewheel;
		event HTMLScriptEvents2_onerrorEventHandler onerror;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLScriptEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLScriptEvents2_EventProvider : HTMLScriptEvents2_Event
	{
		/// <summary>
		/// These are the sinks this provider has advised, one per added handler. All of them go to
		/// the single connection point chosen in the constructor.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLScriptEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLScriptEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLScriptEvents2_EventProvider(IConnectionPointContainer source)
		{
			// typeof(HTMLScriptEvents2).GUID is read from the Guid attribute on that interface, so
			// that attribute alone decides which connection point every sink of this provider is
			// advised on. A sink keeps its cookie only in m_dwCookie, and these two lambdas are
			// the helper's only way to write it and read it back. IConnectionPoint.Unadvise needs
			// that cookie exactly as Advise returned it.
			m_sinks = new ConnectionPointSinks<HTMLScriptEvents2_SinkHelper>(source, typeof(HTMLScriptEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// Every event below follows this same add/remove pair. Only the delegate type and the sink
		/// field that holds the handler differ.
		/// </summary>
		public event HTMLScriptEvents2_onhelpEventHandler onhelp
		{
			// Each add builds a separate sink with only this one field set. Adding the same
			// handler twice therefore gives two sinks that each hold it, and handlers for two
			// different events never share a sink. A null value is not filtered out here; it is
			// advised as a sink whose delegate fields are all null.
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onhelpDelegate = value }); }
			// The selector must read the same field that the add above sets. On the sinks this
			// event created, every other field is null, so a selector for another event's field
			// would read null there, not the handler.
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLScriptEvents2_onclickEventHandler onclick
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLScriptEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLScriptEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLScriptEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLScriptEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLScriptEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLScriptEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLScriptEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLScriptEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLScriptEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLScriptEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLScriptEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLScriptEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLScriptEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLScriptEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLScriptEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLScriptEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLScriptEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLScriptEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLScriptEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLScriptEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLScriptEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLScriptEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLScriptEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLScriptEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLScriptEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLScriptEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLScriptEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLScriptEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLScriptEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLScriptEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLScriptEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLScriptEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLScriptEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLScriptEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLScriptEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLScriptEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLScriptEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLScriptEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLScriptEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLScriptEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLScriptEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLScriptEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLScriptEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLScriptEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLScriptEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLScriptEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLScriptEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLScriptEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLScriptEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLScriptEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLScriptEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLScriptEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLScriptEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLScriptEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLScriptEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLScriptEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLScriptEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLScriptEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLScriptEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLScriptEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}

		public event HTMLScriptEvents2_onerrorEventHandler onerror
		{
			add { m_sinks.Advise(new HTMLScriptEvents2_SinkHelper { m_onerrorDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLScriptEvents2_SinkHelper : HTMLScriptEvents2
	{
		/// <summary>
		/// Holds the cookie from advising this sink, stored through the provider's setter lambda.
		/// It is 0 until that happens, so a sink that was never advised carries no cookie to
		/// unadvise with.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// Every sink the provider builds sets exactly one of these fields, the one for the event
		/// it was added through; the rest stay null. They are internal so that the provider's
		/// initializers and Unadvise selectors can reach them.
		/// </summary>
		internal HTMLScriptEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLScriptEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLScriptEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLScriptEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLScriptEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLScriptEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLScriptEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLScriptEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLScriptEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLScriptEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLScriptEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLScriptEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLScriptEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLScriptEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLScriptEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLScriptEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLScriptEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLScriptEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLScriptEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLScriptEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLScriptEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLScriptEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLScriptEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLScriptEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLScriptEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLScriptEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLScriptEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLScriptEvents2_onresizeEventHandler m_onresizeDelegate;
		internal HTMLScriptEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLScriptEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLScriptEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLScriptEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLScriptEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLScriptEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLScriptEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLScriptEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLScriptEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLScriptEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLScriptEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLScriptEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLScriptEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLScriptEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLScriptEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLScriptEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLScriptEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLScriptEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLScriptEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLScriptEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLScriptEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLScriptEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLScriptEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLScriptEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLScriptEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLScriptEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLScriptEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLScriptEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLScriptEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLScriptEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLScriptEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLScriptEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLScriptEvents2_onresizeendEventHandler m_onresizeendDelegate;
		internal HTMLScriptEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
		internal HTMLScriptEvents2_onerrorEventHandler m_onerrorDelegate;
	}
}
