using System;
using System.Drawing;

namespace DravoTec.WinForms.Internal
{
	/// <summary>An off-screen surface painted first and handed over as an image afterwards.</summary>
	internal abstract class GraphicsBuffer : IDisposable
	{
		/// <summary>
		/// A graphics on a new width x height buffer, at the resolution of reference (the
		/// buffer's own default when reference is null).
		/// </summary>
		public abstract Graphics RequestBuffer(Graphics reference, int width, int height);

		/// <summary>
		/// The painted buffer. With release set the caller gets the buffer's own image and owns
		/// it; otherwise a copy.
		/// </summary>
		public abstract Bitmap PaintBuffer(bool release);

		public abstract void Dispose();
	}

	internal sealed class BitmapGraphicsBuffer : GraphicsBuffer
	{
		private Bitmap m_bitmap;
		private Graphics m_graphics;

		public override Graphics RequestBuffer(Graphics reference, int width, int height)
		{
			Dispose();
			m_bitmap = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
			if (reference != null)
				m_bitmap.SetResolution(reference.DpiX, reference.DpiY);
			m_graphics = Graphics.FromImage(m_bitmap);
			return m_graphics;
		}

		public override Bitmap PaintBuffer(bool release)
		{
			m_graphics.Flush();
			if (!release)
				return new Bitmap(m_bitmap);
			Bitmap result = m_bitmap;
			m_bitmap = null;
			return result;
		}

		public override void Dispose()
		{
			if (m_graphics != null)
				m_graphics.Dispose();
			if (m_bitmap != null)
				m_bitmap.Dispose();
			m_graphics = null;
			m_bitmap = null;
		}
	}
}
