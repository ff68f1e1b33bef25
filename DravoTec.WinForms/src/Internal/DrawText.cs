using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// How a text is drawn: colour, alignment, styles and angle. Angles are in tenths of a
	/// degree, counterclockwise.
	/// </summary>
	public sealed class DrawText : IDisposable
	{
		private Color m_color;
		private StringAlignment m_alignment;
		private StringAlignment m_lineAlignment;
		private DrawTextStyles m_styles;
		private int m_angle;
		private bool m_rotateInRect;
		private StringFormat m_format;

		public DrawText() : this(Color.Black, StringAlignment.Near, StringAlignment.Near)
		{
		}

		/// <summary>A copy of source drawn in another colour.</summary>
		public DrawText(DrawText source, Color color)
			: this(color, source.m_alignment, source.m_lineAlignment, source.m_styles, source.m_angle, source.m_angle, source.m_rotateInRect)
		{
		}

		public DrawText(Color color, StringAlignment alignment, StringAlignment lineAlignment)
			: this(color, alignment, lineAlignment, DrawTextStyles.None, 0, 0, false)
		{
		}

		public DrawText(Color color, StringAlignment alignment, StringAlignment lineAlignment, DrawTextStyles styles)
			: this(color, alignment, lineAlignment, styles, 0, 0, false)
		{
		}

		public DrawText(Color color, StringAlignment alignment, StringAlignment lineAlignment, DrawTextStyles styles, int escapement, int orientation)
			: this(color, alignment, lineAlignment, styles, escapement, orientation, false)
		{
		}

		/// <summary>
		/// The text runs at escapement; the characters are drawn upright along it, so
		/// orientation only has to agree with it. With rotateInRect a rectangle given to
		/// DrawString is the text's own box, turned about its centre; otherwise the text turns
		/// about the aligned corner or side of the rectangle.
		/// </summary>
		public DrawText(Color color, StringAlignment alignment, StringAlignment lineAlignment, DrawTextStyles styles, int escapement, int orientation, bool rotateInRect)
		{
			m_color = color;
			m_alignment = alignment;
			m_lineAlignment = lineAlignment;
			m_styles = styles;
			m_angle = escapement % 3600;
			m_rotateInRect = rotateInRect;
		}

		public Color Color
		{
			get { return m_color; }
			set { m_color = value; }
		}

		public StringAlignment Alignment
		{
			get { return m_alignment; }
		}

		public StringAlignment LineAlignment
		{
			get { return m_lineAlignment; }
		}

		public void Dispose()
		{
			if (m_format != null)
				m_format.Dispose();
			m_format = null;
		}

		/// <summary>Drops the markup of a rich text: tags in angle brackets and the entities &amp;lt; &amp;gt; &amp;amp;.</summary>
		public static string RichTextToPlainText(string text)
		{
			if (text == null)
				return null;
			StringBuilder sb = new StringBuilder(text.Length);
			bool inTag = false;
			foreach (char c in text)
			{
				if (inTag)
					inTag = c != '>';
				else if (c == '<')
					inTag = true;
				else
					sb.Append(c);
			}
			return sb.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&").ToString();
		}

		public void DrawString(IGraphicsEx gx, Font font, string text, ref Rectangle rect)
		{
			DrawString(gx, font, text, ref rect, m_color);
		}

		public void DrawString(IGraphicsEx gx, Font font, string text, ref Rectangle rect, Color color)
		{
			text = PrepareText(text);
			using (Brush brush = new SolidBrush(color))
			{
				if (m_angle == 0)
				{
					gx.DrawString(text, font, brush, rect, Format);
					return;
				}
				Graphics g = gx.Graphics;
				GraphicsState state = g.Save();
				if (m_rotateInRect)
				{
					g.TranslateTransform(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
					g.RotateTransform(-m_angle / 10f);
					gx.DrawString(text, font, brush, new RectangleF(-rect.Width / 2f, -rect.Height / 2f, rect.Width, rect.Height), Format);
				}
				else
				{
					Point anchor = new Point(AlignedPosition(rect.Left, rect.Right, m_alignment), AlignedPosition(rect.Top, rect.Bottom, m_lineAlignment));
					g.TranslateTransform(anchor.X, anchor.Y);
					g.RotateTransform(-m_angle / 10f);
					gx.DrawString(text, font, brush, 0, 0, Format);
				}
				g.Restore(state);
			}
		}

		/// <summary>Draws the text aligned on point, turned about it.</summary>
		public void DrawString(IGraphicsEx gx, Font font, string text, Point point)
		{
			text = PrepareText(text);
			using (Brush brush = new SolidBrush(m_color))
			{
				if (m_angle == 0)
				{
					gx.DrawString(text, font, brush, point.X, point.Y, Format);
					return;
				}
				Graphics g = gx.Graphics;
				GraphicsState state = g.Save();
				g.TranslateTransform(point.X, point.Y);
				g.RotateTransform(-m_angle / 10f);
				gx.DrawString(text, font, brush, 0, 0, Format);
				g.Restore(state);
			}
		}

		/// <summary>
		/// The box the text drawn on point covers. A turned text gives its four corners and
		/// bounds gets the rectangle around them; otherwise the result is null and bounds is
		/// the box.
		/// </summary>
		public Point[] GetTextBounds(IGraphicsEx gx, Font font, string text, Point point, out Rectangle bounds)
		{
			Size size = gx.MeasureString(PrepareText(text), font).ToSize();
			int left = AlignedStart(size.Width, m_alignment);
			int top = AlignedStart(size.Height, m_lineAlignment);
			if (m_angle == 0)
			{
				bounds = new Rectangle(point.X + left, point.Y + top, size.Width, size.Height);
				return null;
			}
			double a = -m_angle / 10.0 * Math.PI / 180.0;
			double cos = Math.Cos(a), sin = Math.Sin(a);
			Point[] corners = new Point[4];
			int[] xs = { left, left + size.Width, left + size.Width, left };
			int[] ys = { top, top, top + size.Height, top + size.Height };
			int minX = int.MaxValue, minY = int.MaxValue, maxX = int.MinValue, maxY = int.MinValue;
			for (int i = 0; i < 4; i++)
			{
				int x = point.X + (int)Math.Round(xs[i] * cos - ys[i] * sin);
				int y = point.Y + (int)Math.Round(xs[i] * sin + ys[i] * cos);
				corners[i] = new Point(x, y);
				minX = Math.Min(minX, x);
				minY = Math.Min(minY, y);
				maxX = Math.Max(maxX, x);
				maxY = Math.Max(maxY, y);
			}
			bounds = Rectangle.FromLTRB(minX, minY, maxX, maxY);
			return corners;
		}

		private StringFormat Format
		{
			get
			{
				if (m_format == null)
				{
					m_format = (m_styles & DrawTextStyles.RightAlignBug) != 0 ? (StringFormat)StringFormat.GenericTypographic.Clone() : new StringFormat();
					m_format.Alignment = m_alignment;
					m_format.LineAlignment = m_lineAlignment;
					if ((m_styles & DrawTextStyles.NoClipping) != 0)
						m_format.FormatFlags |= StringFormatFlags.NoClip;
					if ((m_styles & DrawTextStyles.SingleLine) != 0)
						m_format.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
					else if ((m_styles & DrawTextStyles.WordBreak) == 0)
						m_format.FormatFlags |= StringFormatFlags.NoWrap;
					m_format.Trimming = StringTrimming.None;
				}
				return m_format;
			}
		}

		private string PrepareText(string text)
		{
			if ((m_styles & DrawTextStyles.RichText) != 0)
				text = RichTextToPlainText(text);
			if ((m_styles & DrawTextStyles.SingleLine) != 0 && text != null)
				text = text.Replace("\r", "").Replace('\n', ' ');
			return text;
		}

		private static int AlignedPosition(int near, int far, StringAlignment alignment)
		{
			if (alignment == StringAlignment.Near)
				return near;
			if (alignment == StringAlignment.Far)
				return far;
			return (near + far) / 2;
		}

		private static int AlignedStart(int size, StringAlignment alignment)
		{
			if (alignment == StringAlignment.Near)
				return 0;
			if (alignment == StringAlignment.Far)
				return -size;
			return -size / 2;
		}
	}
}
