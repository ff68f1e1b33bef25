using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on a control element. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("6C429982-F4DC-5266-84FB-40BB4DF658FF")]
	public interface HTMLControlElementEvents2
	{
		/// <summary>
		/// Each method takes the engine's event object for one event. Some return bool and some
		/// return nothing, mixed in no grouped order. The delegate of the same name has the same
		/// parameter and return type, so the two must stay matched one for one.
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
	/// Handlers of the HTMLControlElementEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// Each delegate is hidden from COM with ComVisible(false), as is the event interface. Each
	/// matches its interface method's parameter and return type exactly.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLControlElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLControlElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLControlElementEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLControlElementEvents2), typeof(HTMLControlElementEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLControlElementEvents2_Event
	{
		/// <summary>
		/// The attribute ties this interface to HTMLControlElementEvents2 as the source interface,
		/// and to HTMLControlElementEvents2_EventProvider as the class that implements these
		/// events. The provider implements this interface, so an event added here without a
		/// matching accessor in the provider will not compile.
		/// </summary>
		event HTMLControlElementEvents2_onhelpEventHandler onhelp;
		event HTMLControlElementEvents2_onclickEventHandler onclick;
		event HTMLControlElementEvents2_ondblclickEventHandler ondblclick;
		event HTMLControlElementEvents2_onkeypressEventHandler onkeypress;
		event HTMLControlElementEvents2_onkeydownEventHandler onkeydown;
		event HTMLControlElementEvents2_onkeyupEventHandler onkeyup;
		event HTMLControlElementEvents2_onmouseoutEventHandler onmouseout;
		event HTMLControlElementEvents2_onmouseoverEventHandler onmouseover;
		event HTMLControlElementEvents2_onmousemoveEventHandler onmousemove;
		event HTMLControlElementEvents2_onmousedownEventHandler onmousedown;
		event HTMLControlElementEvents2_onmouseupEventHandler onmouseup;
		event HTMLControlElementEvents2_onselectstartEventHandler onselectstart;
		event HTMLControlElementEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLControlElementEvents2_ondragstartEventHandler ondragstart;
		event HTMLControlElementEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLControlElementEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLControlElementEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLControlElementEvents2_onrowexitEventHandler onrowexit;
		event HTMLControlElementEvents2_onrowenterEventHandler onrowenter;
		event HTMLControlElementEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLControlElementEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLControlElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLControlElementEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLControlElementEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLControlElementEvents2_onscrollEventHandler onscroll;
		event HTMLControlElementEvents2_onfocusEventHandler onfocus;
		event HTMLControlElementEvents2_onblurEventHandler onblur;
		event HTMLControlElementEvents2_onresizeEventHandler onresize;
		event HTMLControlElementEvents2_ondragEventHandler ondrag;
		event HTMLControlElementEvents2_ondragendEventHandler ondragend;
		event HTMLControlElementEvents2_ondragenterEventHandler ondragenter;
		event HTMLControlElementEvents2_ondragoverEventHandler ondragover;
		event HTMLControlElementEvents2_ondragleaveEventHandler ondragleave;
		event HTMLControlElementEvents2_ondropEventHandler ondrop;
		event HTMLControlElementEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLControlElementEvents2_oncutEventHandler oncut;
		event HTMLControlElementEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLControlElementEvents2_oncopyEventHandler oncopy;
		event HTMLControlElementEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLControlElementEvents2_onpasteEventHandler onpaste;
		event HTMLControlElementEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLControlElementEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLControlElementEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLControlElementEvents2_oncellchangeEventHandler oncellchange;
		event HTMLControlElementEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLControlElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLControlElementEvents2_onpageEventHandler onpage;
		event HTMLControlElementEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLControlElementEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLControlElementEvents2_onactivateEventHandler onactivate;
		event HTMLControlElementEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLControlElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLControlElementEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLControlElementEvents2_onfocusinEventHandler onfocusin;
		event HTMLControlElementEvents2_onfocusoutEventHandler onfocusout;
		event HTMLControlElementEvents2_onmoveEventHandler onmove;
		event HTMLControlElementEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLControlElementEvents2_onmovestartEventHandler onmovestart;
		event HTMLControlElementEvents2_onmoveendEventHandler onmoveend;
		event HTMLControlElementEvents2_onresizestartEventHandler onresizestart;
		event HTMLControlElementEvents2_onresizeendEventHandler onresizeend;
		event HTMLControlElementEvents2_onmousewheelEventHandler onmousewheel;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLControlElementEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLControlElementEvents2_EventProvider : HTMLControlElementEvents2_Event
	{
		/// <summary>
		/// One list holds the sinks of every event of this provider. It is an instance field, so a
		/// handler added through one provider instance can only be removed through that same
		/// instance.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLControlElementEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLControlElementEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLControlElementEvents2_EventProvider(IConnectionPointContainer source)
		{
			// typeof(...).GUID yields the value of the Guid attribute on
			// HTMLControlElementEvents2, so that attribute alone decides which connection point of
			// source is used. The two lambdas give the generic list read and write access to each
			// sink's m_dwCookie, which holds the cookie needed to unadvise that sink later.
			m_sinks = new ConnectionPointSinks<HTMLControlElementEvents2_SinkHelper>(source, typeof(HTMLControlElementEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// The explicit add and remove replace a compiler-made delegate field. The provider keeps
		/// no handler itself, and every handler lives only in its own sink. Every other event below
		/// follows this same pattern with its own sink field.
		/// </summary>
		public event HTMLControlElementEvents2_onhelpEventHandler onhelp
		{
			// Each add makes a fresh sink with only this event's field set, so every other
			// delegate on it stays null. Adding the same handler twice advises two separate sinks.
			// A null value is not checked here and still creates and advises a sink.
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onhelpDelegate = value }); }
			// The selector names the same field the add set, so Unadvise reads this event's field
			// of each sink when looking for value, not the field of any other event.
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLControlElementEvents2_onclickEventHandler onclick
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLControlElementEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLControlElementEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLControlElementEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLControlElementEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLControlElementEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLControlElementEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLControlElementEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLControlElementEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLControlElementEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLControlElementEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLControlElementEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLControlElementEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLControlElementEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLControlElementEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLControlElementEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLControlElementEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLControlElementEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLControlElementEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLControlElementEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLControlElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLControlElementEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLControlElementEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLControlElementEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLControlElementEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLControlElementEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLControlElementEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLControlElementEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLControlElementEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLControlElementEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLControlElementEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLControlElementEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLControlElementEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLControlElementEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLControlElementEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLControlElementEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLControlElementEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLControlElementEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLControlElementEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLControlElementEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLControlElementEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLControlElementEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLControlElementEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLControlElementEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLControlElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLControlElementEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLControlElementEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLControlElementEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLControlElementEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLControlElementEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLControlElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLControlElementEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLControlElementEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLControlElementEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLControlElementEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLControlElementEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLControlElementEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLControlElementEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLControlElementEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLControlElementEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLControlElementEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLControlElementEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLControlElementEvents2_SinkHelper
	{
		/// <summary>
		/// This starts at 0 and is written only through the setter lambda given in the provider's
		/// constructor. Each sink is advised once, so this holds the cookie of that single advise.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// These fields are internal, so only this assembly sets the handlers. A sink built by the
		/// provider has at most one of these fields non-null: the one for the event whose add
		/// created it. It has none when a null handler was added.
		/// </summary>
		internal HTMLControlElementEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLControlElementEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLControlElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLControlElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLControlElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLControlElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLControlElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLControlElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLControlElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLControlElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLControlElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLControlElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLControlElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLControlElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLControlElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLControlElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLControlElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLControlElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLControlElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLControlElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLControlElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLControlElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLControlElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLControlElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLControlElementEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLControlElementEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLControlElementEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLControlElementEvents2_onresizeEventHandler m_onresizeDelegate;
		internal HTMLControlElementEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLControlElementEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLControlElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLControlElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLControlElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLControlElementEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLControlElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLControlElementEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLControlElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLControlElementEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLControlElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLControlElementEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLControlElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLControlElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLControlElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLControlElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLControlElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLControlElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLControlElementEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLControlElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLControlElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLControlElementEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLControlElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLControlElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLControlElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLControlElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLControlElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLControlElementEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLControlElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLControlElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLControlElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLControlElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLControlElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
		internal HTMLControlElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
	}
}
