/*
 * Checks chart behaviour through painted bitmaps, shown forms and events raised on the chart's
 * DrawWindow: date and log axes, hover highlighting, a docked data grid, crosshair tooltips,
 * sample data, label events, zoom and wheel scrolling, point dragging and antialiasing. Most tests
 * build a 400 by 300 borderless chart with Filled and paint or show it. Pixels are read with Is,
 * Inked or Charts.Count, and positions come from MarkerToPixel and ValueToPixel. Mouse input goes
 * through Charts.Raise on the control's handlers. Some tests first set Cursor.Position and pump
 * messages with Application.DoEvents so the real cursor agrees with the raised events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using Xunit;

/// <summary>
/// Panes, axis sections and grid lines, date and log axes, conditional colours, highlighting,
/// tooltips, sample data and label events, through a painted chart.
/// </summary>
public class ChartInteractTests
{
	/// <summary>
	/// Blue and Orange are the palette colours painted for series 0 and series 1.
	/// </summary>
	static readonly Color Blue = Charts.Blue;
	static readonly Color Orange = Charts.Orange;

	/// <summary>A 400x300 chart without border, 2 series of 5 points; series 1 is above series 0.</summary>
	static Chart Filled(Gallery gallery)
	{
		Chart chart = Charts.Filled(gallery);
		// Dropping the border and fixing the size give every test the same pixel layout for its
		// probe rectangles.
		chart.Border = null;
		chart.Size = new Size(400, 300);
		return chart;
	}

	static bool Is(Bitmap bitmap, int x, int y, Color color)
	{
		// Exact ARGB comparison; blended pixels do not match.
		return bitmap.GetPixel(x, y).ToArgb() == color.ToArgb();
	}

	/// <summary>Pixels that are not white in the rectangle.</summary>
	static int Inked(Bitmap bitmap, Rectangle r)
	{
		// Only pure white is skipped, so grid lines, tints and antialiased edges all count as ink.
		int count = 0;
		for (int x = r.Left; x < r.Right; x++)
			for (int y = r.Top; y < r.Bottom; y++)
				if (bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
					count++;
		return count;
	}

	[Fact]
	public void DateXValuesAreLabelledAsDatesAndALogYAxisSpacesPowersEvenly()
	{
		using (Chart chart = Charts.New())
		{
			chart.Border = null;
			chart.Size = new Size(400, 300);
			chart.Gallery = Gallery.Scatter;
			chart.Data.Series = 1;
			chart.Data.Points = 4;
			for (int p = 0; p < 4; p++)
			{
				// X values are OLE Automation dates one day apart, and Y values are the powers of
				// ten 1, 10, 100 and 1000.
				chart.Data.X[0, p] = new DateTime(2020, 1, 1).AddDays(p).ToOADate();
				chart.Data.Y[0, p] = Math.Pow(10, p);
			}
			chart.AxisX.LabelsFormat.Format = AxisFormat.Date;
			chart.AxisX.LabelsFormat.CustomFormat = "dd/MM";
			chart.AxisY.LogBase = 10;
			// Notify is set on each axis whose labels the GetAxisLabel handler has to see.
			chart.AxisX.Style |= AxisStyles.Notify;
			chart.AxisY.Style |= AxisStyles.Notify;
			var labels = new List<string>();
			chart.GetAxisLabel += (sender, e) => labels.Add(e.Text);
			Charts.Paint(chart).Dispose();
			// The Y labels come first, then the X labels in dd/MM form, day before month.
			Assert.Equal(new[] { "1", "10", "100", "1000", "01/01", "02/01", "03/01", "04/01" }, labels);
			int y1 = chart.AxisY.ValueToPixel(1), y10 = chart.AxisY.ValueToPixel(10), y100 = chart.AxisY.ValueToPixel(100);
			Assert.True(y10 < y1);
			// On a log axis each power of ten takes the same pixel step, so the gap from 10 to 100
			// must match the gap from 1 to 10 within one pixel of rounding.
			Assert.InRange(y10 - y100, y1 - y10 - 1, y1 - y10 + 1);
			// Point 2 holds 100, so its marker sits at the pixel of 100.
			Assert.InRange(chart.MarkerToPixel(0, 2).Y, y100 - 1, y100 + 1);
		}
	}

	[Fact]
	public void HoveringOverABarHighlightsItAndRaisesHighlighting()
	{
		using (var form = new Form())
		using (Chart chart = Filled(Gallery.Bar))
		{
			form.ClientSize = new Size(400, 300);
			form.Controls.Add(chart);
			form.Show();
			Application.DoEvents();
			var hits = new List<SeriesPointIndex>();
			chart.Highlighting += (sender, e) => hits.Add((SeriesPointIndex)e.HitElement.ContextData);
			Control surface = chart.DrawWindow;
			Point marker = chart.MarkerToPixel(1, 3);
			// 10 pixels below the marker of series 1, point 3, which is over that bar.
			Point over = new Point(marker.X, marker.Y + 10);
			// The mouse enters the plot, moves onto the bar and rests there.
			Cursor.Position = surface.PointToScreen(over);
			Application.DoEvents();
			Charts.Raise(surface, "OnMouseEnter", EventArgs.Empty);
			Charts.Raise(surface, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, over.X, over.Y, 0));
			Charts.Raise(surface, "OnMouseHover", EventArgs.Empty);
			// With several series sharing the plot, a bar highlights its whole series (point -1).
			Assert.Single(hits);
			Assert.Equal(1, hits[0].series);
			Assert.Equal(-1, hits[0].point);
			// The other series is painted dimmed.
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				// No pixel of series 0's blue is left, so that series is painted entirely in a
				// dimmed colour.
				Assert.Equal(0, Charts.Count(bitmap, Blue));
				Assert.True(Charts.Count(bitmap, Orange) > 1000);
			}
			form.Close();
		}
	}

	[Fact]
	public void OnScreenADataGridDockedAtTheLeftPushesThePlotRight()
	{
		using (var form = new Form())
		using (Chart chart = Filled(Gallery.Bar))
		{
			form.ClientSize = new Size(400, 300);
			form.Controls.Add(chart);
			chart.DataGrid.Visible = true;
			chart.DataGrid.Dock = DockArea.Left;
			// The screen layout measures the grid without a graphics of its own.
			form.Show();
			Application.DoEvents();
			// With the grid docked at the left, the plot surface starts 100 to 200 pixels from the
			// chart's left edge.
			Assert.InRange(chart.DrawWindow.Left, 100, 200);
			form.Close();
		}
	}

	[Fact]
	public void WithCrosshairsADragOnThePlotShowsTheValuesUnderTheMouse()
	{
		using (var form = new Form())
		using (Chart chart = Filled(Gallery.Lines))
		{
			form.ClientSize = new Size(400, 300);
			form.Controls.Add(chart);
			form.Show();
			Application.DoEvents();
			Control surface = chart.DrawWindow;
			// The tooltip window is reached through private fields by reflection: m_tooltip on the
			// surface, tip on its holder and tooltip_window inside ToolTip. Renaming any of these
			// fields breaks this test.
			object host = surface.GetType().GetField("m_tooltip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(surface);
			var tip = (ToolTip)host.GetType().GetField("tip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(host);
			var window = (Control)typeof(ToolTip).GetField("tooltip_window", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tip);
			// 20 pixels right of point 2 (x = 3) and 30 up from its value 16: about (3.4, 20).
			Point marker = chart.MarkerToPixel(0, 2);
			Point at = new Point(marker.X + 20, marker.Y - 30);
			Cursor.Position = surface.PointToScreen(at);
			Application.DoEvents();
			Charts.Raise(surface, "OnMouseEnter", EventArgs.Empty);
			Action drag = () =>
			{
				Charts.Raise(surface, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
				Charts.Raise(surface, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, at.X, at.Y, 0));
			};
			// Without Crosshairs the same press and move leave the tooltip hidden.
			drag();
			Assert.False(window.Visible, "no crosshairs");
			Charts.Raise(surface, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
			chart.Crosshairs = true;
			drag();
			Assert.True(window.Visible);
			// The tip shows X, then Y, separated by ", "; X reads 3, not the 3.4 under the mouse.
			Assert.Equal("3, 20", window.Text);
			Charts.Raise(surface, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
			Assert.False(window.Visible, "released");
			form.Close();
		}
	}

	[Fact]
	public void AChartWithoutDataShowsSampleDataOfTheSizeAsked()
	{
		using (Chart chart = Charts.New())
		{
			using (Bitmap bitmap = Charts.Paint(chart))
				Assert.True(Inked(bitmap, new Rectangle(40, 40, 200, 200)) > 1000);
			// With no data set, painting fills in 3 series of 10 points. Setting RandomData.Points
			// to 6 regenerates them on the next paint, with new values.
			Assert.Equal(3, chart.Data.Series);
			Assert.Equal(10, chart.Data.Points);
			double first = chart.Data[0, 0];
			chart.RandomData.Points = 6;
			Charts.Paint(chart).Dispose();
			Assert.Equal(6, chart.Data.Points);
			Assert.NotEqual(first, chart.Data[0, 0]);
		}
	}

	[Fact]
	public void LabelEventsChangeThePaintedLabels()
	{
		using (Chart chart = Filled(Gallery.Bar))
		{
			chart.AllSeries.PointLabels.Visible = true;
			chart.AxisY.Style |= AxisStyles.Notify;
			var strip = new Rectangle(0, 0, 30, 280);
			int axisInk, pointLabels;
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				axisInk = Inked(bitmap, strip);
				pointLabels = Inked(bitmap, new Rectangle(35, 0, 265, 270));
			}
			var texts = new List<string>();
			// The "0000" prefix widens only the Y labels, so more ink lands in the strip. The
			// point label handler records each text and then blanks it.
			chart.GetAxisLabel += (sender, e) => { if (e.Axis == chart.AxisY) e.Text = "0000" + e.Text; };
			chart.GetPointLabel += (sender, e) => { texts.Add(e.Text); e.Text = ""; };
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				Assert.True(Inked(bitmap, strip) > axisInk + 100, "longer axis labels");
				// Without point labels only the bars are left above them.
				Assert.True(Inked(bitmap, new Rectangle(35, 0, 265, 270)) < pointLabels - 100, "no point labels");
			}
			Assert.Contains("29", texts);
			// Ten texts, one for each point of the 2 series of 5, and one of them reads 29.
			Assert.Equal(10, texts.Count);
		}
	}
	[Fact]
	public void WithZoomOnADragZoomsTheXAxisToTheFrameAndTheWheelScrollsIt()
	{
		using (var form = new Form())
		using (Chart chart = Filled(Gallery.Lines))
		{
			chart.Data.Points = 10;
			form.ClientSize = new Size(400, 300);
			form.Controls.Add(chart);
			form.Show();
			Application.DoEvents();
			// HandleCommand with the Zoom id switches zoom on, as a toolbar command would.
			chart.HandleCommand(chart, new CommandsEventArgs((int)CommandId.Zoom, 0));
			Assert.True(chart.Zoom);
			Control surface = chart.DrawWindow;
			// The frame is centred where the mouse went down: pressed on point 4 and dragged a
			// third of a point past point 6, it takes in points 2 to 6 (x = 3 to 7).
			Point down = chart.MarkerToPixel(0, 4), to = chart.MarkerToPixel(0, 6);
			// A sixth of the gap between points 4 and 6 is a third of one point's spacing: a 60
			// pixel gap adds 10.
			to.X += (to.X - down.X) / 6;
			Charts.Raise(surface, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, down.X, down.Y, 0));
			Charts.Raise(surface, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y - 20, 0));
			Charts.Raise(surface, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y - 20, 0));
			// The chart is painted with its new scale.
			Charts.Paint(chart).Dispose();
			double min, max;
			chart.AxisX.GetScrollView(out min, out max);
			Assert.True(min == 3 && max == 7, min + " " + max);
			int position = chart.AxisX.ScrollPosition;
			// A wheel delta of -120 is one notch toward the user. It advances ScrollPosition by
			// one and shifts the view from 3 to 7 to 4 to 8.
			Charts.Raise(chart, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, down.X, down.Y, -120));
			Assert.Equal(position + 1, chart.AxisX.ScrollPosition);
			chart.AxisX.GetScrollView(out min, out max);
			Assert.True(min == 4 && max == 8, min + " " + max);
			form.Close();
		}
	}
	[Fact]
	public void WithAllowDragAPointIsDraggedUpAndDownAlongItsValue()
	{
		using (Chart chart = Filled(Gallery.Lines))
		using (Form form = Charts.Show(chart))
		{
			chart.AllowDrag = true;
			Control surface = chart.DrawWindow;
			Point marker = chart.MarkerToPixel(0, 2);
			Charts.Raise(surface, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, marker.X, marker.Y, 0));
			Charts.Raise(surface, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, marker.X, marker.Y, 0));
			// Without X values only Y moves, and on a vertical chart it runs up and down.
			Assert.Equal(Cursors.SizeNS, surface.Cursor);
			Charts.Raise(surface, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, marker.X, marker.Y - 40, 0));
			Charts.Raise(surface, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, marker.X, marker.Y - 40, 0));
			// Point 2 of series 0 holds 16; dragging its marker 40 pixels up must raise it above
			// 16.
			Assert.True(chart.Data[0, 2] > 16, chart.Data[0, 2].ToString());
			form.Close();
		}
	}
	[Fact]
	public void AntialiasingBlendsTheEdgesOfALine()
	{
		using (Chart chart = Charts.New())
		{
			chart.Border = null;
			chart.Size = new Size(400, 300);
			chart.Gallery = Gallery.Lines;
			chart.Data.Series = 1;
			chart.Data.Points = 2;
			chart.Data[0, 0] = 0;
			chart.Data[0, 1] = 37;
			// Pixels of the sloping line between the markers whose colour lies between the
			// series colour and the white plot: blended edges.
			Func<int> blended = () =>
			{
				int count = 0;
				using (Bitmap bitmap = Charts.Paint(chart))
				{
					Point from = chart.MarkerToPixel(0, 0), to = chart.MarkerToPixel(0, 1);
					// Only the inner box, 10 pixels in from both markers, is scanned, which keeps
					// the markers out. The line rises from 0 to 37, so to.Y is above from.Y.
					for (int x = from.X + 10; x < to.X - 10; x++)
						for (int y = to.Y + 10; y < from.Y - 10; y++)
						{
							Color c = bitmap.GetPixel(x, y);
							// A pixel counts when it is not the exact blue but keeps a hue within
							// 6 degrees of it and a saturation above 0.2, a blue mixed with white.
							if (c.ToArgb() != Blue.ToArgb() && c.GetSaturation() > 0.2 && Math.Abs(c.GetHue() - Blue.GetHue()) < 6)
								count++;
						}
				}
				return count;
			};
			chart.Antialiasing = false;
			// Without antialiasing, no such pixel may appear.
			Assert.Equal(0, blended());
			chart.Antialiasing = true;
			Assert.True(blended() > 100);
		}
	}
}
