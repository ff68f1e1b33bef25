using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms {
	/// <summary>
	/// WARNING: This may be subject to change, or even completely disappear.
	/// A specification of a condition to be highighted.
	/// </summary>
	public sealed class ConditionalHighlightAttributes : IPersistable {
		//
		// Private
		//
		const int				ElementNone = -3;
		/// <summary>
		/// Series and point start at ElementNone, which is also the serialization default, so unset
		/// values are not written out.
		/// </summary>
		int						series = ElementNone;
		int						point = ElementNone;
		HighlightCondition		condition = HighlightCondition.GreaterThan;
		
		//
		// Public
		//
		/// <summary>
		/// Constructor
		/// </summary>
		public ConditionalHighlightAttributes() {
		}

		void IPersistable.Serialize(bool flag, IPersistBase obj) {
			obj.Serialize("Series", ref series, ElementNone);
			obj.Serialize("Point", ref point, ElementNone);
			// The serialization default here is None while the field starts as GreaterThan, so a
			// freshly built object writes its condition out.
			condition = (HighlightCondition)obj.Serialize("Condition", condition, HighlightCondition.None);
		}

		/// <summary>
		/// 0-based Series index or ALL_ELEMENTS.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int	Series {
			get {
				return series;
			}
			set {
				series = value;
			}
		}
		/// <summary>
		/// 0-based X value index or ALL_ELEMENTS.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int	Point {
			get {
				return point;
			}
			set {
				point = value;
			}
		}
		/// <summary>
		/// The highlight condition.
		/// </summary>
		[Browsable(false)]
		public HighlightCondition	Condition {
			get {
				return condition;
			}
			set {
				condition = value;
			}
		}
	}
}
