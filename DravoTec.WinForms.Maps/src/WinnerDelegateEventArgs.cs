namespace DravoTec.WinForms.Maps {
	/// <summary>
	/// Provides information required to calculate winner for coloring by <term><see cref="Series.Winner"/></term> method.
	/// </summary>
	public class WinnerDelegateEventArgs : System.EventArgs {
		/// <summary>
		/// Only this constructor sets values; with the public one, values stays null and the
		/// indexer cannot be read.
		/// </summary>
		internal WinnerDelegateEventArgs(int point, string label, ValueArray values) {
			this.label = label;
			this.point = point;
			this.values = values;
		}
		ValueArray values;
		int point = -1;
		string label = string.Empty;
		/// <summary>
		/// -1 means no winner was chosen by the handler.
		/// </summary>
		int winnerSeries = -1;

		/// <summary>
		/// Initializes a new instance of the <see cref="WinnerDelegateEventArgs"/> class.
		/// </summary>
		public WinnerDelegateEventArgs()
			: base() {
		}
		/// <summary>
		/// Gets the point index (zero-based).
		/// </summary>
		/// <value>The point.</value>
		public int Point {
			get { return point; }
		}
		/// <summary>
		/// Gets the point label.
		/// </summary>
		/// <value>The label.</value>
		public string Label {
			get { return label; }
		}
		/// <summary>
		/// Gets the binding value from data (by series index).
		/// </summary>
		/// <value>The <see cref="System.Double"/>.</value>
		public double this[int series] {
			// The series index is passed straight to the value array; its range is that array's.
			get { return values.GetValue(series); }
		}
		/// <summary>
		/// Gets or sets the index of the winner series (zero-based).
		/// </summary>
		/// <value>The winner series.</value>
		public int WinnerSeries {
			get { return winnerSeries; }
			set { winnerSeries = value; }
		}
	}
}
