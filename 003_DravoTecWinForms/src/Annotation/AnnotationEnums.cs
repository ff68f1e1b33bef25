using System;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// Annotation command ids, FirstCommand to 26112: the tools in tool order, then Cut..AttachElastic
	/// and Delete..LoadPicture; Detach + AttachMode gives the attach command.
	/// </summary>
	public enum AnnCommandID
	{
		FirstCommand = 26080,
		NewRectangle = 26081,
		NewCircle = 26082,
		NewArrow = 26083,
		NewArc = 26084,
		NewPicture = 26085,
		NewText = 26086,
		NewBalloon = 26087,
		NewPolygon = 26088,
		Cut = 26089,
		Copy = 26090,
		Paste = 26091,
		BringToFront = 26092,
		SendToBack = 26093,
		Group = 26094,
		Ungroup = 26095,
		Lock = 26096,
		Detach = 26097,
		Attach = 26098,
		AttachCenter = 26099,
		AttachElastic = 26100,
		Delete = 26101,
		FillColor = 26102,
		BorderColor = 26103,
		BorderStyle = 26104,
		BorderWidth = 26105,
		ChangeFont = 26106,
		FlipHorizontal = 26107,
		FlipVertical = 26108,
		RotateLeft = 26109,
		RotateRight = 26110,
		LoadPicture = 26111,
		Object = 26112,
	}

	public enum AnnImageMode
	{
		Original = 0,
		Stretch = 1,
		Tile = 2,
	}

	public enum AnnObjCustCmd
	{
	}

	public enum AnnotationDragMode
	{
		Selection = 0,
	}

	[Flags]
	public enum AnnotationFlags
	{
		Move = 0x1,
		Modify = 0x2,
		Contents = 0x4,
		Frame = 0x8,
		OnlyFocused = 0x10,
		Movable = Move,
		Editable = Modify,
		AllowModify = Modify,
	}

	public enum AttachMode
	{
		None = 0,
		Point = 1,
		Elastic = 3,
	}

	public enum BalloonTailCorner
	{
		TopLeft = 0,
		TopRight = 1,
		BottomRight = 2,
		BottomLeft = 3,
	}

	/// <summary>
	/// Result of an annotation hit test: the low 4 bits index the 8 cursors of AnnotationList (0 arrow,
	/// 6 cross, 7 I-beam), the rest are flags.
	/// </summary>
	[Flags]
	public enum HitFlag
	{
		NoHit = 0,
		CursorMove = 0x1,
		CursorSizeWE = 0x2,
		CursorSizeNS = 0x3,
		CursorSizeNWSE = 0x4,
		CursorSizeNESW = 0x5,
		Inside = 0x10,
		Select = 0x20,
		Handle = 0x40,
		Move = 0x80,
		SizeLeft = 0x100,
		SizeUp = 0x200,
		SizeRight = 0x400,
		SizeDown = 0x800,
		Multi = 0x1000,
		Modify = 0x2000,
		Capture = 0x4000,
		Activate = 0x8000,
		SurfaceRight = 0x10000,
		SurfaceBottom = 0x20000,
		HitMask = 0x3FFF0,
		Width = SizeLeft | SizeRight,
		Height = SizeUp | SizeDown,
		Size = SizeLeft | SizeUp | SizeRight | SizeDown,
		TopLeft = SizeLeft | SizeUp,
		BottomRight = SizeRight | SizeDown,
	}

	public enum StdAttr
	{
		Border = 0,
		BorderColor = 1,
		BorderStyle = 2,
		BorderWidth = 3,
		Color = 4,
		Enable = 5,
		Link = 6,
		Pattern = 7,
		Visible = 8,
	}
}
