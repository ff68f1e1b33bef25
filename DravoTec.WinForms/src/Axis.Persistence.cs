/*
 * Sets up an axis's scale: the range it shows, zooming, designer serialization hints, saving and
 * loading through IPersistable, and the per-draw work that turns settings into a pixel range.
 * SetScrollView clamps a requested range to the validated limits (minLimit/maxLimit), stores it as
 * pixelMin/pixelMax via TransformValue and requests a repaint. Zoom and ZoomOff share hasChanged
 * and lastValue: the first Zoom saves logicalBase and ZoomOff puts it back. Serialize stores or
 * loads each group of fields according to the FileContents flags. DrawAxis runs a fixed sequence
 * of steps on every draw, and CreateScaleData chooses which scale-data object drives it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime;

using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;
using DravoTec.WinForms.Adornments;

namespace DravoTec.WinForms
{
    public abstract partial class Axis : AxisSectionBase, IPersistable, ILegendItemCollection, IScrollBarContainer,
        IUIObjPaint, IUIObjectTrack, IHighlightObject, IRequiresAmbient, IRequiresIndex, IDisposable
    {
        #region Public members
        /// <summary>
        /// The setter stores a copy of the caller's array, so later edits to that array do not
        /// reach the axis. The getter returns the internal array itself, so edits through it skip
        /// the repaint. A non-null value makes CreateScaleData build CustomStepsScaleData instead
        /// of a date or log scale, and null turns that off.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double[] CustomSteps
        {
            get
            {
                return breakPoints;
            }
            set
            {
                if (value == null)
                {
                    breakPoints = null;
                }
                else
                {
                    breakPoints = new double[value.Length];
                    value.CopyTo(breakPoints, 0);
                }

                Repaint(RepaintFlags.Scale | RepaintFlags.Layout);
            }
        }

        /// <summary>
        /// Backed by heightScale, which starts at 1.5 in the constructor and in Serialize. The
        /// setter keeps whatever repaintFlags are already pending and adds Layout.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double LineSpacing
        {
            get
            {
                return heightScale;
            }
            set
            {
                heightScale = value;
                Repaint(repaintFlags | RepaintFlags.Layout);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CustomGridLineCollection CustomGridLines
        {
            // The collection is created on first read, so reading the property leaves an empty
            // collection behind. ShouldSerializeCustomGridLines still skips it because its Count
            // is 0.
            get
            {
                if (customGridLines == null)
                {
                    customGridLines = new CustomGridLineCollection(Ambient, this);
                }

                return customGridLines;
            }
        }

        [EldevexDescription("Axis.Sections")]
        [Editor("DravoTec.Designer.CfxCollectionEditor,DravoTec.Designer, Version=7.0.1500.0", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AxisSectionCollection Sections
        {
            // Created lazily like CustomGridLines. With Content visibility the designer writes out
            // the items, but only when ShouldSerializeSections finds at least one.
            get
            {
                if (sections == null)
                {
                    sections = new AxisSectionCollection(Ambient, this);
                }

                return sections;
            }
        }

        public void SetScrollView(double min, double max)
        {
            // Scale info is refreshed first so that the m_bUseXData flag read below matches the
            // current data.
            Ambient.UpdateScaleInfo(null, false, Rectangle.Empty);
            ScaleInfoBase scaleInfo = Ambient.ScaleInfo;

            // When ShouldMeasure is true, the range is widened by half a unit on each side, so
            // 2..5 becomes 1.5..5.5. GetScrollView removes the same half unit for an X axis that
            // does not use X data.
            if (ShouldMeasure(scaleInfo.m_bUseXData))
            {
                min -= 0.5;
                max += 0.5;
            }

            // The constructor sets minLimit to double.MaxValue and maxLimit to double.MinValue,
            // which makes them inverted. In that state Min and Max leave the request unchanged,
            // and the method returns whenever min <= max.
            if (minLimit > maxLimit)
            {
                min = Math.Min(min, minLimit);
                max = Math.Max(max, maxLimit);
                if (min <= max)
                {
                    return;
                }
            }
            else
            {
                // Otherwise the request is clamped into the limits. With limits 0..10, a request
                // of -5..3 becomes 0..3. A request of 12..15 becomes 12..10, and because that is
                // empty the view is left unchanged.
                min = Math.Max(min, minLimit);
                max = Math.Min(max, maxLimit);
                if (min >= max)
                {
                    return;
                }
            }

            // The view is stored in transformed form, and logicalBase is reset to 0. Zoom relies
            // on this reset, which is why it saves logicalBase before calling here.
            pixelMin = TransformValue(min);
            pixelMax = TransformValue(max);
            logicalBase = 0;
            autoStepEnabled = true;

            RepaintFlags flags = RepaintFlags.Scale | RepaintFlags.Layout;
            // The legend is repainted only for the primary X axis, and only when that axis is
            // shown in the legend.
            if (IsPrimaryX() && ((ILegendItemCollection)this).ShowInLegend)
            {
                flags |= RepaintFlags.Legend | RepaintFlags.LegendLayout;
            }

            Repaint(flags);
        }

        /// <summary>
        /// Reads the current range without SetScrollView's half-unit padding. For an X axis not
        /// driven by X data, 1.5..5.5 comes back as 2..5.
        /// </summary>
        public void GetScrollView(out double min, out double max)
        {
            GetValueRange(out min, out max, false);

            if (!isYAxis && !Ambient.ScaleInfo.UseXData)
            {
                min = min + 0.5;
                max = max - 0.5;
            }
        }

        public void Zoom(double min, double max)
        {
            // Only the first Zoom records logicalBase. Repeated zooms therefore keep the value
            // from before zooming started, and ZoomOff restores that value.
            if (!hasChanged)
            {
                hasChanged = true;
                lastValue = logicalBase;
            }

            SetScrollView(min, max);
            AdjustRange();
        }

        public void ZoomOff()
        {
            // Does nothing unless Zoom has run since the last ZoomOff or the Zoomed flag was
            // loaded.
            if (!hasChanged)
            {
                return;
            }

            // Only logicalBase is restored here; pixelMin and pixelMax keep the zoomed values. The
            // primary X axis also requests a scroll bar repaint.
            logicalBase = lastValue;
            hasChanged = false;

            RepaintFlags flags = RepaintFlags.Zoom | RepaintFlags.Scale | RepaintFlags.Layout;
            if (IsPrimaryX())
            {
                flags |= RepaintFlags.ScrollBar;
            }

            Repaint(flags);
        }

        /// <summary>
        /// The designer calls this ShouldSerialize pattern method. The font is written only when it
        /// does not come from the ambient.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFont()
        {
            return !ambientFont.IsFromAmbient;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSections()
        {
            return sections != null && sections.Count > 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLabelAngle()
        {
            // The angle is skipped when it is 0 or when AutoLabelLayout is set, because that style
            // makes a stored angle irrelevant.
            return labelAngleValue != 0 && !HasStyle(AxisStyles.AutoLabelLayout);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeStaggered()
        {
            if (Staggered)
            {
                return !HasStyle(AxisStyles.AutoLabelLayout);
            }

            return false;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCustomGridLines()
        {
            if (customGridLines != null)
            {
                return customGridLines.Count != 0;
            }

            return false;
        }
        #endregion

        internal Axis(bool bYAxis, bool bNear)
        {
            // The limits and the minimum/maximum start inverted (MaxValue over MinValue).
            // Serialize uses the same pair as the default for Min/Max when AutoScale is off.
            isYAxis = bYAxis;
            valueFormat = new ValueFormat(Ambient);
            scaleUnitValue = formatScale = 1.0;
            styles = AxisStyles.Default;
            minLimit = minimum = double.MaxValue;
            maxLimit = maximum = double.MinValue;
            pixelScale = 1.0;
            separation = 4;
            position = bNear ? AxisPosition.Near : AxisPosition.Far;
            currentLabelIndex = -1;
            ambientFont = default(AmbientFont);
            axisLine = new Line(ElementColor.Axis);
            // The index stays -1 until IRequiresIndex.SetIndex or a load assigns one. Separation 4
            // and heightScale 1.5 match the defaults that Serialize passes for these fields.
            index = -1;
            heightScale = 1.5;
            contextValue = double.NaN;
        }

        #region implementation of IPersistable
        /// <summary>
        /// One method serves both directions: bStore selects save or load, and each pb.Serialize
        /// call takes the field, its name and a default. The styles are captured before loading so
        /// the Hide bit can be put back later.
        /// </summary>
        void IPersistable.Serialize(bool bStore, IPersistBase pb)
        {
            FileContents contents = (FileContents)pb.FileContents;
            AxisStyles stylesBeforeLoad = styles;

            pb.Serialize("Index", ref index, index);

            if ((contents & FileContents.General) != 0)
            {
                styles = (AxisStyles)pb.Serialize("Style", (Enum)styles, (Enum)AxisStyles.Default);

                // With LayoutEx, single style bits are also exchanged under their own names, each
                // call updating one bit of uStyle. Visible is tied to the Hide bit and is the only
                // entry whose boolean arguments are true, false.
                if ((pb.Flags & PersFlags.LayoutEx) != 0)
                {
                    uint uStyle = (uint)styles;
                    uStyle = PaintUtils.SerializeFlags(pb, "AutoScale", uStyle, (uint)AxisStyles.AutoScale, true, true);
                    uStyle = PaintUtils.SerializeFlags(pb, "Notify", uStyle, (uint)AxisStyles.Notify, false, true);
                    uStyle = PaintUtils.SerializeFlags(pb, "Visible", uStyle, (uint)AxisStyles.Hide, true, false);
                    uStyle = PaintUtils.SerializeFlags(pb, "ForceZero", uStyle, (uint)AxisStyles.ForceZero, true, true);
                    uStyle = PaintUtils.SerializeFlags(pb, "Staggered", uStyle, (uint)AxisStyles.Staggered, false, true);
                    uStyle = PaintUtils.SerializeFlags(pb, "Inverted", uStyle, (uint)AxisStyles.Inverted, false, true);
                    styles = (AxisStyles)uStyle;
                }

                valueFormat = (ValueFormat)pb.Serialize("LabelsFormat", valueFormat, "ValueFormat", ObjFlags.None);
                secondaryFormat = (ValueFormat)pb.Serialize("DataFormat", secondaryFormat, "ValueFormat", ObjFlags.None);

                pb.Serialize("LogBase", ref logBaseValue, 0.0);

                pb.Serialize("LabelAngle", ref labelAngleValue, (short)0);
                SerializeSectionBase(bStore, pb);
                pb.Serialize("FirstLabel", ref firstLabelIndex, 0);

                axisLine = (Line)pb.Serialize("Line", axisLine, "Line", ObjFlags.PreSet);

                // The default position depends on IsFirstAxis: Near for the first axis, Far
                // otherwise.
                position = (AxisPosition)pb.Serialize("Position", (Enum)position, (Enum)(IsFirstAxis() ? AxisPosition.Near : AxisPosition.Far));
                pb.Serialize("Separation", ref separation, 4);
                pb.Serialize("LineSpacing", ref heightScale, 1.5);
            }

            if ((contents & FileContents.Text) != 0)
            {
                labelCollection = (ILabelCollection)pb.Serialize("Labels", labelCollection, "LabelCollection", ObjFlags.Dynamic);
                keyLabelCollection = (ILabelCollection)pb.Serialize("KeyLabels", keyLabelCollection, "LabelCollection", ObjFlags.Dynamic);

                // After loading, each label collection's UseData is set from whether this is the
                // primary X axis.
                if (!bStore)
                {
                    if (labelCollection != null)
                        ((LabelCollection)labelCollection).UseData = IsPrimaryX();
                    if (keyLabelCollection != null)
                        ((LabelCollection)keyLabelCollection).UseData = IsPrimaryX();
                }
            }

            if ((contents & FileContents.Fonts) != 0)
            {
                ambientFont.Serialize("Font", bStore, pb);
            }

            if ((contents & FileContents.Scale) != 0)
            {
                // With AutoScale, the default for Min/Max is the current value. Otherwise the
                // default is the inverted MaxValue/MinValue pair from the constructor.
                if ((styles & AxisStyles.AutoScale) != 0)
                {
                    pb.Serialize("Min", ref minimum, minimum);
                    pb.Serialize("Max", ref maximum, maximum);
                }
                else
                {
                    pb.Serialize("Min", ref minimum, double.MaxValue);
                    pb.Serialize("Max", ref maximum, double.MinValue);
                }

                // The default passed is 0 when the current step is non-negative, or the current
                // value when it is negative.
                pb.Serialize("Step", ref stepValue, stepValue >= 0 ? 0 : stepValue);
                pb.Serialize("MinorStep", ref minorStepValue, minorStepValue >= 0 ? 0 : minorStepValue);
                pb.Serialize("ScaleUnit", ref scaleUnitValue, 1.0);
                pb.Serialize("LabelValue", ref formatScale, 1.0);
                pb.Serialize("PixelsPerUnit", ref logicalBase, 0.0);

                // When loading LayoutEx content with no custom steps, the loader is handed an
                // empty array rather than null.
                if (!bStore && breakPoints == null && (pb.Flags & PersFlags.LayoutEx) != 0)
                {
                    breakPoints = new double[0];
                }

                breakPoints = (double[])pb.Serialize("CustomSteps", breakPoints, string.Empty, ObjFlags.Custom_Loader);

                // An empty result is turned back into null, so that CreateScaleData's null test
                // picks custom steps only when there are values.
                if (breakPoints != null && breakPoints.Length == 0)
                    breakPoints = null;
            }
            else if (!bStore)
            {
                // When loading without Scale content, the Hide bit is restored to its value before
                // the load. If the axis was visible and the loaded Style has Hide set, Hide is
                // cleared again.
                int hideBit = (int)stylesBeforeLoad & (int)AxisStyles.Hide;
                styles &= (AxisStyles)(~((int)AxisStyles.Hide));
                styles |= (AxisStyles)hideBit;
            }

            if ((contents & FileContents.ScrollZoomInfo) != 0)
            {
                pb.Serialize("ScrollPosition", ref minTickCount, 0);
                pb.Serialize("Zoomed", ref hasChanged, false);
                pb.Serialize("PixelsPerUnitBeforeZoom", ref lastValue, 0.0);
            }

            if ((contents & FileContents.Titles) != 0)
            {
                axisTitle = (Title)pb.Serialize("Title", axisTitle, "Title", ObjFlags.None);
            }

            if ((contents & FileContents.AxisSections) != 0)
            {
                sections = (AxisSectionCollection)pb.Serialize("Sections", sections, "AxisSectionCollection", ObjFlags.Dynamic);
                // A loaded collection is linked back to this axis.
                if (!bStore && sections != null)
                {
                    sections.Axis = this;
                }
            }

            if (((FileContents)pb.FileContents & FileContents.CustomGridlines) != 0)
            {
                // The loaded grid line collection is also linked back to this axis. Its test reads
                // pb.FileContents directly, which is the same value held in contents.
                customGridLines = (CustomGridLineCollection)pb.Serialize("CustomGridlines", customGridLines, "CustomGridLineCollection", ObjFlags.Dynamic);
                if (!bStore && customGridLines != null)
                {
                    customGridLines.Axis = this;
                }
            }
        }
        #endregion

        #region IDisposable implementation
        /// <summary>
        /// Releases label collections, sections, grid lines and the font. DisposeGridLines nulls
        /// its field, so a later CustomGridLines read builds a new, empty collection.
        /// </summary>
        void IDisposable.Dispose()
        {
            ClearLabelCollections();

            DisposeSections();

            DisposeGridLines();

            ambientFont.Dispose();
        }
        #endregion

        void DravoTec.WinForms.Internal.IRequiresAmbient.SetAmbient(IAmbient ambient)
        {
            // The ambient is set on this axis first, then passed to each owned child object.
            this.SetAmbient(ambient);

            AmbientUtils.SetAmbient(customGridLines, ambient);
            AmbientUtils.SetAmbient(labelCollection, ambient);
            AmbientUtils.SetAmbient(keyLabelCollection, ambient);
            AmbientUtils.SetAmbient(axisTitle, ambient);
            AmbientUtils.SetAmbient(axisLine, ambient);
            AmbientUtils.SetAmbient(valueFormat, ambient);
            AmbientUtils.SetAmbient(secondaryFormat, ambient);
            AmbientUtils.SetAmbient(sections, ambient);
        }

        void IRequiresIndex.SetIndex(int index)
        {
            this.index = index;
        }

        #region private methods :
        private bool HasStyle(AxisStyles s)
        {
            // True when any bit of s is set, not only when all of them are.
            return (styles & s) != 0;
        }

        private void SetStyle(AxisStyles s, bool enable)
        {
            if (enable)
            {
                styles |= s;
            }
            else
            {
                // Clears every bit of s and leaves the other styles unchanged.
                styles = (AxisStyles)((int)styles & ~((int)s));
            }
        }

        internal void DisposeGridLines()
        {
            if (customGridLines != null)
            {
                ((IDisposable)customGridLines).Dispose();
                customGridLines = null;
            }
        }
        #endregion

        #region Protected members

        /// <summary>
        /// These protected accessors expose minLimit/maxLimit (the clamp range SetScrollView uses)
        /// and pixelMin/pixelMax (the view SetScrollView stores).
        /// </summary>
        protected double MinValidated
        {
            get
            {
                return minLimit;
            }
            set
            {
                minLimit = value;
            }
        }

        protected double MaxValidated
        {
            get
            {
                return maxLimit;
            }
            set
            {
                maxLimit = value;
            }
        }

        protected double MinView
        {
            get
            {
                return pixelMin;
            }
            set
            {
                pixelMin = value;
            }
        }

        protected double MaxView
        {
            get
            {
                return pixelMax;
            }
            set
            {
                pixelMax = value;
            }
        }

        protected double CalculatedPixelsPerUnit
        {
            get
            {
                return pixelScale;
            }
            set
            {
                pixelScale = value;
            }
        }

        protected int PaneOffsetFromMin
        {
            get
            {
                return bottomPadding;
            }
        }

        protected void UpdateScrollSize(int value)
        {
            scrollLength = value;
        }
        #endregion Protected members

        #region internal methods :
        internal void DrawAxis(ScaleInfoBase scaleInfo, IGraphicsEx g, int iPaneWidth, int iPaneHeight, int iChartWidth, int iChartHeight)
        {
            // The order matters: the range and scale data are set up before the offsets and labels
            // that depend on them, and the scale and scroll bar are updated last, using the
            // measured length.
            UpdateScaleRange(scaleInfo);

            UpdateTitleDock(scaleInfo);

            AssignScaleData(scaleInfo);

            SetOffsets(iChartWidth, iChartHeight);

            int length = isYAxis ? iPaneHeight : iPaneWidth;
            // The usable length is the pane extent minus both margins. For example, a Y pane 400
            // high with bottomPadding 20 and endMargin 10 gives 370.
            length -= bottomPadding + endMargin;

            // Ensure the axis is indeed visible
            if (Visible)
            {
                // Only a visible axis lays out and measures labels; a hidden one resets its pixel
                // range, but UpdateScale still runs in both cases.
                ComputeLabelLayout(scaleInfo, g, length, false);
                Recalculate(scaleInfo, length, false);
            }
            else
            {
                ResetPixelRange();
            }

            UpdateScale(length, false);

            if (HasScrollBar(scaleInfo))
            {
                UpdateScrollBar(scaleInfo, length);
            }

            // The pending repaint flags are ORed into the scale info's used-margin bits.
            scaleInfo.m_usedMargins = (UsedMargins)((int)scaleInfo.m_usedMargins | (int)repaintFlags);
        }

        private void AssignScaleData(ScaleInfoBase scaleInfo)
        {
            autoLayout = CreateScaleData(scaleInfo, null);
        }

        /// <summary>
        /// The first matching case wins: custom steps, then a date scale (date-or-later format with
        /// an empty label collection), then a log scale.
        /// </summary>
        internal AxisScaleData CreateScaleData(ScaleInfoBase scaleInfo, IData aData)
        {
            IDataArray pDA;
            Int32 iPointCount;

            if (breakPoints != null)
            {
                return new CustomStepsScaleData(this, breakPoints);
            }

            if (aData != null)
            {
                pDA = aData.X;
                iPointCount = aData.Points;
            }
            else
            {
                // With no explicit data, only the primary X axis that does not use X data takes
                // its values from the scale info's X array; any other axis passes null.
                pDA = (IsPrimaryX() && !scaleInfo.m_bUseXData) ? scaleInfo.m_data.X : null;
                iPointCount = Ambient.ScaleInfo.m_pointCount;
            }

            if (valueFormat.Format >= AxisFormat.Date)
            {
                ILabelCollection pLabels = GetLabelCollection();

                if (pLabels.IsEmpty)
                    return new DateAxisScale(this, pDA, iPointCount);
            }

            return new LogAxisScale(this, pDA, iPointCount);
        }

        internal void SetPixelOffset(double value)
        {
            // The offset is stored in minStep as given, with no check.
            minStep = value;
        }
        #endregion
    }
}
