using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// A rectangle by its edges, or a set of four margins.
	/// </summary>
	public struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;

		public RECT(int left, int top, int right, int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		public int Width
		{
			get { return right - left; }
		}

		public int Height
		{
			get { return bottom - top; }
		}

		public bool IsEmpty()
		{
			return right <= left || bottom <= top;
		}

		public bool Contains(Point pt)
		{
			return pt.X >= left && pt.X < right && pt.Y >= top && pt.Y < bottom;
		}

		public bool Equals(RECT r)
		{
			return left == r.left && top == r.top && right == r.right && bottom == r.bottom;
		}

		/// <summary>
		/// Shrinks r by these four margins.
		/// </summary>
		public void DeflateRectangle(ref Rectangle r)
		{
			r.X += left;
			r.Y += top;
			r.Width -= left + right;
			r.Height -= top + bottom;
		}

		public static implicit operator Rectangle(RECT r)
		{
			return Rectangle.FromLTRB(r.left, r.top, r.right, r.bottom);
		}
	}

	/// <summary>
	/// A point of the 3D engine.
	/// </summary>
	public struct Point3D
	{
		public int x;
		public int y;
		public int z;

		public Point3D(int x, int y, int z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	/// <summary>
	/// A point of a series.
	/// </summary>
	public class SeriesPointIndex
	{
		public int series;
		public int point;

		public SeriesPointIndex(int series, int point)
		{
			this.series = series;
			this.point = point;
		}
	}

	/// <summary>
	/// What an axis paint pass works with.
	/// </summary>
	public struct AxisPaintInfo
	{
		public IGraphicsEx gx;
		public AxisPaint axisPaintRet;
		public AxisSection axisSection;
		public ILabelCollection pLabel;
		public HighlightState highlightGridState;
		public StringAlignment alignment;
		public StringAlignment lineAlignment;
		public Rectangle rcLabel;
		public Size szLabel;
		public bool back;
		public bool bAxis2;
		public bool bEmbeddedScroll;
		public bool bFirstInGroup;
		public bool bHorz;
		public bool clipped;
		public bool hasLabels;
		public bool is3D;
		public bool rightAligned;
		public bool scrollBarVisible;
		public bool useTwoLevels;
		public double dataOffset;
		public double gridOffset;
		public double paintMin;
		public int iDir;
		public int labelOffset;
		public int labelPixels;
		public int lastLabelIndex;
		public int nGap;
		public int nRectangleIndex;
		public int nSeparation;
		public int nTick;
		public int nWall;
		public int sizeTitle;
		public int xAct;
		public int yAct;
		public int xGap;
		public int yGap;
		public int xyAxis;
		public int zAxis;
	}

	/// <summary>
	/// Grid, tick and label settings an axis or axis section paints with.
	/// </summary>
	internal struct SectionAttributes : IDisposable
	{
		public DrawText udt;
		public Font font;
		public Pen penGrid;
		public Color colorInterlaced;
		public TickMark tickMark;
		public bool interlaced;
		public bool major;
		public bool showGrid;
		public bool dashLine;

		/// <summary>
		/// Takes the grid settings of a grid line, its colour highlighted or dimmed by state; the
		/// pen draws the tick marks too, so it is made whether the grid shows or not.
		/// </summary>
		public void ReadGridInfo(SeriesMarkPainter painter, GridLine grid, HighlightState state)
		{
			showGrid = grid.Visible;
			penGrid = grid.CreatePen(painter.ApplyHighlightColor(grid.Color, state));
			tickMark = grid.TickMark;
			dashLine = grid.Style != DashStyle.Solid;
		}

		/// <summary>
		/// Takes the line settings of a grid line with the given tick mark.
		/// </summary>
		public void ReadLineInfo(SeriesMarkPainter painter, GridLine line, TickMark tickMark, bool major, HighlightState state)
		{
			this.major = major;
			this.tickMark = tickMark;
			showGrid = line.Visible;
			penGrid = line.CreatePen(painter.ApplyHighlightColor(line.Color, state));
			dashLine = line.Style != DashStyle.Solid;
		}

		public void Dispose()
		{
			if (penGrid != null)
				penGrid.Dispose();
			if (font != null)
				font.Dispose();
			if (udt != null)
				udt.Dispose();
		}
	}
}
