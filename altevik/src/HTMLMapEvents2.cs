using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on an image map. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("35E68E9E-2E53-50FD-A64C-92F9394CE4EB")]
	public interface HTMLMapEvents2
	{
		/// <summary>
		/// The declared order of these members sets their slots in the COM interface. Reordering,
		/// inserting or removing one shifts every later slot. Methods that return bool hand that
		/// value back to the engine, and the void ones return nothing, so each return type must
		/// stay as declared.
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
	}

	/// <summary>
	/// Handlers of the HTMLMapEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// Like the one above, every delegate here is kept out of COM by ComVisible(false) and exists
	/// only for .NET subscribers. Each keeps the return type of the interface method of the same
	/// name, for example bool for onclick and void for onkeydown.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMapEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMapEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLMapEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLMapEvents2), typeof(HTMLMapEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLMapEvents2_Event
	{
		/// <summary>
		/// The ComEventInterface attribute ties this interface to HTMLMapEvents2 and
		/// HTMLMapEvents2_EventProvider, and the runtime routes subscriptions through that
		/// provider. Each event here therefore needs an event of the same name and delegate type in
		/// the provider.
		/// </summary>
		event HTMLMapEvents2_onhelpEventHandler onhelp;
		event HTMLMapEvents2_onclickEventHandler onclick;
		event HTMLMapEvents2_ondblclickEventHandler ondblclick;
		event HTMLMapEvents2_onkeypressEventHandler onkeypress;
		event HTMLMapEvents2_onkeydownEventHandler onkeydown;
		event HTMLMapEvents2_onkeyupEventHandler onkeyup;
		event HTMLMapEvents2_onmouseoutEventHandler onmouseout;
		event HTMLMapEvents2_onmouseoverEventHandler onmouseover;
		event HTMLMapEvents2_onmousemoveEventHandler onmousemove;
		event HTMLMapEvents2_onmousedownEventHandler onmousedown;
		event HTMLMapEvents2_onmouseupEventHandler onmouseup;
		event HTMLMapEvents2_onselectstartEventHandler onselectstart;
		event HTMLMapEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLMapEvents2_ondragstartEventHandler ondragstart;
		event HTMLMapEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLMapEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLMapEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLMapEvents2_onrowexitEventHandler onrowexit;
		event HTMLMapEvents2_onrowenterEventHandler onrowenter;
		event HTMLMapEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLMapEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLMapEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLMapEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLMapEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLMapEvents2_onscrollEventHandler onscroll;
		event HTMLMapEvents2_onfocusEventHandler onfocus;
		event HTMLMapEvents2_onblurEventHandler onblur;
		event HTMLMapEvents2_onresizeEventHandler onresize;
		event HTMLMapEvents2_ondragEventHandler ondrag;
		event HTMLMapEvents2_ondragendEventHandler ondragend;
		event HTMLMapEvents2_ondragenterEventHandler ondragenter;
		event HTMLMapEvents2_ondragoverEventHandler ondragover;
		event HTMLMapEvents2_ondragleaveEventHandler ondragleave;
		event HTMLMapEvents2_ondropEventHandler ondrop;
		event HTMLMapEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLMapEvents2_oncutEventHandler oncut;
		event HTMLMapEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLMapEvents2_oncopyEventHandler oncopy;
		event HTMLMapEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLMapEvents2_onpasteEventHandler onpaste;
		event HTMLMapEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLMapEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLMapEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLMapEvents2_oncellchangeEventHandler oncellchange;
		event HTMLMapEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLMapEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLMapEvents2_onpageEventHandler onpage;
		event HTMLMapEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLMapEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLMapEvents2_onactivateEventHandler onactivate;
		event HTMLMapEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLMapEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLMapEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLMapEvents2_onfocusinEventHandler onfocusin;
		event HTMLMapEvents2_onfocusoutEventHandler onfocusout;
		event HTMLMapEvents2_onmoveEventHandler onmove;
		event HTMLMapEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLMapEvents2_onmovestartEventHandler onmovestart;
		event HTMLMapEvents2_onmoveendEventHandler onmoveend;
		event HTMLMapEvents2_onresizestartEventHandler onresizestart;
		event HTMLMapEvents2_onresizeendEventHandler onresizeend;
		event HTMLMapEvents2_onmousewheelEventHandler onmousewheel;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLMapEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLMapEvents2_EventProvider : HTMLMapEvents2_Event
	{
		/// <summary>
		/// All sinks this provider advises go through this one set, which the constructor creates
		/// once for the source. It is readonly, so a provider never moves to a different source or
		/// connection point.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLMapEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLMapEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLMapEvents2_EventProvider(IConnectionPointContainer source)
		{
			// The connection point is looked up by typeof(HTMLMapEvents2).GUID, so the Guid
			// attribute on that interface has to stay the GUID the engine uses for these events.
			// The two lambdas give the sink set read and write access to each sink's own
			// m_dwCookie, the int that IConnectionPoint.Advise hands back and
			// IConnectionPoint.Unadvise takes.
			m_sinks = new ConnectionPointSinks<HTMLMapEvents2_SinkHelper>(source, typeof(HTMLMapEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// Each event from here on follows the same pattern: one new sink per add, and on remove a
		/// match on that event's own delegate field. A new event needs a matching field in
		/// HTMLMapEvents2_SinkHelper and must use that same field in both accessors.
		/// </summary>
		public event HTMLMapEvents2_onhelpEventHandler onhelp
		{
			// Every add builds a fresh sink that carries only this one handler and advises it on
			// its own. Each subscription therefore takes its own advise and cookie, and adding the
			// same handler twice advises two separate sinks.
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onhelpDelegate = value }); }
			// Unadvise gets this event's field selector and the handler to pick the sink to drop.
			// Sinks made by the other add accessors hold null in this field.
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLMapEvents2_onclickEventHandler onclick
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLMapEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLMapEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLMapEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLMapEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLMapEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLMapEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLMapEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLMapEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLMapEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLMapEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLMapEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLMapEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLMapEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLMapEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLMapEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLMapEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLMapEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLMapEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLMapEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLMapEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLMapEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLMapEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLMapEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLMapEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLMapEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLMapEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLMapEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLMapEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLMapEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLMapEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLMapEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLMapEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLMapEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLMapEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLMapEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLMapEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLMapEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLMapEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLMapEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLMapEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLMapEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLMapEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLMapEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLMapEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLMapEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLMapEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLMapEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLMapEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLMapEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLMapEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLMapEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLMapEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLMapEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLMapEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLMapEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLMapEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLMapEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLMapEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLMapEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLMapEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLMapEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLMapEvents2_SinkHelper : HTMLMapEvents2
	{
		/// <summary>
		/// This stays 0, the int default, until the sink set stores the advise cookie through the
		/// setter passed in the provider's constructor. Each sink keeps its own cookie, and only
		/// the provider's sink set writes it.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// These fields are internal so the provider can set them in its object initializers. A
		/// sink from the provider has only the field of the event it was added for set, and every
		/// other field stays null.
		/// </summary>
		internal HTMLMapEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLMapEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLMapEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLMapEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLMapEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLMapEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLMapEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLMapEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLMapEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLMapEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLMapEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLMapEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLMapEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLMapEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLMapEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLMapEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLMapEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLMapEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLMapEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLMapEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLMapEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLMapEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLMapEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLMapEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLMapEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLMapEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLMapEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLMapEvents2_onresizeEventHandler m_onresizeDelegate;
		internal HTMLMapEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLMapEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLMapEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLMapEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLMapEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLMapEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLMapEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLMapEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLMapEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLMapEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLMapEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLMapEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLMapEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLMapEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLMapEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLMapEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLMapEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLMapEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLMapEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLMapEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLMapEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLMapEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLMapEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLMapEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLMapEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLMapEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLMapEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLMapEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLMapEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLMapEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLMapEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLMapEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLMapEvents2_onresizeendEventHandler m_onresizeendDelegate;
		internal HTMLMapEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
	}
}
