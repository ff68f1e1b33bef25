using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on a label. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("85B6B458-1356-5EC3-8C15-CC105ED7D2EF")]
	public interface HTMLLabelEvents2
	{
		/// <summary>
		/// Each member's name and return type here must match its delegate below, its event in
		/// HTMLLabelEvents2_Event, and its handler field in HTMLLabelEvents2_SinkHelper. A mismatch
		/// breaks the pairing between the engine's call and the stored handler. A bool member hands
		/// a result back to the engine, and a void member reports nothing.
		/// </summary>
		bool onhelp(IHTMLEventObj pEvtObj);
		bool onclick(IHTMLEventObj pEvtObj);
		bool ondblclick(IHTMLEventObj pEvtObj);
		bool onkeypress(IHTMLEventObj pEvtObj);
		/// <summary>
		/// From here the key and mouse button events carry no return value. Only onkeypress among
		/// the key events returns bool.
		/// </summary>
		void onkeydown(IHTMLEventObj pEvtObj);
		void onkeyup(IHTMLEventObj pEvtObj);
		void onmouseout(IHTMLEventObj pEvtObj);
		void onmouseover(IHTMLEventObj pEvtObj);
		void onmousemove(IHTMLEventObj pEvtObj);
		void onmousedown(IHTMLEventObj pEvtObj);
		void onmouseup(IHTMLEventObj pEvtObj);
		/// <summary>
		/// The selection, drag and clipboard events that open an action return bool.
		/// </summary>
		bool onselectstart(IHTMLEventObj pEvtObj);
		void onfilterchange(IHTMLEventObj pEvtObj);
		bool ondragstart(IHTMLEventObj pEvtObj);
		/// <summary>
		/// The before/after pairs split by return type: onbeforeupdate returns bool and
		/// onafterupdate is void.
		/// </summary>
		bool onbeforeupdate(IHTMLEventObj pEvtObj);
		void onafterupdate(IHTMLEventObj pEvtObj);
		bool onerrorupdate(IHTMLEventObj pEvtObj);
		/// <summary>
		/// Likewise onrowexit returns bool while onrowenter is void.
		/// </summary>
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
		/// Among the drag events, ondrag, ondragenter, ondragover and ondrop return bool, while
		/// ondragend and ondragleave are void.
		/// </summary>
		bool ondrag(IHTMLEventObj pEvtObj);
		void ondragend(IHTMLEventObj pEvtObj);
		bool ondragenter(IHTMLEventObj pEvtObj);
		bool ondragover(IHTMLEventObj pEvtObj);
		void ondragleave(IHTMLEventObj pEvtObj);
		bool ondrop(IHTMLEventObj pEvtObj);
		/// <summary>
		/// Each clipboard action has a before form and a plain form, and all six return bool.
		/// </summary>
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
		/// <summary>
		/// The activation events are void, but both onbefore... forms that follow them return bool.
		/// </summary>
		void onactivate(IHTMLEventObj pEvtObj);
		void ondeactivate(IHTMLEventObj pEvtObj);
		bool onbeforedeactivate(IHTMLEventObj pEvtObj);
		bool onbeforeactivate(IHTMLEventObj pEvtObj);
		void onfocusin(IHTMLEventObj pEvtObj);
		void onfocusout(IHTMLEventObj pEvtObj);
		void onmove(IHTMLEventObj pEvtObj);
		/// <summary>
		/// In the move and resize groups the start forms return bool and the end forms are void.
		/// Plain onmove and onresize are void.
		/// </summary>
		bool oncontrolselect(IHTMLEventObj pEvtObj);
		bool onmovestart(IHTMLEventObj pEvtObj);
		void onmoveend(IHTMLEventObj pEvtObj);
		bool onresizestart(IHTMLEventObj pEvtObj);
		void onresizeend(IHTMLEventObj pEvtObj);
		/// <summary>
		/// The last member. Members added after it need a delegate, an event, a provider accessor
		/// and a sink field, in the same shape as the others.
		/// </summary>
		bool onmousewheel(IHTMLEventObj pEvtObj);
	}

	/// <summary>
	/// Handlers of the HTMLLabelEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// ComVisible(false) keeps each handler delegate off the COM type export. Only .NET callers use
	/// these types. Each return type copies the return type of the HTMLLabelEvents2 member of the
	/// same name.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// The first void handler. Whatever a void handler does, nothing is returned to the engine.
	/// </summary>
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// Returns bool, as onselectstart does on the interface.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// ondrag returns bool, but ondragend just below it is void.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// The data-row events here are void, unlike onrowexit above.
	/// </summary>
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// Only the before forms of activation return bool. ondeactivate and onactivate around them are
	/// void.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLabelEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// The last delegate. The set of delegates must stay one-to-one with the interface members.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLLabelEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLLabelEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLLabelEvents2), typeof(HTMLLabelEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLLabelEvents2_Event
	{
		/// <summary>
		/// Event names copy the HTMLLabelEvents2 member names. Each event's delegate type fixes the
		/// signature a subscriber must supply, including whether it returns bool.
		/// </summary>
		event HTMLLabelEvents2_onhelpEventHandler onhelp;
		event HTMLLabelEvents2_onclickEventHandler onclick;
		event HTMLLabelEvents2_ondblclickEventHandler ondblclick;
		event HTMLLabelEvents2_onkeypressEventHandler onkeypress;
		event HTMLLabelEvents2_onkeydownEventHandler onkeydown;
		event HTMLLabelEvents2_onkeyupEventHandler onkeyup;
		event HTMLLabelEvents2_onmouseoutEventHandler onmouseout;
		event HTMLLabelEvents2_onmouseoverEventHandler onmouseover;
		event HTMLLabelEvents2_onmousemoveEventHandler onmousemove;
		event HTMLLabelEvents2_onmousedownEventHandler onmousedown;
		event HTMLLabelEvents2_onmouseupEventHandler onmouseup;
		event HTMLLabelEvents2_onselectstartEventHandler onselectstart;
		event HTMLLabelEvents2_onfilterchangeEventHandler onfilterchange;
		/// <summary>
		/// ondragstart takes a bool handler, matching its interface member.
		/// </summary>
		event HTMLLabelEvents2_ondragstartEventHandler ondragstart;
		event HTMLLabelEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLLabelEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLLabelEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLLabelEvents2_onrowexitEventHandler onrowexit;
		event HTMLLabelEvents2_onrowenterEventHandler onrowenter;
		event HTMLLabelEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLLabelEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLLabelEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLLabelEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLLabelEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLLabelEvents2_onscrollEventHandler onscroll;
		event HTMLLabelEvents2_onfocusEventHandler onfocus;
		event HTMLLabelEvents2_onblurEventHandler onblur;
		event HTMLLabelEvents2_onresizeEventHandler onresize;
		event HTMLLabelEvents2_ondragEventHandler ondrag;
		event HTMLLabelEvents2_ondragendEventHandler ondragend;
		event HTMLLabelEvents2_ondragenterEventHandler ondragenter;
		event HTMLLabelEvents2_ondragoverEventHandler ondragover;
		event HTMLLabelEvents2_ondragleaveEventHandler ondragleave;
		event HTMLLabelEvents2_ondropEventHandler ondrop;
		event HTMLLabelEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLLabelEvents2_oncutEventHandler oncut;
		event HTMLLabelEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLLabelEvents2_oncopyEventHandler oncopy;
		event HTMLLabelEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLLabelEvents2_onpasteEventHandler onpaste;
		event HTMLLabelEvents2_oncontextmenuEventHandler oncontextmenu;
		/// <summary>
		/// The row and cell events below take void handlers.
		/// </summary>
		event HTMLLabelEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLLabelEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLLabelEvents2_oncellchangeEventHandler oncellchange;
		event HTMLLabelEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLLabelEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLLabelEvents2_onpageEventHandler onpage;
		event HTMLLabelEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLLabelEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLLabelEvents2_onactivateEventHandler onactivate;
		event HTMLLabelEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLLabelEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLLabelEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLLabelEvents2_onfocusinEventHandler onfocusin;
		event HTMLLabelEvents2_onfocusoutEventHandler onfocusout;
		event HTMLLabelEvents2_onmoveEventHandler onmove;
		event HTMLLabelEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLLabelEvents2_onmovestartEventHandler onmovestart;
		event HTMLLabelEvents2_onmoveendEventHandler onmoveend;
		event HTMLLabelEvents2_onresizestartEventHandler onresizestart;
		event HTMLLabelEvents2_onresizeendEventHandler onresizeend;
		/// <summary>
		/// The last event. The ComEventInterface attribute ties this interface to HTMLLabelEvents2
		/// as the source and to HTMLLabelEvents2_EventProvider as the implementation.
		/// </summary>
		event HTMLLabelEvents2_onmousewheelEventHandler onmousewheel;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLLabelEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLLabelEvents2_EventProvider : HTMLLabelEvents2_Event
	{
		/// <summary>
		/// One readonly collection serves every event on this provider. All sinks, whatever event
		/// they carry, share one connection point and one set of cookies.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLLabelEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLLabelEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLLabelEvents2_EventProvider(IConnectionPointContainer source)
		{
			// The GUID passed here is the Guid attribute on HTMLLabelEvents2, so changing that
			// attribute changes which connection point every handler is advised on. The two
			// lambdas are the only path between the sink collection and a sink's cookie. The
			// setter stores the cookie from the advise on the sink that was advised, and the
			// getter reads it back when that sink is unadvised. Any change to m_dwCookie must keep
			// the two lambdas in step.
			m_sinks = new ConnectionPointSinks<HTMLLabelEvents2_SinkHelper>(source, typeof(HTMLLabelEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// Every accessor in this class follows one shape: add advises a new single-handler sink,
		/// and remove unadvises by the same field.
		/// </summary>
		public event HTMLLabelEvents2_onhelpEventHandler onhelp
		{
			// Each add builds a fresh sink holding only this handler, and every other handler
			// field on it stays null. Adding the same delegate twice advises two separate sinks
			// rather than merging them into one multicast delegate.
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onhelpDelegate = value }); }
			// The selector names the field that is compared with the handler being removed. It
			// must read the same field the matching add wrote, or no sink matches.
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLLabelEvents2_onclickEventHandler onclick
		{
			// One sink and one cookie per added handler. For example, two onclick handlers and one
			// onkeydown handler make three sinks and three cookies. Removing one onclick handler
			// unadvises one sink and leaves two advised.
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onclickDelegate = value }); }
			// Removal takes down only the sink whose m_onclickDelegate is this handler. Other
			// onclick sinks stay advised.
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLLabelEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLLabelEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLLabelEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLLabelEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLLabelEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLLabelEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLLabelEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLLabelEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLLabelEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		/// <summary>
		/// A bool event. Each onselectstart handler is called through its own sink, so each result
		/// reaches the engine separately rather than only the last result of a multicast call.
		/// </summary>
		public event HTMLLabelEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLLabelEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLLabelEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLLabelEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLLabelEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLLabelEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLLabelEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLLabelEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLLabelEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLLabelEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLLabelEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLLabelEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLLabelEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLLabelEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLLabelEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLLabelEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLLabelEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLLabelEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLLabelEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLLabelEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLLabelEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLLabelEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLLabelEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		/// <summary>
		/// The clipboard events are each advised and removed through their own field. A handler
		/// added to onbeforecut is not found by a remove on oncut.
		/// </summary>
		public event HTMLLabelEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLLabelEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLLabelEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLLabelEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLLabelEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLLabelEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLLabelEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLLabelEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLLabelEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLLabelEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLLabelEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLLabelEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLLabelEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLLabelEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLLabelEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLLabelEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLLabelEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		/// <summary>
		/// onbeforedeactivate and onbeforeactivate have separate fields, so a delegate added to one
		/// is removed only through that same event.
		/// </summary>
		public event HTMLLabelEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLLabelEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLLabelEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLLabelEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLLabelEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLLabelEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLLabelEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLLabelEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLLabelEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLLabelEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLLabelEvents2_onmousewheelEventHandler onmousewheel
		{
			// As with every event here, the new sink's m_dwCookie stays 0 until the collection's
			// setter stores the cookie from the advise.
			add { m_sinks.Advise(new HTMLLabelEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			// The last accessor. A new event needs both accessors, with the selector reading the
			// field that its add sets.
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLLabelEvents2_SinkHelper
	{
		/// <summary>
		/// This starts at 0 and holds the cookie of this sink's advise once the provider's setter
		/// lambda has run. The provider reads it back to unadvise, so it must not be reassigned
		/// elsewhere while the sink is advised.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// A sink built by the provider has exactly one of the handler fields below set. The rest
		/// stay null.
		/// </summary>
		internal HTMLLabelEvents2_onhelpEventHandler m_onhelpDelegate;
		/// <summary>
		/// Compared by the provider's onclick remove to find the sink to unadvise.
		/// </summary>
		internal HTMLLabelEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLLabelEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLLabelEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLLabelEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLLabelEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLLabelEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLLabelEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLLabelEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLLabelEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLLabelEvents2_onmouseupEventHandler m_onmouseupDelegate;
		/// <summary>
		/// Holds a bool handler. Its result is the value that sink returns for onselectstart.
		/// </summary>
		internal HTMLLabelEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLLabelEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLLabelEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLLabelEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLLabelEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLLabelEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLLabelEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLLabelEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLLabelEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLLabelEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLLabelEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLLabelEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLLabelEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLLabelEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLLabelEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLLabelEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLLabelEvents2_onresizeEventHandler m_onresizeDelegate;
		/// <summary>
		/// The drag fields mix bool and void handler types, following the interface's return types.
		/// </summary>
		internal HTMLLabelEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLLabelEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLLabelEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLLabelEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLLabelEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLLabelEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLLabelEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLLabelEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLLabelEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLLabelEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLLabelEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLLabelEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLLabelEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLLabelEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLLabelEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLLabelEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLLabelEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLLabelEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLLabelEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLLabelEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLLabelEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLLabelEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLLabelEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		/// <summary>
		/// The onbefore... activation fields hold bool handlers, and the plain activation fields
		/// hold void ones.
		/// </summary>
		internal HTMLLabelEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLLabelEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLLabelEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLLabelEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLLabelEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLLabelEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLLabelEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLLabelEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLLabelEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLLabelEvents2_onresizeendEventHandler m_onresizeendDelegate;
		/// <summary>
		/// The last handler field. Each event on the provider writes and matches exactly one field
		/// in this list.
		/// </summary>
		internal HTMLLabelEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
	}
}
