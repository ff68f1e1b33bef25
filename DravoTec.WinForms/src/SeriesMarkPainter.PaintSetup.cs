/*
 * Sets up one marker-painting pass, prepares each data point inside it, applies highlight and dim
 * colors, and frees the pass's resources. BeginMarkPaint must run first. It clones the default
 * attributes into m_attributesThis, chooses the series and point ranges and the direction to walk
 * them, and resets the per-pass state. BeginLoop is then called for each point named by
 * m_currentSeries and m_currentPoint. The highlight methods change m_attributesThis in place.
 * ReleaseResources disposes what the pass created, including the one-pixel bitmap that DimmedColor
 * allocates on demand.
 */
using System;
using System.Drawing;
using DravoTec.WinForms.Internal;
using Highlight = DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	/// <summary>
	///	Mark Painting Code.
	/// </summary>
	internal sealed partial class SeriesMarkPainter : PaintMarkBase
	{
		public bool BeginMarkPaint(bool bAxis)
		{
			if(m_engine3D != null)
				m_engine3D.BeginPaint();

			// SETTINGS
			this.m_attributesThis = m_attributesClone = m_defaultAttributes.GetClone();

			// Each BeginLoop copies m_globalMultiMask into its per-point mask, so once
			// highlighting is on, every point starts with the Color flag set.
			if (m_modeHighlight != Highlight.HighlightModes.None)
				m_globalMultiMask |= MultiFlag.Color;

			ApplyGalleryProp(m_defaultAttributes.typeProp);

			// MARKS OF AXIS
			this.m_bAxis = bAxis;

			m_rcChart = m_scaleInfo.m_rcChart;
			m_rcThisPane = this.m_rcChart;

			// Starting both at -1 makes the first BeginLoop treat its series and point as new, so
			// the series is selected, the pane is set up and the accumulators are reset.
			this.m_previousPoint = m_previousSeries = -1;

			// MARKERS
			m_bFirst = true;

			int nNumMark;
			if(!bAxis)
			{
				// SERIES
				m_firstSeries = m_scaleInfo.m_firstSeries;
				m_lastSeries  = m_scaleInfo.m_lastSeries;

				// POINTS
				m_firstPoint = 0;
				m_lastPoint = m_scaleInfo.m_nNumMark - 1;

				// TOOLS
				m_pointSign = m_seriesSign =  1;
				// This non-axis path returns at once, before the cluster counters, m_brushClipped,
				// m_nValues and the label organizer are set, so it never reports an empty pass.
				return true;
			}
			else
			{
				// An axis pass with no marks or no visible series reports that there is nothing to
				// paint.
				if (m_scaleInfo.m_nNumMark == 0 || m_scaleInfo.m_visibleSeriesCount == 0)
					return false;

				// Limits the mark count to the points that are left after scrolling. For example,
				// with 10 marks, 25 points and a scroll position of 20 on a non-inverted axis,
				// nNumMark = min(10, 5) = 5.
				nNumMark = Math.Min(m_scaleInfo.m_nNumMark, (m_chart.AxisX.Inverted?m_scaleInfo.m_pointCount + m_scaleInfo.m_nScrollPos:m_scaleInfo.m_pointCount-m_scaleInfo.m_nScrollPos));
				m_firstSeries	= m_scaleInfo.m_firstSeries;
				m_lastSeries	= m_scaleInfo.m_lastSeries;
				// The scale's range is clamped to nNumMark - 1 and then shifted by the scroll
				// position. With first 0, last 9, nNumMark 5 and scroll 20, the range becomes
				// 20..24.
				m_firstPoint	= Math.Min(m_scaleInfo.m_firstPoint, nNumMark - 1) + m_scaleInfo.m_nScrollPos;
				m_lastPoint		= Math.Min(m_scaleInfo.m_lastPoint, nNumMark - 1) + m_scaleInfo.m_nScrollPos;

				if (m_chart.AxisX.Inverted )
				{
					// On an inverted axis the range is also shifted by pointCount - nNumMark,
					// which is +20 in the example above.
					m_firstPoint += m_scaleInfo.m_pointCount - nNumMark;
					m_lastPoint  += m_scaleInfo.m_pointCount - nNumMark;
				}

				// TOOLS
				m_pointSign = m_scaleInfo.m_pointSign;
				m_seriesSign = m_scaleInfo.m_seriesSign;

				// DETECT
				if(m_bDetecting)
				{
					// IF DETECTING THEN DRAW BEGINNING SERIES LAST
					PaintUtils.SwapInts(ref m_firstPoint, ref m_lastPoint);
					// Swapping the bounds and negating the sign walks the points from the last one
					// back to the first.
					m_pointSign = - m_pointSign;
				}

				// STACKED SERIES
				if (m_attributesThis.stacked != Stacked.No)
				{
					if (m_scaleInfo.m_multiStacked)
					{
						// With multi-stacked series, the series order is reversed in the same way.
						m_seriesSign = - m_seriesSign;

						PaintUtils.SwapInts(ref m_firstSeries, ref m_lastSeries);
					}
				}
			}

			// Walking forward starts the cluster and side counters at 0. Walking in reverse starts
			// them at the last index, depth - 1 or sideBySide - 1.
			m_nCluster = (m_seriesSign > 0) ? 0 : m_nDepth - 1;
			m_nSide = (m_seriesSign > 0) ? 0 : m_nSideBySide - 1;
            m_nThisCluster = GetReqSeries(m_firstSeries);

			if(m_paneStates != null)
			{
				for(int i = 0; i < m_paneStates.Length; i++)
				{
					// Each pane's counters start at the same end, using that pane's own depth and
					// side-by-side count.
					m_paneStates[i].Cluster = (m_seriesSign > 0) ? 0 : m_scaleInfo.m_paneInfo[i].depth - 1;
					m_paneStates[i].Side = (m_seriesSign > 0) ? 0 : m_scaleInfo.m_paneInfo[i].sideBySide - 1;
				}
			}

			m_currentSeries	= m_firstSeries;
			m_currentPoint	= m_firstPoint;

			this.m_xyIndex = this.m_xyValue = -1;

			// This brush is created once per pass and disposed in ReleaseResources.
			m_brushClipped = new SolidBrush(Color.Gray);

			// If either factor is zero, m_nValues is zero and BeginMarkPaint returns false.
			m_nValues = nNumMark * m_scaleInfo.m_visibleSeriesCount;

			m_minYPix = m_scaleInfo.m_minYPix;
			m_maxYPix = m_scaleInfo.m_maxYPix;
			m_minXPix = m_scaleInfo.m_minXPix;
			m_maxXPix = m_scaleInfo.m_maxXPix;

			if(this.m_chart.AllSeries.PointLabelOrganizer.Enabled)
			{
				// The organizer is reset at the start of each pass, and its labels are released in
				// ReleaseResources.
				this.m_chart.AllSeries.PointLabelOrganizer.Reset();
				this.m_labelOrganizer = this.m_chart.AllSeries.PointLabelOrganizer;
			}
			else
				this.m_labelOrganizer = null;

			this.m_lineInfo = new LineInfo();

			this.m_lastColor = this.m_lastBorderColor = Color.Empty;

			return (m_nValues > 0);
		}

		/// <summary>
		/// Clean-up
		/// </summary>
		public void ReleaseResources()
		{
			// This closes the BeginPaint call made in BeginMarkPaint.
			if(m_engine3D != null)
				m_engine3D.EndPaint();

			if(m_markerFont != null)
			{
				m_markerFont.Dispose();
				m_markerFont = null;
			}
			if(m_auxResource != null)
			{
				m_auxResource.Dispose();
				m_auxResource = null;
			}
			if(m_udtLabels != null)
			{
				m_udtLabels.Dispose();
				m_udtLabels = null;
			}
			if(m_udtLabelsInvert != null)
			{
				m_udtLabelsInvert.Dispose();
				m_udtLabelsInvert = null;
			}
			// m_gxUtil is disposed through an IDisposable cast.
			if(m_gxUtil != null)
			{
   				((IDisposable)m_gxUtil).Dispose();
				m_gxUtil = null;
			}
			if(m_penMarker != null)
			{
				m_penMarker.Dispose();
				m_penMarker = null;
			}

			if(m_brushClipped != null)
			{
				m_brushClipped.Dispose();
				m_brushClipped = null;
			}

			if(m_brushFill != null)
			{
				m_brushFill.Dispose();
				m_brushFill = null;
			}

			if(m_penBorder != null)
			{
				m_penBorder.Dispose();
				m_penBorder = null;
			}

			if(m_auxResource2 != null)
			{
				m_auxResource2.Dispose();
				m_auxResource2 = null;
			}

			// This bitmap exists only if DimmedColor needed it for a NoTransparency gallery.
			if(m_bitmapDetect != null)
			{
				m_bitmapDetect.Dispose();
				m_bitmapDetect = null;
			}

			if(this.m_labelOrganizer != null)
			{
				this.m_labelOrganizer.ReleaseLabels();
				this.m_labelOrganizer = null;
			}
		}

		public bool IsHighlighted()
		{
			return (m_modeHighlight != Highlight.HighlightModes.None);
		}

		public bool IsDimmed()
		{
			return ((m_modeHighlight & Highlight.HighlightModes.Dimmed) != 0);
		}

		/// <summary>
		/// The state is always stored. Highlighted applies the manager's attributes unless
		/// NoHighlightAttr is set. Dimmed changes colors only when the mode includes Dimmed. Any
		/// other state leaves the attributes unchanged.
		/// </summary>
		public override void ApplyHighlight(HighlightState state)
		{
			m_highlightState = state;

			if (state == HighlightState.Highlighted)
			{
				if ((m_flags & PaintMarkFlags.NoHighlightAttr) != 0)
					return;

				m_highlightManager.ApplyHighlight(m_attributesThis);
				return;
			}

			if ((m_modeHighlight & Highlight.HighlightModes.Dimmed) == 0)
				return;

			if (state != HighlightState.Dimmed)
				return;

			m_attributesThis.color = DimmedColor(m_attributesThis.color);
			m_attributesThis.alternateColor = DimmedColor(m_attributesThis.alternateColor);
			m_attributesThis.pointLabels.textColor = DimmedColor(m_attributesThis.pointLabels.textColor);
			m_attributesThis.pointLabels.backColor = DimmedColor(m_attributesThis.pointLabels.backColor);
			m_attributesThis.pointLabels.borderColor = DimmedColor(m_attributesThis.pointLabels.borderColor);

			// Flags the dimmed colors in the attribute's multiMask, and BorderColor as well.
			m_attributesThis.multiMask |= (MultiFlag.BorderColor | MultiFlag.Color | MultiFlag.PointLabelTextColor | MultiFlag.PointLabelBackColor | MultiFlag.PointLabelBorderColor);
		}

		public override bool DimOrHighlight(int series, int point, bool inBetween)
		{
			HighlightState state = GetHighlightState(series, point, inBetween);
			ApplyHighlight(state);
			return state != HighlightState.Normal;
		}

		/// <summary>
		/// The series argument carries special codes. -3 always gives Normal and -2 always gives
		/// Highlighted. -1 asks about the point alone. A point of 0 or more asks about the series
		/// and point together, and a negative point asks about the series alone. The shared
		/// m_seriesPointInfo has only the fields for that type overwritten, and the other fields
		/// keep earlier values.
		/// </summary>
		private HighlightState GetHighlightState(int series, int point, bool inBetween)
		{
			Highlight.HighlightType type;

			if (series == -3)
				return HighlightState.Normal;
			else if (series == -1)
			{
				type = Highlight.HighlightType.Point;
				m_seriesPointInfo.Point = point;
			}
			else if (series == -2)
			{
				return HighlightState.Highlighted;
			}
			else if (point >= 0)
			{
				type = Highlight.HighlightType.SeriesPoint;
				m_seriesPointInfo.Series = series;
				m_seriesPointInfo.Point = point;
				m_seriesPointInfo.InBetween = inBetween;
			}
			else
			{
				type = Highlight.HighlightType.Series;
				m_seriesPointInfo.Series = series;
			}

			return m_highlightManager.GetState(type, m_seriesPointInfo);
		}

		public Color ApplyHighlightColor(Color color, HighlightState state)
		{
			// Unlike ApplyPointColor, this also dims colors in the Never state.
			if ((m_modeHighlight & Highlight.HighlightModes.Dimmed) != 0 && (state == HighlightState.Never || state == HighlightState.Dimmed))
			{
				color = DimmedColor(color);
			}

			return color;
		}

		public Color ApplyPointColor(Color color, int series, int point, bool inBetween)
		{
			if ((m_modeHighlight & Highlight.HighlightModes.Dimmed) != 0 && GetHighlightState(series, point, inBetween) == HighlightState.Dimmed)
			{
				color = DimmedColor(color);
			}

			return color;
		}

		public override Color DimmedColor(Color color)
		{
			if (color.IsEmpty)
				return color;

			GalleryProp typeProp = m_defaultAttributes.typeProp;

			// Single-series galleries dim to alpha 96 and all others to alpha 32.
			int alpha = ((typeProp & GalleryProp.OneSeries) != 0) ? 96 : 32;
			Color result = PaintUtils.ColorWithAlpha(alpha, color);

			// If transparency is not allowed, the translucent color is painted over white on a 1x1
			// bitmap and the pixel is read back, which yields an opaque, lightened color. The 4x4
			// fill covers the one pixel.
			if ((typeProp & GalleryProp.NoTransparency) != 0)
			{
				if (m_bitmapDetect == null)
				{
					m_bitmapDetect = new Bitmap(1, 1);
					Graphics gr = Graphics.FromImage(m_bitmapDetect);
					m_gxUtil = new GraphicsEx(gr);
				}

				m_bitmapDetect.SetPixel(0, 0, Color.White);
				SolidBrush brush = new SolidBrush(result);
				m_gxUtil.FillRectangle(brush, 0, 0, 4, 4);
				brush.Dispose();
				result = m_bitmapDetect.GetPixel(0, 0);
			}

			return result;
		}

		/// <summary>
		///  Map the datapoint's value to a Pixel Coordinate, start the Data Loop
		/// </summary>
		public override void BeginLoop()
		{
			// The per-point mask is reset here from the global mask, and m_changedMask is cleared.
			m_dwMultiMask = m_globalMultiMask;
			m_changedMask = 0;
			int nThisSeriesCluster = m_currentSeries;

			// When the series changes, the clipping flags and the hidden counter are reset before
			// the series is selected and the pane is set up.
			if (this.m_currentSeries != this.m_previousSeries)
			{
				m_clippedFlagsLast = m_clippedFlags = 0;
				m_hiddenCount = 0;

				int nDeep = m_axisY.Pane.Index;

				nThisSeriesCluster = SelectSeries(this.m_currentSeries);

				SetupPane(nDeep);
			}

			// For a connected series, the first point selects itself only when highlighting is On.
			// Every later forward step selects the previous point, where that segment begins.
			if (m_bConnected && m_currentPoint == m_firstPoint)
			{
				if ((m_modeHighlight & Highlight.HighlightModes.On) != 0)
					SelectPoint(nThisSeriesCluster, m_currentPoint, true);
			}
			else
				SelectPoint(nThisSeriesCluster, m_bConnected && m_pointSign > 0 ? m_currentPoint - 1 : m_currentPoint, true);

			// The shape is saved before marker stepping may set it to None.
			m_nOriginalMarkerShape = m_attributesThis.markerShape;
			int nPointMod = m_currentPoint;
			int step = 0
				;
			// A positive markerStep keeps every step-th point, with a minimum step of 1. A
			// negative step is made positive and offset by step - 1. For example, markerStep -3 on
			// an unconnected series keeps points 1, 4 and 7, while markerStep 3 keeps points 0, 3
			// and 6.
			if (m_attributesThis.markerStep < 0)
			{
				step = - m_attributesThis.markerStep;
				nPointMod += step - 1;
			}
			else
				step = Math.Max(m_attributesThis.markerStep, (short)1);

			if (m_bConnected && m_clippedFlags == 0)
			{
				// Connected, unclipped series test nPointMod + 1, so markerStep 3 keeps points 2,
				// 5 and 8.
				if ((nPointMod + 1) % step != 0)
					m_attributesThis.markerShape = MarkerShape.None;
			}
			else
			{
				if (nPointMod % step != 0)
					m_attributesThis.markerShape = MarkerShape.None;
			}	
			m_bPaint = true;

			if (!m_bAxis)
			{
				ComputeMarkerValue();
				return;
			}

			m_xyDist = m_scaleInfo.m_xyDist;
			if (m_uniformSpacing)
			{
				// Adds one pixel when the truncated start plus the distance falls short of the
				// rounded start of the next point. With 10.4 pixels per unit at point 2, 20 + 10 =
				// 30 but the next start rounds to 31, so the distance becomes 11.
				if (m_scaleInfo.m_nRemainder != 0 && (int)(m_currentPoint * m_chart.AxisX.PixelsPerUnit) + m_xyDist != (int)((m_currentPoint + 1) * m_chart.AxisX.PixelsPerUnit + 0.5))
					m_xyDist++;
			}
			else
				m_xyDist = m_axisX.GetDistance(m_xyDist, m_currentPoint);

			// volume is a percentage of the slot width. For example, 50 on a distance of 11 keeps
			// about half of it.
			m_xyWidth = m_xyDist * m_attributesThis.volume / 100;

            if (m_currentPoint != m_previousPoint)
			{
				m_dAcumMax = m_dAcumMin = 0;

				// Per-value accumulation fetches this point's totals. With ReplacePercentage, the
				// total is divided by 100 unless the Y labels are already formatted as
				// percentages.
				if ((m_nAccumulate & ACCUMFLAG.PerValue) != 0)
				{
					m_dTotalValue = m_scaleInfo.m_data.GetPointTotal(m_currentPoint, out m_dTotalValueP, out m_dTotalValueN);
					if ((m_nAccumulate & ACCUMFLAG.ReplacePercentage) != 0 && !m_defaultAttributes.axisY.LabelsFormat.IsPercentage)
						m_dTotalValue /= 100;
				}
			}

			double dStart = 0;
			if (m_scaleInfo.m_data.YFrom.HasData && (m_dwTypeProp & GalleryProp.UseIniValues) != 0)
				dStart = m_scaleInfo.m_data.YFrom[m_currentSeries, m_currentPoint];
			else
			{
				// Since dStart is still 0 here, the baseline is the accumulated max or min when it
				// is non-zero, and otherwise m_fZero.
				if (m_scaleInfo.m_data.Y[m_currentSeries, m_currentPoint] >= 0)
					dStart = m_dAcumMax!=0 ? m_dAcumMax : (m_fZero + dStart);
				else
					dStart = m_dAcumMin!=0 ? m_dAcumMin : (m_fZero - dStart);
			}

			ComputeMarkerValue();

			// The baseline is clamped to [m_minY, m_maxY] before it is converted to pixels.
			if (dStart > m_maxY)
				dStart = m_maxY;
			else if (dStart < m_minY)
				dStart = m_minY;

			m_xyZero = m_axisY.ValueToPixel(m_scaleInfo, dStart);

			this.m_xyIndex = GetMarkerPos(m_currentSeries, m_currentPoint, out m_dXValue);

			// m_hiddenCount counts down once per point, and BeginLoop skips painting while it is
			// non-zero.
			if(m_hiddenCount != 0)
				m_hiddenCount--;

			if(m_scaleInfo.m_data.IsHidden(m_currentSeries, m_currentPoint))
			{
				// handle series hiding
				m_hidden = true;
				m_xyValue = m_minYPix;	// the marker becomes a point.
				// On a connected series, a hidden point sets the counter to 1 with interpolation
				// and to 2 without. Without interpolation, the following visible point is
				// therefore also not painted.
				if(m_bConnected && m_hiddenCount == 0)
					m_hiddenCount = m_scaleInfo.m_data.InterpolateHidden ? 1 : 2;
				else
					m_hiddenCount++;
			}
			else
			{
				m_xyValue = m_axisY.ValueToPixel(m_scaleInfo, m_dValue);				
				m_hidden = false;
			}

			m_bPaint = m_bPaint && m_hiddenCount == 0;
			// The marker is centered in its cluster's depth slot. With m_zDist 20, m_zWidth 10 and
			// cluster 1, z = 20 + 5 = 25.
			m_p3DMarker.z = m_nCluster * m_zDist + (m_zDist - m_zWidth) / 2;
		}
	}
}
