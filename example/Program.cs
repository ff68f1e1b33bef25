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
				case "chart":
					return ShowChart();
				default:
					Console.WriteLine("usage: Example.exe chart|html-events|quickbooks");
					return 1;
			}
		}

		/// <summary>
		/// A form with a Chart joined to its adornments, data providers, annotation and maps: a border and a background, its data through a list provider, an
		/// annotation, and the shipped map coloured from the data through its label links. With no licence the chart refuses to be made, and this says so.
		/// </summary>
		static int ShowChart()
		{
			DravoTec.WinForms.Chart chart;
			try
			{
				chart = new DravoTec.WinForms.Chart();
			}
			catch (System.ComponentModel.LicenseException e)
			{
				Console.WriteLine("no licence for the chart: " + e.Message);
				return 0;
			}
			chart.Dock = System.Windows.Forms.DockStyle.Fill;
			chart.Border = new DravoTec.WinForms.Adornments.SimpleBorder(DravoTec.WinForms.Adornments.SimpleBorderType.Raised);
			chart.Background = new DravoTec.WinForms.Adornments.GradientBackground(DravoTec.WinForms.GradientType.Vertical);
			chart.DataSource = new DravoTec.WinForms.DataProviders.ListProvider(new[] {
				new { Region = "W", Sales = 3.0 }, new { Region = "C", Sales = 7.0 }, new { Region = "E", Sales = 4.0 } });
			var map = new DravoTec.WinForms.Maps.Map();
			map.Chart = chart;
			map.MapSource = "Sample.svg";
			map.LabelLinkFile = "Sample.xml";
			var annotations = new DravoTec.WinForms.Annotation.Annotations();
			annotations.Chart = chart;
			annotations.List.Add(new DravoTec.WinForms.Annotation.AnnotationText("Peak"));
			var form = new System.Windows.Forms.Form { Text = "Chart", Width = 640, Height = 480 };
			form.Controls.Add(chart);
			System.Windows.Forms.Application.Run(form);
			return 0;
		}

		/// <summary>
		/// The host's part for nsoftware.IBizQB: a customer, a vendor, an employee, an item and a sales receipt added to
		/// QuickBooks (its stand-in) as a user would. With no licence each component refuses, and this says so.
		/// </summary>
		static int QuickBooks()
		{
			Added("customer", () =>
			{
				var customer = new nsoftware.IBizQB.Customer();
				customer.QBConnectionString = "CompanyFile=Example.QBW";
				customer.CustomerName = "Example Customer";
				customer.Add();
				return customer.RefId;
			});
			Added("vendor", () =>
			{
				var vendor = new nsoftware.IBizQB.Vendor();
				vendor.QBConnectionString = "CompanyFile=Example.QBW";
				vendor.VendorName = "Example Vendor";
				vendor.Add();
				return vendor.RefId;
			});
			Added("employee", () =>
			{
				var employee = new nsoftware.IBizQB.Employee();
				employee.QBConnectionString = "CompanyFile=Example.QBW";
				employee.EmployeeName = "Example Employee";
				employee.Add();
				return employee.RefId;
			});
			Added("item", () =>
			{
				var item = new nsoftware.IBizQB.Item();
				item.QBConnectionString = "CompanyFile=Example.QBW";
				item.ItemName = "Example Service";
				item.Add();
				return item.RefId;
			});
			Added("sales receipt", () =>
			{
				var receipt = new nsoftware.IBizQB.Salesreceipt();
				receipt.QBConnectionString = "CompanyFile=Example.QBW";
				receipt.CustomerName = "Example Customer";
				receipt.ItemCount = 1;
				receipt.ItemName[0] = "Example Service";
				receipt.ItemAmount[0] = 100;
				receipt.Add();
				return receipt.RefId + " of " + receipt.TotalAmount;
			});
			return 0;
		}

		static void Added(string what, Func<string> add)
		{
			try
			{
				Console.WriteLine("added " + what + " " + add());
			}
			catch (System.ComponentModel.LicenseException e)
			{
				Console.WriteLine("no licence for the " + what + ": " + e.Message);
			}
		}

		/// <summary>
		/// The host's part for altevik: handlers on a stand-in document, fired by the stand-in.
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
