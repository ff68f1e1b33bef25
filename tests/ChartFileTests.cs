using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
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
				Assert.NotEqual(picture.GetPixel(5, 5), picture.GetPixel(160, 100));
			}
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
