/*
 * Highlights every series point that uses one PointAttributes object. Attribute items, and the
 * attributes found for series-point items, are compared to it by reference: a match is highlighted
 * and anything else is dimmed. Whole series return Never and point-only items stay normal. For
 * series-point items the attributes come from the chart's point collection, looked up by series
 * and point index.
 */
#region imports

using System.Windows.Forms;
using System.Drawing;

using DravoTec.WinForms.Adornments;

#endregion

namespace DravoTec.WinForms.Internal.Highlight {
	/// <summary>
	/// Resolves series point attrs highlighting.
	/// </summary>
	public sealed class PointAttributesResolver : IHighlightResolver {
		PointAttributes _attr;
		Chart _chart;

		public PointAttributesResolver(Chart chart, PointAttributes attributes) {
			_chart = chart;
			_attr = attributes;
		}

		public override bool Equals(object obj) {
			PointAttributesResolver tmp = obj as PointAttributesResolver;
			if (tmp == null)
				return false;
			else
				return _attr == tmp._attr;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		#region IHighlightResolver Members

		HighlightState IHighlightResolver.GetState(HighlightType itemType, object item) {
			switch (itemType) {
				case HighlightType.Series:
					return HighlightState.Never;
				case HighlightType.Point:
					return HighlightState.Normal;
				case HighlightType.Attributes:
					PointAttributes tmp = (PointAttributes)item;
					if (tmp == _attr)
						return HighlightState.Highlighted;
					return HighlightState.Dimmed;
				case HighlightType.SeriesPoint:
					var tmpSp = (SeriesPointInfo)item;
					// A negative series or point index names no concrete point, so no lookup is
					// made and the item stays normal.
					if (tmpSp.Series >= 0 && tmpSp.Point >= 0) {
						var tmpPoints = _chart.Points;
						var tmpAttr = tmpPoints.GetAtOrNull(tmpSp.Series, tmpSp.Point);
						if (tmpAttr == _attr)
							return HighlightState.Highlighted;
						return HighlightState.Dimmed;
					}
					return HighlightState.Normal;
				default:
					return HighlightState.Normal;
			}
		}

		Highlightable IHighlightResolver.CanHighlight(HighlightType itemType, object item) {
			switch (itemType) {
				case HighlightType.SeriesPoint:
					// Series points answer Yes combined with Unknown, while attribute items answer
					// a plain Yes.
					return Highlightable.Yes | Highlightable.Unknown;
				case HighlightType.Attributes:
					return Highlightable.Yes;
				default:
					return Highlightable.No;
			}
		}

		bool IHighlightResolver.OnKey(bool ifHighlight, KeyEventArgs e) {
			return false;
		}

		HighlightingEventArgs IHighlightResolver.GetHighlightingEventArgs() {
			return new HighlightingEventArgs(_attr);
		}
		#endregion
	}
}
