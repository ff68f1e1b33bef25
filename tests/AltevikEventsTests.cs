using altevik;
using Stubs;
using Xunit;

/// <summary>
/// altevik's event providers and sinks, fired by the MSHTML stand-in.
/// </summary>
public class AltevikEventsTests
{
	[Fact]
	public void DocumentClick_ReachesHandler_AndItsAnswerGoesBackToTheSource()
	{
		// The source is built for one event interface, and FireBool and Fire name that same
		// interface.
		var doc = new HtmlEventSource(typeof(HTMLDocumentEvents2));
		HTMLDocumentEvents2_Event events = new HTMLDocumentEvents2_EventProvider(doc);
		IHTMLEventObj received = null;
		events.onclick += e => { received = e; return true; };

		var click = new HtmlEventObj("click");
		// FireBool passes on the handler's return value, so the true returned below reaches the
		// caller.
		Assert.True(doc.FireBool<HTMLDocumentEvents2>(s => s.onclick(click)));
		Assert.Same(click, received);
	}

	[Fact]
	public void ElementSinks_DeliverTheirOwnEvents()
	{
		var input = new HtmlEventSource(typeof(HTMLInputTextElementEvents2));
		new HTMLInputTextElementEvents2_EventProvider(input).onchange += e => e.type == "change";
		Assert.True(input.FireBool<HTMLInputTextElementEvents2>(s => s.onchange(new HtmlEventObj("change"))));

		// The Marquee sink is not partial: its own file gives it the interface and the handler fields.
		var marquee = new HtmlEventSource(typeof(HTMLMarqueeElementEvents2));
		int bounces = 0;
		// onbounce returns nothing, so this lambda is only a counter.
		new HTMLMarqueeElementEvents2_EventProvider(marquee).onbounce += e => bounces++;
		marquee.Fire<HTMLMarqueeElementEvents2>(s => s.onbounce(new HtmlEventObj("bounce")));
		Assert.Equal(1, bounces);
	}

	[Fact]
	public void RemovedHandler_IsUnadvised_AndOtherHandlersStay()
	{
		var doc = new HtmlEventSource(typeof(HTMLDocumentEvents2));
		var events = new HTMLDocumentEvents2_EventProvider(doc);
		int clicks = 0, keys = 0;
		HTMLDocumentEvents2_onclickEventHandler onClick = e => { clicks++; return true; };
		events.onkeydown += e => keys++;
		events.onclick += onClick;

		events.onclick -= onClick;
		// No click handler is left, so the source gets false as it would with none ever added.
		Assert.False(doc.FireBool<HTMLDocumentEvents2>(s => s.onclick(new HtmlEventObj("click"))));
		doc.Fire<HTMLDocumentEvents2>(s => s.onkeydown(new HtmlEventObj("keydown")));
		Assert.Equal(0, clicks);
		Assert.Equal(1, keys);
		// One connection stays advised, because the keydown handler is still attached.
		Assert.Equal(1, doc.Advised<HTMLDocumentEvents2>());
	}

	[Fact]
	public void EventsWithoutHandler_BoolAnswersFalse_VoidDoesNothing()
	{
		var doc = new HtmlEventSource(typeof(HTMLDocumentEvents2));
		int selections = 0;
		new HTMLDocumentEvents2_EventProvider(doc).onselectionchange += e => selections++;

		// The provider is advised only for selectionchange: a click answers false and the mouseup
		// below reaches no handler.
		Assert.False(doc.FireBool<HTMLDocumentEvents2>(s => s.onclick(new HtmlEventObj("click"))));
		doc.Fire<HTMLDocumentEvents2>(s => s.onmouseup(new HtmlEventObj("mouseup")));
		Assert.Equal(0, selections);
	}
}
