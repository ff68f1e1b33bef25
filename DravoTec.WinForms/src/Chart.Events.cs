/*
 * Implements the chart's container and paint-host interface members, declares its public events,
 * decides which designer properties get serialized, and handles construction and binary
 * serialization. Attribute requests start from a clone of the global attributes. The clone is then
 * layered with a default pattern and color, series settings, point settings, monochrome marker
 * style and finally any caller-supplied point attributes. Every event keeps its handlers in a
 * private delegate field; the matching On* method calls that field only when it is non-null and
 * AllowEvents is true. Serialization round-trips the whole chart through Export and Import in the
 * binary format, stored as one byte array under the "Data" key.
 */
using System;
using System.Data;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel.Design;
using Microsoft.Win32;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
    public partial class Chart : Control, IDeserializationCallback, IFrameClient, IAdornmentHost, IContainerX, IDualData, IDataAmbient, IPaintDCHost, IPersistable, ISerializable, ISupportInitialize, IChartHost
    {
        #region IContainerX implementation
        /// <summary>
        /// Builds the effective attributes for one series/point. It returns null when there are no
        /// global attributes, and otherwise works on a clone so the shared global object is never
        /// modified here. Per-point styling happens only when both indices differ from -1; with
        /// either index at -1 the result is the global clone plus any pointAttributes passed in.
        /// </summary>
        AttributesBase IContainerX.GetAttributesBase(int seriesIndex, int pointIndex, Object pointAttributes)
        {
            if (globalAttributes == null)
                return null;
            AttributesBase attributes = (AttributesBase)globalAttributes.Attributes.GetClone();
            if (attributes != null && seriesIndex != -1 && pointIndex != -1)
            {
                // Per-point coloring applies when the gallery is flagged as one-series or the
                // attributes carry EachBar. Otherwise the whole series shares one style.
                bool eachBar = ((globalAttributes.TypeProp & GalleryProp.OneSeries) != 0) || attributes.IsFlag(AttributesFlags.EachBar);
                // Example: seriesIndex 2, pointIndex 5 without EachBar gives index 2, so every
                // point of series 2 gets pattern 2 and default color 2; with EachBar, point 5 gets
                // index 5 in every series.
                int index = eachBar ? pointIndex : seriesIndex;
                attributes.pattern = (HatchStyle)index;
                attributes.color = ((IAmbient)this).GetDefaultSeriesColor(index);
                // The alternate color is derived from the chosen color with the Opposite border
                // effect, so it follows whatever default color index selected.
                attributes.alternateColor = PaintUtils.GetBorderColor(BorderEffect.Opposite, attributes.color);
                // Series-level settings are applied before point-level ones, and the marker
                // painter's monochrome style is applied last, on top of both.
                Series.ApplyAttributesAt(seriesIndex, attributes);
                Points.ApplyPointAttributes(seriesIndex, pointIndex, attributes);
                if (markPainter != null)
                    markPainter.ApplyMonochromeStyle(attributes);
            }
            // A null pointAttributes is skipped. Any non-null object that is not a PointAttributes
            // makes this cast throw InvalidCastException.
            PointAttributes pa = (PointAttributes)pointAttributes;
            if (pa != null && attributes != null)
                pa.Apply(attributes);
            return attributes;
        }

        /// <summary>
        /// The getter runs InitializePalettes before returning paletteList. The setter stores the
        /// array directly without initializing anything.
        /// </summary>
        string[] IContainerX.PaletteNames
        {
            get { InitializePalettes(); return paletteList; }
            set { paletteList = value; }
        }

        /// <summary>
        /// Marking the container dirty is reported as a user change through RaiseChangedByUser.
        /// </summary>
        void IContainerX.SetDirty()
        {
            RaiseChangedByUser();
        }

        /// <summary>
        /// Stored inverted: validation is on while the NoValidateSeriesGallery bit is clear, so a
        /// freshly zeroed stateFlags means validation enabled.
        /// </summary>
        bool IContainerX.ValidateSeriesGallery
        {
            get { return (stateFlags & ChartStateFlags.NoValidateSeriesGallery) == 0; }
            set
            {
                if (value)
                    stateFlags &= ~ChartStateFlags.NoValidateSeriesGallery;
                else
                    stateFlags |= ChartStateFlags.NoValidateSeriesGallery;
            }
        }
        #endregion IContainerX implementation

        #region IPaintDCHost implementation
        /// <summary>
        /// Converts a hit-test object into a UI object. A SeriesPointIndex becomes a
        /// PointTrackElement when at least one index is non-negative; for example series -1 with
        /// point 3 still produces an element, while -1/-1 yields null. Any other object is returned
        /// only if it already implements IUIObject, otherwise null.
        /// </summary>
        IUIObject IPaintDCHost.BuildUIObject(object obj)
        {
            if (obj is SeriesPointIndex)
            {
                SeriesPointIndex spi = (SeriesPointIndex)obj;
                if (spi.series >= 0 || spi.point >= 0)
                    return new PointTrackElement(this, spi.series, spi.point, true, false);
                return null;
            }
            return obj as IUIObject;
        }
        #endregion IPaintDCHost implementation

        #region events
        /// <summary>
        /// Each event below uses an explicit accessor pair over its own delegate field.
        /// MethodImplOptions.Synchronized makes add and remove lock on this instance, so concurrent
        /// subscriptions do not lose handlers when the delegates are combined.
        /// </summary>
        public event CustomPaintEventHandler PrePaint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { prePaintHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { prePaintHandler -= value; }
        }

        public event CustomPaintEventHandler PostPaint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { postPaintHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { postPaintHandler -= value; }
        }

        public event AxisLabelEventHandler GetAxisLabel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { axisLabelHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { axisLabelHandler -= value; }
        }

        public event PointLabelEventHandler GetPointLabel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { pointLabelHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { pointLabelHandler -= value; }
        }

        public event PaintMarkerEventHandler PrePaintMarker
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { prePaintMarkerHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { prePaintMarkerHandler -= value; }
        }

        public event PaintMarkerEventHandler PaintMarker
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { paintMarkerHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { paintMarkerHandler -= value; }
        }

        public event ConditionalAttributesEventHandler ConditionalAttributesCallback
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { conditionalAttributesHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { conditionalAttributesHandler -= value; }
        }

        public event CommandUIEventHandler InternalCommand
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { internalCommandHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { internalCommandHandler -= value; }
        }

        public event CommandUIEventHandler UserCommand
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { userCommandHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { userCommandHandler -= value; }
        }

        public event ChangedByUserEventHandler ChangedByUser
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { changedByUserHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { changedByUserHandler -= value; }
        }

        public event AxisEventHandler UserScroll
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { userScrollHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { userScrollHandler -= value; }
        }

        public event System.EventHandler UserZoom
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { userZoomHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { userZoomHandler -= value; }
        }

        public event UserZoomingEventHandler UserZooming
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { userZoomingHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { userZoomingHandler -= value; }
        }

        /// <summary>
        /// Hidden from the property grid and from editor member lists, but still subscribable in
        /// code.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public event System.EventHandler AttributesChanged 
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { attributesChangedHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { attributesChangedHandler -= value; }
        }

        /// <summary>
        /// Each raiser passes the chart as sender and the caller's args object unchanged, so
        /// anything a handler sets on e is visible to the caller after the call returns. With no
        /// subscribers nothing happens.
        /// </summary>
        protected internal void OnPrePaint(CustomPaintEventArgs e)
        {
            if (prePaintHandler != null && AllowEvents)
                prePaintHandler(this, e);
        }

        protected internal void OnPostPaint(CustomPaintEventArgs e)
        {
            if (postPaintHandler != null && AllowEvents)
                postPaintHandler(this, e);
        }

        protected internal void OnGetAxisLabel(AxisLabelEventArgs e)
        {
            if (axisLabelHandler != null && AllowEvents)
                axisLabelHandler(this, e);
        }

        protected internal void OnGetPointLabel(PointLabelEventArgs e)
        {
            if (pointLabelHandler != null && AllowEvents)
                pointLabelHandler(this, e);
        }

        protected internal void OnPrePaintMarker(PaintMarkerEventArgs e)
        {
            if (prePaintMarkerHandler != null && AllowEvents)
                prePaintMarkerHandler(this, e);
        }

        protected internal void OnPaintMarker(PaintMarkerEventArgs e)
        {
            if (paintMarkerHandler != null && AllowEvents)
                paintMarkerHandler(this, e);
        }

        protected internal void OnUserScroll(AxisEventArgs e)
        {
            if (userScrollHandler != null && AllowEvents)
                userScrollHandler(this, e);
        }

        protected internal void OnUserZoom(System.EventArgs e)
        {
            if (userZoomHandler != null && AllowEvents)
                userZoomHandler(this, e);
        }

        protected internal void OnUserZooming(UserZoomingEventArgs e)
        {
            if (userZoomingHandler != null && AllowEvents)
                userZoomingHandler(this, e);
        }

        protected internal void OnInternalCommand(CommandUIEventArgs e)
        {
            if (internalCommandHandler != null && AllowEvents)
                internalCommandHandler(this, e);
        }

        protected internal void OnUserCommand(CommandUIEventArgs e)
        {
            if (userCommandHandler != null && AllowEvents)
                userCommandHandler(this, e);
        }

        protected internal void OnChangedByUser(ChangedByUserEventArgs e)
        {
            if (changedByUserHandler != null && AllowEvents)
                changedByUserHandler(this, e);
        }
        protected internal void OnConditionalAttributes(ConditionalAttributesEventArgs e)
        {
            if (conditionalAttributesHandler != null && AllowEvents)
                conditionalAttributesHandler(this, e);
        }

        protected internal void OnAttributesChanged(System.EventArgs e)
        {
            if (attributesChangedHandler != null && AllowEvents)
                attributesChangedHandler(this, e);
        }
        #endregion

        /// <summary>
        /// ShouldSerializeX and ResetX follow the designer's naming convention for property X. Back
        /// and fore colors are written only when they were set explicitly rather than taken from
        /// the ambient value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBackColor()
        {
            return !backColorAmbient.IsFromAmbient;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeForeColor()
        {
            return !foreColorAmbient.IsFromAmbient;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePlotAreaColor()
        {
            return !plotAreaColorAmbient.IsFromAmbient;
        }

        /// <summary>
        /// Resetting goes through the PlotAreaColor setter with Color.Empty, so whatever that
        /// setter does for an empty color applies.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetPlotAreaColor()
        {
            PlotAreaColor = Color.Empty;
        }

        /// <summary>
        /// Any border that is not an ImageBorder is always serialized, as is an ImageBorder of a
        /// non-External type. An External ImageBorder is written only when its color needs
        /// serializing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBorder()
        {
            ImageBorder border = frame.Border as ImageBorder;
            if (border != null)
            {
                if (border.Type != ImageBorderType.External)
                    return true;
                else
                    return border.ShouldSerializeColor();
            }
            else
                return true;
        }
        /// <summary>
        /// Adornments are flagged dirty before the default border is applied.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetBorder()
        {
            ((IAdornmentHost)this).OnAdornmentDirty(true, true);
            ApplyDefaultBorder();
        }

        /// <summary>
        /// Same rule as the border: anything but a GradientBackground of type Image is always
        /// written. An Image-type gradient is written only if either end color needs serializing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBackground()
        {
            GradientBackground background = frame.Background as GradientBackground;
            if (background != null)
            {
                if (background.Type != GradientType.Image)
                    return true;
                else
                    return background.ShouldSerializeColorFrom() || background.ShouldSerializeColorTo();
            }
            else
                return true;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetBackground()
        {
            ((IAdornmentHost)this).OnAdornmentDirty(true, true);
            ApplyDefaultBackground();
        }

        /// <summary>
        /// PageColor is written whenever it is not empty; resetting sets it back to Color.Empty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePageColor()
        {
            return !pageColor.IsEmpty;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetPageColor()
        {
            PageColor = Color.Empty;
        }

        /// <summary>
        /// Requires both HasMultiFlag and a clear ChartStateFlags.q bit in InternalFlag.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSeries()
        {
            return HasMultiFlag() && (InternalFlag & ChartStateFlags.q) == 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePoint()
        {
            // Point attributes, titles and conditional attributes are written only when their
            // collections exist and hold at least one item. An empty collection counts as default.
            return pointAttributes != null && pointAttributes.Count != 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeTitles()
        {
            return titles != null && titles.Count != 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeConditionalAttributes()
        {
            return conditionalAttributes != null && conditionalAttributes.Count != 0;
        }

        /// <summary>
        /// Commands, legend box, data grid, toolbar and extensions are serialized whenever their
        /// objects have been created, regardless of their contents.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCommands()
        {
            return commands != null;
        }

        /// <summary>
        /// A single pane counts as default, so panes are written only when there are two or more.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePanes()
        {
            return panes.Count > 1;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLegendBox()
        {
            return legendBox != null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDataGrid()
        {
            return dataGrid != null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolBar()
        {
            return toolBar != null;
        }

        /// <summary>
        /// The MenuBar property is backed by the bottomToolBar field.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMenuBar()
        {
            return bottomToolBar != null;
        }

        /// <summary>
        /// Margins are written only when not automatic; Reset on the margins object restores them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePlotAreaMargin()
        {
            return !margins.Auto;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetPlotAreaMargin()
        {
            margins.Reset();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeExtensions()
        {
            return extensions != null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeGallery()
        {
            return globalAttributes.ShouldSerializeGallery();
        }

        /// <summary>
        /// Written only for a non-null IPersistable GalleryAttributes, and only when the gallery
        /// value is at or below _Area in the Gallery ordering.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeGalleryAttributes()
        {
            Gallery gallery = globalAttributes.Gallery;
            if (GalleryAttributes == null || !(GalleryAttributes is IPersistable))
                return false;
            return gallery <= Gallery._Area;
        }

        /// <summary>
        /// Only a palette whose name is custom is serialized; built-in palette names are left out.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePalette()
        {
            return DravoTec.WinForms.Internal.Palette.IsCustomName(Palette);
        }

        /// <summary>
        /// Layout is suspended while defaults are set up so that intermediate property changes do
        /// not trigger layouts. LicenseManager.Validate throws LicenseException when no valid
        /// license is granted, so a chart without a license is never constructed.
        /// </summary>
        public Chart()
        {
            SuspendLayout();
            licenseInfo = (ChartLicense)System.ComponentModel.LicenseManager.Validate(typeof(Chart), this);
            InitializeDefaults();
            UpdateBackground();
            ResumeLayout();
        }

        /// <summary>
        /// Chains to the default constructor first, so every default exists before Import
        /// overwrites state from the "Data" bytes written by GetObjectData.
        /// </summary>
        protected Chart(SerializationInfo info, StreamingContext context)
            : this()
        {
            byte[] array = (byte[])info.GetValue("Data", typeof(byte[]));
            // A non-writable stream over the stored array; Import only reads from it.
            MemoryStream stream = new MemoryStream(array, false);
            Import(FileFormat.Binary, stream);
        }

        private void HandleUIObject(IUIObject A_0)
        {
        }

        private bool AllowEvents
        {
            get { return true; }
        }

        /// <summary>
        /// For galleries ordered after _Area, the data is invalidated before layout runs. Tracking
        /// on the host surface is reset after layout so hit information matches the new layout.
        /// </summary>
        private void ApplyLayoutChanges()
        {
            if ((int)globalAttributes.Attributes.gallery > (int)Gallery._Area)
                RepaintChart(RepaintFlags.InvalidateData);
            PerformLayout();
            hostSurface.ResetTracking();
        }

        /// <summary>
        /// True while the initialization counter is nonzero, that is, between matching begin/end
        /// initialization calls made by designer-generated code.
        /// </summary>
        internal bool IsInitializingFromDesignerOutput
        {
            get { return initCount != 0; }
        }

        #region serialization
        /// <summary>
        /// Serializes the chart by exporting it in binary form to memory and storing the bytes
        /// under "Data". This key must match the one read by the deserializing constructor.
        /// </summary>
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            MemoryStream ms = new MemoryStream();
            Export(FileFormat.Binary, ms);
            byte[] array = ms.ToArray();
            info.AddValue("Data", array);
        }
        #endregion serialization
    }
}
