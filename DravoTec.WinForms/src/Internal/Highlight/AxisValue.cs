/*
 * Mutable pair of an axis and a value that resolvers read, and AxisResolver.CanHighlight
 * overwrites its Axis.
 */
namespace DravoTec.WinForms.Internal.Highlight {
	public sealed class AxisValue {
		Axis _axis;
		double _value;

		public AxisValue(Axis axis, double value) {
			_axis = axis;
			_value = value;
		}

		/// <summary>
		/// Value stays at its default of zero.
		/// </summary>
		public AxisValue(Axis axis) {
			_axis = axis;
		}

		public Axis Axis { get => _axis; set => _axis = value; }

		public double Value { get => _value; set => _value = value; }
	}
}
