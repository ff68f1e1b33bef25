/*
 * Highlights one axis section. Section shapes and section text are highlighted only when they
 * belong to this section, and every axis is dimmed. Other item types go to the base value
 * resolver, and data values are judged against the section's closed From–To interval.
 */
using System.Windows.Forms;

using DravoTec.WinForms.Adornments;

namespace DravoTec.WinForms.Internal.Highlight {
	/// <summary>
	/// Resolves axis section highlighting.
	/// </summary>
	public class AxisSectionResolver : AxisValueResolver {
		double _from;
		double _to;
		AxisSection _section;

		public override bool Equals(object obj) {
			AxisSectionResolver tmp = obj as AxisSectionResolver;
			return tmp != null && tmp._section == _section;
		}

		public override int GetHashCode() {
			return _section.GetHashCode();
		}

		/// <summary>
		/// The bounds are copied here, so changing the section's bounds later does not change the
		/// range that is tested.
		/// </summary>
		public AxisSectionResolver(Chart chart, Axis axis, AxisSection section) : base(chart, axis, 0d, HighlightCondition.GreaterThan, false) {
			_from = section.From;
			_to = section.To;
			_section = section;
		}

		protected override HighlightState CheckDataValue(double value) {
			// Both ends count: with From 10 and To 20, the values 10 and 20 are highlighted.
			// Holding shift inverts the result.
			bool inRange = value >= _from && value <= _to;
			if (shiftHeld)
				inRange = !inRange;
			if (inRange)
				return HighlightState.Highlighted;
			else
				return HighlightState.Dimmed;
		}

		public override HighlightState GetState(HighlightType itemType, object item) {
			if ((itemType == HighlightType.AxisSection) || (itemType == HighlightType.AxisSectionText)) {
				var testItem = (AxisSectionTest)item;
				if (testItem.Section == _section)
					return HighlightState.Highlighted;
				return HighlightState.Dimmed;
			} else if (itemType == HighlightType.Axis)
				return (HighlightState.Dimmed);
			else
				return (base.GetState(itemType, item));
		}
	}
}
