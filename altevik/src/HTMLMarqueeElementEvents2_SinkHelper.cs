/*
 * Receives marquee element events through the HTMLMarqueeElementEvents2 interface and forwards
 * each one to a handler delegate stored in a matching internal field. Every event method checks
 * its own field: when it is null, the void methods simply return and the bool methods return
 * false; otherwise the event object is passed on unchanged. The fields are internal, so code in
 * the same assembly attaches or removes handlers by assigning them directly. The constructor
 * starts every field at null and the integer cookie at 0. With ClassInterfaceType.None, COM
 * clients see only the implemented interface, and FHidden marks the type hidden in the type
 * library.
 */
using System;
using System.Runtime.InteropServices;

namespace altevik
{
	#region HTMLMarqueeElementEvents2.SinkHelper

	/// <summary>
	/// COM source sink for interface/dispinterface HTMLMarqueeElementEvents2.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class HTMLMarqueeElementEvents2_SinkHelper : HTMLMarqueeElementEvents2
	{
		/// <summary>
		/// This member supports .NET infrastructure and is not intended to be used directly from your code.
		/// </summary>
		internal Int32 m_dwCookie;

		/// <summary>
		/// Each m_on...Delegate field holds the handler for the event method of the same name, and
		/// that method reads only this one field. Null means no handler, so the event is dropped
		/// (void methods) or answered with false (bool methods). The field may hold a combined
		/// delegate, in which case every handler in it runs in order on each call.
		/// </summary>
		internal HTMLMarqueeElementEvents2_onselectEventHandler m_onselectDelegate = null;

		internal HTMLMarqueeElementEvents2_onbounceEventHandler m_onbounceDelegate = null;

		internal HTMLMarqueeElementEvents2_onfinishEventHandler m_onfinishDelegate = null;

		internal HTMLMarqueeElementEvents2_onstartEventHandler m_onstartDelegate = null;

		/// <summary>
		/// The handler types for onhelp, onclick, ondblclick and the other bool-returning events
		/// return a bool. The event method passes that value back to its caller, so a handler
		/// stored here decides the method's result.
		/// </summary>
		internal HTMLMarqueeElementEvents2_onhelpEventHandler m_onhelpDelegate = null;

		internal HTMLMarqueeElementEvents2_onclickEventHandler m_onclickDelegate = null;

		internal HTMLMarqueeElementEvents2_ondblclickEventHandler m_ondblclickDelegate = null;

		internal HTMLMarqueeElementEvents2_onkeypressEventHandler m_onkeypressDelegate = null;

		/// <summary>
		/// onkeydown and onkeyup return void, unlike onkeypress, so a handler stored here has its
		/// own result, if any, ignored. Only the bool-returning event methods report anything back.
		/// </summary>
		internal HTMLMarqueeElementEvents2_onkeydownEventHandler m_onkeydownDelegate = null;

		internal HTMLMarqueeElementEvents2_onkeyupEventHandler m_onkeyupDelegate = null;

		internal HTMLMarqueeElementEvents2_onmouseoutEventHandler m_onmouseoutDelegate = null;

		internal HTMLMarqueeElementEvents2_onmouseoverEventHandler m_onmouseoverDelegate = null;

		internal HTMLMarqueeElementEvents2_onmousemoveEventHandler m_onmousemoveDelegate = null;

		internal HTMLMarqueeElementEvents2_onmousedownEventHandler m_onmousedownDelegate = null;

		internal HTMLMarqueeElementEvents2_onmouseupEventHandler m_onmouseupDelegate = null;

		/// <summary>
		/// Unlike the mouse fields just above, this handler's bool result is returned by
		/// onselectstart. Leaving the field null makes onselectstart return false.
		/// </summary>
		internal HTMLMarqueeElementEvents2_onselectstartEventHandler m_onselectstartDelegate = null;

		internal HTMLMarqueeElementEvents2_onfilterchangeEventHandler m_onfilterchangeDelegate = null;

		internal HTMLMarqueeElementEvents2_ondragstartEventHandler m_ondragstartDelegate = null;

		internal HTMLMarqueeElementEvents2_onbeforeupdateEventHandler m_onbeforeupdateDelegate = null;

		internal HTMLMarqueeElementEvents2_onafterupdateEventHandler m_onafterupdateDelegate = null;

		internal HTMLMarqueeElementEvents2_onerrorupdateEventHandler m_onerrorupdateDelegate = null;

		internal HTMLMarqueeElementEvents2_onrowexitEventHandler m_onrowexitDelegate = null;

		internal HTMLMarqueeElementEvents2_onrowenterEventHandler m_onrowenterDelegate = null;

		internal HTMLMarqueeElementEvents2_ondatasetchangedEventHandler m_ondatasetchangedDelegate = null;

		internal HTMLMarqueeElementEvents2_ondataavailableEventHandler m_ondataavailableDelegate = null;

		internal HTMLMarqueeElementEvents2_ondatasetcompleteEventHandler m_ondatasetcompleteDelegate = null;

		internal HTMLMarqueeElementEvents2_onlosecaptureEventHandler m_onlosecaptureDelegate = null;

		/// <summary>
		/// Read only by onpropertychange, which returns void, so nothing this handler produces
		/// reaches the caller.
		/// </summary>
		internal HTMLMarqueeElementEvents2_onpropertychangeEventHandler m_onpropertychangeDelegate = null;

		internal HTMLMarqueeElementEvents2_onscrollEventHandler m_onscrollDelegate = null;

		internal HTMLMarqueeElementEvents2_onfocusEventHandler m_onfocusDelegate = null;

		internal HTMLMarqueeElementEvents2_onblurEventHandler m_onblurDelegate = null;

		internal HTMLMarqueeElementEvents2_onresizeEventHandler m_onresizeDelegate = null;

		internal HTMLMarqueeElementEvents2_ondragEventHandler m_ondragDelegate = null;

		internal HTMLMarqueeElementEvents2_ondragendEventHandler m_ondragendDelegate = null;

		internal HTMLMarqueeElementEvents2_ondragenterEventHandler m_ondragenterDelegate = null;

		internal HTMLMarqueeElementEvents2_ondragoverEventHandler m_ondragoverDelegate = null;

		internal HTMLMarqueeElementEvents2_ondragleaveEventHandler m_ondragleaveDelegate = null;

		/// <summary>
		/// Used by ondrop, which returns this handler's bool. Both ondragenter and ondragover also
		/// return a bool taken from their own fields, while ondragend and ondragleave do not.
		/// </summary>
		internal HTMLMarqueeElementEvents2_ondropEventHandler m_ondropDelegate = null;

		internal HTMLMarqueeElementEvents2_onbeforecutEventHandler m_onbeforecutDelegate = null;

		internal HTMLMarqueeElementEvents2_oncutEventHandler m_oncutDelegate = null;

		internal HTMLMarqueeElementEvents2_onbeforecopyEventHandler m_onbeforecopyDelegate = null;

		internal HTMLMarqueeElementEvents2_oncopyEventHandler m_oncopyDelegate = null;

		internal HTMLMarqueeElementEvents2_onbeforepasteEventHandler m_onbeforepasteDelegate = null;

		internal HTMLMarqueeElementEvents2_onpasteEventHandler m_onpasteDelegate = null;

		/// <summary>
		/// oncontextmenu returns this handler's bool, or false when the field is null.
		/// </summary>
		internal HTMLMarqueeElementEvents2_oncontextmenuEventHandler m_oncontextmenuDelegate = null;

		internal HTMLMarqueeElementEvents2_onrowsdeleteEventHandler m_onrowsdeleteDelegate = null;

		internal HTMLMarqueeElementEvents2_onrowsinsertedEventHandler m_onrowsinsertedDelegate = null;

		internal HTMLMarqueeElementEvents2_oncellchangeEventHandler m_oncellchangeDelegate = null;

		internal HTMLMarqueeElementEvents2_onreadystatechangeEventHandler m_onreadystatechangeDelegate = null;

		internal HTMLMarqueeElementEvents2_onlayoutcompleteEventHandler m_onlayoutcompleteDelegate = null;

		internal HTMLMarqueeElementEvents2_onpageEventHandler m_onpageDelegate = null;

		/// <summary>
		/// onmouseenter and onmouseleave return void. Their handlers run only for their own events,
		/// and the onmouseover and onmouseout fields are not consulted.
		/// </summary>
		internal HTMLMarqueeElementEvents2_onmouseenterEventHandler m_onmouseenterDelegate = null;

		internal HTMLMarqueeElementEvents2_onmouseleaveEventHandler m_onmouseleaveDelegate = null;

		internal HTMLMarqueeElementEvents2_onactivateEventHandler m_onactivateDelegate = null;

		internal HTMLMarqueeElementEvents2_ondeactivateEventHandler m_ondeactivateDelegate = null;

		/// <summary>
		/// Read by onbeforedeactivate, which returns this handler's bool. ondeactivate and
		/// onactivate return void and read separate fields.
		/// </summary>
		internal HTMLMarqueeElementEvents2_onbeforedeactivateEventHandler m_onbeforedeactivateDelegate = null;

		internal HTMLMarqueeElementEvents2_onbeforeactivateEventHandler m_onbeforeactivateDelegate = null;

		internal HTMLMarqueeElementEvents2_onfocusinEventHandler m_onfocusinDelegate = null;

		internal HTMLMarqueeElementEvents2_onfocusoutEventHandler m_onfocusoutDelegate = null;

		internal HTMLMarqueeElementEvents2_onmoveEventHandler m_onmoveDelegate = null;

		internal HTMLMarqueeElementEvents2_oncontrolselectEventHandler m_oncontrolselectDelegate = null;

		internal HTMLMarqueeElementEvents2_onmovestartEventHandler m_onmovestartDelegate = null;

		internal HTMLMarqueeElementEvents2_onmoveendEventHandler m_onmoveendDelegate = null;

		internal HTMLMarqueeElementEvents2_onresizestartEventHandler m_onresizestartDelegate = null;

		internal HTMLMarqueeElementEvents2_onresizeendEventHandler m_onresizeendDelegate = null;

		internal HTMLMarqueeElementEvents2_onmousewheelEventHandler m_onmousewheelDelegate = null;

		/// <summary>
		/// Last delegate field. The constructor also resets this one to null, so a new sink starts
		/// with nothing attached.
		/// </summary>
		internal HTMLMarqueeElementEvents2_onchangeEventHandler m_onchangeDelegate = null;

		/// <summary>
		/// Hands the event object to the stored handler as is. The return inside the if ends the
		/// method the same way falling through would, so with no handler the call does nothing and
		/// returns.
		/// </summary>
		public void onselect(IHTMLEventObj a)
		{
			if (this.m_onselectDelegate != null)
			{
				// Any exception thrown by the handler is not caught here and leaves this method to
				// its caller.
				this.m_onselectDelegate(a);
				return;
			}
		}

		public void onbounce(IHTMLEventObj a)
		{
			if (this.m_onbounceDelegate != null)
			{
				this.m_onbounceDelegate(a);
				return;
			}
		}

		public void onfinish(IHTMLEventObj a)
		{
			if (this.m_onfinishDelegate != null)
			{
				this.m_onfinishDelegate(a);
				return;
			}
		}

		public void onstart(IHTMLEventObj a)
		{
			if (this.m_onstartDelegate != null)
			{
				this.m_onstartDelegate(a);
				return;
			}
		}

		/// <summary>
		/// The &amp;&amp; short-circuits. With a null field the delegate is not invoked and false
		/// is returned. With a handler, its result is returned. If two handlers were combined,
		/// returning true and then false, both run and only the last one's false is returned.
		/// </summary>
		public bool onhelp(IHTMLEventObj a)
		{
			return (this.m_onhelpDelegate != null && this.m_onhelpDelegate(a));
		}

		/// <summary>
		/// Same pattern as onhelp: false when no handler is stored, otherwise the handler's own
		/// bool. The event object is not inspected or changed here.
		/// </summary>
		public bool onclick(IHTMLEventObj a)
		{
			return (this.m_onclickDelegate != null && this.m_onclickDelegate(a));
		}

		public bool ondblclick(IHTMLEventObj a)
		{
			return (this.m_ondblclickDelegate != null && this.m_ondblclickDelegate(a));
		}

		public bool onkeypress(IHTMLEventObj a)
		{
			return (this.m_onkeypressDelegate != null && this.m_onkeypressDelegate(a));
		}

		/// <summary>
		/// A void event with no value passed back. Whether a handler is attached or not, the caller
		/// sees the same completed call.
		/// </summary>
		public void onkeydown(IHTMLEventObj a)
		{
			if (this.m_onkeydownDelegate != null)
			{
				this.m_onkeydownDelegate(a);
				return;
			}
		}

		public void onkeyup(IHTMLEventObj a)
		{
			if (this.m_onkeyupDelegate != null)
			{
				this.m_onkeyupDelegate(a);
				return;
			}
		}

		public void onmouseout(IHTMLEventObj a)
		{
			if (this.m_onmouseoutDelegate != null)
			{
				this.m_onmouseoutDelegate(a);
				return;
			}
		}

		public void onmouseover(IHTMLEventObj a)
		{
			if (this.m_onmouseoverDelegate != null)
			{
				this.m_onmouseoverDelegate(a);
				return;
			}
		}

		public void onmousemove(IHTMLEventObj a)
		{
			if (this.m_onmousemoveDelegate != null)
			{
				this.m_onmousemoveDelegate(a);
				return;
			}
		}

		public void onmousedown(IHTMLEventObj a)
		{
			if (this.m_onmousedownDelegate != null)
			{
				this.m_onmousedownDelegate(a);
				return;
			}
		}

		public void onmouseup(IHTMLEventObj a)
		{
			if (this.m_onmouseupDelegate != null)
			{
				this.m_onmouseupDelegate(a);
				return;
			}
		}

		/// <summary>
		/// Returns false whenever m_onselectstartDelegate is null. The handler is consulted only
		/// when one has been assigned.
		/// </summary>
		public bool onselectstart(IHTMLEventObj a)
		{
			return (this.m_onselectstartDelegate != null && this.m_onselectstartDelegate(a));
		}

		public void onfilterchange(IHTMLEventObj a)
		{
			if (this.m_onfilterchangeDelegate != null)
			{
				this.m_onfilterchangeDelegate(a);
				return;
			}
		}

		/// <summary>
		/// ondragstart takes its bool from the handler. ondrag, ondragenter, ondragover and ondrop
		/// follow the same rule with their own fields.
		/// </summary>
		public bool ondragstart(IHTMLEventObj a)
		{
			return (this.m_ondragstartDelegate != null && this.m_ondragstartDelegate(a));
		}

		public bool onbeforeupdate(IHTMLEventObj a)
		{
			return (this.m_onbeforeupdateDelegate != null && this.m_onbeforeupdateDelegate(a));
		}

		public void onafterupdate(IHTMLEventObj a)
		{
			if (this.m_onafterupdateDelegate != null)
			{
				this.m_onafterupdateDelegate(a);
				return;
			}
		}

		public bool onerrorupdate(IHTMLEventObj a)
		{
			return (this.m_onerrorupdateDelegate != null && this.m_onerrorupdateDelegate(a));
		}

		public bool onrowexit(IHTMLEventObj a)
		{
			return (this.m_onrowexitDelegate != null && this.m_onrowexitDelegate(a));
		}

		public void onrowenter(IHTMLEventObj a)
		{
			if (this.m_onrowenterDelegate != null)
			{
				this.m_onrowenterDelegate(a);
				return;
			}
		}

		/// <summary>
		/// The three data-set events share this forwarding pattern. Each invokes only the delegate
		/// stored for its own name.
		/// </summary>
		public void ondatasetchanged(IHTMLEventObj a)
		{
			if (this.m_ondatasetchangedDelegate != null)
			{
				this.m_ondatasetchangedDelegate(a);
				return;
			}
		}

		public void ondataavailable(IHTMLEventObj a)
		{
			if (this.m_ondataavailableDelegate != null)
			{
				this.m_ondataavailableDelegate(a);
				return;
			}
		}

		public void ondatasetcomplete(IHTMLEventObj a)
		{
			if (this.m_ondatasetcompleteDelegate != null)
			{
				this.m_ondatasetcompleteDelegate(a);
				return;
			}
		}

		public void onlosecapture(IHTMLEventObj a)
		{
			if (this.m_onlosecaptureDelegate != null)
			{
				this.m_onlosecaptureDelegate(a);
				return;
			}
		}

		public void onpropertychange(IHTMLEventObj a)
		{
			if (this.m_onpropertychangeDelegate != null)
			{
				this.m_onpropertychangeDelegate(a);
				return;
			}
		}

		public void onscroll(IHTMLEventObj a)
		{
			if (this.m_onscrollDelegate != null)
			{
				this.m_onscrollDelegate(a);
				return;
			}
		}

		public void onfocus(IHTMLEventObj a)
		{
			if (this.m_onfocusDelegate != null)
			{
				this.m_onfocusDelegate(a);
				return;
			}
		}

		public void onblur(IHTMLEventObj a)
		{
			if (this.m_onblurDelegate != null)
			{
				this.m_onblurDelegate(a);
				return;
			}
		}

		public void onresize(IHTMLEventObj a)
		{
			if (this.m_onresizeDelegate != null)
			{
				this.m_onresizeDelegate(a);
				return;
			}
		}

		/// <summary>
		/// Unlike ondragend and ondragleave, which return void, ondrag returns the handler's bool,
		/// or false with no handler.
		/// </summary>
		public bool ondrag(IHTMLEventObj a)
		{
			return (this.m_ondragDelegate != null && this.m_ondragDelegate(a));
		}

		public void ondragend(IHTMLEventObj a)
		{
			if (this.m_ondragendDelegate != null)
			{
				this.m_ondragendDelegate(a);
				return;
			}
		}

		public bool ondragenter(IHTMLEventObj a)
		{
			return (this.m_ondragenterDelegate != null && this.m_ondragenterDelegate(a));
		}

		public bool ondragover(IHTMLEventObj a)
		{
			return (this.m_ondragoverDelegate != null && this.m_ondragoverDelegate(a));
		}

		public void ondragleave(IHTMLEventObj a)
		{
			if (this.m_ondragleaveDelegate != null)
			{
				this.m_ondragleaveDelegate(a);
				return;
			}
		}

		public bool ondrop(IHTMLEventObj a)
		{
			return (this.m_ondropDelegate != null && this.m_ondropDelegate(a));
		}

		/// <summary>
		/// The cut, copy and paste methods, and the "before" versions of each, all return a bool
		/// this way. Each has its own field, so setting m_oncutDelegate does not affect
		/// onbeforecut.
		/// </summary>
		public bool onbeforecut(IHTMLEventObj a)
		{
			return (this.m_onbeforecutDelegate != null && this.m_onbeforecutDelegate(a));
		}

		public bool oncut(IHTMLEventObj a)
		{
			return (this.m_oncutDelegate != null && this.m_oncutDelegate(a));
		}

		public bool onbeforecopy(IHTMLEventObj a)
		{
			return (this.m_onbeforecopyDelegate != null && this.m_onbeforecopyDelegate(a));
		}

		public bool oncopy(IHTMLEventObj a)
		{
			return (this.m_oncopyDelegate != null && this.m_oncopyDelegate(a));
		}

		public bool onbeforepaste(IHTMLEventObj a)
		{
			return (this.m_onbeforepasteDelegate != null && this.m_onbeforepasteDelegate(a));
		}

		public bool onpaste(IHTMLEventObj a)
		{
			return (this.m_onpasteDelegate != null && this.m_onpasteDelegate(a));
		}

		/// <summary>
		/// With no handler assigned, the method returns false.
		/// </summary>
		public bool oncontextmenu(IHTMLEventObj a)
		{
			return (this.m_oncontextmenuDelegate != null && this.m_oncontextmenuDelegate(a));
		}

		public void onrowsdelete(IHTMLEventObj a)
		{
			if (this.m_onrowsdeleteDelegate != null)
			{
				this.m_onrowsdeleteDelegate(a);
				return;
			}
		}

		public void onrowsinserted(IHTMLEventObj a)
		{
			if (this.m_onrowsinsertedDelegate != null)
			{
				this.m_onrowsinsertedDelegate(a);
				return;
			}
		}

		public void oncellchange(IHTMLEventObj a)
		{
			if (this.m_oncellchangeDelegate != null)
			{
				this.m_oncellchangeDelegate(a);
				return;
			}
		}

		public void onreadystatechange(IHTMLEventObj a)
		{
			if (this.m_onreadystatechangeDelegate != null)
			{
				this.m_onreadystatechangeDelegate(a);
				return;
			}
		}

		public void onlayoutcomplete(IHTMLEventObj a)
		{
			if (this.m_onlayoutcompleteDelegate != null)
			{
				this.m_onlayoutcompleteDelegate(a);
				return;
			}
		}

		/// <summary>
		/// Forwards to m_onpageDelegate when one is set and otherwise returns without doing
		/// anything.
		/// </summary>
		public void onpage(IHTMLEventObj a)
		{
			if (this.m_onpageDelegate != null)
			{
				this.m_onpageDelegate(a);
				return;
			}
		}

		public void onmouseenter(IHTMLEventObj a)
		{
			if (this.m_onmouseenterDelegate != null)
			{
				this.m_onmouseenterDelegate(a);
				return;
			}
		}

		public void onmouseleave(IHTMLEventObj a)
		{
			if (this.m_onmouseleaveDelegate != null)
			{
				this.m_onmouseleaveDelegate(a);
				return;
			}
		}

		public void onactivate(IHTMLEventObj a)
		{
			if (this.m_onactivateDelegate != null)
			{
				this.m_onactivateDelegate(a);
				return;
			}
		}

		public void ondeactivate(IHTMLEventObj a)
		{
			if (this.m_ondeactivateDelegate != null)
			{
				this.m_ondeactivateDelegate(a);
				return;
			}
		}

		/// <summary>
		/// Short-circuit evaluation again: the delegate is invoked only if it is non-null, and its
		/// bool becomes the result.
		/// </summary>
		public bool onbeforedeactivate(IHTMLEventObj a)
		{
			return (this.m_onbeforedeactivateDelegate != null && this.m_onbeforedeactivateDelegate(a));
		}

		public bool onbeforeactivate(IHTMLEventObj a)
		{
			return (this.m_onbeforeactivateDelegate != null && this.m_onbeforeactivateDelegate(a));
		}

		public void onfocusin(IHTMLEventObj a)
		{
			if (this.m_onfocusinDelegate != null)
			{
				this.m_onfocusinDelegate(a);
				return;
			}
		}

		public void onfocusout(IHTMLEventObj a)
		{
			if (this.m_onfocusoutDelegate != null)
			{
				this.m_onfocusoutDelegate(a);
				return;
			}
		}

		public void onmove(IHTMLEventObj a)
		{
			if (this.m_onmoveDelegate != null)
			{
				this.m_onmoveDelegate(a);
				return;
			}
		}

		/// <summary>
		/// oncontrolselect, onmovestart, onresizestart and onmousewheel return the handler's bool.
		/// onmove, onmoveend and onresizeend are void.
		/// </summary>
		public bool oncontrolselect(IHTMLEventObj a)
		{
			return (this.m_oncontrolselectDelegate != null && this.m_oncontrolselectDelegate(a));
		}

		public bool onmovestart(IHTMLEventObj a)
		{
			return (this.m_onmovestartDelegate != null && this.m_onmovestartDelegate(a));
		}

		public void onmoveend(IHTMLEventObj a)
		{
			if (this.m_onmoveendDelegate != null)
			{
				this.m_onmoveendDelegate(a);
				return;
			}
		}

		public bool onresizestart(IHTMLEventObj a)
		{
			return (this.m_onresizestartDelegate != null && this.m_onresizestartDelegate(a));
		}

		public void onresizeend(IHTMLEventObj a)
		{
			if (this.m_onresizeendDelegate != null)
			{
				this.m_onresizeendDelegate(a);
				return;
			}
		}

		public bool onmousewheel(IHTMLEventObj a)
		{
			return (this.m_onmousewheelDelegate != null && this.m_onmousewheelDelegate(a));
		}

		/// <summary>
		/// Last event method. It returns void like onchange's neighbours and hands the event object
		/// to m_onchangeDelegate only when that field is set.
		/// </summary>
		public void onchange(IHTMLEventObj a)
		{
			if (this.m_onchangeDelegate != null)
			{
				this.m_onchangeDelegate(a);
				return;
			}
		}

		/// <summary>
		/// Internal, so only code in the same assembly can create a sink. The assignments repeat
		/// the values the field initializers already give, and their order does not matter because
		/// no event method runs during construction.
		/// </summary>
		internal HTMLMarqueeElementEvents2_SinkHelper()
		{
			// The cookie starts at 0. This class never changes it, so any other value must be
			// stored by code in the same assembly.
			this.m_dwCookie = 0;
			this.m_onselectDelegate = null;
			this.m_onbounceDelegate = null;
			this.m_onfinishDelegate = null;
			this.m_onstartDelegate = null;
			this.m_onhelpDelegate = null;
			this.m_onclickDelegate = null;
			this.m_ondblclickDelegate = null;
			this.m_onkeypressDelegate = null;
			this.m_onkeydownDelegate = null;
			this.m_onkeyupDelegate = null;
			this.m_onmouseoutDelegate = null;
			this.m_onmouseoverDelegate = null;
			this.m_onmousemoveDelegate = null;
			this.m_onmousedownDelegate = null;
			this.m_onmouseupDelegate = null;
			this.m_onselectstartDelegate = null;
			this.m_onfilterchangeDelegate = null;
			this.m_ondragstartDelegate = null;
			this.m_onbeforeupdateDelegate = null;
			this.m_onafterupdateDelegate = null;
			this.m_onerrorupdateDelegate = null;
			this.m_onrowexitDelegate = null;
			this.m_onrowenterDelegate = null;
			this.m_ondatasetchangedDelegate = null;
			this.m_ondataavailableDelegate = null;
			this.m_ondatasetcompleteDelegate = null;
			this.m_onlosecaptureDelegate = null;
			this.m_onpropertychangeDelegate = null;
			this.m_onscrollDelegate = null;
			this.m_onfocusDelegate = null;
			this.m_onblurDelegate = null;
			this.m_onresizeDelegate = null;
			this.m_ondragDelegate = null;
			this.m_ondragendDelegate = null;
			this.m_ondragenterDelegate = null;
			this.m_ondragoverDelegate = null;
			this.m_ondragleaveDelegate = null;
			this.m_ondropDelegate = null;
			this.m_onbeforecutDelegate = null;
			this.m_oncutDelegate = null;
			this.m_onbeforecopyDelegate = null;
			this.m_oncopyDelegate = null;
			this.m_onbeforepasteDelegate = null;
			this.m_onpasteDelegate = null;
			this.m_oncontextmenuDelegate = null;
			this.m_onrowsdeleteDelegate = null;
			this.m_onrowsinsertedDelegate = null;
			this.m_oncellchangeDelegate = null;
			this.m_onreadystatechangeDelegate = null;
			this.m_onlayoutcompleteDelegate = null;
			this.m_onpageDelegate = null;
			this.m_onmouseenterDelegate = null;
			this.m_onmouseleaveDelegate = null;
			this.m_onactivateDelegate = null;
			this.m_ondeactivateDelegate = null;
			this.m_onbeforedeactivateDelegate = null;
			this.m_onbeforeactivateDelegate = null;
			this.m_onfocusinDelegate = null;
			this.m_onfocusoutDelegate = null;
			this.m_onmoveDelegate = null;
			this.m_oncontrolselectDelegate = null;
			this.m_onmovestartDelegate = null;
			this.m_onmoveendDelegate = null;
			this.m_onresizestartDelegate = null;
			this.m_onresizeendDelegate = null;
			this.m_onmousewheelDelegate = null;
			// After this line every event method forwards nothing: void events return at once and
			// bool events return false until a field is assigned.
			this.m_onchangeDelegate = null;
		}
	}
	#endregion
}
