/*
 * Sets up and runs one paint pass of a chart: a constructor reads the host's scale info, highlight
 * settings and global attributes, then adjusts cluster, stacking, orientation and 3D view to what
 * the gallery allows. PaintFrame then draws the frame in a fixed order: adornment, pre-paint
 * event, series or labels, axis layers, post-paint event, license text and watermark.
 * GetAxisPaintFlags draws the axis parts that go behind the series and returns flags for
 * PaintAxesLayers, which draws the parts that go in front. In detecting mode highlighting, shadows
 * and per-series color are turned off.
 */
using System;
using System.Drawing;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;
using DravoTec.WinForms;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Paint shared states.
	/// </summary>
	internal sealed partial class SeriesMarkPainter : PaintMarkBase {
		/// <summary>
		/// Builds a painter around a graphics wrapper only; no chart, scale info or 3D engine is
		/// set here.
		/// </summary>
		public SeriesMarkPainter(IGraphicsEx gx) : base() {
			m_gx = gx;
			m_wPaintBar = PaintBar.All;
			m_highlightState = HighlightState.Normal;
		}

		/// <summary>
		/// Chains to the full constructor with detecting off and unique on, so the engine view is
		/// resized; the graphics wrapper is assigned afterwards.
		/// </summary>
		public SeriesMarkPainter(Chart objCntrl, IGraphicsEx gx) : this(objCntrl, false, true) {
			this.m_gx = gx;
		}

		public SeriesMarkPainter(Chart objCntrl, Boolean bDetecting, Boolean bUnique) {
			m_chart = objCntrl;
			m_chartHost = objCntrl;
			m_culture = m_chartHost.Culture;
			m_scaleInfo = m_chartHost.ScaleInfo;
			m_engine3D = m_scaleInfo.m_engine3D;
			m_wPaintBar = PaintBar.All;
			m_bDetecting = bDetecting;

			if( m_scaleInfo.m_bUseXData ) {
				m_flags |= PaintMarkFlags.UseXData;
			}

			// Pane state slots are allocated only when the chart has panes to serialize; otherwise
			// both stay null.
			m_panes = m_chart.ShouldSerializePanes() ? m_chart.Panes : null;
			if( m_panes != null ) {
				m_paneStates = new PaneState[m_panes.Count];
			}

			m_nDepth = m_scaleInfo.m_nDepth;
			m_nSideBySide = m_scaleInfo.m_nSideBySide;
			m_highlightManager = objCntrl.Highlight;
			m_highlightState = HighlightState.Normal;

			// Hit detection never paints highlights, so the resolver is not queried in that mode.
			if( bDetecting ) {
				m_modeHighlight = HighlightModes.None;
			}
			else {
				m_modeHighlight = m_highlightManager.Mode;
				if( ( m_modeHighlight & HighlightModes.On ) != 0 ) {
					IHighlightResolver hr = m_highlightManager.Resolver;
					// One SeriesPointInfo is shared by all three resolver queries, and the
					// highlighted series is read from it after the series query.
					m_seriesPointInfo = new SeriesPointInfo();

					if( hr.CanHighlight(HighlightType.Series, m_seriesPointInfo) != Highlightable.No ) {
						m_flags |= PaintMarkFlags.HighlightSeries;
						m_highlightedSeries = m_seriesPointInfo.Series;
					}

					if( hr.CanHighlight(HighlightType.Point, m_seriesPointInfo) != Highlightable.No ) {
						m_flags |= PaintMarkFlags.HighlightPoint;
					}

					if( hr.CanHighlight(HighlightType.SeriesPoint, m_seriesPointInfo) != Highlightable.No ) {
						m_flags |= PaintMarkFlags.HighlightMarker;
					}
				}
				else {
					m_modeHighlight = HighlightModes.None;
				}
			}

			// Once this counter is above one the constructor stops here, skipping the attribute,
			// gallery and 3D setup below.
			m_nValidated++;
			if( m_nValidated > 1 ) {
				return;
			}

			Attributes3D attr3D;
			Boolean bMulti;

			// A single clone serves as default, series and current attributes, so the changes
			// below apply to all three.
			Attributes attrThis = this.m_chartHost.GlobalAttributes.GetClone();
			m_defaultAttributes = attrThis;
			m_seriesAttributes = attrThis;
			m_attributesThis = attrThis;
			m_attributesThis.markerSize = (short)m_scaleInfo.LogicalToPhysical(
				m_attributesThis.markerSize);
			m_attributesThis.pointLabels.textColor = this.ResolveColor(
				ElementColor.PointLabels, attrThis.pointLabels.textColor);

			m_nDepthVal = m_chart.View3D.Depth;
			m_rotatedView = m_chart.View3D.Rotated;
			m_dwTypeExVal = m_chart.ExtraStyle;
			m_globalMultiMask = m_chartHost.GlobalAttributes.multiMask;
			m_dwMultiMask = m_globalMultiMask;

			// Gallery properties decide which flags survive: horizontal and 3D are cleared when
			// the gallery does not support them.
			ApplyGalleryProp( attrThis.typeProp );
			if( (m_dwTypeProp & GalleryProp.Horz) == 0 ) {
				attrThis.flags &= ~AttributesFlags.Horizontal;
			}

			if( (m_dwTypeProp & GalleryProp.No3D) != 0 ) {
				attrThis.flags &= ~AttributesFlags.Show3D;
			}

			attr3D = m_chart.View3D;
			// A gallery that cannot show a rotated 3D view gets a fresh enabled 3D attribute set
			// and engine, and is treated as not rotated.
			if( (m_dwTypeProp & GalleryProp.No3DView) != 0 && m_rotatedView ) {
				attr3D = new Attributes3D(null);
				attr3D.Enabled = true;
				m_engine3D = new Chart3DRenderer(attr3D);
				m_rotatedView = false;
			}

			bMulti = IsMulti(MultiFlag.Gallery);

			// Clustering is cleared for flat axis galleries or galleries that forbid it; it is
			// forced only when the gallery needs it and nothing is stacked.
			if( ( !IsFlag(AttributesFlags.Show3D) && (m_dwTypeProp & GalleryProp.Axis) != 0 )
				|| (m_dwTypeProp & GalleryProp.NoCluster) != 0 ) {
				attrThis.flags &= ~AttributesFlags.Cluster;
			}
			else if( (m_dwTypeProp & GalleryProp.MustCluster) != 0
				&& ( !bMulti || (m_dwTypeProp & GalleryProp.Axis) == 0 )
				&& attrThis.stacked == Stacked.No
				&& !m_scaleInfo.m_multiStacked ) {
				attrThis.flags |= AttributesFlags.Cluster;
			}

			// Stacking, forced horizontal layout and contour setup apply only when the gallery is
			// not multi.
			if( !bMulti ) {
				if( (m_dwTypeProp & GalleryProp.Stacked) == 0 ) {
					attrThis.stacked = Stacked.No;
				}

				if( (m_dwTypeProp & GalleryProp.AlwaysHorz) != 0 ) {
					attrThis.flags |= AttributesFlags.Horizontal;
				}

				// Contour is drawn as a top-down view: angle X 90, angle Y 0, no perspective,
				// rotated, with 3D and cluster forced on.
				if( attrThis.gallery == Gallery.Contour ) {
					attr3D = new Attributes3D(null);
					attr3D.Enabled = true;
					attr3D.AngleX = 90;
					attr3D.AngleY = 0;
					attr3D.Perspective = 0;
					attr3D.Rotated = m_rotatedView = true;
					m_engine3D = new Chart3DRenderer(attr3D);
					attrThis.flags |= AttributesFlags.Show3D | AttributesFlags.Cluster;

					// Depth is taken from the control's width and height, and a zero height leaves
					// the earlier view depth in place so nothing divides by zero.
					if( m_scaleInfo.m_rcControl.Height != 0 ) {
						m_nDepthVal = PaintUtils.MultiplyDivide(100, m_scaleInfo.m_rcControl.Width, m_scaleInfo.m_rcControl.Height);
					}

					m_contourView = true;
				}
			}

			// Without 3D a flat engine replaces any engine chosen above, contour or rotated ones
			// included.
			if( (attrThis.flags & AttributesFlags.Show3D) == 0 ) {
				m_rotatedView = false;
				m_engine3D = Chart3DRenderer.CreateFlat();
			}

			// Detecting uses a shadowless copy of the view, no per-series color and monochrome
			// style.
			if( bDetecting ) {
				if( m_engine3D.Shadow != Shadow.None ) {
					Attributes3D attrNoShadow = attr3D.CloneView();
					attrNoShadow.Shadow = Shadow.None;
					attrNoShadow.Enabled = attr3D.Enabled;
					m_engine3D = new Chart3DRenderer(attrNoShadow);
				}

				m_dwMultiMask &= ~MultiFlag.Color;
				m_dwTypeExVal |= ChartStyles.Monochrome;
			}

			if( bUnique ) {
				this.ResizeEngineView();
			}

			m_axesStyle = objCntrl.AxesStyle;
			m_axisX = attrThis.axisX;
			m_axisY = attrThis.axisY;
			m_uniformSpacing = (m_axisX.Flags & AxisFlags.NonLinear) == 0;
			m_hasAxisAttributes = (m_axisX.Flags & AxisFlags.PointAttr) != 0;
		}

		/// <summary>
		/// Returns true only when there is data to paint. The message text is looked up only when
		/// bUnique is set, and is formatted with the culture when a token comes back. License
		/// errors come first, then serializing or no series or points, then an invalid gallery.
		/// </summary>
		Boolean TryGetDisplayMessage(Boolean bUnique, out string sMsg) {
			sMsg = null;

			if( this.m_chart.HasLicenseError ) {
				if( bUnique ) {
					String sToken;
					String sKey = this.m_chart.ValidateLicense(out sToken);
					sMsg = this.m_chartHost.GetStringFromTable(sKey);
					if( sToken != null ) {
						sMsg = string.Format(this.m_culture, sMsg, sToken);
					}
				}

				return false;
			}

			if( this.m_chart.IsSerializing || this.m_scaleInfo.m_seriesCount == 0 || this.m_scaleInfo.m_pointCount == 0 ) {
				if( bUnique ) {
					sMsg = this.m_chartHost.GetStringFromTable("NoData");
				}

				return false;
			}

			if( ( this.m_scaleInfo.m_flags & ScaleFlags.InvalidGallery ) != 0 ) {
				if( bUnique ) {
					sMsg = this.m_chartHost.GetStringFromTable("GalleryInconsistency");
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// Runs the same checks without loading any message text and returns their result.
		/// </summary>
		Boolean HasDisplayMessage() {
			string tmp;
			return this.TryGetDisplayMessage(false, out tmp);
		}

		/// <summary>
		/// Returns early when the chart rectangle has no width or height, after any adornment, so
		/// no pre-paint or post-paint event fires in that case. BeginMarkPaint is called only when
		/// data exists, and its resources are released only if it ran.
		/// </summary>
		internal void PaintFrame(IFrame frame, ref Rectangle rcMarkTip, out int nBarPos) {
			nBarPos = 0;

			string sMsg;
			Boolean bAllData = this.TryGetDisplayMessage(true, out sMsg);

			if( (this.m_wPaintBar & PaintBar.Adornment) != 0 ) {
				this.PaintAdornment(this.m_wPaintBar, frame.Background, bAllData, frame.Origin);
			}

			if( this.m_scaleInfo.m_rcChart.right <= this.m_scaleInfo.m_rcChart.left ){ return; }
			if( this.m_scaleInfo.m_rcChart.bottom <= this.m_scaleInfo.m_rcChart.top ){ return; }

			this.m_chartHost.PrepareGraphics(this.m_gx);

			AxisPaint axisPaint = AxisPaint.None;
			Boolean bMulti = !((this.m_scaleInfo.m_dwTypeProp & GalleryProp.Axis) == 0L);
			Boolean bUse3D = IsFlag(AttributesFlags.Show3D);
			Boolean bCenter = false;
			// bStarted remembers whether BeginMarkPaint ran, so ReleaseResources is paired with
			// it.
			Boolean bStarted = bAllData ? this.BeginMarkPaint(bMulti) : false;

			string sLicenseMsg = ((ILicense)this.m_chart.License).Message;
			CustomPaintEventArgs args = new CustomPaintEventArgs(this.m_gx.Graphics, this.m_scaleInfo.m_rcControl.Width, this.m_scaleInfo.m_rcControl.Height);
			this.m_chart.OnPrePaint(args);

			// A pre-paint handler that sets Handled skips the series and message drawing, but
			// post-paint, license text and watermark still run.
			if( !args.Handled ) {
				if( bAllData ) {
					this.m_chart.RefreshDesignState();
					axisPaint = this.GetAxisPaintFlags(bUse3D, bMulti);
					bCenter = true;

					if( bMulti ) {
						this.PaintSeries();
						// nBarPos is the mark count plus the scroll position.
						nBarPos = this.m_scaleInfo.m_nNumMark + this.m_scaleInfo.m_nScrollPos;
					}
					else {
						this.DrawSeriesLabels();
					}
				}
				else if( this.m_chart.CanPaintWith(this.m_gx) ) {
					this.DrawCenteredText(this.m_chart.Font, sMsg);
					// Clearing the license message after a status message has been drawn keeps the
					// bottom license strip from being drawn as well.
					sLicenseMsg = null;
				}
			}

			if( bCenter ) {
				this.PaintAxesLayers(bUse3D, bMulti, axisPaint);
			}

			if( bStarted ) {
				this.ReleaseResources();
			}

			this.m_chart.OnPostPaint(args);

			// Draws the license message in a strip one font height tall along the bottom of the
			// control, centered; the current object is cleared while drawing and then restored.
			if( sLicenseMsg != null && !this.m_chart.License.ValidateComponent(true, this.m_chart) ) {
				Font font = ((IAmbientDisplay)this.m_chartHost).AmbientFont;
				Brush brush = new SolidBrush(((IAmbientDisplay)this.m_chartHost).GetElementColor(ElementColor.Text));
				Rectangle rc = (Rectangle)this.m_scaleInfo.m_rcControl;
				int nHeight = font.Height;

				rc.Y = rc.Bottom - nHeight;
				rc.Height = nHeight;

				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
			
				object preObject = m_gx.CurrentObject;
				m_gx.CurrentObject = null;

				m_gx.DrawString(sLicenseMsg, font, brush, rc, sf);

				m_gx.CurrentObject = preObject;

				brush.Dispose();
			}

			if( (this.m_chart.License.GetRuntimeFlags() & LicenseFlags.Watermark) != 0 ) {
				DrawWatermark(this.m_gx, this.m_chart, 0f);
			}
		}

		/// <summary>
		/// Draws titles and the PaintBefore extension call in every case. Axes, grid and adornments
		/// are drawn only for multi galleries without the only-chart style. Contour panes draw just
		/// the Before layer. The returned flags tell PaintAxesLayers which After parts remain.
		/// </summary>
		AxisPaint GetAxisPaintFlags(Boolean bUse3D, Boolean bMulti) {
			Rectangle[] margins = this.m_scaleInfo.GetMarginsArray();
			AxisPaint axisPaint;

			if( !bMulti || IsStyle(ChartStyles.OnlyChart) ) {
				axisPaint = AxisPaint.None;
			}
			else {
				this.m_chart.Panes.PaintAdornments(this, this.m_chart.PlotAreaBackground, !m_contourView);
				this.m_chart.AxesX.UpdateAxes(this);

				PaneCollection panes = this.m_chart.Panes;
				AxisPaint paneFlags = m_contourView ? AxisPaint.Before :
					AxisPaint.Axis | AxisPaint.Grid | AxisPaint.Labels
					| AxisPaint.Title | AxisPaint.CustomGrid | AxisPaint.Before;
				axisPaint = panes.PaintAxes(this, margins, paneFlags);

				axisPaint |= this.m_chart.AxesX.PaintAxes(this, margins, 
					AxisPaint.Axis | AxisPaint.Grid | AxisPaint.Labels
					| AxisPaint.Title | AxisPaint.CustomGrid | AxisPaint.Before);

				if( bUse3D && IsFlag(AttributesFlags.Cluster) ) {
					this.DrawLabels3D();
				}

				this.DrawAxisGridLines(bUse3D, true);
			}

			if( this.m_chart.ShouldSerializeTitles() ) {
				this.m_chart.Titles.PaintTitles(this, margins);
			}

			if( this.m_chart.ShouldSerializeExtensions() ) {
				ExtensionCollection extensions = this.m_chart.Extensions;
				extensions.InvokeTypeMethod(ExtensionIds.Paint, IPaintXMethod.PaintBefore,
					new object[] { m_gx, (Rectangle)m_scaleInfo.m_rcControl, m_scaleInfo.IsPrinting, m_scaleInfo.m_nLogX, m_scaleInfo.m_nLogY });
			}

			return axisPaint;
		}

		/// <summary>
		/// Draws the parts that sit above the series: the front grid pass, the After axis layer
		/// when flagged, marker lines, then the PaintAfter extension call.
		/// </summary>
		void PaintAxesLayers(Boolean bUse3D, Boolean bMulti, AxisPaint axisAfter) {
			if( bMulti ) {
				this.DrawAxisGridLines(bUse3D, false);

				if( (axisAfter & AxisPaint.After) != 0 ) {
					Rectangle[] margins = this.m_scaleInfo.GetMarginsArray();
					this.m_chart.AxesX.PaintAxes(this, margins, axisAfter);
					this.m_chart.Panes.PaintAxes(this, margins, m_contourView ? AxisPaint.None : axisAfter);
				}

				this.DrawMarkerLines();
			}

			if( this.m_chart.ShouldSerializeExtensions() ) {
				ExtensionCollection extensions = this.m_chart.Extensions;
				extensions.InvokeTypeMethod(ExtensionIds.Paint, IPaintXMethod.PaintAfter,
					new object[] { m_gx, (Rectangle)m_scaleInfo.m_rcControl, m_scaleInfo.IsPrinting, m_scaleInfo.m_nLogX, m_scaleInfo.m_nLogY });
			}
		}

		/// <summary>
		/// An empty color means none was set, so the host's ambient color for that element is used
		/// instead.
		/// </summary>
		internal Color ResolveColor(ElementColor indLbl, Color cLbl) {
			if( cLbl.IsEmpty ){
				return ((IAmbientDisplay)this.m_chartHost).GetElementColor(indLbl);
			}

			return cLbl;
		}

		/// <summary>
		/// Only 3D views are resized. The engine depth runs from minus the wall width to the
		/// maximum Z plus the wall width. The chart rectangle grows by the wall width at the bottom
		/// when there is a floor, and on the right or left depending on the sign of the 3D X
		/// direction. For example, a wall of 5 and a right edge at 300 with a non-negative sign
		/// give 305.
		/// </summary>
		public void ResizeEngineView() {
			if( !IsFlag( AttributesFlags.Show3D) ){ return; }
			int w = m_scaleInfo.LogicalToPhysical( m_scaleInfo.m_wallWidth );
			
			m_engine3D.Resize(ref m_scaleInfo.m_rcControl, -w, m_scaleInfo.m_zMax + w, 1);

			// A copy of the chart rectangle is widened, so the stored rectangle keeps its original
			// bounds.
			RECT rcChart = m_scaleInfo.m_rcChart;

			if( m_scaleInfo.HasFloor ){
				rcChart.bottom += w;
			}

			if( m_scaleInfo.m_x3DSig >= 0 ){
				rcChart.right += w;
			}
			else {
				rcChart.left -= w;
			}

			m_engine3D.SelectView(ref m_scaleInfo.m_rcControl, ref rcChart, -w, m_scaleInfo.m_zMax + w);
		}
	}
}
