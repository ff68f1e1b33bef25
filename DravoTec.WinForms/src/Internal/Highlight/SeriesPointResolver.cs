/*
 * Highlights a series, a point index, or one point within a series. The mode depends on which of
 * series and point is -1 at construction. A series index is widened through the chart into a
 * half-open range of series. When no point is given, the series' pane and axes are stored, so that
 * with inPane set only items in that pane are dimmed and items in other panes stay normal.
 * GetState compares the probes it receives against this state, and CanHighlight writes the
 * resolver's indices into them.
 */
#region imports

using System.Windows.Forms;
using System.Drawing;

using DravoTec.WinForms.Adornments;

#endregion

namespace DravoTec.WinForms.Internal.Highlight {
	/// <summary>
	/// Resolves series point highlighting.
	/// </summary>
	public sealed class SeriesPointResolver : IHighlightResolver {
		int _series1;
		int _point;
		int _series2;
		Pane _pane;
		Chart _chart;
		Axis _axisY;
		Axis _axisX;
		bool _inPane;
		bool _inBetween;
		bool _connectedMarkers;

		public SeriesPointResolver(Chart chart, int series, int point, bool inPane, bool inBetween, bool connectedMarkers) {
			_chart = chart;
			_point = point;
			// A series of -1 selects point-only mode; _series2 then keeps its default of zero.
			if (series == -1) {
				_series1 = -1;
			} else {
				int numSeries;
				int firstSeries;
				// The range is half-open: a first series of 3 with a count of 2 covers series 3
				// and 4.
				chart.GetSeriesRange(series, out firstSeries, out numSeries);
				_series1 = firstSeries;
				_series2 = firstSeries + numSeries;
			}
			// The pane and axes are taken from the series argument as passed, not from the widened
			// range, and only in series-only mode.
			if (chart != null && point == -1) {
				var series_ = chart.Series[series];
				_pane = series_.Pane;
				_axisY = series_.AxisY;
				_axisX = series_.AxisX;
			}
			_inPane = inPane;
			_inBetween = inBetween;
			_connectedMarkers = connectedMarkers;
		}

		public SeriesPointResolver(Chart chart, int series, int point, bool inPane) : this(chart, series, point, inPane, false, false) {
		}
	
		public Pane Pane { get => _pane; set => _pane = value; }

		/// <summary>
		/// Equality looks only at the first series, the point and inBetween, not at the pane or
		/// connectedMarkers.
		/// </summary>
		public override bool Equals(object obj) {
			SeriesPointResolver tmp = obj as SeriesPointResolver;
			if (tmp == null)
				return false;
			else
				return _series1 == tmp._series1 && _point == tmp._point && _inBetween == tmp._inBetween;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// When both sides use connected markers, an in-between item also matches its neighbour.
		/// For a resolver at point 5 that is not in between, in-between items 4 and 5 match. For an
		/// in-between resolver at 5, plain items 5 and 6 match.
		/// </summary>
		private bool _IfHighlight(SeriesPointInfo item) {
			int itemPoint = item.Point;
			if (itemPoint == -2)
				return true;
			else if (!_connectedMarkers || !item.ConnectedMarkers)
				return itemPoint == _point;
			else if (_inBetween) {
				if (item.InBetween)
					return itemPoint == _point;
				else
					return itemPoint == _point || itemPoint - 1 == _point;
			} else if (item.InBetween)
				return itemPoint == _point || itemPoint == _point - 1;
			else
				return itemPoint == _point;
		}

		private bool _PointInRange(SeriesPointInfo item) {
			int series = item.Series;
			if (series == -2)
				return true;
			else
				return series >= _series1 && series < _series2;
		}


		#region IHighlightResolver Members

		HighlightState IHighlightResolver.GetState(HighlightType itemType, object item) {
			bool ifHighlight;
			SeriesPointInfo tmpItem;
			switch (itemType) {
				case HighlightType.Series:
					// Series items react only in series-only mode. A series outside the range is
					// dimmed, unless inPane applies and the series lies in another pane, in which
					// case it stays normal.
					if (_point != -1)
						return HighlightState.Normal;
					tmpItem = item as SeriesPointInfo;
					ifHighlight = _PointInRange(tmpItem);
					if (ifHighlight)
						return HighlightState.Highlighted;
					if (!_inPane || _pane == null || _chart == null)
						return HighlightState.Dimmed;
					if (_chart.Series[tmpItem.Series].Pane == _pane)
						return HighlightState.Dimmed;
					return HighlightState.Normal;
				case HighlightType.Point:
					if (_series1 != -1)
						return HighlightState.Normal;
					tmpItem = item as SeriesPointInfo;
					if (_IfHighlight(tmpItem))
						return HighlightState.Highlighted;
					else
						return HighlightState.Dimmed;
				case HighlightType.SeriesPoint:
					tmpItem = item as SeriesPointInfo;
					ifHighlight = true;
					// With a series range the item must fall inside it. Without a range, items in
					// a pane other than the stored one stay normal. The point test is added only
					// when a point was given.
					if (_series1 != -1)
						ifHighlight &= _PointInRange(tmpItem);
					else if (_pane != null && _chart.Series[tmpItem.Series].Pane != _pane)
						return HighlightState.Normal;
					if (_point != -1)
						ifHighlight &= _IfHighlight(tmpItem);
					if (ifHighlight)
						return HighlightState.Highlighted;
					else
						return HighlightState.Dimmed;
				case HighlightType.Axis:
				case HighlightType.AxisValue:
					// Axes react only in series-only mode. The series' own X and Y axes stay
					// normal. Other axes are dimmed, except that with inPane set, axes in other
					// panes stay normal.
					if (_point != -1 || _series1 == -1)
						return HighlightState.Normal;
					AxisValue tmpValue = (AxisValue)item;
					if (tmpValue.Axis == _axisY || tmpValue.Axis == _axisX)
						return HighlightState.Normal;
					if (!_inPane || _pane == null)
						return HighlightState.Dimmed;
					if (tmpValue.Axis.GetPane() == _pane)
						return HighlightState.Dimmed;
					return HighlightState.Normal;
				case HighlightType.AxisSection:
					AxisSection tmpSection = ((AxisSectionTest)item).Section;
					// A section tied to a series follows whether that series is the first one in
					// the range. A series value of -3 keeps the section normal, and any other
					// negative value dims it.
					if (tmpSection.Series >= 0) {
						if (tmpSection.Series == _series1)
							return HighlightState.Highlighted;
						return HighlightState.Dimmed;
					} else if (tmpSection.Series == -3)
						return HighlightState.Normal;
					return HighlightState.Dimmed;
				case HighlightType.AxisSectionText:
					return HighlightState.Normal;
				case HighlightType.Attributes:
					return HighlightState.Normal;
				case HighlightType.CustomGridLine:
					var tmpCgl = (CustomGridLine)item;
					// Uses the same rule as axis sections, applied to the grid line's highlight
					// series.
					if (tmpCgl.Highlight.Series >= 0) {
						if (tmpCgl.Highlight.Series == _series1)
							return HighlightState.Highlighted;
						return HighlightState.Dimmed;
					} else if (tmpCgl.Highlight.Series == -3)
						return HighlightState.Normal;
					return HighlightState.Dimmed;
				default:
					return HighlightState.Normal;
			}
		}

		/// <summary>
		/// Each item type is highlightable only in its matching mode, and the probe is then filled
		/// with the resolver's indices. In series-only mode, axes answer Yes together with Unknown
		/// and nothing is filled in.
		/// </summary>
		Highlightable IHighlightResolver.CanHighlight(HighlightType itemType, object item) {
			switch (itemType) {
				case HighlightType.Series:
					if (_series1 != -1 && _point == -1) {
						var obj = item as SeriesPointInfo;
						obj.Series = _series1;
						return Highlightable.Yes;
					}
					break;
				case HighlightType.Point:
					if (_point != -1 && _series1 == -1) {
						var obj = item as SeriesPointInfo;
						obj.Point = _point;
						return Highlightable.Yes;
					}
					break;
				case HighlightType.SeriesPoint:
					if (_series1 != -1 && _point != -1) {
						var obj = item as SeriesPointInfo;
						obj.Point = _point;
						obj.Series = _series1;
						return Highlightable.Yes;
					}
					break;
				case HighlightType.Axis:
					if (_point == -1 && _series1 != -1)
						return Highlightable.Yes | Highlightable.Unknown;
					break;
				default:
					return Highlightable.No;
			}
			return Highlightable.No;
		}

		bool IHighlightResolver.OnKey(bool ifHighlight, KeyEventArgs e) {
			return false;
		}

		HighlightingEventArgs IHighlightResolver.GetHighlightingEventArgs() {
			// The track element gets the first series of the range and the negation of inBetween.
			return new HighlightingEventArgs(new PointTrackElement(_chart, _series1, _point, !_inBetween, _connectedMarkers));
		}

		#endregion

	}
}
