using System;
using System.Drawing;

namespace DravoTec.WinForms.Internal
{
	public struct SimpleBorderCore
	{
		/// <summary>
		/// Shrinks r by the width of the edge: one pixel per Outer and Inner bit, e.g. both bits
		/// with Rect turn 0,0,10,10 into 2,2,6,6.
		/// </summary>
		public static void CalcEdge(
			ref Rectangle r,
			BorderCoreType wEdge,
			BorderCoreFlag wFlags,
			bool bFlat)
		{
			int iThickness = 0;

			if ((wEdge & BorderCoreType.Outer) != 0)
				iThickness++;
			if ((wEdge & BorderCoreType.Inner) != 0)
				iThickness++;

			if ((wFlags & BorderCoreFlag.Rect) == BorderCoreFlag.Rect) {
				r.Inflate(-iThickness, -iThickness);
				return;
			}

			if ((wFlags & BorderCoreFlag.Left) != 0) {
				r.X += iThickness;
				r.Width -= iThickness;
			}
			if ((wFlags & BorderCoreFlag.Top) != 0) {
				r.Y += iThickness;
				r.Height -= iThickness;
			}

			// Flat edges draw no right or bottom lines, so those sides are not trimmed.
			if ((wEdge & BorderCoreType.Flat) != 0)
				return;

			if ((wFlags & BorderCoreFlag.Right) != 0) {
				// With bFlat the origin moves as well, shifting the rectangle rather than only
				// narrowing it.
				if (bFlat)
					r.X += iThickness;
				r.Width -= iThickness;
			}
			if ((wFlags & BorderCoreFlag.Bottom) != 0) {
				if (bFlat)
					r.Y += iThickness;
				r.Height -= iThickness;
			}
		}

		// -----------------

		internal static void DrawOuterBorder(
			IGraphicsEx gx,
			ref Rectangle r,
			BorderCoreType edgeType,
			BorderCoreFlag flags,
			Color clrBase,
			Color clrShadow,
			Color clrDarkShadow,
			Color clrHighlight,
			Color clrLight)
		{
			Color clrTopLeft, clrBottomRight;

			// Raised wins over Sunken when both bit sets match; otherwise Dark, Light and plain
			// base give one colour for all sides.
			if ((edgeType & BorderCoreType.RaisedOuter) == BorderCoreType.RaisedOuter) {
				clrTopLeft = clrHighlight;
				clrBottomRight = clrDarkShadow;
			}
			else if ((edgeType & BorderCoreType.SunkenOuter) == BorderCoreType.SunkenOuter) {
				clrTopLeft = clrShadow;
				clrBottomRight = clrHighlight;
			}
			else {
				if ((edgeType & BorderCoreType.DarkOuter) == BorderCoreType.DarkOuter)
					clrTopLeft = clrShadow;
				else if ((edgeType & BorderCoreType.LightOuter) == BorderCoreType.LightOuter)
					clrTopLeft = clrHighlight;
				else
					clrTopLeft = clrBase;
				clrBottomRight = clrTopLeft;
			}

			if (gx != null)
				DrawBorderLines(gx, r, clrTopLeft, clrBottomRight, flags, edgeType);

			// Leaves r one pixel inside the outer line for the inner border.
			SimpleBorderCore.CalcEdge(ref r, BorderCoreType.Outer, flags, false);
		}

		internal static void DrawInnerBorder(
			IGraphicsEx gx,
			ref Rectangle r,
			BorderCoreType edgeType,
			BorderCoreFlag flags,
			Color clrBase,
			Color clrShadow,
			Color clrDarkShadow,
			Color clrHighlight,
			Color clrLight)
		{
			Color clrTopLeft, clrBottomRight;

			// When both outer and inner are raised, the inner top-left uses the softer light shade
			// so the two lines differ.
			if ((edgeType & BorderCoreType.RaisedInner) == BorderCoreType.RaisedInner) {
				if ((edgeType & BorderCoreType.RaisedOuter) == BorderCoreType.RaisedOuter)
					clrTopLeft = clrLight;
				else
					clrTopLeft = clrHighlight;
				clrBottomRight = clrShadow;
			}
			else {
				clrTopLeft = clrDarkShadow;
				if ((edgeType & BorderCoreType.SunkenOuter) == BorderCoreType.SunkenOuter)
					clrBottomRight = clrLight;
				else
					clrBottomRight = clrHighlight;
			}

			if (gx != null)
				DrawBorderLines(gx, r, clrTopLeft, clrBottomRight, flags, edgeType);

			SimpleBorderCore.CalcEdge(ref r, BorderCoreType.Inner, flags, false);
		}

		// -------------------

		/// <summary>
		/// Draws the outer and inner parts of an edge in shades of the given color.
		/// With the Adjust flag the rectangle left inside the edge is returned.
		/// </summary>
		/// <param name="gx">Graphics interface.</param>
		/// <param name="rSrc">Rectangle to start with.</param>
		/// <param name="wEdge">Type of border.</param>
		/// <param name="wFlags">Which edges.</param>
		/// <param name="clr">Color.</param>
		/// <param name="bForceSystem">Not used.</param>
		public static void DrawEdge(
			IGraphicsEx gx,
			ref Rectangle rSrc,
			BorderCoreType wEdge,
			BorderCoreFlag wFlags,
			Color clr,
			bool bForceSystem)
		{
			Color clrShadow, clrDarkShadow, clrHighlight, clrLight;
			Rectangle r = rSrc;

			// Derives four shades from clr: shadow 3/4 and dark shadow 1/2 of (component + 1),
			// highlight +1/3 and light +1/7, capped at 255.
			BlendColors4(clr, out clrShadow, out clrDarkShadow, out clrHighlight, out clrLight);

			// With Swap the inner line is drawn first, on a rectangle temporarily narrowed by one
			// pixel across the edge, then restored before the outer line.
			if ((wFlags & BorderCoreFlag.Swap) != 0) {
				if ((wEdge & BorderCoreType.Inner) != 0) {
					if ((wEdge & BorderCoreType.Outer) != 0) {
						if ((wFlags & BorderCoreFlag.Left) != 0)
							r.Inflate(0, -1);
						else
							r.Inflate(-1, 0);
					}

					DrawInnerBorder(gx, ref r, wEdge, wFlags, clr, clrShadow, clrDarkShadow, clrHighlight, clrLight);

					if ((wEdge & BorderCoreType.Outer) != 0) {
						if ((wFlags & BorderCoreFlag.Left) != 0)
							r.Inflate(0, 1);
						else
							r.Inflate(1, 0);
					}
				}
				if ((wEdge & BorderCoreType.Outer) != 0)
					DrawOuterBorder(gx, ref r, wEdge, wFlags, clr, clrShadow, clrDarkShadow, clrHighlight, clrLight);
			}
			else {
				if ((wEdge & BorderCoreType.Outer) != 0)
					DrawOuterBorder(gx, ref r, wEdge, wFlags, clr, clrShadow, clrDarkShadow, clrHighlight, clrLight);
				if ((wEdge & BorderCoreType.Inner) != 0)
					DrawInnerBorder(gx, ref r, wEdge, wFlags, clr, clrShadow, clrDarkShadow, clrHighlight, clrLight);
			}

			// Fills the area left inside the drawn lines, so the fill never covers them.
			if (gx != null && (wFlags & BorderCoreFlag.Middle) != 0) {
				Brush brush = new SolidBrush(clr);
				gx.FillRectangle(brush, r);
				brush.Dispose();
			}

			// Without Adjust the caller's rectangle is left unchanged.
			if ((wFlags & BorderCoreFlag.Adjust) != 0)
				rSrc = r;
		}

		// -------------------

		internal static void DrawBorderLines(
			IGraphicsEx gr,
			Rectangle r,
			Color clrLight,
			Color clrDark,
			BorderCoreFlag wFlags,
			BorderCoreType edgeType)
		{
			Brush brushLight = new SolidBrush(clrLight);
			Brush brushDark = new SolidBrush(clrDark);
			int x = r.X;
			int y = r.Y;
			// Right and bottom lines sit on the last pixel inside the rectangle, e.g. X 0 and
			// width 10 gives column 9.
			int xright = r.Right - 1;
			int ybottom = r.Bottom - 1;
			int right = r.Width - 1;
			int bottom = r.Height - 1;
			int temp;

			if ((wFlags & BorderCoreFlag.Rect) == BorderCoreFlag.Rect) {
				gr.FillRectangle(brushLight, x, y, 1, bottom);
				gr.FillRectangle(brushLight, x, y, right, 1);

				gr.FillRectangle(brushDark, xright, y, 1, bottom);
				// The bottom line is one pixel longer so it closes the bottom-right corner.
				gr.FillRectangle(brushDark, x, ybottom, right + 1, 1);
			}
			else {
				if ((wFlags & BorderCoreFlag.Left) != 0) {
					// Swap moves the light line to the opposite side; the swapped x is also used
					// for the bottom line.
					if ((wFlags & BorderCoreFlag.Swap) != 0) {
						temp = x;
						x = xright;
						xright = temp;
					}
					// left
					gr.FillRectangle(brushLight, x, y, 1, bottom);
				}
				if ((wFlags & BorderCoreFlag.Top) != 0) {
					if ((wFlags & BorderCoreFlag.Swap) != 0) {
						temp = y;
						y = ybottom;
						ybottom = temp;
					}
					// top
					gr.FillRectangle(brushLight, x, y, right, 1);
				}

				// Flat edges draw only the light left and top lines.
				if ((edgeType & BorderCoreType.Flat) == 0) {
					if ((wFlags & BorderCoreFlag.Right) != 0) {
						// right
						gr.FillRectangle(brushDark, xright, y, 1, bottom);
					}
					if ((wFlags & BorderCoreFlag.Bottom) != 0) {
						// bottom
						gr.FillRectangle(brushDark, x, ybottom, right + 1, 1);
					}
				}
			}

			brushLight.Dispose();
			brushDark.Dispose();
		}

		// -----------------------

		/// <summary>
		/// Feeble method for obtaining two colors that go nicely with
		/// a third color.
		/// </summary>
		/// <param name="c">Original color.</param>
		/// <param name="cLighter">Lighter result.</param>
		/// <param name="cDarker">Darker result.</param>
		private static void BlendColors3(Color c, out Color cLighter, out Color cDarker)
		{
			int iR = c.R + 1, iG = c.G + 1, iB = c.B + 1;
			cLighter = Color.FromArgb(iR * 3 / 4, iG * 3 / 4, iB * 3 / 4);
			cDarker = Color.FromArgb(iR / 2, iG / 2, iB / 2);
		}

		/// <summary>
		/// Feeble method for obtaining two colors that go nicely with
		/// a third color.
		/// </summary>
		/// <param name="c">Original color.</param>
		/// <param name="cLighter">Lighter result.</param>
		/// <param name="cDarker">Darker result.</param>
		private static void BlendColors2(Color c, out Color cLighter, out Color cDarker)
		{
			int r = c.R, g = c.G, b = c.B;
			cLighter = Color.FromArgb(Math.Min(255, r + r / 3), Math.Min(255, g + g / 3), Math.Min(255, b + b / 3));
			cDarker = Color.FromArgb(Math.Min(255, r + r / 7), Math.Min(255, g + g / 7), Math.Min(255, b + b / 7));
		}

		private static void BlendColors4(Color c, out Color cLight, out Color cDark, out Color c3, out Color c4)
		{
			BlendColors3(c, out cLight, out cDark);
			BlendColors2(c, out c3, out c4);
		}
	}
}
