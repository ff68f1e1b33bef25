using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on an anchor. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("F0555F4A-E078-572A-BFE2-F64EDB058388")]
	public interface HTMLAnchorEvents2
	{
		/// <summary>
		/// Return types differ per event and follow no simple pattern. For example, onclick and
		/// onkeypress return bool while onkeydown and onkeyup return void. Each method's signature
		/// must match its delegate below, its event in HTMLAnchorEvents2_Event and its field in
		/// HTMLAnchorEvents2_SinkHelper. A change to one of them has to be repeated in the other
		/// three.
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
		/// A new event added to this interface also needs a matching delegate, an event in
		/// HTMLAnchorEvents2_Event, an add and remove pair in HTMLAnchorEvents2_EventProvider and a
		/// delegate field in HTMLAnchorEvents2_SinkHelper. Without the event and its accessors, the
		/// provider no longer compiles against HTMLAnchorEvents2_Event.
		/// </summary>
		bool onmousewheel(IHTMLEventObj pEvtObj);
	}

	/// <summary>
	/// Handlers of the HTMLAnchorEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// ComVisible(false) keeps each delegate out of what this assembly exposes to COM. The
	/// delegates type the .NET events and the sink fields, and the COM side sees the
	/// HTMLAnchorEvents2 methods instead.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLAnchorEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLAnchorEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLAnchorEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLAnchorEvents2), typeof(HTMLAnchorEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLAnchorEvents2_Event
	{
		/// <summary>
		/// The ComEventInterface attribute on this interface names HTMLAnchorEvents2 as the source
		/// interface and HTMLAnchorEvents2_EventProvider as the class that implements these events.
		/// The provider must implement every event listed here, and each event's delegate type must
		/// be the one the provider's accessor and sink field use.
		/// </summary>
		event HTMLAnchorEvents2_onhelpEventHandler onhelp;
		event HTMLAnchorEvents2_onclickEventHandler onclick;
		event HTMLAnchorEvents2_ondblclickEventHandler ondblclick;
		event HTMLAnchorEvents2_onkeypressEventHandler onkeypress;
		event HTMLAnchorEvents2_onkeydownEventHandler onkeydown;
		event HTMLAnchorEvents2_onkeyupEventHandler onkeyup;
		event HTMLAnchorEvents2_onmouseoutEventHandler onmouseout;
		event HTMLAnchorEvents2_onmouseoverEventHandler onmouseover;
		event HTMLAnchorEvents2_onmousemoveEventHandler onmousemove;
		event HTMLAnchorEvents2_onmousedownEventHandler onmousedown;
		event HTMLAnchorEvents2_onmouseupEventHandler onmouseup;
		event HTMLAnchorEvents2_onselectstartEventHandler onselectstart;
		event HTMLAnchorEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLAnchorEvents2_ondragstartEventHandler ondragstart;
		event HTMLAnchorEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLAnchorEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLAnchorEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLAnchorEvents2_onrowexitEventHandler onrowexit;
		event HTMLAnchorEvents2_onrowenterEventHandler onrowenter;
		event HTMLAnchorEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLAnchorEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLAnchorEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLAnchorEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLAnchorEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLAnchorEvents2_onscrollEventHandler onscroll;
		event HTMLAnchorEvents2_onfocusEventHandler onfocus;
		event HTMLAnchorEvents2_onblurEventHandler onblur;
		event HTMLAnchorEvents2_onresizeEventHandler onresize;
		event HTMLAnchorEvents2_ondragEventHandler ondrag;
		event HTMLAnchorEvents2_ondragendEventHandler ondragend;
		event HTMLAnchorEvents2_ondragenterEventHandler ondragenter;
		event HTMLAnchorEvents2_ondragoverEventHandler ondragover;
		event HTMLAnchorEvents2_ondragleaveEventHandler ondragleave;
		event HTMLAnchorEvents2_ondropEventHandler ondrop;
		event HTMLAnchorEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLAnchorEvents2_oncutEventHandler oncut;
		event HTMLAnchorEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLAnchorEvents2_oncopyEventHandler oncopy;
		event HTMLAnchorEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLAnchorEvents2_onpasteEventHandler onpaste;
		event HTMLAnchorEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLAnchorEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLAnchorEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLAnchorEvents2_oncellchangeEventHandler oncellchange;
		event HTMLAnchorEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLAnchorEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLAnchorEvents2_onpageEventHandler onpage;
		event HTMLAnchorEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLAnchorEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLAnchorEvents2_onactivateEventHandler onactivate;
		event HTMLAnchorEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLAnchorEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLAnchorEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLAnchorEvents2_onfocusinEventHandler onfocusin;
		event HTMLAnchorEvents2_onfocusoutEventHandler onfocusout;
		event HTMLAnchorEvents2_onmoveEventHandler onmove;
		event HTMLAnchorEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLAnchorEvents2_onmovestartEventHandler onmovestart;
		event HTMLAnchorEvents2_onmoveendEventHandler onmoveend;
		event HTMLAnchorEvents2_onresizestartEventHandler onresizestart;
		event HTMLAnchorEvents2_onresizeendEventHandler onresizeend;
		event HTMLAnchorEvents2_onmousewheelEventHandler onmousewheel;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLAnchorEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLAnchorEvents2_EventProvider : HTMLAnchorEvents2_Event
	{
		/// <summary>
		/// Each provider has one sink list, read-only after construction. Every event of this
		/// provider shares the single connection point found in the constructor. Each added handler
		/// is a separate sink in this list.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLAnchorEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLAnchorEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLAnchorEvents2_EventProvider(IConnectionPointContainer source)
		{
			// The connection point is looked up by the GUID of HTMLAnchorEvents2, so changing that
			// interface's Guid attribute changes which connection point every event here attaches
			// to. The two lambdas give ConnectionPointSinks read and write access to each sink's
			// own cookie. The setter stores the cookie that advising returns, and the getter hands
			// it back when that sink is unadvised.
			m_sinks = new ConnectionPointSinks<HTMLAnchorEvents2_SinkHelper>(source, typeof(HTMLAnchorEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// Every event below follows this shape. The field assigned in add and the field read in
		/// remove must be the same one, or a removed handler's sink cannot be found through its
		/// field and stays advised.
		/// </summary>
		public event HTMLAnchorEvents2_onhelpEventHandler onhelp
		{
			// Each add makes a new sink with only this event's field set, and every other delegate
			// field stays null. Adding the same handler twice therefore advises two sinks, each
			// with its own cookie. Handlers on several events cost one advise each, not one per
			// provider. A null value still creates and advises a sink.
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onhelpDelegate = value }); }
			// Removal builds no sink. Unadvise gets a selector for this event's delegate field
			// plus the handler, so it has to find the sink through that field's value. Sinks added
			// for other events hold null in this field, because their add accessors set only their
			// own field.
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLAnchorEvents2_onclickEventHandler onclick
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLAnchorEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLAnchorEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLAnchorEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLAnchorEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLAnchorEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLAnchorEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLAnchorEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLAnchorEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLAnchorEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLAnchorEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLAnchorEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLAnchorEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLAnchorEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLAnchorEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLAnchorEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLAnchorEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLAnchorEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLAnchorEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLAnchorEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLAnchorEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLAnchorEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLAnchorEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLAnchorEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLAnchorEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLAnchorEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLAnchorEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLAnchorEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLAnchorEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLAnchorEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLAnchorEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLAnchorEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLAnchorEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLAnchorEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLAnchorEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLAnchorEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLAnchorEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLAnchorEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLAnchorEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLAnchorEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLAnchorEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLAnchorEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLAnchorEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLAnchorEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLAnchorEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLAnchorEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLAnchorEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLAnchorEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLAnchorEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLAnchorEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLAnchorEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLAnchorEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLAnchorEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLAnchorEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLAnchorEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLAnchorEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLAnchorEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLAnchorEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLAnchorEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLAnchorEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLAnchorEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLAnchorEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLAnchorEvents2_SinkHelper
	{
		/// <summary>
		/// Stays 0 until the cookie setter given to ConnectionPointSinks stores the value that
		/// advising returned. It is read back by the cookie getter when this sink is unadvised, so
		/// nothing else may overwrite it while the sink is advised.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// A sink gets exactly one of these delegate fields set, by the provider's add accessor
		/// that created it. The rest keep their default null. Each field's type must match its
		/// event's delegate, since the provider's remove selectors read these fields and compare
		/// them with the handler being removed.
		/// </summary>
		internal HTMLAnchorEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLAnchorEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLAnchorEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLAnchorEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLAnchorEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLAnchorEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLAnchorEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLAnchorEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLAnchorEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLAnchorEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLAnchorEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLAnchorEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLAnchorEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLAnchorEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLAnchorEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLAnchorEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLAnchorEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLAnchorEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLAnchorEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLAnchorEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLAnchorEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLAnchorEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLAnchorEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLAnchorEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLAnchorEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLAnchorEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLAnchorEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLAnchorEvents2_onresizeEventHandler m_onresizeDelegate;
		internal HTMLAnchorEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLAnchorEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLAnchorEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLAnchorEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLAnchorEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLAnchorEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLAnchorEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLAnchorEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLAnchorEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLAnchorEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLAnchorEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLAnchorEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLAnchorEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLAnchorEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLAnchorEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLAnchorEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLAnchorEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLAnchorEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLAnchorEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLAnchorEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLAnchorEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLAnchorEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLAnchorEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLAnchorEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLAnchorEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLAnchorEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLAnchorEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLAnchorEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLAnchorEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLAnchorEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLAnchorEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLAnchorEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLAnchorEvents2_onresizeendEventHandler m_onresizeendDelegate;
		internal HTMLAnchorEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
	}
}
