// Stands in for MSHTML's event object (IHTMLEventObj), which the engine hands to each event handler.
namespace Stubs
{
	/// <summary>
	/// One event's details, as the handlers read them.
	/// </summary>
	public sealed class HtmlEventObj : mshtml.IHTMLEventObj
	{
		public HtmlEventObj(string type, int keyCode = 0)
		{
			this.type = type;
			this.keyCode = keyCode;
		}

		public string type { get; }

		public int keyCode { get; }
	}
}
