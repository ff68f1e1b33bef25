using System;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// Annotation command ids, FirstCommand to 26112, record i of the Commands table being FirstCommand + i:
	/// the tools in tool order, then Delete..LoadPicture and Cut..AttachElastic; Object (record 28) is
	/// the context menu; Detach + AttachMode gives the attach command.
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
		Delete = 26089,
		FillColor = 26090,
		BorderColor = 26091,
		BorderStyle = 26092,
		BorderWidth = 26093,
		ChangeFont = 26094,
		FlipHorizontal = 26095,
		FlipVertical = 26096,
		RotateLeft = 26097,
		RotateRight = 26098,
		LoadPicture = 26099,
		Cut = 26100,
		Copy = 26101,
		Paste = 26102,
		BringToFront = 26103,
		SendToBack = 26104,
		Group = 26105,
		Ungroup = 26106,
		Lock = 26107,
		Object = 26108,
		Detach = 26109,
		Attach = 26110,
		AttachCenter = 26111,
		AttachElastic = 26112,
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
		OnlyFocused = 0x10,
		// A text moves by its frame when it can move, and is edited in its text when it can be
		// modified.
		Frame = Move,
		Contents = Modify,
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
		Select = 0x20,
		Handle = 0x40,
		Move = 0x80,
		// (HitFlag)2630, a polygon's vertex, is BottomRight | Handle with the cross: the vertex
		// follows the drag both ways.
		SizeLeft = 0x100,
		SizeRight = 0x200,
		SizeUp = 0x400,
		SizeDown = 0x800,
		Multi = 0x1000,
		// (HitFlag)8231, a click in a text, is Select | Activate with the I-beam: it opens the
		// editor.
		Activate = 0x2000,
		Capture = 0x4000,
		Modify = 0x8000,
		SurfaceRight = 0x10000,
		SurfaceBottom = 0x20000,
		// A press on a shape selects it.
		Inside = Select,
		Width = SizeLeft | SizeRight,
		Height = SizeUp | SizeDown,
		// What a drag from the bottom-right corner changes: a new object is sized this way.
		Size = SizeRight | SizeDown,
		// The hit a newly created object starts with: selected and sized by the drag.
		HitMask = Select | Size,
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
