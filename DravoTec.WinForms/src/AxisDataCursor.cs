/*
 * Walks an axis data array as a cursor, moving a current value forward in steps and counting how
 * many data entries each step covers. The constructor resets the cursor. SeekValue places it,
 * repeated AdvanceValue calls move it on, and ResolveValue reports the value the last advance
 * reached. Hidden values are skipped throughout. Subclasses supply TransformValue.
 */
using System;

namespace DravoTec.WinForms
{
	internal abstract class AxisDataCursor
	{
		protected double unitScale;
        protected Axis axis;
        private IDataArray data;
        private double lastValue;
        private int index;
        private double currentValue;
        private bool hasData;
        private int dataCount;
        protected bool isInverted;
        /// <summary>
        /// Applied repeatedly in AdvanceValue until the current value reaches the next visible
        /// entry. It must increase the value, or that loop never ends.
        /// </summary>
        protected abstract double TransformValue(double value);
		public AxisDataCursor(Axis axis, IDataArray data, int count)
		{
            this.data = data;
            this.axis = axis;
            this.dataCount = count;
            this.InitializeData();
		}
        /// <summary>
        /// Returns a count of consumed entries, not an axis value. Example: data 0,1,2,5 at index
        /// 0, current 0, step 2: the target becomes 2, so entries 0, 1 and 2 are consumed and 5
        /// stops the loop. Index becomes 3 and the result is 3, or 2 with excludeLast.
        /// </summary>
        protected double AdvanceValue(bool excludeLast, double step, ref double previous)
		{
            if (!this.hasData)
                return step;

            int xCount = this.dataCount;
            if (this.index >= xCount)
            {
                previous = this.lastValue = this.currentValue;
                return step;
            }

            double value = this.currentValue;
            int consumed = 0;
            previous = this.currentValue;
            this.currentValue += step;
            double tolerance = step / 1000000.0;
            bool reachedEnd = false;
            for (;;)
            {
                double element = this.data[this.index + consumed];
                if (!DataValues.IsHiddenValue(element))
                {
                    value = element;
                    if (value > this.currentValue + tolerance)
                    {
                        if (consumed != 0)
                            break;
                        // Only the first entry of a step may stretch the step; later entries
                        // beyond it end the step instead.
                        while (value > this.currentValue + tolerance)
                            this.currentValue = this.TransformValue(this.currentValue);
                    }
                }
                consumed++;
                if (this.index + consumed >= xCount)
                {
                    reachedEnd = true;
                    break;
                }
            }

            // At the end of the data, the cursor lands on the last visible value. A mismatch
            // counts one extra entry.
            if (reachedEnd)
            {
                if (System.Math.Abs(value - this.currentValue) > tolerance)
                    consumed++;
                else
                    this.index++;
                this.currentValue = value;
            }

            this.index += consumed;
            this.lastValue = this.currentValue;
            return excludeLast ? consumed - 1 : consumed;
		}
        protected void InitializeData()
		{
            this.index = 0;
            this.hasData = this.data != null && this.data.HasData;
		}
        protected double SeekValue(double value, double offset)
		{
			if (!this.hasData)
				return value;

			// The start index is the truncated distance from offset; hidden entries after it are
			// skipped.
			this.index = (int)(value - offset);
			this.currentValue = this.data[this.index];
			while (DataValues.IsHiddenValue(this.currentValue))
			{
				this.index++;
				if (this.index >= this.dataCount)
				{
					// Only hidden entries remain, so the cursor turns data-less and falls back to
					// the axis minimum.
					this.hasData = false;
					this.unitScale = 1;
					return this.axis.Min;
				}
				this.currentValue = this.data[this.index];
			}
			return this.currentValue;
		}
        protected double ResolveValue(double value)
		{
            if (!this.hasData) return value;
            return this.lastValue;
		}
		public bool HasDataSource()
		{
			return this.hasData;
		}
	};
}
