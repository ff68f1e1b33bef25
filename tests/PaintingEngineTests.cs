using System;
using System.Drawing;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using Xunit;

/// <summary>The painting engine: GraphicsEx, DrawText, the bitmap buffer and the 3D renderer.</summary>
public class PaintingEngineTests
{
	static readonly Color BarColor = Color.FromArgb(200, 100, 40);

	static Point3D P(int x, int y, int z)
	{
		return new Point3D(x, y, z);
	}

	/// <summary>
	/// Draws on a white 200 by 200 bitmap; BeginPaint, SelectColor and EndPaint surround the
	/// drawing call.
	/// </summary>
	static Bitmap Paint(Action<IEngine3D, IGraphicsEx, Brush> paint, IEngine3D engine)
	{
		Bitmap bmp = new Bitmap(200, 200);
		using (Graphics g = Graphics.FromImage(bmp))
		using (GraphicsEx gx = new GraphicsEx(g, false, null))
		using (Brush brush = new SolidBrush(BarColor))
		{
			g.Clear(Color.White);
			engine.BeginPaint();
			engine.SelectColor(gx, brush, BarColor, BorderEffect.None);
			paint(engine, gx, brush);
			engine.EndPaint();
		}
		return bmp;
	}

	/// <summary>
	/// Each channel is truncated: 0.875 gives (175, 87, 35), 0.75 gives (150, 75, 30) and 0.8 gives
	/// (160, 80, 32).
	/// </summary>
	static Color Shade(double factor)
	{
		return Color.FromArgb((int)(BarColor.R * factor), (int)(BarColor.G * factor), (int)(BarColor.B * factor));
	}

	[Fact]
	public void ObliqueBarShowsFrontTopAndRightSideShaded()
	{
		// Depth 40 moves the back 40 * 0.35355 = 14 pixels right and up.
		IEngine3D engine = new Chart3DRenderer(new Attributes3D(null) { Enabled = true });
		using (Bitmap bmp = Paint((e, gx, b) => e.Cuboid(gx, P(50, 80, 0), P(100, 150, 40), b, null, null, Face.All, Flag3D.None), engine))
		{
			// Inside the front face (x 50 to 100, y 80 to 150). The next pixel is on the top face
			// above y 80, and the one after on the side face right of x 100.
			Assert.Equal(BarColor.ToArgb(), bmp.GetPixel(75, 115).ToArgb());
			Assert.Equal(Shade(0.875).ToArgb(), bmp.GetPixel(82, 73).ToArgb());
			Assert.Equal(Shade(0.75).ToArgb(), bmp.GetPixel(107, 115).ToArgb());
			Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(45, 115).ToArgb());
			Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(55, 152).ToArgb());
		}
		Point3D back = P(50, 80, 40);
		// The back corner (50, 80, 40) moves 14 right and 14 up, to (64, 66).
		Assert.Equal(new Point(64, 66), engine.Project(ref back));
	}

	[Fact]
	public void FacesTowardsTheViewerFollowTheViewAngles()
	{
		Point3D normal;
		IEngine3D flat = Chart3DRenderer.CreateFlat();
		// The flat renderer shows only faces whose normal points at the viewer (-z).
		Assert.True(flat.IsVisible(0, 0, -100, out normal));
		Assert.False(flat.IsVisible(0, -100, 0, out normal));

		// The chart's renderer follows its view settings as they change.
		Attributes3D view = new Attributes3D(null);
		IEngine3D chart = new Chart3DRenderer(view);
		// While Enabled is false the renderer hides the side face; enabling it needs no new
		// renderer.
		Assert.False(chart.IsVisible(100, 0, 0, out normal));
		view.Enabled = true;
		Assert.True(chart.IsVisible(100, 0, 0, out normal));

		// Negative y faces upward, so from these angles the front, the right side and the top
		// show, and the back does not.
		IEngine3D front = new Chart3DRenderer(new Attributes3D(null) { Enabled = true, Rotated = true, AngleX = 20, AngleY = 30 });
		Assert.True(front.IsVisible(0, 0, -100, out normal));
		Assert.True(front.IsVisible(100, 0, 0, out normal));
		Assert.True(front.IsVisible(0, -100, 0, out normal));
		Assert.False(front.IsVisible(0, 0, 100, out normal));

		// From behind and to the left, looking up from below the floor.
		IEngine3D behind = new Chart3DRenderer(new Attributes3D(null) { Enabled = true, Rotated = true, AngleX = 330, AngleY = 210 });
		Assert.True(behind.IsVisible(0, 0, 100, out normal));
		Assert.True(behind.IsVisible(-100, 0, 0, out normal));
		Assert.True(behind.IsVisible(0, 100, 0, out normal));
		Assert.False(behind.IsVisible(0, 0, -100, out normal));
	}

	[Fact]
	public void RotatedViewFitsTheBoxInTheView()
	{
		RECT view = new RECT(20, 30, 180, 170);
		IEngine3D straight = new Chart3DRenderer(new Attributes3D(null) { Enabled = true, Rotated = true, AngleX = 0, AngleY = 0 });
		// With both angles at 0, a corner of the view projects onto itself.
		straight.SelectView(ref view, ref view, 0, 50);
		Point3D corner = P(20, 170, 0);
		Assert.Equal(new Point(20, 170), straight.Project(ref corner));

		IEngine3D turned = new Chart3DRenderer(new Attributes3D(null) { Enabled = true, Rotated = true, AngleX = 25, AngleY = 40, Perspective = 50 });
		turned.SelectView(ref view, ref view, 0, 50);
		// The bits of i choose x, y and z, so all 8 corners of the box are checked.
		for (int i = 0; i < 8; i++)
		{
			Point3D p = P((i & 1) == 0 ? 20 : 180, (i & 2) == 0 ? 30 : 170, (i & 4) == 0 ? 0 : 50);
			Point q = turned.Project(ref p);
			Assert.InRange(q.X, 20, 180);
			Assert.InRange(q.Y, 30, 170);
		}
	}

	[Fact]
	public void StackedConeSegmentNarrowsTowardsTheApex()
	{
		// The segment from y 50 to 100 of a cone 100 high standing on y 150: half as wide at
		// its bottom, a point at the top.
		using (Bitmap bmp = Paint((e, gx, b) => e.Cone(gx, P(50, 50, 0), P(150, 100, 40), b, null, null, Face.All, Flag3D.None, 100, 50), Chart3DRenderer.CreateFlat()))
		{
			// At y 98 the segment spans about x 75 to 125; near the apex x 90 is already outside
			// it.
			Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(100, 98).ToArgb());
			Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(80, 98).ToArgb());
			Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(70, 98).ToArgb());
			Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(90, 55).ToArgb());
		}
	}

	[Fact]
	public void PieSliceShowsItsWallOnlyWithDepth()
	{
		IEngine3D engine = new Chart3DRenderer(new Attributes3D(null) { Enabled = true });
		Rectangle hole = Rectangle.Empty;
		// The front half of the ellipse, 20 pixels thick: the wall under its lowest point is darker.
		using (Bitmap bmp = Paint((e, gx, b) => { Rectangle r = new Rectangle(20, 40, 160, 80); e.PieSlice(gx, ref r, 0, 180, b, null, Flag3D.None, 20, ref hole, false, false); }, engine))
		{
			Assert.Equal(BarColor.ToArgb(), bmp.GetPixel(100, 110).ToArgb());
			Assert.Equal(Shade(0.8).ToArgb(), bmp.GetPixel(100, 130).ToArgb());
		}
		// With depth 0 there is no wall, so below the ellipse stays white.
		using (Bitmap bmp = Paint((e, gx, b) => { Rectangle r = new Rectangle(20, 40, 160, 80); e.PieSlice(gx, ref r, 0, 180, b, null, Flag3D.None, 0, ref hole, false, false); }, engine))
			Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(100, 130).ToArgb());
	}

	[Fact]
	public void ClipPolygonKeepsTheBandBetweenTwoRows()
	{
		Point3D[] quad = { P(0, 0, 0), P(100, 0, 0), P(100, 100, 100), P(0, 100, 100) };
		Point3D[] result = new Point3D[8];
		// Every vertex of the quad has y equal to z, so the clipped vertices must keep y == z
		// within 20 to 60. A band from 120 to 150 misses the quad, which spans y 0 to 100, and
		// keeps nothing.
		int count = Chart3DRenderer.ClipPolygon(quad, result, 60, 20, 4);
		Assert.Equal(4, count);
		for (int i = 0; i < count; i++)
		{
			Assert.InRange(result[i].y, 20, 60);
			Assert.Equal(result[i].y, result[i].z);
		}
		Assert.Equal(0, Chart3DRenderer.ClipPolygon(quad, result, 150, 120, 4));
	}
}
