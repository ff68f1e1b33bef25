using System;
using System.Windows.Forms;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
    /// <summary>
    /// Formulas to be used when compacting data.
    /// </summary>
    public sealed class CompactFormulas
    {
        /// <summary>
        /// Disable constructor.
        /// </summary>
        private CompactFormulas() {}

        #region Formulas
        /// <summary>
        /// Handler for min.
        /// </summary>
        private static double MinFormula(IDataArray values, int offset, int startPosition, int endPosition)
        {
            // Starting at positive infinity lets the first value always win; if endPosition is
            // less than startPosition the loop never runs and infinity is returned.
            double result = Double.PositiveInfinity;
            for (int i = startPosition; i <= endPosition; i++)
            {
                double val = values[offset, i];
                if (val < result)
                    result = val;
            }
            return result;
        }

        /// <summary>
        /// Handler for max.
        /// </summary>
        private static double MaxFormula(IDataArray values, int offset, int startPosition, int endPosition)
        {
            // Starting at negative infinity lets the first value always win; an empty range
            // returns negative infinity.
            double result = Double.NegativeInfinity;
            for (int i = startPosition; i <= endPosition; i++)
            {
                double val = values[offset, i];
                if (val > result)
                    result = val;
            }
            return result;
        }

        /// <summary>
        /// Handler for average.
        /// </summary>
        private static double AverageFormula(IDataArray values, int offset, int startPosition, int endPosition)
        {
            double result = 0;
            // Range is inclusive at both ends, so positions 4 through 7 give a count of 4. An
            // empty range gives a count of zero or less, and the division then yields NaN or
            // infinity instead of throwing.
            int count = endPosition - startPosition + 1;
            for (int i = startPosition; i <= endPosition; i++)
            {
                result += values[offset, i];
            }
            // Floating point division, so a sum of 10 over 4 points gives 2.5.
            return result / count;
        }
        #endregion
        #region Public Formulas
        /// <summary>
        /// Gets a handler for first.
        /// </summary>
        private static double FirstFormula(IDataArray values, int offset, int startPosition, int endPosition)
        {
            return values[offset, startPosition];
        }
        /// <summary>
        /// Gets a handler for last.
        /// </summary>
        private static double LastFormula(IDataArray values, int offset, int startPosition, int endPosition)
        {
            return values[offset, endPosition];
        }
        /// <summary>
        /// Gets a handler for hi low close.
        /// </summary>
        private static double HiLowCloseFormula(IDataArray values, int offset, int startPosition, int endPosition)
        {
            // Offset selects the value within the point: offset 0 takes the minimum, offset 2 the
            // maximum, and any other offset takes the last value in the range.
            switch(offset)
            {
                case 0:
                    return MinFormula(values, offset, startPosition, endPosition);
                case 2:
                    return MaxFormula(values, offset, startPosition, endPosition);
                default:
                    return LastFormula(values, offset, startPosition, endPosition);
            }                     
        }

        /// <summary>
        /// Gets a handler for open hi low close.
        /// </summary>
        private static double OpenHiLowCloseFormula(IDataArray values, int offset, int startPosition, int endPosition)
        {
            // Offset 0 takes the minimum, 1 the first value, 3 the maximum; every other offset,
            // including 2, takes the last value in the range.
            switch(offset)
            {
                case 0:
                    return MinFormula(values, offset, startPosition, endPosition);
                case 1:
                    return FirstFormula(values, offset, startPosition, endPosition);
                case 3:
                    return MaxFormula(values, offset, startPosition, endPosition);
                default:
                    return LastFormula(values, offset, startPosition, endPosition);
            }                     
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a handler for min.
        /// </summary>
        public static CompactFormulaHandler Min
        {
            // Each read builds a new delegate over the same static method.
            get { return new CompactFormulaHandler(MinFormula); }
        }
        
        /// <summary>
        /// Gets a handler for max.
        /// </summary>
        public static CompactFormulaHandler Max
        {
            get { return new CompactFormulaHandler(MaxFormula); }
        }

        /// <summary>
        /// Gets a handler for average.
        /// </summary>
        public static CompactFormulaHandler Average
        {
            get { return new CompactFormulaHandler(AverageFormula); }
        }

        /// <summary>
        /// Gets a handler for first.
        /// </summary>
        public static CompactFormulaHandler First
        {
            get { return new CompactFormulaHandler(FirstFormula); }
        }

        /// <summary>
        /// Gets a handler for last.
        /// </summary>
        public static CompactFormulaHandler Last
        {
            get { return new CompactFormulaHandler(LastFormula); }
        }

        /// <summary>
        /// Gets a handler for hi low close.
        /// </summary>
        public static CompactFormulaHandler HiLowClose
        {
            get { return new CompactFormulaHandler(HiLowCloseFormula); }
        }
        /// <summary>
        /// Gets a handler for open hi low close.
        /// </summary>
        public static CompactFormulaHandler OpenHiLowClose
        {
            get { return new CompactFormulaHandler(OpenHiLowCloseFormula); }
        }
        #endregion
        
    }
}
