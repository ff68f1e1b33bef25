using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;
using Xunit;

/// <summary>
/// Showing, styling and using a chart as a user does: data put in, the chart painted into a
/// bitmap, and the bitmap or the computed layout read back.
/// </summary>
public class ChartShowTests
{
	static readonly Color Blue = Charts.Blue;
	static readonly Color Orange = Charts.Orange;

	/// <summary>Pixels whose hue is near the colour's (3D shading changes the brightness).</summary>
	static int CountHue(Bitmap bitmap, Color color)
	{
		int count = 0;
		for (int x = 0; x < bitmap.Width; x++)
			for (int y = 0; y < bitmap.Height; y++)
			{
				Color c = bitmap.GetPixel(x, y);
				if (c.GetSaturation() > 0.3 && c.GetBrightness() > 0.15 && c.GetBrightness() < 0.9
					&& Math.Abs(c.GetHue() - color.GetHue()) < 8)
					count++;
			}
		return count;
	}

	/// <summary>Top of the run of the colour that crosses row y at column x, or -1.</summary>
	static int TopOf(Bitmap bitmap, int x, int y, Color color)
	{
		if (bitmap.GetPixel(x, y).ToArgb() != color.ToArgb())
			return -1;
		while (y > 0 && bitmap.GetPixel(x, y - 1).ToArgb() == color.ToArgb())
			y--;
		return y;
	}

	// ---- galleries follow the data ----

	[Theory]
	[InlineData(Gallery.Lines, false)]
	[InlineData(Gallery.Bar, false)]
	[InlineData(Gallery.Area, false)]
	[InlineData(Gallery.Curve, false)]
	[InlineData(Gallery.Bubble, false)]
	[InlineData(Gallery.Radar, false)]
	[InlineData(Gallery.Pareto, false)]
	[InlineData(Gallery.Scatter, false)]
	[InlineData(Gallery.Lines, true)]
	[InlineData(Gallery.Bar, true)]
	[InlineData(Gallery.Area, true)]
	[InlineData(Gallery.Radar, true)]
	public void EachGalleryPaintsBothSeriesInTheirPaletteColours(Gallery gallery, bool view3D)
	{
		using (Chart chart = Charts.Filled(gallery))
		{
			chart.View3D.Enabled = view3D;
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				Assert.True(CountHue(bitmap, Blue) > 20, "series 0");
				Assert.True(CountHue(bitmap, Orange) > 20, "series 1");
			}
		}
	}

	[Theory]
	[InlineData(Gallery.Pie, false)]
	[InlineData(Gallery.Pie, true)]
	[InlineData(Gallery.Pyramid, false)]
	public void OneSeriesGalleriesColourEachPointAndDrawOneFigurePerSeries(Gallery gallery, bool view3D)
	{
		using (Chart chart = Charts.Filled(gallery))
		{
			chart.View3D.Enabled = view3D;
			chart.LegendBox.Visible = false;
			// A zero value gets no slice and the points after it still do.
			chart.Data[0, 1] = chart.Data[1, 1] = 0;
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				// The slices take the point colours, so the third point's green shows.
				Assert.True(CountHue(bitmap, Color.FromArgb(46, 160, 67)) > 50, "point 2");
				// Two series give two figures side by side: the left and right halves both
				// hold the first point's blue.
				using (Bitmap left = bitmap.Clone(new Rectangle(0, 0, 200, 300), bitmap.PixelFormat))
				using (Bitmap right = bitmap.Clone(new Rectangle(200, 0, 200, 300), bitmap.PixelFormat))
				{
					Assert.True(CountHue(left, Blue) > 50, "left");
					Assert.True(CountHue(right, Blue) > 50, "right");
				}
			}
		}
	}

	[Theory]
	[InlineData(Gallery.HighLowClose, false)]
	[InlineData(Gallery.HighLowClose, true)]
	[InlineData(Gallery.Surface, false)]
	[InlineData(Gallery.Surface, true)]
	public void GalleriesThatDrawSeveralSeriesAsOneFigurePaintIt(Gallery gallery, bool view3D)
	{
		using (Chart chart = Charts.New())
		{
			// High, low and close: three series make one figure per point.
			chart.Data.Series = 3;
			chart.Data.Points = 5;
			for (int p = 0; p < 5; p++)
			{
				chart.Data[0, p] = 30 + p;
				chart.Data[1, p] = 10 + p;
				chart.Data[2, p] = 20 + p;
			}
			chart.Gallery = gallery;
			chart.View3D.Enabled = view3D;
			chart.LegendBox.Visible = false;
			using (Bitmap bitmap = Charts.Paint(chart))
				Assert.True(CountHue(bitmap, Blue) > 200);
		}
	}

	/// <summary>A chart of the high-low gallery, its series in order low, (open,) close, high.</summary>
	static Chart HighLow(Gallery gallery, params double[] values)
	{
		Chart chart = Charts.New();
		chart.Data.Series = values.Length;
		chart.Data.Points = 3;
		for (int s = 0; s < values.Length; s++)
			for (int p = 0; p < 3; p++)
				chart.Data[s, p] = values[s];
		chart.Gallery = gallery;
		return chart;
	}

	[Theory]
	[InlineData(Gallery.HighLowClose)]
	[InlineData(Gallery.Candlestick)]
	public void HighLowGalleriesReachFromTheLowToTheHighSeries(Gallery gallery)
	{
		bool candle = gallery == Gallery.Candlestick;
		using (Chart chart = candle ? HighLow(gallery, 10, 15, 30, 40) : HighLow(gallery, 10, 20, 40))
		using (var form = Charts.Show(chart))
		using (Bitmap screen = Charts.Screen(chart.DrawWindow))
		{
			AxisY y = chart.AxisY;
			// The middle of the first figure, found on its low line.
			int left = 0, right;
			while (screen.GetPixel(left, y.ValueToPixel(12)).ToArgb() != Blue.ToArgb())
				left++;
			for (right = left; screen.GetPixel(right + 1, y.ValueToPixel(12)).ToArgb() == Blue.ToArgb(); right++) ;
			int x = (left + right) / 2;
			Assert.Equal(Blue.ToArgb(), screen.GetPixel(x, y.ValueToPixel(38)).ToArgb());
			Assert.NotEqual(Blue.ToArgb(), screen.GetPixel(x, y.ValueToPixel(42)).ToArgb());
			Assert.NotEqual(Blue.ToArgb(), screen.GetPixel(x, y.ValueToPixel(8)).ToArgb());
			if (candle)
			{
				// The rising body from open to close is wide, in the open series' colour.
				Assert.Equal(Orange.ToArgb(), screen.GetPixel(x + right - left, y.ValueToPixel(22)).ToArgb());
				Assert.NotEqual(Blue.ToArgb(), screen.GetPixel(x + right - left, y.ValueToPixel(38)).ToArgb());
			}
			else
				// The close splits the line: its edge crosses the figure there.
				Assert.NotEqual(Blue.ToArgb(), screen.GetPixel(x, y.ValueToPixel(20)).ToArgb());
		}
	}

	[Fact]
	public void MarkerToPixelOfTheLowSeriesIsTheBottomMiddleOfItsHighLowFigure()
	{
		using (Chart chart = HighLow(Gallery.HighLowClose, 10, 20, 40))
		using (var form = Charts.Show(chart))
		using (Bitmap screen = Charts.Screen(chart.DrawWindow))
			for (int p = 0; p < 3; p++)
			{
				Point marker = chart.MarkerToPixel(0, p);
				foreach (int dx in new[] { -4, 0, 4 })
					Assert.Equal(Blue.ToArgb(), screen.GetPixel(marker.X + dx, marker.Y - 2).ToArgb());
				Assert.NotEqual(Blue.ToArgb(), screen.GetPixel(marker.X, marker.Y + 2).ToArgb());
			}
	}

	[Fact]
	public void BarsStandUprightAndGrowWithTheirValues()
	{
		using (Chart chart = Charts.New())
		{
			// MarkerToPixel lays the chart out at the control's size, so the control takes the
			// bitmap's size.
			chart.Border = null;
			chart.Size = new Size(400, 300);
			chart.Gallery = Gallery.Bar;
			chart.BeginUpdate();
			chart.Data.Series = 1;
			chart.Data.Points = 4;
			for (int p = 0; p < 4; p++)
				chart.Data[0, p] = 10 * (p + 1);
			chart.EndUpdate();
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				int bottom = chart.AxisY.ValueToPixel(0);
				int previous = int.MaxValue;
				for (int p = 0; p < 4; p++)
				{
					Point marker = chart.MarkerToPixel(0, p);
					int top = TopOf(bitmap, marker.X - 5, bottom - 3, Blue);
					Assert.True(top >= 0 && top < previous, "bar " + p + " top " + top);
					// The bar ends at its marker: a value of 40 is 4 times as tall as 10.
					Assert.InRange(top, marker.Y - 2, marker.Y + 2);
					previous = top;
				}
			}
		}
	}

	[Fact]
	public void ScatterPlacesPointsAtTheirXValues()
	{
		using (Chart chart = Charts.New())
		{
			chart.Size = new Size(400, 300);
			chart.Gallery = Gallery.Scatter;
			chart.Data.Series = 1;
			chart.Data.Points = 3;
			double[] xs = { 5, 1, 3 };
			for (int p = 0; p < 3; p++)
			{
				chart.Data.X[0, p] = xs[p];
				chart.Data.Y[0, p] = 10;
			}
			Charts.Paint(chart).Dispose();
			int x0 = chart.MarkerToPixel(0, 0).X, x1 = chart.MarkerToPixel(0, 1).X, x2 = chart.MarkerToPixel(0, 2).X;
			Assert.True(x1 < x2 && x2 < x0, x1 + " " + x2 + " " + x0);
			Assert.InRange(x2 - x1, x0 - x2 - 2, x0 - x2 + 2);
		}
	}

	// ---- series and point styling ----

	[Fact]
	public void SeriesAndPointColoursShowInTheBitmap()
	{
		using (Chart chart = Charts.Filled(Gallery.Bar))
		{
			chart.Series[1].Color = Color.FromArgb(0, 200, 0);
			chart.Points[0, 2].Color = Color.FromArgb(200, 0, 200);
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				Assert.Equal(0, Charts.Count(bitmap, Orange));
				Assert.True(Charts.Count(bitmap, Color.FromArgb(0, 200, 0)) > 200);
				Assert.True(Charts.Count(bitmap, Color.FromArgb(200, 0, 200)) > 50);
				// The other points of series 0 keep the palette colour.
				Assert.True(Charts.Count(bitmap, Blue) > 200);
			}
		}
	}

	[Fact]
	public void SendingASeriesToTheBackPaintsTheOtherInFront()
	{
		using (Chart chart = Charts.New())
		{
			chart.Data.Series = 2;
			chart.Data.Points = 5;
			for (int p = 0; p < 5; p++)
			{
				chart.Data[0, p] = 20;
				chart.Data[1, p] = 10;
			}
			chart.Gallery = Gallery.Area;
			chart.View3D.Enabled = true;
			int orangeBehind;
			using (Bitmap bitmap = Charts.Paint(chart))
				orangeBehind = CountHue(bitmap, Orange);
			// The tall blue series in front hides most of the orange one until it goes back.
			chart.Series[0].SendToBack();
			using (Bitmap bitmap = Charts.Paint(chart))
				Assert.True(CountHue(bitmap, Orange) > orangeBehind * 3, orangeBehind + " " + CountHue(bitmap, Orange));
		}
	}

	[Fact]
	public void ConditionalAttributesColourTheValuesInTheirRange()
	{
		using (Chart chart = Charts.Filled(Gallery.Bar))
		{
			chart.Size = new Size(400, 300);
			chart.Border = null;
			chart.ConditionalAttributes.Add(new ConditionalAttributes(15, 25, Color.FromArgb(220, 0, 0)));
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				int zero = chart.AxisY.ValueToPixel(0) - 3;
				// Series 0 holds 10, 13, 16, 19, 22 and series 1 holds 20, 23, 26, 29, 32.
				for (int s = 0; s < 2; s++)
					for (int p = 0; p < 5; p++)
					{
						double value = (s + 1) * 10 + p * 3;
						Color expected = value >= 15 && value <= 25 ? Color.FromArgb(220, 0, 0) : (s == 0 ? Blue : Orange);
						Assert.Equal(expected.ToArgb(), bitmap.GetPixel(chart.MarkerToPixel(s, p).X - 3, zero).ToArgb());
					}
			}
		}
	}

	// ---- axes ----

	[Fact]
	public void AxisMinMaxAndStepSetTheScaleAndTheLabels()
	{
		using (Chart chart = Charts.Filled(Gallery.Lines))
		{
			chart.Border = null;
			chart.Size = new Size(400, 300);
			chart.AxisY.Min = 0;
			chart.AxisY.Max = 100;
			chart.AxisY.Step = 25;
			// GetAxisLabel is raised for axes that ask for it.
			chart.AxisY.Style |= AxisStyles.Notify;
			var labels = new System.Collections.Generic.List<string>();
			chart.GetAxisLabel += (sender, e) => { if (e.Axis == chart.AxisY) labels.Add(e.Text); };
			Charts.Paint(chart).Dispose();
			Assert.Equal(new[] { "0", "25", "50", "75", "100" }, labels);
			Assert.Equal(100, chart.AxisY.Max);
			// The value 26 of series 1, point 2 sits 26% of the way up the axis.
			int y0 = chart.AxisY.ValueToPixel(0), y100 = chart.AxisY.ValueToPixel(100);
			Assert.InRange(chart.MarkerToPixel(1, 2).Y, y0 + (y100 - y0) * 26 / 100 - 2, y0 + (y100 - y0) * 26 / 100 + 2);
		}
	}

	[Fact]
	public void XAxisShowsOneLabelPerPointAndTheLabelsGiven()
	{
		using (Chart chart = Charts.Filled(Gallery.Bar))
		{
			chart.AxisX.Style |= AxisStyles.Notify;
			var labels = new System.Collections.Generic.List<string>();
			chart.GetAxisLabel += (sender, e) => { if (e.Axis == chart.AxisX) labels.Add(e.Text); };
			Charts.Paint(chart).Dispose();
			// Without labels the points are numbered; given labels replace the numbers.
			Assert.Equal(new[] { "1", "2", "3", "4", "5" }, labels);
			string[] months = { "Jan", "Feb", "Mar", "Apr", "May" };
			for (int p = 0; p < 5; p++)
				chart.AxisX.Labels[p] = months[p];
			labels.Clear();
			Charts.Paint(chart).Dispose();
			Assert.Equal(months, labels);
		}
	}

	[Fact]
	public void SectionsCustomGridLinesAndPanesShowWhereTheyAreSet()
	{
		using (Chart chart = Charts.Filled(Gallery.Bar))
		{
			chart.Border = null;
			chart.Size = new Size(400, 300);
			var section = new AxisSection();
			section.From = 1;
			section.To = 2;
			section.BackColor = Color.FromArgb(255, 255, 0);
			chart.AxisX.Sections.Add(section);
			var line = new CustomGridLine();
			line.Value = 18;
			line.Color = Color.FromArgb(255, 0, 0);
			line.Width = 3;
			chart.AxisY.CustomGridLines.Add(line);
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				// The section lies between the first two points and the line crosses the plot at 18.
				int between = (chart.MarkerToPixel(1, 0).X + chart.MarkerToPixel(0, 1).X) / 2;
				Assert.Equal(Color.FromArgb(255, 255, 0).ToArgb(), bitmap.GetPixel(between, chart.AxisY.ValueToPixel(31)).ToArgb());
				Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), bitmap.GetPixel(chart.MarkerToPixel(0, 2).X + 30, chart.AxisY.ValueToPixel(18)).ToArgb());
			}
			// A second pane takes series 1 below the main pane.
			chart.Panes.Add(new Pane());
			chart.Series[1].AxisY = chart.Panes[1].Axes[0];
			Charts.Paint(chart).Dispose();
			Assert.True(chart.MarkerToPixel(1, 0).Y > chart.MainPane.BoundingRectangle.Bottom);
			Assert.True(chart.MarkerToPixel(0, 4).Y < chart.Panes[1].BoundingRectangle.Top);
		}
	}

	// ---- titles and legend ----

	[Fact]
	public void TitleAndLegendTakeTheirPlace()
	{
		using (Chart chart = Charts.Filled(Gallery.Lines))
		{
			chart.Border = null;
			chart.Size = new Size(400, 300);
			Point last;
			int titleInk;
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				last = chart.MarkerToPixel(1, 4);
				// The legend's series marks are right of the plot.
				using (Bitmap legend = bitmap.Clone(new Rectangle(last.X + 10, 0, 400 - last.X - 10, 300), bitmap.PixelFormat))
					Assert.True(CountHue(legend, Orange) > 5, "legend");
				titleInk = Inked(bitmap, last.Y - 10);
			}
			var title = new TitleDockable();
			title.Text = "Sales";
			chart.Titles.Add(title);
			chart.LegendBox.Visible = false;
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				// The title is written above the plot and the hidden legend lets the plot grow right.
				Assert.True(Inked(bitmap, last.Y - 10) > titleInk + 20, "title");
				Assert.True(chart.MarkerToPixel(1, 4).X > last.X + 50, "no legend");
			}
		}
	}

	/// <summary>Pixels that are not white in the rows above y.</summary>
	static int Inked(Bitmap bitmap, int y)
	{
		int count = 0;
		for (int x = 0; x < bitmap.Width; x++)
			for (int row = 0; row < y; row++)
				if (bitmap.GetPixel(x, row).ToArgb() != Color.White.ToArgb())
					count++;
		return count;
	}

	// ---- paint onto any graphics ----

	[Fact]
	public void PaintFillsOnlyTheGivenRectangle()
	{
		using (Chart chart = Charts.Filled(Gallery.Bar))
		using (var bitmap = new Bitmap(600, 500))
		{
			chart.Border = null;
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				chart.Paint(g, new Rectangle(150, 100, 400, 300), (PaintStyles) 0);
			}
			using (Bitmap inside = bitmap.Clone(new Rectangle(150, 100, 400, 300), bitmap.PixelFormat))
			{
				Assert.True(Charts.Count(inside, Blue) > 200);
				Assert.True(Charts.Count(inside, Orange) > 200);
			}
			Assert.Equal(600 * 500 - 400 * 300, Charts.Count(bitmap, Color.White) - Charts.Count(bitmap.Clone(new Rectangle(150, 100, 400, 300), bitmap.PixelFormat), Color.White));
		}
	}

	// ---- on screen ----

	[Fact]
	public void OnScreenTheChartPaintsItsBackgroundBehindTheLabels()
	{
		using (Chart chart = Charts.Filled(Gallery.Bar))
		using (Form form = Charts.Show(chart))
		using (Bitmap screen = Charts.Screen(chart))
		{
			// Black is the labels' ink on the background, not the whole unpainted background.
			Assert.InRange(Charts.Count(screen, Color.Black), 1, 400 * 300 / 5);
			form.Close();
		}
	}

	[Fact]
	public void OnScreenThePlotAreaBackgroundFillsThePlot()
	{
		using (Chart chart = Charts.Filled(Gallery.Bar))
		using (Form form = Charts.Show(chart))
		{
			chart.PlotAreaBackground = new GradientBackground { ColorFrom = Color.Cyan, ColorTo = Color.Cyan };
			using (Bitmap screen = Charts.Screen(chart))
				Assert.True(Charts.Count(screen, Color.Cyan) > 20000);
			form.Close();
		}
	}

	// ---- data grid ----

	[Fact]
	public void DataGridDocksBelowThePlotWithARowPerSeries()
	{
		using (Chart chart = Charts.Filled(Gallery.Lines))
		{
			chart.Border = null;
			chart.Size = new Size(500, 350);
			chart.DataGrid.Visible = true;
			using (Bitmap bitmap = Charts.Paint(chart, 500, 350))
			{
				int below = chart.AxisY.ValueToPixel(0) + 25;
				Assert.True(below < 320, below.ToString());
				// Each series row starts with the series' colour mark.
				using (Bitmap grid = bitmap.Clone(new Rectangle(0, below, 500, 350 - below), bitmap.PixelFormat))
				{
					Assert.True(CountHue(grid, Blue) > 20, "series 0 row");
					Assert.True(CountHue(grid, Orange) > 20, "series 1 row");
				}
			}
		}
	}

	// ---- toolbar commands ----

	[Fact]
	public void ToolbarCommandsToggle3DTheLegendAndTheGalleryAndShowTheirState()
	{
		using (Chart chart = Charts.Filled(Gallery.Lines))
		{
			chart.ToolBar.Visible = true;
			Charts.Paint(chart).Dispose();
			IAmbient ambient = chart;
			Assert.True(ambient.GetCommand(CommandId.ToolBar).Checked);
			Assert.False(ambient.GetCommand(CommandId.DataGrid).Checked);
			chart.HandleCommand(chart.ToolBar, new CommandsEventArgs((int) CommandId.Show3D, 0));
			chart.HandleCommand(chart.ToolBar, new CommandsEventArgs((int) CommandId.LegendBox, 0));
			// The gallery list starts at Lines, so Bar is the next entry.
			chart.HandleCommand(chart.ToolBar, new CommandsEventArgs((int) CommandId.Line, 1));
			Assert.True(chart.View3D.Enabled);
			Assert.False(chart.LegendBox.Visible);
			Assert.Equal(Gallery.Bar, chart.Gallery);
		}
	}

	[Fact]
	public void OnScreenTheToolbarShowsItsButtonsAndAClickRunsOne()
	{
		using (Chart chart = Charts.Filled(Gallery.Bar))
		using (Form form = Charts.Show(chart))
		{
			chart.ToolBar.Visible = true;
			var bar = (Control)((IDockableBar)chart.ToolBar).Control;
			using (Bitmap screen = Charts.Screen(bar))
				Assert.True(CountHue(screen, Blue) > 20, "the 3D button's blue cube");
			Rectangle show3D = chart.ToolBar.Cast<ToolBarItem>().Single(item => item.CommandId == (int)CommandId.Show3D).bounds;
			Charts.Click(bar, new Point(show3D.X + show3D.Width / 2, show3D.Y + show3D.Height / 2));
			Assert.True(chart.View3D.Enabled);
			form.Close();
		}
	}

	// ---- hit test ----

	[Fact]
	public void HitTestOnAPaintedBarFindsItsSeriesAndPoint()
	{
		using (Chart chart = Charts.Filled(Gallery.Bar))
		{
			chart.Border = null;
			chart.Size = new Size(400, 300);
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				Point marker = chart.MarkerToPixel(1, 3);
				Assert.Equal(Orange.ToArgb(), bitmap.GetPixel(marker.X, marker.Y + 10).ToArgb());
				HitTestEventArgs hit = chart.HitTest(marker.X, marker.Y + 10);
				Assert.Equal(HitType.Point, hit.HitElement.HitType);
				var index = (SeriesPointIndex)hit.HitElement.ContextData;
				Assert.Equal(1, index.series);
				Assert.Equal(3, index.point);
			}
		}
	}

	// ---- zoom ----

	[Fact]
	public void ZoomingTheXAxisSpreadsItsPointsAndZoomOffRestoresThem()
	{
		using (Chart chart = Charts.Filled(Gallery.Lines))
		{
			chart.Border = null;
			chart.Size = new Size(400, 300);
			Charts.Paint(chart).Dispose();
			int spacing = chart.MarkerToPixel(0, 2).X - chart.MarkerToPixel(0, 1).X;
			chart.AxisX.Zoom(1, 3);
			Charts.Paint(chart).Dispose();
			int zoomed = chart.MarkerToPixel(0, 2).X - chart.MarkerToPixel(0, 1).X;
			Assert.True(zoomed > spacing * 3 / 2, spacing + " " + zoomed);
			chart.AxisX.ZoomOff();
			Charts.Paint(chart).Dispose();
			Assert.Equal(spacing, chart.MarkerToPixel(0, 2).X - chart.MarkerToPixel(0, 1).X);
		}
	}

	// ---- real-time data ----

	[Fact]
	public void RealTimeDataAddedToTheBufferIsPaintedAfterTheOldPoints()
	{
		using (Chart chart = Charts.New())
		{
			chart.Border = null;
			chart.Size = new Size(400, 300);
			chart.AxisY.Min = 0;
			chart.AxisY.Max = 100;
			// Setting the buffer size clears the data, so it comes first.
			chart.RealTime.BufferSize = 10;
			chart.Data.Series = 1;
			chart.Data.Points = 5;
			for (int p = 0; p < 5; p++)
				chart.Data[0, p] = 10 + p;
			Charts.Paint(chart).Dispose();
			chart.RealTime.BeginAddData(2, RealTimeAction.First);
			// While adding, index 0 is the newest point.
			chart.Data[0, 0] = 50;
			chart.Data[0, 1] = 40;
			chart.RealTime.EndAddData(false, false);
			Assert.Equal(7, chart.Data.Points);
			Assert.Equal(14, chart.Data[0, 4]);
			Assert.Equal(40, chart.Data[0, 5]);
			Assert.Equal(50, chart.Data[0, 6]);
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				Point newest = chart.MarkerToPixel(0, 6);
				Assert.True(newest.X > chart.MarkerToPixel(0, 4).X);
				Assert.InRange(newest.Y, chart.AxisY.ValueToPixel(50) - 2, chart.AxisY.ValueToPixel(50) + 2);
				Assert.True(CountHue(bitmap.Clone(new Rectangle(newest.X - 4, newest.Y - 4, 8, 8), bitmap.PixelFormat), Blue) > 10);
			}
		}
	}

	[Fact]
	public void RealTimeAddsOfSeveralPointsLandInOrderAndKeepTheBufferedPoints()
	{
		using (Chart chart = Charts.New())
		{
			chart.Border = null;
			chart.AxisY.Min = 0;
			chart.AxisY.Max = 100;
			chart.RealTime.BufferSize = 6;
			chart.Data.Series = 1;
			using (Charts.Show(chart))
			{
				// 10 to 90 in adds of 4, 3 (overflowing the buffer) and 2, index 0 the newest of each.
				int next = 10;
				foreach (int count in new[] { 4, 3, 2 })
				{
					chart.RealTime.BeginAddData(count, RealTimeAction.First);
					for (int i = 0; i < count; i++)
						chart.Data[0, i] = next + (count - 1 - i) * 10;
					next += count * 10;
					chart.RealTime.EndAddData(false, false);
				}
				using (Bitmap screen = Charts.Screen(chart))
					for (int p = 0; p < 6; p++)
					{
						Assert.Equal(40 + p * 10, chart.Data[0, p]);
						Point at = new Point(chart.MarkerToPixel(0, p).X, chart.AxisY.ValueToPixel(40 + p * 10));
						Assert.True(CountHue(screen.Clone(new Rectangle(at.X - 4, at.Y - 4, 8, 8), screen.PixelFormat), Blue) > 10, "point " + p);
					}
			}
		}
	}

	// ---- tooltips ----

	[Fact]
	public void TooltipOnAPaintedBarNamesItsValueAndGetTipCanChangeIt()
	{
		using (Chart chart = Charts.Filled(Gallery.Bar))
		{
			chart.Border = null;
			chart.Size = new Size(400, 300);
			Charts.Paint(chart).Dispose();
			Point marker = chart.MarkerToPixel(1, 3);
			string shown = null;
			chart.GetTip += (sender, e) => { shown = e.Text; e.Text = "tip " + e.Text; };
			string tip = ((IToolTipProvider) chart.DrawWindow).GetToolTip(new Point(marker.X, marker.Y + 10));
			// Series 1, point 3 holds 29.
			Assert.Contains("29", shown);
			Assert.Equal("tip " + shown, tip);
		}
	}

	// ---- paint hooks ----

	[Fact]
	public void PostPaintDrawsOverTheChartAndAHandledPrePaintLeavesOutTheSeries()
	{
		using (Chart chart = Charts.Filled(Gallery.Bar))
		{
			chart.PostPaint += (sender, e) => e.Graphics.FillRectangle(Brushes.Magenta, 50, 50, 10, 10);
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				Assert.Equal(100, Charts.Count(bitmap, Color.Magenta));
				Assert.True(Charts.Count(bitmap, Blue) > 200);
			}
			chart.PrePaint += (sender, e) => e.Handled = true;
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				Assert.Equal(100, Charts.Count(bitmap, Color.Magenta));
				Assert.Equal(0, Charts.Count(bitmap, Blue) - Charts.Count(bitmap.Clone(new Rectangle(300, 0, 100, 300), bitmap.PixelFormat), Blue));
			}
		}
	}

	[Fact]
	public void MarkerAndPointLabelHooksAreRaisedForEachPoint()
	{
		using (Chart chart = Charts.Filled(Gallery.Lines))
		{
			// The marker events are raised with the PaintMarker style, the label event for axes
			// that ask for it.
			chart.ExtraStyle |= ChartStyles.PaintMarker;
			chart.AxisY.Style |= AxisStyles.Notify;
			chart.AllSeries.PointLabels.Visible = true;
			var painted = new System.Collections.Generic.List<string>();
			int before = 0;
			chart.PrePaintMarker += (sender, e) => before++;
			chart.PaintMarker += (sender, e) => painted.Add(e.Series + "," + e.Point);
			var labels = new System.Collections.Generic.List<string>();
			chart.GetPointLabel += (sender, e) => labels.Add(e.Text);
			Charts.Paint(chart).Dispose();
			Assert.Equal(10, before);
			Assert.Equal(10, painted.Count);
			Assert.Contains("1,4", painted);
			// Series 0 holds 10 to 22 and series 1 20 to 32.
			labels.Sort(string.CompareOrdinal);
			Assert.Equal(new[] { "10", "13", "16", "19", "20", "22", "23", "26", "29", "32" }, labels);
		}
	}

	// ---- highlighting ----

	[Fact]
	public void HighlightingASeriesDimsTheOthersAndRaisesTheEvent()
	{
		using (Chart chart = Charts.Filled(Gallery.Bar))
		{
			int raised = 0;
			chart.Highlighting += (sender, e) => raised++;
			var args = new HighlightingEventArgs(null);
			args.Resolver = new DravoTec.WinForms.Internal.Highlight.SeriesPointResolver(chart, 1, -1, false);
			chart.Highlight.HighlightItem(args);
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				Assert.Equal(1, raised);
				Assert.True(Charts.Count(bitmap, Orange) > 200);
				Assert.Equal(0, Charts.Count(bitmap, Blue));
			}
		}
	}

	// ---- unlicensed ----

	[Fact]
	public void AChartWhoseLicenceFailedShowsTheLicenceMessageInsteadOfTheData()
	{
		using (Chart chart = Charts.Filled(Gallery.Bar))
		{
			chart.Border = null;
			chart.Background = null;
			chart.LegendBox.Visible = false;
			// The licence as it is after a failed check (the test's own state, as in Charts.New).
			object licence = typeof(Chart).GetField("licenseInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(chart);
			typeof(ChartLicense).GetField("runtimeFlags", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(licence, LicenseFlags.NotLicensed);
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				// One line of text, and neither bars nor axes.
				Assert.Equal(0, CountHue(bitmap, Blue));
				Assert.InRange(Inked(bitmap, 300), 100, 3000);
			}
		}
	}

	[Fact]
	public void APressOnTheChartOfAnExpiredTrialOffersTheUpgrade()
	{
		using (Chart chart = Charts.Filled(Gallery.Bar))
		using (Form form = Charts.Show(chart))
		using (var timer = new Timer { Interval = 200 })
		{
			// The licence as DecodeLicense leaves a trial whose days have run out (the test's own state).
			typeof(ChartLicense).GetField("runtimeFlags", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(chart.License, LicenseFlags.a);
			bool offered = false;
			timer.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms)
					if (dialog is DravoTec.WinForms.Internal.UI.DevStudioPromptDialog)
					{
						offered = true;
						timer.Stop();
						dialog.Close();
						break;
					}
			};
			timer.Start();
			Charts.Raise(chart.DrawWindow, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
			Assert.True(offered);
			form.Close();
		}
	}

	// ---- an error the code checks ----

	[Fact]
	public void AGalleryNeedingMoreSeriesThanGivenShowsTheCodesMessage()
	{
		using (Chart chart = Charts.Filled(Gallery.HighLowClose))
		{
			// High-low-close needs three series per figure; two are given.
			chart.Border = null;
			chart.Background = null;
			chart.LegendBox.Visible = false;
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				Assert.Equal(0, CountHue(bitmap, Blue));
				Assert.InRange(Inked(bitmap, 300), 100, 3000);
			}
		}
	}

	[Fact]
	public void ReorderingASeriesOutsideAChartGivesTheCodesError()
	{
		var series = new SeriesAttributes();
		var error = Assert.Throws<InvalidOperationException>(() => series.BringToFront());
		Assert.Equal("The series index is out of range.", error.Message);
	}
}
