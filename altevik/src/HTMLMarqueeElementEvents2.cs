using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on a marquee. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("AC1621C1-F160-56DC-8ADD-056291CDC84F")]
	public interface HTMLMarqueeElementEvents2
	{
		/// <summary>
		/// Each member maps to a COM slot in declaration order, so inserting, removing or
		/// reordering one changes the layout a COM caller sees.
		/// </summary>
		void onselect(IHTMLEventObj pEvtObj);
		void onbounce(IHTMLEventObj pEvtObj);
		void onfinish(IHTMLEventObj pEvtObj);
		void onstart(IHTMLEventObj pEvtObj);
		/// <summary>
		/// onhelp is the first member with a bool result, and the COM caller receives whatever
		/// value it returns. Its delegate and its event further down must keep this same signature.
		/// The provider builds its sink from the matching delegate, so a mismatch stops that
		/// assignment from compiling.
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
		void onchange(IHTMLEventObj pEvtObj);
	}

	/// <summary>
	/// Handlers of the HTMLMarqueeElementEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onbounceEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onfinishEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onstartEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// Returns bool to match onhelp in HTMLMarqueeElementEvents2. When a return type changes,
	/// change it here, in the event interface and in the interface method together.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLMarqueeElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLMarqueeElementEvents2_onchangeEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLMarqueeElementEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLMarqueeElementEvents2), typeof(HTMLMarqueeElementEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLMarqueeElementEvents2_Event
	{
		/// <summary>
		/// Each event name and delegate type must match the event that
		/// HTMLMarqueeElementEvents2_EventProvider implements. Through the ComEventInterface
		/// attribute, the runtime routes subscriptions on the COM object to that provider.
		/// </summary>
		event HTMLMarqueeElementEvents2_onselectEventHandler onselect;
		event HTMLMarqueeElementEvents2_onbounceEventHandler onbounce;
		event HTMLMarqueeElementEvents2_onfinishEventHandler onfinish;
		event HTMLMarqueeElementEvents2_onstartEventHandler onstart;
		event HTMLMarqueeElementEvents2_onhelpEventHandler onhelp;
		event HTMLMarqueeElementEvents2_onclickEventHandler onclick;
		event HTMLMarqueeElementEvents2_ondblclickEventHandler ondblclick;
		event HTMLMarqueeElementEvents2_onkeypressEventHandler onkeypress;
		event HTMLMarqueeElementEvents2_onkeydownEventHandler onkeydown;
		event HTMLMarqueeElementEvents2_onkeyupEventHandler onkeyup;
		event HTMLMarqueeElementEvents2_onmouseoutEventHandler onmouseout;
		event HTMLMarqueeElementEvents2_onmouseoverEventHandler onmouseover;
		event HTMLMarqueeElementEvents2_onmousemoveEventHandler onmousemove;
		event HTMLMarqueeElementEvents2_onmousedownEventHandler onmousedown;
		event HTMLMarqueeElementEvents2_onmouseupEventHandler onmouseup;
		event HTMLMarqueeElementEvents2_onselectstartEventHandler onselectstart;
		event HTMLMarqueeElementEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLMarqueeElementEvents2_ondragstartEventHandler ondragstart;
		event HTMLMarqueeElementEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLMarqueeElementEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLMarqueeElementEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLMarqueeElementEvents2_onrowexitEventHandler onrowexit;
		event HTMLMarqueeElementEvents2_onrowenterEventHandler onrowenter;
		event HTMLMarqueeElementEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLMarqueeElementEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLMarqueeElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLMarqueeElementEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLMarqueeElementEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLMarqueeElementEvents2_onscrollEventHandler onscroll;
		event HTMLMarqueeElementEvents2_onfocusEventHandler onfocus;
		event HTMLMarqueeElementEvents2_onblurEventHandler onblur;
		event HTMLMarqueeElementEvents2_onresizeEventHandler onresize;
		event HTMLMarqueeElementEvents2_ondragEventHandler ondrag;
		event HTMLMarqueeElementEvents2_ondragendEventHandler ondragend;
		event HTMLMarqueeElementEvents2_ondragenterEventHandler ondragenter;
		event HTMLMarqueeElementEvents2_ondragoverEventHandler ondragover;
		event HTMLMarqueeElementEvents2_ondragleaveEventHandler ondragleave;
		event HTMLMarqueeElementEvents2_ondropEventHandler ondrop;
		event HTMLMarqueeElementEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLMarqueeElementEvents2_oncutEventHandler oncut;
		event HTMLMarqueeElementEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLMarqueeElementEvents2_oncopyEventHandler oncopy;
		event HTMLMarqueeElementEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLMarqueeElementEvents2_onpasteEventHandler onpaste;
		event HTMLMarqueeElementEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLMarqueeElementEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLMarqueeElementEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLMarqueeElementEvents2_oncellchangeEventHandler oncellchange;
		event HTMLMarqueeElementEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLMarqueeElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLMarqueeElementEvents2_onpageEventHandler onpage;
		event HTMLMarqueeElementEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLMarqueeElementEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLMarqueeElementEvents2_onactivateEventHandler onactivate;
		event HTMLMarqueeElementEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLMarqueeElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLMarqueeElementEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLMarqueeElementEvents2_onfocusinEventHandler onfocusin;
		event HTMLMarqueeElementEvents2_onfocusoutEventHandler onfocusout;
		event HTMLMarqueeElementEvents2_onmoveEventHandler onmove;
		event HTMLMarqueeElementEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLMarqueeElementEvents2_onmovestartEventHandler onmovestart;
		event HTMLMarqueeElementEvents2_onmoveendEventHandler onmoveend;
		event HTMLMarqueeElementEvents2_onresizestartEventHandler onresizestart;
		event HTMLMarqueeElementEvents2_onresizeendEventHandler onresizeend;
		event HTMLMarqueeElementEvents2_onmousewheelEventHandler onmousewheel;
		event HTMLMarqueeElementEvents2_onchangeEventHandler onchange;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLMarqueeElementEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLMarqueeElementEvents2_EventProvider : HTMLMarqueeElementEvents2_Event
	{
		/// <summary>
		/// This holds every sink this provider has advised. It is readonly and set once in the
		/// constructor, so all events of one provider share the same collection and connection
		/// point.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLMarqueeElementEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLMarqueeElementEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLMarqueeElementEvents2_EventProvider(IConnectionPointContainer source)
		{
			// typeof(HTMLMarqueeElementEvents2).GUID is read from the [Guid] attribute on the
			// events interface, so that attribute alone decides which connection point is looked
			// up. The two lambdas give the collection read and write access to each sink's
			// m_dwCookie.
			m_sinks = new ConnectionPointSinks<HTMLMarqueeElementEvents2_SinkHelper>(source, typeof(HTMLMarqueeElementEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		public event HTMLMarqueeElementEvents2_onselectEventHandler onselect
		{
			// Every add builds a fresh sink, and this initializer sets only its onselect delegate.
			// Adding the same handler twice therefore advises two separate sinks rather than
			// reusing one.
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onselectDelegate = value }); }
			// Removal looks only at each sink's m_onselectDelegate and compares it with value. A
			// handler is therefore removed only through the same event it was added with.
			remove { m_sinks.Unadvise(s => s.m_onselectDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onbounceEventHandler onbounce
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onbounceDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbounceDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onfinishEventHandler onfinish
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onfinishDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfinishDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onstartEventHandler onstart
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onstartDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onhelpEventHandler onhelp
		{
			// onhelp follows the same pattern as onselect, but its handler type returns bool,
			// matching the interface method.
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onhelpDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onclickEventHandler onclick
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}

		public event HTMLMarqueeElementEvents2_onchangeEventHandler onchange
		{
			add { m_sinks.Advise(new HTMLMarqueeElementEvents2_SinkHelper { m_onchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onchangeDelegate, value); }
		}
	}
}
