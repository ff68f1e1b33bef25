using System;

namespace DravoTec.WinForms {
	#region Custom Steps

	/// <summary>
	/// Scale of an axis with CustomSteps: labels start at the first label position and are
	/// spaced by the given steps in turn; past the last step, the last one repeats. The range is
	/// not rounded.
	/// </summary>
	class CustomStepsScaleData : AxisScaleData {
		double[] steps;
		int index;

		public CustomStepsScaleData(Axis axis, double[] steps) {
			this.steps = steps;
		}

		#region AxisScaleData Members
		public void ScaleRange(ref double a, ref double b) {
		}

		public void ComputeTicks(double range, ref double min, ref double dif) {
			min = steps[0];
		}

		/// <summary>
		/// Starts the step sequence again; the first label sits at the start value.
		/// </summary>
		public double GetLabelPosition(double a, double b, double labelStep, ref bool xlab) {
			index = 0;
			return 0;
		}

		public double GetLabelValue(double value, double step, out bool first, out bool usetaily, ref double fix) {
			first = false;
			usetaily = true;
			double next = steps[Math.Min(index, steps.Length - 1)];
			index++;
			return next;
		}

		public bool HasDataSource() {
			return false;
		}

		public String FormatValue(double value, ValueFormat valueFormat) {
			return valueFormat.FormatNumber(value);
		}
		#endregion
	}

	#endregion
}
