/*
 * Holds the chart-level attributes, the active chart gallery and a cache of gallery-type objects.
 * The chart constructs it: defaults are seeded into an AttributesBase, then the chart's axes are
 * bound. Attribute writes go through SetAttribute, which in design mode can prompt before
 * overwriting values that series set themselves, and then clears them. Gallery changes run through
 * ApplyGallery. It resolves a gallery-type object (an extension, a cached one or a new one), then
 * either switches the whole chart or assigns the gallery to a block of series, and repaints.
 * Serialize writes and restores the same state, and on load re-activates the gallery under a
 * suppression counter.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using DravoTec.WinForms.Galleries;
using DravoTec.WinForms.Internal;
namespace DravoTec.WinForms
{
    public sealed class GlobalAttributes : SeriesAttributes, IDisposable, IPersistable
    {
        /// <summary>
        /// Series index -1 marks the global set. InitializeAmbient must run first, because
        /// BindChart writes the axes into the AttributesBase it creates.
        /// </summary>
        internal GlobalAttributes(Chart owner)
            :
            base(owner, -1)
        {
            InitializeAmbient(owner);
            BindChart(owner);
        }

        /// <summary>
        /// Creates the backing AttributesBase and seeds defaults: the marker font, point-label
        /// border width 1, the link and gallery 0. _seriesAttributes is the one shared accessor
        /// that SelectSeries retargets. The gallery-change prompt starts enabled.
        /// </summary>
        internal void InitializeAmbient(IAmbient owner)
        {
            _attributes=new AttributesBase();
            _attributes.source=this;
            _seriesAttributes=new SeriesAttributes(owner, -1); 
            _attributes.markerFont = new Font("Wingdings", 8.0f);
            _attributes.pointLabels.borderWidth = 1;
            _attributes.link = new Link(this, Ambient, Ambient.HasEvent);
            _attributes.gallery=0;
            _WarnOfGalleryChange = true;
        }

        /// <summary>
        /// Stores the owning chart, which SetAttribute, ApplyGallery and the gallery activation
        /// calls use, and copies the chart's axis objects into the attribute block.
        /// </summary>
        internal void BindChart(Chart owner)
        {
            _owner = owner;
            _attributes.axisX = _owner.AxisX;
            _attributes.axisY = _owner.AxisY;
            AmbientUtils.SetAmbient(_pointLabelOrganizer, owner);
        }

        internal AttributesBase Attributes
        {
            get
            {
                return _attributes;
            }
        }

        /// <summary>
        /// Disposes the base and the shared per-series accessor, releases the point-label and
        /// marker fonts, and drops the gallery-type cache.
        /// </summary>
        void IDisposable.Dispose()
        { 
            base.Dispose();
            if (_seriesAttributes!=null)
                ((IDisposable)_seriesAttributes).Dispose();
            PaintUtils.ReleaseFont(ref _attributes.pointLabels.font, false);
            PaintUtils.ReleaseFont(ref _attributes.markerFont, true);
            _galleryArray = null;
        }

        /// <summary>
        /// The !serializer branch is the load path, and only it re-activates the gallery.
        /// fileContents selects the colors-and-styles section and the general gallery section; the
        /// PointLabels element is attempted either way.
        /// </summary>
        void IPersistable.Serialize(bool serializer, IPersistBase stg)
        {
            FileContents fileContents = (FileContents)stg.FileContents;
            if ((fileContents & FileContents.ColorsAndStyles)!=0)
            {
                // With bit 2 of stg.Flags clear, flags, multi mask, border and line go through
                // their whole-object serializers. With it set, each setting is a named element and
                // flag bits are mapped one by one.
                if (((int)stg.Flags & 2)==0)
                {
                    _attributes.flags = (AttributesFlags) stg.Serialize(null, _attributes.flags, AttributesFlags.Default);
                    // The multi mask is stored only when series or per-point attributes are part
                    // of the file.
                    if ((fileContents & (FileContents.SeriesAttributes | FileContents.PerPointAttributes)) != 0)
                        _attributes.multiMask = (MultiFlag) stg.Serialize(null, _attributes.multiMask, (MultiFlag) 0);
                    _attributes.border.Serialize(serializer, stg);
                    _attributes.borderEffect = (BorderEffect) stg.Serialize(null, _attributes.borderEffect, BorderEffect.Dark);
                    _attributes.line.Serialize(serializer, stg);
                }
                else
                {
                    // Flag bits go through a uint copy. Each SerializeFlags call reads or writes
                    // one named bit and returns the updated word, which is written back after the
                    // Border element.
                    uint flags2 = (uint)_attributes.flags;
                    flags2 = PaintUtils.SerializeFlags(stg, "Horizontal", flags2, 512u, false, true);
                    flags2 = PaintUtils.SerializeFlags(stg, "MultipleColors", flags2, 65536u, false, true);
                    if (stg.OpenElement("Border"))
                    {
                        stg.Serialize("Width", ref _attributes.border.width, 1);
                        stg.Serialize("Color", ref _attributes.border.color);
                        _attributes.border.dashStyle = (DashStyle)stg.Serialize("Style", _attributes.border.dashStyle, DashStyle.Solid);
                        _attributes.borderEffect = (BorderEffect)stg.Serialize("Effect", _attributes.borderEffect, BorderEffect.Dark);
                        flags2 = PaintUtils.SerializeFlags(stg, "Visible", flags2, 67108864u, true, false);
                        flags2 = PaintUtils.SerializeFlags(stg, "UseForLines", flags2, 1u, false, true);
                        flags2 = PaintUtils.SerializeFlags(stg, "BetweenSegments", flags2, 33554432u, false, true);
                        stg.CloseElement();
                    }
                    // If the Border element is absent, flags2 still carries the two bits handled
                    // above, so the assignment is correct either way.
                    _attributes.flags = (AttributesFlags)flags2;
                    if (stg.OpenElement("Line"))
                    {
                        stg.Serialize("Width", ref _attributes.line.width, 2);
                        _attributes.line.dashStyle = (DashStyle) stg.Serialize("Style", _attributes.line.dashStyle, DashStyle.Solid);
                        _attributes.line.startCap = (LineCap) stg.Serialize("StartCap", _attributes.line.startCap, LineCap.Flat);
                        _attributes.line.endCap = (LineCap) stg.Serialize("EndCap", _attributes.line.endCap, LineCap.Flat);
                        stg.CloseElement();
                    }
                }
                // Color and FillMode are shared by both layouts.
                stg.Serialize("Color", ref _attributes.color);
                _attributes.fillMode = (FillMode) stg.Serialize("FillMode", _attributes.fillMode, FillMode.Solid);
            }
            if (stg.OpenElement("PointLabels"))
            {
                _attributes.pointLabels.Serialize(serializer, stg);
                stg.CloseElement();
            }
            if ((fileContents & FileContents.General) != 0)
            {
                Gallery gallery;
                IGalleryType galleryType;
                // The gallery-type cache is persisted with the general settings. The defaults used
                // here (75, 3, Marble, Rectangle, 1) match the ShouldSerialize checks below.
                _galleryArray=(IGalleryType[])stg.Serialize("GalleryArray", _galleryArray, null, (ObjFlags)32);
                stg.Serialize("Volume", ref _attributes.volume, 75);
                stg.Serialize("MarkerSize", ref _attributes.markerSize, 3);
                _attributes.markerShape = (MarkerShape) stg.Serialize("MarkerShape", _attributes.markerShape, MarkerShape.Marble);
                _attributes.barShape = (BarShape) stg.Serialize("BarShape", _attributes.barShape, BarShape.Rectangle);
                stg.Serialize("Picture", ref _attributes.image);
                _attributes.link = Link.Serialize(serializer, stg, _attributes.link);
                _attributes.stacked = (Stacked) stg.Serialize("Stacked", _attributes.stacked, Stacked.No);
                stg.Serialize("MarkerStep", ref _attributes.markerStep, 1);
                // The gallery is read into a local, not into the attribute block. On load it is
                // applied through ActivateGalleryType below.
                gallery = (Gallery) stg.Serialize("Gallery", _attributes.gallery, Gallery.Lines);
                _pointLabelOrganizer = (PointLabelOrganizer) stg.Serialize("PointLabelOrganizer", _pointLabelOrganizer, "PointLabelOrganizer", 0);
                galleryType = null;
                // Values above 20 are extension galleries. Their index and type object are stored
                // only in the whole-object layout; in the named layout the current galleryType is
                // reused.
                if ((int)gallery > 20)
                {
                    if (((int)stg.Flags & 2)==0)
                    {
                        stg.Serialize("GalleryIndex", ref _attributes.galleryIndex, 0);
                        _attributes.galleryType = (IGalleryType)stg.Serialize("GalleryAttributes", _attributes.galleryType, null, (ObjFlags)64);
                    }
                    galleryType = _attributes.galleryType;
                }
                // Raising _setting makes SetAttribute skip the design-time prompt and attribute
                // clearing during activation. isClone true keeps ActivateGalleryType from calling
                // Activate on the old and new extended types.
                if (!serializer)
                {
                    _setting++;
                    ActivateGalleryType(gallery, (int)gallery, galleryType, galleryType as IGalleryTypeEx, true);
                    AmbientUtils.SetAmbient(_attributes.galleryType, Ambient);
                    _setting--;
                    // Stored types get the ambient too. The loop is skipped when no _galleryArray
                    // was loaded.
                    if (_galleryArray != null)
                    foreach(IGalleryType t in _galleryArray)
                    {
                        // The active type already got the ambient above, so it is skipped here.
                        if (t != _attributes.galleryType)
                            AmbientUtils.SetAmbient(t, Ambient);
                    }
                }
            }
        }

        /// <summary>
        /// HasMultiFlag tests bits of this mask. SetAttribute checks the bit for the attribute
        /// being written, and resets the whole mask to 0 when the chart's ClearAttribute returns
        /// true.
        /// </summary>
        internal MultiFlag MultiMask
        {
            set { _attributes.multiMask = value; }
            get { return _attributes.multiMask; }
        }

        /// <summary>
        /// With fallback, the value is resolved through ResolveAttributeValue with series and point
        /// both -1. Without it, the raw value in the attribute block is returned.
        /// </summary>
        internal override protected object GetAttribute(AttributeCode attributeCode, bool fallback)
        {
            if (fallback)
                return ResolveAttributeValue(attributeCode, -1, -1, this);
            return _attributes.GetAttribute(attributeCode);
        }
	
        /// <summary>
        /// Returns false only when the design-time prompt is declined, and the value is then left
        /// unchanged. While _setting is above zero or the chart is loading designer output, the
        /// prompt and the clearing are both skipped and the value is stored directly.
        /// </summary>
        internal override protected bool SetAttribute(AttributeCode attributeCode, object attributeValue)
        {
            if (_setting==0 && !_owner.IsInitializingFromDesignerOutput)
            {
                // The prompt appears only in design mode, with warnings enabled, and when the
                // multi-mask bit mapped from this attribute code is set.
                if (Ambient.DesignMode && _WarnOfGalleryChange && HasMultiFlag(AttributesBase.AttributeCodeToMultiFlag(attributeCode)))
                {
                    String message1, message2;
                    message1 = String.Format(Ambient.Culture, Ambient.GetStringFromTable("ChangeGlobalProp"), attributeCode);
                    message2 = Ambient.GetStringFromTable("Warning");

                    if (MessageBox.Show(message1, message2, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, _owner.GetMessageBoxOptions())
                        != DialogResult.Yes)
                        return false;
                }
                // When the chart's ClearAttribute returns true, the whole mask is reset, not only
                // this attribute's bit.
                if (_owner.ClearAttribute(attributeCode))
                    MultiMask = 0;
            }
            _attributes.SetAttribute(attributeCode, attributeValue);
            return true;
        }

        /// <summary>
        /// With isClone false, the current extended type is deactivated before the switch, and
        /// whatever GalleryTypeEx is after SetGallery is activated afterwards. With isClone true,
        /// neither Activate call is made.
        /// </summary>
        internal void ActivateGalleryType(Gallery index, int galleryIndex, IGalleryType galleryType, IGalleryTypeEx galleryTypeEx, bool isClone)
        {
            if (!isClone && GalleryTypeEx!=null)
                GalleryTypeEx.Activate(galleryIndex, false, -1, _owner);
            SetGallery(index, galleryIndex, galleryType, galleryTypeEx);
            UpdateGalleryType();
            if (!isClone && GalleryTypeEx!=null)
                GalleryTypeEx.Activate(galleryIndex, true, -1, _owner);
        }

        /// <summary>
        /// Caches a type in a lazily created 20-slot array indexed by gallery value minus 1, so
        /// values 1 to 20 fit. The type always receives the ambient. With doActivate it also
        /// becomes the current gallery, without the Activate calls that ActivateGalleryType makes.
        /// </summary>
        internal void StoreGalleryType(Gallery gallery, IGalleryType galleryType, bool doActivate)
        {
            if (_galleryArray==null)
                _galleryArray=new IGalleryType[20];
            AmbientUtils.SetAmbient(galleryType, Ambient);
            _galleryArray[(int)gallery-1]=galleryType;
            if (doActivate)
            {
                SetGallery(gallery, (int)gallery, galleryType, galleryType as IGalleryTypeEx);
                UpdateGalleryType();
            }
        }

        /// <summary>
        /// Copies the gallery state now held by the base (type, extended type, index and
        /// properties) into the attribute block so the two stay in step.
        /// </summary>
        void UpdateGalleryType()
        {
            _attributes.galleryType = GalleryType;
            _attributes.galleryTypeEx = GalleryTypeEx;
            _attributes.galleryIndex = (int)Gallery;
            _attributes.typeProp = TypeProp;
        }

        /// <summary>
        /// Lookup order is the current type if the gallery is the active one, then the cache, then
        /// a new object. Several galleries share one class; for example, Surface and Contour both
        /// get a Surface, and any gallery not listed gets a Bar. New objects are cached without
        /// activation, so the next request for that gallery returns the same instance.
        /// </summary>
        internal void ResolveGalleryType(Gallery gallery, out IGalleryType o_galleryType, out IGalleryTypeEx o_galleryTypeEx)
        {
            o_galleryTypeEx=null;
            if (gallery==_attributes.gallery && GalleryType!=null)
            {
                o_galleryType=GalleryType;
                o_galleryTypeEx=GalleryTypeEx;
                return;
            }
            // GetStoredGalleryType reads the array without a null check, so this guard keeps it
            // from running on an empty cache.
            if (_galleryArray!=null)
            {
                o_galleryType=GetStoredGalleryType(gallery);
                if (o_galleryType!=null)
                {
                    o_galleryTypeEx=o_galleryType as IGalleryTypeEx;
                    return;
                }
            }
            switch(gallery)
            {
                case Gallery.Radar:
                    o_galleryType = new Radar();
                    break;
                case Gallery.Scatter:
                    o_galleryType = new Scatter();
                    break;
                case Gallery.Pareto:
                    o_galleryType = new Pareto();
                    break;
                case Gallery.Bubble:
                    o_galleryType = new Bubble();
                    break;
                case Gallery.Pyramid:
                    o_galleryType = new Pyramid();
                    break;
                case Gallery.Surface:
                case Gallery.Contour:
                    o_galleryType = new Surface();
                    break;
                case Gallery.Area:
                    o_galleryType = new Area();
                    break;
                case Gallery.Curve:
                case Gallery.CurveArea:
                    o_galleryType = new Curve();
                    break;
                case Gallery.Lines:
                case Gallery.Step:
                    o_galleryType = new Galleries.Line();
                    break;
                case Gallery.HighLowClose:
                case Gallery.OpenHighLowClose:
                case Gallery.Candlestick:
                    o_galleryType = new HighLow();
                    break;
                case Gallery.Pie:
                case Gallery.Doughnut:
                    o_galleryType = new Pie();
                    break;
                case Gallery.Bar:
                case Gallery.Cube:
                case Gallery.Gantt:
                default:
                    o_galleryType = new Bar();
                    break;
            }
            StoreGalleryType(gallery, o_galleryType, false);
            o_galleryTypeEx=o_galleryType as IGalleryTypeEx;
        }

        /// <summary>
        /// Returns false before any gallery is changed when the change cannot be applied, and true
        /// after repainting. The change is global when ourSeries.Series is -1 or the clone rules
        /// below widen it. Otherwise the gallery goes to the block of series around ourSeries.
        /// </summary>
        internal bool ApplyGallery(SeriesAttributes ourSeries, Gallery newGallery, bool isClone)
        {
            Gallery oldGallery;
            int numSeries, maxSeries, galleryIndex, numOldSeries, count, index, next;
            IGalleryType oldGalleryType, newGalleryType = null;
            IGalleryTypeEx newGalleryTypeEx = null;
            GalleryProp newTypeProps, oldTypeProps;
            RepaintFlags repaintFlags;
            bool old;
            int newSeries;
            // Loading designer output always takes the non-clone path.
            if (_owner.IsInitializingFromDesignerOutput)
                isClone = false;
            // Values above 20 come from chart extensions, which also supply the index to use.
            // Built-in galleries use their own value as the index.
            if ((int)newGallery > 20)
                newGalleryType = _owner.Extensions.FindGalleryByIndex((int)newGallery, out galleryIndex);
            else
                galleryIndex = (int)newGallery;
            maxSeries = 1;
            if (newGalleryType != null)
                newGalleryTypeEx = newGalleryType as IGalleryTypeEx;
            else
                ResolveGalleryType(newGallery, out newGalleryType, out newGalleryTypeEx);
            // numSeries is the series count the new type reports for this gallery, and drives
            // every size check below.
            numSeries = newGalleryType.GetNumSeries((int)newGallery);
            newTypeProps = newGalleryType.GetProperties((int)newGallery);
            newSeries = ourSeries.Series;
            // maxSeries counts series in Data for a single series and in RawData for the global
            // set. A global change needs maxSeries to be a multiple of numSeries: with 3 per group
            // and 7 series, 7 % 3 = 1, so the change is refused.
            if (isClone)
            {
                if (newGalleryTypeEx != null && !newGalleryTypeEx.CanActivate((int)ourSeries.Gallery, newSeries))
                    return false;
                if (newSeries != -1)
                    maxSeries = ((IDualData)_owner).Data.Series;
                else
                    maxSeries = ((IDualData)_owner).RawData.Series;
                if (numSeries > maxSeries)
                    return false;
                if (newSeries == -1 && maxSeries % numSeries != 0)
                    return false;
                // The change is widened to the whole chart in three cases. The new type disallows
                // mixing (NoMulti); it would consume every series and no extended type is active;
                // or property bit 4096 differs from the current global properties.
                if ((newTypeProps&GalleryProp.NoMulti)!=0
                    || (numSeries == maxSeries && GalleryTypeEx == null)
                    || (newTypeProps & (GalleryProp)4096) != (TypeProp & (GalleryProp)4096))
                    newSeries = -1;
            }
            oldGallery=ourSeries.Gallery;
            oldGalleryType=ourSeries.GalleryType;
            oldTypeProps = oldGalleryType.GetProperties((int)oldGallery);
            // Base repaint set. Bits are added below as the change requires.
            repaintFlags = (RepaintFlags)2031664;
            // Global switch: activates the new type for the whole chart, with the deactivate and
            // activate calls. The repaint is widened when the masked property bits differ between
            // the old and new types.
            if (newSeries == -1)
            {
                isClone = false;
                if ((oldTypeProps & (GalleryProp)268439552) != (newTypeProps & (GalleryProp)268439552))
                    repaintFlags |= (RepaintFlags)4111;
                ActivateGalleryType(newGallery, galleryIndex, newGalleryType, newGalleryTypeEx, false);
            }
            if (isClone)
            {
                // Walks back from newSeries over preceding series that still use the old gallery,
                // at most numOldSeries - 1 steps, to find where the old group starts. With
                // numOldSeries 3, newSeries 5, and series 4 and 3 on the old gallery, index ends
                // at 3.
                numOldSeries = oldGalleryType.GetNumSeries((int)oldGallery);
                index = newSeries;
                count = 1;
                while (count < numOldSeries && count <= newSeries && _owner.GetSeriesAttributes(newSeries - count).Gallery == oldGallery)
                {
                    index--;
                    count++;
                }
                // Refuses a group that would run past the last series.
                if (index + numSeries > maxSeries)
                    return false;
                // When the new type needs no more series than the old group, it takes the largest
                // multiple of its size that fits: old 3 and new 2 give 3 - 3 % 2 = 2, and old 3
                // and new 1 give 3. When it needs more, every series in the new span must
                // currently show the old gallery.
                if (numSeries <= numOldSeries)
                    numSeries = numOldSeries - numOldSeries % numSeries;
                else
                {
                    for (count = 0, next = index; count < numSeries; count++, next++)
                    {
                        if (_owner.GetSeriesAttributes(next).Gallery != oldGallery)
                            return false;
                    }
                }
                for (count = 0; count < numSeries; count++, index++)
                    _owner.GetSeriesAttributes(index).SetGallery(newGallery, galleryIndex, newGalleryType, newGalleryTypeEx);
                // Leftover series from the old group (one in the 3-and-2 example) are reset to
                // Lines with index 1 and no type objects. This loop does not run when the new
                // group is larger.
                for (; count < numOldSeries; count++, index++)
                    _owner.GetSeriesAttributes(index).SetGallery(Gallery.Lines, 1, null, null);
            }
            else if (newSeries != -1)
                ourSeries.SetGallery(newGallery, galleryIndex, newGalleryType, newGalleryTypeEx);
            // A per-series change that drops XY, while the chart as a whole is XY and has X data,
            // also switches the global gallery, with _setting raised as on load.
            if (isClone && _owner.Data.X.HasData && (newTypeProps&GalleryProp.XY)==0 && (TypeProp&GalleryProp.XY)!=0)
            {
                _setting++;
                ActivateGalleryType(newGallery, galleryIndex, newGalleryType, newGalleryTypeEx, false);
                _setting--;
            }
            // Orientation is recomputed after every change, since it depends on the gallery's
            // properties and the multi mask. A flip adds a repaint bit.
            old=Ambient.ScaleInfo.m_bHorizontal;
            Ambient.ScaleInfo.m_bHorizontal = ComputeHorizontal();
            if (old != Ambient.ScaleInfo.m_bHorizontal)
                repaintFlags |= (RepaintFlags)524288;
            if (!isClone)
                repaintFlags |= (RepaintFlags)32768;
            // For stacked charts, a global change whose property bit 16 differs between the old
            // and new type adds another repaint bit. GalleryType is already the new type here
            // because the global switch ran above.
            if (newSeries == -1 && (int)_attributes.stacked != 0
                && (oldTypeProps & (GalleryProp)16) != (GalleryType.GetProperties((int)newGallery) & (GalleryProp)16))
                repaintFlags |= (RepaintFlags)2097152;
            Ambient.Repaint(repaintFlags);
            Ambient.ReloadLegendBox();
            return true;
        }

        /// <summary>
        /// Gallery value 1 maps to slot 0. The array must already exist; ResolveGalleryType checks
        /// this first.
        /// </summary>
        internal IGalleryType GetStoredGalleryType(Gallery gallery)
        {
            return _galleryArray[(int)gallery-1];
        }

        /// <summary>
        /// The Horizontal flag wins. Otherwise the chart is horizontal only when the current type's
        /// properties include AlwaysHorz and the Gallery bit of the multi mask is clear.
        /// </summary>
        internal bool ComputeHorizontal()
        {
            if (_attributes.IsFlag(AttributesFlags.Horizontal))
                return true;
            if ((_attributes.typeProp & GalleryProp.AlwaysHorz)==0)
                return false;
            return !HasMultiFlag(MultiFlag.Gallery);
        }

        internal bool HasMultiFlag(MultiFlag flag)
        {
            return ((MultiMask & flag) != 0);
        }

        /// <summary>
        /// Returns the one shared accessor retargeted to series. Every call changes the same
        /// object, so a result is only valid until the next call.
        /// </summary>
        internal SeriesAttributes SelectSeries(int series)
        {
            _seriesAttributes.Series=series;
            return _seriesAttributes;
        }

        /// <summary>
        /// Forwards isClone as Activate's second argument. Does nothing without an extended type.
        /// </summary>
        internal void ActivateCurrentGallery(bool isClone)
        {
            if (GalleryTypeEx != null) 
                GalleryTypeEx.Activate(GalleryIndex, isClone, -1, _owner);
        }

        /// <summary>
        /// Turns the design-time prompt in SetAttribute on or off. It is on from InitializeAmbient.
        /// </summary>
        internal bool WarnOfGalleryChange
        {
            get
            {
                return _WarnOfGalleryChange;
            }
            set
            {
                _WarnOfGalleryChange = value;
            }
        }

        public override string ToString()
        {
            return "Global Attributes";
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Horizontal
        {
            get
            {
                return _attributes.IsFlag(AttributesFlags.Horizontal);
            }
            // The loop body runs once. It sets the flag only when the value changes, then
            // recomputes the scale orientation, because the flag overrides the gallery's own rule.
            set
            {
                for(;;)
                {
                    if (Horizontal != value)
                    {
                        _attributes.SetFlag(AttributesFlags.Horizontal, value);
                        Ambient.ScaleInfo.m_bHorizontal=ComputeHorizontal();
                        RequestRepaint((RepaintFlags)2031679);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Controls if bars/areas are stacked or clustered.
        /// </summary>
        ///     
        [DefaultValue(Stacked.No), NotifyParentProperty(true), EldevexDescription("GlobalAttributes.Stacked")]
        public Stacked Stacked
        {
            get
            {
                return _attributes.stacked;
            }
            // Same one-pass loop: SetAttribute and the repaint happen only when the value differs.
            set
            {
                while (_attributes.stacked!=value)
                {
                    SetAttribute(AttributeCode.Stacked, value);
                    RequestRepaint((RepaintFlags)2097184);
                    break;
                }
            }
        }

        [RefreshProperties(RefreshProperties.All), EldevexDescription("GlobalAttributes.Gallery")]
        [NotifyParentProperty(true)]
        public Gallery Gallery
        {
            get
            {
                return _attributes.gallery;
            }
            // SetAttribute runs the prompt and clearing and stores the value. The previous gallery
            // is then put back, so ApplyGallery starts from it and makes the actual switch. In
            // design mode the chart's random sample data is refreshed afterwards.
            set
            {
                Gallery old=_attributes.gallery;
                if (SetAttribute(AttributeCode.Gallery, value))
                {
                    _attributes.gallery=old;
                    ApplyGallery(this, value, false);
                    if (Ambient.DesignMode)
                        _owner.RandomData.Update();
                }
            }
        }

        /// <summary>
        /// Specifies if the Chart Gallery applies a new Color for each bar or for each Pie slice within
        /// the series or all bars and slices have the same color.
        /// </summary>
        [EldevexDescription("GlobalAttributes.MultipleColors"), DefaultValue(false)]
        public bool MultipleColors
        {
            get
            {
                return _attributes.IsFlag(AttributesFlags.EachBar);
            }
            // Sets the EachBar flag, then reloads the legend and repaints, even when the value is
            // unchanged.
            set
            {
                _attributes.SetFlag(AttributesFlags.EachBar, value);
                Ambient.ReloadLegendBox();
                RequestRepaint((RepaintFlags)816);
            }
        }

        /// <summary>
        /// The PointLabelOrganizer provides methods to create and manage multiple PointLabels for a single data point.  Multiple label items are displayed without overlapping.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PointLabelOrganizer PointLabelOrganizer
        {
            // Created on first access and given the owner as ambient. Serialize may replace it on
            // load.
            get
                {
                    if (_pointLabelOrganizer==null)
                    {
                        _pointLabelOrganizer=new PointLabelOrganizer();
                        AmbientUtils.SetAmbient(_pointLabelOrganizer, _owner);
                    }
                    return _pointLabelOrganizer;
                }
        }

        /// <summary>
        /// This and the following new members hide the base properties from the property grid and
        /// designer code, while forwarding to the base.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text=value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public Color Color
        {
            get
            {
                return base.Color;
            }
            set
            {
                base.Color=value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public Color AlternateColor
        {
            get
            {
                return base.AlternateColor;
            }
            set
            {
                base.AlternateColor=value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public HatchStyle Pattern
        {
            get
            {
                return base.Pattern;
            }
            set
            {
                base.Pattern=value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public AxisX AxisX
        {
            get
            {
                return base.AxisX;
            }
            set
            {
                base.AxisX=value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public AxisY AxisY
        {
            get
            {
                return base.AxisY;
            }
            set
            {
                base.AxisY=value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public Pane Pane
        {
            get
            {
                return base.Pane;
            }
            set
            {
                base.Pane=value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        new public bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible=value;
            }
        }

        /// <summary>
        /// The designer writes only built-in galleries other than Lines, which is the Serialize
        /// default. Extension galleries above 20 are not written.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeGallery()
        {
            Gallery gallery = _attributes.gallery;
            return (gallery != Gallery.Lines && (int)gallery <= 20);
        }

        /// <summary>
        /// This and the following checks write a value only when it differs from the default that
        /// Serialize also uses.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeMarkerStep()
        {
            return (_attributes.markerStep != 1);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeBarShape()
        {
            return (_attributes.barShape != BarShape.Rectangle);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeMarkerShape()
        {
            return (_attributes.markerShape != MarkerShape.Marble);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeMarkerSize()
        {
            return (_attributes.markerSize != 3);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializePattern()
        {
            return (_attributes.pattern != (HatchStyle)(-1));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeFillMode()
        {
            return (_attributes.fillMode != FillMode.Solid);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeVolume()
        {
            return (_attributes.volume != 75);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeAlternateColor()
        {
            return !_attributes.alternateColor.IsEmpty;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeColor()
        {
            return !_attributes.color.IsEmpty;
        }

        /// <summary>
        /// The number of series that have attributes of their own.
        /// </summary>
        internal int CountSeriesAttributes()
        {
            // Counts over the chart's series; the result is zero when none has attributes of its
            // own.
            int count = 0;
            foreach (SeriesAttributes series in _owner.Series)
                if (series.HasAttributes())
                    count++;
            return count;
        }

        /// <summary>
        /// Backing store for every global attribute, read and written by GetAttribute,
        /// SetAttribute, Serialize and the properties.
        /// </summary>
        AttributesBase _attributes;
        /// <summary>
        /// Shared accessor returned by SelectSeries.
        /// </summary>
        SeriesAttributes _seriesAttributes;
        Chart _owner;
        /// <summary>
        /// Gallery-type cache, null until the first store; the slot is the gallery value minus 1.
        /// </summary>
        IGalleryType [] _galleryArray;
        /// <summary>
        /// Nesting counter: while it is above zero, SetAttribute skips the prompt and clearing.
        /// </summary>
        int _setting=0;
        /// <summary>
        /// Backs WarnOfGalleryChange.
        /// </summary>
        bool _WarnOfGalleryChange;
        PointLabelOrganizer _pointLabelOrganizer;
    }
}
