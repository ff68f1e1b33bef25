/*
 * Highlights a single axis. For axis items, the resolver's own axis is highlighted, other axes
 * with the same IsY orientation are dimmed, and axes of the other orientation stay normal. Every
 * other item type stays normal. Two resolvers are equal when they hold the same axis reference.
 */
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal.Highlight {
	public class AxisResolver : IHighlightResolver {
		Axis _axis;

		public AxisResolver(Axis axis) {
			_axis = axis;
		}

		public override bool Equals(object obj) {
			AxisResolver tmp = obj as AxisResolver;
			if (tmp == null)
				return false;
			else
				return _axis == tmp._axis;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		#region IHighlightResolver Members

		HighlightState IHighlightResolver.GetState(HighlightType itemType, object item) {
			AxisValue tmp;
			if (itemType == HighlightType.Axis) {
				tmp = (AxisValue)item;
				if (tmp.Axis == _axis)
					return HighlightState.Highlighted;
				else if (tmp.Axis.IsY() != _axis.IsY())
					return HighlightState.Normal;
				return HighlightState.Dimmed;
			}
			return HighlightState.Normal;
		}

		/// <summary>
		/// The AxisValue passed in is changed in place: its Axis is replaced by this resolver's
		/// axis before Yes is returned.
		/// </summary>
		Highlightable IHighlightResolver.CanHighlight(HighlightType itemType, object item) {
			if (itemType == HighlightType.Axis) {
				AxisValue tmp = (AxisValue)item;
				tmp.Axis = _axis;
				return Highlightable.Yes;
			}
			return Highlightable.No;
		}

		bool IHighlightResolver.OnKey(bool ifHighlight, KeyEventArgs e) {
			return false;
		}

		HighlightingEventArgs IHighlightResolver.GetHighlightingEventArgs() {
			return new HighlightingEventArgs(_axis);
		}

		#endregion
	}
}
