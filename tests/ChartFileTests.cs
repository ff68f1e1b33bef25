using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using DravoTec.WinForms;
using Xunit;

/// <summary>
/// The chart's settings and data saved and loaded, exported as text and as a picture.
/// </summary>
public class ChartFileTests
{
	private static MemoryStream Exported(Chart chart, FileFormat format)
	{
		MemoryStream stream = new MemoryStream();
		chart.Export(format, stream);
		return new MemoryStream(stream.ToArray());
	}

	[Theory]
	[InlineData(FileFormat.Xml)]
	[InlineData(FileFormat.Binary)]
	public void SettingsExportedAndImportedComeBack(FileFormat format)
	{
		using (Chart chart = Charts.New())
		using (Chart loaded = Charts.New())
		{
			chart.Gallery = Gallery.Bar;
			chart.AxisY.Max = 123;
			chart.AxisX.Labels[1] = "Two";
			chart.Titles.Add(new TitleDockable { Text = "Sales" });

			loaded.Import(format, Exported(chart, format));

			Assert.Equal(Gallery.Bar, loaded.Gallery);
			Assert.Equal(123, loaded.AxisY.Max);
			Assert.Equal("Two", loaded.AxisX.Labels[1]);
			Assert.Equal("Sales", loaded.Titles[0].Text);
		}
	}

	[Fact]
	public void TemplateStringCarriesTheSettings()
	{
		using (Chart chart = Charts.New())
		using (Chart loaded = Charts.New())
		{
			chart.Gallery = Gallery.Area;
			chart.Dirty = true;

			loaded.Template = chart.Template;

			Assert.Equal(Gallery.Area, loaded.Gallery);
		}
	}

	[Fact]
	public void SerializedChartDeserializesWithItsSettings()
	{
		using (Chart chart = Charts.New())
		{
			chart.Gallery = Gallery.Area;
			chart.AxisY.Max = 77;
			MemoryStream stream = new MemoryStream();
			new BinaryFormatter().Serialize(stream, chart);
			stream.Position = 0;

			using (Chart loaded = (Chart) new BinaryFormatter().Deserialize(stream))
			{
				Assert.Equal(Gallery.Area, loaded.Gallery);
				Assert.Equal(77, loaded.AxisY.Max);
			}
		}
	}

	[Fact]
	public void DataExportedAsTextImportsBack()
	{
		using (Chart chart = Charts.New())
		using (Chart loaded = Charts.New())
		{
			chart.Data.Series = 2;
			chart.Data.Points = 3;
			for (int s = 0; s < 2; s++)
				for (int p = 0; p < 3; p++)
					chart.Data[s, p] = s * 10 + p;
			chart.Series[0].Text = "North";
			chart.Series[1].Text = "South";

			loaded.Import(FileFormat.Text, Exported(chart, FileFormat.Text));

			Assert.Equal(2, loaded.Data.Series);
			Assert.Equal(3, loaded.Data.Points);
			Assert.Equal(12, loaded.Data[1, 2]);
			Assert.Equal("South", loaded.Series[1].Text);
		}
	}

	[Fact]
	public void PictureExportHasTheExportImageSize()
	{
		using (Chart chart = Charts.New())
		{
			chart.ExportImageSize = new Size(320, 200);
			using (Bitmap picture = new Bitmap(Exported(chart, FileFormat.Bitmap)))
			{
				Assert.Equal(new Size(320, 200), picture.Size);
				bool painted = false;
				for (int x = 0; x < 320 && !painted; x += 4)
					for (int y = 0; y < 200 && !painted; y += 4)
						painted = picture.GetPixel(x, y) != picture.GetPixel(0, 0);
				Assert.True(painted);
			}
		}
	}

	// Mono's PrintDocument.Print (with any print controller, PreviewPrintController too) needs an
	// installed printer for the page size; with none here the test raises the document's print
	// events as Print does, onto a bitmap page.
	private static void RaisePrintEvent(PrintDocument document, string name, EventArgs e)
	{
		typeof(PrintDocument).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(document, new object[] { e });
	}

	[Fact]
	public void PrinterPaintsTheChartOnAPage()
	{
		using (Chart chart = Charts.New())
		using (Bitmap page = new Bitmap(850, 1100))
		using (Graphics g = Graphics.FromImage(page))
		{
			chart.Size = new Size(400, 300);
			g.Clear(Color.White);
			PrintDocument document = chart.Printer.Document;
			PrintPageEventArgs pageArgs = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), new PageSettings());

			RaisePrintEvent(document, "OnBeginPrint", new PrintEventArgs());
			RaisePrintEvent(document, "OnPrintPage", pageArgs);
			RaisePrintEvent(document, "OnEndPrint", new PrintEventArgs());

			Assert.False(pageArgs.HasMorePages);
			int painted = 0;
			for (int x = 50; x < 800; x += 5)
				for (int y = 50; y < 1050; y += 5)
					if (page.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
						painted++;
			Assert.True(painted > 1000, painted.ToString());
		}
	}

	[Fact]
	public void PersonalizedSettingsAreSavedRestoredAndLoaded()
	{
		using (Chart chart = Charts.New())
		{
			chart.Personalize.Name = "ChartFileTests.Personalize";
			chart.Personalize.SetAsDefault();
			chart.Gallery = Gallery.Bar;
			Assert.True(chart.Personalize.Save());

			chart.Personalize.RestoreDefault();
			Assert.Equal(Gallery.Lines, chart.Gallery);

			Assert.True(chart.Personalize.Load());
			Assert.Equal(Gallery.Bar, chart.Gallery);
		}
	}

	private static Control Find(Control parent, string name)
	{
		foreach (Control child in parent.Controls)
		{
			Control found = child.Name == name ? child : Find(child, name);
			if (found != null)
				return found;
		}
		return null;
	}

	[Fact]
	public void OptionsDialogShowsTheChartsValuesAndAppliesAChange()
	{
		using (Chart chart = Charts.New())
		using (Timer timer = new Timer { Interval = 200 })
		{
			bool? shown3D = null;
			// The modal dialog is answered from its own message loop: read the 3D box, tick it, press OK.
			timer.Tick += delegate
			{
				timer.Stop();
				foreach (Form dialog in Application.OpenForms)
				{
					if (dialog.GetType().Name != "OptionsDialog")
						continue;
					try
					{
						CheckBox check3D = (CheckBox) Find(dialog, "check3D");
						shown3D = check3D.Checked;
						check3D.Checked = true;
						((Button) Find(dialog, "btnOk")).PerformClick();
					}
					finally
					{
						if (dialog.Visible)
							dialog.Close();
					}
					break;
				}
			};
			timer.Start();

			Assert.True(chart.ShowPropertiesDialog(null, 0));
			Assert.Equal(false, shown3D);
			Assert.True(chart.View3D.Enabled);
		}
	}

	[Fact]
	public void ImportingAFileThatIsNotAChartGivesTheChartsError()
	{
		using (Chart chart = Charts.New())
		{
			MemoryStream notAChart = new MemoryStream(Encoding.ASCII.GetBytes("hello, this is no chart"));
			FormatException error = Assert.Throws<FormatException>(() => chart.Import(FileFormat.Binary, notAChart));
			Assert.Equal("The file is not a valid chart file.", error.Message);
		}
	}
}
