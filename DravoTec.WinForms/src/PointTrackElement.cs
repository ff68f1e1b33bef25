/*
 * Represents one chart series or data point as an interactive object. It reports hit-test data,
 * fills and handles the context menu, lets the user drag the point to edit its values, and
 * supplies a highlight resolver. Attribute reads go through up to three attribute objects gathered
 * in the constructor, most specific first, and then fall back to the chart-wide resolution. A drag
 * runs BeginMouseTrack, then repeated MouseTracking calls, then EndMouseTrack. Until SetTrackState
 * supplies the track rectangle and gallery properties, MouseTrack returns false.
 */
using System;
using System.Drawing;
using System.Text;

namespace DravoTec.WinForms
{
	internal sealed class PointTrackElement : Internal.IUIObjectTrack, Internal.Highlight.IHighlightObject
	{
		Chart m_chart;
		Internal.IAmbient m_ambient;
		PointAttributes[] m_pointAttributesArray;
		int m_seriesIndex;
		int m_pointIndex;
		HitType m_hitType;
		Internal.GalleryProp m_galleryProp;
		Rectangle m_trackRect;
		int m_markerSize;
		bool m_forHighlight;
		double m_yOffset;
		double m_xOffset;

		public PointTrackElement(Chart chart, int iSeries, int iPoint, bool trackPoint, bool forHighlight)
		{
			m_ambient = chart;
			this.m_chart = chart;
			SeriesAttributesCollection seriesAttributes = chart.Series;
			PointAttributesCollection pointAttributes = chart.Points;
			
			m_seriesIndex = iSeries;
			m_pointIndex = iPoint;
			// The hit type chosen here also sets the series flag passed to SeriesPointResolver and
			// the hit type used for tooltip text.
			m_hitType = (trackPoint) ? HitType.Point : HitType.Series;
			m_forHighlight = forHighlight;

			// If both collections are null, the array stays null and every attribute read goes
			// straight to the chart-wide resolver.
			if (seriesAttributes != null  ||  pointAttributes != null)
			{
				int i = 0;
				// The slots are filled in lookup order: this point in this series, this point
				// across all series, then the series. Unused slots stay null; with iSeries -1 and
				// iPoint 5, only slot 0 is filled, with the all-series entry for point 5.
				m_pointAttributesArray = new PointAttributes[3];
				if (pointAttributes != null  &&  iPoint != -1)
				{
					if (iSeries != -1)
						m_pointAttributesArray[i++] = pointAttributes.GetAtOrNull(iSeries, iPoint);
					m_pointAttributesArray[i++] = pointAttributes.GetAtOrNull(-1, iPoint);
				}
				if (seriesAttributes != null  &&  iSeries != -1)
					m_pointAttributesArray[i++] = seriesAttributes.GetAtOrNull(iSeries);
			}
		}


		void Invalidate(Internal.RepaintFlags flags)
		{
			if (m_chart != null)
				m_chart.ProcessRepaint(flags);
		}


		public void SetTrackState(Rectangle trackRect, Internal.GalleryProp galProp, int markerSize)
		{
			this.m_trackRect = trackRect;
			this.m_galleryProp = galProp;
			this.m_markerSize = markerSize;
		}



		/// <summary>
		/// Returns the first non-null value found in the array order, so the most specific setting
		/// wins. When none of those objects holds a value, the chart resolves it from the series
		/// and point indexes.
		/// </summary>
		public object GetAttributeValue(Internal.AttributeCode attrCode)
		{
			object attrVal = null;

			if (m_pointAttributesArray != null)
				for (int i = 0; i < m_pointAttributesArray.Length; i ++)
				{
					PointAttributes attr = (PointAttributes)m_pointAttributesArray[i];
					if (attr != null)
					{
						attrVal = attr.GetAttribute(attrCode, false);
						if (attrVal != null)
							return attrVal;
					}
				}

			return ((PointAttributes)m_chart.AllSeries).ResolveAttributeValue(attrCode, m_seriesIndex, m_pointIndex, this);
		}

		/// <summary>
		/// Writes to the first attribute object that already holds a value for the code, which is
		/// the same one GetAttributeValue reads, and then requests a repaint. Otherwise a color
		/// goes to the point in per-bar layouts or to the series, and any other code goes to the
		/// series.
		/// </summary>
		void SetAttribute(Internal.AttributeCode attrCode, object attrVal)
		{
			if (m_pointAttributesArray != null)
				foreach (PointAttributes attr in m_pointAttributesArray)
					if (attr != null)
						if (attr.GetAttribute(attrCode, false) != null)
						{
							attr.SetAttribute(attrCode, attrVal);
							Invalidate(Internal.RepaintFlags.UpdateMap | Internal.RepaintFlags.RepaintWindow);
							return;
						}

			if (attrCode == Internal.AttributeCode.Color)
			{
				if (!this.m_chart.AllSeries.IsPerBarLayout())
					this.m_chart.Series[this.m_seriesIndex].Color = (Color)attrVal;
				else
					this.m_chart.Points[this.m_pointIndex].Color = (Color)attrVal;
				return;
			}
			this.m_chart.Series[this.m_seriesIndex].SetAttribute(attrCode, attrVal);
		}


		#region IUIObject

		HitType Internal.IHitTestElement.HitType
		{
			get { return this.m_hitType; }
		}


		object Internal.IHitTestElement.ContextData
		{
			// A new index pair is built on each call; IsHighlight casts its context argument back
			// to this type.
			get { return new Internal.SeriesPointIndex(this.m_seriesIndex, this.m_pointIndex); }
		}


		/// <summary>
		/// Enables the gallery command only when series gallery changes are allowed, and checks the
		/// labels command to match the current label visibility.
		/// </summary>
		int Internal.IUIObject.GetCommandMenu()
		{
			m_ambient.GetCommand(CommandId.Gallery).Enabled = m_ambient.ScaleInfo.IsChangeAllowed(AllowChanges.SeriesGallery);
			m_ambient.GetCommand(CommandId.PointLabels).Checked = (bool)GetAttributeValue(Internal.AttributeCode.PointLabels_Visible);
			return 33;
		}



		void Internal.IUIObject.OnCommandEvent(object sender, Internal.CommandsEventArgs cea, ref bool stateChanged)
		{
			// Any command not listed sets bContinue and returns, so that other handlers can
			// process it.
			switch ((CommandId)cea.nID)
			{
				case CommandId.BringSeriesToFront:
					this.m_chart.Series[this.m_seriesIndex].BringToFront();
					break;
				case CommandId.Color:
					// Keeps the current alpha and takes only the RGB from the palette entry nID2.
					// For example, a color with alpha 128 stays at alpha 128.
					Color cc = (Color)GetAttributeValue(Internal.AttributeCode.Color);
					SetAttribute(Internal.AttributeCode.Color, Color.FromArgb(cc.A, m_ambient.GetPaletteColor(cea.nID2)));
					break;
				case CommandId.Font:
					Font fontOld = (Font)GetAttributeValue(Internal.AttributeCode.PointLabels_Font);
					Font fontNew = PaintUtils.ShowFontDialog(fontOld, ref stateChanged);
					// The attribute is written only when the dialog returns a different font
					// object.
					if (fontNew != fontOld)
						SetAttribute(Internal.AttributeCode.PointLabels_Font, fontNew);
					break;
				case CommandId.PointLabels:
					SetAttribute(Internal.AttributeCode.PointLabels_Visible, !(bool)GetAttributeValue(Internal.AttributeCode.PointLabels_Visible));
					break;
				case CommandId.Options:
					// Cleared before showing the dialog, because the dialog applies its own
					// changes.
					stateChanged = false;
					m_ambient.ShowPropertiesDialog(this, 1);
					break;
				case CommandId.Line:
					this.m_chart.ChangeSeriesGallery(this.m_seriesIndex, 29481 + cea.nID2);
					break;
				case CommandId.TextColor:
					Color cf = (Color)GetAttributeValue(Internal.AttributeCode.PointLabels_TextColor);
					SetAttribute(Internal.AttributeCode.PointLabels_TextColor, Color.FromArgb(cf.A, m_ambient.GetPaletteColor(cea.nID2)));
					break;
				case CommandId.Gallery:
					// Only a plain command notification changes the gallery; other notify kinds
					// fall through to break.
					if (cea.nNotify == Internal.CommandEventNotify.None)
						this.m_chart.ChangeSeriesGallery(this.m_seriesIndex, cea.nID2);
					break;
				case CommandId.SendSeriesToBack:
					this.m_chart.Series[this.m_seriesIndex].SendToBack();
					break;
				default:
					cea.bContinue = true;
					return;
			}
		}


		object Internal.IUIObject.GetValue(Internal.UIValue uiValue)
		{
			switch (uiValue)
			{
				case Internal.UIValue.SeriesIndex:		return m_seriesIndex;
				case Internal.UIValue.PointIndex:		return m_pointIndex;
				case Internal.UIValue.Color:			return (Color)GetAttributeValue(Internal.AttributeCode.Color);
				case Internal.UIValue.Link:				return (Link)GetAttributeValue(Internal.AttributeCode.Link);
				default:								return null;
			}
		}


		#region Tooltip support

		string Internal.IUIObject.GetString(Internal.UIString uiString)
		{
			switch (uiString)
			{
				case Internal.UIString.ToolTip:
					// A tooltip is produced only when both indexes are non-negative, so a
					// series-level or point-level object with a -1 index gets none.
					if ((m_seriesIndex >= 0) && (m_pointIndex >= 0))
					{
						return (string)this.m_chart.GetInfoString(this.m_chart.ToolTipFormat, m_hitType, m_seriesIndex, m_pointIndex, Internal.GetInfoStringFlag.Title);
					}
					return null;

				case Internal.UIString.SortKey:
					// The invariant culture keeps the key stable across cultures; for example,
					// series 2 and point 7 give "P,2,7".
					return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", 'P', m_seriesIndex, m_pointIndex);
			}
			return null;
		}

		#endregion

		#region Point Dragging

		bool Internal.IUIObject.MouseTrack(int x, int y)
		{
			Internal.ScaleInfoBase scaleInfo = m_ambient.ScaleInfo;
			// Dragging needs the raw data to equal the displayed data, dragging to be allowed, and
			// an axis-based gallery. Only then is the cursor tested against the track rectangle.
			if
			(
				(scaleInfo.m_dataRaw == scaleInfo.m_data)
				&& scaleInfo.IsChangeAllowed(AllowChanges.AllowDrag)
				&& ((m_galleryProp & Internal.GalleryProp.Axis) != 0)
			) return m_trackRect.Contains(x, y);
			return false;
		}

		Internal.UITrackDirection Internal.IUIObjectTrack.BeginMouseTrack(int x, int y)
		{
			Internal.ScaleInfoBase scaleInfo = m_ambient.ScaleInfo;

			// Swapping makes a horizontal chart use the same axis math as a vertical one.
			if (scaleInfo.m_bHorizontal)
			{
				PaintUtils.SwapInts(ref x, ref y);
			}

			// this code takes the possible scale deviations into account when calculating the reference coordinate
			AxisX axisX;
			AxisY axisY;
			m_ambient.GetSeriesAxes(m_seriesIndex, out axisX, out axisY);

			double xVal = axisX.PixelToValue(scaleInfo, x);
			double yVal = axisY.PixelToValue(scaleInfo, y);

			// The offset is the gap between the clicked value and the stored value, so the point
			// does not jump to the cursor. For example, a click at 10.4 on a point of 10 gives
			// 0.4, and a later cursor value of 12.4 stores 12. Log axes use no offset.
			m_yOffset = (axisY.LogBase == 0)? yVal - scaleInfo.m_data.Y[m_seriesIndex, m_pointIndex]: 0;
			if (scaleInfo.m_bUseXData)
				m_xOffset = (axisX.LogBase == 0)? xVal - scaleInfo.m_data.X[m_seriesIndex, m_pointIndex]: 0;

			// remove all point labels
			this.m_chart.AllSeries.PointLabelOrganizer.SaveAutoArrange();

			// Without X data only the value axis can move, and its screen direction depends on the
			// chart orientation.
			if (!scaleInfo.m_bUseXData)
			{
				if (scaleInfo.m_bHorizontal)
					return Internal.UITrackDirection.Horizontal;
				else
					return Internal.UITrackDirection.Vertical;
			}
			else
			{
				return Internal.UITrackDirection.Bidirectional;
			}
		}


		void Internal.IUIObjectTrack.MouseTracking(int x, int y)
		{
			Internal.ScaleInfoBase scaleInfo = m_ambient.ScaleInfo;

			if (scaleInfo.m_bHorizontal)
			{
				PaintUtils.SwapInts(ref x, ref y);
			}

			// get the axis indexes for this point.
			// we take it from the data, not from the chart.
			AxisX axisX;
			AxisY axisY;
			m_ambient.GetSeriesAxes(m_seriesIndex, out axisX, out axisY);

			// The stored offsets are removed so the value follows the cursor relative to the first
			// click.
			double x_val = axisX.PixelToValue(scaleInfo, x) - m_xOffset;
			double y_val = axisY.PixelToValue(scaleInfo, y) - m_yOffset;
			System.Globalization.CultureInfo culture = m_ambient.Culture;

			// Listeners receive the proposed value as text. If one sets Handled, the stored value
			// is kept and nothing is written.
			PointLabelEventArgs args = new PointLabelEventArgs(y_val.ToString(culture), m_seriesIndex, m_pointIndex, axisY);
			this.m_chart.OnDataChangedByUser(args);

			bool isChangedValue = false;

			// The Y and X writes are wrapped in SuspendUpdate and ResumeUpdate.
			scaleInfo.m_data.SuspendUpdate();

			if (args.Handled)
				y_val = scaleInfo.m_data.Y[m_seriesIndex, m_pointIndex];
			else
			{
				scaleInfo.m_data.Y[m_seriesIndex, m_pointIndex] = y_val;
				isChangedValue = true;
			}

			if (scaleInfo.m_bUseXData)
			{
				args = new PointLabelEventArgs(x_val.ToString(culture), m_seriesIndex, m_pointIndex, axisX);
				this.m_chart.OnDataChangedByUser(args);
				if (args.Handled)
					x_val = scaleInfo.m_data.X[m_seriesIndex, m_pointIndex];
				else
				{
					scaleInfo.m_data.X[m_seriesIndex, m_pointIndex] = x_val;
					isChangedValue = true;
				}
			}
			
			scaleInfo.m_data.ResumeUpdate();

			// When every change was handled by a listener, there is no status text and no repaint.
			if (isChangedValue == false)
			{
				return;
			}

			// update the UI element
			if (scaleInfo.IsStyle(ChartStyles.ToolTips))
			{
				string text;
				if (scaleInfo.m_bUseXData)
				{
					// Each part uses its own axis's active number format and is joined as "x,y".
					text =  String.Format
						(
							culture, "{0},{1}",
							axisX.GetActiveFormat().FormatNumber(x_val),
							axisY.GetActiveFormat().FormatNumber(y_val)
						);
				}
				else
				{
					text = axisY.GetActiveFormat().FormatNumber(y_val);
				}

				m_chart.DrawWindow.ClearStatusMessage();
				m_chart.DrawWindow.ShowStatusMessage(text);
			}

			// With X data the point may move both ways, so all points are repainted. Otherwise
			// only this point is invalidated; the third argument is true for connected galleries
			// when the point is not at the scroll position, and the marker size is passed only for
			// marker galleries.
			if (scaleInfo.m_bUseXData)
			{
				Invalidate(Internal.RepaintFlags.Points | Internal.RepaintFlags.RepaintWindow);
			}
			else
			{
				((Internal.IDataAmbient)m_ambient).InvalidatePoint(m_pointIndex, m_galleryProp,
					((m_galleryProp & Internal.GalleryProp.Connected) != 0) && (m_pointIndex != scaleInfo.m_nScrollPos), false,
					((m_galleryProp & Internal.GalleryProp.Marker) != 0)? m_markerSize: 0);
			}
		}


		void Internal.IUIObjectTrack.EndMouseTrack(int x, int y)
		{
			Internal.ScaleInfoBase scaleInfo = m_ambient.ScaleInfo;
			// Emptying the rectangle makes MouseTrack return false until SetTrackState is called
			// again.
			m_trackRect = Rectangle.Empty;
			if (scaleInfo.IsStyle(ChartStyles.ToolTips))
				m_chart.DrawWindow.ClearStatusMessage();

			// redisplay point labels
			this.m_chart.AllSeries.PointLabelOrganizer.RestoreAutoArrange();
		}

		#endregion

		#endregion



		#region IHighlightObject methods

		/// <summary>
		/// Fills e.Resolver and always returns true. A point with its own serialized attributes
		/// gets a PointAttributesResolver; a resolver already set in e is kept. Otherwise the code
		/// picks which index to drop and builds a SeriesPointResolver.
		/// </summary>
		bool Internal.Highlight.IHighlightObject.IsHighlight(Chart chart, object context, Internal.Highlight.HighlightEventArgs e)
		{
			Internal.SeriesPointIndex seriesPointIndex = (Internal.SeriesPointIndex)context;
			int iSeries = seriesPointIndex.series;
			int iPoint = seriesPointIndex.point;

			if (this.m_chart.ShouldSerializePoint())
			{
				PointAttributes attr = this.m_chart.Points.GetAtOrNull(iSeries, iPoint);
				if (attr != null)
					e.Resolver = new Internal.Highlight.PointAttributesResolver(this.m_chart, attr);
			}

			if (e.Resolver != null)
				return true;

			Pane pane = null;
			Internal.ScaleInfoBase scaleInfo = m_ambient.ScaleInfo;
			// For one-series galleries, or when there are no more series than series attribute
			// objects, highlighting is immediate and covers the point across all series.
			if (((scaleInfo.m_dwTypeProp & Internal.GalleryProp.OneSeries) != 0) || (scaleInfo.m_seriesCount <= this.m_chart.AllSeries.CountSeriesAttributes()))
			{
				e.Mode = Internal.Highlight.HighlightModes.Immediate;
				iSeries = -1;
			}
			else if (scaleInfo.m_paneInfo == null)
			{
				// Without panes, each-bar attributes highlight by point and others by series.
				if (scaleInfo.IsFlag(Internal.AttributesFlags.EachBar))
					iSeries = -1;
				else
					iPoint = -1;
			}
			else
			{
				pane = this.m_chart.Series[iSeries].Pane;
				// A pane holding one series, or each-bar attributes, highlights by point within
				// that pane. Otherwise the whole series is highlighted with no pane limit.
				if (scaleInfo.m_paneInfo[pane.Index].count == 1)
					iSeries = -1;
				else if (scaleInfo.IsFlag(Internal.AttributesFlags.EachBar))
					iSeries = -1;
				else
				{
					iPoint = -1;
					pane = null;
				}
			}

			Internal.Highlight.SeriesPointResolver resolver = new Internal.Highlight.SeriesPointResolver(this.m_chart, iSeries, iPoint, true, (this.m_hitType == HitType.Series), this.m_forHighlight);

			if (pane != null)
				resolver.Pane = pane;

			e.Resolver = resolver;

			return true;
		}

		#endregion

		/// <summary>
		/// Returns the series index given to the constructor, where -1 means no specific series.
		/// </summary>
		public int SeriesIndex()
		{
			return m_seriesIndex;
		}

		public int PointIndex()
		{
			return m_pointIndex;
		}
	}
}
