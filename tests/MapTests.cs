/*
 * Drives a map attached to a chart against the shipped Sample.svg map and checks region colouring,
 * drill-down, lookups, load errors and export/import. NewMap loads the map and fills two series so
 * that even-numbered points favour series 0 (5 against 1) and odd-numbered points favour series 1.
 * PaintedAt renders the chart and samples the pixel at a map coordinate after scaling it. Most
 * tests then compare a region's painted colour with the colour of the series expected to win that
 * region.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Maps;
using Xunit;

/// <summary>
/// The map extension on a real chart, with the sample map shipped beside the program
/// (Library/Sample.svg of the Maps part and its label links Sample.xml).
/// </summary>
public class MapTests
{
	/// <summary>
	/// Resolves a file in the test program's base directory, where the sample map and the
	/// label-link file are read from.
	/// </summary>
	private static string Shipped(string name)
	{
		return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
	}

	// Two series over the chart's points: a region is coloured as the series with the larger value.
	private static Map NewMap(Chart chart, params string[] labels)
	{
		Map map = new Map { Chart = chart };
		map.MapSource = Shipped("Sample.svg");
		chart.Size = new Size(600, 400);
		chart.Data.Series = 2;
		chart.Data.Points = labels.Length;
		for (int point = 0; point < labels.Length; point++)
		{
			chart.AxisX.Labels[point] = labels[point];
			// With labels West and Central, point 0 (West) favours series 0 and point 1 (Central)
			// favours series 1.
			chart.Data[0, point] = point % 2 == 0 ? 5 : 1;
			chart.Data[1, point] = point % 2 == 0 ? 1 : 5;
		}
		return map;
	}

	/// <summary>
	/// Renders the chart at 600 x 400 and converts the map coordinate (x, y) through
	/// ConvertPointToScale before reading that pixel.
	/// </summary>
	private static Color PaintedAt(Chart chart, Map map, int x, int y)
	{
		using (Bitmap bitmap = Charts.Paint(chart, 600, 400))
		{
			Point p = map.ConvertPointToScale(new Point(x, y));
			return bitmap.GetPixel(p.X, p.Y);
		}
	}

	[Fact]
	public void RegionsAreColouredFromTheChartDataByLabelDirectlyAndThroughLabelLinks()
	{
		using (Chart chart = Charts.New())
		{
			Map map = NewMap(chart, "West", "Central");
			// (30, 40) falls in West and (160, 40) in Central, per the assertions here and in the
			// tests below.
			Assert.Equal(chart.Series[0].Color.ToArgb(), PaintedAt(chart, map, 30, 40).ToArgb());
			Assert.Equal(chart.Series[1].Color.ToArgb(), PaintedAt(chart, map, 160, 40).ToArgb());
			Assert.Equal(0, map.FindMapRegion("West").WinnerSeries);
			// The map's data holds the chart values: 5 and 1 in each series.
			Assert.Equal(6, map.Data.GetSeriesTotal(0));
			// 6 + 6 across both series.
			Assert.Equal(12, map.Data.GetAllTotal());
		}
		using (Chart chart = Charts.New())
		{
			// Neither C nor Westland names a region directly: Westland is linked to West in code,
			// and C resolves to Central through the loaded link file.
			Map map = NewMap(chart, "C", "Westland");
			map.LabelLinks.Add(new LabelLink("Westland", "West", "West"));
			map.LabelLinkFile = Shipped("Sample.xml");
			// Point 0 (C) favours series 0 and point 1 (Westland) favours series 1, so the two
			// positions swap colours compared with the first block.
			Assert.Equal(chart.Series[0].Color.ToArgb(), PaintedAt(chart, map, 160, 40).ToArgb());
			Assert.Equal(chart.Series[1].Color.ToArgb(), PaintedAt(chart, map, 30, 40).ToArgb());
			Assert.Equal("Central", map.FindMapRegion("C").SvgText);
		}
	}

	[Fact]
	public void AMapPaintsOnlyItsRegionsWithoutAxesOrTheirLabels()
	{
		using (Chart chart = Charts.New())
		{
			Map map = NewMap(chart, "Central", "East", "West");
			// With the border and the legend turned off, only the map itself is left to paint dark
			// pixels.
			chart.Border = null;
			chart.LegendBox.Visible = false;
			using (Form form = Charts.Show(chart, 600, 400))
			using (Bitmap bitmap = Charts.Screen(chart))
			{
				// More than 1000 pixels in series 0's colour show that regions were filled.
				Assert.True(Charts.Count(bitmap, chart.Series[0].Color) > 1000);
				// Axis labels are the only near-black ink a chart paints.
				int ink = 0;
				// Every pixel of the 600 x 400 capture is scanned, and any pixel with brightness
				// under 0.25 counts as ink.
				for (int x = 0; x < 600; x++)
					for (int y = 0; y < 400; y++)
						if (bitmap.GetPixel(x, y).GetBrightness() < 0.25)
							ink++;
				Assert.Equal(0, ink);
			}
		}
	}

	[Fact]
	public void DrillingDownShowsTheNextLevelAndCancellingGoesBack()
	{
		using (Chart chart = Charts.New())
		{
			Map map = NewMap(chart, "North East", "South East", "West");
			var events = new System.Collections.Generic.List<string>();
			map.DrillingDown += (s, e) => events.Add("Drilling " + e.DisplayText);
			map.DrilledDown += (s, e) => events.Add("DrilledDown");
			map.DetailLevelChanged += (s, e) => events.Add("Level " + map.DetailLevel);
			map.CancellingDrillDown += (s, e) => events.Add("Cancelling " + e.DisplayText);
			map.CancelledDrillDown += (s, e) => events.Add("Cancelled");
			// The sample map has exactly one level below the top one.
			Assert.Equal(1, map.MaxDetailLevel);
			// At level 0 a sub-region is found as its drawn parent.
			Assert.Equal("East", map.FindMapRegion("North East").SvgText);

			// Drilling into East raises DetailLevel to 1, where North East and South East are
			// drawn as separate regions.
			map.FindMapRegion("East").DrillDownTo();
			Assert.Equal(1, map.DetailLevel);
			Assert.Equal("North East", map.FindMapRegion("North East").SvgText);
			// North East is point 0 and favours series 0; South East is point 1 and favours series
			// 1.
			Assert.Equal(chart.Series[0].Color.ToArgb(), PaintedAt(chart, map, 300, 60).ToArgb());
			Assert.Equal(chart.Series[1].Color.ToArgb(), PaintedAt(chart, map, 300, 200).ToArgb());

			map.CancelDrillDown();
			Assert.Equal(0, map.DetailLevel);
			// Drilling raises DrillingDown, then the level change, then DrilledDown, and
			// cancelling mirrors that order.
			Assert.Equal(new[] { "Drilling East", "Level 1", "DrilledDown", "Cancelling East", "Level 0", "Cancelled" }, events);
		}
	}

	[Fact]
	public void RegionsAreLookedUpByName()
	{
		using (Chart chart = Charts.New())
		{
			Map map = NewMap(chart, "West", "Central");
			MapRegion west = map.FindMapRegion("West");
			// The indexer gives West's series 0 value, which NewMap set to 5.
			Assert.Equal(5, west[0]);
			// The map's string indexer returns the very PointAttributes object held by the region.
			Assert.Same(west.PointAttributes, map["West"]);
			// An unknown name gives null from both lookups instead of throwing.
			Assert.Null(map.FindMapRegion("Nowhere"));
			Assert.Null(map["Nowhere"]);
		}
	}

	[Fact]
	public void AMalformedRegionGivesMapSourceException()
	{
		// A single group holds two polygons with no nested group around each, which the loader
		// rejects when MapSource is set.
		string file = Path.Combine(Path.GetTempPath(), "MapTests.Malformed.svg");
		File.WriteAllText(file, "<svg viewBox=\"0 0 100 100\"><g><g id=\"Twice\">"
			+ "<polygon points=\"0,0 10,0 10,10\"/><polygon points=\"20,0 30,0 30,10\"/>"
			+ "<text transform=\"matrix(1 0 0 1 5 5)\">Twice</text></g></g></svg>");
		using (Chart chart = Charts.New())
		{
			Map map = new Map { Chart = chart };
			MapSourceException e = Assert.Throws<MapSourceException>(() => map.MapSource = file);
			Assert.Equal("\r\nRegion Name : Twice\r\nMore than one Polygon not within a Group", e.Message);
		}
		File.Delete(file);
	}

	[Fact]
	public void TheWinnerSeriesColoursARegion()
	{
		using (Chart chart = Charts.New())
		{
			Map map = NewMap(chart, "West", "Central");
			// The third series holds 3 at both points, so under Min, West (5, 1, 3) goes to series
			// 1, and Central (1, 5, 3) would go to series 0 without the callback.
			chart.Data.Series = 3;
			chart.Data[2, 0] = 3;
			chart.Data[2, 1] = 3;
			map.WinnerSeriesType = WinnerSeriesType.Min;
			var asked = new System.Collections.Generic.List<string>();
			// The callback picks Central's winner; -1 leaves West to the Min rule.
			map.WinnerCallback += (s, e) =>
			{
				asked.Add(e.Label);
				e.WinnerSeries = e.Label == "Central" ? 2 : -1;
			};
			Assert.Equal(chart.Series[1].Color.ToArgb(), PaintedAt(chart, map, 30, 40).ToArgb());
			Assert.Equal(chart.Series[2].Color.ToArgb(), PaintedAt(chart, map, 160, 40).ToArgb());
			Assert.Equal(1, map.FindMapRegion("West").WinnerSeries);
			// The callback was asked about West as well, even though it returned -1 for it.
			Assert.Contains("West", asked);
		}
	}

	[Fact]
	public void AMapExportedThroughTheChartIsImportedIntoAnother()
	{
		// The stream outlives the first chart so that the second chart can import what the first
		// exported.
		MemoryStream stream = new MemoryStream();
		using (Chart chart = Charts.New())
		{
			Map map = NewMap(chart, "West", "Central");
			Assert.True(map.ExportMap(stream));
		}
		using (Chart chart = Charts.New())
		{
			Map map = new Map { Chart = chart };
			chart.Size = new Size(600, 400);
			chart.Data.Series = 2;
			chart.Data.Points = 2;
			// South East is a sub-region of East, while West is a top-level region.
			chart.AxisX.Labels[0] = "South East";
			chart.AxisX.Labels[1] = "West";
			chart.Data[0, 0] = 5; chart.Data[1, 0] = 1;
			chart.Data[0, 1] = 1; chart.Data[1, 1] = 5;
			// The stream is rewound so that ImportMap reads from the start of the export.
			stream.Position = 0;
			map.ImportMap(stream);
			Assert.Equal(1, map.MaxDetailLevel);
			// Searching with FromData treats South East as a data label; at level 0 it resolves to
			// its drawn parent, East.
			Assert.Equal("East", map.FindMapRegion("South East", LabelLinkSearchTypes.FromData).SvgText);
			// West is point 1 here, and point 1 favours series 1.
			Assert.Equal(chart.Series[1].Color.ToArgb(), PaintedAt(chart, map, 30, 40).ToArgb());
		}
	}

	/// <summary>
	/// Sorting the SvgText of each visible region makes the assertions independent of enumeration
	/// order.
	/// </summary>
	private static string[] Names(VisibleMapRegions regions)
	{
		var names = new System.Collections.Generic.List<string>();
		foreach (MapRegion region in regions)
			names.Add(region.SvgText);
		names.Sort();
		return names.ToArray();
	}

	[Fact]
	public void VisibleRegionsFollowTheDrillDown()
	{
		using (Chart chart = Charts.New())
		{
			Map map = NewMap(chart, "North East", "South East", "West");
			Assert.Equal(new[] { "Central", "East", "West" }, Names(map.VisibleMapRegions));

			map.FindMapRegion("East").DrillDownTo();
			// Once East is drilled into, only its two sub-regions remain visible, replacing all
			// three top-level regions.
			Assert.Equal(new[] { "North East", "South East" }, Names(map.VisibleMapRegions));

			map.CancelDrillDown();
			Assert.Equal(new[] { "Central", "East", "West" }, Names(map.VisibleMapRegions));
		}
	}
}
