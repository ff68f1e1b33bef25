using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on a text input. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("49E52FCA-1EBF-58AE-9CDF-5BA2A6278DCE")]
	public interface HTMLInputTextElementEvents2
	{
		/// <summary>
		/// Member order fixes each method's slot in the interface that COM sees. Moving, inserting
		/// or removing a member shifts every slot after it, so calls from the engine would reach
		/// the wrong handlers. Each event named here also has a delegate, an event in
		/// HTMLInputTextElementEvents2_Event, an add and remove pair in the provider, and a field
		/// in the sink helper, all under the same name. A change to one of them needs the same
		/// change in all five places.
		/// </summary>
		void onselect(IHTMLEventObj pEvtObj);
		void onload(IHTMLEventObj pEvtObj);
		void onerror(IHTMLEventObj pEvtObj);
		void onabort(IHTMLEventObj pEvtObj);
		/// <summary>
		/// The methods that return bool keep that return type in their delegate, in the event type
		/// below and in the sink helper field. The void ones stay void throughout. A signature
		/// change made here has to be repeated in each of those declarations, or the names in the
		/// provider will no longer line up with these methods.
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
		bool onchange(IHTMLEventObj pEvtObj);
	}

	/// <summary>
	/// Handlers of the HTMLInputTextElementEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onselectEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// ComVisible(false) keeps these delegate types out of what is exposed to COM. They are used on
	/// the .NET side by the event interface, the provider and the sink helper.
	/// </summary>
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onloadEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onerrorEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onabortEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLInputTextElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLInputTextElementEvents2_onchangeEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLInputTextElementEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLInputTextElementEvents2), typeof(HTMLInputTextElementEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLInputTextElementEvents2_Event
	{
		/// <summary>
		/// ComEventInterface ties this .NET event interface to the source interface and to the
		/// provider type. The provider implements this interface, so the compiler holds its event
		/// names and handler types to these declarations. This interface is ComVisible(false) and
		/// carries no GUID, so it does not form part of what COM sees.
		/// </summary>
		event HTMLInputTextElementEvents2_onselectEventHandler onselect;
		event HTMLInputTextElementEvents2_onloadEventHandler onload;
		event HTMLInputTextElementEvents2_onerrorEventHandler onerror;
		event HTMLInputTextElementEvents2_onabortEventHandler onabort;
		event HTMLInputTextElementEvents2_onhelpEventHandler onhelp;
		event HTMLInputTextElementEvents2_onclickEventHandler onclick;
		event HTMLInputTextElementEvents2_ondblclickEventHandler ondblclick;
		event HTMLInputTextElementEvents2_onkeypressEventHandler onkeypress;
		event HTMLInputTextElementEvents2_onkeydownEventHandler onkeydown;
		event HTMLInputTextElementEvents2_onkeyupEventHandler onkeyup;
		event HTMLInputTextElementEvents2_onmouseoutEventHandler onmouseout;
		event HTMLInputTextElementEvents2_onmouseoverEventHandler onmouseover;
		event HTMLInputTextElementEvents2_onmousemoveEventHandler onmousemove;
		event HTMLInputTextElementEvents2_onmousedownEventHandler onmousedown;
		event HTMLInputTextElementEvents2_onmouseupEventHandler onmouseup;
		event HTMLInputTextElementEvents2_onselectstartEventHandler onselectstart;
		event HTMLInputTextElementEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLInputTextElementEvents2_ondragstartEventHandler ondragstart;
		event HTMLInputTextElementEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLInputTextElementEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLInputTextElementEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLInputTextElementEvents2_onrowexitEventHandler onrowexit;
		event HTMLInputTextElementEvents2_onrowenterEventHandler onrowenter;
		event HTMLInputTextElementEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLInputTextElementEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLInputTextElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLInputTextElementEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLInputTextElementEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLInputTextElementEvents2_onscrollEventHandler onscroll;
		event HTMLInputTextElementEvents2_onfocusEventHandler onfocus;
		event HTMLInputTextElementEvents2_onblurEventHandler onblur;
		event HTMLInputTextElementEvents2_onresizeEventHandler onresize;
		event HTMLInputTextElementEvents2_ondragEventHandler ondrag;
		event HTMLInputTextElementEvents2_ondragendEventHandler ondragend;
		event HTMLInputTextElementEvents2_ondragenterEventHandler ondragenter;
		event HTMLInputTextElementEvents2_ondragoverEventHandler ondragover;
		event HTMLInputTextElementEvents2_ondragleaveEventHandler ondragleave;
		event HTMLInputTextElementEvents2_ondropEventHandler ondrop;
		event HTMLInputTextElementEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLInputTextElementEvents2_oncutEventHandler oncut;
		event HTMLInputTextElementEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLInputTextElementEvents2_oncopyEventHandler oncopy;
		event HTMLInputTextElementEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLInputTextElementEvents2_onpasteEventHandler onpaste;
		event HTMLInputTextElementEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLInputTextElementEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLInputTextElementEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLInputTextElementEvents2_oncellchangeEventHandler oncellchange;
		event HTMLInputTextElementEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLInputTextElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLInputTextElementEvents2_onpageEventHandler onpage;
		event HTMLInputTextElementEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLInputTextElementEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLInputTextElementEvents2_onactivateEventHandler onactivate;
		event HTMLInputTextElementEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLInputTextElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLInputTextElementEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLInputTextElementEvents2_onfocusinEventHandler onfocusin;
		event HTMLInputTextElementEvents2_onfocusoutEventHandler onfocusout;
		event HTMLInputTextElementEvents2_onmoveEventHandler onmove;
		event HTMLInputTextElementEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLInputTextElementEvents2_onmovestartEventHandler onmovestart;
		event HTMLInputTextElementEvents2_onmoveendEventHandler onmoveend;
		event HTMLInputTextElementEvents2_onresizestartEventHandler onresizestart;
		event HTMLInputTextElementEvents2_onresizeendEventHandler onresizeend;
		event HTMLInputTextElementEvents2_onmousewheelEventHandler onmousewheel;
		event HTMLInputTextElementEvents2_onchangeEventHandler onchange;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLInputTextElementEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLInputTextElementEvents2_EventProvider : HTMLInputTextElementEvents2_Event
	{
		/// <summary>
		/// Readonly, so the provider keeps a single sink list for its whole life, bound to the
		/// connection point found in the constructor. The sinks of all events on this source share
		/// it, one sink per added handler.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLInputTextElementEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLInputTextElementEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLInputTextElementEvents2_EventProvider(IConnectionPointContainer source)
		{
			// The GUID comes from the Guid attribute on HTMLInputTextElementEvents2, so the
			// connection point looked up here changes with that attribute. The two lambdas are the
			// cookie getter and setter for the sink list. They let the cookie from each sink's
			// advise be kept on that sink and read back when the sink is unadvised.
			m_sinks = new ConnectionPointSinks<HTMLInputTextElementEvents2_SinkHelper>(source, typeof(HTMLInputTextElementEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// The explicit add and remove accessors mean the provider keeps no delegate field of its
		/// own. A handler is stored nowhere but in the sink advised for it. Every event below
		/// follows this same pattern, differing only in the field it sets and selects.
		/// </summary>
		public event HTMLInputTextElementEvents2_onselectEventHandler onselect
		{
			// Every add builds a new sink with only this event's field set, and advises it
			// separately. Adding the same handler twice therefore advises two sinks. An add with a
			// null value still advises a sink, one whose field is null.
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onselectDelegate = value }); }
			// The selector reads this event's field on each sink. Sinks made by another event's
			// add keep this field at its default null, because each sink is created with exactly
			// one field set. A non-null value can therefore only be found on a sink made by this
			// event's add accessor.
			remove { m_sinks.Unadvise(s => s.m_onselectDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onloadEventHandler onload
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onloadDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onloadDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onerrorEventHandler onerror
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onerrorDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onabortEventHandler onabort
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onabortDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onabortDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onhelpEventHandler onhelp
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onhelpDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onclickEventHandler onclick
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}

		public event HTMLInputTextElementEvents2_onchangeEventHandler onchange
		{
			add { m_sinks.Advise(new HTMLInputTextElementEvents2_SinkHelper { m_onchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onchangeDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLInputTextElementEvents2_SinkHelper
	{
		/// <summary>
		/// Stays at the int default 0 until the provider's cookie setter stores the value returned
		/// by advise. The provider reads it back through its cookie getter to unadvise this sink,
		/// so each sink carries its own cookie rather than sharing one.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// The provider's add accessors set exactly one of these fields in an object initializer
		/// when they create the sink, and leave the others null. They are internal so that the
		/// provider, in this assembly, can set them and select them by lambda when removing a
		/// handler.
		/// </summary>
		internal HTMLInputTextElementEvents2_onselectEventHandler m_onselectDelegate;
		internal HTMLInputTextElementEvents2_onloadEventHandler m_onloadDelegate;
		internal HTMLInputTextElementEvents2_onerrorEventHandler m_onerrorDelegate;
		internal HTMLInputTextElementEvents2_onabortEventHandler m_onabortDelegate;
		internal HTMLInputTextElementEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLInputTextElementEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLInputTextElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLInputTextElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLInputTextElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLInputTextElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLInputTextElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLInputTextElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLInputTextElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLInputTextElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLInputTextElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLInputTextElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLInputTextElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLInputTextElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLInputTextElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLInputTextElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLInputTextElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLInputTextElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLInputTextElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLInputTextElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLInputTextElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLInputTextElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLInputTextElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLInputTextElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLInputTextElementEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLInputTextElementEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLInputTextElementEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLInputTextElementEvents2_onresizeEventHandler m_onresizeDelegate;
		internal HTMLInputTextElementEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLInputTextElementEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLInputTextElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLInputTextElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLInputTextElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLInputTextElementEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLInputTextElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLInputTextElementEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLInputTextElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLInputTextElementEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLInputTextElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLInputTextElementEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLInputTextElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLInputTextElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLInputTextElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLInputTextElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLInputTextElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLInputTextElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLInputTextElementEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLInputTextElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLInputTextElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLInputTextElementEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLInputTextElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLInputTextElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLInputTextElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLInputTextElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLInputTextElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLInputTextElementEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLInputTextElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLInputTextElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLInputTextElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLInputTextElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLInputTextElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
		internal HTMLInputTextElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
		internal HTMLInputTextElementEvents2_onchangeEventHandler m_onchangeDelegate;
	}
}
