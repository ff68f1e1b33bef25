/*
 * Holds the display settings of one chart series on top of the point-level attribute store:
 * gallery, axes, pane, stacking, marker settings, visibility, colour and legend text. Each setter
 * writes an attribute code and then asks the ambient chart to repaint the affected parts. When a
 * series is first created outside a chart, its Series index, original position and resolved
 * gallery type are filled in later. SetIndex fills in the indexes and SetAmbient fills in the
 * gallery type and the axis objects. Gallery type, type object and index are cached per series and
 * fall back to FallBackAttributes while the series has none. Edits of the Text attribute are
 * forwarded to the owning collection held in xp.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace DravoTec.WinForms
{
    [TypeConverter(typeof(global::DravoTec.WinForms.Internal.InstanceDescriptorConverter))]
    public class SeriesAttributes : PointAttributes, global::DravoTec.WinForms.Internal.IRequiresIndex, global::DravoTec.WinForms.Internal.IRequiresAmbient, IAttributesOwner, IDisposable, ILegendBoxItem, global::DravoTec.WinForms.Internal.IPersistable
    {
        #region Initialization

        /// <summary>
        /// Leaves OriginalPosition at -1 so that a later SetIndex call can fill it in from the
        /// collection position.
        /// </summary>
        public SeriesAttributes() : base()
        {
            originalPosition = -1;
        }

        /// <summary>
        /// Builds a series already attached to a chart, so Series and OriginalPosition both start
        /// at the given index and SetIndex will not overwrite them.
        /// </summary>
        protected internal SeriesAttributes(global::DravoTec.WinForms.Internal.IAmbient ambient, int index) : base(ambient)
        {
            originalPosition = -1;
            Series = index;
            this.originalPosition = index;
        }

        #region [IRequiresAmbient]Methods


        /// <summary>
        /// Rebinds values that were stored before an ambient chart existed. The gallery is
        /// re-applied so its type is resolved, and axes held as Point placeholders are replaced by
        /// the real axis objects.
        /// </summary>
        void global::DravoTec.WinForms.Internal.IRequiresAmbient.SetAmbient(global::DravoTec.WinForms.Internal.IAmbient ambient)
        {
            SetAmbient(ambient);

            // Passing null type arguments makes SetGallery resolve the gallery type through the
            // global attributes of the new ambient; the enum value itself is used as the gallery
            // index.
            object gallery = GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.Gallery, false);
            if (gallery != null)
                SetGallery((Gallery)gallery, (int)gallery, null, null);

            object y = GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.AxisY, false);
            // A Point placeholder for the Y axis holds the pane index in X and the axis index
            // within that pane in Y; for example (1, 0) selects Panes[1].Axes[0].
            if (y is Point)
            {
                Point pt = (Point)y;
                SetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.AxisY, ((Chart)(object)ambient).Panes[pt.X].Axes[pt.Y]);
            }

            object x = GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.AxisX, false);
            // For the X axis only the Y component of the placeholder is used, as an index into the
            // chart-wide AxesX list.
            if (x is Point)
            {
                Point pt = (Point)x;
                SetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.AxisX, ((Chart)(object)ambient).AxesX[pt.Y]);
            }
        }

        #endregion [IRequiresAmbient]Methods

        #region [IRequiresIndex]Methods

        /// <summary>
        /// Fills in only values still at -1, so an index given to the constructor or restored by
        /// deserialization wins over the collection position.
        /// </summary>
        void global::DravoTec.WinForms.Internal.IRequiresIndex.SetIndex(int index)
        {
            if (Series == -1)
                Series = index;

            if (originalPosition == -1)
                this.originalPosition = index;
        }

        #endregion [IRequiresIndex]Methods

        #region [IAttributesOwner]Methods

        /// <summary>
        /// Records the owning collection; SetAttribute, RemoveAttribute, BringToFront and
        /// SendToBack all depend on it being set.
        /// </summary>
        void IAttributesOwner.SetCollection(AttributeCollection collection)
        {
            this.xp = collection;
        }

        #endregion [IAttributesOwner]Methods

        #region [PointAttributes]Overrides

        /// <summary>
        /// Disposes the cached gallery type when it supports IDisposable, then drops both gallery
        /// references before base cleanup so the fallback getters no longer see them.
        /// </summary>
        protected override void Dispose()
        {
            if (galleryType != null)
            {
                IDisposable d = galleryType as IDisposable;
                if (d != null)
                    d.Dispose();
            }

            galleryType = null;
            galleryTypeEx = null;

            base.Dispose();
        }

        #endregion [PointAttributes]Overrides

        #region [IDisposable]Methods

        void IDisposable.Dispose()
        {
            Dispose();
        }

        #endregion [IDisposable]Methods

        #region [IPersistable]Methods

        void global::DravoTec.WinForms.Internal.IPersistable.Serialize(bool serialize, global::DravoTec.WinForms.Internal.IPersistBase persistBase)
        {
            // OriginalPosition is persisted under its own name, with the current Series index
            // passed alongside it, before the generic attribute set.
            persistBase.Serialize("OriginalPosition", ref originalPosition, Series);
            SerializeAttributes(serialize, persistBase);
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Returns this series' own gallery type, or the fallback attributes' type when none has
        /// been resolved here.
        /// </summary>
        internal global::DravoTec.WinForms.Internal.IGalleryType GalleryType
        {
            get
            {
                if (galleryType != null)
                    return galleryType;
                else
                    return FallBackAttributes.galleryType;
            }
        }

        /// <summary>
        /// Tests galleryType rather than galleryTypeEx, so the extended type is always taken from
        /// the same source as GalleryType.
        /// </summary>
        internal global::DravoTec.WinForms.Internal.IGalleryTypeEx GalleryTypeEx
        {
            get
            {
                if (galleryType != null)
                    return galleryTypeEx;
                else
                    return FallBackAttributes.galleryTypeEx;
            }
        }

        internal global::DravoTec.WinForms.Internal.GalleryProp TypeProp
        {
            get
            {
                // Properties are looked up for the effective gallery index, which may itself come
                // from the fallback attributes.
                return GalleryType.GetProperties(GalleryIndex);
            }
        }

        internal int RequiredSeries
        {
            get
            {
                return GalleryType.GetNumSeries(GalleryIndex);
            }
        }

        /// <summary>
        /// Prefers the gallery's NumSeriesPaint attribute when it is an int; otherwise falls back
        /// to the number of series the gallery requires.
        /// </summary>
        internal int GetPaintSeriesCount()
        {
            object paintAttr = GalleryType.GetAttr(GalleryIndex, global::DravoTec.WinForms.Internal.GalleryAttribute.NumSeriesPaint, null, null);
            if (paintAttr is int)
                return (int)paintAttr;
            return this.RequiredSeries;
        }

        /// <summary>
        /// Uses the same galleryType test as the other getters, so type and index always come from
        /// one source.
        /// </summary>
        internal int GalleryIndex
        {
            get
            {
                if( galleryType != null )
                    return galleryIndex;
                else
                    return FallBackAttributes.galleryIndex;
            }
        }

        /// <summary>
        /// Stores the gallery and caches its resolved type objects and index. When no type is
        /// supplied, the global attributes resolve one from the gallery value.
        /// </summary>
        internal void SetGallery(Gallery value, int index, global::DravoTec.WinForms.Internal.IGalleryType galleryType, global::DravoTec.WinForms.Internal.IGalleryTypeEx galleryTypeEx)
        {
            if (galleryType == null)
            {
                GlobalAttributes source = (GlobalAttributes)FallBackAttributes.source;
                source.ResolveGalleryType(value, out galleryType, out galleryTypeEx);
            }

            // When the attribute store rejects the value, the method returns early and the cached
            // type, extended type and index keep their previous values.
            if (!SetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.Gallery, value))
                return;

            this.galleryTypeEx        = galleryTypeEx;
            this.galleryType        = galleryType;
            this.galleryIndex        = index;
        }

        internal bool ValidateGallery
        {
            get
            {
                // Validation applies only in design mode and only when the container asks for
                // series galleries to be validated.
                return Ambient.DesignMode && ((global::DravoTec.WinForms.Internal.IContainerX)Ambient).ValidateSeriesGallery;
            }
        }

        protected internal override bool SetAttribute(global::DravoTec.WinForms.Internal.AttributeCode attributeCode, object attributeValue)
        {
            // Text changes are pushed to the owning collection under this series' index before
            // being stored, so the collection's text stays in step with the attribute.
            if ((attributeCode == global::DravoTec.WinForms.Internal.AttributeCode.Text) && (xp != null))
            {
                xp.UpdateText( Series, (string)attributeValue );
            }
            return base.SetAttribute(attributeCode, attributeValue);
        }

        protected internal override bool RemoveAttribute(global::DravoTec.WinForms.Internal.AttributeCode attributeCode)
        {
            // Removing Text blanks the collection entry instead of leaving stale text behind.
            if (attributeCode == global::DravoTec.WinForms.Internal.AttributeCode.Text)
            {
                if (xp != null)
                {
                    xp.UpdateText(Series, string.Empty);
                }
            }
            else if (attributeCode == global::DravoTec.WinForms.Internal.AttributeCode.Gallery)
            {
                // Clearing the cache with index -1 makes GalleryType, GalleryTypeEx and
                // GalleryIndex fall back to FallBackAttributes again.
                galleryTypeEx = null;
                galleryType = null;
                galleryIndex = -1;
            }
            return base.RemoveAttribute(attributeCode);
        }
        #endregion

        #region Methods

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Apply(global::DravoTec.WinForms.Internal.AttributesBase attributes)
        {
            // The target's gallery is captured before base.Apply so a change can be detected
            // afterwards.
            Gallery oldGallery = attributes.gallery;
            bool b = base.Apply(attributes);
            // Resolved gallery data is copied only when the apply succeeded and actually changed
            // the gallery, so the target's type, properties and index match its new gallery value.
            if (b && oldGallery != attributes.gallery)
            {
                attributes.galleryTypeEx = GalleryTypeEx;
                attributes.galleryType = GalleryType;
                attributes.typeProp = TypeProp;
                attributes.galleryIndex = galleryIndex;
            }
            return b;
        }

        public override string ToString()
        {
            // A series that has not yet been given an index is labelled as new.
            if (Series == -1)
                return "New Series";

            string tt = Text;
            if (!string.IsNullOrEmpty(tt))
                return tt;

            // Without an ambient, a null culture makes string.Format use the current culture, and
            // a built-in mask is used.
            CultureInfo info = null;
            string msg = "Series #{0}";
            if (Ambient != null)
            {
                info = Ambient.Culture;
                msg = Ambient.GetStringFromTable("LegMask.Series");
            }
            // Positions are shown one-based: an original position of 2 gives "Series #3" with the
            // built-in mask.
            return string.Format(info, msg, originalPosition + 1);
        }
        #endregion

        #region Properties

        [NotifyParentProperty(true)]
        public Gallery Gallery
        {
            get
            {
                return (Gallery)GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.Gallery, true);
            }

            set
            {
                // With an ambient chart, the global attributes apply the gallery so the type is
                // resolved and, in design mode, validated; without one, only the raw value is
                // stored until SetAmbient resolves it.
                if (Ambient != null)
                {
                    GlobalAttributes source = (GlobalAttributes)FallBackAttributes.source;
                    source.ApplyGallery(this, value, ValidateGallery);
                }
                else
                    SetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.Gallery, value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisX AxisX
        {
            get
            {
                return (AxisX)GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.AxisX, true);
            }
            set
            {
                // Only the series-to-X-axis mapping is marked for repaint, unlike AxisY, which
                // relays out the chart areas.
                SetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.AxisX, value);
                RequestRepaint(global::DravoTec.WinForms.Internal.RepaintFlags.SeriesAxesX);
            }
        }


        [NotifyParentProperty(true)]
        [TypeConverter(typeof(global::DravoTec.WinForms.Internal.AxisSelectionConverter))]
        public AxisY AxisY
        {
            get
            {
                return (AxisY)GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.AxisY, true);
            }
            set
            {
                SetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.AxisY, value);
                RequestRepaint(global::DravoTec.WinForms.Internal.RepaintFlags.ChartAreasLayout);
            }
        }


        [NotifyParentProperty(true)]
        [TypeConverter(typeof(global::DravoTec.WinForms.Internal.PanesSelectionConverter))]
        public Pane Pane
        {
            // The pane is not stored separately; it is derived from the effective Y axis.
            get
            {
                AxisY axisY = (AxisY)GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.AxisY, true);
                return axisY.Pane;
            }
            set
            {
                // Assigning null removes the Y axis override, so the series goes back to the
                // inherited axis and pane.
                if (value == null)
                {
                    RemoveAttribute(global::DravoTec.WinForms.Internal.AttributeCode.AxisY);
                    RequestRepaint(global::DravoTec.WinForms.Internal.RepaintFlags.ChartAreasLayout);
                    return;
                }

                // Only an explicitly set axis is checked, so reassigning the pane it already uses
                // causes no change or repaint.
                AxisY a = (AxisY)GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.AxisY, false);
                if (a != null)
                {
                    if (a.Pane == value)
                        return;
                }

                // Moving to another pane always binds the series to that pane's first Y axis.
                a = value.Axes[0];
                SetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.AxisY, a);
                RequestRepaint(global::DravoTec.WinForms.Internal.RepaintFlags.ChartAreasLayout);
            }
        }


        [NotifyParentProperty(true)]
        public bool Stacked
        {
            get
            {
                // Any stacking mode other than No counts as stacked; the setter can store only Yes
                // or No.
                Stacked att = (Stacked)GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.Stacked, true);
                return att != global::DravoTec.WinForms.Stacked.No;
            }

            set
            {
                SetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.Stacked, value ? global::DravoTec.WinForms.Stacked.Yes : global::DravoTec.WinForms.Stacked.No);
                // Stacking changes axis ranges as well as the X mapping, so both are marked for
                // repaint.
                RequestRepaint(global::DravoTec.WinForms.Internal.RepaintFlags.AxesVariables | global::DravoTec.WinForms.Internal.RepaintFlags.SeriesAxesX);
            }
        }


        [NotifyParentProperty(true)]
        public short MarkerStep
        {
            get
            {
                return (short)GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.MarkerStep, true);
            }
            set
            {
                SetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.MarkerStep, value);
                RequestRepaint(global::DravoTec.WinForms.Internal.RepaintFlags.Markers);
            }
        }

        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool Visible
        {
            get
            {
                // Effective visibility needs both the series flag and its pane's visibility; with
                // no pane, the series flag alone decides.
                bool visible = (bool)GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.Visible, true);
                Pane p = this.Pane;
                if (visible)
                {
                    if (p != null)
                        visible = p.Visible;
                }
                else
                    visible = false;
                return visible;
            }

            set
            {
                SetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.Visible, value);
                RequestRepaint(global::DravoTec.WinForms.Internal.RepaintFlags.Data | global::DravoTec.WinForms.Internal.RepaintFlags.ChartAreasLayout | global::DravoTec.WinForms.Internal.RepaintFlags.SeriesLegendBox);
            }
        }

        [NotifyParentProperty(true)]
        public override Color Color
        {
            get
            {
                return (Color)GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.Color, true);
            }
            set
            {
                // An empty colour is stored as null rather than as Color.Empty.
                SetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.Color, value.IsEmpty ? null : (object)value);
                RequestRepaint(global::DravoTec.WinForms.Internal.RepaintFlags.SeriesLegendBox | global::DravoTec.WinForms.Internal.RepaintFlags.Markers);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font MarkerFont
        {
            get
            {
                return (Font)GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.MarkerFont, true);
            }

            set
            {
                SetAttribute( global::DravoTec.WinForms.Internal.AttributeCode.MarkerFont, value );

                RequestRepaint(global::DravoTec.WinForms.Internal.RepaintFlags.Markers);
            }
        }

        #endregion

        #region Ordering Methods

        public void BringToFront()
        {
            // Reordering works only when the owner is a series collection; otherwise no reordering
            // is possible and an exception is thrown.
            SeriesAttributesCollection collection = xp as SeriesAttributesCollection;

            if (collection == null)
                throw new InvalidOperationException(Chart.GetResourceString("ErrInvalidSeries"));

            // The series is removed first so it appears once, then reinserted at index 0.
            collection.Remove(this);
            collection.Insert(0, this);
        }

        public void SendToBack()
        {
            SeriesAttributesCollection collection = xp as SeriesAttributesCollection;

            if (collection == null)
                throw new InvalidOperationException(Chart.GetResourceString("ErrInvalidSeries"));

            // After removal, Add places the series last in the collection.
            collection.Remove(this);
            collection.Add(this);
        }

        #endregion

        #region [SeriesAttributes]Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int OriginalPosition
        {
            // Kept apart from Series and used by ToString to build the default label.
            get
            {
                return originalPosition;
            }
            set
            {
                originalPosition = value;
                // Changing it affects only persisted state, so only the Serializing flag is
                // raised.
                RequestRepaint(global::DravoTec.WinForms.Internal.RepaintFlags.Serializing);
            }
        }
        #endregion // [SeriesAttributes]Properties

        /// <summary>
        /// Draws one marker for this series onto an external Graphics, for example a legend swatch,
        /// using a temporary painter bound to the ambient chart.
        /// </summary>
        public void DrawMarker(Graphics g,Point pt,int item,int radius,bool drawLine)
        {
            SeriesMarkPainter painter = new SeriesMarkPainter((Chart)(object)this.Ambient,false,true);

            painter.m_gx = new global::DravoTec.WinForms.Internal.GraphicsEx(g);
            painter.BeginMarkPaint(false);

            // The series is selected first; an item of -1 keeps the series-level attributes
            // instead of selecting a point.
            painter.m_currentSeries = Series;
            painter.SelectSeries(painter.m_currentSeries);

            if( item != -1)
            {
                painter.m_currentPoint = item;
                painter.SelectPoint(painter.m_currentSeries,item,true);
            }

            // The marker size is overridden with the requested radius after selection and before
            // the drawing objects are created from the attributes.
            painter.m_attributesThis.markerSize            = (short)radius;
            painter.CreateGDIObjects(false);

            painter.DrawMarkerOutlined(pt.X, pt.Y, radius, 0, drawLine);
            // Resources are released once the single marker is drawn, since the painter is not
            // reused.
            painter.ReleaseResources();

        }


        #region [Serialize]Methods

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeStacked()
        {
            // Checked without fallback, so only a value set on this series is persisted, not an
            // inherited one.
            return GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.Stacked, false) != null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeGallery()
        {
            return GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.Gallery, false) != null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeMarkerStep()
        {
            return GetAttribute(global::DravoTec.WinForms.Internal.AttributeCode.MarkerStep, false) != null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializeAxisY()
        {
            // The default first Y axis (index 0) is not persisted.
            return AxisY.Index != 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ShouldSerializePane()
        {
            // The first pane (index 0) is treated as the default and not persisted.
            return Pane.Index != 0;
        }

        #endregion

        #region Variables

        /// <summary>
        /// Owning collection, set through IAttributesOwner.SetCollection and used for text updates
        /// and reordering.
        /// </summary>
        AttributeCollection                        xp = null;
        /// <summary>
        /// Resolved gallery type cache; null means the gallery getters fall back to
        /// FallBackAttributes.
        /// </summary>
        global::DravoTec.WinForms.Internal.IGalleryType                        galleryType = null;
        global::DravoTec.WinForms.Internal.IGalleryTypeEx                        galleryTypeEx = null;
        /// <summary>
        /// Gallery index cache; -1 after the gallery attribute is removed.
        /// </summary>
        int                                        galleryIndex = -1;
        /// <summary>
        /// Position used for the default label; -1 until assigned by the constructor, SetIndex or
        /// deserialization.
        /// </summary>
        int                                        originalPosition = -1;

        #endregion
    }
}
