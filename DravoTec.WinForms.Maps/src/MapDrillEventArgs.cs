namespace DravoTec.WinForms.Maps {
	/// <summary>
	/// Provides information about a <see cref="Map.Drill"/> event.
	/// </summary>
	public class MapDrillEventArgs : System.EventArgs {
		/// <summary>
		/// Null when created through the public constructor; every text property then returns null.
		/// </summary>
		private MapRegion reg;
		private bool handled;

		/// <summary>
		/// Initializes a new instance of the <see cref="MapDrillEventArgs"/> class.
		/// </summary>
		public MapDrillEventArgs() {}

		internal MapDrillEventArgs(MapRegion reg) {
			this.reg = reg;
		}

		/// <summary>
		/// Gets the text of the current point specified by the cursor. The text is meant for rendering. The text is resolved from the <see cref="MapRegion.DisplayText"/> property.
		/// </summary>
		/// <value>The <see cref="System.String"/>.</value>
		public string DisplayText {
			// Null-safe, unlike MapDrillDownEventArgs, so handlers can read it on an instance with
			// no region.
			get { return reg == null ? null : reg.DisplayText; }
		}

		/// <summary>
		/// Gets the data text of the current point. The value is taken from the <see cref="MapRegion.DataText"/> member.
		/// </summary>
		/// <value>The <see cref="System.String"/>.</value>
		public string DataText {
			get { return reg == null ? null : reg.DataText; }
		}

		/// <summary>
		/// Gets the SVG path data identifier (ID) of the current map <term><see cref="MapRegion">region</see></term> where the cursor is (the one that was just drilled).
		/// </summary>
		/// <value>The <see cref="System.String"/>.</value>
		public string SvgText {
			get { return reg == null ? null : reg.SvgText; }
		}
		/// <summary>
		/// Gets or sets a value indicating whether <c>DravoTec</c> should bypass standard processing after this event occurs.
		/// </summary>
		/// <value>The <see cref="System.Boolean"/> value.</value>
		public bool Handled {
			get { return handled; }
			set { handled = value; }
		}
	}
}
