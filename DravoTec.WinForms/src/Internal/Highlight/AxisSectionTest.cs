/*
 * Pairs an axis with an axis section; resolvers receive it as the item when checking sections and
 * section text.
 */
namespace DravoTec.WinForms.Internal.Highlight {
	public sealed class AxisSectionTest {
		Axis _axis;
		AxisSection _section;

		public AxisSectionTest(Axis axis, AxisSection section) {
			_axis = axis;
			_section = section;
		}

		public AxisSection Section {
			get {
				return _section;
			}
		}

		public Axis Axis {
			get {
				return _axis;
			}
		}	
	}
}
