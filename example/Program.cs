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
				case "quickbooks":
					return QuickBooks();
				default:
					Console.WriteLine("usage: Example.exe html-events|quickbooks");
					return 1;
			}
		}

		/// <summary>
		/// The host's part for 007: a customer added to QuickBooks (its stand-in) as a user would.
		/// With no licence the component refuses, and this says so.
		/// </summary>
		static int QuickBooks()
		{
			try
			{
				var customer = new nsoftware.IBizQB.Customer();
				customer.QBConnectionString = "CompanyFile=Example.QBW";
				customer.CustomerName = "Example Customer";
				customer.Add();
				Console.WriteLine("added customer " + customer.RefId);
			}
			catch (System.ComponentModel.LicenseException e)
			{
				Console.WriteLine("no licence: " + e.Message);
			}
			return 0;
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
