using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// The drawing surface every painter of the chart draws on.
	/// </summary>
	public interface IGraphicsEx
	{
		Graphics Graphics { get; }
		GraphicsExCaps Caps { get; }
		SmoothFlags Smooth { get; set; }
		Region Clip { get; set; }
		/// <summary>The object the following drawing belongs to (null for none).</summary>
		object CurrentObject { get; set; }

		void SetOrigin(int x, int y);
		void RenderCommand(int id, object tag, int x, int y);

		void DrawLine(Pen pen, int x1, int y1, int x2, int y2);
		void DrawRectangle(Pen pen, Rectangle rect);
		void DrawRectangle(Pen pen, int x, int y, int width, int height);
		void FillRectangle(Brush brush, Rectangle rect);
		void FillRectangle(Brush brush, int x, int y, int width, int height);
		void FillRectangles(Brush brush, Rectangle[] rects);
		void DrawPolygon(Pen pen, Point[] points);
		void FillPolygon(Brush brush, Point[] points);
		void DrawEllipse(Pen pen, int x, int y, int width, int height);
		void FillEllipse(Brush brush, int x, int y, int width, int height);
		void DrawArc(Pen pen, int x, int y, int width, int height, double startAngle, double sweepAngle);
		void FillPie(Brush brush, Rectangle rect, double startAngle, double sweepAngle);
		void DrawPath(Pen pen, GraphicsPath path);
		void FillPath(Brush brush, GraphicsPath path);
		void DrawCurve(Pen pen, Point[] points, int offset, int segments, float tension);

		void DrawImage(Image image, int x, int y);
		void DrawImage(Image image, Rectangle rect);
		void DrawImage(Image image, RectangleF rect);
		void DrawImage(Image image, int x, int y, Rectangle source);
		void DrawImage(Image image, Rectangle dest, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit unit, ImageAttributes attributes);

		SizeF MeasureString(string text, Font font);
		float GetFontHeight(Font font);
		void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat format);
		void DrawString(string text, Font font, Brush brush, float x, float y, StringFormat format);
	}

	/// <summary>What a drawing surface can do beyond lines and fills.</summary>
	[Flags]
	public enum GraphicsExCaps
	{
		Curve = 1,
		Path = 2
	}

	/// <summary>
	/// <see cref="IGraphicsEx"/> over a System.Drawing.Graphics.
	/// </summary>
	internal sealed class GraphicsEx : IGraphicsEx, IDisposable
	{
		private Graphics m_graphics;
		private bool m_ownsGraphics;
		private SmoothFlags m_smooth;
		private object m_currentObject;

		/// <summary>Wraps a graphics this object owns: Dispose disposes it.</summary>
		public GraphicsEx(Graphics graphics) : this(graphics, true, null)
		{
		}

		/// <summary>Wraps a graphics painting owner; Dispose disposes the graphics only when ownsGraphics is set.</summary>
		public GraphicsEx(Graphics graphics, bool ownsGraphics, object owner)
		{
			m_graphics = graphics;
			m_ownsGraphics = ownsGraphics;
		}

		/// <summary>A surface on the screen, for measuring.</summary>
		public static GraphicsEx FromScreen()
		{
			return new GraphicsEx(Graphics.FromHwnd(IntPtr.Zero));
		}

		public void Dispose()
		{
			if (m_ownsGraphics && m_graphics != null)
				m_graphics.Dispose();
			m_graphics = null;
		}

		/// <summary>The graphics drawn on; setting null detaches it, so Dispose leaves it to its owner.</summary>
		public Graphics Graphics
		{
			get { return m_graphics; }
			set { m_graphics = value; }
		}

		public GraphicsExCaps Caps
		{
			get { return GraphicsExCaps.Curve | GraphicsExCaps.Path; }
		}

		/// <summary>
		/// Graphics, Lines and Markers antialias lines and fills, Text antialiases text. Data
		/// alone is what Chart.Antialiasing = false leaves, so it smooths nothing.
		/// </summary>
		public SmoothFlags Smooth
		{
			get { return m_smooth; }
			set
			{
				m_smooth = value;
				m_graphics.SmoothingMode = (value & (SmoothFlags.Graphics | SmoothFlags.Lines | SmoothFlags.Markers)) != 0 ? SmoothingMode.AntiAlias : SmoothingMode.None;
				m_graphics.TextRenderingHint = (value & SmoothFlags.Text) != 0 ? TextRenderingHint.AntiAliasGridFit : TextRenderingHint.SystemDefault;
			}
		}

		/// <summary>A copy of the clip; null sets no clip.</summary>
		public Region Clip
		{
			get { return m_graphics.Clip; }
			set
			{
				if (value == null)
					m_graphics.ResetClip();
				else
					m_graphics.Clip = value;
			}
		}

		public object CurrentObject
		{
			get { return m_currentObject; }
			set { m_currentObject = value; }
		}

		/// <summary>Moves the origin of the drawing to (x, y) of the surface.</summary>
		public void SetOrigin(int x, int y)
		{
			m_graphics.ResetTransform();
			m_graphics.TranslateTransform(x, y);
		}

		/// <summary>
		/// Marks the drawing that follows, at (x, y), as the image of command id: it becomes the
		/// current object.
		/// </summary>
		public void RenderCommand(int id, object tag, int x, int y)
		{
			m_currentObject = id;
		}

		public void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
		{
			m_graphics.DrawLine(pen, x1, y1, x2, y2);
		}

		public void DrawRectangle(Pen pen, Rectangle rect)
		{
			m_graphics.DrawRectangle(pen, rect);
		}

		public void DrawRectangle(Pen pen, int x, int y, int width, int height)
		{
			m_graphics.DrawRectangle(pen, x, y, width, height);
		}

		public void FillRectangle(Brush brush, Rectangle rect)
		{
			m_graphics.FillRectangle(brush, rect);
		}

		public void FillRectangle(Brush brush, int x, int y, int width, int height)
		{
			m_graphics.FillRectangle(brush, x, y, width, height);
		}

		public void FillRectangles(Brush brush, Rectangle[] rects)
		{
			m_graphics.FillRectangles(brush, rects);
		}

		public void DrawPolygon(Pen pen, Point[] points)
		{
			m_graphics.DrawPolygon(pen, points);
		}

		public void FillPolygon(Brush brush, Point[] points)
		{
			m_graphics.FillPolygon(brush, points);
		}

		public void DrawEllipse(Pen pen, int x, int y, int width, int height)
		{
			m_graphics.DrawEllipse(pen, x, y, width, height);
		}

		public void FillEllipse(Brush brush, int x, int y, int width, int height)
		{
			m_graphics.FillEllipse(brush, x, y, width, height);
		}

		public void DrawArc(Pen pen, int x, int y, int width, int height, double startAngle, double sweepAngle)
		{
			m_graphics.DrawArc(pen, x, y, width, height, (float)startAngle, (float)sweepAngle);
		}

		public void FillPie(Brush brush, Rectangle rect, double startAngle, double sweepAngle)
		{
			m_graphics.FillPie(brush, rect.X, rect.Y, rect.Width, rect.Height, (float)startAngle, (float)sweepAngle);
		}

		public void DrawPath(Pen pen, GraphicsPath path)
		{
			m_graphics.DrawPath(pen, path);
		}

		public void FillPath(Brush brush, GraphicsPath path)
		{
			m_graphics.FillPath(brush, path);
		}

		public void DrawCurve(Pen pen, Point[] points, int offset, int segments, float tension)
		{
			m_graphics.DrawCurve(pen, points, offset, segments, tension);
		}

		public void DrawImage(Image image, int x, int y)
		{
			m_graphics.DrawImage(image, x, y);
		}

		public void DrawImage(Image image, Rectangle rect)
		{
			m_graphics.DrawImage(image, rect);
		}

		public void DrawImage(Image image, RectangleF rect)
		{
			m_graphics.DrawImage(image, rect);
		}

		public void DrawImage(Image image, int x, int y, Rectangle source)
		{
			m_graphics.DrawImage(image, x, y, source, GraphicsUnit.Pixel);
		}

		public void DrawImage(Image image, Rectangle dest, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit unit, ImageAttributes attributes)
		{
			// Mono's libgdiplus draws past dest when attributes are given, so the drawing is clipped to dest.
			GraphicsState state = m_graphics.Save();
			m_graphics.IntersectClip(dest);
			m_graphics.DrawImage(image, dest, srcX, srcY, srcWidth, srcHeight, unit, attributes);
			m_graphics.Restore(state);
		}

		public SizeF MeasureString(string text, Font font)
		{
			return m_graphics.MeasureString(text, font);
		}

		public float GetFontHeight(Font font)
		{
			return font.GetHeight(m_graphics);
		}

		public void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat format)
		{
			m_graphics.DrawString(text, font, brush, rect, format);
		}

		public void DrawString(string text, Font font, Brush brush, float x, float y, StringFormat format)
		{
			m_graphics.DrawString(text, font, brush, x, y, format);
		}
	}
}
