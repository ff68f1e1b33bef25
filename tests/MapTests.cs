using System;
using System.Drawing;
using System.IO;
using DravoTec.WinForms;
using DravoTec.WinForms.Maps;
using Xunit;

/// <summary>
/// The map extension on a real chart, with the sample map shipped beside the program
/// (Library/Sample.svg of the Maps part and its label links Sample.xml).
/// </summary>
public class MapTests
{
	private static string Shipped(string name)
	{
		return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
	}

	// Two series over the chart's points: a region is coloured as the series with the larger value.
	private static Map NewMap(Chart chart, params string[] labels)
	{
		Map map = new Map { Chart = chart };
		map.MapSource = Shipped("Sample.svg");
		chart.Data.Series = 2;
		chart.Data.Points = labels.Length;
		for (int point = 0; point < labels.Length; point++)
		{
			chart.AxisX.Labels[point] = labels[point];
			chart.Data[0, point] = point % 2 == 0 ? 5 : 1;
			chart.Data[1, point] = point % 2 == 0 ? 1 : 5;
		}
		return map;
	}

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
			Assert.Equal(chart.Series[0].Color.ToArgb(), PaintedAt(chart, map, 30, 40).ToArgb());
			Assert.Equal(chart.Series[1].Color.ToArgb(), PaintedAt(chart, map, 160, 40).ToArgb());
			Assert.Equal(0, map.FindMapRegion("West").WinnerSeries);
		}
		using (Chart chart = Charts.New())
		{
			Map map = NewMap(chart, "C", "W");
			map.LabelLinkFile = Shipped("Sample.xml");
			Assert.Equal(chart.Series[0].Color.ToArgb(), PaintedAt(chart, map, 160, 40).ToArgb());
			Assert.Equal(chart.Series[1].Color.ToArgb(), PaintedAt(chart, map, 30, 40).ToArgb());
			Assert.Equal("Central", map.FindMapRegion("C").SvgText);
		}
	}
}
