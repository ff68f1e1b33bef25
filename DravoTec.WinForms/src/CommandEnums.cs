using System;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Each member is one bit, so a new member needs an unused power of two to keep combinations
	/// separable.
	/// </summary>
	[Flags]
	public enum BarFlags
	{
		AdornmentGrabber = 0x1,
		Compact = 0x2,
		CompactPaint = 0x4,
		InteractiveOnly = 0x8,
		InternalLine = 0x10,
		New = 0x20,
		PaintBackground = 0x40,
		PlotAreaOnly = 0x80,
		SupportTitles = 0x100,
	}

	public enum BarShape
	{
		Block = 0,
		Cone = 1,
		Cylinder = 2,
		Pyramid = 3,
		Rectangle = 4,
	}

	[Flags]
	public enum BarStateFlags
	{
		Capture = 0x1,
		ParentVisible = 0x2,
		ProcessResize = 0x4,
		UpdateLevelsDock = 0x8,
		UpdateLevelsMargin = 0x10,
		UpdateTitleArea = 0x20,
	}

	/// <summary>
	/// Built-in command ids: 0x7300 plus the command's record index in the Tools.Commands table.
	/// </summary>
	public enum CommandId
	{
		Antialiasing = 0x734D,
		AxesNone = 0x7340,
		AxesOptionsDialog = 0x735F,
		Axis2Levels = 0x7358,
		AxisGrid = 0x7353,
		AxisInterlaced = 0x7354,
		AxisShowLabels = 0x7356,
		AxisVertical = 0x7357,
		AxisVisible = 0x7355,
		AxisX2Levels = 0x735E,
		AxisXGrid = 0x7359,
		AxisXInterlaced = 0x735A,
		AxisXShowLabels = 0x735C,
		AxisXVertical = 0x735D,
		AxisXVisible = 0x735B,
		BringSeriesToFront = 0x730B,
		Cluster = 0x7307,
		Color = 0x731C,
		/// <summary>
		/// Record index 0, the first row of Tools.Commands: 0x7300 + 0.
		/// </summary>
		ColorCombo = 0x7300,
		ColorSelector = 0x7313,
		CompactDay = 0x7378,
		CompactMonth = 0x737A,
		CompactNone = 0x7377,
		CompactQuarter = 0x737B,
		CompactYear = 0x737C,
		ContextMenu = 0x7376,
		ContextMenuAxis = 0x7323,
		DataGrid = 0x7310,
		EditTitle = 0x730A,
		ExportBitmap = 0x7314,
		ExportData = 0x7316,
		ExportFile = 0x7349,
		ExportMetafile = 0x7315,
		FillModeSolid = 0x7344,
		Font = 0x7319,
		Gallery = 0x731B,
		LegendBox = 0x730D,
		Line = 0x7329,
		LoadPersonalized = 0x734A,
		MenuBar = 0x730F,
		Options = 0x7309,
		PageSetup = 0x7368,
		PaletteSelector = 0x734E,
		PointLabels = 0x731A,
		Print = 0x7303,
		PrintDialog = 0x7302,
		PrintPreview = 0x7304,
		RestoreDefaults = 0x734C,
		Rotate = 0x7306,
		RotateX = 0x734F,
		RotateY = 0x7350,
		SavePersonalized = 0x734B,
		SendSeriesToBack = 0x730C,
		Show3D = 0x7305,
		ShowText = 0x7317,
		StackedNo = 0x733D,
		TextColor = 0x731D,
		ToolBar = 0x730E,
		ToolLeft = 0x7364,
		View3D = 0x7351,
		/// <summary>
		/// Record index 8: 0x7300 + 8 = 0x7308.
		/// </summary>
		Zoom = 0x7308,
		Zoom100 = 0x7372,
		Zoom150 = 0x7373,
		Zoom200 = 0x7374,
		Zoom400 = 0x7375,
		/// <summary>
		/// ContextMenu, the Compact ids and the four zoom levels are numerically above it; every
		/// other built-in id is below it.
		/// </summary>
		FirstPredefined = 0x7371,
	}

	[Flags]
	public enum CommandMenuFlags
	{
		/// <summary>
		/// (flags &amp; None) != 0 is never true, so compare the whole value with None.
		/// </summary>
		None = 0,
		ExternalHandler = 0x1,
		TopMenu = 0x2,
	}

	[Flags]
	public enum CommandPaintFlags
	{
		Combo = 0x1,
		ComboEdit = 0x2,
		ForceDisabled = 0x4,
		ForceOwnerDraw = 0x8,
		Horz = 0x10,
		IndentText = 0x20,
		List = 0x40,
		MenuBar = 0x80,
		MenuFixes = 0x100,
		NoCheck = 0x200,
		NoImage = 0x400,
		NoListSel = 0x800,
		NoSelector = 0x1000,
		Text = 0x2000,
		Toolbar = 0x4000,
	}

	[Flags]
	public enum CommandPaintStyle
	{
		Translucent = 0x1,
	}

	/// <summary>
	/// State of a command: Enabled and Visible are the absence of Unavailable; Selected (Active1)
	/// paints as checked.
	/// </summary>
	[Flags]
	public enum CommandStates
	{
		/// <summary>
		/// Enabled and Visible are both 0, so a mask or HasFlag test for them is always true. Test
		/// for the absence of Unavailable instead.
		/// </summary>
		Enabled = 0,
		Visible = 0,
		Selected = 0x1,
		Checked = 0x2,
		Pushed = 0x4,
		Unavailable = 0x8,
		Bold = 0x10,
		ListItem = 0x20,
		/// <summary>
		/// Alias of Selected, so a switch over CommandStates cannot list both.
		/// </summary>
		Active1 = Selected,
	}

	[Flags]
	public enum CommandStyles
	{
		None = 0,
		ChildImage = 0x1,
		ExecuteOnSelect = 0x2,
		Group = 0x4,
		GroupHead = 0x8,
		NoButtonDropDown = 0x10,
		OwnerDraw = 0x20,
		PreferImage = 0x40,
		Selector = 0x80,
		ShowTextOnly = 0x100,
		SmartList = 0x200,
		Transposed = 0x400,
		TwoState = 0x800,
		VirtualList = 0x1000,
		/// <summary>
		/// Normal is None, the empty style set.
		/// </summary>
		Normal = None,
	}

	[Flags]
	public enum ContainerFlags
	{
		Designer = 0x1,
	}

	/// <summary>
	/// A side of the chart, numbered like the Win32 app-bar edges; 1 shifted left by the side is its
	/// RepaintFlags edge bit.
	/// </summary>
	public enum DockArea
	{
		/// <summary>
		/// Left gives edge bit 1 &lt;&lt; 0 = 1, Right gives 1 &lt;&lt; 2 = 4 and Bottom gives 1
		/// &lt;&lt; 3 = 8. Reordering these values moves the edge bits.
		/// </summary>
		Left = 0,
		Top = 1,
		Right = 2,
		Bottom = 3,
	}

	public enum DockBorder
	{
		None = 0,
		Bevel = 1,
		Free = 2,
		Internal = 3,
		Overlap = 4,
	}

	[Flags]
	public enum DrawItemCmdState
	{
		Default = 0,
		ComboBoxEdit = 0x1,
		Disabled = 0x2,
		Selected = 0x4,
		Toolbar = 0x8,
	}

	/// <summary>
	/// Index of an extension interface in ExtensionCollection: 1 IPaintX, 2 IMouseX, 3 IKeyboardX, 4
	/// IDataX (0 is every extension).
	/// </summary>
	public enum ExtensionIds
	{
		/// <summary>
		/// Values start at 1 because the summary gives 0 the meaning "every extension", so no
		/// member may take 0.
		/// </summary>
		Paint = 1,
		MouseAction = 2,
		ExtenderServices = 3,
		e = 4,
	}

	[Flags]
	public enum FrameFlags
	{
		FullBorder = 0x1,
		HasSize = 0x2,
		Internal = 0x4,
		LayoutPending = 0x8,
	}

	public enum HitType
	{
		None = 0,
		Background = 1,
		Axis = 2,
		Gallery = 3,
		PointLabel = 4,
		Point = 5,
		Series = 6,
		SeriesPoint = 7,
		Legend = 8,
		LegendBox = 9,
		Title = 10,
		CustomGridLine = 11,
		HitAxisSection = 12,
		Annotation = 13,
		Between = 14,
		MouseMove = 15,
		MovingH = 16,
		MovingV = 17,
		OwnerElement = 18,
		UserGroupLabel = 19,
	}

	public enum IDataXMethod
	{
		DataChanged = 0,
	}

	public enum IKeyboardXMethod
	{
		KeyDown = 0,
		KeyUp = 1,
		SetFocus = 2,
	}

	public enum IMouseXMethod
	{
		MouseDown = 0,
		MouseMove = 1,
		MouseUp = 2,
	}

	public enum InGlyph
	{
		Arrow = 0,
		Checked = 1,
	}

	public enum IPaintXMethod
	{
		PaintAfter = 0,
		PaintBackground = 1,
		PaintBefore = 2,
		PaintRecalc = 3,
	}

	public enum LayoutClientState
	{
		Layout = 0,
		LayoutPaint = 1,
		PreLayout = 2,
		PreLayoutPaint = 3,
	}

	/// <summary>
	/// Layout pass options; Print has the value of PaintBar.Print, so a layout flag set can be tested
	/// as a PaintBar.
	/// </summary>
	[Flags]
	public enum LayoutFlag
	{
		/// <summary>
		/// Must stay 0x4 to match PaintBar.Print. The other layout flags start at 0x400 and keep
		/// clear of it.
		/// </summary>
		Print = 0x4,
		BuiltinBorder = 0x400,
		ClientImage = 0x800,
		FullLayout = 0x1000,
		IgnoreBars = 0x2000,
		Interactive = 0x4000,
		NoVisible = 0x8000,
		PrintLike = 0x10000,
	}

	[Flags]
	public enum LegendBoxState
	{
		NeedsRecalcDim = 0x1,
		NeedsRecalcLocation = 0x2,
	}

	[Flags]
	public enum LegendBoxStyles
	{
		HidePartial = 0x1,
		RightAlign = 0x2,
		ShowMenu = 0x4,
		Wordbreak = 0x8,
	}

	public enum SubMenu
	{
		Pane = 0,
	}

	[Flags]
	public enum ToolBarFlags
	{
		a = 0x1,
		b = 0x2,
		c = 0x4,
		d = 0x8,
		e = 0x10,
		f = 0x20,
	}
}

namespace DravoTec.WinForms.Internal
{
	public enum BarEvent
	{
		BestSize = 0,
		ChangeClient = 1,
		ChangeColors = 2,
		ChangeDock = 3,
		Init = 4,
		ParentVisible = 5,
		PrepareGraphics = 6,
		Repaint = 7,
		SetDoubleBuffer = 8,
		SizeChanged = 9,
		VisibleChanged = 10,
	}

	/// <summary>
	/// What a command event asks: 0 executes the command, 1 asks for the drop-down size.
	/// </summary>
	public enum CommandEventNotify
	{
		Execute = 0,
		MeasureItem = 1,
		GetItemCount = 2,
		EnumCommands = 3,
		/// <summary>
		/// A zero value, such as an unset field, reads as Execute.
		/// </summary>
		None = Execute,
	}

	public enum GetInfoStringFlag
	{
		None = 0,
		Title = 1,
		Url = 2,
	}

	public enum UIString
	{
		CodeName = 0,
		Description = 1,
		DesignString = 2,
		Element = 3,
		Generic = 4,
		GetName = 5,
		ID_Tip = 6,
		ID_Value = 7,
		Name = 8,
		SelectionPath = 9,
		SortKey = 10,
		Statistics = 11,
		Tip = 12,
		ToolTip = 13,
		/// <summary>
		/// Same value as ToolTip, so either name selects the same string.
		/// </summary>
		Tooltip = ToolTip,
	}

	public enum UITrackDirection
	{
		None = 0,
		Bidirectional = 1,
		Both = 2,
		Divider = 3,
		Horizontal = 4,
		Vertical = 5,
		Y = 6,
	}

	public enum UIValue
	{
		BackColor = 0,
		Color = 1,
		ForeColor = 2,
		Hyperlink = 3,
		InfoToolTip = 4,
		Owner = 5,
		Point = 6,
		PointIndex = 7,
		Series = 8,
		SeriesIndex = 9,
		TextColor = 10,
		THEME_BACKCOLOR = 11,
		/// <summary>
		/// Link and URL alias Hyperlink, and OwnerCollection aliases Owner. Only 12 distinct values
		/// exist.
		/// </summary>
		Link = Hyperlink,
		OwnerCollection = Owner,
		URL = Hyperlink,
	}
}
