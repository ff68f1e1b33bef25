using System;

namespace DravoTec.WinForms.Adornments
{
	/// <summary>
	/// A piece of an image border: the low 5 bits are its slot (0-14 embedded pieces, 15-22 stock
	/// pieces, up to 25), the higher bits flags.
	/// </summary>
	[Flags]
	public enum AdornmentPlacement
	{
		/// <summary>
		/// Slot 0 with no flags; TopLeft and InnerTopLeft share this value, so a zero placement
		/// reads as the top-left piece.
		/// </summary>
		FirstSegment = 0,
		Center = 0x4,
		CenterStart = 0x9,
		CenterEnd = 0xA,
		VerticalBarStart = 0xB,
		VerticalBarEnd = 0xD,
		HorizontalBarStart = 0xE,
		OuterTopLeft = 0xF,
		HorizontalBarEnd = 0x18,
		/// <summary>
		/// The first flag bit sits just above the 5-bit slot field, so masking with 0x1F recovers
		/// the slot; for example BottomRight is 8 | 0x20 | 0x40 = 0x68, slot 8.
		/// </summary>
		RightSide = 0x20,
		BottomSide = 0x40,
		MaskFlag = 0x80,
		StretchHorizontal = 0x100,
		StretchVertical = 0x200,
		Bottom = 7 | BottomSide | StretchHorizontal,
		BottomLeft = 6 | BottomSide,
		BottomRight = 8 | RightSide | BottomSide,
		HorizontalBar = 23 | StretchHorizontal,
		/// <summary>
		/// The Inner pieces are aliases with the same values as the plain pieces, so they cannot be
		/// told apart at run time.
		/// </summary>
		InnerBottom = Bottom,
		InnerBottomLeft = BottomLeft,
		InnerBottomRight = BottomRight,
		/// <summary>
		/// C# allows this forward reference to Left, which is declared further down.
		/// </summary>
		InnerLeft = Left,
		InnerRight = Right,
		InnerTop = Top,
		InnerTopLeft = TopLeft,
		InnerTopRight = TopRight,
		Left = 3 | StretchVertical,
		OuterBottom = 21 | BottomSide | StretchHorizontal,
		OuterBottomLeft = 20 | BottomSide,
		OuterBottomRight = 22 | RightSide | BottomSide,
		OuterLeft = 18 | StretchVertical,
		OuterRight = 19 | RightSide | StretchVertical,
		OuterTop = 16 | StretchHorizontal,
		OuterTopRight = 17 | RightSide,
		Right = 5 | RightSide | StretchVertical,
		Top = 1 | StretchHorizontal,
		TopLeft = FirstSegment,
		TopRight = 2 | RightSide,
		VerticalBar = 12 | StretchVertical,
	}

	[Flags]
	public enum EdgeType
	{
		AnchorLeft = 0x1,
		AnchorTop = 0x2,
		StretchHeight = 0x4,
		StretchWidth = 0x8,
	}

	public enum IOE
	{
		FromFile = 0,
	}

	/// <summary>
	/// 0x03000000 marks extracted bitmaps, 0x50 the stock painter.
	/// </summary>
	[Flags]
	public enum PainterFlags
	{
		None = 0,
		InternalRect = 0x1,
		InternalLine = 0x2,
		InternalRectExtra = 0x4,
		BorderColor = 0x8,
		InternalRectObj = 0x10,
		MaskExternal = 0x20,
		ExternalCorners = 0x40,
		GradientList = 0x80,
		MaskScale = 0x100,
		RoundedRectStock = 0x200,
		ExtractBitmaps = 0x01000000,
		AdvancedDib = 0x02000000,
	}

	[Flags]
	public enum PaintOptions
	{
		None = 0,
		FillBackground = 0x1,
		Inner = 0x2,
	}

	/// <summary>
	/// Styles up to Light change the layout.
	/// </summary>
	public enum SimpleBorderType
	{
		None = 0,
		Color = 1,
		Raised = 2,
		Sunken = 3,
		RaisedOuter = 4,
		RaisedInner = 5,
		SunkenOuter = 6,
		SunkenInner = 7,
		Etched = 8,
		Bump = 9,
		Dark = 10,
		Light = 11,
	}
}
