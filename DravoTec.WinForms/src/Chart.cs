/*
 * Part of the Chart control class: it builds the chart's default configuration, holds the
 * resources and licensing state shared by all charts, and releases them again. InitializeResources
 * fills the static resource manager, resource set and default palette. InitializeDefaults should
 * run after it, because it copies that palette and builds the margins, frame, panes, axes, global
 * attributes and data values, each bound to this chart. Painting goes through PaintChartRegion,
 * which recalculates layout when scaleInfo reports a pending repaint. The command binder and
 * command list are created lazily on first use, and series lookups fall back from per-series
 * attributes to the global attributes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Runtime.Serialization;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Enables you to embed a powerful, unrestricted, two-dimensional 
	/// or three-dimensional chart in your Windows application.
	/// </summary>
	[Serializable]
	[LicenseProvider(typeof(RegistryLicenseProvider))]
	[ToolboxItem(typeof(ChartToolBoxItem))]
	[Designer("DravoTec.Designer.WinFormsDesigner," + DesignerVersion)]
	[DefaultProperty("AllSeries")]
	public partial class Chart : Control, IDeserializationCallback, IFrameClient, IAdornmentHost, IContainerX, IDualData, IDataAmbient, IPaintDCHost, IPersistable, ISerializable, ISupportInitialize, IChartHost
	{
		internal const int DefaultMargin = 3;
		const int defaultSpacing = 15;
		internal const int DefaultWidth = 375;
		internal const int DefaultHeight = 250;
		internal const Gallery GanttGallery = Gallery.Gantt;
		/// <summary>
		/// Use this value to specify a Y-axis value that is not going to be displayed.
		/// </summary>
		public const double Hidden = 1e108;

		/// <summary>
		/// Gallery type that this chart will use to display its data.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public const Gallery DefaultGallery = Gallery.Lines;
		internal const ChartStateFlags DefaultChartFlags = ChartStateFlags.Default;
		internal const string DesignerVersion = "DravoTec.Designer, Version=7.0.1500.0";
		
	
		/// <summary>
		/// Returns a new DockableFrame for the given client; InitializeDefaults builds the chart's
		/// own frame the same way, with the chart as client.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static IFrame CreateFrame(IFrameClient client)
		{
			return new DockableFrame(client);
		}


	#region private members

		/// <summary>
		/// InitializeDefaults points dataValues and activeDataValues at the same instance.
		/// </summary>
		DataValues dataValues;
		DataValues activeDataValues;
		DataSourceSettings dataSourceSettings;
		Margins margins;
		ChartStyles chartStyles;
		AllowChanges allowedChanges;
		SmoothFlags smoothFlags;
		bool isUpdating;
		AmbientColor backColorAmbient;
		AmbientColor plotAreaColorAmbient;
		AmbientColor foreColorAmbient;
		Color pageColor;
		Palette chartPalette;
		AxesStyle axesStyle;
		ChartStateFlags stateFlags;
		string fileName;
		FileContents defaultContents;
		FileContents templateFileContents;
		AmbientCulture cultureAmbient;
		Attributes3D attributes3D;
		ChartLicense licenseInfo;
		// resources
		static ResourceManager resourceManager;
		/// <summary>
		/// resourceSet is shared by every chart and holds invariant-culture resources;
		/// stringResourceSet belongs to one chart, follows CultureResource and is disposed in
		/// DisposeResources.
		/// </summary>
		static ResourceSet resourceSet;
		ResourceSet stringResourceSet;
		ChartScaleInfo scaleInfo;
		SeriesMarkPainter markPainter;
		IAdornment adornment;
		// the following fields define the chart configuration
		//
		AxisXCollection xAxes;
		GlobalAttributes globalAttributes;
		SeriesAttributesCollection seriesAttributes;
		PointAttributesCollection pointAttributes;
		TitleCollection titles;
		PaneCollection panes;
		HighlightAttributes highlightAttributes;
		ConditionalAttributesCollection conditionalAttributes;
		RandomData randomData;
		PersonalizeAttributes personalizeAttributes;
		ExtensionCollection extensions;
		Printer printer;
		Font chartFont;
		LegendBox legendBox;
		DataGrid dataGrid;
		IFrame frame;
		CommandCollection commands;
		ToolBar toolBar;
		ToolBar bottomToolBar;
		ChartCommandBinder commandHandler;
		string[] paletteList;
		Hashtable messageTable;
		int codePage;
		ChartState dataSnapshot;
		/// <summary>
		/// Set once by InitializeResources and assigned to each new chart, so charts share this
		/// Palette instance until their palette is replaced.
		/// </summary>
		static Palette defaultPalette;
		static string[] defaultNames;
		ILegendItemCollection[] legendItems;

		// events of this chart
		//
		CustomPaintEventHandler prePaintHandler;
		CustomPaintEventHandler postPaintHandler;
		AxisLabelEventHandler axisLabelHandler;
		PointLabelEventHandler pointLabelHandler;
		PaintMarkerEventHandler prePaintMarkerHandler;
		PaintMarkerEventHandler paintMarkerHandler;
		ConditionalAttributesEventHandler conditionalAttributesHandler;
		CommandUIEventHandler internalCommandHandler;
		CommandUIEventHandler userCommandHandler;
		ChangedByUserEventHandler changedByUserHandler;
		AxisEventHandler userScrollHandler;
		EventHandler userZoomHandler;
		UserZoomingEventHandler userZoomingHandler;
		EventHandler attributesChangedHandler;
		int initCount;
		ChartSurface hostSurface;
		Size exportImageSize;
		bool highlightActive;
		Control trackedParent;
		EventHandler parentBackColorHandler;
		internal static PointAttributes DefaultBarPoint;
		internal static PointAttributes DefaultLinePoint;
		internal static PointAttributes AreaPointAttributes;
		internal static PointAttributes BorderPointAttributes;
		ProcessUrlEventHandler processUrlHandler;
		HitTestEventHandler mouseClickHandler;
		HitTestEventHandler mouseDoubleClickHandler;
		HitTestEventHandler mouseDownHandler;
		HitTestEventHandler mouseUpHandler;
		HitTestEventHandler mouseMoveHandler;
		GetTipEventHandler getTipHandler;
		PointLabelEventHandler dataChangedByUserHandler;
		#endregion private members

		/// <summary>
		/// Each block runs only while its static field is still null, so calls from
		/// SetLicenseString and from chart setup do not rebuild the resources.
		/// </summary>
		internal static void InitializeResources()
		{
			if (resourceManager == null)
			{
				string myNamespace = typeof(Chart).Namespace;
				// GetQualifiedResourceName puts DataFlags' namespace and a dot in front of
				// "Res.DravoTec.WinForms" to form the base name.
				resourceManager = CreateResourceManager("Res." + myNamespace, null);
				resourceSet = resourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true);
				// The license helper gets its resource set here, before any license key is
				// applied.
				LicenseHelper.SetResources(resourceSet);
			}
			if (defaultPalette == null)
			{
				defaultPalette = new Palette("Default");
			}
		}
		internal static object GetResourceValue(string name, bool tryParent) 
		{
			return PaintUtils.GetResourceObject(resourceSet, name, tryParent);
		}
		/// <summary>
		/// The order matters: scaleInfo must exist before SetChartStyles writes its style mask, and
		/// dataValues must exist before scaleInfo.LoadData reads them.
		/// </summary>
		internal void InitializeDefaults()
		{
			margins = new Margins(this);
			frame = new DockableFrame(this);
			attributes3D = new Attributes3D(this);
			scaleInfo = new ChartScaleInfo(this);
			defaultContents = FileContents.Default;
			templateFileContents = FileContents.Template;
			panes = new PaneCollection(this);
			xAxes = new AxisXCollection(this);
			globalAttributes = new GlobalAttributes(this);
			globalAttributes.ActivateGalleryType(Chart.DefaultGallery, 1, null, null, true);
			// Copies the shared static palette, which is still null unless InitializeResources has
			// run.
			chartPalette = defaultPalette;
			allowedChanges = AllowChanges.Default;
			SetChartStyles(ChartStyles.Default);
			smoothFlags = SmoothFlags.Data | SmoothFlags.Lines | SmoothFlags.Markers;
			activeDataValues = dataValues = new DataValues(this);
			scaleInfo.LoadData();
			axesStyle = AxesStyle.FlatFrame;

			// A null font with FontSet clear means no caller font; SetChartFont relies on the same
			// pair.
			chartFont = null;

			highlightAttributes = new HighlightAttributes(this);
			personalizeAttributes = new PersonalizeAttributes(this);
			InitializeSurface();
			backColorAmbient = new AmbientColor(ElementColor._3DAmbient);
			plotAreaColorAmbient = new AmbientColor(ElementColor._3DBackground);
			foreColorAmbient = new AmbientColor(ElementColor.Text);

			cultureAmbient = new AmbientCulture();

			ApplyDefaultBorder();
			ApplyDefaultBackground();
			LegendBox.Visible = true;
		}
		/// <summary>
		/// LayoutPending is set first, so any bar added during teardown skips frame.PostAdd in
		/// AddDockableBar.
		/// </summary>
		internal void DisposeResources()
		{
			stateFlags |= ChartStateFlags.LayoutPending | ChartStateFlags.VisibilityTracked;

			if (stringResourceSet != null)
			{
				stringResourceSet.Dispose();
				stringResourceSet = null;
			}
			// The second argument tells ReleaseFont whether the current font was not supplied
			// through SetChartFont.
			PaintUtils.ReleaseFont(ref chartFont, (stateFlags & ChartStateFlags.FontSet) == 0);
			if (globalAttributes != null)
			{
				((IDisposable)globalAttributes).Dispose();
			}
			if (frame != null)
			{
				frame.Dispose();
			}
			if (null != adornment) 
			{
				((IDisposable)adornment).Dispose();
				adornment = null;
			}
			ApplyUpdateFlags(UpdateFlags.Release);
			// The 3D engine is disposed only if scaleInfo created one.
			if (scaleInfo.m_engine3D != null)
			{
				((IDisposable)scaleInfo.m_engine3D).Dispose();
			}
			((IDisposable)xAxes).Dispose();
			((IDisposable)panes).Dispose();
		}

		/// <summary>
		/// Sets the DravoTec license key. 
		/// </summary>
		/// <remarks>
		/// Use this method before instantiating the <see cref="Chart"/> control.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void SetLicenseString(string license)
		{
			// Resources are initialized first so the license helper has its resource set.
			InitializeResources();
			if (license != null)
			{
				// A non-null key builds and caches a license only when none is cached, so a key
				// passed after one is already cached is not applied; a null key clears the cache.
				ChartLicense chartLicense = RegistryLicenseProvider.CachedLicense;
				if (chartLicense == null)
				{
					chartLicense = new ChartLicense(typeof(Chart));
					chartLicense.ApplyLicenseKey(license);
					RegistryLicenseProvider.CachedLicense = chartLicense;
				}
			}
			else
			{
				RegistryLicenseProvider.CachedLicense = null;
			}
		}
		/// <summary>
		/// The product key is applied and the extra flags are ORed into the runtime flags. The
		/// method stops early if the runtime flag is unset or the check is not done. If
		/// ConsumeUsage succeeds, the check-done state is reset and the flag stays; otherwise the
		/// runtime flag is cleared.
		/// </summary>
		static internal void ConfigureLicense(ChartLicense license, string product, LicenseFlags licenseFlags)
		{
			license.ApplyLicenseKey(product);
			license.SetRuntimeFlags(license.GetRuntimeFlags() | licenseFlags);
			if (!license.HasRuntimeFlag())
			{
				return;
			}
			if (!ChartLicense.GetCheckDone())
			{
				return;
			}
			if (license.ConsumeUsage())
			{
				ChartLicense.SetCheckDone(false);
				return;
			}
			license.ClearRuntimeFlag();
		}

		/// <summary>
		/// The license for this chart.
		/// </summary>
		internal ChartLicense License
		{
			get
			{
				return licenseInfo;
			}
		}
		internal IFrame Frame
		{
			get
			{
				return frame;
			}
		}
		/// <summary>
		/// The old font is released using the FontSet state from before the change; FontSet is then
		/// updated to show whether a caller supplied the new font.
		/// </summary>
		internal void SetChartFont(Font value)
		{
			PaintUtils.ReleaseFont(ref chartFont, (stateFlags & ChartStateFlags.FontSet) == 0);
			if (value != null)
			{
				chartFont = value;
				stateFlags |= ChartStateFlags.FontSet;
			}
			else
			{
				chartFont = null;
				stateFlags &= ~ChartStateFlags.FontSet;
			}

			ProcessRepaint(RepaintFlags.GlobalFontChange);
		}

		/// <summary>
		/// The first call creates the binder and always attaches it; later calls re-attach only
		/// when clear is true.
		/// </summary>
		internal void UpdateToolBar(bool clear)
		{
			if (commandHandler == null)
			{
				commandHandler = new ChartCommandBinder();
				clear = true;
			}
			if (clear)
			{
				commandHandler.Attach(this);
			}
		}

		/// <summary>
		/// Creating the collection forces a full rebuild with hierec set, whatever the caller
		/// passed.
		/// </summary>
		internal void UpdateCommands(bool clear, bool hierec, bool recalc)
		{
			if (commands == null)
			{
				commands = new CommandCollection();
				clear = true;
				hierec = true;
			}
			if (clear)
			{
				CommandBuilder.InitializeCommands(this, hierec, recalc);
			}
		}

		/// <summary>
		/// Only refreshes command states, and does nothing until UpdateToolBar has created the
		/// binder.
		/// </summary>
		internal void RepaintChart(RepaintFlags flags)
		{
			if (commandHandler != null) {
				commandHandler.UpdateCommandStates(flags);
			}
		}

		internal void HandleCommand(object sender, CommandsEventArgs e)
		{
			// Makes sure the binder exists before the command is dispatched to it.
			this.UpdateToolBar(false);
			commandHandler.DispatchCommand(sender, e);
		}

		/// <summary>
		/// An index in 29481–29500 is shifted so it starts at 1: for example, 29485 becomes 29485 −
		/// 29481 + 1 = 5. Any other index, such as 3, is used as the gallery value directly. An
		/// nSeries of −1 targets the global attributes; otherwise the series' Gallery is set before
		/// ApplyGallery runs.
		/// </summary>
		internal void ChangeSeriesGallery(int nSeries, int index)
		{
			Gallery g;
			SeriesAttributes s;

			if (index < 29481 || index > 29500)
			{
				g = (Gallery)(index);
			}
			else
			{
				g = (Gallery)(index - 29481 + 1);
			}
			s = null;
			if (nSeries == -1)
			{
				s = globalAttributes;
			}
			else
			{
				s = Series[nSeries];
				s.Gallery = g;
			}
			// When ApplyGallery returns true the method stops; otherwise the chart repaints
			// structurally and plays a system beep, and any exception from the sound is ignored.
			if (globalAttributes.ApplyGallery(s, g, true))
			{
				return;
			}
			RepaintChart(RepaintFlags.DataChangeStructural);
			try
			{
				System.Media.SystemSounds.Beep.Play();
			}
			catch
			{
			}
		}
		/// <summary>
		/// If the DoubleBuffer style is off, the bar is told to disable double buffering too;
		/// PostAdd is skipped while LayoutPending is set.
		/// </summary>
		void AddDockableBar(IDockableBar header)
		{
			frame.Add(header, IsDesignMode);
			if ((chartStyles & ChartStyles.DoubleBuffer) == 0)
			{
				header.BarEvent(BarEvent.SetDoubleBuffer, false);
			}
			if ((stateFlags & ChartStateFlags.LayoutPending) == 0)
			{
				frame.PostAdd(header);
			}
		}
		/// <summary>
		/// With the Background bit set, extensions paint the background first, using the control
		/// rectangle, the printing state and the logical units. If Border is also requested and the
		/// frame draws a full border, AvoidBorder is added. The new painter is kept in markPainter,
		/// and the painted count is ignored.
		/// </summary>
		internal SeriesMarkPainter BeginPaintBar(PaintBar paintBar, IGraphicsEx gx, ref Rectangle rectPainted)
		{
			if ((paintBar & PaintBar.Background) != 0)
			{
				if (extensions != null)
				{
					extensions.InvokeTypeMethod(ExtensionIds.Paint, IPaintXMethod.PaintBackground,
						new object[] { gx, (Rectangle)scaleInfo.m_rcControl, scaleInfo.IsPrinting, scaleInfo.m_nLogX, scaleInfo.m_nLogY });
				}
				if ((paintBar & PaintBar.Border) != 0 && frame.FullBorder)
				{
					paintBar |= PaintBar.AvoidBorder;
				}
			}
			SeriesMarkPainter painter = new SeriesMarkPainter(this, false, true);
			painter.m_wPaintBar = paintBar;
			painter.m_gx = gx;
			markPainter = painter;

			int count;
			painter.PaintFrame(frame, ref rectPainted, out count);
			return painter;
		}
		void PaintChartRegion(IGraphicsEx gx, bool modifyTest, ref Rectangle rectTested)
		{
			// A pending ControlRepaint forces a layout recalculation before painting; bit 16 must
			// be set or nothing is painted.
			if ((scaleInfo.m_pendingUpdates & ControlRepaint) != 0)
			{
				RecalcLayout(false);
			}
			if (((int)scaleInfo.m_pendingUpdates & 16) == 0)
			{
				return;
			}
			// An empty rectangle is replaced with the plot bounds, and because it is passed by ref
			// the caller sees the rectangle that was used.
			if (rectTested.IsEmpty)
			{
				rectTested = GetPlotBounds();
			}
			bool disposeGx = false;
			// When no graphics object is passed, one is created for this control and disposed
			// after painting.
			if (gx == null)
			{
				gx = PaintUtils.CreateGraphicsEx(this);
				disposeGx = true;
			}
			scaleInfo.Paint(gx, modifyTest, ref rectTested, 0);
			if (disposeGx == true)
			{
				((IDisposable)gx).Dispose();
			}
		}
		void PaintChartDefault()
		{
			Rectangle rc = Rectangle.Empty;
			// The printing state is passed as modifyTest.
			PaintChartRegion(null, scaleInfo.IsPrinting, ref rc);
		}
		void PaintChart(IGraphicsEx gx, bool modifyTest)
		{
			Rectangle rc = Rectangle.Empty;
			PaintChartRegion(gx, modifyTest, ref rc);
		}
		/// <summary>
		/// Both style setters keep scaleInfo's style mask equal to chartStyles.
		/// </summary>
		void SetChartStyles(ChartStyles value)
		{
			chartStyles = value;
			scaleInfo.m_chartStyleMask = value;
		}
		void ToggleChartStyles(ChartStyles value, bool set)
		{
			if (set)
			{
				chartStyles |= value;
			}
			else
			{
				chartStyles &= ~value;
			}
			scaleInfo.m_chartStyleMask = chartStyles;
		}
		/// <summary>
		/// True if any bit of value is set, not only when all are set; IsChangeAllowed tests
		/// allowedChanges the same way.
		/// </summary>
		internal bool HasChartStyles(ChartStyles value)
		{
			return (chartStyles & value) != 0;
		}
		internal bool IsChangeAllowed(AllowChanges value)
		{
			return (allowedChanges & value) != 0;
		}
		/// <summary>
		/// Series −1 means the global attributes; a series with no entry of its own gets attributes
		/// from globalAttributes.SelectSeries.
		/// </summary>
		internal SeriesAttributes GetSeriesAttributes(int series)
		{
			if (series == -1)
			{
				return globalAttributes;
			}
			SeriesAttributes attributes = null;
			if (seriesAttributes != null)
			{
				attributes = seriesAttributes.GetAtOrNull(series);
			}
			if (attributes == null)
			{
				attributes = globalAttributes.SelectSeries(series);
			}
			return attributes;
		}
		/// <summary>
		/// When several galleries are mixed, series are walked in groups whose size comes from the
		/// gallery's NumSeriesPaint attribute, or from GetNumSeries if that attribute is not an
		/// int. With group sizes 2 and 3, series 3 falls in the second group, giving first 2 and
		/// count 3. If no group contains the series, first is −1 and count is 1.
		/// </summary>
		internal void GetSeriesRange(int series, out int first, out int count)
		{
			if (!globalAttributes.HasMultiFlag(MultiFlag.Gallery) && HasMultiFlag())
			{
				int start = 0;
				count = 1;
				first = -1;
				while (start < scaleInfo.m_seriesCount)
				{
					SeriesAttributes attributes = Series[start];
					IGalleryType galleryType = attributes.GalleryType;
					int galleryIndex = attributes.GalleryIndex;
					object value = galleryType.GetAttr(galleryIndex, GalleryAttribute.NumSeriesPaint, null, null);
					int seriesCount;
					if (value is int)
					{
						seriesCount = (int)value;
					}
					else
					{
						seriesCount = galleryType.GetNumSeries(galleryIndex);
					}
					if (start + seriesCount > series)
					{
						count = seriesCount;
						first = start;
						return;
					}
					start += seriesCount;
				}
				return;
			}
			SeriesAttributes attr = globalAttributes;
			if (seriesAttributes != null)
			{
				attr = seriesAttributes.GetAtOrNull(series) ?? globalAttributes;
			}
			// Otherwise the series is rounded down to a multiple of the paint count: series 7 with
			// count 3 gives first 6.
			count = attr.GetPaintSeriesCount();
			if (count != 1)
			{
				first = series / count * count;
			}
			else
			{
				first = series;
			}
		}

		#region Resouces and local resource string access
		/// <summary>
		/// For example, "X" becomes DataFlags' namespace followed by ".X".
		/// </summary>
		internal static string GetQualifiedResourceName(string name)
		{
			return typeof(DataFlags).Namespace + "." + name;
		}

		internal static ResourceManager CreateResourceManager(string prefix, System.Type type)
		{
			return new ResourceManager(GetQualifiedResourceName(prefix), typeof(Chart).Assembly, type);
		}

		/// <summary>
		/// For example, "Title" gives "_Title_pers".
		/// </summary>
		internal static string GetPersistenceKey(string name)
		{
			return String.Format(CultureInfo.InvariantCulture, "_{0}_pers", name);
		}

		/// <summary>
		/// Uses the chart's own culture unless it is marked as coming from the ambient, in which
		/// case the current UI culture is used.
		/// </summary>
		internal CultureInfo CultureResource
		{
			get
			{
				if (!cultureAmbient.IsFromAmbient)
					return cultureAmbient.Get(null);
				return CultureInfo.CurrentUICulture;
			}
		}

		internal ResourceSet LoadResourceSet(string prefix, System.Type typet)
		{
			ResourceManager m = CreateResourceManager(prefix, typet);

			return m.GetResourceSet(CultureResource, true, true);
		}
		/// <summary>
		/// Loaded once with the culture current at that moment and cached until DisposeResources
		/// releases it.
		/// </summary>
		internal void EnsureStringResources()
		{
			if (stringResourceSet == null)
			{
				stringResourceSet = LoadResourceSet("CfxStrings", null);
			}
		}
		#endregion Resouces and local resource string access

		internal bool HasLicenseError
		{
			get
			{
				// Any nonzero runtime flag counts as a license error.
				return licenseInfo.GetRuntimeFlags() != 0;
			}
		}

		internal bool IsSerializing
		{
			get
			{
				return (stateFlags & ChartStateFlags.Serializing) != 0;
			}
		}
		#region IAdornmentHost Members

		/// <summary>
		/// Only the Title element is answered, with its measured height returned as an object; any
		/// other element, or a missing title, yields null.
		/// </summary>
		object IAdornmentHost.GetElementInfo(IGraphicsEx gx, AdornmentElement element)
		{
			if (element != AdornmentElement.Title) 
			{
				return null;
			}
			Title title = FindTitle(element);
			if (title != null) 
			{
				return title.MeasureHeight(gx);
			}
			return null;
		}

		/// <summary>
		/// Only Background is handled: a Color sets an explicit back color, and any other value is
		/// cast to an ElementColor.
		/// </summary>
		void IAdornmentHost.SetElementInfo(AdornmentElement element, object valueO)
		{
			if (element != AdornmentElement.Background) 
			{
				return;
			}
			if (valueO is Color)
			{
				backColorAmbient.Set((Color)valueO);
				return;
			}
			backColorAmbient.Element = (ElementColor)valueO;
		}
		#endregion
	}
}
