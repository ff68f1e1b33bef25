using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on a link element. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("FA102DC9-13F1-5EED-B015-0275D42CB051")]
	public interface HTMLLinkElementEvents2
	{
		/// <summary>
		/// Each member here has a delegate type, an event on HTMLLinkElementEvents2_Event and a
		/// sink field of the same name and signature. Changing one signature means changing all
		/// four in step.
		/// </summary>
		void onerror(IHTMLEventObj pEvtObj);
		/// <summary>
		/// onhelp is the first member that returns bool. For every bool member, the handler's
		/// result is what the member returns to whoever raised the event, while void members return
		/// nothing.
		/// </summary>
		bool onhelp(IHTMLEventObj pEvtObj);
		/// <summary>
		/// onclick, ondblclick and onkeypress return bool. The keyboard and mouse members that
		/// follow them return nothing, so their delegates must stay void.
		/// </summary>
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
		/// <summary>
		/// onselectstart and ondragstart return bool, while onfilterchange between them is void.
		/// The order alternates, so check each return type against this list rather than by
		/// position.
		/// </summary>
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
		/// Of the drag members, ondrag, ondragenter, ondragover and ondrop return bool, while
		/// ondragend and ondragleave are void. The matching delegates and sink fields must follow
		/// the same split.
		/// </summary>
		bool ondrag(IHTMLEventObj pEvtObj);
		void ondragend(IHTMLEventObj pEvtObj);
		bool ondragenter(IHTMLEventObj pEvtObj);
		bool ondragover(IHTMLEventObj pEvtObj);
		void ondragleave(IHTMLEventObj pEvtObj);
		bool ondrop(IHTMLEventObj pEvtObj);
		/// <summary>
		/// The clipboard members, from onbeforecut through onpaste, all return bool, as does
		/// oncontextmenu after them.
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
		void onactivate(IHTMLEventObj pEvtObj);
		void ondeactivate(IHTMLEventObj pEvtObj);
		/// <summary>
		/// onbeforedeactivate and onbeforeactivate return bool, while onactivate and ondeactivate
		/// above them are void.
		/// </summary>
		bool onbeforedeactivate(IHTMLEventObj pEvtObj);
		bool onbeforeactivate(IHTMLEventObj pEvtObj);
		void onfocusin(IHTMLEventObj pEvtObj);
		void onfocusout(IHTMLEventObj pEvtObj);
		void onmove(IHTMLEventObj pEvtObj);
		/// <summary>
		/// oncontrolselect, onmovestart, onresizestart and onmousewheel return bool. Their matching
		/// end members onmoveend and onresizeend are void.
		/// </summary>
		bool oncontrolselect(IHTMLEventObj pEvtObj);
		bool onmovestart(IHTMLEventObj pEvtObj);
		void onmoveend(IHTMLEventObj pEvtObj);
		bool onresizestart(IHTMLEventObj pEvtObj);
		void onresizeend(IHTMLEventObj pEvtObj);
		bool onmousewheel(IHTMLEventObj pEvtObj);
		void onload(IHTMLEventObj pEvtObj);
	}

	/// <summary>
	/// Handlers of the HTMLLinkElementEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onerrorEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// ComVisible(false) keeps each delegate type from being exposed to COM; they are used only on
	/// the .NET side of the event wiring.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// This returns bool to match ondrag on the source interface, even though the neighbouring
	/// ondragend delegate is void.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLLinkElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// onload's delegate is void, matching the last member of HTMLLinkElementEvents2.
	/// </summary>
	[ComVisible(false)]
	public delegate void HTMLLinkElementEvents2_onloadEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLLinkElementEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLLinkElementEvents2), typeof(HTMLLinkElementEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLLinkElementEvents2_Event
	{
		/// <summary>
		/// ComEventInterface names HTMLLinkElementEvents2 as the source interface and
		/// HTMLLinkElementEvents2_EventProvider as the class behind these events. Each event here
		/// mirrors one source member in the same order and with the same return type.
		/// </summary>
		event HTMLLinkElementEvents2_onerrorEventHandler onerror;
		event HTMLLinkElementEvents2_onhelpEventHandler onhelp;
		event HTMLLinkElementEvents2_onclickEventHandler onclick;
		event HTMLLinkElementEvents2_ondblclickEventHandler ondblclick;
		event HTMLLinkElementEvents2_onkeypressEventHandler onkeypress;
		event HTMLLinkElementEvents2_onkeydownEventHandler onkeydown;
		event HTMLLinkElementEvents2_onkeyupEventHandler onkeyup;
		event HTMLLinkElementEvents2_onmouseoutEventHandler onmouseout;
		event HTMLLinkElementEvents2_onmouseoverEventHandler onmouseover;
		event HTMLLinkElementEvents2_onmousemoveEventHandler onmousemove;
		event HTMLLinkElementEvents2_onmousedownEventHandler onmousedown;
		event HTMLLinkElementEvents2_onmouseupEventHandler onmouseup;
		event HTMLLinkElementEvents2_onselectstartEventHandler onselectstart;
		event HTMLLinkElementEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLLinkElementEvents2_ondragstartEventHandler ondragstart;
		event HTMLLinkElementEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLLinkElementEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLLinkElementEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLLinkElementEvents2_onrowexitEventHandler onrowexit;
		event HTMLLinkElementEvents2_onrowenterEventHandler onrowenter;
		event HTMLLinkElementEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLLinkElementEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLLinkElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLLinkElementEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLLinkElementEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLLinkElementEvents2_onscrollEventHandler onscroll;
		event HTMLLinkElementEvents2_onfocusEventHandler onfocus;
		event HTMLLinkElementEvents2_onblurEventHandler onblur;
		event HTMLLinkElementEvents2_onresizeEventHandler onresize;
		event HTMLLinkElementEvents2_ondragEventHandler ondrag;
		event HTMLLinkElementEvents2_ondragendEventHandler ondragend;
		event HTMLLinkElementEvents2_ondragenterEventHandler ondragenter;
		event HTMLLinkElementEvents2_ondragoverEventHandler ondragover;
		event HTMLLinkElementEvents2_ondragleaveEventHandler ondragleave;
		event HTMLLinkElementEvents2_ondropEventHandler ondrop;
		event HTMLLinkElementEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLLinkElementEvents2_oncutEventHandler oncut;
		event HTMLLinkElementEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLLinkElementEvents2_oncopyEventHandler oncopy;
		event HTMLLinkElementEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLLinkElementEvents2_onpasteEventHandler onpaste;
		event HTMLLinkElementEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLLinkElementEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLLinkElementEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLLinkElementEvents2_oncellchangeEventHandler oncellchange;
		event HTMLLinkElementEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLLinkElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLLinkElementEvents2_onpageEventHandler onpage;
		event HTMLLinkElementEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLLinkElementEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLLinkElementEvents2_onactivateEventHandler onactivate;
		event HTMLLinkElementEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLLinkElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLLinkElementEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLLinkElementEvents2_onfocusinEventHandler onfocusin;
		event HTMLLinkElementEvents2_onfocusoutEventHandler onfocusout;
		event HTMLLinkElementEvents2_onmoveEventHandler onmove;
		event HTMLLinkElementEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLLinkElementEvents2_onmovestartEventHandler onmovestart;
		event HTMLLinkElementEvents2_onmoveendEventHandler onmoveend;
		event HTMLLinkElementEvents2_onresizestartEventHandler onresizestart;
		event HTMLLinkElementEvents2_onresizeendEventHandler onresizeend;
		event HTMLLinkElementEvents2_onmousewheelEventHandler onmousewheel;
		/// <summary>
		/// onload ends the list. A new event needs a member on HTMLLinkElementEvents2, a delegate
		/// type, an event here, an add and remove pair on the provider, and a field on the sink
		/// helper, all with the same signature.
		/// </summary>
		event HTMLLinkElementEvents2_onloadEventHandler onload;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLLinkElementEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLLinkElementEvents2_EventProvider : HTMLLinkElementEvents2_Event
	{
		/// <summary>
		/// Holds every sink this provider has advised, across all events. Every add and remove
		/// below goes through this one collection.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLLinkElementEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLLinkElementEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLLinkElementEvents2_EventProvider(IConnectionPointContainer source)
		{
			// The GUID is read from the Guid attribute on HTMLLinkElementEvents2, so that
			// attribute alone decides which connection point of source the sinks are advised on.
			// The two lambdas are how the sink collection reads and stores each sink's cookie in
			// m_dwCookie. The cookie stored when a sink is advised is the one read back to
			// unadvise it, so both lambdas must name the same field.
			m_sinks = new ConnectionPointSinks<HTMLLinkElementEvents2_SinkHelper>(source, typeof(HTMLLinkElementEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// Events use explicit add and remove rather than a delegate field. Each handler therefore
		/// gets its own sink on the connection point instead of being combined into one multicast
		/// delegate.
		/// </summary>
		public event HTMLLinkElementEvents2_onerrorEventHandler onerror
		{
			// Each add builds a new sink that carries only this handler, and every other delegate
			// field on it stays null. Adding three handlers advises three sinks, and adding the
			// same handler twice advises two sinks, so it runs twice per event. If value is null,
			// the sink is still created with no delegate set at all.
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onerrorDelegate = value }); }
			// The selector picks which field of each sink is compared with value. It must name the
			// same field that the matching add sets; if it names another one, the sink that holds
			// this handler is never matched.
			remove { m_sinks.Unadvise(s => s.m_onerrorDelegate, value); }
		}

		/// <summary>
		/// This follows the same pattern as onerror: the add sets m_onhelpDelegate and the remove
		/// selects that same field. Because the delegate type returns bool, this is one of the
		/// handlers whose result is passed back.
		/// </summary>
		public event HTMLLinkElementEvents2_onhelpEventHandler onhelp
		{
			// A sink made here holds only m_onhelpDelegate. Removing this handler through any
			// other event's remove compares a different field and does not find it.
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onhelpDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onclickEventHandler onclick
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLLinkElementEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLLinkElementEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLLinkElementEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLLinkElementEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLLinkElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLLinkElementEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLLinkElementEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLLinkElementEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLLinkElementEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLLinkElementEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLLinkElementEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLLinkElementEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLLinkElementEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLLinkElementEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLLinkElementEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLLinkElementEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLLinkElementEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}

		public event HTMLLinkElementEvents2_onloadEventHandler onload
		{
			// This is the last event. Its add and remove use m_onloadDelegate, the last field on
			// the sink helper.
			add { m_sinks.Advise(new HTMLLinkElementEvents2_SinkHelper { m_onloadDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onloadDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLLinkElementEvents2_SinkHelper
	{
		/// <summary>
		/// The provider reaches this field only through the two lambdas it passes to
		/// ConnectionPointSinks. Renaming or retyping it means changing that constructor call too.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// On a sink created by the provider, at most one of these delegate fields is set, one per
		/// add; the rest stay null. The fields are internal so the provider can set them in an
		/// object initializer and read them in its remove selectors.
		/// </summary>
		internal HTMLLinkElementEvents2_onerrorEventHandler m_onerrorDelegate;
		internal HTMLLinkElementEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLLinkElementEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLLinkElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLLinkElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLLinkElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLLinkElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLLinkElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLLinkElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLLinkElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLLinkElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLLinkElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLLinkElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLLinkElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLLinkElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLLinkElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLLinkElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLLinkElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLLinkElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLLinkElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLLinkElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLLinkElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLLinkElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLLinkElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLLinkElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLLinkElementEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLLinkElementEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLLinkElementEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLLinkElementEvents2_onresizeEventHandler m_onresizeDelegate;
		internal HTMLLinkElementEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLLinkElementEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLLinkElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLLinkElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLLinkElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLLinkElementEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLLinkElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLLinkElementEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLLinkElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLLinkElementEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLLinkElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLLinkElementEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLLinkElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLLinkElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLLinkElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLLinkElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLLinkElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLLinkElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLLinkElementEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLLinkElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLLinkElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLLinkElementEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLLinkElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLLinkElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLLinkElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLLinkElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLLinkElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLLinkElementEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLLinkElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLLinkElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLLinkElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLLinkElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLLinkElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
		internal HTMLLinkElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
		/// <summary>
		/// This is the last delegate field, matching onload. A new event adds its field here
		/// alongside the matching provider event.
		/// </summary>
		internal HTMLLinkElementEvents2_onloadEventHandler m_onloadDelegate;
	}
}
