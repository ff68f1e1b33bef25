/*
 * Works out axis ranges, tick steps, label positions and label text for numeric axes, in either
 * linear or logarithmic form. The axis's LogBase decides the form, with zero meaning linear.
 * ScaleRange widens the data range to round bounds, and ComputeTicks picks a first step and minor
 * step rounded to the label decimals. GetLabelPosition sets unitScale for the pass, which
 * GetLabelValue and TransformValue then use to step between labels.
 */
using System;
using DravoTec.WinForms.Adornments;

namespace DravoTec.WinForms {
	#region Numeric Labels

	/// <summary>
	/// Overrides Labels calculation scheme for those Axes displaying Numeric Labels
	/// </summary>
	class LogAxisScale : AxisDataCursor, AxisScaleData {
		#region Constructors
		public LogAxisScale(Axis axis, IDataArray axisArray, int i) : base(axis, axisArray, i) {
		}
		#endregion

		#region AxisScaleData Members
		public virtual void ScaleRange(ref double a, ref double b) {
			bool forceZero = (axis.Style & AxisStyles.ForceZero) != 0;
			double logBase = axis.LogBase;
			if (logBase == 0.0) {
				if (forceZero) {
					if (a > 0.0)
						a = 0.0;
					if (b < 0.0)
						b = 0.0;
				}
				double dif = System.Math.Abs(b - a);
				if (dif == 0.0)
					return;
				// Starts at the range's power of ten and refines the rounding until the rounded
				// span is within 110% of the data span. For example, a 3 and b 97 give dif 94 and
				// d 10, rounding to 0..100, which is within 103.4, so the loop stops after one
				// pass.
				int order = (int)GeometryUtils.FloorWithTolerance(System.Math.Log10(dif));
				double min = a;
				double max = b;
				do {
					double d = System.Math.Pow(10.0, order);
					max = GeometryUtils.CeilingWithTolerance(b / d) * d;
					if (!forceZero)
						min = GeometryUtils.FloorWithTolerance(a / d) * d;
					order--;
				} while (System.Math.Abs(max - min) > 1.1 * dif);
				a = min;
				b = max;
			} else {
				// On log axes, the bounds go to whole powers of the base around
				// axis.TransformValue of each end.
				if (forceZero)
					a = 0.0;
				else
					a = System.Math.Pow(logBase, GeometryUtils.FloorWithTolerance(axis.TransformValue(a)));
				b = System.Math.Pow(logBase, GeometryUtils.CeilingWithTolerance(axis.TransformValue(b)));
			}
		}

		public virtual void ComputeTicks(double range, ref double min, ref double dif) {
			int order;
			double d;
			AxisFormat axisFormat = axis.LabelsFormat.Format;
			int decimals = AdjustDecimals(axisFormat, axis.LabelsFormat.Decimals);
			// The 0.5 offset picks a power of ten about a third of the range. For example, range
			// 50 gives floor(1.199) = 1 and d = 10.
			order = (int)GeometryUtils.FloorWithTolerance(System.Math.Log10(range) - 0.5);
			d = System.Math.Pow(10, order);
			double factor = System.Math.Pow(10, decimals);
			double first = GeometryUtils.CeilingWithTolerance(min / d) * d;
			// If the rounded first step overshoots min by more than a tenth of the range, a ten
			// times finer step is tried, but only while it stays above the resolution of the label
			// decimals.
			if (first - min > 0.1 * range && d / 10.0 > System.Math.Pow(10.0, -decimals)) {
				d /= 10.0;
				first = GeometryUtils.CeilingWithTolerance(min / d) * d;
			}
			if ((axis.Style & AxisStyles.AutoMinorStep) == 0) {
				dif = 0.0;
			} else if (first >= 2.0 * min) {
				dif = first / 10.0;
			} else {
				// Minor step follows the leading digit of the first step: up to 5 gives 1, 6, 8
				// and 10 give 2, 7 gives 7 and 9 gives 3, all in units of d. A leading 1 is read
				// as 10 at one tenth of d. For example, first 60 and d 10 give dif 20.
				int digit = (int)GeometryUtils.FloorWithTolerance(first / d);
				if (digit == 1) {
					digit = 10;
					d /= 10.0;
				}
				if (digit <= 5) {
					dif = 1.0;
				} else if (digit == 6 || digit == 8 || digit == 10) {
					dif = 2.0;
				} else if (digit == 7) {
					dif = 7.0;
				} else if (digit == 9) {
					dif = 3.0;
				}
				dif *= d;
			}
			if ((axis.Style & AxisStyles.AllowHalf) != 0 && first >= min * 2.0 && first > 2.0 / factor)
				first /= 2.0;
			// Both results are rounded up to the label's decimal precision.
			min = GeometryUtils.CeilingWithTolerance(first * factor) / factor;
			dif = GeometryUtils.CeilingWithTolerance(dif * factor) / factor;
		}

		public virtual double GetLabelPosition(double a, double b, double label_step, ref bool xlab) {
			InitializeData();
			unitScale = System.Math.Abs(label_step);
			a = base.SeekValue(a, b);
			isInverted = xlab;
			if ((axis.Style & AxisStyles.AutoFirstLabel) == 0)
				return 0;
			if (axis.LogBase != 0.0) {
				// Log axes scale the step by LogBase raised to a - b and let stepping start at the
				// base position.
				unitScale *= System.Math.Pow(axis.LogBase, a - b);
				return 0;
			}
			double firstLabel = System.Math.Ceiling(a / unitScale) * unitScale;
			return AdvanceValue(true, firstLabel - a, ref firstLabel);
		}

		public virtual double GetLabelValue(double value, double step, out bool first, out bool usetaily, ref double fix) {
			usetaily = true;
			first = HasDataSource();
			value = ResolveValue(value);
			double logBase = axis.LogBase;
			if (logBase != 0) {
				// When the next value would pass the decade's upper bound, the step grows by the
				// base factor. Otherwise, only the decade value gets a label, unless intermediate
				// labels are asked for.
				if (value + unitScale > unitScale * logBase + unitScale / logBase) {
					unitScale *= logBase;
					usetaily = true;
				} else {
					usetaily = value == unitScale || (axis.Style & AxisStyles.ShowIntermediateLogLabels) != 0;
				}
			}
			return AdvanceValue(false, unitScale, ref fix);
		}

		protected override double TransformValue(double value) {
			return value + unitScale;
		}

		public virtual String FormatValue(double value, ValueFormat valueFormat) {
			return valueFormat.FormatNumber(value);
		}
		#endregion

		#region Implementation
		/// <summary>
		/// Scientific labels subtract the magnitude order of the largest bound. For example, a max
		/// of 5000 gives ceil(3.699) - 1 = 3, so three fewer decimals. Percentages add two decimals
		/// because values are scaled by 100.
		/// </summary>
		int AdjustDecimals(AxisFormat axisFormat, int decimals) {
			switch (axisFormat) {
			case AxisFormat.Scientific:
				{
					double d = System.Math.Max(System.Math.Abs(axis.Min), System.Math.Abs(axis.Max));
					int order = (int)(System.Math.Ceiling(System.Math.Log10(d)) - 1.0);
					decimals -= order;
					break;
				}
			case AxisFormat.Percentage:
				decimals += 2;
				break;
			}
			return decimals;
		}
		#endregion
	}

	#endregion
}
