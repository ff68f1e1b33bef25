/*
 * Holds one deserialized adornment element with an offset box and draws it relative to a rectangle
 * passed in by the host, letting the host do the actual element drawing.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
#pragma warning disable

namespace DravoTec.WinForms.Adornments
{
	internal sealed class BoundedAdornment
	{
		internal Rectangle Bounds;
		internal AdornmentElement Element;

		/// <summary>
		/// The element is read before the bounds, so this order must match the order in the
		/// serialized stream.
		/// </summary>
		public BoundedAdornment(Reader reader)
		{
			this.Element=(AdornmentElement)reader.ReadObject();
			this.Bounds=Adornment.ReadRectangle(reader);
		}

		public void Measure(IAdornmentHost host)
		{
			Rectangle rect=new Rectangle(0,0,0,0);
			// Measuring passes null graphics and an empty rectangle, and the rectangle the host
			// writes back is discarded.
			host.DrawElement(null,this.Element,ref rect);
		}

		public void PaintElement(IAdornmentHost host, IGraphicsEx g, ref Rectangle rect)
		{
			Rectangle rectDraw=rect;
			rectDraw.X+=this.Bounds.X;
			rectDraw.Y+=this.Bounds.Y;

			// A non-negative size replaces the host size, while a negative one shrinks it; for
			// example, width 100 with Bounds.Width -6 gives 94.
			if (this.Bounds.Width>=0)
				rectDraw.Width=this.Bounds.Width;
			else
				rectDraw.Width+=this.Bounds.Width;

			if (this.Bounds.Height>=0)
				rectDraw.Height=this.Bounds.Height;
			else
				rectDraw.Height+=this.Bounds.Height;

			host.DrawElement(g,this.Element,ref rectDraw);
		}
	}
}
