using System;

namespace Example
{
	/// <summary>The program's start: one verb a part.</summary>
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			string verb = args.Length > 0 ? args[0] : "";
			switch (verb)
			{
				case "html-events":
					return HtmlEvents();
				default:
					Console.WriteLine("usage: Example.exe html-events");
					return 1;
			}
		}

		/// <summary>
		/// The host's part for 006: handlers on a stand-in document, fired by the stand-in.
		/// </summary>
		static int HtmlEvents()
		{
			var doc = new Stubs.HtmlEventSource(typeof(altevik.HTMLDocumentEvents2));
			altevik.HTMLDocumentEvents2_Event events = new altevik.HTMLDocumentEvents2_EventProvider(doc);
			events.onclick += e => { Console.WriteLine("handler got " + e.type); return true; };
			events.onkeypress += e => { Console.WriteLine("handler got " + e.type + ", key '" + (char)e.keyCode + "'"); return true; };
			Console.WriteLine("click handled: " + doc.FireBool<altevik.HTMLDocumentEvents2>(s => s.onclick(new Stubs.HtmlEventObj("click"))));
			Console.WriteLine("key press handled: " + doc.FireBool<altevik.HTMLDocumentEvents2>(s => s.onkeypress(new Stubs.HtmlEventObj("keypress", 'a'))));
			return 0;
		}
	}
}
