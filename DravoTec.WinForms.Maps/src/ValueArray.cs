/*
 * Fixed-length array of doubles with bounds-tolerant writes and culture-aware comma joining.
 */
namespace DravoTec.WinForms.Maps
{
    using System.Globalization;
    using System.Reflection;

    [DefaultMember("Item")]
    internal class ValueArray
    {
        internal double[] Values;

        internal ValueArray(int nPts)
        {
            this.Values = new double[nPts];
        }

        public int GetLength()
        {
            return this.Values.Length;
        }

        public double GetValue(int index)
        {
            return this.Values[index];
        }

        /// <summary>
        /// Joins values with commas, formatting each with the given culture. An empty array returns
        /// null, not an empty string. Example: 1.5 and 2 with the invariant culture give "1.5,2".
        /// </summary>
        internal string FormatValues(CultureInfo ci)
        {
            string text = null;
            foreach (double value in this.Values)
            {
                if (text == null)
                {
                    text = value.ToString(ci);
                    continue;
                }
                text = text + "," + value.ToString(ci);
            }
            return text;
        }

        /// <summary>
        /// An index at or past the end is ignored silently. A negative index still throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void SetValue(int index, double value)
        {
            if (index < this.Values.Length)
            {
                this.Values[index] = value;
            }
        }
    }
}
