namespace DravoTec.WinForms.Maps {
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Xml;
    using DravoTec.WinForms.Internal;
    using DravoTec.WinForms.Internal.Highlight;
    using DravoTec.WinForms.Maps.Editors;
    using DravoTec.WinForms.Maps.Internal;
    using DravoTec.WinForms.Maps.Internal.Parts;

    /// <summary>
    /// Chart extension that displays chart data on a map of regions.
    /// </summary>
    [
    System.Diagnostics.DebuggerDisplay("{this.ToString()} MapSource = {MapSource}"),
    DefaultProperty("Chart"), 
    Designer(typeof(LinkedExtensionDesigner)),
    ToolboxItem(typeof(MapToolBoxItem))
    ]
    public class Map : Component, IExtensionX, IPersistable, IRequiresAmbient, IDisposable, ILinkedExtension, IKeyboardX 
    {        
        /// <summary>
        /// Buffers the map settings assigned while no chart is attached, so they can be replayed
        /// onto the Map once one is. Every setter also marks the buffer
        /// pending, so a label link file set on its own is replayed as well.
        /// </summary>
        internal class PendingMapSettings
        {
            MapGallery mapGallery;
            bool pending;
            /// <summary>
            /// Starts at 0, not DefaultDetailLevel, because the int field is never initialised
            /// here. Replaying the buffer without a detail level being set therefore applies 0.
            /// </summary>
            int detailLevel;
            Color regionAlternateTextColor;
            /// <summary>
            /// Starts as true so that a Map with no pending change keeps showing the map gallery.
            /// </summary>
            bool current = true;
            string mapSource = "US\\Continental-USA-StatesAbrev.svg";	
            WinnerSeriesType winnerSeriesType = WinnerSeriesType.Max;
            string labelLinkFile = string.Empty;
            public PendingMapSettings(MapGallery gallery) {
                mapGallery = gallery;
                // Color.Empty means no alternate text colour was chosen.
                regionAlternateTextColor = Color.Empty;
            }
            public bool IsPending() {
                return pending;
            }
            public void SetPending(bool value) {
                pending = value;
            }
            public void ApplyTo(Map map) {
                // Nothing is replayed unless a setter marked the buffer pending. Calling this
                // twice in a row is harmless because the second call returns here.
                if (!pending) { return; }
                // Each assignment goes through the public Map property. When a chart is attached,
                // the value reaches the gallery. When no chart is attached, it lands back in this
                // buffer and sets pending again, which the final line clears.
                map.DetailLevel = GetDetailLevel();
                map.RegionAlternateTextColor = GetRegionAlternateTextColor();
                map.WinnerSeriesType = GetWinnerSeriesType();
                map.CurrentGallery = GetCurrentGallery();			
                map.LabelLinkFile = labelLinkFile;
                // MapSource is replayed last, after detail level, colours, winner type, gallery
                // choice and label link file are already in place.
                map.MapSource = GetMapSource();
                // Cleared only after every value has been replayed, because the property setters
                // above can set it back to true while they run.
                pending = false;
            }
            public string GetLabelLinkFile() {
                return labelLinkFile;
            }
            public void SetLabelLinkFile(string value) {
                labelLinkFile = value;
                SetPending(true);
            }
            public bool GetCurrentGallery() {
                return current;
            }
            public void SetCurrentGallery(bool value) {
                current = value;
                SetPending(true);
            }
            public int GetDetailLevel() {
                return detailLevel;
            }
            public void SetDetailLevel(int value) {
                detailLevel = value;
                SetPending(true);
            }
            public string GetMapSource() {
                return mapSource;
            }
            public void SetMapSource(string value) {
                mapSource = value;
                SetPending(true);
            }
            public Color GetRegionAlternateTextColor() {
                return regionAlternateTextColor;
            }
            public void SetRegionAlternateTextColor(Color value) {
                regionAlternateTextColor = value;
                SetPending(true);
            }
            public WinnerSeriesType GetWinnerSeriesType() {
                return winnerSeriesType;
            }
            public void SetWinnerSeriesType(WinnerSeriesType value) {
                winnerSeriesType = value;
                SetPending(true);
            }
        }

        #region variables
        internal const int DefaultDetailLevel = 1;
        internal const string DefaultMapSource = "US\\Continental-USA-StatesAbrev.svg";
        Chart chart;			
        IAmbient ambient;
        CultureInfo culture;
        Font font;
        MapGallery mapGallery;
        bool currentGallery;
        // holds settings assigned before a chart is attached
        PendingMapSettings pendingSettings;
        #endregion variables

        #region events
        /// <summary>
        /// Occurs when Map is about to finish the DrillDown sequence and a winner was selected.
        /// </summary>
        public event WinnerCallbackEventHandler WinnerCallback;

        /// <summary>
        /// Occurs when Map changes DetailLevel value
        /// </summary>
        public event MapDetailLevelChangedEventHandler DetailLevelChanged;

        /// <summary>
        /// Occurs when map wants to zoom in to specified region
        /// </summary>
        public event MapDrillingDownEventHandler DrillingDown;

        /// <summary>
        /// Occurs when map zoomed in to specified region
        /// </summary>
        public event MapDrilledDownEventHandler DrilledDown;

        /// <summary>
        /// Occurs when map wants to zoom out from specified region
        /// </summary>
        public event MapCancellingDrillDownEventHandler CancellingDrillDown;

        /// <summary>
        /// Occurs when map zoomed out from specified region
        /// </summary>
        public event MapCancelledDrillDownEventHandler CancelledDrillDown;
        #endregion

        #region constructors 
        /// <summary>
        /// Default constructor
        /// </summary>
        public Map() {
            // Must be true before a chart is attached, because AttachChartEvents only installs the
            // map gallery when this flag is set.
            currentGallery = true;
            // Forces a fresh gallery, so the pending buffer below is given a non-null gallery.
            EnsureGalleryCreated(true);
            pendingSettings = new PendingMapSettings(mapGallery);
        }

        #region private methods
        internal MapGallery MapGallery {
            get {
                EnsureGalleryCreated(false);
                return mapGallery;
            }
        }
        
        void EnsureGalleryCreated(bool force) {
            // Without force, an existing gallery is kept; the gallery is only created when none
            // exists yet.
            if (mapGallery != null && !force) { return; }
            mapGallery = new MapGallery(this);
        }

        bool IsMyGallery {
            get {
                if (this.chart != null) {
                    // Treats the chart's gallery as this extension's own only when its attributes
                    // type comes from the same assembly as Map. This is false when no chart is
                    // attached.
                    return ((Object)chart.GalleryAttributes).GetType().Assembly == this.GetType().Assembly;
                }
                return false;
            }
        }

        internal void AttachChartEvents() {
			// Detaching removes these handlers by building new delegates for the same methods.
			// That works because delegates compare equal by target and method, so both methods
			// must keep these exact signatures.
			chart.AttributesChanged += new EventHandler(OnAttributesChanged);
			((IHighlightManager)chart.Highlight).Highlighted += new HighlightEventHandler(OnHighlighted);
            if (currentGallery) {
                // Installs the map gallery only when the map gallery is the chosen one. Otherwise
                // the chart keeps whatever gallery it already has.
                chart.GalleryAttributes = mapGallery;
                // Regenerates the sample data so that it matches the gallery just installed.
                chart.RandomData.Update();
            }
        }

        // Wires the chart this Map was just added to: its gallery is not among the chart's
        // extensions yet (after a save or load it still is, and nothing is done).
        void WireChart() {
            if (chart == null || chart.Extensions.IndexOf(mapGallery) >= 0) {
                return;
            }
            // Refreshes the cached font from the new chart.
            this.font = chart.Font;
            chart.RandomData.Style |= RandomDataStyles.SetSeriesStyle;
            chart.Extensions.Add(mapGallery);
            if (pendingSettings.IsPending()) {
                // The gallery choice must be settled before AttachChartEvents, because
                // that call reads it to decide whether to install the map gallery.
                currentGallery = pendingSettings.GetCurrentGallery();
            } else {
                currentGallery = true;
            }
            AttachChartEvents();
            // The setters store each buffered value, and the final step of ApplyTo clears
            // pending.
            if (pendingSettings.IsPending()) {
                pendingSettings.ApplyTo(this);
            }
        }

        internal void DetachChartEvents() {
			chart.AttributesChanged -= new EventHandler(OnAttributesChanged);
			((IHighlightManager)chart.Highlight).Highlighted -= new HighlightEventHandler(OnHighlighted);
			// Sample data is rebuilt on detach too, because the caller clears SetSeriesStyle
			// around this call.
			chart.RandomData.Update();
        }

        internal bool IsChartAttached {
            get { return (chart != null); }
        }

        /// <summary>
        /// "Map.Ambient" property accessor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
        internal IAmbient Ambient { 
            get { return ambient; } 
        }

        /// <summary>
        /// "Map.DesignMode" property accessor.
        /// </summary>
        internal bool IsDesignMode { 
            get { return this.DesignMode; } 
        }

        /// <summary>
        /// Accessor for the actual Font based on the Map and Chart fonts.
        /// </summary>
        internal Font Font { 
            get {
				// Caches the first chart font it sees. Attaching to a chart overwrites the cache
				// whenever a new chart is attached.
				if (font == null) {
					if (this.Chart != null) {
						font = this.Chart.Font;
                    }
                }
				return font;
            }
        }

        internal string TipMask {
            get { return this.Chart.AllSeries.PointLabels.Format; }
			set {
				if (chart != null) {
					this.Chart.AllSeries.PointLabels.Format = value;
				}
            }
        }

        internal void SetCurrentGalleryState(bool value) {
            currentGallery = value;
        }
        #endregion private methods

        #region properties
        #region user visible

        /// <summary>
        /// Switch between Map procedural gallery to normal gallery with multiple series
        /// </summary>
        [DefaultValue(true)]
        [Category("Map")]
        public bool CurrentGallery {
            // With no chart attached this always reports true, even if false has been stored in
            // the pending buffer.
            get { return (chart == null) ? true : currentGallery;}
			set {
                if (!IsChartAttached) {
                    pendingSettings.SetCurrentGallery(value);
                    return;
                }
                currentGallery = value;
                if (currentGallery) {
                    // Reassigning the gallery only when it is not already active avoids resetting
                    // a gallery the chart is already showing.
                    if (!this.mapGallery.IsActive) {
					    this.chart.GalleryAttributes = mapGallery;
                    }
                } else if (this.mapGallery.IsActive) {
                    // Switching away always falls back to the Lines gallery.
                    this.chart.Gallery = DravoTec.WinForms.Gallery.Lines;
                }
                // Sample data is refreshed on every change, including when the gallery already
                // matched.
                this.chart.RandomData.Update();
                this.RequestRepaint(RepaintFlags.Refresh);
            }
        }

        /// <summary>
        /// Accessor of Data Format from chart class
        /// </summary>
        [Browsable(false)]
        public ValueFormat DataFormat {
            get {
                return (this.chart == null)?null:this.chart.AxisY.DataFormat;
            }
        }

        /// <summary>
        /// The level of detail shown for the Map.
        /// </summary>
        [DefaultValue(0)][Category("Map")]
        public int DetailLevel {
            // Unlike MapSource, this always reads the gallery, so a value that is still pending is
            // not visible until a chart is attached.
            get { return mapGallery.DetailLevel; }
            set {
                if (!IsChartAttached) {
                    pendingSettings.SetDetailLevel(value);
                    return;
                }
                mapGallery.DetailLevel = value;
            }
        }

        /// <summary>
        /// The maximum detail level for the currently selected SVGMap. Designed for internal use only(property grid)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int MaxDetailLevel {
            get { return mapGallery.MaxDetailLevel; }
        }

        /// <summary>
        /// Collection of Labels along with their displays
        /// </summary>
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Map")]
        public LabelLinkCollection LabelLinks {
            get { return mapGallery.LabelLinks; }
        }

        /// <summary>
        /// In depth label style.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public LabelStyles LabelStyles {
            get { return mapGallery.LabelStyles; }
            set { mapGallery.LabelStyles = value;}
        }

        /// <summary>
        /// The LabelStyles settings
        /// </summary>
        [Category("Map")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LabelStylesSettings LabelStylesSettings {
            get { return mapGallery.LabelStylesSettings; }
        }

        /// <summary>
        /// The SVG map file shown by the Map.
        /// </summary>
        [Editor(typeof(MapExternalEditor), typeof(UITypeEditor)), DefaultValue(@"US\Continental-USA-StatesAbrev.svg"), Category("Map")]
        public string MapSource {
            // Reads the pending value while detached, so a source assigned before attaching reads
            // back at once.
            get { return IsChartAttached? mapGallery.MapSource : pendingSettings.GetMapSource(); }
            set { 
                if (!IsChartAttached) {
                    pendingSettings.SetMapSource(value);
                    return;
                }
                mapGallery.MapSource = value; 
            }
        }

        /// <summary>
        /// Gets or sets the separator of the titles
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string TitleSeparator {
            get { return mapGallery.TitleSeparator; }
            set { mapGallery.TitleSeparator = value; }
        }

        /// <summary>
        /// Gets or sets Font of the titles (DisplayName's)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Font TitleFont {
            get { return mapGallery.TitleFont; }
            set { mapGallery.TitleFont = value; }
        }

        /// <summary>
        /// Gets or sets labels reversal color inside regions
        /// </summary>
        [Category("Map")]
        public Color RegionAlternateTextColor {
            get { 
                if (!IsChartAttached) {
                    return pendingSettings.GetRegionAlternateTextColor();
                }
                return mapGallery.RegionAlternateTextColor;
            }
            set {
                if (!IsChartAttached) {
                    pendingSettings.SetRegionAlternateTextColor(value);
                    return;
                }
                mapGallery.RegionAlternateTextColor = value; 
            }
        }

        /// <summary>
        /// FileName of file that holds DisplayName = ChartLabel pair(s)
        /// </summary>
        [Editor(typeof(LabelLinkEditor),typeof(UITypeEditor))]
        public string LabelLinkFile {
            get { 
                if (!IsChartAttached) {
                    return pendingSettings.GetLabelLinkFile(); 
                }
                return mapGallery.LabelLinkFile; 
            }
            set { 
                if (!IsChartAttached) {
                    pendingSettings.SetLabelLinkFile(value);
                    return;
                }
                mapGallery.LabelLinkFile = value; 
            }
        }

        /// <summary>
        /// For Internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetLabelLinkFileWizard(string value) {
            // Goes straight to the gallery's label links and bypasses the pending buffer, whether
            // or not a chart is attached.
            mapGallery.LabelLinks.SetLinkFilePath(value);
        }
        
        /// <summary>
        /// Default attributes of the map elements.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DefaultAttributes DefaultAttributes {
            get { return mapGallery.DefaultAttributes; }
        }

        /// <summary>
        /// Default Highlight attributes for Map-Charts.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PointAttributes DefaultHighlightAttributes {
            get { return mapGallery.DefaultHighlightAttributes; }
        }

        /// <summary>
        /// Wrapup for AnnotationList
        /// </summary>
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DravoTec.WinForms.Annotation.AnnotationList AnnotationObjectsList {
            get { return mapGallery.AnnotationObjectsList; }
        }

        /// <summary>
        /// Provides access to a dummy LabelLinks file that has all the region names in it for
        /// the SVGMap that is loaded.
        /// </summary>
        [Browsable(false)]
        public XmlDocument DummyLabelLinkFile {
            get { return mapGallery.DummyLabelLinkFile; }
        }

        /// <summary>
        /// For Internal use only.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public VisibleMapRegions MaxDetailRegions {
            get {
                return mapGallery.MaxDetailRegions;
            }
        }

        /// <summary>
        /// Accessor for the VisibleRegions, available objects that can be clicked by the user.
        /// </summary>
        [DefaultValue(null)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public VisibleMapRegions VisibleMapRegions {
            get { return mapGallery.VisibleMapRegions; }
        }

        /// <summary>
        /// "Map.DrillDownMapRegion" property accessor.
        /// </summary>
        /// <remarks>
        /// The region of the currently drilled down area is available through this property.
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(null), Browsable(false)]
        public MapRegion DrillDownMapRegion {
            get { return mapGallery.DrillDownMapRegion; }
        }

        /// <summary>
        /// Gets PointAttributes of MapRegion by DisplayName
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public PointAttributes this[string displaytext] {
            get {
                MapRegion region = FindMapRegion(displaytext,LabelLinkSearchTypes.FromDisplay);
                // Returns null when no region has that display name.
                return region?.PointAttributes;
            }
        }

        /// <summary>
        /// Exposes the map data.
        /// </summary>
        [Obsolete("When Map derived from Chart map.Data was confusing. Please use map.Data now"), Browsable(false)]
        public MapDataObj MapData {
            get { return Data; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public MapDataObj Data {
            get {
                // An active map gallery reports its own map data, or null when it has none.
                // Otherwise the chart's Y values are wrapped. A new MapDataObj is built on every
                // read.
                if (this.mapGallery.IsActive) {
                    if (mapGallery.MapData != null) {
                        return new MapDataObj(((IData)(mapGallery.MapData.Data)).Y);
                    } else {
                        return null;
                    }
                } else {
                    return new MapDataObj(this.chart.Data.Y);
                }
            }
        }
        #endregion user visible

        internal void RequestRepaint(RepaintFlags flags) {
            // Repaint requests are dropped silently until an ambient has been supplied.
            if (Ambient != null) {
                Ambient.Repaint(flags);
            }
        }

        internal bool WinnerAttached {
            get { return (WinnerCallback != null);}
        }

        internal bool DetailLevelChangedAttached {
            get { return (DetailLevelChanged != null);}
        }

        internal bool DrillingDownAttached {
            get { return (DrillingDown != null);}
        }

        internal bool DrilledDownAttached {
            get { return (DrilledDown != null);}
        }

        internal bool CancellingDrillDownAttached {
            get { return (CancellingDrillDown != null);}
        }

        internal bool CancelledDrillDownAttached {
            get { return (CancelledDrillDown != null);}
        }
        
        /// <summary>
        /// Default DrillDownMode for Map-Charts.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DrillDownMode DrillDownMode {
            get { return mapGallery.DrillDownMode; }
            set { mapGallery.DrillDownMode = value; }
        }

        /// <summary>
        /// WinnerSeriesType determines which series(if muliseries is enabled) is collected to determine
        /// the winner
        /// </summary>
        [Category("Map")]
        [DefaultValue(WinnerSeriesType.Max)]
        public WinnerSeriesType WinnerSeriesType {
            get {
               if (!IsChartAttached) {
                    return pendingSettings.GetWinnerSeriesType(); 
                }
                return mapGallery.WinnerSeriesType; 
            }
            set { 
                if (!IsChartAttached) {
                    pendingSettings.SetWinnerSeriesType(value);
                    return;
                }
                mapGallery.WinnerSeriesType = value; 
            }
        }

        /// <summary>
        /// The culture used for currency and number formatting values
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CultureInfo Culture {
            get {
                if (culture != null) {
                    return culture;
                }
                // An explicitly set culture wins, then the chart's culture, then the thread's
                // current culture. Assigning null restores this fallback.
                return (chart == null)?System.Globalization.CultureInfo.CurrentCulture:chart.Culture;
            }
            set { 
                culture = value; 
            }
        }

        #endregion properties
        #endregion constructors

        #region public methods 

        /// <summary>
        /// Get useful Map's toolbar buttons ID's for customization
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetMapCommandID(MapCommandId id) {
            // Returns -1 when no gallery exists.
            if(mapGallery == null) { return -1; }
            return mapGallery.GetCommandId(id);
        }

        /// <summary>
        /// Converts the specified point to the scaled Maps coordinate system.
        /// </summary>
        /// <param name="pt">Point to convert</param>
        /// <returns></returns>
        public Point ConvertPointToScale(Point pt) {
            // Point.Empty is (0,0), so the origin is returned unchanged as Empty and is never
            // transformed.
            if ((pt.IsEmpty)||(mapGallery == null)) {
                return Point.Empty;
            }
            return mapGallery.TransformPoint(pt);
        }

        /// <summary>
        /// Converts the specified point array to the scaled Maps coordinate system.
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public Point[] ConvertPointsToScale(Point[] points) {
            // The output keeps the input order and length. Any (0,0) entries stay (0,0).
            Point[] scaled = new Point[points.Length];
            int index = 0;
            foreach (Point pt in points) {
                scaled[index++] = ConvertPointToScale(pt);
            }
            return scaled;
        }


        /// <summary>
        /// Exists for internal use.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeRegionAlternateTextColor() {
            return mapGallery.ShouldSerializeRegionAlternateTextColor();        
        }

        /// <summary>
        /// Wrapup for internal objects search mechanism
        /// </summary>
        /// <param name="descriptor"></param>
        /// <returns></returns>
        public MapRegion FindMapRegion(string descriptor) {
            return FindMapRegion(descriptor,LabelLinkSearchTypes.FromData);
        }

        /// <summary>
        /// Gets MapRegion object by name
        /// </summary>
        /// <param name="descriptor"></param>
        /// <param name="labelLinkSearch"></param>
        /// <returns></returns>
        public MapRegion FindMapRegion(string descriptor, LabelLinkSearchTypes labelLinkSearch) {
            return mapGallery.FindRegionByLabel(descriptor,labelLinkSearch); 
        }

        /// <summary>
        /// Zooms one area back
        /// </summary>
        /// <returns>void</returns>
        public void CancelDrillDown() {
            if (mapGallery != null) { mapGallery.CancelDrillDown(null); }
        }
        
        /// <summary>
        /// Restores from zoom
        /// </summary>
        /// <returns>void</returns>
        public void CancelZoom() {
            if (mapGallery != null) { mapGallery.InvalidateSelection(); }
        }

        /// <summary>
        /// Invokes recalculaton of conditional attributes
        /// </summary>
        /// <returns>void</returns>
        public void Recalculate() {
            // Conditional attributes are only recalculated when there are some. The layout update
            // runs either way.
            if (this.Chart.ConditionalAttributes.Count > 0) {
                this.Chart.ConditionalAttributes.Recalculate();
            }
            mapGallery.UpdateLayout();
        }
      
        /// <summary>
        /// Saves the map to the stream specified
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public bool ExportMap(System.IO.Stream stream) {
            return mapGallery.Save(stream);
        }

        /// <summary>
        /// Loads the map from the stream specified into the Map object
        /// </summary>
        /// <param name="stream"></param>
        public void ImportMap(System.IO.Stream stream) {
            mapGallery.Load(stream);
        }
        #endregion public methods

        #region event handlers 
        protected internal void OnWinnerCallback(object sender, WinnerDelegateEventArgs wdea) {
            if (WinnerCallback != null) {
                WinnerCallback(sender,wdea);
            }
        }

        protected internal void OnDetailLevelChanged(object sender, EventArgs e) {
            if (DetailLevelChanged != null) {
                DetailLevelChanged(sender,e);
            }
        }

        internal void OnDrillingDown(object sender, MapDrillEventArgs e) {
            if (DrillingDown != null) {
                DrillingDown(sender,e);
            }
        }

        internal void OnDrilledDown(object sender, EventArgs e) {
            if (DrilledDown != null) {
                DrilledDown(sender,e);
            }
        }

        internal void OnCancellingDrillDown(object sender, MapDrillEventArgs e) {
            if (CancellingDrillDown != null) {
                CancellingDrillDown(sender,e);
            }
        }

        internal void OnCancelledDrillDown(object sender, EventArgs e) {
            if (CancelledDrillDown != null) {
                CancelledDrillDown(sender,e);
            }
        }

        internal void OnAttributesChanged(object sender, System.EventArgs e) {
            mapGallery.AttributesChanged = true;
        }

        internal void OnHighlighted(object sender, HighlightEventArgs e) {
            mapGallery.AttributesChanged = true;
        }
        #endregion event handlers

        #region IExtensionX(Core.Interface) implementation

        private void ValidateLicense(IContainerX container) {
            string url;
            LicenseTypes licenseType = container.CheckExtension("Maps", out url);
            // Expired is tested as a flag, so a license value that combines Expired with other
            // flags is still rejected.
            if ((licenseType & LicenseTypes.Expired) == LicenseTypes.Expired) {
                throw new LicenseException(GetType(),this,url);
            }
        }

        bool IExtensionX.Attach(IContainerX clientSource) {
            // A null container detaches the gallery and clears the chart, and reports false.
            if (clientSource == null) {
                // Taken off the chart's extensions (not detached for a save or load), the map
                // unwires the chart in reverse order of wiring: handlers first, then the gallery.
                if (chart != null && chart.Extensions.IndexOf(this) < 0) {
                    DetachChartEvents();
                    chart.Extensions.Remove(mapGallery);
                    // Clears only the SetSeriesStyle bit and keeps the chart's other sample-data
                    // styles.
                    chart.RandomData.Style &= ~RandomDataStyles.SetSeriesStyle;
                }
                this.mapGallery.AttachToMap(null);
                chart = null;
                return false;
            }

            //
            // Attach the control to the chart object
            //
            this.ValidateLicense(clientSource);
            // A container that is not a Chart leaves chart null, while the gallery is still
            // attached to this Map.
            this.chart = clientSource as Chart;
            mapGallery.AttachToMap(this);
            // On a chart with commands the map's are registered after this, and InitializeCommands
            // wires the chart; on one without, installing the gallery creates them.
            if (chart != null && !chart.ShouldSerializeCommands()) {
                WireChart();
            }
            this.RequestRepaint(RepaintFlags.AffectCtlLayout);

            return true;
        }

        /// <summary>
        /// "Map.ExtensionInfo" property accessor.
        /// </summary>
        ExtensionInfo IExtensionX.ExtensionInfo {
            get {
                ExtensionInfo ei = new ExtensionInfo();
                ei.Name = "Maps";
                ei.Version = 1;
                ei.SelectChartGallery = "Select a Map";
                ei.ActionMap = new StringDictionary();
                ei.ActionMap.Add("DataWizard","Adjust Data to Map");
                return ei;
            }
        }

        /// <summary>
        /// Defines custom commands for the map-gallery
        /// </summary>
        /// <param name="cc"></param>
        /// <returns></returns>
        bool IExtensionX.InitializeCommands(CommandCollection cc) {
            mapGallery.ProcessCommands(cc);
            WireChart();
            // Returning false after the gallery registers its commands leaves command handling to
            // the caller's normal path.
            return false;
        }

        /// <summary>
        /// Converts a string into an object.
        /// </summary>
        IUIObject IExtensionX.GetUIObjectFromString(string[] parts) {
            // A leading "E" selects a region by the name in parts[1]. Any other tag builds a map
            // part whose flag is true only for "H". An "E" whose name has no region yields null.
            if (parts[0] == "E") {
                return FindMapRegion(parts[1]) as IUIObject;
            }
            return new UIMapPart(parts[0] == "H",mapGallery);
        }	

        #endregion IExtensionX Implementation

        #region IPersistable implementation

        void IPersistable.Serialize(bool read, IPersistBase store) {
            // The build number is written or read as "_Build" and is made the active FileVersion
            // only while the map fields are processed. The caller's version is restored
            // afterwards.
            int b = 1;
            int v = store.FileVersion;
            store.Serialize("_Build", ref b, b);
            store.FileVersion = b;
            // Reading replaces the gallery with the instance stored in the file.
            mapGallery = store.Serialize("MapGallery", mapGallery, null, ObjFlags.Required) as MapGallery;
            // When no value is stored, CurrentGallery defaults to true.
            store.Serialize("CurrentGallery", ref currentGallery, true);
            store.FileVersion = v;
        }
        #endregion IPersistable implementation

        #region IRequiresAmbient implementation
        void IRequiresAmbient.SetAmbient(IAmbient ambient) {
            this.ambient = ambient;
            // The ambient is kept even when there is no gallery, so later repaint requests can
            // still use it.
            if (mapGallery == null) { return; }
            mapGallery.ApplyAmbient(ambient);
        }
        #endregion IRequiresAmbient implementation

        #region IDisposable implementation

        void IDisposable.Dispose() {
            // Only drops the chart reference. Chart handlers and extensions registered on
            // attach stay where they are.
            this.chart = null;
        }

        #endregion IDisposable implementation

        #region properties
        #region user visible

        /// <summary>
        /// "Map.Chart" property accessor.
        /// </summary>
        /// <remarks>
        /// For internal use only.
        /// </remarks>
        [Browsable(false)]
        public Chart Chart {
            get { 
                return chart; 
            }
            set {
                Chart newChart = value;
                // Reassigning the same chart does nothing, so handlers are never added twice.
                if (chart == newChart) {
                    return;
                }
                // Removing this Map from the current chart's extensions and adding it to the new
                // one's leads to Attach, which unwires and wires the chart.
                if (chart != null) {
                    chart.Extensions.Remove(this);
                }				

                if (newChart != null) {
                    newChart.Extensions.Add(this);
                }
				// redraw stuff
                RequestRepaint(RepaintFlags.Refresh);
            }
        }

        #endregion user visible
        #endregion properties

        bool IKeyboardX.KeyDown(KeyEventArgs e) {
            // Without a gallery, key and focus input is reported as not handled.
            if (mapGallery == null) {
                return false;
            }
            return mapGallery.HandleKeyDown(e);
        }

        bool IKeyboardX.KeyUp(KeyEventArgs e) {
            if (mapGallery == null) {
                return false;
            }
            return mapGallery.HandleKeyUp(e);
        }

        bool IKeyboardX.SetFocus(bool toProcess) {
            if (mapGallery == null) {
                return false;
            }
            return mapGallery.ApplyInteractivity(toProcess);
        }
    }
}
