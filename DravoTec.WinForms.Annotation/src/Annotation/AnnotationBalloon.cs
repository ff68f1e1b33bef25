/*
 * Draws a rounded-rectangle balloon annotation with an optional drop shadow, plus either a
 * triangular tail cut from one corner or a separate arrow line ending at a free point. The
 * geometry lives in shared fields: corner radius, shadow, tail factor, tail corner, and m_arrow.
 * In m_arrow, X/Y hold the arrow's free end, and MoveArrow recomputes Width/Height so Right/Bottom
 * lands just inside the chosen corner. The bound-changing overrides call MoveArrow after their
 * base call, so the arrow follows the balloon. ScaleTo saves radius, shadow and arrow before
 * scaling so RestoreBounds can put them back.
 */
#region Using Directives

using System;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

using DravoTec.WinForms.Internal;
#endregion Using Directives

namespace DravoTec.WinForms.Annotation 
{
	/// <summary>
	/// A balloon annotation.
	/// </summary>
	public sealed class AnnotationBalloon : AnnotationText 
	{
		private int m_cornerRadius;
		private int m_shadow;
		/// <summary>
		/// Divisor for the tail. The tail takes 1/m_tailFactor of the width and of the height, and
		/// 0 makes the integer divisions in TextRect and GetTailPoints throw.
		/// </summary>
		private int m_tailFactor;

		/// <summary>
		/// Copies taken by ScaleTo and written back by RestoreBounds.
		/// </summary>
		private int m_savedCornerRadius;
		private int m_savedShadow;
		
		private SerializableArrowCap m_arrowCap;

		/// <summary>
		/// X/Y are the arrow's free end, where the cap is drawn. Width/Height are derived by
		/// MoveArrow, so only X/Y are persisted.
		/// </summary>
		private Rectangle m_arrow;
		private Rectangle m_savedArrow;

		private BalloonTailCorner m_tailCorner;

		private bool m_useArrow;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public AnnotationBalloon()
		{
			m_tailFactor = 12;
			m_cornerRadius = 5;
			m_shadow = 3;
			m_arrow.X = 0;
			m_arrow.Y = 0;
			m_tailCorner = BalloonTailCorner.TopLeft;
			m_arrowCap = new SerializableArrowCap(new AdjustableArrowCap(5.0f, 5.0f, true));
			// m_useArrow is still false here, so MoveArrow returns at once; the arrow's span is
			// only computed once arrows are enabled and the bounds change.
			MoveArrow();
			m_useArrow = false;
		}

		/// <summary>
		/// Factor for the size of the tail.
		/// </summary>
		[
		DefaultValue(12)
		]
		public int TailFactor
		{
			get { return m_tailFactor; }
			set { m_tailFactor = value; }
		}

		/// <summary>
		/// Corner radius in pixels.
		/// </summary>
		[
		DefaultValue(5)
		]
		public int CornerRadius
		{
			get { return m_cornerRadius; }
			set { m_cornerRadius = value; }
		}

		/// <summary>
		/// Shadow width in pixels.
		/// </summary>
		[
		DefaultValue(3)
		]
		public int Shadow
		{
			get { return m_shadow; }
			set { m_shadow = value; }
		}

		/// <summary>
		/// Arrow's tail x position.
		/// </summary>
		[
		DefaultValue(0)
		]
		public int ArrowX
		{
			get { return m_arrow.X; }
			set { m_arrow.X = value; }
		}

		/// <summary>
		/// Arrow's tail y position.
		/// </summary>
		[
		DefaultValue(0)
		]
		public int ArrowY
		{
			get { return m_arrow.Y; }
			set { m_arrow.Y = value; }
		}

		/// <summary>
		/// Tail corner.
		/// </summary>
		[
		DefaultValue(BalloonTailCorner.TopLeft)
		]
		public BalloonTailCorner TailCorner
		{
			get { return m_tailCorner; }
			set { m_tailCorner = value; }
		}

		/// <summary>
		/// Arrow's head Gdiplus.AdjustableArrowCap.
		/// </summary>
		public AdjustableArrowCap ArrowCap
		{
			get { return m_arrowCap.arrowCap; }
			set { m_arrowCap = new SerializableArrowCap(value); }
		}

		/// <summary>
		/// Indicates whether an arrow is shown or not.
		/// </summary>
		[
		DefaultValue(false)
		]
		public bool UseArrow
		{
			get { return m_useArrow; }
			set { m_useArrow = value; }
		}

		/// <summary>
		/// Text area: the bounds minus border, shadow, the tail strip on the tail side and the
		/// corner radius. For example, with a 120x60 rectangle after the first insets and a factor
		/// of 12: xdel is 10 and ydel is 5, and the size becomes 110x55. A TopLeft tail also shifts
		/// X by 10 and Y by 5, while BottomRight shifts nothing.
		/// </summary>
		protected override Rectangle TextRect
		{
			get
			{
				int xdel = 0, ydel = 0;

				BalloonTailCorner tailCorner = BalloonTailCorner.TopLeft;

				Rectangle rc = CurrentBounds;

				GeometryHelper.InflateRectangle(ref rc, -BorderLine.Width, -BorderLine.Width);
				GeometryHelper.InflateRectangle(ref rc, -m_shadow, -m_shadow);

				rc = NormalizeRectangle(rc);

				if (!m_useArrow)
				{
					xdel = rc.Width / m_tailFactor;
					ydel = rc.Height / m_tailFactor;

					rc.Width -= xdel;
					rc.Height -= ydel;

					tailCorner = m_tailCorner;

					switch (tailCorner)
					{
					case BalloonTailCorner.TopLeft:
						rc.X += xdel;
						rc.Y += ydel;
						break;
					case BalloonTailCorner.TopRight:
						rc.Y += ydel;
						break;
					case BalloonTailCorner.BottomLeft:
						rc.X += xdel;
						break;
					}
				}

				// Shrinking by radius minus one keeps text out of the rounded corners.
				GeometryHelper.InflateRectangle(ref rc, -(m_cornerRadius - 1), -(m_cornerRadius - 1));
	
				return rc;
			}
		}

		protected override void CommitBounds(bool fromAttach)
		{
			base.CommitBounds (fromAttach);
			// MoveArrow reads CurrentBounds, so it must run after the base commit.
			MoveArrow();
		}

		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			// The arrow is drawn before the balloon, so the balloon fill covers the part of the
			// line that ends inside the body.
			if(m_useArrow)
			{
				if (m_arrowCap != null)
				{
					BorderPen.CustomEndCap = m_arrowCap.arrowCap;
				}

				gx.DrawLine(BorderPen, m_arrow.Right, m_arrow.Bottom, m_arrow.Left, m_arrow.Top);
				// The same pen outlines the balloon next; resetting the end cap keeps the arrow
				// head off that outline.
				BorderPen.EndCap = LineCap.NoAnchor;
			}

			// Shrinking by the shadow width leaves room for the offset shadow copy inside r.
			GeometryHelper.InflateRectangle(ref r, -m_shadow, -m_shadow);
			r = NormalizeRectangle(r);

			// The shadow is a half-transparent black copy shifted m_shadow right and down, with no
			// pen. It is skipped for hit testing and for transparent fills.
			if (!hitTest && m_shadow > 0 && FillColor != Color.Transparent)
			{
				Color color = Color.FromArgb(128, 0, 0, 0);
				Brush br = new SolidBrush(color);
				PaintBalloon(gx, br, null, new Rectangle(r.X + m_shadow, r.Y + m_shadow, r.Width, r.Height), m_cornerRadius, m_cornerRadius);
				br.Dispose();
			}

			PaintBalloon(gx, FillBrush, BorderPen, r, m_cornerRadius, m_cornerRadius);

			if (!hitTest && Content != null)
			{
				DrawLabel(gx);
			}
		}

		/// <summary>
		/// Grows the text-fitted bounds by radius and shadow. With a tail, it also scales the size
		/// by f/(f-1) so TextRect's 1/f cut gives the size back: 110*12/11 = 120, and 120 - 120/12
		/// = 110.
		/// </summary>
		protected override void SizeToFit(IGraphicsEx gx)
		{
			base.SizeToFit (gx);

			Rectangle bounds = CurrentBounds;
			GeometryHelper.InflateRectangle(ref bounds, m_cornerRadius, m_cornerRadius);
			GeometryHelper.InflateRectangle(ref bounds, m_shadow, m_shadow);

			if (!m_useArrow)
			{
				bounds.Width = (int)Math.Ceiling(bounds.Width * ((double)m_tailFactor / (double)(m_tailFactor - 1)));
				bounds.Height = (int)Math.Ceiling(bounds.Height * ((double)m_tailFactor / (double)(m_tailFactor - 1)));
			}

			CurrentBounds = bounds;
			// Recomputes the arrow for the new bounds.
			CommitBounds(false);
		}

		internal override void InvalidateObject()
		{
			base.InvalidateObject();
			if(m_useArrow)
			{
				if(Container != null)
				{
					// The arrow can reach outside the balloon, so its rectangle is repainted as
					// well.
					Container.Invalidate(m_arrow);
				}
			}
		}

		/// <summary>
		/// Scaling uses integer division and truncates: a radius of 5 at 3/2 becomes 7. Because of
		/// this, RestoreBounds uses the saved copies instead of scaling back. All fields, X
		/// included, are scaled only when the Y factor changes.
		/// </summary>
		internal override bool ScaleTo(System.Drawing.Point newFactor, System.Drawing.Point oldFactor)
		{
			m_savedCornerRadius = m_cornerRadius;
			m_savedShadow = m_shadow;
			m_savedArrow = m_arrow;

			if(newFactor.Y != oldFactor.Y)
			{
				m_cornerRadius = m_cornerRadius * newFactor.Y / oldFactor.Y;
				m_shadow = m_shadow * newFactor.Y / oldFactor.Y;
				m_arrow.X = m_arrow.Left * newFactor.X / oldFactor.X;
				m_arrow.Y = m_arrow.Top * newFactor.Y / oldFactor.Y;
				m_arrow.Width = m_arrow.Width * newFactor.X / oldFactor.X;
				m_arrow.Height = m_arrow.Height * newFactor.Y / oldFactor.Y;
			}
			
			return base.ScaleTo (newFactor, oldFactor);
		}

		internal override void RestoreBounds()
		{
			m_cornerRadius = m_savedCornerRadius;
			m_shadow = m_savedShadow;
			m_arrow = m_savedArrow;
			base.RestoreBounds ();
		}

		internal override void MoveBy(int x, int y, bool fromAttach, bool fromMouseMove)
		{
			base.MoveBy (x, y, fromAttach, fromMouseMove);
			if(!fromAttach)
			{
				MoveArrow();
			}
		}

		/// <summary>
		/// A resize that does not come from an attachment only re-aims the arrow. One that does
		/// picks the tail corner from the sign of the width and height, putting the tail at the
		/// corner where the rectangle's X/Y origin lies.
		/// </summary>
		internal override void ResizeBy(int x, int y, bool fromAttach, HitFlag hitFlag, bool isRubberBandResize)
		{
			base.ResizeBy (x, y, fromAttach, hitFlag, isRubberBandResize);

			if (!fromAttach)
			{
				MoveArrow();
				return;
			}

			if(!m_useArrow)
			{
				if (CurrentBounds.Width >= 0)
				{
					if (CurrentBounds.Height >= 0)
					{
						m_tailCorner = BalloonTailCorner.TopLeft;
					}
					else
					{
						m_tailCorner = BalloonTailCorner.BottomLeft;
					}
				}
				else
				{
					if (CurrentBounds.Height >= 0)
					{
						m_tailCorner = BalloonTailCorner.TopRight;
					}
					else
					{
						m_tailCorner = BalloonTailCorner.BottomRight;
					}
				}
			}
		}

		internal override void RotateAround(bool incrementCorner, Point pos)
		{
			base.RotateAround (incrementCorner, pos);

			if (incrementCorner)
			{
				// The +4 keeps the operand non-negative, so stepping back from 0 wraps to 3
				// instead of -1.
				m_tailCorner = (BalloonTailCorner)(((int)m_tailCorner + 1) % 4);
			}
			else
			{
				m_tailCorner = (BalloonTailCorner)(((int)m_tailCorner + 4 - 1) % 4);
			}
		}

		/// <summary>
		/// reverseDir swaps top and bottom; otherwise left and right are swapped.
		/// </summary>
		internal override void FlipOrRotate(bool reverseDir, int delta)
		{
			base.FlipOrRotate (reverseDir, delta);
			BalloonTailCorner tailCorner = m_tailCorner;
			switch (tailCorner)
			{
			case BalloonTailCorner.TopLeft:
				m_tailCorner = reverseDir ? BalloonTailCorner.BottomLeft : BalloonTailCorner.TopRight;
				break;
			case BalloonTailCorner.TopRight:
				m_tailCorner = reverseDir ? BalloonTailCorner.BottomRight : BalloonTailCorner.TopLeft;
				break;
			case BalloonTailCorner.BottomRight:
				m_tailCorner = reverseDir ? BalloonTailCorner.TopRight : BalloonTailCorner.BottomLeft;
				break;
			case BalloonTailCorner.BottomLeft:
				m_tailCorner = reverseDir ? BalloonTailCorner.TopLeft : BalloonTailCorner.BottomRight;
				break;
			}

			MoveArrow();
		}

		internal override void SetBoundsRaw(Rectangle rect, bool fromAttach)
		{
			base.SetBoundsRaw (rect, fromAttach);
			if(!fromAttach)
			{
				MoveArrow();
			}
		}

		/// <summary>
		/// Extends the base bounds by the normalized arrow line, then by the cap's width and height
		/// so the arrow head is covered.
		/// </summary>
		internal override Rectangle Bounds
		{
			get
			{
				Rectangle rect = base.Bounds;

				if(m_useArrow)
				{
					Rectangle arrowRect = NormalizeRectangle(m_arrow);
					rect = Rectangle.Union(rect, arrowRect);

					if (m_arrowCap != null)
					{
						rect.Inflate((int)m_arrowCap.arrowCap.Width, (int)m_arrowCap.arrowCap.Height);
					}
				}

				return rect;
			}
		}

		/// <summary>
		/// ddx/ddy are the corner radius, signed by the direction of the rectangle, which pulls the
		/// attach point inside the corner. Worked example: balloon at (100,50), radius 5, arrow at
		/// (20,10), TopLeft gives Width 85 and Height 45, so Right/Bottom is (105,55).
		/// </summary>
		void MoveArrow()
		{
			Rectangle balloonRect = CurrentBounds;

			if (!m_useArrow)
				return;

			int ddx;
			int ddy;

			if (balloonRect.Height >= 0)
			{
				ddx = m_cornerRadius * (balloonRect.Width < 0 ? -1 : 1);
				ddy = m_cornerRadius * (balloonRect.Height < 0 ? -1 : 1);
			}
			else
			{
				ddx = m_cornerRadius * (balloonRect.Width < 0 ? -1 : 1);
				ddy = m_cornerRadius * (balloonRect.Height < 0 ? -1 : 1);
			}			

			switch (m_tailCorner)
			{
			case BalloonTailCorner.TopLeft:
				m_arrow.Width = balloonRect.X - m_arrow.X + ddx;
				m_arrow.Height = balloonRect.Y - m_arrow.Y + ddy;
				break;
			case BalloonTailCorner.TopRight:
				m_arrow.Width = balloonRect.Right - m_arrow.X - ddx;
				m_arrow.Height = balloonRect.Y - m_arrow.Y + ddy;
				break;
			case BalloonTailCorner.BottomRight:
				m_arrow.Width = balloonRect.Right - m_arrow.X - ddx;
				m_arrow.Height = balloonRect.Bottom - m_arrow.Y - ddy;
				break;
			case BalloonTailCorner.BottomLeft:
			default:
				m_arrow.Width = balloonRect.X - m_arrow.X + ddx;
				m_arrow.Height = balloonRect.Bottom - m_arrow.Y - ddy;
				break;    
			}
		}

		/// <summary>
		/// Builds one closed figure. Without an arrow, the figure starts with the tail lines;
		/// GetTailPoints also shrinks r to the body by ref before the arcs are placed. The arcs
		/// then follow clockwise.
		/// </summary>
		void PaintBalloon(IGraphicsEx gx, Brush brush, Pen pen, Rectangle r, int cornerX, int cornerY)
		{
			GraphicsPath gPath = new GraphicsPath();
			gPath.StartFigure();									// doesn't close with prev lines

			if (!m_useArrow)
			{
				Point[] points = GetTailPoints(ref r);

				int i = 1;

				while (i < points.Length)
				{
					gPath.AddLine(points[i - 1], points[i]);
					++i;		
				}
			}
			
			// Index order is top-left, top-right, bottom-right, bottom-left. The tail corner's
			// value is used as an index into this array.
			BalloonArc[] corner = new BalloonArc[] {
				new BalloonArc(r.Left, r.Top, cornerX * 2, cornerY * 2, 180, 90),
				new BalloonArc(r.Right - 2 * cornerX, r.Top, cornerX * 2, cornerY * 2, 270, 90),
				new BalloonArc(r.Right - cornerX * 2, r.Bottom - cornerY * 2, cornerX * 2, cornerY * 2, 0, 90),
				new BalloonArc(r.Left, r.Bottom - cornerY * 2, cornerX * 2, cornerY * 2, 90, 90)
			};

			// With a tail, the three arcs after the tail corner are drawn and that corner's arc is
			// replaced by the tail; for corner k the arcs are k+1, k+2 and k+3 mod 4. With an
			// arrow, all four arcs are drawn, starting at index 1.
			int count = m_useArrow ? 4 : 3;
			int k = m_useArrow ? 0 : (int)m_tailCorner;
			int n = 0;

			while (n < count)
			{
				k = (k + 1) % 4;
				corner[k].DrawSegment(gPath);
				n++;
			}

			// Closing joins the last arc back to the first tail point or arc.
			gPath.CloseFigure();

			if (brush != null)
			{
				gx.FillPath(brush, gPath);
			}

			if (pen != null)
			{
				gx.DrawPath(pen, gPath);
			}

			gPath.Dispose();
		}
		/// <summary>
		/// points[1] is the outer tip, taken before rect shrinks by 1/m_tailFactor on the tail's
		/// two sides. points[0] and points[2] sit one radius from the shrunk corner along its two
		/// edges, ordered so the path runs clockwise. Example: 0,0,120,60, factor 12, radius 5,
		/// TopLeft gives the tip (0,0), a body of 10,5,110,55, and points (10,10) and (15,5).
		/// </summary>
		Point[] GetTailPoints(ref Rectangle rect)
		{
			int ddx;
			int ddy;
			int xdel;
			int ydel;

			if (rect.Height >= 0)
			{
				ddx = m_cornerRadius * (rect.Width < 0 ? -1 : 1);
				ddy = m_cornerRadius * (rect.Height < 0 ? -1 : 1);
			}
			else
			{
				ddx = m_cornerRadius * (rect.Width < 0 ? -1 : 1);
				ddy = m_cornerRadius * (rect.Height < 0 ? -1 : 1);
			}			

			xdel = (rect.Right - rect.Left) / m_tailFactor;
			ydel = (rect.Bottom - rect.Top) / m_tailFactor;

			Point[] points = new Point[3];
			switch (m_tailCorner)
			{
			case BalloonTailCorner.TopLeft:
				points[1].X = rect.Left;
				points[1].Y = rect.Top;
				rect.X += xdel;
				rect.Width -= xdel;
				rect.Y += ydel;
				rect.Height -= ydel;
				points[0].X = rect.Left;
				points[0].Y = rect.Top + ddy;
				points[2].X = rect.Left + ddx;
				points[2].Y = rect.Top;
				break;
			case BalloonTailCorner.TopRight:
				points[1].X = rect.Right;
				points[1].Y = rect.Top ;
				rect.Width -= xdel;
				rect.Y += ydel;
				rect.Height -= ydel;
				points[2].X = rect.Right;
				points[2].Y = rect.Top + ddy;
				points[0].X = rect.Right - ddx;
				points[0].Y = rect.Top;
				break;
			case BalloonTailCorner.BottomLeft:
				points[1].X = rect.Left;
				points[1].Y = rect.Bottom;
				rect.X += xdel;
				rect.Width -= xdel;
				rect.Height -= ydel;
				points[2].X = rect.Left;
				points[2].Y = rect.Bottom - ddy;
				points[0].X = rect.Left + ddx;
				points[0].Y = rect.Bottom;
				break;
			case BalloonTailCorner.BottomRight:
			default:
				points[1].X = rect.Right;
				points[1].Y = rect.Bottom;
				rect.Width -= xdel;
				rect.Height -= ydel;
				points[0].X = rect.Right;
				points[0].Y = rect.Bottom - ddy;
				points[2].X = rect.Right - ddx;
				points[2].Y = rect.Bottom;
				break;    
			}
			return points;
		}

		protected override void Serialize(bool saving, IPersistBase pers)
		{
			// Rectangle.X and Y are properties and cannot be passed by ref, so they go through
			// these locals.
			int arrowX = 0, arrowY = 0;
			
			base.Serialize (saving, pers);
			pers.Serialize("TailFactor", ref m_tailFactor, 12);
			pers.Serialize("CornerRadius", ref m_cornerRadius, 5);
			pers.Serialize("Shadow", ref m_shadow, 3);
			pers.Serialize("UseArrow", ref m_useArrow, false);
			m_tailCorner = (BalloonTailCorner)pers.Serialize("TailCorner", m_tailCorner, BalloonTailCorner.TopLeft);

			if (saving)
			{
				arrowX = m_arrow.X;
				arrowY = m_arrow.Y;
			}

			pers.Serialize("ArrowX", ref arrowX, 0);
			pers.Serialize("ArrowY", ref arrowY, 0);

			if (!saving)
			{
				m_arrow.X = arrowX;
				m_arrow.Y = arrowY;
				// Width and Height are not stored; they are rebuilt from the loaded corner and
				// radius.
				MoveArrow();
			}

			m_arrowCap = (SerializableArrowCap)pers.Serialize("ArrowCap", m_arrowCap, null, ObjFlags.None);
		}

		private struct BalloonArc
		{
			private Rectangle m_rect;

			private int m_start;

			private int m_sweep;

			public BalloonArc(int x, int y, int width, int height, int start, int sweep)
			{
				m_rect = new Rectangle(x, y, width, height);
				m_start = start;
				m_sweep = sweep;
			}

			public void DrawSegment(GraphicsPath gp)
			{
				// With a zero radius, a zero-length line keeps the corner as a vertex of the path
				// in place of an arc.
				if (m_rect.Width == 0 || m_rect.Height == 0)
				{
					gp.AddLine(m_rect.Location, m_rect.Location);
					return;
				}

				gp.AddArc(m_rect, m_start, m_sweep);
			}
		}


	} // public sealed class AnnotationBalloon
} // namespace DravoTec.WinForms.Annotation 
