/*
 * Decides whether each chart item should look highlighted, dimmed or normal for one axis and one
 * value on it. CanHighlight tells the caller which kinds of item this resolver affects, and for
 * axis items it writes this resolver's axis and value into the AxisValue passed in. GetState then
 * rates each item. Data points are compared with the value using the chosen condition, and holding
 * Shift swaps GreaterThan and LessThan. The Shift state is read at construction and updated later
 * through OnKey. Subclasses can limit the effect to one series by overriding Series.
 */
namespace DravoTec.WinForms.Internal.Highlight
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Used to resolve highlight for Axis values and data area (for linked plot areas).
	/// </summary>
	public class AxisValueResolver : IHighlightResolver
	{
		private Axis _Axis;
		private double _Value;
		private Chart _Chart;
		/// <summary>
		/// Whether the data condition is currently inverted; it is also part of equality.
		/// </summary>
		protected bool shiftHeld;
		private HighlightCondition _ValuesTest;
		private Pane _Pane;
		private bool _ShowAxisValue;

		/// <summary>
		/// Initializes a new instance of the AxisValueResolver class.
		/// </summary>
		/// <param name="chart">Parent chart</param>
		/// <param name="axis">Axis to highlight</param>
		/// <param name="value">Axis value to highlight</param>
		/// <param name="valuesTest">Data value test</param>
		/// <param name="showAxisValue">User wants AxisValue to be highlighted or dimmed.</param>
		public AxisValueResolver(Chart chart, Axis axis, double value, HighlightCondition valuesTest, bool showAxisValue)
		{
			_Chart = chart;
			_Axis = axis;
			_Value = value;
			_ValuesTest = valuesTest;
			_ShowAxisValue = showAxisValue;

			// A resolver created while Shift is down starts with the inverted condition.
			shiftHeld = (Control.ModifierKeys & Keys.Shift) != Keys.None;

			// Cached pane; when it is non-null, series on any other pane stay Normal in GetState.
			_Pane = _Axis.GetPane();
		}

		/// <summary>
		/// Determines whether the specified object resolves the same highlight.
		/// </summary>
		public override bool Equals(object obj)
		{
			AxisValueResolver avr = obj as AxisValueResolver;

			if (avr == null)
				return false;

			if (_Axis != avr._Axis)
				return false;

			if (_Value != avr._Value)
				return false;

			// _Chart, _ValuesTest and _ShowAxisValue are not compared, so resolvers that differ
			// only in those count as equal.
			return (shiftHeld == avr.shiftHeld);
		}

		/// <summary>
		/// Returns HashCode.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Swaps GreaterThan and LessThan; any other condition, such as None, comes back unchanged.
		/// </summary>
		private HighlightCondition Invert(HighlightCondition dt)
		{
			switch (dt)
			{
				case HighlightCondition.GreaterThan:
					return HighlightCondition.LessThan;
				case HighlightCondition.LessThan:
					return HighlightCondition.GreaterThan;
			}

			return dt;
		}

		/// <summary>
		/// Checks if specified value passes value test specified by user.
		/// </summary>
		/// <param name="value">Value to test against</param>
		protected virtual HighlightState CheckDataValue(double value)
		{
			HighlightCondition dt = _ValuesTest;

			if (shiftHeld)
				dt = Invert(dt);

			// With _Value 10 and GreaterThan, 8 is dimmed while 10 and 12 are highlighted. Any
			// other condition takes the else branch, where 12 is dimmed. An equal value is
			// highlighted under both.
			if (dt == HighlightCondition.GreaterThan)
			{
				if (value < _Value)
					return HighlightState.Dimmed;
			}
			else if (value > _Value)
				return HighlightState.Dimmed;

			return HighlightState.Highlighted;
		}

		/// <summary>
		/// Returns needed highlight state.
		/// </summary>
		/// <param name="itemType">Item type.</param>
		/// <param name="item">Item.</param>
		/// <returns></returns>
		public virtual HighlightState GetState(HighlightType itemType, object item)
		{
			switch (itemType)
			{
				case HighlightType.Series:
				case HighlightType.SeriesPoint:
				{
					SeriesPointInfo spi = (SeriesPointInfo)(item);
					int series = spi.Series;

					// A negative index means the item belongs to no series.
					if (series < 0)
						return HighlightState.Normal;

					// The base Series is -1, so only a subclass that picks a series dims the
					// others here.
					if ((Series >= 0) && (series != Series))
						return HighlightState.Dimmed;

					SeriesAttributes s = _Chart.Series[spi.Series];

					if ((_Pane != null) && (_Pane != s.Pane))
						return HighlightState.Normal;

					Axis ax;
					IDataArray data;

					if (_Axis.IsY())
					{
						ax = s.AxisY;
						data = _Chart.Data.Y;
					}
					else
					{
						ax = s.AxisX;
						data = _Chart.Data.X;
					}

					if (ax != _Axis)
						return HighlightState.Dimmed;

					// Whole-series items stop here as Normal once their axis matches, as do points
					// when there is no data or no condition; only individual points get the value
					// test.
					if (!data.HasData || (_ValuesTest == HighlightCondition.None) || (itemType != HighlightType.SeriesPoint))
						return HighlightState.Normal;

					int pt = spi.Point;

					// A point-less hit on a matching series counts as highlighted.
					if (pt < 0)
						return HighlightState.Highlighted;

					HighlightState ds = CheckDataValue(data[series, pt]);

					// A segment between connected markers passes only if both ends pass. For
					// example, pt 3 with 5 points also tests data[series, 4]; the last point has
					// no next one, so it is tested alone.
					if (spi.InBetween && spi.ConnectedMarkers && (ds == HighlightState.Highlighted) && (pt + 1 < _Chart.Data.Points))
						ds = CheckDataValue(data[series, pt + 1]);

					return ds;
				}

				case HighlightType.Axis:
				case HighlightType.AxisValue:
				{
					AxisValue av = (AxisValue)item;
					Axis ax = av.Axis;

					// On the same axis, the axis itself is highlighted, and an axis value is
					// highlighted only when it equals _Value, or left Normal when _ShowAxisValue
					// is false.
					if (ax == _Axis)
					{
						if (itemType != HighlightType.AxisValue)
							return HighlightState.Highlighted;

						if (!_ShowAxisValue)
							return HighlightState.Normal;

						if (_Value == av.Value)
							return HighlightState.Highlighted;
						else
							return HighlightState.Dimmed;
					}

					// Other axes with the same orientation on the same pane are dimmed; all the
					// rest stay normal.
					if (ax.IsY() != _Axis.IsY())
						return HighlightState.Normal;

					if (ax.GetPane() != _Axis.GetPane())
						return HighlightState.Normal;

					return HighlightState.Dimmed;
				}

				case HighlightType.AxisSection:
				{
					if (_ShowAxisValue)
						return HighlightState.Dimmed;

					return HighlightState.Normal;
				}

				case HighlightType.AxisSectionText:
				{
					AxisSectionTest ast = (AxisSectionTest)item;

					if (ast.Axis == _Axis)
						return HighlightState.Normal;
					else
						return HighlightState.Dimmed;
				}

				case HighlightType.CustomGridLine:
				{
					CustomGridLine ast = (CustomGridLine)item;

					if (ast.Axis.GetPane() == _Axis.GetPane())
						return HighlightState.Dimmed;

					return HighlightState.Normal;
				}

				case HighlightType.Point:
				case HighlightType.Attributes:
				{
					return HighlightState.Normal;
				}
			}

			return HighlightState.Normal;
		}

		protected virtual int Series
		{
			get { return -1; }
		}

		/// <summary>
		/// Checks if particular highlighting area can be highlighted.
		/// </summary>
		/// <param name="itemType">Type of highlight area.</param>
		/// <param name="item">Represents area inside Chart that can be highlighted.</param>
		/// <returns></returns>
		public Highlightable CanHighlight(HighlightType itemType, object item)
		{
			switch (itemType)
			{
				case HighlightType.Axis:
				case HighlightType.AxisValue:
					// The caller's AxisValue is overwritten so it refers to this resolver's axis
					// and value.
					if ((itemType == HighlightType.AxisValue) && !_ShowAxisValue)
						return Highlightable.No;
					AxisValue av = (AxisValue)item;
					av.Axis = _Axis;
					av.Value = _Value;
					return Highlightable.Yes;

				case HighlightType.SeriesPoint:
					if (_ValuesTest != HighlightCondition.None)
						return Highlightable.Yes | Highlightable.Unknown;
					return Highlightable.No;

				case HighlightType.Series:
					// Series items apply when there is no value test or a subclass has chosen a
					// series.
					if ((_ValuesTest == HighlightCondition.None) || (Series >= 0))
						return Highlightable.Yes | Highlightable.Unknown;
					return Highlightable.No;
			}
			return Highlightable.No;
		}

		bool IHighlightResolver.OnKey(bool pressed, KeyEventArgs e)
		{
			var ret = false;

			// The state changes only when Shift changes and the condition can be inverted;
			// returning true reports that highlighting must be recomputed.
			if ((shiftHeld != e.Shift) && (_ValuesTest != Invert(_ValuesTest)))
			{
				shiftHeld = e.Shift;
				ret = true;
			}

			return ret;
		}

		HighlightingEventArgs IHighlightResolver.GetHighlightingEventArgs()
		{
			return new HighlightingEventArgs(_Axis);
		}
	}
}
