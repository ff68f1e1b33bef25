using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on an element. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("185C5105-FC7D-5A7E-8869-1849ED8FF6EA")]
	public interface HTMLElementEvents2
	{
		/// <summary>
		/// Return types differ per event: the bool methods hand a result back through the
		/// interface, the void ones give none. Each delegate below, and each event of
		/// HTMLElementEvents2_Event, must keep the same return type and parameter as the method of
		/// the same name here.
		/// </summary>
		bool onhelp(IHTMLEventObj pEvtObj);
		bool onclick(IHTMLEventObj pEvtObj);
		bool ondblclick(IHTMLEventObj pEvtObj);
		/// <summary>
		/// onkeypress returns bool while onkeydown and onkeyup return void. A delegate or event
		/// copied from a neighbouring one must take the return type of its own method.
		/// </summary>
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
		/// <summary>
		/// ondrag returns bool but ondragend and ondragleave return void, so the drag events do not
		/// share one signature.
		/// </summary>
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
		/// Unlike the other mouse events above, onmousewheel returns bool. Its delegate and event
		/// keep that.
		/// </summary>
		bool onmousewheel(IHTMLEventObj pEvtObj);
	}

	/// <summary>
	/// Handlers of the HTMLElementEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// Each delegate here is ComVisible(false), like the first. These handler types are for .NET
	/// subscribers only and are not exposed to COM.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLElementEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLElementEvents2), typeof(HTMLElementEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLElementEvents2_Event
	{
		/// <summary>
		/// There is one event per method of HTMLElementEvents2, with the same name and a delegate
		/// of the same signature. The ComEventInterface attribute names HTMLElementEvents2 as the
		/// source interface and HTMLElementEvents2_EventProvider as the class that implements these
		/// events. A method added to the interface therefore needs four more pieces: an event here,
		/// a delegate type, an add and remove pair in the provider, and a field in the sink helper.
		/// </summary>
		event HTMLElementEvents2_onhelpEventHandler onhelp;
		event HTMLElementEvents2_onclickEventHandler onclick;
		event HTMLElementEvents2_ondblclickEventHandler ondblclick;
		event HTMLElementEvents2_onkeypressEventHandler onkeypress;
		event HTMLElementEvents2_onkeydownEventHandler onkeydown;
		event HTMLElementEvents2_onkeyupEventHandler onkeyup;
		event HTMLElementEvents2_onmouseoutEventHandler onmouseout;
		event HTMLElementEvents2_onmouseoverEventHandler onmouseover;
		event HTMLElementEvents2_onmousemoveEventHandler onmousemove;
		event HTMLElementEvents2_onmousedownEventHandler onmousedown;
		event HTMLElementEvents2_onmouseupEventHandler onmouseup;
		event HTMLElementEvents2_onselectstartEventHandler onselectstart;
		event HTMLElementEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLElementEvents2_ondragstartEventHandler ondragstart;
		event HTMLElementEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLElementEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLElementEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLElementEvents2_onrowexitEventHandler onrowexit;
		event HTMLElementEvents2_onrowenterEventHandler onrowenter;
		event HTMLElementEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLElementEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLElementEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLElementEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLElementEvents2_onscrollEventHandler onscroll;
		event HTMLElementEvents2_onfocusEventHandler onfocus;
		event HTMLElementEvents2_onblurEventHandler onblur;
		event HTMLElementEvents2_onresizeEventHandler onresize;
		event HTMLElementEvents2_ondragEventHandler ondrag;
		event HTMLElementEvents2_ondragendEventHandler ondragend;
		event HTMLElementEvents2_ondragenterEventHandler ondragenter;
		event HTMLElementEvents2_ondragoverEventHandler ondragover;
		event HTMLElementEvents2_ondragleaveEventHandler ondragleave;
		event HTMLElementEvents2_ondropEventHandler ondrop;
		event HTMLElementEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLElementEvents2_oncutEventHandler oncut;
		event HTMLElementEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLElementEvents2_oncopyEventHandler oncopy;
		event HTMLElementEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLElementEvents2_onpasteEventHandler onpaste;
		event HTMLElementEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLElementEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLElementEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLElementEvents2_oncellchangeEventHandler oncellchange;
		event HTMLElementEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLElementEvents2_onpageEventHandler onpage;
		event HTMLElementEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLElementEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLElementEvents2_onactivateEventHandler onactivate;
		event HTMLElementEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLElementEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLElementEvents2_onfocusinEventHandler onfocusin;
		event HTMLElementEvents2_onfocusoutEventHandler onfocusout;
		event HTMLElementEvents2_onmoveEventHandler onmove;
		event HTMLElementEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLElementEvents2_onmovestartEventHandler onmovestart;
		event HTMLElementEvents2_onmoveendEventHandler onmoveend;
		event HTMLElementEvents2_onresizestartEventHandler onresizestart;
		event HTMLElementEvents2_onresizeendEventHandler onresizeend;
		event HTMLElementEvents2_onmousewheelEventHandler onmousewheel;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLElementEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLElementEvents2_EventProvider : HTMLElementEvents2_Event
	{
		/// <summary>
		/// There is one collection per provider, bound to one source in the constructor. Being
		/// readonly, it sends every add and remove of every event through the same source and the
		/// same connection point.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLElementEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLElementEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLElementEvents2_EventProvider(IConnectionPointContainer source)
		{
			// The GUID comes from the Guid attribute on HTMLElementEvents2, so that attribute
			// decides which connection point of the source is used. The two lambdas give the
			// collection access to a sink's cookie without it knowing the sink type. The setter
			// stores the cookie of that sink's advise, and the getter hands it back when the sink
			// is unadvised.
			m_sinks = new ConnectionPointSinks<HTMLElementEvents2_SinkHelper>(source, typeof(HTMLElementEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// Each event below follows this same pattern and differs only in its delegate type and the
		/// sink field it uses. The field set in add must be the same one read in remove, or removal
		/// will not find the sink that add created.
		/// </summary>
		public event HTMLElementEvents2_onhelpEventHandler onhelp
		{
			// Every add advises a separate sink that carries only this one handler, and all other
			// delegate fields of that sink stay null. Adding the same handler twice therefore
			// advises two sinks.
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onhelpDelegate = value }); }
			// The match reads only m_onhelpDelegate, so a sink created for another event is never
			// taken for this one, even when both handlers wrap the same method.
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLElementEvents2_onclickEventHandler onclick
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLElementEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLElementEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLElementEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLElementEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLElementEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLElementEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLElementEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLElementEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLElementEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLElementEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLElementEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLElementEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLElementEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLElementEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLElementEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLElementEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLElementEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLElementEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLElementEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLElementEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLElementEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLElementEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLElementEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLElementEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLElementEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLElementEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLElementEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLElementEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLElementEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLElementEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLElementEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLElementEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLElementEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLElementEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLElementEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLElementEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLElementEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLElementEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLElementEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLElementEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLElementEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLElementEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLElementEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLElementEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLElementEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLElementEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLElementEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLElementEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLElementEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLElementEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLElementEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLElementEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLElementEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLElementEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLElementEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLElementEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLElementEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLElementEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLElementEvents2_SinkHelper
	{
		/// <summary>
		/// This field is internal so the provider's cookie lambdas can reach it. Each sink holds
		/// the cookie of its own advise only, which is why the cookie is kept per sink and not per
		/// provider.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// A sink built by the provider sets exactly one of these fields, the one for the event it
		/// was added to, and every other field stays null. Removal finds a sink by comparing that
		/// one field with the handler being removed.
		/// </summary>
		internal HTMLElementEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLElementEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLElementEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLElementEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLElementEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLElementEvents2_onresizeEventHandler m_onresizeDelegate;
		internal HTMLElementEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLElementEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLElementEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLElementEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLElementEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLElementEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLElementEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLElementEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLElementEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
		internal HTMLElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
	}
}
