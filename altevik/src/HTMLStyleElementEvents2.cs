using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on a style element. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("DBA73AA7-5E19-540C-AAC4-93E9E553175F")]
	public interface HTMLStyleElementEvents2
	{
		/// <summary>
		/// Each method here pairs with one delegate, one event and one sink field of the same name.
		/// Its return type must match theirs: a void method takes a void delegate, and a bool
		/// method takes a bool one.
		/// </summary>
		void onerror(IHTMLEventObj pEvtObj);
		/// <summary>
		/// This is the first event with a bool result. Its delegate, event and sink field all
		/// return bool as well, and the same holds for every bool method in this interface.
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
		void onload(IHTMLEventObj pEvtObj);
	}

	/// <summary>
	/// Handlers of the HTMLStyleElementEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onerrorEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// ComVisible(false) keeps each handler delegate out of what COM sees. They serve .NET
	/// subscribers through the event interface and are not part of the COM event interface.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLStyleElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLStyleElementEvents2_onloadEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLStyleElementEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLStyleElementEvents2), typeof(HTMLStyleElementEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLStyleElementEvents2_Event
	{
		/// <summary>
		/// Each event here pairs with the method of the same name on HTMLStyleElementEvents2. The
		/// ComEventInterface attribute on this interface names that source interface and the
		/// provider class that implements these events.
		/// </summary>
		event HTMLStyleElementEvents2_onerrorEventHandler onerror;
		event HTMLStyleElementEvents2_onhelpEventHandler onhelp;
		event HTMLStyleElementEvents2_onclickEventHandler onclick;
		event HTMLStyleElementEvents2_ondblclickEventHandler ondblclick;
		event HTMLStyleElementEvents2_onkeypressEventHandler onkeypress;
		event HTMLStyleElementEvents2_onkeydownEventHandler onkeydown;
		event HTMLStyleElementEvents2_onkeyupEventHandler onkeyup;
		event HTMLStyleElementEvents2_onmouseoutEventHandler onmouseout;
		event HTMLStyleElementEvents2_onmouseoverEventHandler onmouseover;
		event HTMLStyleElementEvents2_onmousemoveEventHandler onmousemove;
		event HTMLStyleElementEvents2_onmousedownEventHandler onmousedown;
		event HTMLStyleElementEvents2_onmouseupEventHandler onmouseup;
		event HTMLStyleElementEvents2_onselectstartEventHandler onselectstart;
		event HTMLStyleElementEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLStyleElementEvents2_ondragstartEventHandler ondragstart;
		event HTMLStyleElementEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLStyleElementEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLStyleElementEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLStyleElementEvents2_onrowexitEventHandler onrowexit;
		event HTMLStyleElementEvents2_onrowenterEventHandler onrowenter;
		event HTMLStyleElementEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLStyleElementEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLStyleElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLStyleElementEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLStyleElementEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLStyleElementEvents2_onscrollEventHandler onscroll;
		event HTMLStyleElementEvents2_onfocusEventHandler onfocus;
		event HTMLStyleElementEvents2_onblurEventHandler onblur;
		event HTMLStyleElementEvents2_onresizeEventHandler onresize;
		event HTMLStyleElementEvents2_ondragEventHandler ondrag;
		event HTMLStyleElementEvents2_ondragendEventHandler ondragend;
		event HTMLStyleElementEvents2_ondragenterEventHandler ondragenter;
		event HTMLStyleElementEvents2_ondragoverEventHandler ondragover;
		event HTMLStyleElementEvents2_ondragleaveEventHandler ondragleave;
		event HTMLStyleElementEvents2_ondropEventHandler ondrop;
		event HTMLStyleElementEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLStyleElementEvents2_oncutEventHandler oncut;
		event HTMLStyleElementEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLStyleElementEvents2_oncopyEventHandler oncopy;
		event HTMLStyleElementEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLStyleElementEvents2_onpasteEventHandler onpaste;
		event HTMLStyleElementEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLStyleElementEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLStyleElementEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLStyleElementEvents2_oncellchangeEventHandler oncellchange;
		event HTMLStyleElementEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLStyleElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLStyleElementEvents2_onpageEventHandler onpage;
		event HTMLStyleElementEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLStyleElementEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLStyleElementEvents2_onactivateEventHandler onactivate;
		event HTMLStyleElementEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLStyleElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLStyleElementEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLStyleElementEvents2_onfocusinEventHandler onfocusin;
		event HTMLStyleElementEvents2_onfocusoutEventHandler onfocusout;
		event HTMLStyleElementEvents2_onmoveEventHandler onmove;
		event HTMLStyleElementEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLStyleElementEvents2_onmovestartEventHandler onmovestart;
		event HTMLStyleElementEvents2_onmoveendEventHandler onmoveend;
		event HTMLStyleElementEvents2_onresizestartEventHandler onresizestart;
		event HTMLStyleElementEvents2_onresizeendEventHandler onresizeend;
		event HTMLStyleElementEvents2_onmousewheelEventHandler onmousewheel;
		event HTMLStyleElementEvents2_onloadEventHandler onload;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLStyleElementEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLStyleElementEvents2_EventProvider : HTMLStyleElementEvents2_Event
	{
		/// <summary>
		/// The sinks advised through this provider. Each sink's cookie is kept on the sink itself,
		/// not in a separate table here.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLStyleElementEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLStyleElementEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLStyleElementEvents2_EventProvider(IConnectionPointContainer source)
		{
			// The GUID passed here is read from the interface's Guid attribute, so that attribute
			// alone decides which connection point of the source this provider uses. The two
			// lambdas let the sink collection store the cookie that advise returns on each sink,
			// and read it back when that sink is unadvised.
			m_sinks = new ConnectionPointSinks<HTMLStyleElementEvents2_SinkHelper>(source, typeof(HTMLStyleElementEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// The add and remove pair below is repeated for every event. Each pair differs only in the
		/// delegate type and the sink field it sets on add and compares on remove.
		/// </summary>
		public event HTMLStyleElementEvents2_onerrorEventHandler onerror
		{
			// Each added handler gets its own new sink with only this one field set, so every
			// subscription is a separate advise with its own cookie. Adding the same handler twice
			// advises two sinks, and both must be removed before the handler stops being called
			// through this provider.
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onerrorDelegate = value }); }
			// Removal finds the sink by comparing this sink field with the handler being removed.
			// A sink made by another event's add accessor holds null in this field, because add
			// sets only the field of its own event.
			remove { m_sinks.Unadvise(s => s.m_onerrorDelegate, value); }
		}

		/// <summary>
		/// A bool event follows the same pattern as the void ones. Because each sink holds a single
		/// handler, each added handler is reached through its own sink.
		/// </summary>
		public event HTMLStyleElementEvents2_onhelpEventHandler onhelp
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onhelpDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onclickEventHandler onclick
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLStyleElementEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLStyleElementEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLStyleElementEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLStyleElementEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLStyleElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLStyleElementEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLStyleElementEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLStyleElementEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLStyleElementEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLStyleElementEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLStyleElementEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLStyleElementEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLStyleElementEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLStyleElementEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLStyleElementEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLStyleElementEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLStyleElementEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}

		public event HTMLStyleElementEvents2_onloadEventHandler onload
		{
			add { m_sinks.Advise(new HTMLStyleElementEvents2_SinkHelper { m_onloadDelegate = value }); }
			// As with every event, removing a handler that was never added has no sink whose field
			// matches it in this provider's collection.
			remove { m_sinks.Unadvise(s => s.m_onloadDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLStyleElementEvents2_SinkHelper : HTMLStyleElementEvents2
	{
		/// <summary>
		/// The cookie from advising this sink, written and read through the lambdas given to the
		/// sink collection in the provider's constructor. It is internal so the provider can reach
		/// it without making it part of the public surface.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// Each delegate field is set by the provider's add accessor for one event. On a sink
		/// created there, every other delegate field stays null, and the remove accessors depend on
		/// that when they pick a sink.
		/// </summary>
		internal HTMLStyleElementEvents2_onerrorEventHandler m_onerrorDelegate;
		internal HTMLStyleElementEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLStyleElementEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLStyleElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLStyleElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLStyleElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLStyleElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLStyleElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLStyleElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLStyleElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLStyleElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLStyleElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLStyleElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLStyleElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLStyleElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLStyleElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLStyleElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLStyleElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLStyleElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLStyleElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLStyleElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLStyleElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLStyleElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLStyleElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLStyleElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLStyleElementEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLStyleElementEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLStyleElementEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLStyleElementEvents2_onresizeEventHandler m_onresizeDelegate;
		internal HTMLStyleElementEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLStyleElementEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLStyleElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLStyleElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLStyleElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLStyleElementEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLStyleElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLStyleElementEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLStyleElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLStyleElementEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLStyleElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLStyleElementEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLStyleElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLStyleElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLStyleElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLStyleElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLStyleElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLStyleElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLStyleElementEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLStyleElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLStyleElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLStyleElementEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLStyleElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLStyleElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLStyleElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLStyleElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLStyleElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLStyleElementEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLStyleElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLStyleElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLStyleElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLStyleElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLStyleElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
		internal HTMLStyleElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
		/// <summary>
		/// The last handler field. There is one field per method of HTMLStyleElementEvents2, and
		/// each field's type is the delegate of the same event.
		/// </summary>
		internal HTMLStyleElementEvents2_onloadEventHandler m_onloadDelegate;
	}
}
