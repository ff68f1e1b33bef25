using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// What a bar or adornment paints with.
	/// </summary>
	public struct PaintInfo
	{
		public IGraphicsEx gx;
		public IAdornment adornment;
		public IAdornment adornmentBack;
		public AdornmentInfo adornmentInfo;
		public PaintBar paintBar;
		public Rectangle r;
		public Rectangle rAll;
		public Rectangle rClient;
		public Rectangle rMain;
	}

	/// <summary>
	/// How an adornment is drawn: colours, host, dock and offsets.
	/// </summary>
	public struct AdornmentInfo
	{
		public IAdornmentHost host;
		public IAdornment adornmentBack;
		public IAdornment adornmentOutside;
		public Color clrExternal;
		public Color clrBack;
		public bool bNoBack;
		public bool bNoAdornment;
		public DockBorder dockBorder;
		public int nParam;
		public Point ptOffset;
		public Rectangle rBack;
	}

	/// <summary>
	/// Percentage label settings of a painter.
	/// </summary>
	public struct PercLabelInfo
	{
		public ILabelCollection m_pLabel;
		public int m_nLabelCount;
		public string m_sFormat;
		public StringBuilder m_sb;
		public Size m_szSizeLabel;
	}

	/// <summary>
	/// Brushes, pens and gaps a command set paints its items with; painterBack, when set, paints the
	/// background.
	/// </summary>
	public struct CommandPaint : IDisposable
	{
		public IPainter painterBack;
		public Brush brushBack;
		public Brush brushText;
		public Brush brushTextDisabled;
		public Pen penSeparatorDark;
		public Pen penSeparatorLight;
		public Font fontText;
		public CommandStyles cmdStyle;
		public int xGapText;
		public int imageGap;

		public void DrawBackground(IGraphicsEx gx, Rectangle r)
		{
			if (painterBack != null)
				painterBack.Paint(gx, r);
			else if (brushBack != null)
				gx.FillRectangle(brushBack, r);
		}

		/// <summary>
		/// Releases the back brush, the disabled text brush and the separator pens; the text brush is a
		/// system brush.
		/// </summary>
		public void Dispose()
		{
			if (brushBack != null)
				brushBack.Dispose();
			if (brushTextDisabled != null)
				brushTextDisabled.Dispose();
			if (penSeparatorDark != null)
				penSeparatorDark.Dispose();
			if (penSeparatorLight != null)
				penSeparatorLight.Dispose();
		}
	}

	/// <summary>
	/// A line or border style.
	/// </summary>
	public struct LineInfo
	{
		public Color color;
		public short width;
		public DashStyle dashStyle;
		public LineCap startCap;
		public LineCap endCap;

		public Pen CreatePen()
		{
			Pen pen = PaintUtils.CreatePen(color, width);
			pen.DashStyle = dashStyle;
			pen.StartCap = startCap;
			pen.EndCap = endCap;
			return pen;
		}

		public bool Equals(ref LineInfo line)
		{
			return color == line.color && width == line.width && dashStyle == line.dashStyle &&
				startCap == line.startCap && endCap == line.endCap;
		}

		/// <summary>
		/// Reads or writes the style as unnamed values, in the compact layout.
		/// </summary>
		public void Serialize(bool saving, IPersistBase p)
		{
			p.Serialize(null, ref color);
			p.Serialize(null, ref width, (short)1);
			dashStyle = (DashStyle)p.Serialize(null, dashStyle, DashStyle.Solid);
			startCap = (LineCap)p.Serialize(null, startCap, LineCap.Flat);
			endCap = (LineCap)p.Serialize(null, endCap, LineCap.Flat);
		}
	}
}
