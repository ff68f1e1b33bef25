/*
 * Lets an axis act as a source of chart legend entries and holds the axis's public settings. For
 * the legend, the properties and CountVisible decide whether and how many entries appear.
 * BeforeLoop then sets a point range and step on the shared PaintMarkBase, and each NextItem call
 * advances that cursor and picks the key and text for one point. GetTextExtent uses the same order
 * of label sources to size the legend. Most property setters store their value and then call
 * Repaint with flags naming what must be recomputed.
 */
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;
using System;
using System.Drawing;
using System.ComponentModel;

using System.Globalization;

namespace DravoTec.WinForms
{
    #region Axis class

    public abstract partial class Axis : AxisSectionBase, IPersistable, ILegendItemCollection, IScrollBarContainer, IUIObjPaint, IUIObjectTrack, IHighlightObject, IRequiresAmbient, IRequiresIndex, IDisposable {

        #region ILegendItemCollection members
        /// <summary>
        /// Shown in the legend unless the gallery has a custom legend; otherwise shown for
        /// one-series or each-bar charts, or whenever key labels exist.
        /// </summary>
        bool ILegendItemCollection.ShowInLegend {
            get {
                if ((Ambient.ScaleInfo.m_dwTypeProp & GalleryProp.CustomLegend) != 0)
                    return false;
                return (Ambient.ScaleInfo.m_dwTypeProp & GalleryProp.OneSeries) != 0 ||
                    Ambient.ScaleInfo.IsFlag(AttributesFlags.EachBar) ||
                    (this.keyLabelCollection != null && this.keyLabelCollection.Count > 0);
            }
        }

        /// <summary>
        /// Only when some labels are empty does the count differ from m_nNumMark. If every point is
        /// a mark, all empties count; otherwise only the visible window starting at minTickCount is
        /// checked. For example, 5 marks from index 10, with labels 12 and 14 empty, gives 3.
        /// </summary>
        int ILegendItemCollection.CountVisible() {
            if (this.labelCollection != null && this.labelCollection.CountNotEmpty != this.labelCollection.Count) {
                if (Ambient.ScaleInfo.m_nNumMark == Ambient.ScaleInfo.m_pointCount) {

                    return this.labelCollection.CountNotEmpty;
                } else {
                    int count = Ambient.ScaleInfo.m_nNumMark;
                    for (int i = 0; i < Ambient.ScaleInfo.m_nNumMark; i++) {
                        if (labelCollection[this.minTickCount + i].Length == 0)
                            count--;
                    }
                    return count;
                }
            }
            return Ambient.ScaleInfo.m_nNumMark;
        }

        bool ILegendItemCollection.HasKeyLegends {
            get {
                return this.HasKeyLegends;
            }
        }

        bool HasLegends {
            get { return this.labelCollection != null && this.labelCollection.Count != 0; }
        }

        bool HasKeyLegends {
            get {
                if (this.keyLabelCollection == null) {
                    return false;
                }

                return (this.keyLabelCollection.Count != 0);
            }
        }

        /// <summary>
        /// Shared X values give each point a numeric label when no text labels exist.
        /// </summary>
        private static bool HasSharedData(ScaleInfoBase scaleInfo) {
            return scaleInfo.m_data.X.HasData && scaleInfo.m_data.X.Shared;
        }

        /// <summary>
        /// Legend lines are drawn only for galleries that need a pen, and never in 3D.
        /// </summary>
        bool ILegendItemCollection.DrawLine(PaintMarkBase paintMark) {
            return ((paintMark.m_dwTypeProp & GalleryProp.NeedPen) != 0) && (!paintMark.IsFlag(AttributesFlags.Show3D));
        }

        void ILegendItemCollection.BeforeLoop(PaintMarkBase paintMark, bool reverse, bool visibleOnly, ref bool done) {
            int pointSign;

            // Visible-only walks start at the scroll position and stop m_nNumMark - 1 points later. Full
            // walks cover every point from 0 to m_pointCount - 1.
            if (visibleOnly) {
                paintMark.m_firstPoint = Ambient.ScaleInfo.m_nScrollPos;
                paintMark.m_lastPoint = Ambient.ScaleInfo.m_nScrollPos + Ambient.ScaleInfo.m_nNumMark - 1;
            } else {
                paintMark.m_firstPoint = 0;
                paintMark.m_lastPoint = paintMark.m_scaleInfo.m_pointCount - 1;
            }
            if (reverse) {
                // Reversing swaps the ends and walks backwards, e.g. scroll 3 with 4 marks gives
                // first 6, last 3, step -1.
                PaintUtils.SwapInts(ref paintMark.m_firstPoint, ref paintMark.m_lastPoint);
                pointSign = -1;
            } else {
                pointSign = 1;
            }
            paintMark.m_pointSign = pointSign;
            // The cursor starts one step before the first point so the first NextItem increment
            // lands exactly on it; BeforeLoop must run before NextItem.
            paintMark.m_currentPoint = paintMark.m_firstPoint - paintMark.m_pointSign;
        }

        void ILegendItemCollection.AfterLoop(PaintMarkBase paintMark) {

        }

        /// <summary>
        /// Every out value is reset first, so a false return leaves key and text null and index -1.
        /// </summary>
        bool ILegendItemCollection.NextItem(PaintMarkBase paintMark, bool first, out string key, out string text, out ILegendBoxItem item, out int index) {
            key = null;
            text = null;
            item = null;
            index = -1;

            // The walk ends once the cursor has reached the last point, so the last point is still
            // returned once.
            if (paintMark.m_currentPoint == paintMark.m_lastPoint) {
                return false;
            }
            paintMark.m_currentPoint += paintMark.m_pointSign;
            index = paintMark.m_currentPoint;
            // Selecting the point and rebuilding GDI objects makes the legend symbol use that
            // point's own colours and attributes.
            paintMark.SelectPoint(-1, paintMark.m_currentPoint, false);
            paintMark.SelectPointUIObject(paintMark.m_currentPoint);
            paintMark.CreateGDIObjects(false);

            // Galleries without markers, and 3D galleries other than Scatter, get a rectangle as
            // their legend symbol.
            if ((paintMark.m_dwTypeProp & GalleryProp.Marker) == 0 ||
                (paintMark.IsFlag(AttributesFlags.Show3D) && paintMark.m_attributesThis.gallery != Gallery.Scatter)) {
                paintMark.m_attributesThis.markerShape = MarkerShape.Rect;
            }

            // Text comes first from the labels, then from the formatted shared X value, then from
            // the key label.
            if (this.HasLegends) {
                text = this.labelCollection[paintMark.m_currentPoint];
            } else if (HasSharedData(paintMark.m_scaleInfo)) {
                text = this.GetActiveFormat().FormatNumber(paintMark.m_scaleInfo.m_data.X[paintMark.m_currentPoint]);
            }
            if (this.HasKeyLegends) {
                key = this.keyLabelCollection[paintMark.m_currentPoint];
            }
            if (text == null) {
                text = key;
            }
            // Without any label, the text is the localized mask filled with the 1-based point
            // number, and a missing key becomes that same number, e.g. point 2 gives key "3".
            if (text == null) {
                CultureInfo culture = Ambient.Culture;
                text = string.Format(culture, Ambient.GetStringFromTable("LegMask.Values"), new object[] { paintMark.m_currentPoint + 1 });
                if (key == null) {
                    key = (paintMark.m_currentPoint + 1).ToString(culture);
                }
            }

            return true;

        }

        /// <summary>
        /// The key width follows the key labels; it is empty when the text itself comes from labels
        /// or shared X data. Otherwise the integer part of maxLimit is measured as a sample number.
        /// </summary>
        Size ILegendItemCollection.GetTextExtent(IGraphicsEx graphics, Font font, out bool multiLine, out Size keySize) {
            if (HasKeyLegends) {
                keySize = this.keyLabelCollection.GetTextExtent(graphics, font, true, out multiLine);
            } else if (HasLegends || HasSharedData(Ambient.ScaleInfo)) {
                keySize = Size.Empty;
            } else {
                multiLine = true;
                string number = ((int)maxLimit).ToString(Ambient.Culture);
                keySize = graphics.MeasureString(number, font).ToSize();
            }

            // The returned text size follows the same order of sources as NextItem, and multiLine
            // is always set again here.
            if (HasLegends) {
                return this.labelCollection.GetTextExtent(graphics, font, true, out multiLine);
            } else if (HasSharedData(Ambient.ScaleInfo)) {
                multiLine = false;
                return this.MeasureLabels(graphics, font, true);
            } else {
                multiLine = true;
                string text = string.Format(Ambient.Culture, Ambient.GetStringFromTable("LegMask.Values"), new object[] { (int)maxLimit });
                return graphics.MeasureString(text, font).ToSize();
            }
        }

        /// <summary>
        /// The resolver takes the item's point index with -1 in its series slot, Immediate is added
        /// to the mode, and the call always reports success.
        /// </summary>
        bool ILegendItemCollection.GetHighlightArgs(Chart chart, int index, HighlightEventArgs args) {
            args.Resolver = new SeriesPointResolver(chart, -1, index, false);
            args.Mode |= HighlightModes.Immediate;
            return true;
        }

        /// <summary>
        /// Falls back from labels to key labels and finally to the Labels property, which creates
        /// the label collection on first use.
        /// </summary>
        ILabelCollection ILegendItemCollection.Labels {
            get {
                ILabelCollection labelCols = null;

                if (this.labelCollection != null) {
                    labelCols = this.labelCollection;
                } else {
                    labelCols = this.keyLabelCollection;
                }
                if (labelCols == null) {
                    labelCols = this.Labels;
                }

                return labelCols;
            }
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Created on first read and kept in secondaryFormat after that.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ValueFormat DataFormat {
            get {
                if (secondaryFormat == null)
                    secondaryFormat = new ValueFormat(Ambient);
                return secondaryFormat;
            }
        }

        [NotifyParentProperty(true)]
        [EldevexDescription("Axis.ScaleUnit")]
        [DefaultValue(1d)]
        public double ScaleUnit {
            get { return scaleUnitValue; }
            // Zero is stored as 1. Any pending repaintFlags are kept, and a scale recalculation is
            // added.
            set {
                scaleUnitValue = (value == 0) ? 1 : value;
                Repaint(
                    repaintFlags |
                    RepaintFlags.CalcScales |
                    RepaintFlags.Scale);
            }
        }

        [NotifyParentProperty(true)]
        [DefaultValue(0d)]
        [EldevexDescription("Axis.Step")]
        public double Step {
            // In design mode an automatic step reads as 0. A negative value set here is stored,
            // but no repaint is requested.
            get { return (IsAutoStep && Ambient != null && Ambient.DesignMode) ? 0 : stepValue; }
            set {
                stepValue = value;
                if (value >= 0) {
                    Repaint(RepaintFlags.CalcScales | RepaintFlags.Scale);
                }
            }
        }

        [DefaultValue(0d)]
        [NotifyParentProperty(true)]
        [EldevexDescription("Axis.MinorStep")]
        public double MinorStep {
            // In design mode a non-positive minor step reads as 0.
            get { return (minorStepValue <= 0 && Ambient != null && Ambient.DesignMode) ? 0 : minorStepValue; }
            set {
                minorStepValue = value;
                Repaint(RepaintFlags.CalcScales | RepaintFlags.Scale);
            }
        }

        [EldevexDescription("Axis.LogBase")]
        [NotifyParentProperty(true)]
        [DefaultValue(0d)]
        public double LogBase {
            get { return logBaseValue; }
            set {
                logBaseValue = value;
                Repaint(
                    repaintFlags |
                    RepaintFlags.CalcScales |
                    RepaintFlags.Scale |
                    RepaintFlags.PostValue);
            }
        }

        [NotifyParentProperty(true)]
        [EldevexDescription("Axis.Font")]
        public Font Font {
            // The font is resolved against Ambient, so it can come from the chart when none is set
            // on the axis.
            get { return this.ambientFont.Get(Ambient); }
            set {
                ambientFont.Set(value);
                Repaint(repaintFlags | RepaintFlags.Scale);
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public AxisStyles Style {
            get { return styles; }
            set {
                styles = value;
                Repaint(repaintFlags |
                    RepaintFlags.CalcScales |
                    RepaintFlags.Scale |
                    RepaintFlags.ScaleMarks);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public double PixelsPerUnit {
            get { return pixelScale; }
            set {
                logicalBase = value;
                Repaint(RepaintFlags.CalcScales | RepaintFlags.Scale);
            }
        }

        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        [EldevexDescription("Axis.AutoScroll")]
        public bool AutoScroll {
            // AutoScroll is just whether logicalBase is non-zero. Turning it on uses 40 only when
            // no value is set, turning it off clears the value, and a non-zero PixelsPerUnit
            // assignment also turns it on.
            get { return logicalBase != 0; }
            set {
                if (value) {
                    if (logicalBase == 0) {
                        logicalBase = 40;
                    }
                } else {
                    logicalBase = 0;
                }
                Repaint(repaintFlags | RepaintFlags.Scale);
            }
        }

        [NotifyParentProperty(true)]
        [DefaultValue(1d)]
        [EldevexDescription("Axis.LabelValue")]
        public double LabelValue {
            get { return formatScale; }
            // Zero is stored as 1, as in ScaleUnit.
            set {
                formatScale = (value == 0) ? 1 : value;
                Repaint(
                    repaintFlags |
                    RepaintFlags.CalcScales |
                    RepaintFlags.Scale);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public LabelCollection Labels {
            // Created on first access, so reading this property makes HasLegends true as soon as
            // labels are added.
            get {
                if (labelCollection == null) {
                    labelCollection = CreateLabels();
                }
                return (LabelCollection)labelCollection;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LabelCollection KeyLabels {
            // Created on first access, like Labels, and it backs HasKeyLegends.
            get {
                if (keyLabelCollection == null) {
                    keyLabelCollection = CreateLabels();
                }
                return (LabelCollection)keyLabelCollection;
            }
        }

        [NotifyParentProperty(true)]
        [EldevexDescription("Axis.LabelAngle")]
        public Int16 LabelAngle {
            get { return labelAngleValue; }
            // The angle is normalized first. StaggeredReal is then cleared so the staggered layout
            // is worked out again.
            set {
                labelAngleValue = value;
                GeometryUtils.NormalizeAngleShort(ref labelAngleValue);
                styles &= ~AxisStyles.StaggeredReal;
                Repaint(repaintFlags | RepaintFlags.Scale | RepaintFlags.ScaleMarks);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoScale {
            get { return this.HasStyle(AxisStyles.AutoScale); }
            set { this.SetStyle(AxisStyles.AutoScale, value); }
        }

        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        [EldevexDescription("Axis.Notify")]
        public bool Notify {
            get { return this.HasStyle(AxisStyles.Notify); }
            set {
                this.SetStyle(AxisStyles.Notify, value);
                this.Repaint();
            }
        }

        [NotifyParentProperty(true)]
        [DefaultValue(0)]
        [EldevexDescription("Axis.FirstLabel")]
        public int FirstLabel {
            get { return firstLabelIndex; }
            set {
                firstLabelIndex = value;
                Repaint(RepaintFlags.Scale);
            }
        }

        [NotifyParentProperty(true)]
        [EldevexDescription("Axis.Staggered")]
        public bool Staggered {
            get { return this.HasStyle(AxisStyles.Show2Levels); }
            // Maps onto the Show2Levels style; StaggeredReal is cleared as in LabelAngle.
            set {
                this.SetStyle(AxisStyles.Show2Levels, value);
                styles &= ~AxisStyles.StaggeredReal;
                Repaint(repaintFlags | RepaintFlags.CalcScales | RepaintFlags.Scale | RepaintFlags.ScaleMarks);
            }
        }

        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        [EldevexDescription("Axis.Inverted")]
        public bool Inverted {
            get { return this.HasStyle(AxisStyles.Inverted); }
            set {
                // minimum equal to double.MaxValue means no range is set. Otherwise a range
                // ordered against the new orientation is reset, e.g. minimum 0 and maximum 100
                // when inverting.
                if (minimum != double.MaxValue) {
                    if (value ? (minimum < maximum) : (minimum > maximum)) {
                        this.ResetRange();
                    }
                }
                this.SetStyle(AxisStyles.Inverted, value);
                Repaint(
                    RepaintFlags.Ticks |
                    RepaintFlags.MinorTicks |
                    RepaintFlags.TicksLabels |
                    RepaintFlags.ScaleLabels |
                    RepaintFlags.Scale |
                    RepaintFlags.Inverted);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Separation {
            get { return separation; }
            set {
                separation = value;
                Repaint(repaintFlags | RepaintFlags.Scale);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        [EldevexDescription("Axis.Line")]
        public Line Line {
            get { return axisLine; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ScrollPosition {
            get { return this.minTickCount; }
            // Negative positions clamp to 0, and nothing happens if the value is unchanged.
            // minTickCount is also the first label index used by CountVisible.
            set {
                int _value = value;
                if (_value < 0) {
                    _value = 0;
                }
                if (_value != this.minTickCount) {
                    this.minTickCount = _value;
                    // While repainting is disabled, only the position is stored; the scroll range
                    // and scales are not updated.
                    if (this.RepaintDisable == 0) {
                        this.UpdateScrollRange(Ambient.ScaleInfo);

                        this.Repaint(RepaintFlags.CalcScales | RepaintFlags.Scale);
                    }
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ScrollSize {
            get {
                // Scale info is refreshed first so scrollLength matches the current data and size.
                Ambient.UpdateScaleInfo(null, false, Rectangle.Empty);
                return this.scrollLength;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Horizontal {
            // Without an Ambient, orientation falls back to whether this is a Y axis.
            get { return (Ambient == null) ? !isYAxis : IsHorizontal(Ambient.ScaleInfo); }
        }

        #endregion

    }
    #endregion
}
