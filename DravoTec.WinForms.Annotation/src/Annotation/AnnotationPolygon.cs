/*
 * Keeps an editable polygon or polyline annotation as a Point array that grows in blocks, with
 * numv counting the vertices in use. Vertices are added one click at a time through HitTestOffset
 * and SetVertex, and ResizeBy drags the vertex stored in hot. Moving, rotating, flipping and
 * scaling change the vertex coordinates directly. UpdateRect then recomputes CurrentBounds as the
 * box around the used vertices. The remove flag is shared between ResizeBy and the painting
 * methods, and it switches them to draw only the segment ending at the hot vertex.
 */
namespace DravoTec.WinForms.Annotation
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.ComponentModel.Design.Serialization;

	using DravoTec.WinForms.Internal;

	/// <summary>
	/// Draws a polygon Annotation Object.
	/// </summary>
	/// <seealso cref="DravoTec.WinForms.Annotation.AnnotationObject"/>
	public sealed class AnnotationPolygon : AnnotationObject 
	{
		const int chunkSize=4;
		/// <summary>
		/// Returned by HitTestHandles when the point is on a vertex handle rather than on the
		/// outline.
		/// </summary>
		const HitFlag VertexHit = (HitFlag)2630;
		int numv; // the current actual number of vertices in the polygon

		/// <summary>
		/// Index of the vertex being dragged or placed, or -1 when there is none.
		/// </summary>
		int hot;
		/// <summary>
		/// Position of the hot vertex when it was hit or added; ResizeBy offsets from this
		/// position.
		/// </summary>
		Point prev;
		bool remove;

		int numallocatedv;
		bool closed = true;
		Point[] vertices;
		Point[] savedVertices;

		public AnnotationPolygon() : base ()
		{
			hot = -1;
			numv = 0;
			vertices = null;
			numallocatedv = 0;
			closed = true;
		}
		
		public AnnotationPolygon(Point[] points) : this()
		{
			Vertices=points;
		}

		/// <summary>
		/// Only checked when the object is visible, selected and has the OnlyFocused flag. Each
		/// vertex gets a 4x4 box, and the first box holding M wins. The hit stores that vertex in
		/// hot and its position in prev, so a later ResizeBy moves it.
		/// </summary>
		internal override HitFlag HitTestHandles(Point M)
		{
			if (IsVisible && IsSelected && (Flags & AnnotationFlags.OnlyFocused) == AnnotationFlags.OnlyFocused)
			{
				for (int v = 0; v < numv; v++)
				{
					Rectangle hot = new Rectangle(vertices[v].X - 2, vertices[v].Y - 2, 4, 4);
					if (hot.Contains(M))
					{
						this.hot = v;
						prev = vertices[v];
						return VertexHit;
					}
				}
			}
			return HitFlag.NoHit;
		}

		internal override void PaintSelection(IGraphicsEx gx)
		{
			if (remove)
				return;

			for (int i = 0; i < numv; i++)
			{
				Rectangle h = new Rectangle(vertices[i].X - 2, vertices[i].Y - 2, 4, 4);
				gx.FillRectangle(Brushes.Black, h);
			}
		}

		internal override void MoveBy(int dx, int dy, bool redraw, bool compute)
		{
			// CurrentBounds may already be ahead of SnapBounds, so that gap is taken off the move.
			// With Left at 110, snap Left at 100 and dx 15, each vertex moves by 5.
			Rectangle current = CurrentBounds;
			Rectangle snap = SnapBounds;
			int offsetX = current.Left - snap.Left;
			int offsetY = current.Top - snap.Top;

			if (vertices != null)
			{
				for (int i = 0; i < numv; i++)
				{
					vertices[i].X += dx - offsetX;
					vertices[i].Y += dy - offsetY;
				}
			}

			base.MoveBy(dx, dy, redraw, compute);
		}

		/// <summary>
		/// The first click adds vertex 0 and a second vertex at the same spot. Each later click
		/// adds one more. hot always points at the newest vertex, which then follows the drag.
		/// </summary>
		internal override HitFlag HitTestOffset(int x, int y)
		{
			prev.X = x;
			prev.Y = y;
			SetVertex(numv, x, y);
			if (numv == 1)
				SetVertex(numv, x, y);

			hot = numv - 1;
			RecalcBounds();
			return HitFlag.Capture;
		}

		internal override void ResizeBy(int dx, int dy, bool move, HitFlag hf, bool compute)
		{
			if (numv == 0)
				remove = true;

			if (hot < 0)
				return;

			// The vertex is reset to prev before the offset is added, so each call places it at
			// prev plus dx/dy rather than adding to the last call's result.
			vertices[hot] = this.prev;

			if ((hf & HitFlag.SizeUp) == HitFlag.SizeUp)
				vertices[hot].Y += dy;
			if ((hf & HitFlag.SizeDown) == HitFlag.SizeDown)
				vertices[hot].Y += dy;
			if ((hf & HitFlag.SizeLeft) == HitFlag.SizeLeft)
				vertices[hot].X += dx;
			if ((hf & HitFlag.SizeRight) == HitFlag.SizeRight)
				vertices[hot].X += dx;

			if (!move)
				return;

			// The last vertex is dropped, and the array is trimmed to exactly numv slots.
			if (remove)
			{
				remove = false;
				numv--;
				numallocatedv = numv;
				Point[] pts = new Point[numallocatedv];
				Array.Copy(vertices, 0, pts, 0, numv);
				vertices = pts;
			}

			UpdateRect();
			CommitBounds(compute);
		}

		internal override void RotateAround(bool clockWise, Point origin)
		{
			if (origin.IsEmpty)
			{
				Rectangle rcPoly = CurrentBounds;
				// With no origin given, the centre of the bounds is used, rounded up. Bounds 0..9
				// give 5.
				origin.X = (rcPoly.Left + rcPoly.Right + 1) / 2;
				origin.Y = (rcPoly.Top + rcPoly.Bottom + 1) / 2;
			}

			for (int i = 0; i < numv; ++i)
			{
				Point a = vertices[i];
				// A 90-degree turn in screen coordinates, where y grows downward. Clockwise, a
				// point one unit right of the origin moves to one unit below it.
				vertices[i].X = origin.X + (clockWise ? -(a.Y - origin.Y) : a.Y - origin.Y);
				vertices[i].Y = origin.Y - (clockWise ? -(a.X - origin.X) : a.X - origin.X);
			}

			UpdateBounds();
		}

		internal override void FlipOrRotate(bool vertical, int center)
		{
			base.FlipOrRotate(vertical, center);

			Point p = System.Drawing.Point.Empty;

			if (center >= 0) // if center was specified, mirror around it (it is the sum of both edges)
				p.X = p.Y = center;
			else
			{
				Rectangle r = CurrentBounds;
				// Without an explicit center, the mirror axis sits at the midline of the bounds,
				// kept as the sum of both edges like a given center.
				p.X = r.Left + r.Right;
				p.Y = r.Top + r.Bottom;
			}

			for (int i = 0; i < numv; ++i)
			{
				if (vertical == false)
					vertices[i].X = p.X - vertices[i].X;
				else
					vertices[i].Y = p.Y - vertices[i].Y;
			}
		}

		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			if (numv <= 1)
				return;

			// While a vertex is being taken off, only the segment from the vertex before hot to
			// hot is drawn.
			if (remove)
			{
				gx.DrawLine(BorderPen, vertices[hot - 1].X, vertices[hot - 1].Y, vertices[hot].X, vertices[hot].Y);
				return;
			}

			if (closed && numv > 2)
			{
				// FillPolygon and DrawPolygon take the whole array, so only the used vertices
				// are passed.
				Point[] used = new Point[numv];
				Array.Copy(vertices, 0, used, 0, numv);
				gx.FillPolygon(FillBrush, used);
				gx.DrawPolygon(BorderPen, used);
				return;
			}

			// This is the open polyline, and it is also used when fewer than three vertices exist.
			int last = numv - 1;
			for (int i = 0; i < last; ++i)
				gx.DrawLine(BorderPen, vertices[i].X, vertices[i].Y, vertices[i + 1].X, vertices[i + 1].Y);
		}

		internal override void DrawOutline(IGraphicsEx gx)
		{
			int last = numv - 1;
			Control ctl = (Control)Container.Window;
			// Reversible lines are drawn in screen coordinates and clipped to the control's client
			// area. Drawing the same outline twice erases it.
			Rectangle recParent = ctl.RectangleToScreen(ctl.ClientRectangle);

			Color backColor = ctl.BackColor;

			for (int i = 0; i < last; i++)
			{
				Point p = ctl.PointToScreen(vertices[i]);
				Point e = ctl.PointToScreen(vertices[i + 1]);
				if (GeometryHelper.ClipSegment(ref p, ref e, ref recParent))
					ControlPaint.DrawReversibleLine(p, e, backColor);
			}

			if (this.closed == true && numv > 2 && remove == false)
			{
				Point p = ctl.PointToScreen(vertices[last]);
				Point e = ctl.PointToScreen(vertices[0]);
				if (GeometryHelper.ClipSegment(ref p, ref e, ref recParent))
					ControlPaint.DrawReversibleLine(p, e, backColor);
			}
		}

		internal override bool ScaleTo(Point start, Point ended)
		{
			Rectangle old = CurrentBounds;

			bool changed = base.ScaleTo(start, ended);

			if (vertices == null)
				return changed;

			if (changed)
			{
				// The whole array is copied, unused slots included, so that RestoreBounds can put
				// it back.
				savedVertices = new Point[vertices.Length];
				vertices.CopyTo(savedVertices, 0);

				for (int i = 0; i < numv; ++i)
				{
					// The multiply comes before the integer divide. With x 50, start.X 3 and
					// ended.X 2, x becomes 75.
					vertices[i].X = vertices[i].X * start.X / ended.X;
					vertices[i].Y = vertices[i].Y * start.Y / ended.Y;
				}
			}
			else if (AttachState != 0)
			{
				for (int i = 0; i < numv; ++i)
				{
					// When the bounds are not scaled but the object is attached, the vertices
					// shift by as much as base.ScaleTo moved the bounds.
					vertices[i].X = vertices[i].X - old.X + CurrentBounds.X;
					vertices[i].Y = vertices[i].Y - old.Y + CurrentBounds.Y;
				}
			}

			return changed;
		}

		internal override void RestoreBounds()
		{
			if (savedVertices != null)
			{
				base.RestoreBounds();
				vertices = savedVertices;
			}
			else
			{
				Rectangle saved = SavedBounds;
				Rectangle display = DisplayBounds;
				// With no saved vertices, the polygon moves back by the gap between the saved and
				// displayed bounds.
				MoveBy(saved.X - display.X, saved.Y - display.Y, true, false);
			}

			savedVertices = null;
		}

		internal void SetVertex(int index, int x, int y)
		{
			Point[] pts = null;

			// Writing past numv extends the count to index + 1. Any skipped slots keep their
			// default (0,0) value.
			if (index >= numv)
			{
				numv = index + 1;

				if (numv > numallocatedv)
				{
					int oldAllocated = numallocatedv;
					// The capacity rounds up to a multiple of chunkSize. If numv becomes 5, the
					// capacity becomes (5+3)/4*4 = 8.
					numallocatedv = (numv + chunkSize - 1) / chunkSize * chunkSize;

					if (vertices != null)
					{
						pts = new Point[numallocatedv];
						Array.Copy(vertices, 0, pts, 0, oldAllocated);
						vertices = pts;
					}
					else
						vertices = new Point[numallocatedv];
				}
			}

			if (vertices != null)
			{
				vertices[index].X = x;
				vertices[index].Y = y;
			}
		}

		private void UpdateRect()
		{
			int left, top, right, bottom;
			// This needs at least one vertex, and it scans only the first numv entries.
			left = right = vertices[0].X;
			top = bottom = vertices[0].Y;

			for (int i = 1; i < numv; ++i)
			{
				left = Math.Min(left, vertices[i].X);
				right = Math.Max(right, vertices[i].X);
				top = Math.Min(top, vertices[i].Y);
				bottom = Math.Max(bottom, vertices[i].Y);
			}

			CurrentBounds = Rectangle.FromLTRB(left, top, right, bottom);
		}

		public int NumVertex
		{
			get
			{
				return numv;
			}
		}

		public ICollection Vertices
		{
			// The whole backing array is returned, which can hold unused slots beyond NumVertex.
			get { return vertices; }
			set
			{
				// The array is sized exactly to the input, so count and capacity match.
				vertices = new Point[value.Count];
				value.CopyTo(vertices, 0);

				numallocatedv = numv = vertices.Length;
				RecalcBounds();
			}
		}

		/// <summary>
		/// Recalculates the bounds of the polygon, based on current coordinates.
		/// </summary>
		public void RecalcBounds()
		{
			UpdateRect();
			UpdateBounds();
		}

		/// <summary>
		/// gets or sets the polygons handling of its lines. If true the last vertex 
		/// is connected back to the first vertex to close the polygon
		/// </summary>
		public bool Closed
		{
			get { return closed; }
			set { closed = value; }
		}

		protected override void Serialize(bool saving, IPersistBase pers)
		{
			pers.Serialize("Closed", ref closed, true);
			// When loading, an empty array is given as the current value, and numv is then taken
			// from the loaded array's length.
			if (!saving)
				vertices = new Point[0];

			vertices = (Point[])pers.Serialize("Vertices", (object)vertices, null, ObjFlags.Array | ObjFlags.NoTypeConverter);

			if (!saving)
				numallocatedv = numv = vertices.Length;

			base.Serialize(saving, pers);
		}
	}
}
