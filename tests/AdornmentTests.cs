using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;
using Xunit;

/// <summary>The borders and backgrounds of DravoTec.WinForms.Adornments, on a chart and drawn on their own.</summary>
public class AdornmentTests
{
	static Rectangle PlotArea(Chart chart)
	{
		// The chart is painted first so that PlotArea reflects the border just set. The painted
		// bitmap itself is not needed.
		Charts.Paint(chart).Dispose();
		return ((IContainerX) chart).PlotArea;
	}

	static bool Near(Color c, Color expected, int tolerance = 40)
	{
		// Each colour channel is compared separately and alpha is ignored. For example, (230, 20,
		// 20) is near Red at the default tolerance of 40.
		return Math.Abs(c.R - expected.R) <= tolerance && Math.Abs(c.G - expected.G) <= tolerance && Math.Abs(c.B - expected.B) <= tolerance;
	}

	[Fact]
	public void SimpleBordersFrameTheChartAndShrinkThePlotArea()
	{
		using (Chart chart = Charts.New())
		{
			chart.Border = new SimpleBorder(SimpleBorderType.None);
			Rectangle none = PlotArea(chart);
			chart.Border = new SimpleBorder(SimpleBorderType.Color, Color.Red);
			Rectangle flat = PlotArea(chart);
			using (Bitmap bitmap = Charts.Paint(chart))
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(0, 150).ToArgb());
			chart.Border = new SimpleBorder(SimpleBorderType.Raised);
			Rectangle raised = PlotArea(chart);
			// Each stronger border shrinks the plot area inside the one before: none contains
			// flat, and flat contains raised.
			Assert.True(none.Contains(flat) && flat.Width < none.Width && flat.Height < none.Height, none + " " + flat);
			Assert.True(flat.Contains(raised) && raised.Width < flat.Width, flat + " " + raised);
		}
	}

	[Fact]
	public void ImageBordersDrawTheirTintedFrameForEveryStockType()
	{
		// This loop assumes the stock types run contiguously from Type0 to Rounded3.
		for (ImageBorderType type = ImageBorderType.Type0; type <= ImageBorderType.Rounded3; type++)
			using (Bitmap bitmap = new Bitmap(120, 90))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
					new ImageBorder(type, Color.Blue).Draw(g, new Rectangle(0, 0, 120, 90), Color.White);
				}
				int blue = 0;
				// The tinted frame is found in the left 20 columns at mid height, where blue
				// exceeds red by more than 60.
				for (int x = 0; x < 20; x++)
					if (bitmap.GetPixel(x, 45).B > bitmap.GetPixel(x, 45).R + 60)
						blue++;
				Assert.True(blue > 0, type.ToString());
				// A border draws only a frame, so the centre keeps the white that the bitmap was
				// cleared to.
				Assert.True(bitmap.GetPixel(60, 45).ToArgb() == Color.White.ToArgb(), type + " inside");
			}
		using (Chart chart = Charts.New())
		{
			Assert.Equal(ImageBorderType.RoundedShadow, ((ImageBorder) chart.Border).Type);
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				// the default frame: the outside margin in the back colour, then the ring
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(2, 120).ToArgb());
				// Pixel 7 lies on the ring and pixel 2 in the margin outside it.
				Assert.NotEqual(Color.White.ToArgb(), bitmap.GetPixel(7, 120).ToArgb());
			}
			chart.Border = new ImageBorder(ImageBorderType.RoundedShadow, Color.Blue);
			using (Bitmap bitmap = Charts.Paint(chart))
				Assert.True(bitmap.GetPixel(7, 120).B > bitmap.GetPixel(7, 120).R + 60, bitmap.GetPixel(7, 120).ToString());
		}
	}

	[Fact]
	public void GradientBackgroundsRunFromColorFromToColorTo()
	{
		using (Chart chart = Charts.New())
		{
			chart.Border = new SimpleBorder(SimpleBorderType.None);
			chart.Background = new GradientBackground(GradientType.Horizontal) { ColorFrom = Color.Red, ColorTo = Color.Blue };
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				Assert.True(Near(bitmap.GetPixel(1, 2), Color.Red), bitmap.GetPixel(1, 2).ToString());
				// the gradient's effect area is its first 20 per cent; ColorTo fills the rest
				Assert.True(Near(bitmap.GetPixel(250, 2), Color.Blue), bitmap.GetPixel(250, 2).ToString());
			}
		}
		// EffectArea 100 spreads this gradient over the whole height, so both ends can be checked
		// with a tolerance of 10.
		GradientBackground vertical = new GradientBackground(GradientType.Vertical) { ColorFrom = Color.Lime, ColorTo = Color.Yellow, EffectArea = 100 };
		GradientBackground radial = new GradientBackground(GradientType.Radial) { ColorFrom = Color.Lime, ColorTo = Color.Yellow };
		using (Bitmap bitmap = new Bitmap(200, 100))
		using (Graphics g = Graphics.FromImage(bitmap))
		{
			vertical.Draw(g, new Rectangle(0, 0, 100, 100), Color.White);
			radial.Draw(g, new Rectangle(100, 0, 100, 100), Color.White);
			Assert.True(Near(bitmap.GetPixel(50, 1), Color.Lime, 10) && Near(bitmap.GetPixel(50, 98), Color.Yellow, 10), bitmap.GetPixel(50, 98).ToString());
			Assert.True(Near(bitmap.GetPixel(101, 1), Color.Lime, 10) && Near(bitmap.GetPixel(150, 50), Color.Yellow), bitmap.GetPixel(150, 50).ToString());
		}
	}

	[Fact]
	public void ImageBackgroundsPlaceTheImageByMode()
	{
		using (Bitmap image = new Bitmap(20, 10))
		{
			using (Graphics g = Graphics.FromImage(image))
			{
				g.Clear(Color.Red);
				g.FillRectangle(Brushes.Blue, 10, 0, 10, 10);
			}
			// for each mode: a point of the red half, of the blue half, and one the image leaves white
			var expected = new[] {
				Tuple.Create(ImageMode.Stretch, new Point(20, 30), new Point(80, 30), Point.Empty),
				Tuple.Create(ImageMode.Clipped, new Point(5, 5), new Point(15, 5), new Point(50, 30)),
				Tuple.Create(ImageMode.Tile, new Point(25, 45), new Point(35, 45), Point.Empty),
				Tuple.Create(ImageMode.Center, new Point(45, 30), new Point(55, 30), new Point(5, 5)),
			};
			foreach (var e in expected)
				using (Bitmap bitmap = Draw(new ImageBackground(image) { Mode = e.Item1 }))
				{
					Assert.True(bitmap.GetPixel(e.Item2.X, e.Item2.Y).ToArgb() == Color.Red.ToArgb(), e.Item1 + " red");
					Assert.True(bitmap.GetPixel(e.Item3.X, e.Item3.Y).ToArgb() == Color.Blue.ToArgb(), e.Item1 + " blue");
					// Point.Empty marks a mode that covers the whole area, where no white point
					// can be checked.
					if (e.Item4 != Point.Empty)
						Assert.True(bitmap.GetPixel(e.Item4.X, e.Item4.Y).ToArgb() == Color.White.ToArgb(), e.Item1 + " white");
				}
			// a watermark is the centred image, faded into the back
			using (Bitmap bitmap = Draw(new ImageBackground(image) { Mode = ImageMode.Watermark }))
			{
				Color c = bitmap.GetPixel(45, 30);
				// The watermark fades red toward white, so R stays at 255 while G and B rise
				// together.
				Assert.True(c.R == 255 && c.G > 0 && c.G < 255 && c.G == c.B, c.ToString());
			}
		}
	}

	[Fact]
	public void EveryGradientTypeAndImageModePaintsTheChartBackground()
	{
		using (Chart chart = Charts.New())
		using (Form form = Charts.Show(chart))
		using (Bitmap image = new Bitmap(400, 300))
		{
			using (Graphics g = Graphics.FromImage(image))
				g.Clear(Color.Red);
			foreach (GradientType type in Enum.GetValues(typeof(GradientType)))
			{
				// With ColorFrom equal to ColorTo, every type should paint solid blue whatever its
				// shape.
				chart.Background = new GradientBackground(type) { ColorFrom = Color.Blue, ColorTo = Color.Blue };
				using (Bitmap bitmap = Charts.Screen(chart))
					Assert.True(Charts.Count(bitmap, Color.Blue) > 1000, type.ToString());
			}
			foreach (ImageMode mode in Enum.GetValues(typeof(ImageMode)))
			{
				chart.Background = new ImageBackground(image) { Mode = mode };
				using (Bitmap bitmap = Charts.Screen(chart))
				{
					// red, or faded red for a watermark
					Color c = bitmap.GetPixel(200, 10);
					Assert.True(c.R == 255 && c.G < 200 && c.G == c.B, mode + " " + c);
				}
			}
		}
	}

	[Theory]
	[InlineData(FileFormat.Xml)]
	[InlineData(FileFormat.Binary)]
	public void AdornmentsAreSavedAndLoadedWithTheChart(FileFormat format)
	{
		using (Chart chart = Charts.New())
		using (Chart loaded = Charts.New())
		{
			chart.Border = new SimpleBorder(SimpleBorderType.Color, Color.Red);
			chart.Background = new GradientBackground(GradientType.Horizontal) { ColorFrom = Color.Lime, ColorTo = Color.Blue };
			MemoryStream stream = new MemoryStream();
			chart.Export(format, stream);

			// This reads from a new stream over the bytes, so it starts at position 0 without
			// rewinding the export stream.
			loaded.Import(format, new MemoryStream(stream.ToArray()));

			SimpleBorder border = Assert.IsType<SimpleBorder>(loaded.Border);
			GradientBackground background = Assert.IsType<GradientBackground>(loaded.Background);
			Assert.Equal(Color.Red.ToArgb(), border.Color.ToArgb());
			Assert.Equal(GradientType.Horizontal, background.Type);
			Assert.Equal(Color.Lime.ToArgb(), background.ColorFrom.ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), background.ColorTo.ToArgb());
		}
	}

	static Bitmap Draw(IAdornment adornment)
	{
		// The caller owns and disposes the returned bitmap.
		Bitmap bitmap = new Bitmap(100, 60);
		using (Graphics g = Graphics.FromImage(bitmap))
		{
			g.Clear(Color.White);
			adornment.Draw(g, new Rectangle(0, 0, 100, 60), Color.White);
		}
		return bitmap;
	}
}
