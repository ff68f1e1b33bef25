/*
 * Paints the control background around the plot area, the 3D series labels, the real-time loop
 * marker and a watermark, and finds the chart element under a point. PaintAdornment fills the
 * background either as four bands around the plot rectangle or through the adornment routine, and
 * then always lets the 3D engine erase its background. For hit testing, HitTest sets up detection
 * graphics at the cursor, swaps in black drawing resources and calls HitTestSeries. HitTestSeries
 * picks the pane and series under the cursor and either asks the gallery type's own hit test or
 * repaints that gallery. DetectCheck reports a hit once the detection bitmap's pixel at (0,0) is
 * no longer pure white, and ResetDetect turns it white again.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms {
	
	internal sealed partial class SeriesMarkPainter : PaintMarkBase {
		
		public void PaintAdornment(PaintBar paintBar, IAdornment adornmentThis, bool SameAdornment, Point adornmentPt) {
			// Bands are used only for the same adornment with no adornment object, an axis
			// gallery, a non-empty plot rectangle and a style other than OnlyChart.
			bool useBands = SameAdornment && !this.IsStyle(ChartStyles.OnlyChart) &&
				(m_dwTypeProp & GalleryProp.Axis) != 0 &&
				!m_scaleInfo.m_rcChart.IsEmpty() && adornmentThis == null;
			Color color = this.BackColor;
			if (color != Color.Transparent) {
				Rectangle rectangle = (Rectangle)m_scaleInfo.m_rcControl;
				Color insideColor = this.InsideColor;
				// Bands are also limited to 2D charts whose inside color is fully opaque and
				// differs from the back color; the plot interior itself is not filled here.
				if (useBands && !IsFlag(AttributesFlags.Show3D) && insideColor.A == 255 && color != insideColor) {
					SolidBrush brush = new SolidBrush(color);
					// The +1 lets the top band reach the plot's top edge, e.g. control top 0 and
					// chart top 30 give a height of 31.
					rectangle.Height = m_scaleInfo.m_rcChart.top - m_scaleInfo.m_rcControl.top + 1;
					m_gx.FillRectangle(brush, rectangle);
					rectangle.Y = m_scaleInfo.m_rcChart.bottom;
					rectangle.Height = m_scaleInfo.m_rcControl.bottom - m_scaleInfo.m_rcChart.bottom;
					m_gx.FillRectangle(brush, rectangle);
					// The left and right bands span the full control height, so they also cover
					// the corners.
					rectangle.Y = m_scaleInfo.m_rcControl.top;
					rectangle.Height = m_scaleInfo.m_rcControl.bottom - m_scaleInfo.m_rcControl.top;
					rectangle.X = m_scaleInfo.m_rcChart.right;
					rectangle.Width = m_scaleInfo.m_rcControl.right - m_scaleInfo.m_rcChart.right;
					m_gx.FillRectangle(brush, rectangle);
					rectangle.X = m_scaleInfo.m_rcControl.left;
					rectangle.Width = m_scaleInfo.m_rcChart.left - m_scaleInfo.m_rcControl.left + 1;
					m_gx.FillRectangle(brush, rectangle);
					brush.Dispose();
				} else {
					// In every other case the whole control rectangle goes to DrawAdornmentCore,
					// with the adornment offset and the chart as host.
					PaintInfo paintInfo = new PaintInfo();
					paintInfo.gx = this.m_gx;
					paintInfo.adornmentInfo.ptOffset = adornmentPt;
					paintInfo.adornmentInfo.host = this.m_chart;
					paintInfo.paintBar = paintBar;
					PaintUtils.DrawAdornmentCore(ref paintInfo, ref rectangle, adornmentThis, color);
				}
			}
			// Runs even when the back color is transparent.
			m_engine3D.EraseBkgnd(m_gx, this.BackColor);
		}
		
		private bool IsLegendVisible() {
			return m_chart.ShouldSerializeLegendBox() && this.m_chart.LegendBox.Visible;
		}
		
		/// <summary>
		/// Returns the series as label source only for clustered charts deeper than one slot, with
		/// the multi flag set, at least one entry and no visible legend; otherwise null, which
		/// DrawLabels3D treats as nothing to draw.
		/// </summary>
		internal ILabelCollection GetLabelCollection() {
			if (!IsFlag(AttributesFlags.Cluster) || m_scaleInfo.m_nDepth <= 1)
				return null;
			ILabelCollection labelCollection = null;
			if (m_chart.HasMultiFlag())
				labelCollection = m_chart.Series;
			if (labelCollection == null || labelCollection.Count == 0 || this.IsLegendVisible())
				return null;
			return labelCollection;
		}
		
		private void DrawLabels3D() {
			ILabelCollection labels = GetLabelCollection();
			if (labels == null)
				return;
			int wallOffset = m_scaleInfo.LogicalToPhysical(m_scaleInfo.m_wallWidth);
			Point3D point3D = new Point3D();
			// Puts the labels outside the wall on the side given by the sign of m_x3DSig.
			point3D.x = (m_scaleInfo.m_x3DSig < 0)? m_scaleInfo.m_rcChart.right + wallOffset: m_scaleInfo.m_rcChart.left - wallOffset;
			point3D.y = m_scaleInfo.m_rcChart.bottom;
			point3D.z = 0;
			bool connected = (m_dwTypeProp & GalleryProp.ConnectedZAxis) != 0;
			// Integer division, e.g. m_zMax 160 and depth 4 give slots 40 deep.
			int slotDepth = m_scaleInfo.m_zMax / m_scaleInfo.m_nDepth;
			using (StringFormat format = new StringFormat()) {
				format.Alignment = (m_rotatedView && m_scaleInfo.m_zSig == m_scaleInfo.m_x3DSig)? StringAlignment.Far: StringAlignment.Near;
				format.LineAlignment = (connected && m_engine3D.AngleX == 90)? StringAlignment.Center: StringAlignment.Near;
				Font font = m_axisX.Font;
				using (Brush brush = new SolidBrush(this.ResolveColor(ElementColor.AxisFont, Color.Empty))) {
					// Hidden series are skipped, but the index still advances, so each label stays
					// matched to its series index.
					int data_idx = 0, count = m_scaleInfo.m_data.Series;
					while (data_idx < count) {
						if (m_chart.GetSeriesAttributes(data_idx).Visible) {
							string label = labels[data_idx];
							// Connected Z axes spread the labels over the full depth, adding a
							// share of slotDepth that grows with the series index, e.g. slotDepth = 40,
							// count = 4, index 2 gives 80 + 20 = 100; otherwise labels sit
							// mid-slot at 40 * 2 + 20 = 100.
							if (connected)
								point3D.z = (slotDepth * data_idx) + PaintUtils.MultiplyDivide(slotDepth, data_idx, count);
							else
								point3D.z = (slotDepth * data_idx) + slotDepth / 2;
							Point point = m_engine3D.Project(ref point3D);
							m_gx.DrawString(label, font, brush, point.X, point.Y, format);
						}
						data_idx ++;
					}
				}
			}
		}
		
		private void DrawMarkerLines() {
			// Draws only on screen and only in loop mode.
			if (m_scaleInfo.IsPrinting || m_chart.RealTime.Mode != RealTimeMode.Loop)
				return;
			// The head position minus one is the last written point; a head of 0 means the last
			// point, e.g. head 5 gives point 4 and head 0 with 100 points gives 99.
			int data_idx = (m_scaleInfo.m_data.RealTimeHeadPosition != 0)? m_scaleInfo.m_data.RealTimeHeadPosition - 1: m_scaleInfo.m_pointCount - 1;
			// The marker is drawn only if the point lies in the visible window from m_nScrollPos
			// up to m_nScrollPos + m_nNumMark - 1.
			if (data_idx < m_scaleInfo.m_nScrollPos || data_idx - m_scaleInfo.m_nScrollPos >= m_scaleInfo.m_nNumMark)
				return;
			m_currentPoint = data_idx;
			m_currentSeries = 0;
			m_xyIndex = GetMarkerPos(m_currentSeries, m_currentPoint, out m_dXValue);
			// Galleries without the Centered property move the line half a point spacing in the
			// direction of m_xSign.
			if ((m_scaleInfo.m_dwTypeProp & GalleryProp.Centered) == 0)
				m_xyIndex += m_scaleInfo.m_xSign * m_scaleInfo.m_xyDist / 2;
			Pen pen = this.CreatePen(m_chart.RealTime.LoopMarker, ElementColor.Foreground);
			if (m_scaleInfo.m_bHorizontal)
				this.DrawHorizontalWallLines(pen, m_xyIndex, false);
			else
				this.DrawVerticalWallLines(pen, m_xyIndex, false);
			pen.Dispose();
		}
		
		public static void DrawWatermark(IGraphicsEx gx, Chart chart, float alpha) {
			if (s_watermark == null)
				s_watermark = (Image)Chart.GetResourceValue("Watermark.png", true);
			Image image = s_watermark;
			if (image == null)
				return;
			IAmbient ambient = chart;
			ScaleInfoBase scaleInfo = ambient.ScaleInfo;
			Rectangle rect = (Rectangle)scaleInfo.m_rcChart;
			PaintUtils.DrawImageLayout(gx, ref rect, image, PaintUtils.ImageLayout2.Effect, chart.PlotAreaColor, alpha);
			Version ver = PaintUtils.GetProductVersion();
			string sDravoTec = string.Format(ambient.Culture, "DravoTec {0}.{1}.{2}.{3}", new object[] { ver.Major, ver.Minor, ver.Build, ver.Revision });
			ver = Environment.Version;
			string sFramework = string.Format(ambient.Culture, "Framework {0}.{1}.{2}.{3}", new object[] { ver.Major, ver.Minor, ver.Build, ver.Revision });
			rect = (Rectangle)scaleInfo.m_rcControl;
			// Alpha runs from 0 to 1 and is scaled to a byte, e.g. 0.5 gives 127.
			DrawText drawText = new DrawText(PaintUtils.ColorFromArgb((int)(alpha * 255f), 0, 0, 0), StringAlignment.Far, StringAlignment.Far);
			drawText.DrawString(gx, ((IAmbientDisplay)ambient).AmbientFont, sFramework + " - " + sDravoTec, ref rect);
			drawText.Dispose();
			string sSerial = string.Format(ambient.Culture, ambient.GetStringFromTable("Serial"), new object[] { chart.License.ComputeSerial() });
			// Same rectangle as the version line, but with the second alignment set to Near, so
			// the serial is placed at a different edge.
			DrawText drawText2 = new DrawText(PaintUtils.ColorFromArgb((int)(alpha * 255f), 0, 0, 0), StringAlignment.Far, StringAlignment.Near);
			drawText2.DrawString(gx, ((IAmbientDisplay)ambient).AmbientFont, sSerial, ref rect);
			drawText2.Dispose();
		}
		
		public override bool DetectCheck() {
			// Only pure white (255, 255, 255) counts as no hit, whatever the alpha; any other
			// color means something was drawn over the pixel.
			Color color = m_bitmapDetect.GetPixel(0, 0);
			if (color.R == 255) {
				if (color.G == 255) {
					return color.B != 255;
				}
			}
			return true;
		}
		
		public override void ResetDetect() {
			m_bitmapDetect.SetPixel(0, 0, Color.White);
		}
		
		private Brush CreatePatternBrush(Color foreColor, Color backColor) {
			Image image = m_attributesThis.image;
			if (image != null)
				return new TextureBrush(image);
			int pattern;
			// A negative pattern falls back to the current series index; the modulo keeps the
			// value among the 53 hatch styles, e.g. series 60 gives style 7.
			if ((int)(m_attributesThis.pattern) >= 0) {
				pattern = (int)(m_attributesThis.pattern);
			}
			else {
				pattern = m_currentSeries;
			}
			return new HatchBrush((HatchStyle)(pattern % 53), foreColor, backColor);
		}
		
		private Brush CreateGradientBrush(Color fromColor, Color toColor, Rectangle rect, bool adjust) {
			if (adjust) {
				rect.Inflate(1, 1);
				// In unrotated 3D, the rectangle is moved by the projected cluster depth and grown
				// by m_zWidth * 0.35355, e.g. zWidth 20 adds 7 to width and height and raises the
				// top by 7.
				if (IsFlag(AttributesFlags.Show3D) && !m_rotatedView) {
					Point3D point3D = new Point3D();
					point3D.x = 0;
					point3D.y = 0;
					point3D.z = m_nCluster * m_zDist;
					Point point = m_engine3D.Project(ref point3D);
					rect.Offset(point.X, point.Y);
					int depthOffset = (int)(m_zWidth * 0.35355);
					rect.Width += depthOffset;
					rect.Y -= depthOffset;
					rect.Height += depthOffset;
				}
			}
			// The end color always comes from the series' alternate color.
			toColor = m_attributesThis.alternateColor;
			return new LinearGradientBrush(rect, fromColor, toColor, (m_scaleInfo.m_bHorizontal)? LinearGradientMode.Horizontal: LinearGradientMode.Vertical);
		}
		
		public IUIObject HitTest(int x, int y, Rectangle rect, out HitType hitType) {
			hitType = HitType.Gallery;
			if (!this.HasDisplayMessage())
				return null;
			Point point = new Point(x, y);
			// The plot rectangle is widened to the right and raised by m_zDesp, so it also covers
			// the 3D depth.
			Rectangle rectangle = new Rectangle(m_scaleInfo.m_rcChart.left, m_scaleInfo.m_rcChart.top, m_scaleInfo.m_rcChart.Width, m_scaleInfo.m_rcChart.Height);
			rectangle.Width += m_scaleInfo.m_zDesp;
			rectangle.Height += m_scaleInfo.m_zDesp;
			rectangle.Y -= m_scaleInfo.m_zDesp;
			bool inside = rectangle.Contains(point.X, point.Y);
			this.CreateDetectGraphics(x, y);
			if (inside && (m_scaleInfo.m_dwTypeProp & GalleryProp.Axis) != 0)
				hitType = HitType.Between;
			IUIObject iUIObject;
			if (this.BeginMarkPaint(true)) {
				// The border pen is at least 3 wide, so thin borders are still hit.
				m_penBorder = PaintUtils.CreatePen(Color.Black, (float)Math.Max(3, (int)m_attributesThis.border.width));
				m_brushFill = Brushes.Black;
				m_penMarker = Pens.Black;
				m_penMarkerLeft = Pens.Black;
				if ((m_dwTypeProp & GalleryProp.Axis) != 0)
					iUIObject = this.HitTestMarker(inside, x, y, ref point);
				else
					iUIObject = this.HitTestSeries(inside, x, y);
				m_penBorder.Dispose();
				// The stock pen and brush cannot be disposed, so ReleaseResources must not see them.
				m_brushFill = null;
				m_penMarker = m_penMarkerLeft = null;
			}
			else {
				iUIObject = null;
			}
			// Called whether or not BeginMarkPaint succeeded.
			this.ReleaseResources();
			return iUIObject;
		}
		
		private IUIObject HitTestSeries(bool inside, int x, int y) {
			// Chart elements are checked first; a gallery hit is only looked for inside the plot
			// rectangle.
			IUIObject iUIObject = this.GetChartElement(inside, x, y, false);
			if (iUIObject != null)
				return iUIObject;
			if (!inside)
				return null;
			int seriesCount = m_scaleInfo.m_seriesCount;
			if (m_scaleInfo.m_visibleSeriesCount > 1 &&
				((m_scaleInfo.m_dwTypeProp & GalleryProp.OneSeries) != 0 || IsMulti(MultiFlag.Gallery))) {
				// Pane coordinates come from integer division, e.g. a width of 300 in 3 columns
				// gives panes 100 wide; x = left + 250 gives column 2, and in row 1 that is pane 1
				// * 3 + 2 = 5.
				int paneCount = m_scaleInfo.m_visibleSeriesCount - m_scaleInfo.m_nDepth + 1;
				int columnCount = this.CalculateColumnCount();
				// Ceiling division: rows needed for paneCount panes across columnCount columns, e.g. 7 panes
				// in 3 columns gives 3 rows.
				int rowCount = (paneCount + columnCount - 1) / columnCount;
				int paneWidth = (m_scaleInfo.m_rcChart.right - m_scaleInfo.m_rcChart.left) / columnCount;
				int paneHeight = (m_scaleInfo.m_rcChart.bottom - m_scaleInfo.m_rcChart.top) / rowCount;
				int column = (x - m_scaleInfo.m_rcChart.left) / paneWidth;
				int row = (y - m_scaleInfo.m_rcChart.top) / paneHeight;
				int pane = row * columnCount + column;
				if (!IsMulti(MultiFlag.Gallery) && m_scaleInfo.m_visibleSeriesCount == seriesCount) {
					// When every series is visible and this is not a multi-gallery chart, panes
					// map straight to series in steps of the required series count.
					m_currentSeries = pane * m_defaultAttributes.GetReqSeries();
				}
				else {
					// Otherwise walk the visible series, stepping by RequiredSeries, until the
					// pane-th visible one is reached; if the loop runs off the end, series is at
					// least seriesCount and the null return below applies.
					int series = 0, visibleIndex = 0;
					while (series < seriesCount) {
						SeriesAttributes attributes = m_chart.GetSeriesAttributes(series);
						if (attributes.Visible) {
							if (visibleIndex >= pane)
								break;
							visibleIndex ++;
						}
						series += attributes.RequiredSeries;
					}
					m_currentSeries = series;
				}
				// Limits the repaint below to the one chosen series.
				this.m_firstSeries = (this.m_lastSeries = m_currentSeries);
				if (m_currentSeries >= seriesCount)
					return null;
				this.LayoutPane(columnCount, pane, (int)m_defaultAttributes.volume);
			}
			else {
				this.m_firstSeries = (this.m_currentSeries = m_scaleInfo.m_firstSeries);
				m_lastSeries = m_scaleInfo.m_lastSeries;
				// A single pane at full volume covers the whole series range of the scale.
				this.LayoutPane(1, -1, 100);
			}
			this.LoadSeriesAttributes(m_currentSeries);
			this.UpdatePointLabels(true);
			int galleryIndex = m_defaultAttributes.galleryIndex;
			IGalleryType galleryType = m_defaultAttributes.galleryType;
			bool hit = false;
			IGalleryTypeHitTest galleryHitTest = galleryType as IGalleryTypeHitTest;
			IUIObject hitObject = null;
			if (galleryHitTest != null) {
				if (galleryHitTest.HitTest(galleryIndex, this, x, y, out hitObject))
					hit = true;
			}
			else {
				// Without its own hit test, the gallery is repainted with axes off and the 3D
				// engine disabled, and both are restored afterwards; a hit is assumed when both
				// results come back as zero.
				int firstResult, lastResult;
				m_bAxis = false;
				this.Disable3DEngine();
				galleryType.Paint(galleryIndex, this, out firstResult, out lastResult);
				this.RestoreEngine3D();
				if (firstResult == 0 && lastResult == 0)
					hit = true;
			}
			if (hit && hitObject == null)
				hitObject = new PointTrackElement(m_chart, m_currentSeries, m_currentPoint, (m_flags & PaintMarkFlags.InBetween) == 0, m_hitContext);
			return hitObject;
		}
	}
}
