using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Maps;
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
		// A fresh stream over the bytes starts at position 0 for Import, whatever state Export
		// left the original in.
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
			// Values are written and read in the chart's culture, with its decimal comma.
			chart.Culture = loaded.Culture = new CultureInfo("de-DE");
			chart.Gallery = Gallery.Bar;
			chart.Series[1].Color = Color.Purple;
			chart.AxisY.Max = 123.5;
			chart.AxisX.Labels[1] = "Two";
			chart.Titles.Add(new TitleDockable { Text = "Sales" });

			loaded.Import(format, Exported(chart, format));

			Assert.Equal(Gallery.Bar, loaded.Gallery);
			Assert.Equal(123.5, loaded.AxisY.Max);
			Assert.Equal("Two", loaded.AxisX.Labels[1]);
			Assert.Equal("Sales", loaded.Titles[0].Text);
			Assert.Equal(Color.Purple.ToArgb(), loaded.Series[1].Color.ToArgb());
		}
	}

	[Fact]
	public void FileContentsMaskLeavesOutWhatItExcludes()
	{
		string path = Path.GetTempFileName();
		try
		{
			using (Chart chart = Charts.New())
			using (Chart loaded = Charts.New())
			{
				chart.Gallery = Gallery.Bar;
				chart.Titles.Add(new TitleDockable { Text = "Sales" });
				// Only titles are masked out, so the gallery still comes back while the title does
				// not.
				chart.FileContents = FileContents.Default & ~FileContents.Titles;

				chart.Export(FileFormat.Binary, path);
				loaded.Import(FileFormat.Binary, path);

				Assert.Equal(Gallery.Bar, loaded.Gallery);
				Assert.Equal(0, loaded.Titles.Count);
			}
		}
		finally
		{
			// The temporary file is removed even when an assert fails.
			File.Delete(path);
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
				// The scan samples every fourth pixel and stops at the first one that differs from
				// the corner, which proves the picture is not a single colour.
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
		// The On methods are protected, so reflection raises them in the order Begin, Page, End.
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
			// The margin bounds are 50,50 with a size of 750x1000 inside an 850x1100 page. The
			// scan below covers that area.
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
			// Sampling every fifth pixel takes 150 × 200 = 30000 samples, and at least 1000 must
			// be painted.
			Assert.True(painted > 1000, painted.ToString());
		}
	}

	[Fact]
	public void PersonalizedSettingsAreSavedRestoredAndLoaded()
	{
		using (Chart chart = Charts.New())
		{
			chart.Personalize.Name = "ChartFileTests.Personalize";
			// The default is stored before the gallery changes, so RestoreDefault returns to
			// Lines.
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
			// The search is depth first and returns the first control with that name.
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
			// The modal dialog is answered from its own message loop: read the 3D box, tick it, press OK,
			// again at the next tick while the dialog is still loading its pages and refuses to close.
			timer.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms)
				{
					// The OK button is not selectable while the dialog is still loading, so this
					// tick is skipped.
					if (dialog.GetType().Name != "OptionsDialog" || !Find(dialog, "btnOk").CanSelect)
						continue;
					try
					{
						CheckBox check3D = (CheckBox) Find(dialog, "check3D");
						// Only the first reading is kept, because the tick can run again before
						// the dialog closes.
						if (shown3D == null)
							shown3D = check3D.Checked;
						check3D.Checked = true;
						((Button) Find(dialog, "btnOk")).PerformClick();
						// The timer stops only once OK took effect; otherwise the next tick tries
						// again.
						if (dialog.DialogResult == DialogResult.OK)
							timer.Stop();
					}
					catch
					{
						// Closing the dialog lets ShowPropertiesDialog return instead of leaving
						// the test waiting, and the error is rethrown.
						timer.Stop();
						dialog.Close();
						throw;
					}
					break;
				}
			};
			timer.Start();

			Assert.True(chart.ShowPropertiesDialog(null, 0));
			// null here would mean the dialog was never read.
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

	private static DataTable Sales()
	{
		DataTable table = new DataTable();
		table.Columns.Add("Month", typeof(string));
		table.Columns.Add("Sales", typeof(double));
		table.Columns.Add("Cost", typeof(int));
		table.Rows.Add("Jan", 10.0, 4);
		table.Rows.Add("Feb", 20.0, 5);
		table.Rows.Add("Mar", 30.0, 6);
		return table;
	}

	public static IEnumerable<object[]> DataSources()
	{
		DataSet set = new DataSet();
		set.Tables.Add(Sales());
		// Each source gets its own table, and the reader in particular reads its rows once.
		yield return new object[] { "table", Sales() };
		yield return new object[] { "view", new DataView(Sales()) };
		yield return new object[] { "set", set };
		yield return new object[] { "reader", Sales().CreateDataReader() };
	}

	[Theory]
	[MemberData(nameof(DataSources))]
	public void BoundDataSourceFillsSeriesPointsAndLabels(string kind, object source)
	{
		using (Chart chart = Charts.New())
		{
			chart.DataSource = source;

			// The text column becomes the labels, and the two numeric columns become series:
			// Sales, then Cost.
			Assert.True(chart.Data.Series == 2, kind);
			Assert.Equal(3, chart.Data.Points);
			Assert.Equal(30, chart.Data[0, 2]);
			Assert.Equal(6, chart.Data[1, 2]);
			Assert.Equal("Feb", chart.AxisX.Labels[1]);
			Assert.Equal("Cost", chart.Series[1].Text);
		}
	}

	public class Month
	{
		public string Name { get; set; }
		public double Sales { get; set; }
	}

	[Fact]
	public void BoundListIsShownAndItsChangesAtTheNextPaint()
	{
		// Each bar in its own palette colour: blue, orange, then green.
		Color green = Color.FromArgb(46, 160, 67);
		using (Chart chart = Charts.New())
		{
			var months = new BindingList<Month> { new Month { Name = "Jan", Sales = 3 }, new Month { Name = "Feb", Sales = 6 } };
			chart.Gallery = Gallery.Bar;
			chart.AllSeries.MultipleColors = true;
			chart.DataSource = months;
			using (Form form = Charts.Show(chart))
			{
				// The list's two bars, not sample data.
				using (Bitmap screen = Charts.Screen(chart))
				{
					// Blue is the first palette colour. Green, the third, cannot appear while the
					// list has two items.
					Assert.True(Charts.Count(screen, Charts.Blue) > 1000);
					Assert.Equal(0, Charts.Count(screen, green));
				}
				months.Add(new Month { Name = "Mar", Sales = 9.5 });
				using (Bitmap screen = Charts.Screen(chart, false))
					Assert.True(Charts.Count(screen, green) > 1000);
			}
		}
	}

	[Fact]
	public void FieldMapsChooseTheColumnsBound()
	{
		using (Chart chart = Charts.New())
		{
			// Only Cost is mapped as a value and Month as the label, so Sales is left out and
			// point 2 holds 6.
			chart.DataSourceSettings.Fields.Add(new FieldMap("Cost", FieldUsage.Value));
			chart.DataSourceSettings.Fields.Add(new FieldMap("Month", FieldUsage.Label));
			chart.DataSource = Sales();

			Assert.Equal(1, chart.Data.Series);
			Assert.Equal(6, chart.Data[0, 2]);
			Assert.Equal("Mar", chart.AxisX.Labels[2]);
		}
	}

	[Fact]
	public void MessageTextSetReplacesTheChartsOwnMessage()
	{
		using (Chart chart = Charts.New())
		{
			chart.SetMessageText("InvalidFile", "Kein Diagramm");

			Assert.Equal("Kein Diagramm", chart.GetMessageText("InvalidFile"));
			FormatException error = Assert.Throws<FormatException>(() => chart.Import(FileFormat.Binary, new MemoryStream(new byte[64])));
			Assert.Equal("Kein Diagramm", error.Message);
		}
	}

	[Fact]
	public void ValueFormatFormatsAndParsesNumbers()
	{
		ValueFormat format = new ValueFormat { Format = AxisFormat.Number, Decimals = 2, Culture = CultureInfo.InvariantCulture };

		Assert.Equal("1,234.50", format.FormatNumber(1234.5));
		Assert.Equal(1234.5, format.Parse("1,234.50"));
	}

	[Fact]
	public void ColorBlenderStepsFromTheFirstColourToTheLast()
	{
		ColorBlender blender = new ColorBlender(Color.Red, Color.White, 5);
		Color[] colours = new Color[5];
		for (int i = 0; i < colours.Length; i++)
			colours[i] = blender.NextColor();

		Assert.Equal(Color.Red.ToArgb(), colours[0].ToArgb());
		// The blend takes five steps from red to white, so index 2 is halfway: 255 / 2 = 127 for
		// green and blue.
		Assert.Equal(Color.FromArgb(255, 127, 127).ToArgb(), colours[2].ToArgb());
		Assert.Equal(Color.White.ToArgb(), colours[4].ToArgb());
	}

	[Fact]
	public void ChartCultureFormatsTheAxisLabels()
	{
		using (Chart chart = Charts.New())
		{
			chart.Culture = new CultureInfo("de-DE");
			chart.AxisY.LabelsFormat.Decimals = 2;

			// The decimal comma comes from the chart's culture.
			Assert.Equal("1234,50", chart.AxisY.LabelsFormat.FormatNumber(1234.5));
		}
	}

	[Fact]
	public void CompactingJoinsPointsWithTheCompactFormula()
	{
		using (Chart chart = Charts.New())
		{
			chart.Data.Series = 1;
			chart.Data.Points = 8;
			for (int p = 0; p < 8; p++)
				chart.Data[0, p] = p;
			((DataArray) chart.Data.Y).CompactFormula = CompactFormulas.Average;

			// Compacting by 2 turns 8 points into 4. Point 1 is the average of the values 2 and 3,
			// which is 2.5.
			chart.Data.Compact(2);

			DataValues compacted = (DataValues) ((IDataEx) chart.Data).CompactedData;
			Assert.True(chart.Data.Compacted);
			Assert.Equal(4, compacted.Points);
			Assert.Equal(2.5, compacted[0, 1]);
		}
	}

	[Fact]
	public void ToolbarCommandsAreCarriedOutOnTheChart()
	{
		using (Chart chart = Charts.New())
		{
			chart.Data.Series = 2;
			chart.Data.Points = 3;

			chart.HandleCommand(chart, new CommandsEventArgs((int) CommandId.Show3D, 0));
			chart.HandleCommand(chart, new CommandsEventArgs((int) CommandId.StackedNo, (int) Stacked.Normal));
			// The Line command's parameter is the chosen gallery's offset from Lines.
			chart.HandleCommand(chart, new CommandsEventArgs((int) CommandId.Line, Gallery.Bar - Gallery.Lines));

			Assert.True(chart.View3D.Enabled);
			Assert.Equal(Stacked.Normal, chart.AllSeries.Stacked);
			Assert.Equal(Gallery.Bar, chart.Gallery);
		}
	}

	[Fact]
	public void ExtensionsAreAddedFoundAndRemoved()
	{
		using (Chart chart = Charts.New())
		{
			Annotations annotations = new Annotations();
			annotations.List.Add(new AnnotationRectangle { Left = 40, Top = 40, Width = 60, Height = 40, Color = Color.Red });
			Map map = new Map();
			chart.Extensions.Add(annotations);
			map.Chart = chart;
			// Sample.svg must be copied next to the test binaries.
			map.MapSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample.svg");

			Assert.Same(chart, annotations.Chart);
			Assert.Same(chart, map.Chart);
			Assert.Same(annotations, chart.Extensions.Find(typeof(Annotations)));
			Assert.Same(map, chart.Extensions.Find(typeof(Map)));
			// Attaching the map added its MapGallery to the extensions as well.
			object gallery = chart.Extensions.Find(typeof(MapGallery));
			Assert.NotNull(gallery);
			using (Bitmap bitmap = Charts.Paint(chart))
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(70, 60).ToArgb());

			// The map's gallery is taken off with it, as setting the map's Chart to null does.
			chart.Extensions.Remove(annotations);
			// The gallery is removed explicitly before the map. After that the chart's gallery is
			// Lines again.
			chart.Extensions.Remove(gallery);
			chart.Extensions.Remove(map);

			Assert.Null(annotations.Chart);
			Assert.Null(map.Chart);
			Assert.Null(chart.Extensions.Find(typeof(Annotations)));
			Assert.Null(chart.Extensions.Find(typeof(Map)));
			Assert.Equal(Gallery.Lines, chart.Gallery);
			using (Bitmap bitmap = Charts.Paint(chart))
				Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(70, 60).ToArgb());
		}
	}

	[Fact]
	public void AMapAddedToTheExtensionsInstallsItsGalleryAndRemovedTakesItAway()
	{
		using (Chart chart = Charts.New())
		{
			chart.Data.Series = 2;
			chart.Data.Points = 1;
			chart.AxisX.Labels[0] = "West";
			chart.Data[0, 0] = 5;
			chart.Data[1, 0] = 1;
			Map map = new Map();
			chart.Extensions.Add(map);
			map.MapSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample.svg");
			// Painted into a bitmap: a map on a shown form keeps repainting under Mono.
			using (Bitmap bitmap = Charts.Paint(chart, 600, 400))
			{
				// The West region takes the colour of series 0 for its one point.
				Point west = map.ConvertPointToScale(new Point(30, 40));
				Assert.Equal(chart.Series[0].Color.ToArgb(), bitmap.GetPixel(west.X, west.Y).ToArgb());
			}

			chart.Extensions.Remove(map);
			Assert.Null(chart.Extensions.Find(typeof(MapGallery)));
			// With the map removed, the bar gallery paints series 0 again.
			chart.Gallery = Gallery.Bar;
			using (Bitmap bitmap = Charts.Paint(chart, 600, 400))
				Assert.True(Charts.Count(bitmap, chart.Series[0].Color) > 100);
		}
	}
}
