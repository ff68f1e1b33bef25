using System;

namespace DravoTec.WinForms
{
	[Flags]
	public enum ACCUMFLAG
	{
		None = 0,
		Accumulate = 0x1,
		PerSeries = 0x2,
		PerValue = 0x4,
		ReplacePercentage = 0x8,
	}

	/// <summary>
	/// What the user may change. 4 and 8 are the gallery of all series and of one series
	/// (SeriesEditorPanel.cs); a value with All set allows everything; by default everything but
	/// dragging is allowed.
	/// </summary>
	[Flags]
	public enum AllowChanges
	{
		AllowDrag = 0x1,
		SeriesGallery = 0x8,
		AxisScale = 0x10,
		AxisStep = 0x20,
		Clipboard = 0x40,
		Fonts = 0x80,
		LogarithmicScale = 0x100,
		Print = 0x200,
		ResizePanes = 0x400,
		Rotate = 0x800,
		Titles = 0x1000,
		View3D = 0x2000,
		All = 0x40000000,
		Default = 0x7FFFFFFF & ~AllowDrag,
	}

	public enum AxesStyle
	{
		None = 0,
		FlatFrame = 1,
		Frame3D = 2,
		Math = 3,
	}

	[Flags]
	public enum AxisFlags
	{
		NonLinear = 0x1,
		PointAttr = 0x2,
	}

	/// <summary>
	/// Formats from Date on are dates.
	/// </summary>
	public enum AxisFormat
	{
		None = 0,
		Number = 1,
		Currency = 2,
		Scientific = 3,
		Percentage = 4,
		Date = 5,
		LongDate = 6,
		Time = 7,
		DateTime = 8,
	}

	public enum AxisPosition
	{
		Near = 0,
		Far = 1,
	}

	/// <summary>
	/// Axis styles; by default the axis scales itself and includes zero.
	/// </summary>
	[Flags]
	public enum AxisStyles
	{
		None = 0,
		AllowHalf = 0x1,
		AutoCenter = 0x2,
		AutoFirstLabel = 0x4,
		AutoLabelLayout = 0x8,
		AutoMinorStep = 0x10,
		AutoScale = 0x20,
		BreakZero = 0x40,
		Centered = 0x80,
		DetectArea = 0x100,
		FixRightAligned = 0x200,
		ForceZero = 0x400,
		GridFront = 0x800,
		Hide = 0x1000,
		HideText = 0x2000,
		HighlightValues = 0x4000,
		IgnoreLabels = 0x8000,
		Inverted = 0x10000,
		LeftAligned = 0x20000,
		LongTick = 0x40000,
		NotClipped = 0x80000,
		Notify = 0x100000,
		RotateText = 0x200000,
		RoundStep = 0x400000,
		Show2Levels = 0x800000,
		ShowEnds = 0x1000000,
		ShowIntermediateLogLabels = 0x2000000,
		SingleLine = 0x4000000,
		Staggered = 0x8000000,
		StaggeredReal = 0x10000000,
		// Automatic steps are rounded unless a user clears RoundStep.
		Default = AutoScale | ForceZero | RoundStep,
	}

	public enum ChartElement
	{
	}

	/// <summary>
	/// State bits of the chart: the low 16 bits are saved with it (0xE0 holds the store layout bits, of
	/// which Saved is one), the high bits are run-time state.
	/// </summary>
	[Flags]
	public enum ChartStateFlags
	{
		Default = 0,
		HasUrls = 0x1,
		FontSet = 0x2,
		HasEvent = 0x4,
		IgnoreBackground = 0x8,
		Dirty = 0x10,
		Saved = 0x80,
		NoDesignTimeSerializeSeries = 0x100,
		TransparentExport = 0x200,
		q = 0x400,
		NoValidateSeriesGallery = 0x800,
		Loading = 0x10000,
		Serializing = 0x20000,
		LayoutPending = 0x40000,
		VisibilityTracked = 0x80000,
		UnmanagedCodeAllowed = 0x100000,
	}

	/// <summary>
	/// Chart styles. Templates store Crosshairs (0x10000), ToolTips (0x20000), the context menus
	/// (0x40000) and Monochrome (0x200) by value; by default tool tips, context menus and double
	/// buffering (2) are on.
	/// </summary>
	[Flags]
	public enum ChartStyles
	{
		DoubleBuffer = 0x2,
		Monochrome = 0x200,
		CacheImage = 0x400,
		AllowScroll = 0x800,
		CompressScaleLabels = 0x1000,
		ExportXValues = 0x2000,
		FastLegends = 0x4000,
		ForceDataDriven = 0x8000,
		Crosshairs = 0x10000,
		ToolTips = 0x20000,
		MenusOnDemand = 0x80000,
		NoLegInvalidate = 0x100000,
		OnlyChart = 0x200000,
		PaintMarker = 0x400000,
		ScrollBars = 0x800000,
		SideBySide = 0x1000000,
		Default = DoubleBuffer | ToolTips | 0x40000,
	}

	[Flags]
	public enum CustomGridLineStyles
	{
		None = 0,
		BackOnly = 0x1,
		ColorText = 0x2,
		Hide = 0x4,
		HideLine = 0x8,
		HideText = 0x10,
		OutsideText = 0x20,
		ShowValue = 0x40,
	}

	[Flags]
	public enum DataFlags
	{
		None = 0,
		AggressiveAllocation = 0x1,
		Changed = 0x2,
		Cleared = 0x4,
		CloneMask = 0x8,
		HasRealData = 0x10,
		Initialized = 0x20,
		InitializeHidden = 0x40,
		InterpolateHidden = 0x80,
		PointsChanged = 0x100,
		RandomPending = 0x200,
		Refit = 0x400,
		SeriesChanged = 0x800,
		SizeChanged = 0x1000,
	}

	[Flags]
	public enum DataSourceStyles
	{
		DatesAsLabels = 0x1,
		KeepLabels = 0x2,
		KeepScale = 0x4,
		KeepSeriesLegend = 0x8,
		ReadXValues = 0x10,
		ReadYFromValues = 0x20,
		RewindBeforeReading = 0x40,
		Transpose = 0x80,
	}

	public enum ExplodingMode
	{
		None = 0,
		All = 1,
		First = 2,
		Last = 3,
	}

	public enum FieldUsage
	{
		Default = 0,
		ColumnHeading = 1,
		FromValue = 2,
		KeyLabel = 3,
		Label = 4,
		NotUsed = 5,
		RowHeading = 6,
		Value = 7,
		XValue = 8,
	}

	public enum FillMode
	{
		Solid = 0,
		Pattern = 1,
		Gradient = 2,
		Monochrome = 3,
	}

	/// <summary>
	/// Built-in galleries 1-20 (commands 29481-29500); galleries after _Area come from extensions.
	/// </summary>
	public enum Gallery
	{
		Invalid = 0,
		Lines = 1,
		Bar = 2,
		Area = 3,
		Scatter = 4,
		Pie = 5,
		Curve = 6,
		Pareto = 7,
		Step = 8,
		HighLowClose = 9,
		Surface = 10,
		Radar = 11,
		Cube = 12,
		Doughnut = 13,
		Pyramid = 14,
		Bubble = 15,
		OpenHighLowClose = 16,
		Candlestick = 17,
		Contour = 18,
		CurveArea = 19,
		Gantt = 20,
		_Area = Gantt,
	}

	/// <summary>
	/// Flags above the HitType held in the low byte.
	/// </summary>
	[Flags]
	public enum GalleryAttrFlag
	{
		IniData = 0x100,
		XData = 0x200,
	}

	/// <summary>
	/// Marker shapes; Many gives series i shape 1 + i % 11.
	/// </summary>
	public enum MarkerShape
	{
		Many = -1,
		None = 0,
		Rect = 1,
		Circle = 2,
		Triangle = 3,
		Marble = 4,
		Diamond = 5,
		Cross = 6,
		X = 7,
		HorizontalLine = 8,
		VerticalLine = 9,
		InvertedTriangle = 10,
		Picture = 11,
	}

	public enum OpenHighLowClose
	{
		Low = 0,
		Open = 1,
		Close = 2,
		High = 3,
	}

	public enum PageOrientation
	{
		Default = 0,
		Landscape = 1,
		Portrait = 2,
	}

	[Flags]
	public enum RadarOptions
	{
		ShowLines = 0x1,
		FillArea = 0x2,
		Circular = 0x4,
		Closed = 0x8,
		Shadows = 0x10,
		Clockwise = 0x20,
		Default = ShowLines | Closed | Clockwise,
	}

	[Flags]
	public enum RandomDataStyles
	{
		None = 0,
		Disabled = 0x1,
		SetSeriesStyle = 0x2,
	}

	public enum RandomFlags
	{
		None = 0,
		Invalidate = 1,
	}

	public enum RealTimeAction
	{
		First = 0,
	}

	[Flags]
	public enum RealTimeFlags
	{
		AddingPoints = 0x1,
		BufferFull = 0x2,
		FastScroll = 0x4,
		None2 = 0x8,
		ScrollingData = 0x10,
	}

	public enum RealTimeMode
	{
		// Scroll is the default (RealTimeSettings saves only another mode).
		Scroll = 0,
		Loop = 1,
	}

	[Flags]
	public enum ScaleFlags
	{
		AutoLoaded = 0x1,
		Embedded = 0x2,
		EvenSpacing = 0x4,
		Floor = 0x8,
		IgnoreInvalDraw = 0x10,
		InvalidGallery = 0x20,
		Print = 0x40,
		PersLoading = 0x80,
	}

	public enum ScrollOptions
	{
		TopLeft = 0,
	}

	public enum Stacked
	{
		No = 0,
		Normal = 1,
		Stacked100 = 2,
		None = No,
		Yes = Normal,
	}

	public enum TickMark
	{
		None = 0,
		Inside = 1,
		Outside = 2,
	}

	/// <summary>
	/// Title state; bit 1 is the PlotAreaOnly bit Title.Serialize reads by value.
	/// </summary>
	[Flags]
	public enum TitleFlags
	{
		d = 0x2,
		DockLinked = 0x4,
		Drawn = 0x8,
		e = 0x10,
		Embedded = 0x20,
		FullWidth = 0x40,
		IndependentBottom = 0x80,
		IndependentTop = 0x100,
		NoLayout = 0x200,
		Pending = 0x400,
		RichText = 0x800,
		TitledBorder = 0x1000,
		WantTitledBorder = 0x2000,
	}

	/// <summary>
	/// Parts of the chart ApplyUpdateFlags resets.
	/// </summary>
	[Flags]
	public enum UpdateFlags
	{
		Data = 0x1,
		SeriesAttributes = 0x2,
		PointAttributes = 0x4,
		ConditionalAttributes = 0x8,
		Panes = 0x10,
		AxisSections = 0x20,
		AxisGridLines = 0x40,
		Titles = 0x80,
		AxisLabels = 0x100,
		Bars = 0x200,
		Adornments = 0x400,
		Commands = 0x800,
		Extensions = 0x1000,
		DataSource = 0x2000,
		Updating = 0x4000,
		Pending = 0x8000,
		l = Extensions,
		Release = Reset,
		Reset = Data | SeriesAttributes | PointAttributes | ConditionalAttributes | Panes | AxisSections | AxisGridLines | Titles | AxisLabels | Bars | Adornments | Commands | Extensions | DataSource,
	}

	/// <summary>
	/// Margins used by axes, as the RepaintFlags edge bits.
	/// </summary>
	[Flags]
	public enum UsedMargins
	{
		Left = 0x1,
		Top = 0x2,
		Right = 0x4,
		Bottom = 0x8,
	}
}

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// Point attribute codes, in the order of PointAttributes.attributesTypes; DelayedMultiMask follows
	/// the table.
	/// </summary>
	public enum AttributeCode
	{
		BarShape = 0,
		MarkerShape = 1,
		MarkerSize = 2,
		Picture = 3,
		Volume = 4,
		MarkerStep = 5,
		Line_Style = 6,
		Line_Width = 7,
		Border_Style = 8,
		Border_Color = 9,
		PointLabels_Alignment = 10,
		PointLabels_Angle = 11,
		FillMode = 12,
		BorderEffect = 13,
		Color = 14,
		AlternateColor = 15,
		Link = 16,
		Pattern = 17,
		Stacked = 18,
		AxisY = 19,
		AxisX = 20,
		Gallery = 21,
		SeparateSlice = 22,
		PointLabels_Visible = 23,
		Visible = 24,
		PointLabels_RichText = 25,
		Border_Width = 26,
		PointLabels_TextColor = 27,
		PointLabels_BackColor = 28,
		PointLabels_BorderColor = 29,
		PointLabels_BorderWidth = 30,
		MarkerFont = 31,
		Tag = 32,
		Text = 33,
		Line_StartCap = 34,
		Line_EndCap = 35,
		Border_Visible = 36,
		PointLabels_Font = 37,
		PointLabels_LineAlignment = 38,
		PointLabels_Offset = 39,
		PointLabels_Format = 40,
		Border_UseForLines = 41,
		Border_BetweenSegments = 42,
		DelayedMultiMask = 43,
	}

	/// <summary>
	/// Gallery attribute flags; GlobalAttributes.Serialize writes UseBorderForLines, Horizontal,
	/// EachBar, InternalBorder and NoBorders by value.
	/// </summary>
	[Flags]
	public enum AttributesFlags
	{
		Default = 0,
		UseBorderForLines = 0x1,
		Cluster = 0x2,
		HideSeries = 0x4,
		Show3D = 0x8,
		UseAmbientForRegionDashBorders = 0x10,
		Horizontal = 0x200,
		EachBar = 0x10000,
		InternalBorder = 0x2000000,
		NoBorders = 0x4000000,
	}

	[Flags]
	public enum AxisPaint
	{
		None = 0,
		After = 0x1,
		Axis = 0x2,
		Before = 0x4,
		CustomGrid = 0x8,
		Detected = 0x10,
		Grid = 0x20,
		Labels = 0x40,
		Title = 0x80,
	}

	public enum DataElement
	{
		XValue = 0,
		YValue = 1,
	}

	[Flags]
	public enum DataProviderFlags
	{
		None = 0,
		ChangedEvent = 0x1,
		ColumnNames = 0x2,
		CountNotSupported = 0x4,
		DataChanged = 0x8,
		DelayReadToBind = 0x10,
		Indefinite = 0x20,
		Internal = ColumnNames,
		RequiredDataSize = 0x80,
	}

	public enum GalleryAttribute
	{
		ATTR_EXTENSION_NAMES = GalleryStrings,
		ATTR_HIGHLIGHT_ATTRIBUTES = Highlight,
		ATTR_LINKEX_NAME = DesignObject,
		ATTR_OPENGL_SUPPORT = InfoString,
		ATTR_PROPERTIES_ALWAYS = NumTypes,
		ATTR_TOOLBOX_IMAGE = GalleryBitmap,
		DesignObject = 6,
		DesignString = 7,
		DynamicSeries = 8,
		DynamicSeriesOnMainGallery = 9,
		GalleryBitmap = 10,
		GalleryStrings = 11,
		Highlight = 12,
		InfoString = 13,
		NumSeriesPaint = 14,
		NumTypes = 15,
		Reset = 16,
	}

	/// <summary>
	/// Properties of a gallery type; callers test 16 (stacked), 0x1000 (axes) and 0x10000000 (no axes)
	/// by value.
	/// </summary>
	[Flags]
	public enum GalleryProp : long
	{
		AcumScale = 0x1,
		AcumSeries = 0x2,
		AlwaysHorz = 0x4,
		Axis = 0x1000,
		Stacked = 0x10,
		Centered = 0x20,
		Circular = 0x40,
		ClipStraight = 0x80,
		Connected = 0x200,
		CustomLegend = 0x400,
		Cylinder = 0x800,
		OneSeries = 0x1000000,
		ForcePointLabel = 0x2000,
		ForcesZoom = 0x80000,
		InfoString = 0x8000,
		Marker = 0x10000,
		MultiArray = 0x20000,
		MustCluster = 0x40000,
		NeedPen = 0x4000,
		No3D = 0x100000,
		NoClip = 0x200000,
		NoCluster = 0x400000,
		NoDetect = 0x800000,
		NoMulti = 0x8,
		NoTransparency = 0x2000000,
		Percentage = 0x4000000,
		SideBySide = 0x8000000,
		NoAxes = 0x10000000,
		UseIniValues = 0x20000000,
		XY = 0x40000000,
		ConnectedZAxis = Connected,
		// Each point takes its own colour, which is what OneSeries galleries do.
		ColorEach = OneSeries,
		Horz = 0x100000000,
		// A pie (one per series) totals each series and shows its values as percentages.
		MultiplePies = Percentage,
		No3DView = 0x200000000,
		NoCrossTab = NoDetect,
		SimpleStack = Stacked,
	}

	[Flags]
	public enum MultiFlag
	{
		AxisY = 0x1,
		BkColor = 0x2,
		BorderColor = 0x4,
		BorderEffect = 0x8,
		BorderStyle = 0x10,
		BorderWidth = 0x20,
		Color = 0x40,
		FillMode = 0x80,
		Gallery = 0x100,
		LineCap = 0x200,
		MarkerFont = 0x400,
		MarkerShape = 0x800,
		MarkerSize = 0x1000,
		Pattern = 0x2000,
		Picture = 0x4000,
		PointLabelAlignment = 0x8000,
		PointLabelAngle = 0x10000,
		PointLabelBackColor = 0x20000,
		PointLabelBorderColor = 0x40000,
		PointLabelBorderWidth = 0x80000,
		PointLabelFont = 0x100000,
		PointLabelTextColor = 0x200000,
		SeparateSlice = 0x400000,
		SeriesOrder = 0x800000,
		Stacked = 0x1000000,
		Visible = 0x2000000,
	}

	/// <summary>
	/// What a change invalidates. Bits 0x1-0x8 are the four edges (1 shifted left by the DockArea),
	/// 0x10 the bars layout, 0x20 the plot surface, 0xF00 the docked bars, 0x1000 the control, 0x100000
	/// all bars; the chart also uses these raw bits (Chart.Repaint.cs).
	/// </summary>
	[Flags]
	public enum RepaintFlags
	{
		None = 0,
		Left = 0x1,
		Top = 0x2,
		Right = 0x4,
		Bottom = 0x8,
		Resize = 0x10,
		Repaint = 0x20,
		Scale = 0x40,
		Data = 0x80,
		DataOnlyCommands = 0x100,
		Legend = 0x200,
		Tools = 0x400,
		ChartImmediateCommands = 0x800,
		Controls = 0x1000,
		Statistics = 0x2000,
		CalcLabels = 0x4000,
		ValidateGallery = 0x8000,
		AttributeChanged = 0x10000,
		CalcPaintInfo = 0x20000,
		Zoom = 0x40000,
		Inverted = 0x80000,
		Bars = 0x100000,
		RescaleAndReDisplay = 0x200000,
		UpdateMap = 0x400000,
		UpdateObject = 0x800000,
		EraseIfDetect = 0x1000000,
		Colors = 0x2000000,
		NeedWork = 0x4000000,
		BYPASS = 0x8000000,
		All = 0x0FFFFFFF,
		ProcessMask = 0x0FFFFFFF,
		Serializing = 0x10000000,
		AdjustGDIData = AttributeChanged,
		AdjustGDIRelated = AttributeChanged,
		AffectCtlLayout = Resize,
		AllAxes = Scale,
		AllowLayout = Resize,
		AllPoints = Data,
		AllScroll = Zoom,
		AllSeries = AttributeChanged,
		AllTools = DataOnlyCommands | Legend | Tools | ChartImmediateCommands,
		AllUpdates = All,
		Arrangement = Resize,
		AutoResize = Resize,
		Axes = Scale,
		AxesVariables = Scale,
		Axis = Scale,
		AxisLine = CalcLabels,
		AxisX = Scale,
		Background = Controls,
		Border = Controls,
		Buffer = Repaint,
		CalcAxis = Scale,
		CalcScales = Scale,
		// Asked for when a data source reports a change: the chart reads it again at the next paint.
		Calculate = CalcPaintInfo | DataSource,
		ChartAreasLayout = Resize,
		ChartInteractiveCommands = Tools,
		ChartOptionsCommands = Controls,
		ClientBounds = Resize,
		DATA_MODIFIED = Data,
		DataChanged = Data,
		DataChangeStructural = Data,
		DataSize = Data,
		// Its own bit: as Data it was taken by the data-source reload before the scale and the
		// layout could see a data change.
		DataSource = 0x20000000,
		design = Serializing,
		DrawGallery = Repaint,
		forceAll = All,
		ForceDataPrep = Data,
		// Asked for by the layouts made to paint into another rectangle, so the scale is redone there.
		ForcePaint = Repaint | Data,
		formatChanged = AttributeChanged,
		FullLayout = Resize,
		GlobalFontChange = AttributeChanged,
		Grid = CalcLabels,
		Height = Bottom,
		IfPIndependent = EraseIfDetect,
		IfPS = EraseIfDetect,
		InvalidateData = Data,
		InvalidateLayout = Resize,
		InvalidatePaintBuffer = Repaint,
		InvalidateRange = Zoom,
		LabelLinkMemChanged = UpdateMap,
		Labels = CalcLabels,
		LAYOUT = Resize,
		Layout = Resize,
		LAYOUT_PANES = Resize,
		LegendBox = Legend,
		LegendBoxAllSections = Legend,
		LegendLayout = Resize,
		legendReinit = Legend,
		MarginBottom = Bottom,
		MarginLeft = Left,
		MarginRight = Right,
		MarginTop = Top,
		Markers = AttributeChanged,
		MarksChange = AttributeChanged,
		MinorTicks = CalcLabels,
		ModifyAttributes = AttributeChanged,
		NeedsRecalcIfLegend = Legend,
		NeedsRecalcRedraw = Repaint,
		NoRefresh = BYPASS,
		OnlyMove = Left,
		OnlyMoveY = Top,
		OnlyResize = Right,
		Paint = Repaint,
		PerformDataPrepareAndRedrawAll = Data | RecalcAll,
		PerformForcePaint = Repaint,
		PerformRedraw = Repaint,
		Points = Data,
		Populate = Data,
		PostValue = Data,
		Recalc = CalcPaintInfo,
		RecalcAll = Left | Top | Right | Bottom | Resize | Repaint | Scale | Data | CalcLabels | AttributeChanged | CalcPaintInfo,
		RecalcAxes = Scale,
		RecalcGraph = CalcPaintInfo,
		ReCalcLayout = Resize,
		RecalcLayout = Resize,
		Recalculate = CalcPaintInfo,
		RedrawMarks = AttributeChanged,
		Refresh = Repaint,
		ReLayout = Resize,
		ReloadAttributes = AttributeChanged,
		ReloadData = Scale,
		RENDER_OVERLAYS = Repaint,
		Renderize = Repaint,
		REPAINT = Repaint,
		RePaint = Repaint,
		REPAINT_DATA = Repaint,
		REPAINT_GALLERY = Repaint,
		RepaintAll = All,
		repaintAll = All,
		RepaintBaseMask = Repaint | Legend,
		RepaintLegend = Legend,
		RepaintOffscreen = Repaint,
		RepaintWindow = Repaint,
		// With a data source's change (with Calculate): the axis scale (Scale, as AllAxes) and the
		// layout that RescaleAndReDisplay brings (0x200000 pulls in 0x1000), where the data is read.
		RescaleAxes = Scale | RescaleAndReDisplay,
		ScaleLabels = Scale,
		ScaleMarks = Scale,
		ScreenResize = Resize,
		Scroll = Zoom,
		ScrollBar = Zoom,
		ScrollBars = Zoom,
		ScrollBarsAlways = Zoom,
		SeriesAxesX = Inverted,
		SeriesLegendBox = Legend,
		// The series collection repaints with Bars when its order changes (0x101020). As
		// ValidateGallery it was taken by the reorder before the gallery could be checked
		// against the series count.
		SeriesSwapped = Bars,
		Ticks = CalcLabels,
		TicksLabels = CalcLabels,
		Title = Resize,
		UPDATE_BACKSTORE = Repaint,
		UpdateBitmap = Repaint,
		UpdateMarkers = AttributeChanged,
		UPDATESCROLLINFO = Zoom,
	}
}
