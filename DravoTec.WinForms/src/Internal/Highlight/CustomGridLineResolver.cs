namespace DravoTec.WinForms.Internal.Highlight
{
	using System.Windows.Forms;

	/// <summary>
	/// Used to resolve highlight for CustomGridLine.
	/// </summary>
	public sealed class CustomGridLineResolver : AxisValueResolver, IHighlightResolver
	{
		private CustomGridLine _GridLine;

		/// <summary>
		/// Initializes a new instance of the CustomGridLineResolver class.
		/// </summary>
		/// <param name="chart">Parent Chart.</param>
		/// <param name="gridLine">CustomGridLine to highlight.</param>
		public CustomGridLineResolver(Chart chart, CustomGridLine gridLine) :
			base(chart, gridLine.Axis, gridLine.Value, gridLine.Highlight.Condition, false)
		{
			_GridLine = gridLine;
		}

		HighlightState IHighlightResolver.GetState(HighlightType itemType, object item)
		{
			if (itemType == HighlightType.CustomGridLine)
			{
				// Reference comparison: only this exact grid line is highlighted, every other
				// custom grid line is dimmed regardless of pane.
				if (item == _GridLine)
					return HighlightState.Highlighted;
				else
					return HighlightState.Dimmed;
			}

			// Non-gridline items follow the base rules, restricted by the grid line's own series
			// through the Series override.
			return base.GetState(itemType, item);
		}

		HighlightingEventArgs IHighlightResolver.GetHighlightingEventArgs()
		{
			return new HighlightingEventArgs(_GridLine);
		}

		/// <summary>
		/// Returns the series to be affected.
		/// </summary>
		protected override int Series
		{
			// A negative value leaves all series eligible; otherwise series other than this one
			// are dimmed.
			get { return _GridLine.Highlight.Series; }
		}
	}
}
