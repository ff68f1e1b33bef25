using System;

namespace DravoTec.WinForms
{
	public enum AdornmentElement
	{
		Background = 0,
		Mask = 1,
		Title = 2,
	}

	/// <summary>
	/// Flags of an adornment and results of its Draw: bit 1 of a Draw result means the background was
	/// painted; a border with 0x10 (Border) makes the chart double-buffer.
	/// </summary>
	[Flags]
	public enum AdornmentFlags
	{
		None = 0,
		Built = 0x1,
		Background = 0x2,
		BottomOpaque = 0x4,
		DesignerInvisible = 0x8,
		Border = 0x10,
		DockableFrame = 0x20,
		FrameMember = 0x40,
		Handled = 0x80,
		InternalLine = 0x100,
		Layout = 0x200,
		RetainCacheBuffer = 0x400,
		Valid = 0x800,
		WallOpaque = 0x1000,
		SelectContent = Built,
	}

	/// <summary>
	/// The part an adornment draws: the whole border, the background, a docked bar (nParam is its
	/// DockArea) or the inside of a bar.
	/// </summary>
	public enum AdornmentItem
	{
		Border = 0,
		Background = 1,
		Bar = 2,
		BarBack = 3,
		After = BarBack,
		Container = Background,
		EntireBackground = Background,
		Single = Border,
		Top = Bar,
		Very1 = Bar,
		Very2 = BarBack,
		WholeBorder = Border,
	}

	public enum AttachOperation
	{
		LogicalToPhysical = 0,
		PhysicalToLogical = 1,
		PixelToValue = PhysicalToLogical,
		ValueToPixel = LogicalToPhysical,
	}

	[Flags]
	public enum BorderCoreFlag
	{
		Left = 0x1,
		Top = 0x2,
		Right = 0x4,
		Bottom = 0x8,
		Middle = 0x10,
		Adjust = 0x20,
		Swap = 0x40,
		Monochrome = 0x80,
		Rect = Left | Top | Right | Bottom,
		FillInterior = Middle,
	}

	/// <summary>
	/// Edge styles: Outer and Inner are presence bits that every outer or inner style includes, so
	/// testing a value against all bits of RaisedOuter is exact.
	/// </summary>
	[Flags]
	public enum BorderCoreType
	{
		Outer = 0x10,
		Inner = 0x20,
		Flat = 0x4000,
		Ignore = 0x8000,
		RaisedOuter = Outer | 0x1,
		SunkenOuter = Outer | 0x2,
		DarkOuter = Outer | 0x4,
		LightOuter = Outer | 0x8,
		RaisedInner = Inner | 0x100,
		SunkenInner = Inner | 0x200,
	}

	public enum BorderEffect
	{
		None = 0,
		Dark = 1,
		Light = 2,
		Opposite = 3,
		Raised = 4,
	}

	public enum ColorScheme
	{
		Generic = 0,
		LunaBlue = 1,
	}

	public enum ContentLayout
	{
		Center = 0,
		Far = 1,
		Near = 2,
		Spread = 3,
	}

	/// <summary>
	/// Faces of a 3D shape; the low byte carries a BorderEffect.
	/// </summary>
	[Flags]
	public enum Face
	{
		Front = 0x100,
		Back = 0x200,
		Top = 0x400,
		Bottom = 0x800,
		LeftBorder = 0x1000,
		RightBorder = 0x2000,
		NoSideBorders = 0x4000,
		NoShadows = 0x8000,
		OpenTop = 0x10000,
		OpenBottom = 0x20000,
		Right = 0x40000,
		Left = 0x80000,
		All = Front | Back | Top | Bottom | Left | Right,
		WholeExternal = Front | Back | Left | Right,
	}

	[Flags]
	public enum Flag3D
	{
		None = 0,
		CubeExactBorder = 0x1,
		Horizontal = 0x2,
		InternalBorder = 0x4,
		NoShadow = 0x8,
		PieHole = 0x10,
	}

	/// <summary>
	/// Horizontal (1) is the chart's default background, named Image where the chart saves it only
	/// when its colours changed.
	/// </summary>
	public enum GradientType
	{
		Horizontal = 1,
		Vertical = 2,
		ForwardDiagonal = 3,
		BackwardDiagonal = 4,
		Angled = 5,
		Radial = 6,
		Image = Horizontal,
	}

	/// <summary>
	/// Preset frames: 3-5 the arch family, 7-13 solid, 17-19 rounded; External reads a frame from a
	/// file.
	/// </summary>
	public enum ImageBorderType
	{
		Type0 = 0,
		Type1 = 1,
		Type2 = 2,
		Arch = 3,
		Arch2 = 4,
		Arch3 = 5,
		Type6 = 6,
		Solid = 7,
		Solid2 = 8,
		Solid3 = 9,
		Solid4 = 10,
		Solid5 = 11,
		Solid6 = 12,
		Solid7 = 13,
		Type14 = 14,
		Type15 = 15,
		Type16 = 16,
		Rounded = 17,
		RoundedShadow = 18,
		Rounded3 = 19,
		External = 20,
	}

	public enum ImageMode
	{
		Center = 0,
		Clipped = 1,
		Stretch = 4,
		Tile = 5,
		Watermark = 7,
	}

	/// <summary>
	/// Sides on which a point lies outside the plot area.
	/// </summary>
	[Flags]
	public enum Outside
	{
		None = 0,
		Left = 0x1,
		Right = 0x2,
		Up = 0x4,
		Down = 0x8,
		Horizontal = Left | Right,
		Vertical = Up | Down,
	}

	/// <summary>
	/// How a bar or adornment is painted (PaintInfo.paintBar). Adornments test 4 (printing), 256
	/// (buffered) and 512 (converting to a bitmap) by value.
	/// </summary>
	[Flags]
	public enum PaintBar
	{
		Adornment = 0x1,
		AlreadyPaintedBackground = 0x2,
		Print = 0x4,
		Antialias = 0x8,
		AvoidBorder = 0x10,
		Back = 0x20,
		Background = 0x40,
		Border = 0x80,
		Offscreen = 0x100,
		Export = 0x200,
		ClientRect = 0x400,
		DockableFrame = 0x800,
		DockChange = 0x1000,
		Internal = 0x2000,
		Invalidate = 0x4000 | Adornment | Background,
		LowQuality = 0x8000,
		Metafile = 0x10000,
		NoFit = 0x20000,
		NoPaintBackground = 0x40000,
		NormalPart = 0x80000,
		PaintCompact = 0x100000,
		// Set only by the two paths that paint into a graphics of their own (Chart.Paint and
		// the bitmap export): the bars paint there too, each at its own rectangle.
		Scaled = Offscreen | DockChange,
		SmallDiamonds = 0x400000,
		Standard = 0x800000,
		StandardBack = 0x1000000,
		Start = 0x2000000,
		StartPaint = 0x4000000,
		Top = 0x8000000,
		Visual = 0x10000000,
		All = PaintAll,
		AllOptions = PaintAll | ClientRect | DockChange,
		ConvertingToBitmap = Export,
		Full = PaintAll,
		PaintAll = Background | Border | Adornment | Back,
		Printer = Print,
		Printing = Print,
	}

	[Flags]
	public enum PaintMarkFlags
	{
		HighlightMarker = 0x1,
		HighlightPoint = 0x2,
		HighlightSeries = 0x4,
		InBetween = 0x8,
		NewBrush = 0x10,
		NewPen = 0x20,
		NoHighlightAttr = 0x40,
		UseXData = 0x80,
	}

	/// <summary>
	/// How Chart.Paint paints; the value is used as a PaintBar, so Print is PaintBar.Print.
	/// </summary>
	[Flags]
	public enum PaintStyles
	{
		Print = 0x4,
	}

	public enum Shadow
	{
		None = 0,
	}
}

namespace DravoTec.WinForms.Internal
{
	[Flags]
	public enum DrawTextStyles
	{
		None = 0,
		NoClipping = 0x1,
		RichText = 0x2,
		RightAlignBug = 0x4,
		SingleLine = 0x8,
		WordBreak = 0x10,
		clip = None,
		WORDWRAP = WordBreak,
		wordWrap = WordBreak,
	}

	/// <summary>
	/// A UI element whose colour comes from the palette: values are indexes into the 28-byte element
	/// table of a palette (Palette.cs), so all are below 28; the other names share those slots.
	/// </summary>
	public enum ElementColor
	{
		Background = 0,
		Foreground = 1,
		Border = 2,
		Axis = 3,
		Text = 4,
		PlotArea = 5,
		Base = 6,
		Back = 7,
		Frame = 8,
		Fill = 9,
		LegendText = 10,
		Title = 11,
		_3DAmbient = 12,
		_3DBackground = 13,
		AxesBkg = 14,
		AxesLine = 15,
		AxisBack = 16,
		AxisRef = 17,
		AxisText = 18,
		AxisSection = 19,
		CustomGridLine = 20,
		DockedGap = 21,
		ElementOutlining = 22,
		PointLabel = 23,
		PointLabelsPieBorder = 24,
		PointLabelsPieText = 25,
		TextLocked = 26,
		TitleBackPal = 27,
		Ambient = _3DAmbient,
		AXIS = Axis,
		AxisFont = AxisText,
		CONTROL = Background,
		Custom = Foreground,
		Depth = AxisBack,
		Element = AxesLine,
		ForeBase = Base,
		LineBack = AxisBack,
		MapRegionAlternateText = Text,
		PaneColor = PlotArea,
		Plot = PlotArea,
		PlotAreaBkg = _3DBackground,
		PointLabels = PointLabel,
		StatusText = TextLocked,
		Stock1 = Border,
		TEXT = Text,
	}

	/// <summary>
	/// Antialiasing; the chart defaults to 11 and treats 8 alone as off.
	/// </summary>
	[Flags]
	public enum SmoothFlags
	{
		None = 0,
		Graphics = 0x1,
		Text = 0x2,
		Lines = 0x4,
		Data = 0x8,
		Markers = Lines,
	}
}
