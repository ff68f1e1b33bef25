/*
 * Lays out a chart before painting. It turns pending repaint flags into plot margins, a plot
 * rectangle, the pixel spacing of marks, 3D depth offsets and the drawing order of series and
 * points. Refresh commits data, applies personalization and rescales the data. Paint then runs
 * Recalculate whenever the Data flag is pending. Recalculate snapshots chart settings, groups
 * series into depth rows and side-by-side slots, sizes marks, shrinks the plot for 3D depth, lays
 * out axes and panes, then sets pixel bounds and direction. Steps share state through inherited
 * fields and m_pendingUpdates, and each step clears the bits it has handled.
 */
using DravoTec.WinForms.Internal;
using System;
using System.Drawing;

namespace DravoTec.WinForms
{
	internal sealed class ChartScaleInfo : ScaleInfoBase
	{
		/// <summary>
		/// Groups the four margin bits, so one test shows whether any side needs recomputing and
		/// one mask clears them all.
		/// </summary>
		private const RepaintFlags AllMargins = RepaintFlags.MarginLeft | RepaintFlags.MarginTop | RepaintFlags.MarginRight | RepaintFlags.MarginBottom;

		private Chart m_chart;
		/// <summary>
		/// Margins in logical units. CalculateChartRect converts them with LogicalToPhysical to
		/// inset m_rcChart from m_rcControl, and CalculateMargins rewrites only the sides whose bit
		/// is pending.
		/// </summary>
		private RECT m_plotMargins;

		public override bool IsDataDrivenX
		{
			get
			{
				// True only when X values exist, the ForceDataDriven style bit is clear and the
				// gallery has the XY property.
				if (m_data.X.HasData && ((m_chart.ExtraStyle & ChartStyles.ForceDataDriven) == 0) &&
					((m_chart.AllSeries.TypeProp & GalleryProp.XY) != 0))
					return true;
				else
					return false;
			}
		}

		internal ChartScaleInfo(Chart chart)
		{
			m_chart = chart;
			m_nLogX = m_nLogY = 0;
			m_nScrollPos = m_xyDist = m_zMax = 0;
			m_nRemainder = 0;

			// A new instance starts with every margin, the data and the scale pending, so the
			// first Paint performs a full layout.
			m_pendingUpdates = AllMargins | RepaintFlags.Data | RepaintFlags.Scale;

			m_engine3D = new Chart3DRenderer(m_chart.View3D);

			if (ScaleInfoBase.a == 0)
				PaintUtils.GetScreenDpi(out ScaleInfoBase.a, out ScaleInfoBase.b);
		}

		public override void GetSeriesRange(int series, out int first, out int last)
		{
			m_chart.GetSeriesRange(series, out first, out last);
		}

		public override Rectangle[] GetMarginsArray()
		{
			int nagHeight = m_chart.NagMessageHeight;
			return PaintUtils.CreateFrameRects(ref m_rcControl, ref m_rcChart, nagHeight);
		}

		/// <summary>
		/// Does layout work only, and only when the Data flag is pending.
		/// </summary>
		internal void Paint(IGraphicsEx gx, bool printing, ref Rectangle bounds, int paintFlags)
		{
			if ((m_pendingUpdates & RepaintFlags.Data) != 0)
				Recalculate(gx, ref bounds, printing);

			if ((m_pendingUpdates & RepaintFlags.Data) != 0)
				Recalculate(gx, ref bounds, printing);
		}

		/// <summary>
		/// Every exit returns false. Clearing the Data flag first means a repeated Paint does not
		/// redo this work until the flag is set again.
		/// </summary>
		private bool Recalculate(IGraphicsEx gx, ref Rectangle bounds, bool printing)
		{
			// data changed
			m_pendingUpdates &= ~RepaintFlags.Data;

			// Chart-wide settings are cached in fields so every later step, and the base class,
			// reads the same values during this pass.
			GlobalAttributes all = m_chart.AllSeries;
			m_dwTypeProp = all.TypeProp;
			m_attributesFlags = all.Attributes.flags;
			m_bUseXData = UseXData;
			m_chartAllowChanges = m_chart.AllowChanges;
			m_wallWidth = m_chart.View3D.BoxThickness;
			m_seriesCount = m_data.Series;
			m_pointCount = m_data.Points;

			// Attributes are refreshed first so the Show3D and Cluster flags are current.
			// InvalidGallery is cleared here, and CalculateSeriesLayout may set it again.
			UpdateAttributes();
			PrepareRecalc();
			UpdateSeriesOrder();
			m_flags &= ~ScaleFlags.InvalidGallery;
			// A paint extension may replace bounds with the frame's inside rectangle, so this must
			// run before m_rcControl is built from bounds.
			PaintRecalcExtensions(gx, ref bounds, printing);

			PaneCollection panes = null;
			// Per-pane data exists only for axis galleries with panes set to serialize; the array
			// has one slot per pane, indexed by pane index.
			if (((m_dwTypeProp & GalleryProp.Axis) != 0) && m_chart.ShouldSerializePanes())
				panes = m_chart.Panes;
			if (panes == null)
				m_paneInfo = null;
			else
				m_paneInfo = new PaneScaleInfo[panes.Count];

			// Normally runs once. It repeats only when the gallery extension's ScaleResize returns
			// true, and then the layout is redone with the possibly changed bounds.
			while (true)
			{
				if (printing)
					m_flags |= ScaleFlags.Print;
				else
					m_flags &= ~ScaleFlags.Print;

				m_rcControl = new RECT(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);
				bool disposeGx = false;
				m_nNumMark = m_pointCount;
				m_visibleSeriesCount = m_seriesCount;
				// A fresh painter supplies view state for this pass, and each exit path calls
				// ReleaseResources on it.
				SeriesMarkPainter view = new SeriesMarkPainter(m_chart, false, false);
				view.m_gx = gx;
				view.BeginMarkPaint(false);
				m_rotatedView = view.m_rotatedView;
				// Signs come first because CalculateMargins reads m_x3DSig to pick the side that
				// gets the wall width. Series layout then sets m_bHorizontal, m_nDepth and
				// m_nSideBySide for the mark math below.
				CalculateViewSigns(view);
				CalculateChartRect(view);
				CalculateSeriesLayout(view);

				// Without Y data, or for a gallery without axes, both axes are rescaled and the
				// pass ends early. Example: a chart width of 600 with 12 points gives 600 / 12 =
				// 50 before Identity.
				if (!m_data.Y.HasData || ((m_dwTypeProp & GalleryProp.Axis) == 0))
				{
					m_chart.AxisX.UpdateScaleRange(this);
					m_chart.AxisX.Recalculate(this, 0, true);
					m_chart.AxisY.UpdateScaleRange(this);
					m_chart.AxisY.Recalculate(this, 0, true);
					if (m_pointCount != 0)
						m_xyDist = PaintUtils.Identity(m_rcChart.Width / m_pointCount);
					m_engine3D.Resize(ref m_rcControl, 0, PaintUtils.MultiplyDivide(m_rcChart.Width, view.m_nDepthVal, 100), m_nDepth);
					view.ReleaseResources();
					return false;
				}

				if ((m_dwTypeProp & GalleryProp.OneSeries) != 0)
				{
					m_visibleSeriesCount = 1;
					m_lastSeries = m_lastSeries;
				}

				// depthRatio is the view depth percent as a fraction, divided further when there
				// is one depth row. Example: depth 20, two side-by-side slots and volume 49 give
				// 0.2 / (2 × 100 / 50) = 0.05. The unrotated offset is then 0.05 × 0.35355 ≈ 0.018
				// mark widths.
				double depthOffset = 0.0;
				double depthRatio = 1.0;
				if (view.IsFlag(AttributesFlags.Show3D))
				{
					depthRatio = view.m_nDepthVal / 100.0;
					if (m_nDepth == 1)
						depthRatio /= m_nSideBySide * (100.0 / (all.Attributes.volume + 1));
					if (!view.m_rotatedView)
						depthOffset = depthRatio * (0.35355 * m_nDepth);
				}

				int width = m_rcChart.Width;
				int height = m_rcChart.Height;
				// For horizontal charts width and height are swapped, so the mark math below
				// always runs along the X axis.
				if (m_bHorizontal)
					PaintUtils.SwapInts(ref width, ref height);

				bool autoScroll = m_chart.AxisX.AutoScroll;
				// Sets the number of marks across the width. With min/max scrolling it is the
				// scroll span. With autoscroll it is width over pixels per unit: 600 px at 20 px
				// per unit and no depth gives 30, clamped to between 1 and the point count.
				// Otherwise it stays the point count.
				if (m_chart.AxisX.CalculateScrollFromMinMax && !m_bUseXData)
				{
					double scrollMin, scrollMax;
					m_chart.AxisX.GetScrollView(out scrollMin, out scrollMax);
					m_nNumMark = Math.Abs((int)(scrollMax - scrollMin));
				}
				else if (autoScroll && !m_bUseXData)
				{
					double pixelsPerUnit = LogicalToPhysical(m_chart.AxisX.PixelsPerUnit);
					m_nNumMark = (int)(width / pixelsPerUnit - depthOffset);
					m_nNumMark = Math.Max(m_nNumMark, 1);
					m_nNumMark = Math.Min(m_nNumMark, m_pointCount);
				}

				// With X data a mark is a fixed 40 logical units; otherwise it is width over marks
				// plus depth, so 600 / (30 + 0) = 20.
				int markWidth;
				if (m_bUseXData)
					markWidth = LogicalToPhysical(40);
				else
					markWidth = (int)(width / (m_nNumMark + depthOffset));
				int zOffset = (int)(markWidth * depthOffset);
				// Caps the depth offset at 90% of height. Example: width 1000, 2 marks,
				// depthOffset 2 and height 100 give markWidth 250 and zOffset 500. That exceeds
				// 90, so totalWidth = 90 × 4 / 2 = 180, markWidth = 45 and zOffset = 90.
				int maxOffset = 9 * height / 10;
				if ((zOffset != 0) && (zOffset > maxOffset))
				{
					int totalWidth = (int)(maxOffset * (m_nNumMark + depthOffset) / depthOffset);
					markWidth = (int)(totalWidth / (m_nNumMark + depthOffset));
					zOffset = (int)(markWidth * depthOffset);
				}
				// The plot loses zOffset at the top and right for the 3D faces, and the working
				// width and height shrink by the same amount.
				m_rcChart.top += zOffset;
				m_rcChart.right -= zOffset;
				m_zDesp = zOffset;
				height -= zOffset;
				width -= zOffset;
				CalculateWalls(view, depthRatio, markWidth);

				// A graphics object made here is disposed at the end of the pass; one passed in by
				// the caller is not.
				if (gx == null)
				{
					disposeGx = true;
					gx = PaintUtils.CreateGraphicsEx(m_chart);
					view.m_gx = gx;
				}
				view.ResizeEngineView();
				m_chart.AxesX.LayoutAxes(this, gx, width - 1, height - 1);
				m_chart.Panes.ArrangePanes(this, gx, width - 1, height - 1);

				// With autoscroll the mark count is recomputed from the axis value range after
				// layout, replacing the earlier estimate.
				if (!m_bUseXData && autoScroll)
				{
					double axisMin, axisMax;
					m_chart.AxisX.GetValueRange(out axisMin, out axisMax, true);
					m_nNumMark = Math.Abs((int)(axisMax - axisMin));
				}

				// Pixels per mark and leftover pixels: width 610 with 30 marks gives 20 and a
				// remainder of 10. A zero mark count leaves both unchanged.
				if (m_nNumMark != 0)
				{
					m_xyDist = PaintUtils.Identity(width / m_nNumMark);
					m_nRemainder = (short)(width % m_nNumMark);
				}
				// CalculateSpacing may trim m_rcChart, so it must run before CalculatePixelBounds
				// reads the rectangle.
				CalculateSpacing(view, width);
				CalculatePixelBounds();

				if ((height > 0) && (width > 0))
				{
					CalculateDirection(view, m_firstSeries, m_lastSeries);
					// When the gallery extension reports a resize, the painter is released and the
					// whole layout restarts.
					if ((all.GalleryTypeEx != null) && all.GalleryTypeEx.ScaleResize(all.GalleryIndex, gx, ref bounds, printing))
					{
						view.ReleaseResources();
						continue;
					}
				}

				if (disposeGx)
					((IDisposable)gx).Dispose();
				view.ReleaseResources();
				return false;
			}
		}

		internal void Refresh()
		{
			// Data is committed first so the counts are current, then personalization is loaded,
			// then the scale is recalculated if ReloadData is pending.
			CommitData();
			AutoLoadPersonalize();
			RecalculateScaleIfNeeded();
		}

		/// <summary>
		/// Finds the first and last visible series and the number of depth rows and side-by-side
		/// slots, per pane when panes exist. It also checks series grouping while ValidateGallery
		/// is pending.
		/// </summary>
		private void CalculateSeriesLayout(SeriesMarkPainter view)
		{
			GlobalAttributes all = m_chart.AllSeries;
			m_multiStacked = view.IsMulti(MultiFlag.Stacked);
			m_bHorizontal = all.ComputeHorizontal();
			int firstSeries = 0;
			int lastSeries = m_seriesCount - 1;
			bool valid = true;

			// A series-by-series walk is needed for stacking, mixed galleries, hidden series or
			// panes; otherwise the uniform branch below derives everything from counts.
			if (m_multiStacked || view.IsMulti(MultiFlag.Gallery | MultiFlag.Visible) || (m_paneInfo != null))
			{
				int depth = 0;
				int sideBySide = 0;
				Gallery prevGallery = default(Gallery);
				bool multiStacked;
				if (m_multiStacked)
					multiStacked = true;
				else if (view.IsMulti(MultiFlag.Gallery))
					multiStacked = (view.m_attributesThis.stacked != Stacked.No);
				else
					multiStacked = false;
				m_multiStacked = multiStacked;
				firstSeries = -1;

				int index = 0;
				// index advances by RequiredSeries, so a gallery that consumes several series
				// counts as one group.
				while (index < m_seriesCount)
				{
					SeriesAttributes attr = m_chart.GetSeriesAttributes(index);
					Gallery gallery = attr.Gallery;
					GalleryProp props = attr.TypeProp;
					int requiredSeries = attr.RequiredSeries;

					if ((m_pendingUpdates & RepaintFlags.ValidateGallery) != 0)
					{
						// A group must fit within the series count, and every member must share
						// its gallery. Example: 5 series, group size 2, index 4 gives end 6 > 5,
						// which is invalid.
						int end = index + requiredSeries;
						if (end > m_seriesCount)
						{
							valid = false;
							break;
						}
						for (int k = index + 1; k < end; k++)
						{
							if (m_chart.GetSeriesAttributes(k).Gallery != gallery)
							{
								valid = false;
								break;
							}
						}
					}

					if (attr.Visible)
					{
						if (firstSeries == -1)
							firstSeries = index;
						lastSeries = index + requiredSeries - 1;

						// A stacked series on the same gallery as the previous one shares its
						// slot. Any other visible series adds a depth row when clustered, or a
						// side-by-side slot when the style or gallery asks for one.
						bool stacked = m_chart.GetSeriesAttributes(index).Stacked && ((props & GalleryProp.Stacked) != 0);
						if (!stacked || (gallery != prevGallery))
						{
							if (view.IsFlag(AttributesFlags.Cluster))
								depth++;
							if (view.IsStyle(ChartStyles.SideBySide) ||
								(!view.IsFlag(AttributesFlags.Cluster) && ((props & GalleryProp.SideBySide) != 0)))
								sideBySide++;
						}
						prevGallery = gallery;

						// With panes, the slots are credited to the pane of the series' Y axis and
						// the counters reset, so each pane sums only its own series.
						if (m_paneInfo != null)
						{
							AxisY axisY = m_chart.GetSeriesAttributes(index).AxisY;
							int paneIndex = axisY.Pane.Index;
							m_paneInfo[paneIndex].count++;
							m_paneInfo[paneIndex].depth += depth;
							m_paneInfo[paneIndex].sideBySide += sideBySide;
							m_paneInfo[paneIndex].bounds = axisY.Pane.GetInnerRectangle(this);
							depth = 0;
							sideBySide = 0;
						}
					}
					else
					{
						m_visibleSeriesCount -= requiredSeries;
					}
					index += requiredSeries;
				}

				// Clamps lastSeries when the final group reached past the series count.
				lastSeries = Math.Min(lastSeries, m_seriesCount - 1);
				if (m_paneInfo != null)
				{
					// Global depth and side-by-side counts are the maximum over panes, and each
					// has a floor of 1.
					m_nSideBySide = 1;
					m_nDepth = 1;
					for (int paneIndex = 0; paneIndex < m_paneInfo.Length; paneIndex++)
					{
						m_paneInfo[paneIndex].depth = Math.Max(m_paneInfo[paneIndex].depth, 1);
						m_nDepth = Math.Max(m_nDepth, m_paneInfo[paneIndex].depth);
						m_nSideBySide = Math.Max(m_nSideBySide, m_paneInfo[paneIndex].sideBySide);
					}
				}
				else
				{
					m_nDepth = Math.Max(depth, 1);
					m_nSideBySide = Math.Max(sideBySide, 1);
				}
			}
			else
			{
				// Groups are the ceiling of series over group size. Example: 7 series in groups of
				// 2 gives 4 groups, and validation fails because 7 % 2 ≠ 0.
				int requiredSeries = all.RequiredSeries;
				if ((m_pendingUpdates & RepaintFlags.ValidateGallery) != 0)
				{
					int count = m_seriesCount;
					if ((requiredSeries > count) || (count % requiredSeries != 0))
						valid = false;
				}
				requiredSeries = (m_seriesCount + requiredSeries - 1) / requiredSeries;
				if (view.IsFlag(AttributesFlags.Cluster) && (view.m_attributesThis.stacked == Stacked.No))
				{
					m_nDepth = requiredSeries;
					m_nSideBySide = 1;
				}
				else
				{
					m_nDepth = 1;
					if ((view.m_attributesThis.stacked == Stacked.No) && ((m_dwTypeProp & GalleryProp.SideBySide) != 0))
						m_nSideBySide = requiredSeries;
					else
						m_nSideBySide = 1;
				}
			}

			m_firstSeries = firstSeries;
			m_lastSeries = lastSeries;
			// With no points the method returns early, so ValidateGallery stays pending and
			// InvalidGallery is not set.
			if (m_pointCount == 0)
				return;

			if (valid)
			{
				m_pendingUpdates &= ~RepaintFlags.ValidateGallery;
				return;
			}
			view.ReleaseResources();
			m_flags |= ScaleFlags.InvalidGallery;
		}

		private void CalculateViewSigns(SeriesMarkPainter view)
		{
			// Example: a rotated 3D view with angle Y 200 gives m_zSig −1 and m_x3DSig 1.
			// Unrotated or 2D views always get 1 and −1. A rotated angle X above 180 clears the
			// Floor flag.
			if (view.IsFlag(AttributesFlags.Show3D))
			{
				int angleY = m_engine3D.AngleY;
				if (view.m_rotatedView && (angleY > 90) && (angleY < 270))
					m_zSig = -1;
				else
					m_zSig = 1;

				if (view.m_rotatedView && (angleY > 180))
					m_x3DSig = 1;
				else
					m_x3DSig = -1;
			}
			else
			{
				m_zSig = 1;
				m_x3DSig = -1;
			}

			int angleX = m_engine3D.AngleX;
			if (view.m_rotatedView && (angleX > 180))
				m_flags &= ~ScaleFlags.Floor;
			else
				m_flags |= ScaleFlags.Floor;
		}

		private void CalculateWalls(SeriesMarkPainter view, double depthRatio, int markWidth)
		{
			// In 2D there is no depth and the wall sits at the left edge. In 3D the total depth is
			// markWidth × depthRatio × rows, so 20 × 0.2 × 3 = 12. The Z wall is at the far side
			// when m_zSig is non-negative, and the X wall is on the right when m_x3DSig is
			// non-negative.
			if (!view.IsFlag(AttributesFlags.Show3D))
			{
				m_zMax = 0;
				m_xWall = PaintUtils.Identity(m_rcChart.left);
				m_zWall = 1;
				return;
			}

			m_zMax = PaintUtils.Identity((int)(markWidth * depthRatio * m_nDepth));
			if (m_zSig >= 0)
				m_zWall = PaintUtils.Identity(Math.Max(m_zMax, 1));
			else
				m_zWall = 0;

			if (m_x3DSig >= 0)
				m_xWall = PaintUtils.Identity(m_rcChart.right);
			else
				m_xWall = PaintUtils.Identity(m_rcChart.left);
		}

		private void CalculatePixelBounds()
		{
			// Horizontal charts run Y left to right and X bottom to top with an X sign of −1.
			// Vertical charts put minimum Y at the bottom with a Y sign of −1.
			if (m_bHorizontal)
			{
				m_ySign = 1;
				m_xSign = -1;
				m_minYPix = PaintUtils.Identity(m_rcChart.left);
				m_maxYPix = PaintUtils.Identity(m_rcChart.right);
				m_minXPix = PaintUtils.Identity(m_rcChart.bottom);
				m_maxXPix = PaintUtils.Identity(m_rcChart.top);
				return;
			}
			m_ySign = -1;
			m_xSign = 1;
			m_minYPix = PaintUtils.Identity(m_rcChart.bottom);
			m_maxYPix = PaintUtils.Identity(m_rcChart.top);
			m_minXPix = PaintUtils.Identity(m_rcChart.left);
			m_maxXPix = PaintUtils.Identity(m_rcChart.right);
		}

		private void CalculateSpacing(SeriesMarkPainter view, int width)
		{
			if (m_chart.RealTime.FastScroll)
				m_flags |= ScaleFlags.EvenSpacing;
			else
				m_flags &= ~ScaleFlags.EvenSpacing;

			// Even spacing applies only with FastScroll and at least one mark. Example: width 611
			// with 30 marks gives (611 − 1) / 30 = 20, so the far edge moves to 600 px from the
			// near edge. The remainder becomes 0.
			if (((m_flags & ScaleFlags.EvenSpacing) == 0) || (m_nNumMark == 0))
				return;

			m_xyDist = PaintUtils.Identity((width - 1) / m_nNumMark);
			m_chart.AxisX.RoundStep();
			if (m_bHorizontal)
			{
				if (m_chart.AxisX.Inverted)
					m_rcChart.top = m_rcChart.bottom - m_nNumMark * m_xyDist;
				else
					m_rcChart.bottom = m_rcChart.top + m_nNumMark * m_xyDist;
			}
			else
			{
				if (m_chart.AxisX.Inverted)
					m_rcChart.left = m_rcChart.right - m_nNumMark * m_xyDist;
				else
					m_rcChart.right = m_rcChart.left + m_nNumMark * m_xyDist;
			}
			m_nRemainder = 0;
		}

		internal IDataEx LoadData()
		{
			// Caches the raw and processed data interfaces. CommitData calls this before reading
			// m_data.
			IDualData dualData = m_chart;
			IDataEx rawData = dualData.RawData;
			m_dataRaw = rawData;
			m_data = dualData.Data;
			return rawData;
		}

		private void CalculateChartRect(SeriesMarkPainter view)
		{
			int angleY = m_engine3D.AngleY;
			// Margins are recomputed only when a margin bit is pending. The Print flag is cleared
			// around the call so CalculateMargins reuses the painter's graphics instead of
			// creating its own.
			if ((m_pendingUpdates & AllMargins) != 0)
			{
				if (view.IsFlag(AttributesFlags.Show3D))
				{
					m_zMax = 1;
					if (view.m_rotatedView && (angleY > 90) && (angleY < 270))
						m_zWall = 0;
					else
						m_zWall = 1;
				}
				else
				{
					m_zWall = 1;
					m_zMax = 0;
				}

				bool wasPrinting = IsPrinting;
				m_flags &= ~ScaleFlags.Print;
				CalculateMargins(view);
				if (wasPrinting)
					m_flags |= ScaleFlags.Print;
			}

			m_rcChart.left = m_rcControl.left + LogicalToPhysical(m_plotMargins.left);
			m_rcChart.top = m_rcControl.top + LogicalToPhysical(m_plotMargins.top);
			m_rcChart.right = m_rcControl.right - LogicalToPhysical(m_plotMargins.right);
			m_rcChart.bottom = m_rcControl.bottom - LogicalToPhysical(m_plotMargins.bottom);
		}

		private void PrepareRecalc()
		{
		}

		private bool CommitData()
		{
			bool changed = false;
			IDataEx data = LoadData();
			// A pending DataSource bit makes the data source settings update the chart, and that
			// counts as a change. Otherwise random data is filled if needed and pending edits are
			// committed. The counts are refreshed either way.
			if ((m_pendingUpdates & RepaintFlags.DataSource) != 0)
			{
				m_pendingUpdates &= ~RepaintFlags.DataSource;
				m_chart.DataSourceSettings.UpdateChart();
				changed = true;
			}
			else
			{
				data.RandomIfNeeded(RandomFlags.None);
				changed = data.CommitChanges();
			}
			m_seriesCount = m_data.Series;
			m_pointCount = m_data.Points;
			return changed;
		}

		internal bool AutoLoadPersonalize()
		{
			// Loads at most once per instance because of the AutoLoaded flag, and never in design
			// mode. PersLoading is set only while Load runs.
			if (!m_chart.Personalize.AutoLoad)
				return false;
			if ((m_flags & ScaleFlags.AutoLoaded) != 0)
				return false;
			if (m_chart.IsDesignMode)
				return false;

			m_chart.Personalize.SetAsDefault();
			m_flags |= ScaleFlags.AutoLoaded | ScaleFlags.PersLoading;
			m_chart.Personalize.Load();
			m_flags &= ~ScaleFlags.PersLoading;
			return true;
		}

		private bool PaintRecalcExtensions(IGraphicsEx gx, ref Rectangle bounds, bool printing)
		{
			if (!m_chart.ShouldSerializeExtensions())
				return false;

			// IgnoreInvalDraw is set only while the extension's PaintRecalc runs. If the extension
			// handles the call, bounds become the frame's inside rectangle. Always returns false.
			m_flags |= ScaleFlags.IgnoreInvalDraw;
			ExtensionCollection extensions = m_chart.Extensions;
			object[] args = new object[] { gx, bounds, printing };
			if (extensions.InvokeTypeMethod(ExtensionIds.Paint, IPaintXMethod.PaintRecalc, args))
			{
				Rectangle inside = m_chart.Frame.InsideRectangle;
				PaintUtils.CopyRectangle(out bounds, ref inside);
			}
			m_flags &= ~ScaleFlags.IgnoreInvalDraw;
			return false;
		}

		private bool RecalculateScaleIfNeeded()
		{
			// Rescales data only when ReloadData is pending, clearing the bit first.
			if ((m_pendingUpdates & RepaintFlags.ReloadData) != 0)
			{
				m_pendingUpdates &= ~RepaintFlags.ReloadData;
				(m_data as IDataEx).RecalculateScale();
				return true;
			}
			return false;
		}

		private void UpdateAttributes()
		{
			// Copies the 3D and cluster settings into the shared attribute flags and refreshes the
			// cached copy.
			if ((m_pendingUpdates & RepaintFlags.ReloadAttributes) != 0)
			{
				AttributesBase attributes = m_chart.AllSeries.Attributes;
				attributes.SetFlag(AttributesFlags.Show3D, m_chart.View3D.Enabled);
				attributes.SetFlag(AttributesFlags.Cluster, m_chart.View3D.Cluster);
				m_attributesFlags = attributes.flags;
				m_pendingUpdates &= ~RepaintFlags.ReloadAttributes;
			}
		}

		private void UpdateSeriesOrder()
		{
			int[] oldSeriesNumbers;
			int index;
			int oldNumber;

			if ((m_pendingUpdates & RepaintFlags.SeriesSwapped) != 0)
			{
				m_pendingUpdates &= ~RepaintFlags.SeriesSwapped;
				oldSeriesNumbers = new int[m_seriesCount];
				index = 0;
				bool unchanged = true;
				// Each series is renumbered to its position, and oldSeriesNumbers records the old numbers
				// so the data can be reordered to match. Example: old numbers 2,0,1 are renumbered
				// 0,1,2 and the data is reordered with [2,0,1].
				foreach (SeriesAttributes seriesAttributes in m_chart.Series)
				{
					oldNumber = seriesAttributes.Series;
					if (oldNumber != index)
					{
						unchanged = false;
						seriesAttributes.Series = index;
					}
					oldSeriesNumbers[index++] = oldNumber;
				}
				if (unchanged)
				{
					// The SeriesOrder bit records whether series order differs from the identity
					// order.
					m_chart.AllSeries.Attributes.multiMask &= ~MultiFlag.SeriesOrder;
				}
				else
				{
					m_chart.AllSeries.Attributes.multiMask |= MultiFlag.SeriesOrder;
					(m_data as IDataEx).ReorderSeries(oldSeriesNumbers);
				}
			}
		}

		private void CalculateMargins(SeriesMarkPainter view)
		{
			if (view == null)
				view = new SeriesMarkPainter(m_chart, false, false);

			IGraphicsEx gx = view.m_gx;
			bool disposeGx = false;
			if ((gx == null) || ((m_flags & ScaleFlags.Print) != 0))
			{
				gx = PaintUtils.CreateGraphicsEx(m_chart);
				disposeGx = true;
			}

			// extra collects the space needed by panes, axes, 3D walls, labels and titles. X is
			// left, Y is top, Width is right and Height is bottom.
			Rectangle extra = new Rectangle(0, 0, 0, 0);
			bool hasAxis = (m_chart.AllSeries.TypeProp & GalleryProp.Axis) != 0;
			if (hasAxis)
			{
				m_chart.Panes.MeasurePanes(this, gx, m_pendingUpdates, ref extra);
				m_chart.AxesX.LayoutAxes(this, gx, m_pendingUpdates, ref extra);
				if (view.IsFlag(AttributesFlags.Show3D))
				{
					int wall = LogicalToPhysical(m_wallWidth);
					int scrollWall = wall;
					// With the ScrollBars style, the wall on an autoscrolling axis side is at
					// least 8.
					if (IsStyle(ChartStyles.ScrollBars))
						scrollWall = Math.Max(wall, 8);

					if (m_x3DSig >= 0)
						extra.Width += m_chart.AxisY.AutoScroll ? scrollWall : wall;
					else
						extra.X += m_chart.AxisY.AutoScroll ? scrollWall : wall;

					if (HasFloor)
						extra.Height += m_chart.AxisX.AutoScroll ? scrollWall : wall;

					if (!view.m_rotatedView)
					{
						// Example: wall 10 adds (int)(10 × 0.35355) = 3 to the top and right.
						int depth = (int)(wall * 0.35355);
						extra.Y += depth;
						extra.Width += depth;
					}

					ILabelCollection labels = view.GetLabelCollection();
					if (labels != null)
					{
						bool physical;
						Size size = labels.GetTextExtent(gx, m_chart.AxisX.Font, false, out physical);
						if (!physical)
							size.Width = LogicalToPhysical(size.Width);
						extra.Width += size.Width;
					}
				}
			}

			if (m_chart.ShouldSerializeTitles())
				m_chart.Titles.DoPaint(gx, m_pendingUpdates, ref extra);

			RECT gaps = m_chart.Frame.Gaps;
			RECT defaults;
			if (hasAxis)
				defaults = new RECT(35, 30, 30, 30);
			else
				defaults = new RECT(30, 30, 30, 30);

			// Each pending side uses an explicit PlotAreaMargin when nonzero, else the frame gap
			// plus extra, else the default, and is never below extra. Example: left gap 10 plus
			// extra 25 gives 35, and a zero gap with an axis gives the default 35.
			if ((m_pendingUpdates & RepaintFlags.MarginLeft) != 0)
			{
				int left = m_chart.PlotAreaMargin.Left;
				if (left == 0)
				{
					left = gaps.left;
					if (left != 0)
						left += extra.X;
					else
						left = defaults.left;
				}
				m_plotMargins.left = Math.Max(left, extra.X);
			}

			if ((m_pendingUpdates & RepaintFlags.MarginTop) != 0)
			{
				int top = m_chart.PlotAreaMargin.Top;
				if (top == 0)
				{
					top = gaps.top;
					if (top != 0)
						top += extra.Y;
					else
						top = defaults.top;
				}
				m_plotMargins.top = Math.Max(top, extra.Y);
			}

			if ((m_pendingUpdates & RepaintFlags.MarginRight) != 0)
			{
				int right = m_chart.PlotAreaMargin.Right;
				if (right == 0)
				{
					right = gaps.right;
					if (right != 0)
						right += extra.Width;
					else
						right = defaults.right;
				}
				m_plotMargins.right = Math.Max(right, extra.Width);
			}

			if ((m_pendingUpdates & RepaintFlags.MarginBottom) != 0)
			{
				// The bottom extra includes the nag message height.
				extra.Height += m_chart.NagMessageHeight;
				int bottom = m_chart.PlotAreaMargin.Bottom;
				if (bottom == 0)
				{
					bottom = gaps.bottom;
					if (bottom != 0)
						bottom += extra.Height;
					else
						bottom = defaults.bottom;
				}
				m_plotMargins.bottom = Math.Max(bottom, extra.Height);
			}

			if (disposeGx)
				((IDisposable)gx).Dispose();

			// Clears all four margin bits, including sides that were not pending.
			m_pendingUpdates &= ~AllMargins;
		}

		internal void GetPlotAreaSize(ref Size topLeft, ref Size bottomRight)
		{
			// Returns logical margins, computing them with a fresh painter if any side is pending.
			if ((m_pendingUpdates & AllMargins) != 0)
				CalculateMargins(null);

			topLeft.Width = m_plotMargins.left;
			topLeft.Height = m_plotMargins.top;
			bottomRight.Width = m_plotMargins.right;
			bottomRight.Height = m_plotMargins.bottom;
		}

		private void CalculateDirection(SeriesMarkPainter view, int firstSeries, int lastSeries)
		{
			// Sets the drawing order. Unrotated views reverse series for several depth rows or for
			// flat unstacked charts. Rotated views ask the 3D engine which directions are visible.
			// An inverted X axis flips the point order. Example: 30 marks with a point sign of −1
			// gives first 29 and last 0.
			m_pointSign = m_seriesSign = 1;

			if (!view.m_rotatedView)
			{
				if ((m_nDepth > 1) ||
					(!view.IsFlag(AttributesFlags.Show3D) && (view.m_attributesThis.stacked == Stacked.No) && !m_multiStacked))
					m_seriesSign = -1;
			}
			else
			{
				Point3D point;
				if (m_bHorizontal)
				{
					if (m_engine3D.IsVisible(0, -100, 0, out point))
						m_pointSign = -1;
				}
				else
				{
					if (m_engine3D.IsVisible(-100, 0, 0, out point))
						m_pointSign = -1;
				}

				if (m_nDepth > 1)
				{
					if (!m_engine3D.IsVisible(0, 0, 100, out point))
						m_seriesSign = -1;
				}
				else if ((m_nDepth == 1) && (m_nSideBySide > 1))
				{
					m_seriesSign = m_pointSign;
				}
			}

			if (m_seriesSign >= 0)
			{
				m_firstSeries = firstSeries;
				m_lastSeries = lastSeries;
			}
			else
			{
				m_firstSeries = lastSeries;
				m_lastSeries = firstSeries;
			}

			if (m_chart.AxisX.Inverted)
				m_pointSign = (short)(-m_pointSign);

			if (m_pointSign >= 0)
			{
				m_firstPoint = 0;
				m_lastPoint = m_nNumMark - 1;
			}
			else
			{
				m_firstPoint = m_nNumMark - 1;
				m_lastPoint = 0;
			}
		}

		public override void ScrollDataTo(int position)
		{
			// Repeating the current position does nothing. With X data the stored position stays
			// 0. The data grid receives the absolute value, and the legend repaints when the X
			// axis appears in it.
			if (position == m_nScrollPos)
				return;

			m_nScrollPos = m_bUseXData ? 0 : position;
			if (position < 0)
				position = -position;

			if (m_chart.ShouldSerializeDataGrid() && m_chart.DataGrid.UseChartSize)
				m_chart.DataGrid.ScrollPosition = position;

			if (m_chart.ShouldSerializeLegendBox() && ((ILegendItemCollection)m_chart.AxisX).ShowInLegend)
				m_chart.LegendBox.Repaint();
		}
	}
}
