/*
 * Remembers the chart-wide point style (label visibility, font and colours, palette, border
 * colour, line width and style). It also stores flags, a key and a name that it only keeps.
 * SyncFromChart compares each remembered setting with the chart, copies over any that differ and
 * reports whether anything changed. A snapshot made with the parameterless constructor has no
 * chart, so it never syncs.
 */
namespace DravoTec.WinForms.Maps
{
    using DravoTec.WinForms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Fields keep their initial defaults (empty colours, Dot line style) only when the
    /// parameterless constructor is used. The Chart constructor overwrites them.
    /// </summary>
    internal class PointStyleSnapshot
    {
        private string palette = string.Empty;
        private Color borderColor = Color.Empty;
        private Color textColor = Color.Empty;
        private int lineWidth;
        private DashStyle lineStyle = DashStyle.Dot;
        private bool showPointLabels;
        private bool flagged;
        private bool synced;
        private bool applied;
        private Font labelFont;
        private string key;
        private string name;
        private Chart chart;

        public PointStyleSnapshot()
        {
        }

        /// <summary>
        /// Copies the chart's current values, so a SyncFromChart called right away finds no
        /// differences.
        /// </summary>
        public PointStyleSnapshot(Chart Ch)
        {
            this.chart = Ch;
            this.showPointLabels = this.chart.AllSeries.PointLabels.Visible;
            this.labelFont = this.chart.AllSeries.PointLabels.Font;
            this.palette = this.chart.Palette;
            this.borderColor = this.chart.AllSeries.Border.Color;
            this.lineWidth = this.chart.AllSeries.Line.Width;
            this.lineStyle = this.chart.AllSeries.Line.Style;
            this.textColor = this.chart.AllSeries.PointLabels.TextColor;
        }

        internal bool GetLabelsVisible()
        {
            return this.showPointLabels;
        }

        internal void SetLabelsVisible(bool value)
        {
            this.showPointLabels = value;
        }

        internal bool GetFlagged()
        {
            return this.flagged;
        }

        internal void SetFlagged(bool value)
        {
            this.flagged = value;
        }

        internal Font GetLabelFont()
        {
            return this.labelFont;
        }

        internal void SetLabelFont(Font value)
        {
            this.labelFont = value;
        }

        internal bool GetSynced()
        {
            return this.synced;
        }

        internal void SetSynced(bool value)
        {
            this.synced = value;
        }

        internal string GetPalette()
        {
            return this.palette;
        }

        internal void SetPalette(string value)
        {
            this.palette = value;
        }

        internal string GetKey()
        {
            return this.key;
        }

        internal void SetKey(string value)
        {
            this.key = value;
        }

        internal string GetName()
        {
            return this.name;
        }

        internal void SetName(string value)
        {
            this.name = value;
        }

        private Color GetBorderColor()
        {
            return this.borderColor;
        }

        private void SetBorderColor(Color value)
        {
            this.borderColor = value;
        }

        private int GetLineWidth()
        {
            return this.lineWidth;
        }

        private void SetLineWidth(int value)
        {
            this.lineWidth = value;
        }

        private DashStyle GetLineStyle()
        {
            return this.lineStyle;
        }

        private void SetLineStyle(DashStyle value)
        {
            this.lineStyle = value;
        }

        private Color GetTextColor()
        {
            return this.textColor;
        }

        private void SetTextColor(Color value)
        {
            this.textColor = value;
        }

        /// <summary>
        /// Set to true by SyncFromChart when label visibility or font changes. Nothing in this
        /// class resets it.
        /// </summary>
        public bool GetApplied()
        {
            return this.applied;
        }

        public void SetApplied(bool value)
        {
            this.applied = value;
        }

        /// <summary>
        /// Returns false with no chart. Otherwise it checks all seven settings without stopping at
        /// the first difference, and returns true if any was copied. Only label visibility and font
        /// changes also mark the snapshot as applied.
        /// </summary>
        public bool SyncFromChart()
        {
            if (this.chart == null)
            {
                return false;
            }
            bool flag = false;
            if (this.GetLabelsVisible() != this.chart.AllSeries.PointLabels.Visible)
            {
                this.SetLabelsVisible(this.chart.AllSeries.PointLabels.Visible);
                this.SetApplied(true);
                flag = true;
            }
            // Font does not overload !=, so this compares references. A new Font object with
            // identical settings still counts as a change.
            if (this.GetLabelFont() != this.chart.AllSeries.PointLabels.Font)
            {
                this.SetLabelFont(this.chart.AllSeries.PointLabels.Font);
                this.SetApplied(true);
                flag = true;
            }
            // String inequality compares by value, so only an actual palette name change counts.
            if (this.GetPalette() != this.chart.Palette)
            {
                this.SetPalette(this.chart.Palette);
                flag = true;
            }
            if (this.GetBorderColor() != this.chart.AllSeries.Border.Color)
            {
                this.SetBorderColor(this.chart.AllSeries.Border.Color);
                flag = true;
            }
            if (this.GetTextColor() != this.chart.AllSeries.PointLabels.TextColor)
            {
                this.SetTextColor(this.chart.AllSeries.PointLabels.TextColor);
                flag = true;
            }
            if (this.GetLineWidth() != this.chart.AllSeries.Line.Width)
            {
                this.SetLineWidth(this.chart.AllSeries.Line.Width);
                flag = true;
            }
            if (this.GetLineStyle() != this.chart.AllSeries.Line.Style)
            {
                this.SetLineStyle(this.chart.AllSeries.Line.Style);
                flag = true;
            }
            return flag;
        }
    }
}
