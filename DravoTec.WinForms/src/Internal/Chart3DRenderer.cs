using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// Draws the chart's solids. Points are in pixels: x to the right, y down, z into the depth
	/// (0 in front).
	/// </summary>
	internal interface IEngine3D
	{
		int AngleX { get; }
		int AngleY { get; }
		bool Rotated { get; }
		Shadow Shadow { get; }

		void BeginPaint();
		void EndPaint();
		void EraseBkgnd(IGraphicsEx gx, Color color);
		void Resize(ref RECT bounds, int zMin, int zMax, int depthRows);
		void SelectView(ref RECT bounds, ref RECT view, int zMin, int zMax);
		void SelectColor(IGraphicsEx gx, Brush brush, Color color, BorderEffect effect);

		Point Project(ref Point3D point);
		void Transform(ref Point3D point);
		bool IsVisible(int x, int y, int z, out Point3D normal);

		void DrawLine(IGraphicsEx gx, Pen pen, int x1, int y1, int z1, int x2, int y2, int z2);
		void MoveTo3D(IGraphicsEx gx, int x, int y, int z);
		void LineTo3D(IGraphicsEx gx, Pen pen, int x, int y, int z);
		void Polygon3D(IGraphicsEx gx, Point3D[] points, int count, Brush brush, Pen pen);
		void Plane(IGraphicsEx gx, Point3D[] points, int count, Brush brush, Pen pen);
		void Cuboid(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush clipped, Face face, Flag3D flags);
		void Trapezoid(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush clipped, Face face, Flag3D flags, int dyLeft, int dyRight);
		void Cylinder(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush clipped, Face face, Flag3D flags);
		void Cone(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush clipped, Face face, Flag3D flags, int total, int offset);
		void Pyramid(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush clipped, Face face, Flag3D flags, int total, int offset, int sides);
		void PieSlice(IGraphicsEx gx, ref Rectangle rect, double startAngle, double sweepAngle, Brush brush, Pen pen, Flag3D flags, int depth, ref Rectangle hole, bool exploded, bool shadows);
	}

	/// <summary>
	/// The chart's 3D engine. Without 3D it draws flat (z is dropped); a 3D view that is not
	/// rotated is the oblique view, where depth moves a point up and to the right by 0.35355
	/// pixel per unit (ChartScaleInfo reserves that room); a rotated view turns the box by
	/// AngleY about the vertical and AngleX about the horizontal, with perspective, and fits
	/// it in the view. Solids are drawn face by face, the faces towards the viewer only, far
	/// ones first, each shaded from the selected colour by the way it faces.
	/// </summary>
	internal sealed class Chart3DRenderer : IEngine3D, IDisposable
	{
		private enum Mode
		{
			Flat,
			Oblique,
			Rotated
		}

		/// <summary>Oblique offset per unit of depth: half the diagonal of a unit square.</summary>
		private const double Oblique = 0.35355;
		private const int RoundSegments = 24;

		/// <summary>The view settings, read as they are at each use; null draws flat.</summary>
		private Attributes3D m_view;

		// rotated view: the box centre, the screen centre, scale and eye distance
		private double m_cx, m_cy, m_cz;
		private double m_ox, m_oy, m_scale = 1, m_eye;

		private Brush m_selectedBrush;
		private Color m_selectedColor;
		private Color m_background = Color.White;
		private Point m_current;
		private Dictionary<int, Brush> m_shades = new Dictionary<int, Brush>();

		/// <summary>A renderer for the view settings; a view that is not enabled draws flat.</summary>
		public Chart3DRenderer(Attributes3D view)
		{
			m_view = view;
		}

		/// <summary>A renderer that draws flat, for charts without 3D.</summary>
		public static Chart3DRenderer CreateFlat()
		{
			return new Chart3DRenderer(null);
		}

		private Mode View
		{
			get
			{
				if (m_view == null || !m_view.Enabled)
					return Mode.Flat;
				return m_view.Rotated ? Mode.Rotated : Mode.Oblique;
			}
		}

		public int AngleX
		{
			get { return m_view == null ? 0 : m_view.AngleX; }
		}

		public int AngleY
		{
			get { return m_view == null ? 0 : m_view.AngleY; }
		}

		public bool Rotated
		{
			get { return View == Mode.Rotated; }
		}

		public Shadow Shadow
		{
			get { return m_view == null ? Shadow.None : m_view.Shadow; }
		}

		public void BeginPaint()
		{
			ReleaseShades();
			m_selectedBrush = null;
			m_current = Point.Empty;
		}

		public void EndPaint()
		{
			ReleaseShades();
			m_selectedBrush = null;
		}

		/// <summary>
		/// Nothing is buffered, so nothing is erased: the colour painted behind the chart is kept
		/// for the drop shadows, which darken it.
		/// </summary>
		public void EraseBkgnd(IGraphicsEx gx, Color color)
		{
			m_background = color;
		}

		/// <summary>Views the box bounds x [zMin, zMax], fitted in bounds, however many rows of series share the depth.</summary>
		public void Resize(ref RECT bounds, int zMin, int zMax, int depthRows)
		{
			SelectView(ref bounds, ref bounds, zMin, zMax);
		}

		/// <summary>
		/// Views the box view x [zMin, zMax] of the control's bounds; a rotated view is fitted in
		/// view (which leaves the control's margins to the axes), centred on it.
		/// </summary>
		public void SelectView(ref RECT bounds, ref RECT view, int zMin, int zMax)
		{
			if (View != Mode.Rotated)
				return;
			m_cx = (view.left + view.right) / 2.0;
			m_cy = (view.top + view.bottom) / 2.0;
			m_cz = (zMin + zMax) / 2.0;
			double w = view.right - view.left, h = view.bottom - view.top, d = zMax - zMin;
			double diagonal = Math.Sqrt(w * w + h * h + d * d);
			// Perspective 100 puts the eye two diagonals away from the centre; 0 is no perspective.
			int perspective = m_view.Perspective;
			m_eye = perspective > 0 ? diagonal * (1 + 100.0 / perspective) : 0;
			m_scale = 1;
			m_ox = m_oy = 0;
			double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
			for (int i = 0; i < 8; i++)
			{
				double x, y, depth;
				ToScreen((i & 1) == 0 ? view.left : view.right, (i & 2) == 0 ? view.top : view.bottom, (i & 4) == 0 ? zMin : zMax, out x, out y, out depth);
				minX = Math.Min(minX, x);
				maxX = Math.Max(maxX, x);
				minY = Math.Min(minY, y);
				maxY = Math.Max(maxY, y);
			}
			double scale = 1;
			if (maxX > minX && maxY > minY)
				scale = Math.Min(w / (maxX - minX), h / (maxY - minY));
			m_scale = scale;
			m_ox = m_cx - scale * (minX + maxX) / 2;
			m_oy = m_cy - scale * (minY + maxY) / 2;
		}

		/// <summary>
		/// Brush and colour of the solids that follow; faces of brush are shaded from color. The
		/// border effect is already in the border pens callers pass.
		/// </summary>
		public void SelectColor(IGraphicsEx gx, Brush brush, Color color, BorderEffect effect)
		{
			m_selectedBrush = brush;
			m_selectedColor = color;
		}

		public Point Project(ref Point3D point)
		{
			double x, y, depth;
			ToScreen(point.x, point.y, point.z, out x, out y, out depth);
			return new Point((int)Math.Round(x), (int)Math.Round(y));
		}

		/// <summary>Turns point into the view: x and y on the screen, z the distance into it.</summary>
		public void Transform(ref Point3D point)
		{
			double x, y, depth;
			ToScreen(point.x, point.y, point.z, out x, out y, out depth);
			point.x = (int)Math.Round(x);
			point.y = (int)Math.Round(y);
			point.z = (int)Math.Round(depth);
		}

		/// <summary>
		/// True when a face whose outside is the direction (x, y, z) faces the viewer; normal
		/// gets that direction turned into the view.
		/// </summary>
		public bool IsVisible(int x, int y, int z, out Point3D normal)
		{
			double u, v, w;
			Direction(x, y, z, out u, out v, out w);
			normal = new Point3D();
			normal.x = (int)Math.Round(u);
			normal.y = (int)Math.Round(v);
			normal.z = (int)Math.Round(w);
			return w < -1e-9;
		}

		public void DrawLine(IGraphicsEx gx, Pen pen, int x1, int y1, int z1, int x2, int y2, int z2)
		{
			Point a = Project(x1, y1, z1), b = Project(x2, y2, z2);
			gx.DrawLine(pen, a.X, a.Y, b.X, b.Y);
		}

		public void MoveTo3D(IGraphicsEx gx, int x, int y, int z)
		{
			m_current = Project(x, y, z);
		}

		public void LineTo3D(IGraphicsEx gx, Pen pen, int x, int y, int z)
		{
			Point p = Project(x, y, z);
			gx.DrawLine(pen, m_current.X, m_current.Y, p.X, p.Y);
			m_current = p;
		}

		/// <summary>The first count points as one polygon in brush, whichever way it faces.</summary>
		public void Polygon3D(IGraphicsEx gx, Point3D[] points, int count, Brush brush, Pen pen)
		{
			Point[] pts = new Point[count];
			for (int i = 0; i < count; i++)
				pts[i] = Project(ref points[i]);
			if (brush != null)
				gx.FillPolygon(brush, pts);
			if (pen != null)
				gx.DrawPolygon(pen, pts);
		}

		/// <summary>Like Polygon3D, with the fill shaded by the way the plane faces.</summary>
		public void Plane(IGraphicsEx gx, Point3D[] points, int count, Brush brush, Pen pen)
		{
			Vec[] v = new Vec[count];
			for (int i = 0; i < count; i++)
				v[i] = new Vec(points[i].x, points[i].y, points[i].z);
			Vec n = Normal(v);
			DrawFace(gx, v, Shaded(brush, Light(n)), pen, -1, false);
		}

		public void Cuboid(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush clipped, Face face, Flag3D flags)
		{
			Solid s = new Solid(this, brush, pen, clipped, face, flags);
			double x0 = Math.Min(p1.x, p2.x), x1 = Math.Max(p1.x, p2.x);
			double y0 = Math.Min(p1.y, p2.y), y1 = Math.Max(p1.y, p2.y);
			double z0 = Math.Min(p1.z, p2.z), z1 = Math.Max(p1.z, p2.z);
			Vec a = new Vec(x0, y0, z0), b = new Vec(x1, y0, z0), c = new Vec(x1, y1, z0), d = new Vec(x0, y1, z0);
			Vec e = new Vec(x0, y0, z1), f = new Vec(x1, y0, z1), g = new Vec(x1, y1, z1), h = new Vec(x0, y1, z1);
			s.Add(Face.Front, new Vec(0, 0, -1), -1, false, a, b, c, d);
			s.Add(Face.Back, new Vec(0, 0, 1), -1, false, f, e, h, g);
			s.Add(Face.Top, new Vec(0, -1, 0), -1, false, e, f, b, a);
			s.Add(Face.Bottom, new Vec(0, 1, 0), -1, false, d, c, g, h);
			s.Add(Face.Left, new Vec(-1, 0, 0), -1, false, e, a, d, h);
			s.Add(Face.Right, new Vec(1, 0, 0), -1, false, b, f, g, c);
			s.Draw(gx);
		}

		/// <summary>
		/// A prism from z = p1.z to p2.z over the quadrilateral (p1.x, p1.y), (p2.x, p1.y + dyRight),
		/// (p2.x, p2.y), (p1.x, p2.y + dyLeft): the top edge runs from p1 to the right side
		/// dyRight lower, the bottom edge from dyLeft below p2's level on the left to p2.
		/// </summary>
		public void Trapezoid(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush clipped, Face face, Flag3D flags, int dyLeft, int dyRight)
		{
			Solid s = new Solid(this, brush, pen, clipped, face, flags);
			double z0 = Math.Min(p1.z, p2.z), z1 = Math.Max(p1.z, p2.z);
			Vec tl = new Vec(p1.x, p1.y, 0), tr = new Vec(p2.x, p1.y + dyRight, 0);
			Vec br = new Vec(p2.x, p2.y, 0), bl = new Vec(p1.x, p2.y + dyLeft, 0);
			// Edges on the left and right sides are left without border unless asked for, so
			// neighbouring segments join without a line.
			if (Has(face, Face.NoSideBorders))
			{
				if (!Has(face, Face.LeftBorder))
					s.NoBorderX(Math.Min(p1.x, p2.x));
				if (!Has(face, Face.RightBorder))
					s.NoBorderX(Math.Max(p1.x, p2.x));
			}
			Vec centre = (tl + tr + br + bl) * 0.25;
			s.Add(Face.Front, new Vec(0, 0, -1), -1, false, tl.At(z0), tr.At(z0), br.At(z0), bl.At(z0));
			s.Add(Face.Back, new Vec(0, 0, 1), -1, false, tr.At(z1), tl.At(z1), bl.At(z1), br.At(z1));
			s.Add(Face.Top, EdgeNormal(tl, tr, centre, -1), -1, false, tl.At(z1), tr.At(z1), tr.At(z0), tl.At(z0));
			s.Add(Face.Bottom, EdgeNormal(bl, br, centre, 1), -1, false, bl.At(z0), br.At(z0), br.At(z1), bl.At(z1));
			s.Add(Face.Left, new Vec(p1.x <= p2.x ? -1 : 1, 0, 0), -1, false, tl.At(z1), tl.At(z0), bl.At(z0), bl.At(z1));
			s.Add(Face.Right, new Vec(p1.x <= p2.x ? 1 : -1, 0, 0), -1, false, tr.At(z0), tr.At(z1), br.At(z1), br.At(z0));
			s.Draw(gx);
		}

		public void Cylinder(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush clipped, Face face, Flag3D flags)
		{
			Frustum(gx, p1, p2, brush, pen, clipped, face, flags, 0, 0, RoundSegments, true, false);
		}

		/// <summary>
		/// A cone over the bar p1-p2. With total 0 it narrows from the zero side (p2, or p1 when
		/// horizontal) to a point at the value side; otherwise the bar is the part between its
		/// ends of a cone total pixels high whose base lies offset pixels beyond the zero side.
		/// </summary>
		public void Cone(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush clipped, Face face, Flag3D flags, int total, int offset)
		{
			Frustum(gx, p1, p2, brush, pen, clipped, face, flags, total, offset, RoundSegments, true, true);
		}

		/// <summary>Like Cone, with a base of sides flat faces (4: the bar's box).</summary>
		public void Pyramid(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush clipped, Face face, Flag3D flags, int total, int offset, int sides)
		{
			Frustum(gx, p1, p2, brush, pen, clipped, face, flags, total, offset, Math.Max(sides, 3), false, true);
		}

		/// <summary>
		/// A pie slice whose top is the ellipse in rect from startAngle over sweepAngle (degrees,
		/// clockwise), depth pixels thick, with the ring of hole cut out when flags has PieHole.
		/// The outer wall shows on the front half; the cut walls only when exploded, the others
		/// being hidden by the neighbouring slices.
		/// </summary>
		public void PieSlice(IGraphicsEx gx, ref Rectangle rect, double startAngle, double sweepAngle, Brush brush, Pen pen, Flag3D flags, int depth, ref Rectangle hole, bool exploded, bool shadows)
		{
			bool hasHole = (flags & Flag3D.PieHole) != 0 && hole.Width > 0 && hole.Height > 0;
			if (sweepAngle < 0)
			{
				startAngle += sweepAngle;
				sweepAngle = -sweepAngle;
			}
			int steps = Math.Max(2, (int)Math.Ceiling(sweepAngle / 5));
			PointF[] outer = Arc(rect, startAngle, sweepAngle, steps);
			PointF[] inner = hasHole ? Arc(hole, startAngle, sweepAngle, steps) : new PointF[] { Centre(rect) };
			PointF[] top = Ring(outer, inner);

			if (shadows)
			{
				int offset = Math.Max(3, depth / 4 + 3);
				using (Brush shadow = new SolidBrush(Color.FromArgb(96, Shade(m_background, 0.5))))
					gx.FillPolygon(shadow, Offset(top, offset, depth + offset));
			}

			Brush wall = Shaded(brush, 0.8);
			if (depth > 0)
			{
				if (exploded)
				{
					CutWall(gx, outer[0], inner[0], depth, startAngle - 90, wall, pen);
					CutWall(gx, outer[outer.Length - 1], inner[inner.Length - 1], depth, startAngle + sweepAngle + 90, wall, pen);
				}
				// Outer wall where it faces the viewer (lower half, sin > 0); the inner wall of a
				// hole where it faces the viewer (upper half).
				RoundWall(gx, outer, startAngle, sweepAngle, depth, wall, pen, true);
				if (hasHole)
					RoundWall(gx, inner, startAngle, sweepAngle, depth, wall, pen, false);
			}

			gx.FillPolygon(brush, Round(top));
			if (pen == null)
				return;
			if ((flags & Flag3D.InternalBorder) != 0 || sweepAngle >= 360)
				gx.DrawPolygon(pen, Round(top));
			else
			{
				DrawLines(gx, pen, Round(outer));
				if (hasHole)
					DrawLines(gx, pen, Round(inner));
			}
		}

		/// <summary>
		/// Clips the first count points of polygon to the band between the pixel rows top and
		/// bottom (either order) into result, which takes 2 * count points; returns how many.
		/// </summary>
		public static int ClipPolygon(Point3D[] polygon, Point3D[] result, int top, int bottom, int count)
		{
			int low = Math.Min(top, bottom), high = Math.Max(top, bottom);
			Point3D[] first = new Point3D[count * 2];
			int n = ClipEdge(polygon, count, first, low, true);
			return ClipEdge(first, n, result, high, false);
		}

		/// <summary>
		/// A marble in the box x, y, width, height: with shading, lit from the upper left and
		/// darkening to color at the rim; otherwise filled with brush. pen outlines it.
		/// </summary>
		public static void FillSphere(IGraphicsEx gx, int x, int y, int width, int height, Brush brush, Pen pen, bool shading, Color color)
		{
			if (shading && width > 1 && height > 1)
			{
				using (GraphicsPath path = new GraphicsPath())
				{
					path.AddEllipse(x, y, width, height);
					using (PathGradientBrush light = new PathGradientBrush(path))
					{
						Color highlight, lightest;
						PaintUtils.GetLighterShades(color, out highlight, out lightest);
						light.CenterPoint = new PointF(x + width / 3f, y + height / 3f);
						light.CenterColor = Color.FromArgb(color.A, Blend(lightest, Color.White));
						light.SurroundColors = new Color[] { color };
						gx.FillEllipse(light, x, y, width, height);
					}
				}
			}
			else if (brush != null)
				gx.FillEllipse(brush, x, y, width, height);
			if (pen != null)
				gx.DrawEllipse(pen, x, y, width, height);
		}

		#region projection

		private Point Project(double x, double y, double z)
		{
			double sx, sy, depth;
			ToScreen(x, y, z, out sx, out sy, out depth);
			return new Point((int)Math.Round(sx), (int)Math.Round(sy));
		}

		private void ToScreen(double x, double y, double z, out double sx, out double sy, out double depth)
		{
			// Flat and oblique views are linear: a point goes as its direction from the origin does.
			if (View != Mode.Rotated)
			{
				Direction(x, y, z, out sx, out sy, out depth);
				return;
			}
			double u, v, w;
			Direction(x - m_cx, y - m_cy, z - m_cz, out u, out v, out w);
			double f = m_eye > 0 ? m_eye / (m_eye + w) : 1;
			sx = m_ox + m_scale * u * f;
			sy = m_oy + m_scale * v * f;
			depth = w;
		}

		/// <summary>
		/// A direction in the view: x right, y down, w away from the viewer. AngleY moves the
		/// viewer to the right, AngleX up.
		/// </summary>
		private void Direction(double x, double y, double z, out double u, out double v, out double w)
		{
			switch (View)
			{
				case Mode.Flat:
					u = x;
					v = y;
					w = z;
					return;
				case Mode.Oblique:
					u = x + z * Oblique;
					v = y - z * Oblique;
					w = -Oblique * x + Oblique * y + z;
					return;
			}
			double ax = m_view.AngleX * Math.PI / 180, ay = m_view.AngleY * Math.PI / 180;
			double sinX = Math.Sin(ax), cosX = Math.Cos(ax), sinY = Math.Sin(ay), cosY = Math.Cos(ay);
			double u1 = x * cosY + z * sinY;
			double w1 = -x * sinY + z * cosY;
			u = u1;
			v = y * cosX - w1 * sinX;
			w = y * sinX + w1 * cosX;
		}

		private double Facing(Vec n)
		{
			double u, v, w;
			Direction(n.X, n.Y, n.Z, out u, out v, out w);
			return w;
		}

		#endregion

		#region solids

		/// <summary>
		/// Cylinder, cone or pyramid over the bar p1-p2: round (smooth) or with sides flat faces;
		/// tapered as Cone describes.
		/// </summary>
		private void Frustum(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush clipped, Face face, Flag3D flags, int total, int offset, int sides, bool smooth, bool taper)
		{
			bool horizontal = (flags & Flag3D.Horizontal) != 0;
			Solid s = new Solid(this, brush, pen, clipped, face, flags);
			// a runs along the bar (y, or x when horizontal); (b, c) across it: x or y, and z
			double a1 = horizontal ? p1.x : p1.y, a2 = horizontal ? p2.x : p2.y;
			double b1 = horizontal ? p1.y : p1.x, b2 = horizontal ? p2.y : p2.x;
			double rb = Math.Abs(b2 - b1) / 2, rc = Math.Abs(p2.z - p1.z) / 2;
			double cb = (b1 + b2) / 2, cc = (p1.z + p2.z) / 2;
			double r1 = 1, r2 = 1;
			if (taper)
			{
				// Vertical bars grow upwards (-y), horizontal ones to the right (+x).
				double dir = horizontal ? 1 : -1;
				double baseA, apexA;
				if (total == 0)
				{
					baseA = horizontal ? a1 : a2;
					apexA = horizontal ? a2 : a1;
				}
				else
				{
					baseA = (horizontal ? a1 : a2) - dir * offset;
					apexA = baseA + dir * total;
				}
				double height = apexA - baseA;
				r1 = height == 0 ? 0 : Math.Max(0, (apexA - a1) / height);
				r2 = height == 0 ? 0 : Math.Max(0, (apexA - a2) / height);
			}
			if (!smooth)
			{
				// flat faces touch the box: the corners lie 1/cos(180/sides) out
				double grow = 1 / Math.Cos(Math.PI / sides);
				rb *= grow;
				rc *= grow;
			}
			double start = smooth ? 0 : Math.PI / sides;
			Vec[] ring1 = new Vec[sides], ring2 = new Vec[sides];
			for (int i = 0; i < sides; i++)
			{
				double t = start + 2 * Math.PI * i / sides;
				double cb1 = Math.Cos(t), sc = Math.Sin(t);
				ring1[i] = Across(horizontal, a1, cb + cb1 * rb * r1, cc + sc * rc * r1);
				ring2[i] = Across(horizontal, a2, cb + cb1 * rb * r2, cc + sc * rc * r2);
			}
			Face end1, end2;
			if (horizontal)
			{
				end1 = a1 <= a2 ? Face.Left : Face.Right;
				end2 = a1 <= a2 ? Face.Right : Face.Left;
			}
			else
			{
				end1 = a1 <= a2 ? Face.Top : Face.Bottom;
				end2 = a1 <= a2 ? Face.Bottom : Face.Top;
			}
			Vec axis = horizontal ? new Vec(a2 - a1, 0, 0) : new Vec(0, a2 - a1, 0);
			s.Add(end1, axis * -1, -1, false, ring1);
			s.Add(end2, axis, -1, false, ring2);
			for (int i = 0; i < sides; i++)
			{
				int j = (i + 1) % sides;
				Vec[] q = { ring1[i], ring1[j], ring2[j], ring2[i] };
				Vec n = Normal(q);
				Vec centre = (q[0] + q[1] + q[2] + q[3]) * 0.25;
				Vec outwards = centre - Across(horizontal, horizontal ? centre.X : centre.Y, cb, cc);
				if (Dot(n, outwards) < 0)
					n = n * -1;
				// Which of front, back, left and right the side belongs to.
				double t = start + 2 * Math.PI * (i + 0.5) / sides;
				Face side = Math.Abs(Math.Sin(t)) >= Math.Abs(Math.Cos(t)) ? (Math.Sin(t) < 0 ? Face.Front : Face.Back) : (Math.Cos(t) < 0 ? (horizontal ? Face.Top : Face.Left) : (horizontal ? Face.Bottom : Face.Right));
				// Round sides keep only the rims as border; the outline is added where the
				// surface turns away.
				s.Add(side, n, smooth ? 0x5 : -1, smooth, q);
			}
			s.Draw(gx);
			if (smooth && pen != null)
			{
				for (int i = 0; i < sides; i++)
				{
					int before = (i + sides - 1) % sides;
					if (s.IsShown(before) != s.IsShown(i) && (s.IsShown(before) || s.IsShown(i)))
						DrawFaceEdge(gx, pen, ring1[i], ring2[i]);
				}
			}
		}

		private static Vec Across(bool horizontal, double a, double b, double c)
		{
			return horizontal ? new Vec(a, b, c) : new Vec(b, a, c);
		}

		/// <summary>The normal of the edge p-q in the x-y plane on the side sign (up -1, down 1), away from centre when it can tell.</summary>
		private static Vec EdgeNormal(Vec p, Vec q, Vec centre, int sign)
		{
			Vec n = new Vec(q.Y - p.Y, p.X - q.X, 0);
			if (n.Y * sign < 0 || (n.Y == 0 && n.X * sign < 0))
				n = n * -1;
			Vec mid = (p + q) * 0.5;
			double away = (mid.X - centre.X) * n.X + (mid.Y - centre.Y) * n.Y;
			if (away < -1e-9)
				n = n * -1;
			return n;
		}

		/// <summary>Newell's normal of a polygon; for faces listed clockwise on screen seen from outside it points out.</summary>
		private static Vec Normal(Vec[] v)
		{
			double x = 0, y = 0, z = 0;
			for (int i = 0; i < v.Length; i++)
			{
				Vec a = v[i], b = v[(i + 1) % v.Length];
				x += (a.Y - b.Y) * (a.Z + b.Z);
				y += (a.Z - b.Z) * (a.X + b.X);
				z += (a.X - b.X) * (a.Y + b.Y);
			}
			return new Vec(-x, -y, -z);
		}

		/// <summary>
		/// Fills the face and draws the borders in the mask (-1 all, bit i the edge from point i).
		/// A sealed face (a strip of a round surface) is also outlined in its own colour, so no
		/// seam shows between strips.
		/// </summary>
		private void DrawFace(IGraphicsEx gx, Vec[] v, Brush brush, Pen pen, int borders, bool seal)
		{
			Point[] pts = new Point[v.Length];
			for (int i = 0; i < v.Length; i++)
				pts[i] = Project(v[i].X, v[i].Y, v[i].Z);
			if (brush != null)
				gx.FillPolygon(brush, pts);
			if (seal && brush is SolidBrush)
			{
				using (Pen own = new Pen(((SolidBrush)brush).Color))
					gx.DrawPolygon(own, pts);
			}
			if (pen == null || borders == 0)
				return;
			if (borders == -1)
			{
				gx.DrawPolygon(pen, pts);
				return;
			}
			for (int i = 0; i < pts.Length; i++)
			{
				if ((borders & (1 << i)) == 0)
					continue;
				Point a = pts[i], b = pts[(i + 1) % pts.Length];
				gx.DrawLine(pen, a.X, a.Y, b.X, b.Y);
			}
		}

		private void DrawFaceEdge(IGraphicsEx gx, Pen pen, Vec a, Vec b)
		{
			Point p = Project(a.X, a.Y, a.Z), q = Project(b.X, b.Y, b.Z);
			gx.DrawLine(pen, p.X, p.Y, q.X, q.Y);
		}

		/// <summary>
		/// How much light a face facing n gets: all in front and behind, less the more it turns
		/// up or down (to 7/8) and sideways (to 6/8).
		/// </summary>
		private static double Light(Vec n)
		{
			double length = n.Length;
			if (length == 0)
				return 1;
			double nx = n.X / length, ny = n.Y / length;
			return 1 - 0.125 * ny * ny - 0.25 * nx * nx;
		}

		/// <summary>brush darkened to factor: a solid of its colour (the selected colour for the selected brush).</summary>
		private Brush Shaded(Brush brush, double factor)
		{
			if (brush == null || factor > 0.995)
				return brush;
			Color color;
			if (brush == m_selectedBrush)
				color = m_selectedColor;
			else if (brush is SolidBrush)
				color = ((SolidBrush)brush).Color;
			else if (brush is LinearGradientBrush)
				color = ((LinearGradientBrush)brush).LinearColors[0];
			else if (brush is HatchBrush)
				color = ((HatchBrush)brush).ForegroundColor;
			else
				return brush;
			Color shade = Shade(color, factor);
			Brush result;
			if (!m_shades.TryGetValue(shade.ToArgb(), out result))
			{
				result = new SolidBrush(shade);
				m_shades[shade.ToArgb()] = result;
			}
			return result;
		}

		private static Color Shade(Color color, double factor)
		{
			return Color.FromArgb(color.A, (int)(color.R * factor), (int)(color.G * factor), (int)(color.B * factor));
		}

		private static Color Blend(Color a, Color b)
		{
			return Color.FromArgb((a.R + b.R) / 2, (a.G + b.G) / 2, (a.B + b.B) / 2);
		}

		/// <summary>The chart disposes its engine with its other resources: the cached shades go.</summary>
		public void Dispose()
		{
			ReleaseShades();
		}

		private void ReleaseShades()
		{
			foreach (Brush b in m_shades.Values)
				b.Dispose();
			m_shades.Clear();
		}

		private static bool Has(Face face, Face part)
		{
			if ((face & part) == part)
				return true;
			// All and WholeExternal (front, back, left and right) stand for their faces.
			if ((face & Face.All) == Face.All && (part & (Face.Front | Face.Back | Face.Left | Face.Right | Face.Top | Face.Bottom)) != 0)
				return true;
			if ((face & Face.WholeExternal) == Face.WholeExternal && (part & (Face.Front | Face.Back | Face.Left | Face.Right)) != 0)
				return true;
			return false;
		}

		/// <summary>The faces of one solid: those in the face set that face the viewer, drawn far ones first.</summary>
		private sealed class Solid
		{
			private Chart3DRenderer m_engine;
			private Brush m_brush;
			private Pen m_pen;
			private Brush m_clipped;
			private Face m_face;
			private Flag3D m_flags;
			private List<Vec[]> m_points = new List<Vec[]>();
			private List<Brush> m_brushes = new List<Brush>();
			private List<int> m_borders = new List<int>();
			private List<bool> m_seals = new List<bool>();
			private List<double> m_depths = new List<double>();
			private List<bool> m_shown = new List<bool>();
			private List<double> m_noBorderX = new List<double>();

			public Solid(Chart3DRenderer engine, Brush brush, Pen pen, Brush clipped, Face face, Flag3D flags)
			{
				m_engine = engine;
				m_brush = brush;
				m_pen = pen;
				m_clipped = clipped;
				m_face = face;
				m_flags = flags;
			}

			/// <summary>Edges lying on the plane x = value get no border.</summary>
			public void NoBorderX(double x)
			{
				m_noBorderX.Add(x);
			}

			/// <summary>Whether side i (counting the faces added after the two ends) is drawn.</summary>
			public bool IsShown(int side)
			{
				return m_shown[side + 2];
			}

			/// <summary>
			/// A face named as seen on the screen. On a horizontal bar the face set names the
			/// faces of the bar as if it stood upright: the value end (right) is its top.
			/// </summary>
			public void Add(Face which, Vec normal, int borders, bool seal, params Vec[] points)
			{
				if ((m_flags & Flag3D.Horizontal) != 0)
				{
					if (which == Face.Right)
						which = Face.Top;
					else if (which == Face.Left)
						which = Face.Bottom;
					else if (which == Face.Top)
						which = Face.Left;
					else if (which == Face.Bottom)
						which = Face.Right;
				}
				bool wanted = Has(m_face, which) || (which == Face.Top && (m_face & Face.OpenTop) == Face.OpenTop) || (which == Face.Bottom && (m_face & Face.OpenBottom) == Face.OpenBottom);
				// A clipped bar shows the clipped brush on its ends.
				bool clipped = m_clipped != null && (which == Face.Top || which == Face.Bottom);
				AddFace(wanted, normal, borders, seal, points, clipped);
			}

			private void AddFace(bool wanted, Vec normal, int borders, bool seal, Vec[] points, bool clipped)
			{
				bool shown = wanted && m_engine.Facing(normal) < -1e-9;
				m_shown.Add(shown);
				if (!shown)
					return;
				if (m_noBorderX.Count > 0)
					borders = WithoutSideEdges(points, borders);
				Brush brush = clipped ? m_clipped : (m_face & Face.NoShadows) == Face.NoShadows ? m_brush : m_engine.Shaded(m_brush, Light(normal));
				double depth = 0;
				foreach (Vec p in points)
				{
					double x, y, d;
					m_engine.ToScreen(p.X, p.Y, p.Z, out x, out y, out d);
					depth += d;
				}
				m_points.Add(points);
				m_brushes.Add(brush);
				m_borders.Add(borders);
				m_seals.Add(seal);
				m_depths.Add(depth / points.Length);
			}

			private int WithoutSideEdges(Vec[] points, int borders)
			{
				if (borders == -1)
					borders = (1 << points.Length) - 1;
				for (int i = 0; i < points.Length; i++)
				{
					Vec a = points[i], b = points[(i + 1) % points.Length];
					foreach (double x in m_noBorderX)
					{
						if (Math.Abs(a.X - x) < 0.5 && Math.Abs(b.X - x) < 0.5)
							borders &= ~(1 << i);
					}
				}
				return borders;
			}

			public void Draw(IGraphicsEx gx)
			{
				int[] order = new int[m_points.Count];
				for (int i = 0; i < order.Length; i++)
					order[i] = i;
				Array.Sort(order, (a, b) => m_depths[b].CompareTo(m_depths[a]));
				foreach (int i in order)
					m_engine.DrawFace(gx, m_points[i], m_brushes[i], m_pen, m_borders[i], m_seals[i]);
			}
		}

		#endregion

		#region pie

		private static PointF Centre(Rectangle r)
		{
			return new PointF(r.X + r.Width / 2f, r.Y + r.Height / 2f);
		}

		private static PointF[] Arc(Rectangle r, double start, double sweep, int steps)
		{
			PointF[] pts = new PointF[steps + 1];
			PointF c = Centre(r);
			for (int i = 0; i <= steps; i++)
			{
				double t = (start + sweep * i / steps) * Math.PI / 180;
				pts[i] = new PointF(c.X + (float)(r.Width / 2.0 * Math.Cos(t)), c.Y + (float)(r.Height / 2.0 * Math.Sin(t)));
			}
			return pts;
		}

		/// <summary>The outer arc, then the inner one backwards.</summary>
		private static PointF[] Ring(PointF[] outer, PointF[] inner)
		{
			PointF[] pts = new PointF[outer.Length + inner.Length];
			outer.CopyTo(pts, 0);
			for (int i = 0; i < inner.Length; i++)
				pts[outer.Length + i] = inner[inner.Length - 1 - i];
			return pts;
		}

		private static Point[] Round(PointF[] pts)
		{
			Point[] result = new Point[pts.Length];
			for (int i = 0; i < pts.Length; i++)
				result[i] = Point.Round(pts[i]);
			return result;
		}

		private static void DrawLines(IGraphicsEx gx, Pen pen, Point[] pts)
		{
			for (int i = 1; i < pts.Length; i++)
				gx.DrawLine(pen, pts[i - 1].X, pts[i - 1].Y, pts[i].X, pts[i].Y);
		}

		private static Point[] Offset(PointF[] pts, int dx, int dy)
		{
			Point[] result = Round(pts);
			for (int i = 0; i < result.Length; i++)
				result[i].Offset(dx, dy);
			return result;
		}

		/// <summary>The wall along a cut from outer to inner, facing the direction angle (degrees): drawn when that faces the viewer.</summary>
		private static void CutWall(IGraphicsEx gx, PointF outer, PointF inner, int depth, double facing, Brush brush, Pen pen)
		{
			if (Math.Sin(facing * Math.PI / 180) <= 0)
				return;
			Point[] q = Round(new PointF[] { inner, outer, new PointF(outer.X, outer.Y + depth), new PointF(inner.X, inner.Y + depth) });
			gx.FillPolygon(brush, q);
			if (pen != null)
				gx.DrawPolygon(pen, q);
		}

		/// <summary>The round wall under arc where it faces the viewer: the lower half of an outer wall, the upper half of an inner one.</summary>
		private static void RoundWall(IGraphicsEx gx, PointF[] arc, double start, double sweep, int depth, Brush brush, Pen pen, bool outer)
		{
			int steps = arc.Length - 1;
			List<PointF> run = new List<PointF>();
			for (int i = 0; i <= steps; i++)
			{
				double t = (start + sweep * i / steps) * Math.PI / 180;
				bool facing = outer ? Math.Sin(t) >= 0 : Math.Sin(t) <= 0;
				if (facing)
					run.Add(arc[i]);
				if ((!facing || i == steps) && run.Count > 0)
				{
					if (run.Count > 1)
					{
						PointF[] wall = new PointF[run.Count * 2];
						for (int k = 0; k < run.Count; k++)
						{
							wall[k] = run[k];
							wall[wall.Length - 1 - k] = new PointF(run[k].X, run[k].Y + depth);
						}
						Point[] pts = Round(wall);
						gx.FillPolygon(brush, pts);
						if (pen != null)
							gx.DrawPolygon(pen, pts);
					}
					run.Clear();
				}
			}
		}

		#endregion

		/// <summary>Sutherland-Hodgman against the row y = limit, keeping y >= limit (keepBelow) or y &lt;= limit.</summary>
		private static int ClipEdge(Point3D[] input, int count, Point3D[] output, int limit, bool keepBelow)
		{
			int n = 0;
			for (int i = 0; i < count; i++)
			{
				Point3D a = input[i], b = input[(i + 1) % count];
				bool ina = keepBelow ? a.y >= limit : a.y <= limit;
				bool inb = keepBelow ? b.y >= limit : b.y <= limit;
				if (ina)
					output[n++] = a;
				if (ina != inb)
				{
					double t = (double)(limit - a.y) / (b.y - a.y);
					Point3D p = new Point3D();
					p.x = (int)Math.Round(a.x + t * (b.x - a.x));
					p.y = limit;
					p.z = (int)Math.Round(a.z + t * (b.z - a.z));
					output[n++] = p;
				}
			}
			return n;
		}

		private static double Dot(Vec a, Vec b)
		{
			return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
		}

		private struct Vec
		{
			public double X, Y, Z;

			public Vec(double x, double y, double z)
			{
				X = x;
				Y = y;
				Z = z;
			}

			public double Length
			{
				get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
			}

			public Vec At(double z)
			{
				return new Vec(X, Y, z);
			}

			public static Vec operator +(Vec a, Vec b)
			{
				return new Vec(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
			}

			public static Vec operator -(Vec a, Vec b)
			{
				return new Vec(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
			}

			public static Vec operator *(Vec a, double f)
			{
				return new Vec(a.X * f, a.Y * f, a.Z * f);
			}
		}
	}
}
