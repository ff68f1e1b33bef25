/*
 * Read-only view over chart data, as a plain or an extended data array. It adds totals by point,
 * by series and overall. The indexer prefers the extended array when there is one. The totals and
 * NValues take their counts from ExtendedData.Data. Cells equal to HiddenValue are left out of
 * every sum.
 */
namespace DravoTec.WinForms.Maps
{
    using DravoTec.WinForms.Internal;

    public class MapDataObj
    {
        /// <summary>
        /// Cells holding exactly this value are skipped by all three totals.
        /// </summary>
        private const double HiddenValue = 1e108;

        internal IDataArrayEx ExtendedData;
        internal IDataArray Data;

        internal MapDataObj(IDataArrayEx dary)
        {
            this.ExtendedData = dary;
        }

        internal MapDataObj(IDataArray d)
        {
            this.Data = d;
            // The chart's arrays are extended ones handed on as IDataArray; they give the counts.
            this.ExtendedData = d as IDataArrayEx;
        }

        /// <summary>
        /// Sums every visible value across all series and points. Series and point counts come from
        /// ExtendedData, so this needs an extended array.
        /// </summary>
        public double GetAllTotal()
        {
            double total = 0.0;
            for (int point = 0; point < this.NValues; point++)
            {
                for (int series = 0; series < this.ExtendedData.Data.Series; series++)
                {
                    double value = this[series, point];
                    if (value != HiddenValue)
                    {
                        total += value;
                    }
                }
            }
            return total;
        }

        /// <summary>
        /// Returns -1.0 for an out-of-range point. Otherwise it sums that point over every series.
        /// Example: series values 3 and HiddenValue give 3.
        /// </summary>
        public double GetPointTotal(int point)
        {
            if ((point < 0) || (point >= this.ExtendedData.Data.Points))
            {
                return -1.0;
            }
            double total = 0.0;
            for (int i = 0; i < this.ExtendedData.Data.Series; i++)
            {
                double value = this[i, point];
                if (value != HiddenValue)
                {
                    total += value;
                }
            }
            return total;
        }

        /// <summary>
        /// Returns -1.0 for an out-of-range series. Otherwise it sums that series over NValues
        /// points.
        /// </summary>
        public double GetSeriesTotal(int series)
        {
            if ((series < 0) || (series >= this.ExtendedData.Data.Series))
            {
                return -1.0;
            }
            double total = 0.0;
            for (int i = 0; i < this.NValues; i++)
            {
                double value = this[series, i];
                if (value != HiddenValue)
                {
                    total += value;
                }
            }
            return total;
        }

        public int NValues
        {
            get
            {
                return this.ExtendedData.Data.Points;
            }
        }

        public double this[int series, int point]
        {
            get
            {
                if (this.ExtendedData != null)
                {
                    return this.ExtendedData[series, point];
                }
                return this.Data[series, point];
            }
        }
    }
}
