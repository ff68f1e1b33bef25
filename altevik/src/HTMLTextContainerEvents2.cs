using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on a text container. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("E6316F9F-ED5A-5A5E-86A8-1A38BE205356")]
	public interface HTMLTextContainerEvents2
	{
		/// <summary>
		/// This interface has no InterfaceType attribute, so it is dual when exposed to COM. Each
		/// method's slot therefore follows declaration order: moving, inserting or removing a
		/// member shifts every later slot.
		/// </summary>
		void onselect(IHTMLEventObj pEvtObj);
		/// <summary>
		/// Some methods return bool and others return nothing. Each return type is repeated in the
		/// delegate of the same name and in the matching event. If one of them changes, the
		/// delegate and the event interface member must change with it, or a handler's signature no
		/// longer matches this method.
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
	/// Handlers of the HTMLTextContainerEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onselectEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// ComVisible(false) keeps each delegate out of what is exported to COM. The delegates are used
	/// only on the .NET side, as event types and as the types of the sink's fields.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLTextContainerEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLTextContainerEvents2_onchangeEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLTextContainerEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLTextContainerEvents2), typeof(HTMLTextContainerEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLTextContainerEvents2_Event
	{
		/// <summary>
		/// Every event here uses the delegate with the same parameter and return type as the
		/// interface method of the same name. Through the ComEventInterface attribute, a subscriber
		/// using this interface is served by HTMLTextContainerEvents2_EventProvider.
		/// </summary>
		event HTMLTextContainerEvents2_onselectEventHandler onselect;
		event HTMLTextContainerEvents2_onhelpEventHandler onhelp;
		event HTMLTextContainerEvents2_onclickEventHandler onclick;
		event HTMLTextContainerEvents2_ondblclickEventHandler ondblclick;
		event HTMLTextContainerEvents2_onkeypressEventHandler onkeypress;
		event HTMLTextContainerEvents2_onkeydownEventHandler onkeydown;
		event HTMLTextContainerEvents2_onkeyupEventHandler onkeyup;
		event HTMLTextContainerEvents2_onmouseoutEventHandler onmouseout;
		event HTMLTextContainerEvents2_onmouseoverEventHandler onmouseover;
		event HTMLTextContainerEvents2_onmousemoveEventHandler onmousemove;
		event HTMLTextContainerEvents2_onmousedownEventHandler onmousedown;
		event HTMLTextContainerEvents2_onmouseupEventHandler onmouseup;
		event HTMLTextContainerEvents2_onselectstartEventHandler onselectstart;
		event HTMLTextContainerEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLTextContainerEvents2_ondragstartEventHandler ondragstart;
		event HTMLTextContainerEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLTextContainerEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLTextContainerEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLTextContainerEvents2_onrowexitEventHandler onrowexit;
		event HTMLTextContainerEvents2_onrowenterEventHandler onrowenter;
		event HTMLTextContainerEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLTextContainerEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLTextContainerEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLTextContainerEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLTextContainerEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLTextContainerEvents2_onscrollEventHandler onscroll;
		event HTMLTextContainerEvents2_onfocusEventHandler onfocus;
		event HTMLTextContainerEvents2_onblurEventHandler onblur;
		event HTMLTextContainerEvents2_onresizeEventHandler onresize;
		event HTMLTextContainerEvents2_ondragEventHandler ondrag;
		event HTMLTextContainerEvents2_ondragendEventHandler ondragend;
		event HTMLTextContainerEvents2_ondragenterEventHandler ondragenter;
		event HTMLTextContainerEvents2_ondragoverEventHandler ondragover;
		event HTMLTextContainerEvents2_ondragleaveEventHandler ondragleave;
		event HTMLTextContainerEvents2_ondropEventHandler ondrop;
		event HTMLTextContainerEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLTextContainerEvents2_oncutEventHandler oncut;
		event HTMLTextContainerEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLTextContainerEvents2_oncopyEventHandler oncopy;
		event HTMLTextContainerEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLTextContainerEvents2_onpasteEventHandler onpaste;
		event HTMLTextContainerEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLTextContainerEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLTextContainerEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLTextContainerEvents2_oncellchangeEventHandler oncellchange;
		event HTMLTextContainerEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLTextContainerEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLTextContainerEvents2_onpageEventHandler onpage;
		event HTMLTextContainerEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLTextContainerEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLTextContainerEvents2_onactivateEventHandler onactivate;
		event HTMLTextContainerEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLTextContainerEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLTextContainerEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLTextContainerEvents2_onfocusinEventHandler onfocusin;
		event HTMLTextContainerEvents2_onfocusoutEventHandler onfocusout;
		event HTMLTextContainerEvents2_onmoveEventHandler onmove;
		event HTMLTextContainerEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLTextContainerEvents2_onmovestartEventHandler onmovestart;
		event HTMLTextContainerEvents2_onmoveendEventHandler onmoveend;
		event HTMLTextContainerEvents2_onresizestartEventHandler onresizestart;
		event HTMLTextContainerEvents2_onresizeendEventHandler onresizeend;
		event HTMLTextContainerEvents2_onmousewheelEventHandler onmousewheel;
		event HTMLTextContainerEvents2_onchangeEventHandler onchange;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLTextContainerEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLTextContainerEvents2_EventProvider : HTMLTextContainerEvents2_Event
	{
		/// <summary>
		/// This is built once in the constructor and never replaced. Every add and remove for all
		/// events of this provider goes through this one collection.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLTextContainerEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLTextContainerEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLTextContainerEvents2_EventProvider(IConnectionPointContainer source)
		{
			// typeof(...).GUID reads the Guid attribute on HTMLTextContainerEvents2, so changing
			// that attribute changes which connection point is looked up on the source. The two
			// lambdas are the only way ConnectionPointSinks reads and writes a sink's m_dwCookie,
			// because that field is internal to the sink class and the container is generic over
			// the sink type.
			m_sinks = new ConnectionPointSinks<HTMLTextContainerEvents2_SinkHelper>(source, typeof(HTMLTextContainerEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// Each add advises a new sink of its own rather than combining handlers into one delegate.
		/// So the number of sinks on the connection point grows by one for every handler added to
		/// any event of this provider.
		/// </summary>
		public event HTMLTextContainerEvents2_onselectEventHandler onselect
		{
			// The object initializer sets only this one delegate field. Every other delegate field
			// of the new sink stays null, so each sink carries exactly one handler. Adding the
			// same handler twice advises two separate sinks, and each of them needs its own
			// remove.
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onselectDelegate = value }); }
			// The selector must name the same field that the add above fills in. Because of this,
			// a remove can only match sinks created by this event's add. When copying or editing
			// one of these blocks, change the field in add and remove together. Otherwise the
			// remove looks at a field that is always null for sinks of this event.
			remove { m_sinks.Unadvise(s => s.m_onselectDelegate, value); }
		}

		/// <summary>
		/// This block and all the ones below follow the onselect pattern. Only the delegate type
		/// and the field named in add and in remove differ.
		/// </summary>
		public event HTMLTextContainerEvents2_onhelpEventHandler onhelp
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onhelpDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onclickEventHandler onclick
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLTextContainerEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLTextContainerEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLTextContainerEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLTextContainerEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLTextContainerEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLTextContainerEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLTextContainerEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLTextContainerEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLTextContainerEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLTextContainerEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLTextContainerEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLTextContainerEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLTextContainerEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLTextContainerEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLTextContainerEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLTextContainerEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLTextContainerEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}

		public event HTMLTextContainerEvents2_onchangeEventHandler onchange
		{
			add { m_sinks.Advise(new HTMLTextContainerEvents2_SinkHelper { m_onchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onchangeDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLTextContainerEvents2_SinkHelper
	{
		/// <summary>
		/// This holds the cookie from this sink's advise. It is read and written only through the
		/// lambdas passed in the provider's constructor. Until the sink is advised it keeps the int
		/// default of zero.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// In the shown code the provider's add accessors are the only place these fields are set,
		/// and each new sink gets exactly one of them. Each field's type must match its event's
		/// delegate type, or the provider's initializer and selector will not compile.
		/// </summary>
		internal HTMLTextContainerEvents2_onselectEventHandler m_onselectDelegate;
		internal HTMLTextContainerEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLTextContainerEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLTextContainerEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLTextContainerEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLTextContainerEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLTextContainerEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLTextContainerEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLTextContainerEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLTextContainerEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLTextContainerEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLTextContainerEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLTextContainerEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLTextContainerEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLTextContainerEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLTextContainerEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLTextContainerEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLTextContainerEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLTextContainerEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLTextContainerEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLTextContainerEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLTextContainerEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLTextContainerEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLTextContainerEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLTextContainerEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLTextContainerEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLTextContainerEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLTextContainerEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLTextContainerEvents2_onresizeEventHandler m_onresizeDelegate;
		internal HTMLTextContainerEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLTextContainerEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLTextContainerEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLTextContainerEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLTextContainerEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLTextContainerEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLTextContainerEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLTextContainerEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLTextContainerEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLTextContainerEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLTextContainerEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLTextContainerEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLTextContainerEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLTextContainerEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLTextContainerEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLTextContainerEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLTextContainerEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLTextContainerEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLTextContainerEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLTextContainerEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLTextContainerEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLTextContainerEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLTextContainerEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLTextContainerEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLTextContainerEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLTextContainerEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLTextContainerEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLTextContainerEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLTextContainerEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLTextContainerEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLTextContainerEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLTextContainerEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLTextContainerEvents2_onresizeendEventHandler m_onresizeendDelegate;
		internal HTMLTextContainerEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
		internal HTMLTextContainerEvents2_onchangeEventHandler m_onchangeDelegate;
	}
}
