namespace DravoTec.WinForms.Maps {
	/// <summary>
	/// Provides information about a <see cref="Map.DrillDown"/> event.
	/// </summary>
	public class MapDrillDownEventArgs : System.EventArgs {
		/// <summary>
		/// Null when created through the public constructor.
		/// </summary>
		private MapRegion reg;

		/// <summary>
		/// Initializes a new instance of the <see cref="MapDrillDownEventArgs"/> class.
		/// </summary>
		public MapDrillDownEventArgs() {}

		internal MapDrillDownEventArgs(MapRegion reg) {
			this.reg = reg;
		}

		/// <summary>
		/// Gets the text of the current point specified by the cursor. The text is meant for rendering. The text is resolved from the <see cref="MapRegion.DisplayText"/> property.
		/// </summary>
		/// <value>The <see cref="System.String"/>.</value>
		public string DisplayText {
			// Reads the region without a null check, so an instance made by the public constructor
			// throws here.
			get { return reg.DisplayText; }
		}

		/// <summary>
		/// Gets the data text of the current point. The value is taken from the <see cref="MapRegion.DataText"/> member.
		/// </summary>
		/// <value>The <see cref="System.String"/>.</value>
		public string DataText {
			get { return reg.DataText; }
		}

		/// <summary>
		/// Gets the SVG path data identifier (ID) of the current map <term><see cref="MapRegion">region</see></term> where the cursor is (the one that was just drilled).
		/// </summary>
		/// <value>The <see cref="System.String"/>.</value>
		public string SvgText {
			get { return reg.SvgText; }
		}
	}
}
