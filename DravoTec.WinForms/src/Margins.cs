namespace DravoTec.WinForms {
	using DravoTec.WinForms;
	using DravoTec.WinForms.Internal;
	using System.ComponentModel;
	using System.Globalization;

	/// <summary>
	/// Determines the space between the chart rectangle and the data area.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Margins: IPersistable {
		private IAmbient ambient;

		/// <summary>
		/// The ambient receives every repaint request and is used on every change.
		/// </summary>
		public Margins(IAmbient ambient) {
			this.ambient = ambient;
		}

#region IPersistable Members

		/// <summary>
		/// The same call both writes and reads depending on the stream, since each field is passed
		/// by reference; zero is the default for every margin.
		/// </summary>
		void IPersistable.Serialize(bool save, IPersistBase stm) {
			stm.Serialize("Left", ref left, 0);
			stm.Serialize("Top", ref top, 0);
			stm.Serialize("Right", ref right, 0);
			stm.Serialize("Bottom", ref bottom, 0);
		}

#endregion

		/// <summary>
		/// All four margins at zero counts as automatic sizing, so setting any single margin to a
		/// nonzero value turns every side off automatic; there is no per-side auto.
		/// </summary>
		internal bool Auto {
			get {
				return
                    left == 0 &&
					top == 0 &&
					right == 0 &&
					bottom == 0;
			}
		}

		/// <summary>
		/// Returns a string containing all of the properties.
		/// </summary>
		/// <returns> A string containing all of the properties.</returns>
		public override string ToString() {
			// Invariant culture keeps the text identical regardless of the current locale, for
			// example "Left=10,Top=0,Right=5,Bottom=0".
			if (!Auto)
				return string.Format(CultureInfo.InvariantCulture, "Left={0},Top={1},Right={2},Bottom={3}", this.left, this.top, this.right, this.bottom);
			else
				return "Auto";
		}

		/// <summary>
		/// Returns or sets the left margin.
		/// </summary>
		/// <seealso cref="Top"/>
		/// <seealso cref="Right"/>
		/// <seealso cref="Bottom"/>
		[DefaultValue(0)]
		[NotifyParentPropertyAttribute(true), EldevexDescription("Margins.Left")]
		public int Left {
			get { return left; }
			set {
				left = value;
				// Each setter asks for a different repaint flag set, so changing one side does not
				// necessarily refresh the same parts as another side.
				ambient.Repaint(RepaintFlags.Data | RepaintFlags.Controls | RepaintFlags.AdjustGDIRelated);
			}
		}

		/// <summary>
		/// Returns or sets the right margin.
		/// </summary>
		/// <seealso cref="Left"/>
		/// <seealso cref="Top"/>
		/// <seealso cref="Bottom"/>
		[NotifyParentPropertyAttribute(true), EldevexDescription("Margins.Right")]
		[DefaultValue(0)]
		public int Right {
			get { return right; }
			set {
				right = value;
				ambient.Repaint(RepaintFlags.Data | RepaintFlags.Controls | RepaintFlags.AdjustGDIData);
			}
		}

		/// <summary>
		/// Returns or sets the top margin.
		/// </summary>
		/// <seealso cref="Left"/>
		/// <seealso cref="Right"/>
		/// <seealso cref="Bottom"/>
		[DefaultValue(0), EldevexDescription("Margins.Top")]
		[NotifyParentPropertyAttribute(true)]
		public int Top {
			get { return top; }
			set {
				top = value;
				ambient.Repaint(RepaintFlags.Data | RepaintFlags.Controls | RepaintFlags.Axes);
			}
		}

		/// <summary>
		/// Returns or sets the bottom margin.
		/// </summary>
		/// <seealso cref="Left"/>
		/// <seealso cref="Right"/>
		/// <seealso cref="Top"/>
		[NotifyParentPropertyAttribute(true), EldevexDescription("Margins.Bottom")]
		[DefaultValue(0)]
		public int Bottom {
			get { return bottom; }
			set {
				bottom = value;
				ambient.Repaint(RepaintFlags.Data | RepaintFlags.Controls | RepaintFlags.Populate);
			}
		}

		/// <summary>
		/// Resets the properties to auto values.
		/// </summary>
		public void Reset() {
			// Fields are cleared directly so only one repaint follows; the flags combine those of
			// all four setters.
			top = bottom = left = right = 0;
			ambient.Repaint(RepaintFlags.Populate | RepaintFlags.Axes | RepaintFlags.Data | RepaintFlags.Controls | RepaintFlags.AdjustGDIRelated | RepaintFlags.AdjustGDIData);
		}

		private int left;
		private int top;
		private int right;
		private int bottom;
	}
}
