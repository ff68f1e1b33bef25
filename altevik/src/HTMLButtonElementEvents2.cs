using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// Events the HTML engine raises on a button. Its connection point is found by this interface's GUID.
	/// </summary>
	[Guid("0144B58A-42BD-5920-99D8-041E6EA49C66")]
	public interface HTMLButtonElementEvents2
	{
		/// <summary>
		/// Keep these members in this order and with these return types. With no InterfaceType
		/// attribute, COM interop treats the interface as dual, so slot positions follow
		/// declaration order. Inserting, removing or swapping a member shifts which method a call
		/// at a given slot reaches. Of the 62 methods, 26 return bool and 36 return void. The split
		/// does not follow name families, so it has to be checked member by member.
		/// </summary>
		bool onhelp(IHTMLEventObj pEvtObj);
		bool onclick(IHTMLEventObj pEvtObj);
		bool ondblclick(IHTMLEventObj pEvtObj);
		/// <summary>
		/// onkeypress returns bool while its neighbours onkeydown and onkeyup return void. Keep
		/// that split in the delegates, the events and the sink fields.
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
		/// <summary>
		/// onbeforeupdate returns bool but onafterupdate returns void, and onerrorupdate and
		/// onrowexit return bool while onrowenter returns void. These pairs are not symmetric on
		/// purpose of the signature and must stay as declared.
		/// </summary>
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
		/// ondrag, ondragenter, ondragover and ondrop return bool, while ondragend and ondragleave
		/// return void.
		/// </summary>
		bool ondrag(IHTMLEventObj pEvtObj);
		void ondragend(IHTMLEventObj pEvtObj);
		bool ondragenter(IHTMLEventObj pEvtObj);
		bool ondragover(IHTMLEventObj pEvtObj);
		void ondragleave(IHTMLEventObj pEvtObj);
		bool ondrop(IHTMLEventObj pEvtObj);
		/// <summary>
		/// All six cut, copy and paste members return bool, the plain ones as well as the before
		/// ones.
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
		/// onactivate and ondeactivate return void, while onbeforedeactivate and onbeforeactivate
		/// below return bool. The before pair is also declared deactivate first.
		/// </summary>
		void onactivate(IHTMLEventObj pEvtObj);
		void ondeactivate(IHTMLEventObj pEvtObj);
		bool onbeforedeactivate(IHTMLEventObj pEvtObj);
		bool onbeforeactivate(IHTMLEventObj pEvtObj);
		void onfocusin(IHTMLEventObj pEvtObj);
		void onfocusout(IHTMLEventObj pEvtObj);
		void onmove(IHTMLEventObj pEvtObj);
		bool oncontrolselect(IHTMLEventObj pEvtObj);
		/// <summary>
		/// onmovestart returns bool while onmove and onmoveend return void. onresizestart below
		/// follows the same rule against onresize and onresizeend.
		/// </summary>
		bool onmovestart(IHTMLEventObj pEvtObj);
		void onmoveend(IHTMLEventObj pEvtObj);
		bool onresizestart(IHTMLEventObj pEvtObj);
		void onresizeend(IHTMLEventObj pEvtObj);
		/// <summary>
		/// onmousewheel returns bool, unlike the other mouse movement members above, which return
		/// void.
		/// </summary>
		bool onmousewheel(IHTMLEventObj pEvtObj);
	}

	/// <summary>
	/// Handlers of the HTMLButtonElementEvents2 events, one per event, with its signature.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onhelpEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// ComVisible(false) keeps each handler delegate out of the COM view of the assembly; the
	/// delegates serve as .NET event and field types. Each delegate's return type must equal that
	/// of the same-named method in HTMLButtonElementEvents2. Example: the onclick delegate returns
	/// bool because onclick does.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_ondblclickEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onkeypressEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// This delegate returns void, unlike the onkeypress delegate just above it, matching the
	/// source interface.
	/// </summary>
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onkeydownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onkeyupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onmouseoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onmouseoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onmousemoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onmousedownEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onmouseupEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onselectstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onfilterchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_ondragstartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onbeforeupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onafterupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onerrorupdateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onrowexitEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onrowenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_ondatasetchangedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_ondataavailableEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_ondatasetcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onlosecaptureEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onpropertychangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onscrollEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onfocusEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onblurEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onresizeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_ondragEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_ondragendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_ondragenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_ondragoverEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_ondragleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_ondropEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onbeforecutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_oncutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onbeforecopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_oncopyEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onbeforepasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onpasteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_oncontextmenuEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onrowsdeleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onrowsinsertedEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_oncellchangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onreadystatechangeEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onlayoutcompleteEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onpageEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onmouseenterEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onmouseleaveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_ondeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onbeforedeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onbeforeactivateEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onfocusinEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onfocusoutEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onmoveEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_oncontrolselectEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onmovestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onmoveendEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onresizestartEventHandler(IHTMLEventObj pEvtObj);
	[ComVisible(false)]
	public delegate void HTMLButtonElementEvents2_onresizeendEventHandler(IHTMLEventObj pEvtObj);
	/// <summary>
	/// This delegate returns bool, matching onmousewheel in the source interface, not the void
	/// mouse movement delegates.
	/// </summary>
	[ComVisible(false)]
	public delegate bool HTMLButtonElementEvents2_onmousewheelEventHandler(IHTMLEventObj pEvtObj);

	/// <summary>
	/// The HTMLButtonElementEvents2 events as .NET events.
	/// </summary>
	[ComEventInterface(typeof(HTMLButtonElementEvents2), typeof(HTMLButtonElementEvents2_EventProvider)), ComVisible(false)]
	public interface HTMLButtonElementEvents2_Event
	{
		/// <summary>
		/// The ComEventInterface attribute names HTMLButtonElementEvents2 as the source interface
		/// and HTMLButtonElementEvents2_EventProvider as the class that supplies these events. The
		/// provider implements this interface, so adding or renaming an event here needs the same
		/// event in the provider and a matching handler field in
		/// HTMLButtonElementEvents2_SinkHelper.
		/// </summary>
		event HTMLButtonElementEvents2_onhelpEventHandler onhelp;
		event HTMLButtonElementEvents2_onclickEventHandler onclick;
		event HTMLButtonElementEvents2_ondblclickEventHandler ondblclick;
		event HTMLButtonElementEvents2_onkeypressEventHandler onkeypress;
		event HTMLButtonElementEvents2_onkeydownEventHandler onkeydown;
		event HTMLButtonElementEvents2_onkeyupEventHandler onkeyup;
		event HTMLButtonElementEvents2_onmouseoutEventHandler onmouseout;
		event HTMLButtonElementEvents2_onmouseoverEventHandler onmouseover;
		event HTMLButtonElementEvents2_onmousemoveEventHandler onmousemove;
		event HTMLButtonElementEvents2_onmousedownEventHandler onmousedown;
		event HTMLButtonElementEvents2_onmouseupEventHandler onmouseup;
		event HTMLButtonElementEvents2_onselectstartEventHandler onselectstart;
		event HTMLButtonElementEvents2_onfilterchangeEventHandler onfilterchange;
		event HTMLButtonElementEvents2_ondragstartEventHandler ondragstart;
		event HTMLButtonElementEvents2_onbeforeupdateEventHandler onbeforeupdate;
		event HTMLButtonElementEvents2_onafterupdateEventHandler onafterupdate;
		event HTMLButtonElementEvents2_onerrorupdateEventHandler onerrorupdate;
		event HTMLButtonElementEvents2_onrowexitEventHandler onrowexit;
		event HTMLButtonElementEvents2_onrowenterEventHandler onrowenter;
		event HTMLButtonElementEvents2_ondatasetchangedEventHandler ondatasetchanged;
		event HTMLButtonElementEvents2_ondataavailableEventHandler ondataavailable;
		event HTMLButtonElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete;
		event HTMLButtonElementEvents2_onlosecaptureEventHandler onlosecapture;
		event HTMLButtonElementEvents2_onpropertychangeEventHandler onpropertychange;
		event HTMLButtonElementEvents2_onscrollEventHandler onscroll;
		event HTMLButtonElementEvents2_onfocusEventHandler onfocus;
		event HTMLButtonElementEvents2_onblurEventHandler onblur;
		event HTMLButtonElementEvents2_onresizeEventHandler onresize;
		event HTMLButtonElementEvents2_ondragEventHandler ondrag;
		event HTMLButtonElementEvents2_ondragendEventHandler ondragend;
		event HTMLButtonElementEvents2_ondragenterEventHandler ondragenter;
		event HTMLButtonElementEvents2_ondragoverEventHandler ondragover;
		event HTMLButtonElementEvents2_ondragleaveEventHandler ondragleave;
		event HTMLButtonElementEvents2_ondropEventHandler ondrop;
		event HTMLButtonElementEvents2_onbeforecutEventHandler onbeforecut;
		event HTMLButtonElementEvents2_oncutEventHandler oncut;
		event HTMLButtonElementEvents2_onbeforecopyEventHandler onbeforecopy;
		event HTMLButtonElementEvents2_oncopyEventHandler oncopy;
		event HTMLButtonElementEvents2_onbeforepasteEventHandler onbeforepaste;
		event HTMLButtonElementEvents2_onpasteEventHandler onpaste;
		event HTMLButtonElementEvents2_oncontextmenuEventHandler oncontextmenu;
		event HTMLButtonElementEvents2_onrowsdeleteEventHandler onrowsdelete;
		event HTMLButtonElementEvents2_onrowsinsertedEventHandler onrowsinserted;
		event HTMLButtonElementEvents2_oncellchangeEventHandler oncellchange;
		event HTMLButtonElementEvents2_onreadystatechangeEventHandler onreadystatechange;
		event HTMLButtonElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete;
		event HTMLButtonElementEvents2_onpageEventHandler onpage;
		event HTMLButtonElementEvents2_onmouseenterEventHandler onmouseenter;
		event HTMLButtonElementEvents2_onmouseleaveEventHandler onmouseleave;
		event HTMLButtonElementEvents2_onactivateEventHandler onactivate;
		event HTMLButtonElementEvents2_ondeactivateEventHandler ondeactivate;
		event HTMLButtonElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate;
		event HTMLButtonElementEvents2_onbeforeactivateEventHandler onbeforeactivate;
		event HTMLButtonElementEvents2_onfocusinEventHandler onfocusin;
		event HTMLButtonElementEvents2_onfocusoutEventHandler onfocusout;
		event HTMLButtonElementEvents2_onmoveEventHandler onmove;
		event HTMLButtonElementEvents2_oncontrolselectEventHandler oncontrolselect;
		event HTMLButtonElementEvents2_onmovestartEventHandler onmovestart;
		event HTMLButtonElementEvents2_onmoveendEventHandler onmoveend;
		event HTMLButtonElementEvents2_onresizestartEventHandler onresizestart;
		event HTMLButtonElementEvents2_onresizeendEventHandler onresizeend;
		event HTMLButtonElementEvents2_onmousewheelEventHandler onmousewheel;
	}

	/// <summary>
	/// Adding a handler advises a new sink that holds it on the source's HTMLButtonElementEvents2 connection point;
	/// removing the handler unadvises that sink.
	/// </summary>
	public sealed class HTMLButtonElementEvents2_EventProvider : HTMLButtonElementEvents2_Event
	{
		/// <summary>
		/// There is one sink collection per provider instance, shared by the sinks of all 62 events
		/// and bound to the single connection point found in the constructor. readonly keeps the
		/// provider tied to that collection for its lifetime, so no sink can be stranded in a
		/// replaced collection.
		/// </summary>
		private readonly ConnectionPointSinks<HTMLButtonElementEvents2_SinkHelper> m_sinks;

		/// <summary>
		/// Finds the HTMLButtonElementEvents2 connection point of <paramref name="source"/>.
		/// </summary>
		public HTMLButtonElementEvents2_EventProvider(IConnectionPointContainer source)
		{
			// The GUID comes from the Guid attribute on HTMLButtonElementEvents2, so every sink
			// this provider advises goes to that one connection point of source, whichever event
			// it was added under. The two lambdas give the sink collection read and write access
			// to m_dwCookie on each sink. No other provider code reads or writes the cookie, so
			// the value stored through the setter is the one the getter later hands back for that
			// sink.
			m_sinks = new ConnectionPointSinks<HTMLButtonElementEvents2_SinkHelper>(source, typeof(HTMLButtonElementEvents2).GUID, s => s.m_dwCookie, (s, cookie) => s.m_dwCookie = cookie);
		}

		/// <summary>
		/// The explicit add and remove accessors leave the provider with no delegate field of its
		/// own for this event. The handler is kept in the sink created for it, and the provider has
		/// nothing to invoke the event from.
		/// </summary>
		public event HTMLButtonElementEvents2_onhelpEventHandler onhelp
		{
			// Every add builds a fresh sink with just this one handler field set, leaving the
			// other 61 handler fields null, and advises it. Handlers are never combined into a
			// multicast delegate here. Example: one handler added to onclick and two to onkeydown
			// give three advised sinks, each with its own m_dwCookie field. Adding the same
			// handler twice, or adding a null value, still advises one more sink each time.
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onhelpDelegate = value }); }
			// The selector must read the same field that the matching add sets. Pointing it at
			// another event's field would look for the handler in a field that the add never
			// filled. Keep each add and remove pair naming one field when copying or editing these
			// blocks.
			remove { m_sinks.Unadvise(s => s.m_onhelpDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onclickEventHandler onclick
		{
			// Adding this handler advises its own sink; it does not attach to a sink that already
			// holds a handler for another event.
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onclickDelegate = value }); }
			// Removal looks only at m_onclickDelegate. The same handler added under ondblclick is
			// not matched by this call.
			remove { m_sinks.Unadvise(s => s.m_onclickDelegate, value); }
		}

		public event HTMLButtonElementEvents2_ondblclickEventHandler ondblclick
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_ondblclickDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondblclickDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onkeypressEventHandler onkeypress
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onkeypressDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeypressDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onkeydownEventHandler onkeydown
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onkeydownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeydownDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onkeyupEventHandler onkeyup
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onkeyupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onkeyupDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onmouseoutEventHandler onmouseout
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onmouseoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoutDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onmouseoverEventHandler onmouseover
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onmouseoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseoverDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onmousemoveEventHandler onmousemove
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onmousemoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousemoveDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onmousedownEventHandler onmousedown
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onmousedownDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousedownDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onmouseupEventHandler onmouseup
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onmouseupDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseupDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onselectstartEventHandler onselectstart
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onselectstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onselectstartDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onfilterchangeEventHandler onfilterchange
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onfilterchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfilterchangeDelegate, value); }
		}

		public event HTMLButtonElementEvents2_ondragstartEventHandler ondragstart
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_ondragstartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragstartDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onbeforeupdateEventHandler onbeforeupdate
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onbeforeupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeupdateDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onafterupdateEventHandler onafterupdate
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onafterupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onafterupdateDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onerrorupdateEventHandler onerrorupdate
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onerrorupdateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onerrorupdateDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onrowexitEventHandler onrowexit
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onrowexitDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowexitDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onrowenterEventHandler onrowenter
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onrowenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowenterDelegate, value); }
		}

		public event HTMLButtonElementEvents2_ondatasetchangedEventHandler ondatasetchanged
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_ondatasetchangedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetchangedDelegate, value); }
		}

		public event HTMLButtonElementEvents2_ondataavailableEventHandler ondataavailable
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_ondataavailableDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondataavailableDelegate, value); }
		}

		public event HTMLButtonElementEvents2_ondatasetcompleteEventHandler ondatasetcomplete
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_ondatasetcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondatasetcompleteDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onlosecaptureEventHandler onlosecapture
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onlosecaptureDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlosecaptureDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onpropertychangeEventHandler onpropertychange
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onpropertychangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpropertychangeDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onscrollEventHandler onscroll
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onscrollDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onscrollDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onfocusEventHandler onfocus
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onfocusDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onblurEventHandler onblur
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onblurDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onblurDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onresizeEventHandler onresize
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onresizeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeDelegate, value); }
		}

		public event HTMLButtonElementEvents2_ondragEventHandler ondrag
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_ondragDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragDelegate, value); }
		}

		public event HTMLButtonElementEvents2_ondragendEventHandler ondragend
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_ondragendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragendDelegate, value); }
		}

		public event HTMLButtonElementEvents2_ondragenterEventHandler ondragenter
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_ondragenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragenterDelegate, value); }
		}

		public event HTMLButtonElementEvents2_ondragoverEventHandler ondragover
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_ondragoverDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragoverDelegate, value); }
		}

		public event HTMLButtonElementEvents2_ondragleaveEventHandler ondragleave
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_ondragleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondragleaveDelegate, value); }
		}

		public event HTMLButtonElementEvents2_ondropEventHandler ondrop
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_ondropDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondropDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onbeforecutEventHandler onbeforecut
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onbeforecutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecutDelegate, value); }
		}

		public event HTMLButtonElementEvents2_oncutEventHandler oncut
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_oncutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncutDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onbeforecopyEventHandler onbeforecopy
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onbeforecopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforecopyDelegate, value); }
		}

		public event HTMLButtonElementEvents2_oncopyEventHandler oncopy
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_oncopyDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncopyDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onbeforepasteEventHandler onbeforepaste
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onbeforepasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforepasteDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onpasteEventHandler onpaste
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onpasteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpasteDelegate, value); }
		}

		public event HTMLButtonElementEvents2_oncontextmenuEventHandler oncontextmenu
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_oncontextmenuDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontextmenuDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onrowsdeleteEventHandler onrowsdelete
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onrowsdeleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsdeleteDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onrowsinsertedEventHandler onrowsinserted
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onrowsinsertedDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onrowsinsertedDelegate, value); }
		}

		public event HTMLButtonElementEvents2_oncellchangeEventHandler oncellchange
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_oncellchangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncellchangeDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onreadystatechangeEventHandler onreadystatechange
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onreadystatechangeDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onreadystatechangeDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onlayoutcompleteEventHandler onlayoutcomplete
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onlayoutcompleteDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onlayoutcompleteDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onpageEventHandler onpage
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onpageDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onpageDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onmouseenterEventHandler onmouseenter
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onmouseenterDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseenterDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onmouseleaveEventHandler onmouseleave
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onmouseleaveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmouseleaveDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onactivateEventHandler onactivate
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onactivateDelegate, value); }
		}

		public event HTMLButtonElementEvents2_ondeactivateEventHandler ondeactivate
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_ondeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_ondeactivateDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onbeforedeactivateEventHandler onbeforedeactivate
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onbeforedeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforedeactivateDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onbeforeactivateEventHandler onbeforeactivate
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onbeforeactivateDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onbeforeactivateDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onfocusinEventHandler onfocusin
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onfocusinDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusinDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onfocusoutEventHandler onfocusout
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onfocusoutDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onfocusoutDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onmoveEventHandler onmove
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onmoveDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveDelegate, value); }
		}

		public event HTMLButtonElementEvents2_oncontrolselectEventHandler oncontrolselect
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_oncontrolselectDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_oncontrolselectDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onmovestartEventHandler onmovestart
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onmovestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmovestartDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onmoveendEventHandler onmoveend
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onmoveendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmoveendDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onresizestartEventHandler onresizestart
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onresizestartDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizestartDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onresizeendEventHandler onresizeend
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onresizeendDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onresizeendDelegate, value); }
		}

		public event HTMLButtonElementEvents2_onmousewheelEventHandler onmousewheel
		{
			add { m_sinks.Advise(new HTMLButtonElementEvents2_SinkHelper { m_onmousewheelDelegate = value }); }
			remove { m_sinks.Unadvise(s => s.m_onmousewheelDelegate, value); }
		}
	}

	/// <summary>
	/// The cookie of the sink's advise and the handler of each event, set by the event provider.
	/// </summary>
	public sealed partial class HTMLButtonElementEvents2_SinkHelper
	{
		/// <summary>
		/// IConnectionPoint.Advise returns its cookie as an int out parameter, which is why this
		/// field is int. The field is 0 from construction until the sink collection writes it
		/// through the setter lambda that the provider's constructor passes in.
		/// </summary>
		internal int m_dwCookie;
		/// <summary>
		/// These fields are internal rather than private so the provider's object initializers can
		/// set them and its Unadvise selectors can read them. A sink created by the provider has
		/// exactly one handler field set: the one for the event it was added under. Each field's
		/// delegate type must stay the same as the matching event's in the provider.
		/// </summary>
		internal HTMLButtonElementEvents2_onhelpEventHandler m_onhelpDelegate;
		internal HTMLButtonElementEvents2_onclickEventHandler m_onclickDelegate;
		internal HTMLButtonElementEvents2_ondblclickEventHandler m_ondblclickDelegate;
		internal HTMLButtonElementEvents2_onkeypressEventHandler m_onkeypressDelegate;
		internal HTMLButtonElementEvents2_onkeydownEventHandler m_onkeydownDelegate;
		internal HTMLButtonElementEvents2_onkeyupEventHandler m_onkeyupDelegate;
		internal HTMLButtonElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate;
		internal HTMLButtonElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate;
		internal HTMLButtonElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate;
		internal HTMLButtonElementEvents2_onmousedownEventHandler m_onmousedownDelegate;
		internal HTMLButtonElementEvents2_onmouseupEventHandler m_onmouseupDelegate;
		internal HTMLButtonElementEvents2_onselectstartEventHandler m_onselectstartDelegate;
		internal HTMLButtonElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate;
		internal HTMLButtonElementEvents2_ondragstartEventHandler m_ondragstartDelegate;
		internal HTMLButtonElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate;
		internal HTMLButtonElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate;
		internal HTMLButtonElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate;
		internal HTMLButtonElementEvents2_onrowexitEventHandler m_onrowexitDelegate;
		internal HTMLButtonElementEvents2_onrowenterEventHandler m_onrowenterDelegate;
		internal HTMLButtonElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate;
		internal HTMLButtonElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate;
		internal HTMLButtonElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate;
		internal HTMLButtonElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate;
		internal HTMLButtonElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate;
		internal HTMLButtonElementEvents2_onscrollEventHandler m_onscrollDelegate;
		internal HTMLButtonElementEvents2_onfocusEventHandler m_onfocusDelegate;
		internal HTMLButtonElementEvents2_onblurEventHandler m_onblurDelegate;
		internal HTMLButtonElementEvents2_onresizeEventHandler m_onresizeDelegate;
		internal HTMLButtonElementEvents2_ondragEventHandler m_ondragDelegate;
		internal HTMLButtonElementEvents2_ondragendEventHandler m_ondragendDelegate;
		internal HTMLButtonElementEvents2_ondragenterEventHandler m_ondragenterDelegate;
		internal HTMLButtonElementEvents2_ondragoverEventHandler m_ondragoverDelegate;
		internal HTMLButtonElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate;
		internal HTMLButtonElementEvents2_ondropEventHandler m_ondropDelegate;
		internal HTMLButtonElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate;
		internal HTMLButtonElementEvents2_oncutEventHandler m_oncutDelegate;
		internal HTMLButtonElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate;
		internal HTMLButtonElementEvents2_oncopyEventHandler m_oncopyDelegate;
		internal HTMLButtonElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate;
		internal HTMLButtonElementEvents2_onpasteEventHandler m_onpasteDelegate;
		internal HTMLButtonElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate;
		internal HTMLButtonElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate;
		internal HTMLButtonElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate;
		internal HTMLButtonElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate;
		internal HTMLButtonElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate;
		internal HTMLButtonElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate;
		internal HTMLButtonElementEvents2_onpageEventHandler m_onpageDelegate;
		internal HTMLButtonElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate;
		internal HTMLButtonElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate;
		internal HTMLButtonElementEvents2_onactivateEventHandler m_onactivateDelegate;
		internal HTMLButtonElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate;
		internal HTMLButtonElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate;
		internal HTMLButtonElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate;
		internal HTMLButtonElementEvents2_onfocusinEventHandler m_onfocusinDelegate;
		internal HTMLButtonElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate;
		internal HTMLButtonElementEvents2_onmoveEventHandler m_onmoveDelegate;
		internal HTMLButtonElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate;
		internal HTMLButtonElementEvents2_onmovestartEventHandler m_onmovestartDelegate;
		internal HTMLButtonElementEvents2_onmoveendEventHandler m_onmoveendDelegate;
		internal HTMLButtonElementEvents2_onresizestartEventHandler m_onresizestartDelegate;
		internal HTMLButtonElementEvents2_onresizeendEventHandler m_onresizeendDelegate;
		internal HTMLButtonElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate;
	}
}
