namespace altevik
{
	/// <summary>
	/// The event object the HTML engine hands to each event handler (the members used here).
	/// </summary>
	public interface IHTMLEventObj
	{
		/// <summary>
		/// The event's name without "on", e.g. "click".
		/// </summary>
		string type { get; }

		/// <summary>
		/// The character code of a key event.
		/// </summary>
		int keyCode { get; }
	}
}

namespace mshtml
{
	/// <summary>
	/// The same event object under the name the Table sink uses.
	/// </summary>
	public interface IHTMLEventObj : altevik.IHTMLEventObj
	{
	}
}
