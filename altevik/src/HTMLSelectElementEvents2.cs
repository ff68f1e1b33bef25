using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on a select element. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("634D8EA3-DE90-5A1F-B7CA-4C9ADDA59EB7")]
	public interface HTMLSelectElementEvents2
	{
		/// <summary>
		/// Members that return bool give the handler a value to hand back for the event; the void
		/// members give none. The matching delegate below must keep the same return type and the
		/// same single IHTMLEventObj parameter as its member here.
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
		/// Each member here has four counterparts, all named after it: a delegate, an event in
		/// HTMLSelectElementEvents2_Event, an accessor in the provider and a handler field in the
		/// sink helper. Adding, removing or renaming an event means changing all five places
		/// together.
		/// </summary>
		void onchange(IHTMLEventObj pEvtObj);
	}

	/// <summary>
	/// Handlers of the HTMLSelectElementEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// Like the one above, each of these delegates is hidden from COM. The engine only sees the
	/// source interface, and the delegates exist for .NET code that subscribes through the events.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLSelectElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLSelectElementEvents2_onchangeEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLSelectElementEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLSelectElementEvents2), typeof(HTMLSelectElementEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLSelectElementEvents2_Event
	{
		/// <summary>
		/// The ComEventInterface attribute pairs this interface with the source interface and with
		/// the provider, which implements it. An event whose name or delegate type disagrees with
		/// the provider's accessor will not compile. Each event's delegate must match the return
		/// type of the same-named member of the source interface.
		/// </summary>
		event HTMLSelectElementEvents2_onhelpEventHandler onhelp;
		event HTMLSelectElementEvents2_onclickEventHandler onclick;
		event HTMLSelectElementEvents2_ondblclickEventHandler ondblclick;
		event HTMLSelectElementEvents2_onkeypressEventHandler onkeypress;
		event HTMLSelectElementEvents2_onkeydownEventHandler onkeydown;
		event HTMLSelectElementEvents2_onkeyupEventHandler onkeyup;
		event HTMLSelectElementEvents2_onmouseoutEventHandler onmouseout;
		event HTMLSelectElementEvents2_onmouseoverEventHandler onmouseover;
		event HTMLSelectElementEvents2_onmousemoveEventHandler onmousemove;
		event HTMLSelectElementEvents2_onmousedownEventHandler onmousedown;
		event HTMLSelectElementEvents2_onmouseupEventHandler onmouseup;
		event HTMLSelectElementEvents2_onselectstartEventHandler onselectstart;
		event HTMLSelectElementEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLSelectElementEvents2_ondragstartEventHandler ondragstart;
		event HTMLSelectElementEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLSelectElementEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLSelectElementEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLSelectElementEvents2_onrowexitEventHandler onrowexit;
		event HTMLSelectElementEvents2_onrowenterEventHandler onrowenter;
		event HTMLSelectElementEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLSelectElementEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLSelectElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLSelectElementEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLSelectElementEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLSelectElementEvents2_onscrollEventHandler onscroll;
		event HTMLSelectElementEvents2_onfocusEventHandler onfocus;
		event HTMLSelectElementEvents2_onblurEventHandler onblur;
		event HTMLSelectElementEvents2_onresizeEventHandler onresize;
		event HTMLSelectElementEvents2_ondragEventHandler ondrag;
		event HTMLSelectElementEvents2_ondragendEventHandler ondragend;
		event HTMLSelectElementEvents2_ondragenterEventHandler ondragenter;
		event HTMLSelectElementEvents2_ondragoverEventHandler ondragover;
		event HTMLSelectElementEvents2_ondragleaveEventHandler ondragleave;
		event HTMLSelectElementEvents2_ondropEventHandler ondrop;
		event HTMLSelectElementEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLSelectElementEvents2_oncutEventHandler oncut;
		event HTMLSelectElementEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLSelectElementEvents2_oncopyEventHandler oncopy;
		event HTMLSelectElementEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLSelectElementEvents2_onpasteEventHandler onpaste;
		event HTMLSelectElementEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLSelectElementEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLSelectElementEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLSelectElementEvents2_oncellchangeEventHandler oncellchange;
		event HTMLSelectElementEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLSelectElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLSelectElementEvents2_onpageEventHandler onpage;
		event HTMLSelectElementEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLSelectElementEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLSelectElementEvents2_onactivateEventHandler onactivate;
		event HTMLSelectElementEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLSelectElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLSelectElementEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLSelectElementEvents2_onfocusinEventHandler onfocusin;
		event HTMLSelectElementEvents2_onfocusoutEventHandler onfocusout;
		event HTMLSelectElementEvents2_onmoveEventHandler onmove;
		event HTMLSelectElementEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLSelectElementEvents2_onmovestartEventHandler onmovestart;
		event HTMLSelectElementEvents2_onmoveendEventHandler onmoveend;
		event HTMLSelectElementEvents2_onresizestartEventHandler onresizestart;
		event HTMLSelectElementEvents2_onresizeendEventHandler onresizeend;
		event HTMLSelectElementEvents2_onmousewheelEventHandler onmousewheel;
		event HTMLSelectElementEvents2_onchangeEventHandler onchange;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLSelectElementEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLSelectElementEvents2_EventProvider : HTMLSelectElementEvents2_Event
	{
		/// <summary>
		/// One list holds the sinks for every event of this source, and each of them is advised on
		/// the same connection point. It is set once in the constructor and never replaced.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLSelectElementEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLSelectElementEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLSelectElementEvents2_EventProvider(IConnectionPointContainer source)
		{
			// The connection point is looked up by the GUID on HTMLSelectElementEvents2, so that
			// attribute must stay the engine's identifier for this event set. A different GUID
			// would look up a different connection point, or none. The two lambdas are the only
			// way the generic sink list reaches a sink's cookie. It stores the advise cookie in
			// m_dwCookie through the setter and reads it back through the getter when it detaches
			// that sink.
			m_sinks = new ConnectionPointSinks<HTMLSelectElementEvents2_SinkHelper>(source, typeof(HTMLSelectElementEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// Every accessor below repeats this pattern and differs only in its event's field. The
		/// provider keeps no delegate of its own, so the set of subscribers is exactly the set of
		/// advised sinks held in m_sinks.
		/// </summary>
		public event HTMLSelectElementEvents2_onhelpEventHandler onhelp
		{
			// Each add builds a fresh sink that holds only this one handler, so every subscription
			// is its own advise with its own cookie. For example, three handlers added to onhelp
			// make three sinks on the same connection point, not one sink with three handlers.
			// Adding the same handler twice makes two sinks that each hold it. The other handler
			// fields of the new sink stay null.
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onhelpDelegate = value }); }
			// The selector tells the sink list which field to compare with the handler being
			// removed. Only sinks created by the onhelp add have this field set. A handler that
			// was added through another event is therefore not matched here, even if it is the
			// same delegate instance.
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onclickEventHandler onclick
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLSelectElementEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLSelectElementEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLSelectElementEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLSelectElementEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLSelectElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLSelectElementEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLSelectElementEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLSelectElementEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLSelectElementEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLSelectElementEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLSelectElementEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLSelectElementEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLSelectElementEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLSelectElementEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLSelectElementEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLSelectElementEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLSelectElementEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}

		public event HTMLSelectElementEvents2_onchangeEventHandler onchange
		{
			add { m_sinks.Advise(new HTMLSelectElementEvents2_SinkHelper { m_onchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onchangeDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLSelectElementEvents2_SinkHelper
	{
		/// <summary>
		/// The provider's constructor supplies a setter lambda, which writes this field when the
		/// sink is advised. Its getter lambda reads the field back to unadvise the sink. A
		/// connection point detaches a sink only by the cookie it handed out on advise, so this
		/// value must not change while the sink is advised.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// The provider assigns exactly one of these fields on each sink it creates and leaves the
		/// rest null, so a sink answers for one event only. The fields are internal so that the
		/// provider can fill them in an object initializer.
		/// </summary>
		internal HTMLSelectElementEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLSelectElementEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLSelectElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLSelectElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLSelectElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLSelectElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLSelectElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLSelectElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLSelectElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLSelectElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLSelectElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLSelectElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLSelectElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLSelectElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLSelectElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLSelectElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLSelectElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLSelectElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLSelectElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLSelectElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLSelectElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLSelectElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLSelectElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLSelectElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLSelectElementEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLSelectElementEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLSelectElementEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLSelectElementEvents2_onresizeEventHandler m_onresizeDelegate;
		internal HTMLSelectElementEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLSelectElementEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLSelectElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLSelectElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLSelectElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLSelectElementEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLSelectElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLSelectElementEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLSelectElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLSelectElementEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLSelectElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLSelectElementEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLSelectElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLSelectElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLSelectElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLSelectElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLSelectElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLSelectElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLSelectElementEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLSelectElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLSelectElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLSelectElementEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLSelectElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLSelectElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLSelectElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLSelectElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLSelectElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLSelectElementEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLSelectElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLSelectElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLSelectElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLSelectElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLSelectElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
		internal HTMLSelectElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
		internal HTMLSelectElementEvents2_onchangeEventHandler m_onchangeDelegate;
	}
}
