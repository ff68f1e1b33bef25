using System;

namespace DravoTec.WinForms
{
	public enum HighlightCondition
	{
		None = 0,
		GreaterThan = 1,
		LessThan = 2,
		SelectedAll = 3,
		SelectedValue = 4,
	}

	public enum HighlightSpeed
	{
		Normal = 0,
	}

	public enum HighlightState
	{
		Normal = 0,
		Highlighted = 1,
		Dimmed = 2,
		Always = 3,
		Never = 4,
	}

	[Flags]
	public enum HiliteFlags
	{
		None = 0,
		Off = 0x1,
		On = 0x2,
		Pushed = 0x4,
	}
}

namespace DravoTec.WinForms.Internal.Highlight
{
	[Flags]
	public enum Highlightable
	{
		/// <summary>
		/// No is 0, so test it by equality, not by mask.
		/// </summary>
		No = 0,
		Yes = 0x1,
		Unknown = 0x2,
	}

	public enum HighlightEvent
	{
		Url = 0,
	}

	/// <summary>
	/// Highlight mode; the low 3 bits are copied from the highlight flags (2 dimmed, 4 url), On is
	/// above them.
	/// </summary>
	[Flags]
	public enum HighlightModes
	{
		None = 0,
		/// <summary>
		/// Uses the same 0x2 bit as the highlight flags it is copied from. 0x1 and 0x4 stay unnamed
		/// here, and On at 0x8 is the first bit above the three copied ones.
		/// </summary>
		Dimmed = 0x2,
		On = 0x8,
		Transition = 0x10,
		Immediate = 0x20,
		GlobalChange = 0x40,
	}

	public enum HighlightType
	{
		Attributes = 0,
		Axis = 1,
		AxisSection = 2,
		AxisSectionText = 3,
		AxisValue = 4,
		CustomGridLine = 5,
		Pane = 6,
		Point = 7,
		Series = 8,
		SeriesPoint = 9,
	}
}
