using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on an image-map area. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("7D985E3C-5026-55F0-92E3-05084472F6A5")]
	public interface HTMLAreaEvents2
	{
		/// <summary>
		/// The return type of each member here is repeated by its delegate, its event and its sink
		/// field below. The sink class implements this interface, and the provider assigns
		/// delegates by those types, so a return type changed here must be changed in all four
		/// places together. The bool members are the events whose handler gives a result back; the
		/// void members have none.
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
		/// <summary>
		/// This is the last member. A new event added to the interface also needs a delegate, an
		/// event in HTMLAreaEvents2_Event, an add and remove pair in the provider and a field in
		/// the sink, all under the same name.
		/// </summary>
		bool onmousewheel(IHTMLEventObj pEvtObj);
	}

	/// <summary>
	/// Handlers of the HTMLAreaEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// ComVisible(false) keeps these delegate types out of what is exposed to COM. They are used
	/// only by the .NET event interface, the provider and the sink fields, and each keeps the
	/// parameter and return type of its same-named member of HTMLAreaEvents2.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAreaEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAreaEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLAreaEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLAreaEvents2), typeof(HTMLAreaEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLAreaEvents2_Event
	{
		/// <summary>
		/// The attribute above pairs HTMLAreaEvents2 as the source interface with
		/// HTMLAreaEvents2_EventProvider as the type implementing these events. The provider
		/// implements this interface, so every event added or renamed here needs a matching add and
		/// remove pair there, with the same delegate type.
		/// </summary>
		event HTMLAreaEvents2_onhelpEventHandler onhelp;
		event HTMLAreaEvents2_onclickEventHandler onclick;
		event HTMLAreaEvents2_ondblclickEventHandler ondblclick;
		event HTMLAreaEvents2_onkeypressEventHandler onkeypress;
		event HTMLAreaEvents2_onkeydownEventHandler onkeydown;
		event HTMLAreaEvents2_onkeyupEventHandler onkeyup;
		event HTMLAreaEvents2_onmouseoutEventHandler onmouseout;
		event HTMLAreaEvents2_onmouseoverEventHandler onmouseover;
		event HTMLAreaEvents2_onmousemoveEventHandler onmousemove;
		event HTMLAreaEvents2_onmousedownEventHandler onmousedown;
		event HTMLAreaEvents2_onmouseupEventHandler onmouseup;
		event HTMLAreaEvents2_onselectstartEventHandler onselectstart;
		event HTMLAreaEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLAreaEvents2_ondragstartEventHandler ondragstart;
		event HTMLAreaEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLAreaEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLAreaEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLAreaEvents2_onrowexitEventHandler onrowexit;
		event HTMLAreaEvents2_onrowenterEventHandler onrowenter;
		event HTMLAreaEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLAreaEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLAreaEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLAreaEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLAreaEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLAreaEvents2_onscrollEventHandler onscroll;
		event HTMLAreaEvents2_onfocusEventHandler onfocus;
		event HTMLAreaEvents2_onblurEventHandler onblur;
		event HTMLAreaEvents2_onresizeEventHandler onresize;
		event HTMLAreaEvents2_ondragEventHandler ondrag;
		event HTMLAreaEvents2_ondragendEventHandler ondragend;
		event HTMLAreaEvents2_ondragenterEventHandler ondragenter;
		event HTMLAreaEvents2_ondragoverEventHandler ondragover;
		event HTMLAreaEvents2_ondragleaveEventHandler ondragleave;
		event HTMLAreaEvents2_ondropEventHandler ondrop;
		event HTMLAreaEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLAreaEvents2_oncutEventHandler oncut;
		event HTMLAreaEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLAreaEvents2_oncopyEventHandler oncopy;
		event HTMLAreaEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLAreaEvents2_onpasteEventHandler onpaste;
		event HTMLAreaEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLAreaEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLAreaEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLAreaEvents2_oncellchangeEventHandler oncellchange;
		event HTMLAreaEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLAreaEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLAreaEvents2_onpageEventHandler onpage;
		event HTMLAreaEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLAreaEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLAreaEvents2_onactivateEventHandler onactivate;
		event HTMLAreaEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLAreaEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLAreaEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLAreaEvents2_onfocusinEventHandler onfocusin;
		event HTMLAreaEvents2_onfocusoutEventHandler onfocusout;
		event HTMLAreaEvents2_onmoveEventHandler onmove;
		event HTMLAreaEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLAreaEvents2_onmovestartEventHandler onmovestart;
		event HTMLAreaEvents2_onmoveendEventHandler onmoveend;
		event HTMLAreaEvents2_onresizestartEventHandler onresizestart;
		event HTMLAreaEvents2_onresizeendEventHandler onresizeend;
		event HTMLAreaEvents2_onmousewheelEventHandler onmousewheel;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLAreaEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLAreaEvents2_EventProvider : HTMLAreaEvents2_Event
	{
		/// <summary>
		/// Holds the sinks advised through this provider, one per added handler. It is readonly, so
		/// a provider stays bound to the one source given to its constructor for its whole
		/// lifetime.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLAreaEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLAreaEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLAreaEvents2_EventProvider(IConnectionPointContainer source)
		{
			// These two lambdas are the only code that reads or writes a sink's m_dwCookie. They
			// let ConnectionPointSinks keep each sink paired with its own advise cookie without
			// knowing the sink type. The GUID comes from the Guid attribute on HTMLAreaEvents2, so
			// that attribute alone decides which connection point of the source is used.
			m_sinks = new ConnectionPointSinks<HTMLAreaEvents2_SinkHelper>(source, typeof(HTMLAreaEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// Every event below repeats this add and remove pair, differing only in delegate type and
		/// sink field. When adding or editing one, the field set in add and the field selected in
		/// remove must be the same. Otherwise removal looks in a field that add never set, and the
		/// handler's sink stays advised.
		/// </summary>
		public event HTMLAreaEvents2_onhelpEventHandler onhelp
		{
			// Every add builds a fresh sink with only this one handler set and every other handler
			// field left null, so each added handler gets its own advise. Adding the same handler
			// twice advises two separate sinks. A null value is not filtered here; it is stored in
			// the new sink and passed to Advise as is.
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onhelpDelegate = value }); }
			// Unadvise gets this event's sink field as the selector together with the handler, so
			// the search is per event. A handler added through onhelp can be found only through
			// onhelp, because on the sink built for it every other field is null.
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLAreaEvents2_onclickEventHandler onclick
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLAreaEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLAreaEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLAreaEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLAreaEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLAreaEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLAreaEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLAreaEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLAreaEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLAreaEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLAreaEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLAreaEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLAreaEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLAreaEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLAreaEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLAreaEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLAreaEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLAreaEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLAreaEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLAreaEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLAreaEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLAreaEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLAreaEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLAreaEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLAreaEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLAreaEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLAreaEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLAreaEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLAreaEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLAreaEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLAreaEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLAreaEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLAreaEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLAreaEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLAreaEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLAreaEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLAreaEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLAreaEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLAreaEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLAreaEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLAreaEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLAreaEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLAreaEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLAreaEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLAreaEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLAreaEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLAreaEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLAreaEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLAreaEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLAreaEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLAreaEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLAreaEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLAreaEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLAreaEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLAreaEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLAreaEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLAreaEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLAreaEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLAreaEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLAreaEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLAreaEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLAreaEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLAreaEvents2_SinkHelper : HTMLAreaEvents2
	{
		/// <summary>
		/// Written and read only through the two lambdas the provider hands to
		/// ConnectionPointSinks. It is internal so those lambdas, declared outside this class, can
		/// reach it. Nothing in this class sets it itself.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// These fields are internal so the provider's object initializers can set them. The
		/// provider sets exactly one of them on each sink it creates, so on any sink all handler
		/// fields but one are null. The field type of each must stay the delegate type of the
		/// same-named event.
		/// </summary>
		internal HTMLAreaEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLAreaEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLAreaEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLAreaEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLAreaEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLAreaEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLAreaEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLAreaEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLAreaEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLAreaEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLAreaEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLAreaEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLAreaEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLAreaEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLAreaEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLAreaEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLAreaEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLAreaEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLAreaEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLAreaEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLAreaEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLAreaEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLAreaEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLAreaEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLAreaEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLAreaEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLAreaEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLAreaEvents2_onresizeEventHandler m_onresizeDelegate;
		internal HTMLAreaEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLAreaEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLAreaEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLAreaEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLAreaEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLAreaEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLAreaEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLAreaEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLAreaEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLAreaEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLAreaEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLAreaEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLAreaEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLAreaEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLAreaEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLAreaEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLAreaEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLAreaEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLAreaEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLAreaEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLAreaEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLAreaEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLAreaEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLAreaEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLAreaEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLAreaEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLAreaEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLAreaEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLAreaEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLAreaEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLAreaEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLAreaEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLAreaEvents2_onresizeendEventHandler m_onresizeendDelegate;
		internal HTMLAreaEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
	}
}
