using System.Drawing;
using System.Threading;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Adornments
{
	internal static class BorderHelper
	{
		/// <summary>
		/// Paints the back of r: the back adornment draws it, or, when there is none or it leaves
		/// the background to the caller, r is filled with color.
		/// </summary>
		internal static void FillBack(ref PaintInfo pi, ref Rectangle r, IAdornment back, Color color)
		{
			PaintUtils.DrawAdornmentCore(ref pi, ref r, back, color);
		}

		/// <summary>
		/// Paints the back of the area a frame leaves inside r, the same way as FillBack.
		/// </summary>
		internal static void Pack(ref PaintInfo pi, ref Rectangle r, IAdornment back, Color color)
		{
			FillBack(ref pi, ref r, back, color);
		}

		internal static bool IsLeftOrRight(DockArea dock)
		{
			return dock == DockArea.Left || dock == DockArea.Right;
		}

		/// <summary>
		/// A bar docked at a side (left or right) runs vertically.
		/// </summary>
		internal static bool IsSideDock(DockArea dock)
		{
			return IsLeftOrRight(dock);
		}

		internal static bool IsRightOrBottom(DockArea dock)
		{
			return dock == DockArea.Right || dock == DockArea.Bottom;
		}

		/// <summary>
		/// Opens the skin named name that sits beside the one reader reads (same prefix, or a
		/// .resources file when reader reads one).
		/// </summary>
		internal static Reader OpenSection(Reader reader, string name)
		{
			return new ResourceStream(((ResourceStream)reader).Prefix, name);
		}
	}

	/// <summary>
	/// Where a frame is being drawn: the pieces of its rows and sides, the row being placed and
	/// the sizes measured so far.
	/// </summary>
	internal struct PaintState
	{
		internal PaintOptions Options;
		/// <summary>Height reached down the left side.</summary>
		internal int Position;
		/// <summary>The y a row is placed at; a bottom row hangs upward from it.</summary>
		internal int Anchor;
		internal Color BackColor;
		internal Color ExternalColor;
		internal AdornmentPlacement TopLeft;
		internal AdornmentPlacement Top;
		internal AdornmentPlacement TopRight;
		internal AdornmentPlacement Left;
		internal AdornmentPlacement Right;
		internal AdornmentPlacement BottomLeft;
		internal AdornmentPlacement Bottom;
		internal AdornmentPlacement BottomRight;
		internal int TopHeight;
		internal int BottomHeight;
		internal int LeftWidth;
		internal int RightWidth;
	}

	/// <summary>
	/// A rectangle of a frame definition placed against the bounds it is laid out in. It is read
	/// as X, Y, Width, Height and laid out as the Left, Top, Right and Bottom amounts, which are
	/// the same four values: Type tells which sides it is anchored to and which way it stretches.
	/// </summary>
	internal struct Edge
	{
		internal EdgeType Type;
		internal int X;
		internal int Y;
		internal int Width;
		internal int Height;

		internal int Left
		{
			get { return X; }
		}

		internal int Top
		{
			get { return Y; }
		}

		internal int Right
		{
			get { return Width; }
		}

		internal int Bottom
		{
			get { return Height; }
		}
	}

	/// <summary>
	/// A stock image border type: the resource family it loads from and, once loaded, the skin
	/// every ImageBorder of that type shares.
	/// </summary>
	internal struct BorderPreset
	{
		internal ImageBorderType Type;
		internal Adornment Skin;
		/// <summary>Lets one ImageBorder at a time paint with the shared skin.</summary>
		internal Mutex Mutex;

		internal void Store(Adornment skin)
		{
			this.Skin = skin;
			this.Mutex = new Mutex();
		}
	}
}
