/*
 * Holds an image that is drawn inside an annotation's box. Setting Picture releases any previous
 * image and its stream, then caches the new image's pixel width and height, which SizeToFit,
 * IntPaint and serialization all use. IntPaint fills and borders the box, then draws the image
 * stretched to the inner area, clipped at its own pixel size, or repeated as tiles. The image is
 * mirrored when the paint rectangle is given reversed. Loading through Serialize re-caches the
 * size, and Dispose releases both the image and the stream.
 */
namespace DravoTec.WinForms.Annotation
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using DravoTec.WinForms;
	using DravoTec.WinForms.Internal;
	using scg = System.Collections.Generic;

	/// <summary>Draws pictures on the chart.</summary>
	public sealed class AnnotationPicture : AnnotationObject
	{
		private Image m_image;
		private System.IO.Stream m_stream;
		private int m_width;
		private int m_height;
		private AnnImageMode m_mode;

		/// <summary>Initializes a new instance of the AnnotationPicture class.</summary>
		public AnnotationPicture()
		{
			m_mode = AnnImageMode.Original;
		}

		/// <summary>
		/// Image.FromStream needs its stream to stay open for the image's lifetime. The stream is
		/// stored after the Picture assignment because that setter closes whatever stream was
		/// stored before.
		/// </summary>
		internal void LoadFromStream(System.IO.Stream stream)
		{
			Picture = Image.FromStream(stream);
			m_stream = stream;
		}

		/// <summary>Initializes a new instance of the AnnotationPicture class.</summary>
		/// <param name="pic">The picture to draw</param>
		public AnnotationPicture(Image pic) : this()
		{
			Picture = pic;
			SizeToFit();
		}

		/// <summary>
		/// Determines the way in which pictures are drawn
		/// </summary>
		public AnnImageMode Mode
		{
			get
			{
				return m_mode;
			}
			set
			{
				m_mode = value;
			}
		}

		/// <summary>Gets or sets the picture</summary>
		public Image Picture
		{
			get
			{
				if (m_image != null)
					return m_image;
				return null;
			}
			set
			{
				DisposeImage();
				m_image = value;
				if (m_image != null)
				{
					m_width = m_image.Width;
					m_height = m_image.Height;
				}
			}
		}

		/// <summary>Resizes the AnnotationBox to the size of the picture.</summary>
		public void SizeToFit()
		{
			// Adds the border on both sides of each axis. For example, a 100x50 image with a
			// 2-pixel border gives a 104x54 box.
			Rectangle sz = CurrentBounds;
			sz.Width = m_width + BorderLine.Width * 2;
			sz.Height = m_height + BorderLine.Width * 2;
			CurrentBounds = sz;
			UpdateBounds();
		}

		private void DisposeImage()
		{
			if (m_image != null)
			{
				m_image.Dispose();
				m_image = null;
			}
			if (m_stream != null)
			{
				m_stream.Close();
				m_stream = null;
			}
		}
		
		// overrides of other virtual functions

		/// <include file='Doc/include.xml' path='doc/member[@name="AnnotationPicture.IntPaint"]/*' />
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			// The raw r is kept because its orientation decides the flips below, while drawing
			// needs positive width and height.
			Rectangle box = NormalizeRectangle(r);
			
			// In a hit-test pass the whole box is painted solid, so a click anywhere inside it
			// counts as a hit.
			if (hitTest)
			{
				gx.FillRectangle(Brushes.Black, box);
				return;
			}
			gx.FillRectangle(FillBrush, box.X, box.Y, box.Width, box.Height);
			gx.DrawRectangle(BorderPen, box.Left, box.Top, box.Width, box.Height);
			
			if (m_image == null)
				return;
			
			int srcWidth = 0;
			int srcHeight = 0;
			int scaledWidth = 0;
			int scaledHeight = 0;
			bool tile = false;
			double dWidth = 0.0;
			double dHeight = 0.0;
			Graphics graphics = gx.Graphics;
			Size size = this.Size;
			Color b = BorderLine.Color;
			// Only a visible border takes space from the area for the image. For example, a border
			// width of 2 shrinks each dimension by 3.
			if (b.A != 0)
			{
				int d = BorderLine.Width * 2 - 1;
				size.Width -= d;
				size.Height -= d;
			}
			switch (m_mode)
			{
				// Stretch maps the whole source image onto the full inner area.
				case AnnImageMode.Stretch:
					srcWidth = size.Width;
					srcHeight = size.Height;
					scaledWidth = m_width;
					scaledHeight = m_height;
					break;
				case AnnImageMode.Original:
				case AnnImageMode.Tile:
				// Original and Tile draw at 1:1 pixel scale, cropped to the available area. For
				// example, a 200x100 image in a 150x150 area draws its left 150x100 pixels.
				default:
				{
					if (m_mode == AnnImageMode.Tile)
					tile = true;
					dWidth = 0.0003937007874016 * graphics.DpiX;
					dHeight = 0.0003937007874016 * graphics.DpiY;
					srcWidth = m_width;
					srcHeight = m_height;
					srcWidth = Math.Min(srcWidth, size.Width);
					srcHeight = Math.Min(srcHeight, size.Height);
					scaledWidth = (int)((double)srcWidth / dWidth);
					scaledHeight = (int)((double)srcHeight / dHeight);
					}
					break;
			}

			// A reversed rectangle mirrors the image on that axis.
			bool flipX = r.Left > r.Right;
			bool flipY = r.Top > r.Bottom;
			int x = box.Left + BorderLine.Width;
			int y = box.Top + BorderLine.Width;
			Rectangle display;

			while (true)
			{
				int partWidth = (m_mode == AnnImageMode.Stretch) ? scaledWidth : srcWidth;
				int partHeight = (m_mode == AnnImageMode.Stretch) ? scaledHeight : srcHeight;
				// When mirroring, the source origin moves to the far edge and the source extent is
				// negated.
				gx.DrawImage(m_image, new Rectangle(x, y, srcWidth, srcHeight),
					flipX ? m_width : 0, flipY ? m_height : 0,
					flipX ? -partWidth : partWidth, flipY ? -partHeight : partHeight,
					GraphicsUnit.Pixel, null);

				if (!tile)
					return;

				// The next tile starts to the right. Past the right edge of DisplayBounds it wraps
				// to a new row, and painting ends once a row would start at or below the bottom.
				x += srcWidth;
				display = DisplayBounds;
				if (x >= display.Right)
				{
					x = display.Left;
					y += srcHeight;
					if (y >= display.Bottom)
						return;
				}

				// Tiles in the last column or row are clipped to the space left inside
				// DisplayBounds.
				srcWidth = m_width;
				srcWidth = Math.Min(srcWidth, display.Right - x);
				scaledWidth = (int)((double)srcWidth / dWidth);

				srcHeight = m_height;
				srcHeight = Math.Min(srcHeight, display.Bottom - y);
				scaledHeight = (int)((double)srcHeight / dHeight);
			}
		}
		
		/// <include file='Doc/include.xml' path='doc/member[@name="AnnotationPicture.Serialize"]/*' />
		protected override void Serialize(bool saving, IPersistBase pers)
		{
			base.Serialize(saving, pers);
			m_mode = (AnnImageMode)pers.Serialize("Mode", m_mode, AnnImageMode.Original);
			// The image field is filled by reference here, bypassing the Picture setter, so on
			// load the cached size is refreshed by hand.
			pers.Serialize("Picture", ref m_image);
			if (!saving && m_image != null)
			{
				m_width = m_image.Width;
				m_height = m_image.Height;
			}
		}
		
		/// <include file='Doc/include.xml' path='doc/member[@name="AnnotationPicture.Dispose"]/*' />
		protected override void Dispose(bool disposing)
		{
			// Releases the image and any stream it was loaded from before the base class is
			// disposed.
			DisposeImage();
			base.Dispose(disposing);
		}
	}
}
