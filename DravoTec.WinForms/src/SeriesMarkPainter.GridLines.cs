/*
 * Sets up gallery-derived state for a series painter and draws axis decorations. ApplyGalleryProp
 * turns gallery bits and stacking attributes into connection and accumulation flags.
 * DrawAxisGridLines picks the Y and X axes and hands each to DrawGridLineAt, which maps a value to
 * a pixel and calls the horizontal or vertical wall-line routine for each pane. FillAxisRange
 * clamps two axis values and fills the band between them through DrawFloorPanel or DrawSideWall.
 * All of these draw with the shared m_gx surface, m_engine3D and m_scaleInfo.
 */
using System.Drawing;

using DravoTec.WinForms.Internal;
using AF = DravoTec.WinForms.Internal.AttributesFlags;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Drawing class.
	/// </summary>
	internal sealed partial class SeriesMarkPainter : PaintMarkBase
	{
		/// <summary>
		/// Stores gp and derives the connection and accumulation flags from it. For example,
		/// Stacked alone with no Stacked100 and no AcumSeries yields only PerSeries.
		/// </summary>
		private void ApplyGalleryProp(GalleryProp gp)
		{
			m_dwTypeProp = gp;
			m_bConnected = ((m_dwTypeProp & GalleryProp.Connected) != 0);

			// Connected markers are set only when the gallery is both connected and marked.
			m_bConnectedMarkers = m_bConnected && ((m_dwTypeProp & GalleryProp.Marker) != 0);
			// Stacked and percentage galleries accumulate per series; Stacked100 on this series or on
			// the chart defaults also accumulates per value and replaces values with percentages.
			m_nAccumulate = (((m_dwTypeProp & (GalleryProp.Stacked | GalleryProp.Percentage)) != 0) ? ACCUMFLAG.PerSeries : ACCUMFLAG.None);
			// Stacked100 from either the series attributes or the chart defaults adds PerValue and
			// ReplacePercentage on top of any flags already set.
			if ((m_attributesThis != null && m_attributesThis.stacked == Stacked.Stacked100) || m_defaultAttributes.stacked == Stacked.Stacked100)
				m_nAccumulate |= ACCUMFLAG.PerValue | ACCUMFLAG.ReplacePercentage;
			if ((m_dwTypeProp & GalleryProp.AcumSeries) != 0)
				m_nAccumulate |= ACCUMFLAG.Accumulate | ACCUMFLAG.PerSeries;
			// Pyramid and cone bars with Normal stacking also accumulate per value.
			if (m_attributesThis != null &&
				m_attributesThis.stacked == Stacked.Normal &&
				(m_attributesThis.barShape == BarShape.Pyramid || m_attributesThis.barShape == BarShape.Cone))
				m_nAccumulate |= ACCUMFLAG.PerValue;
			// Highlight point info is only updated when a highlight mode is active.
			if (m_modeHighlight != Internal.Highlight.HighlightModes.None)
				m_seriesPointInfo.ConnectedMarkers = m_bConnectedMarkers;
		}

		/// <summary>
		/// Draws the line at value 0 for each axis that has a positive break. Unless bUseArea
		/// forces it, an axis is drawn only when its GridFront flag differs from isAfter. For
		/// example, GridFront clear with isAfter true draws it.
		/// </summary>
		private void DrawAxisGridLines(bool bUseArea, bool isAfter)
		{
			Axis axis = m_axisY;
			if (bUseArea || (0 != (axis.Style & AxisStyles.GridFront)) != isAfter)
			{
				if (axis.HasPositiveBreak())
					DrawGridLineAt(isAfter, 0, axis, m_scaleInfo.m_bHorizontal, axis.Line, true, HighlightState.Always);
			}

			axis = m_axisX;
			// The X axis is handled only when X data is in use, with the orientation flag inverted
			// relative to the Y axis.
			if (m_scaleInfo.m_bUseXData && (bUseArea || (0 != (axis.Style & AxisStyles.GridFront)) != isAfter))
			{
				if (axis.HasPositiveBreak())
					DrawGridLineAt(isAfter, 0, axis, !m_scaleInfo.m_bHorizontal, axis.Line, true, HighlightState.Always);
			}
		}

		/// <summary>
		/// Draws a grid line at the given axis value.
		/// </summary>
		public int DrawGridLineAt(bool isAfter, double x, Axis axisX, bool isHorizontal, Line line, bool bAntialias, HighlightState fDimming)
		{
			Pen pen = CreatePenWithDimming(line, fDimming);
			// The pixel is checked against the chart rectangle on the axis's own direction. If it
			// falls outside, -1 is returned and nothing is drawn.
			int nXPosition = axisX.ValueToPixel(x);

			if (isHorizontal)
			{
				if (nXPosition < m_scaleInfo.m_rcChart.left ||
					nXPosition > m_scaleInfo.m_rcChart.right)
					nXPosition = -1;
				else if (bAntialias)
					DrawVerticalWallLines(pen, nXPosition, isAfter);
			}
			else
			{
				if (nXPosition < m_scaleInfo.m_rcChart.top ||
					nXPosition > m_scaleInfo.m_rcChart.bottom)
					nXPosition = -1;
				else if (bAntialias)
					DrawHorizontalWallLines(pen, nXPosition, isAfter);
			}

			pen.Dispose();
			return nXPosition;
		}

		public void DrawHorizontalWallLines(Pen pen, int y, bool isAfter)
		{
			// The pane list is passed only in horizontal layout.
			PaneEnumerator panes = new PaneEnumerator(m_scaleInfo.m_bHorizontal ? m_panes : null, m_scaleInfo);
			foreach (Rectangle rc in panes)
			{
				if (IsFlag(AF.Show3D))
				{
					// Depth of the main line: the wall depth in the after pass, otherwise the
					// front (0) when the wall is offset, else m_zMax.
					int z;
					if (isAfter)
						z = m_scaleInfo.m_zWall;
					else if (m_scaleInfo.m_zWall != 0)
						z = 0;
					else
						z = m_scaleInfo.m_zMax;
					m_engine3D.DrawLine(m_gx, pen, rc.Left, y, z, rc.Right - 1, y, z);

					// A second line runs through the full depth at one pane edge. isAfter picks
					// the right edge, and a negative m_x3DSig flips it. For example, isAfter false
					// with m_x3DSig -1 uses the right edge.
					bool bRight = isAfter;
					if (m_scaleInfo.m_x3DSig < 0)
						bRight = !isAfter;
					int x = bRight ? (rc.Right - 1) : rc.Left;
					m_engine3D.DrawLine(m_gx, pen, x, y, 0, x, y, m_scaleInfo.m_zMax);
				}
				else
				{
					m_gx.DrawLine(pen, rc.Left, y, rc.Right, y);
				}
			}
		}

		public void DrawVerticalWallLines(Pen pen, int x, bool isAfter)
		{
			// Mirrors DrawHorizontalWallLines. Panes are passed only in vertical layout.
			PaneEnumerator panes = new PaneEnumerator(m_scaleInfo.m_bHorizontal ? null : m_panes, m_scaleInfo);
			foreach (Rectangle rc in panes)
			{
				if (IsFlag(AF.Show3D))
				{
					int z;
					if (isAfter)
						z = m_scaleInfo.m_zWall;
					else if (m_scaleInfo.m_zWall != 0)
						z = 0;
					else
						z = m_scaleInfo.m_zMax;
					m_engine3D.DrawLine(m_gx, pen, x, rc.Bottom, z, x, rc.Top, z);

					// The depth line sits at the bottom when isAfter is true. Without a floor the
					// choice is inverted.
					bool bBottom = isAfter;
					if (!m_scaleInfo.HasFloor)
						bBottom = !isAfter;
					int y = bBottom ? rc.Bottom : rc.Top;
					m_engine3D.DrawLine(m_gx, pen, x, y, 0, x, y, m_scaleInfo.m_zMax);
				}
				else
				{
					m_gx.DrawLine(pen, x, rc.Top, x, rc.Bottom);
				}
			}
		}

		/// <summary>
		/// Fills the area between two axis values.
		/// </summary>
		public void FillAxisRange(Brush bkBrush, Color bkColor, double axisValFrom, double axisValTo, Axis axis)
		{
			int nFrom, nTo;
			double dA, dB;
			// Both values are clamped into the axis range. If they clamp to the same value,
			// nothing is filled.
			axis.GetValueRange(out dA, out dB, true);
			axisValFrom = PaintUtils.ClampValue(axisValFrom, dA, dB);
			axisValTo = PaintUtils.ClampValue(axisValTo, dA, dB);

			if (axisValFrom != axisValTo)
			{
				m_engine3D.SelectColor(m_gx, bkBrush, bkColor, BorderEffect.None);
				// The pixel ends are taken crosswise, with one pixel trimmed from the end mapped
				// from axisValFrom. For example, from 10 and to 20 gives nFrom = pixel(20) and nTo
				// = pixel(10) - 1.
				nFrom = axis.ValueToPixel(axisValTo);
				nTo = axis.ValueToPixel(axisValFrom) - 1;
				if (axis.IsHorizontal(m_scaleInfo))
					DrawFloorPanel(bkBrush, nFrom, nTo);
				else
					DrawSideWall(bkBrush, nFrom, nTo);
			}
		}

		/// <summary>
		/// Fills a band on the back wall and, in 3D, on the side wall.
		/// </summary>
		void DrawSideWall(Brush bkBrush, int nFrom, int nTo)
		{
			// arrPoints is the band on the back wall at depth m_zWall, and sideWallPoints is the
			// same band on the side wall at x = m_xWall from depth 0 to m_zMax.
			Point3D[] arrPoints = new Point3D[4];
			Point3D[] sideWallPoints = new Point3D[4];
			arrPoints[3].z = arrPoints[2].z = arrPoints[1].z = arrPoints[0].z = m_scaleInfo.m_zWall;
			sideWallPoints[3].x = sideWallPoints[2].x = sideWallPoints[1].x = sideWallPoints[0].x = m_scaleInfo.m_xWall;
			sideWallPoints[1].z = sideWallPoints[2].z = 0;
			sideWallPoints[0].z = sideWallPoints[3].z = m_scaleInfo.m_zMax;
			sideWallPoints[0].y = sideWallPoints[1].y = arrPoints[0].y = arrPoints[1].y = nFrom;
			sideWallPoints[2].y = sideWallPoints[3].y = arrPoints[2].y = arrPoints[3].y = nTo;

			Pen pen = new Pen(bkBrush);
			try
			{
				PaneEnumerator panes = new PaneEnumerator(m_scaleInfo.m_bHorizontal ? m_panes : null, m_scaleInfo);
				foreach (Rectangle rc in panes)
				{
					// Each pane's quad is inset one pixel from its left and right edges so it
					// stays inside the pane.
					arrPoints[0].x = arrPoints[3].x = rc.Left + 1;
					arrPoints[1].x = arrPoints[2].x = rc.Right - 1;

					m_engine3D.Polygon3D(m_gx, arrPoints, 4, bkBrush, pen);
				}
			}
			finally
			{
				pen.Dispose();
			}

			// The side-wall plane is drawn once, after all panes, and only in 3D.
			if (IsFlag(AF.Show3D))
				m_engine3D.Plane(m_gx, sideWallPoints, 4, bkBrush, null);
		}

		/// <summary>
		/// Fills a band on the back wall and, in 3D with a floor, on the floor.
		/// </summary>
		void DrawFloorPanel(Brush bkBrush, int nFrom, int nTo)
		{
			Point3D[] arrPoints = new Point3D[4];
			Point3D[] floorPoints = new Point3D[4];
			arrPoints[3].z = arrPoints[2].z = arrPoints[1].z = arrPoints[0].z = m_scaleInfo.m_zWall;
			// The floor band lies at the bottom of m_rcChart and spans depth 0 to m_zMax between
			// nFrom and nTo.
			floorPoints[3].y = floorPoints[2].y = floorPoints[1].y = floorPoints[0].y = m_rcChart.Bottom;
			floorPoints[0].z = floorPoints[1].z = 0;
			floorPoints[2].z = floorPoints[3].z = m_scaleInfo.m_zMax;
			floorPoints[0].x = floorPoints[3].x = arrPoints[0].x = arrPoints[3].x = nFrom;
			floorPoints[1].x = floorPoints[2].x = arrPoints[1].x = arrPoints[2].x = nTo;

			Pen pen = new Pen(bkBrush);
			try
			{
				PaneEnumerator panes = new PaneEnumerator(m_scaleInfo.m_bHorizontal ? null : m_panes, m_scaleInfo);
				foreach (Rectangle rc in panes)
				{
					// Insets each pane's quad one pixel from its top and bottom.
					arrPoints[0].y = arrPoints[1].y = rc.Top + 1;
					arrPoints[2].y = arrPoints[3].y = rc.Bottom - 1;

					m_engine3D.Polygon3D(m_gx, arrPoints, 4, bkBrush, pen);
				}
			}
			finally
			{
				pen.Dispose();
			}

			// The floor band is drawn only in 3D when a floor exists.
			if (IsFlag(AF.Show3D) && m_scaleInfo.HasFloor)
				m_engine3D.Plane(m_gx, floorPoints, 4, bkBrush, null);
		}

		/// <summary>Returns the required series of points.</summary>
		public override int GetReqSeries(int nPlot)
		{
			// Reads the required series count from the chart's attributes for plot nPlot.
			return m_chart.GetSeriesAttributes(nPlot).RequiredSeries;
		}

		/// <summary>
		/// Draws a centered string on the surface.
		/// </summary>
		public void DrawCenteredText(Font font, string strEmpty)
		{
			Rectangle rc = (Rectangle)m_scaleInfo.m_rcControl;

			// Narrows the rectangle by 10 pixels on the left and right and grows it by 10 on the
			// top and bottom. For example, 200x100 becomes 180x120.
			rc.Inflate(-10, 10);

			// The status-text color is resolved against the series point-label text color, then
			// drawn centered with word wrapping.
			System.Drawing.Color clr = ResolveColor(ElementColor.StatusText, m_attributesThis.pointLabels.textColor);
			DrawText dt = new DrawText(clr, StringAlignment.Center, StringAlignment.Center, DrawTextStyles.WordBreak);
			dt.DrawString(m_gx, font, strEmpty, ref rc);
			dt.Dispose();
		}

		/// <summary>
		/// Returns the background color.
		/// </summary>
		public override Color DisplayColor
		{
			// Monochrome style always yields white. Otherwise the host supplies the axes
			// background color.
			get { return IsStyle(ChartStyles.Monochrome) ? Color.White : ((IAmbientDisplay)m_chartHost).GetElementColor(ElementColor.AxesBkg); }
		}

		/// <summary>
		/// Returns the background color of the chart bar.
		/// </summary>
		public override Color SecondaryDisplayColor
		{
			// Same monochrome rule, using the plot-area background color.
			get { return IsStyle(ChartStyles.Monochrome) ? Color.White : ((IAmbientDisplay)m_chartHost).GetElementColor(ElementColor.PlotAreaBkg); }
		}
	}
}
