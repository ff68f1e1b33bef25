/*
 * Paints an image as the background of an adornment area, in one of five modes: stretched,
 * clipped, tiled, centered, or faded as a watermark. The image, mode and optional back color come
 * from the public properties or from IPersistable.Serialize, and the Mode, Image and BackColor
 * setters call the host's OnAdornmentDirty when a host is set. IAdornment.RecalcLayout stores the
 * inner rectangle, which IAdornment.Draw then uses as the target area for stretching and
 * centering, while the rect argument bounds what is actually painted. The public Draw wraps a
 * plain Graphics and goes through the same IAdornment.Draw path.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.ComponentModel;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Adornments {
	/// <summary>
	/// This class provides image in the background of the adornment.
	/// </summary>
    [TypeConverter(typeof(InstanceDescriptorConverter))]
	public class ImageBackground : MarshalByRefObject, IAdornment, IPersistable, IBackgroundAdornment {
		#region class variables

		ImageMode						mode;
		Image							image = null;
		/// <summary>
		/// Cached from the image by the Image setter and by Serialize; its alpha flags decide
		/// whether Stretch and Tile fill the background first.
		/// </summary>
		PixelFormat						pixelFormat;
		/// <summary>
		/// Empty means the fill color comes from the caller, as chosen in IAdornment.Draw.
		/// </summary>
		Color							backColor = Color.Empty;
		/// <summary>
		/// Inner rectangle from the last layout pass; while it is still empty, IAdornment.Draw uses
		/// the paint rectangle instead.
		/// </summary>
		Rectangle						rArea;
		IAdornmentHost					host;

		#endregion class variables

		#region constructor/destructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public ImageBackground() {
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="path">File path to an image.</param>
		public ImageBackground(string path) {
			// Assigned through the property so the pixel format is cached; Image.FromFile keeps
			// the file locked until the image is disposed.
			this.Image = System.Drawing.Image.FromFile(path);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="image">Image.</param>
		public ImageBackground(Image image) {
			this.Image = image;
		}

		/// <summary>
		/// Returns string representation of the current instance.
		/// </summary>
		/// <returns>A <see cref="string"/> that represents the current <see cref="Object"/>.</returns>
		public override string ToString() {
			return "Image";
		}

		#endregion constructor/destructor

		#region interface IPersistable

		void IPersistable.Serialize(bool loading, IPersistBase stream) {
			// Stretch is passed as the default value; the returned value replaces the mode.
			mode = (ImageMode)stream.Serialize("Mode", (Enum)mode, (Enum)ImageMode.Stretch);
			stream.Serialize("Image", ref image);
			stream.Serialize("BackColor", ref backColor);
			// Loading writes the image field directly and skips the Image setter, so the cached
			// pixel format is refreshed here.
			pixelFormat = (image == null) ? PixelFormat.Undefined : image.PixelFormat;
		}

		#endregion interface IPersistable

		#region interface IDisposable

		/// <summary>
		/// The image is disposed here even when the caller supplied it through the constructor or
		/// the Image setter.
		/// </summary>
		void IDisposable.Dispose() {
			if (image != null)
				image.Dispose();
		}

		#endregion interface IDisposable

		#region internal functions

		/// <summary>
		/// Builds the source rectangle from offset to the image's bottom-right corner, then trims
		/// it so that, drawn at (x, y), it stays inside area. Example: image 100x80, offset
		/// (30,10), area (0,0,50,200), x=y=0 gives (30,10,70,70), trimmed to width 50, so the
		/// result is (30,10,50,70).
		/// </summary>
		private Rectangle RecalcLayout(Size size, Point offset, Rectangle area, int x, int y) {
			Rectangle r = new Rectangle(offset.X, offset.Y, size.Width - offset.X, size.Height - offset.Y);
			if (r.Width <= 0)
				return Rectangle.Empty;
			if (x + r.Width > area.Right)
				r.Width = area.Right - x;
			if (y + r.Height > area.Bottom)
				r.Height = area.Bottom - y;
			return r;
		}

		private void Draw(IGraphicsEx gx, Rectangle rect, Color color) {
			// A set BackColor always wins over the color passed in.
			Color theColor = this.backColor.IsEmpty ? color : this.backColor;
			Brush brush = new SolidBrush(theColor);
			gx.FillRectangle(brush, rect);
			brush.Dispose();
		}

        AdornmentFlags IAdornment.Draw(AdornmentItem ai, IGraphicsEx gx, ref Rectangle rect, ref AdornmentInfo info, ref PaintInfo pi) {
            // Fill color order: info.clrBack, then clrExternal when info has no host, otherwise
            // the host ambient's Plot element color.
            Color theColor = info.clrBack;
            if (theColor.IsEmpty)
                theColor = (info.host == null) ? info.clrExternal : ((IAmbientDisplay)info.host.FrameAmbient).GetElementColor(ElementColor.Plot);
            Rectangle r;
            Point pOffset;
            Size sz;
            Rectangle rSource;
            Point ptStart;
            ImageMode mode;
            int y;
            int x;
            // Without an image only the fill is painted.
            if (image == null) {
                this.Draw(gx, rect, theColor);
                return AdornmentFlags.SelectContent;
            }

            // r is the layout area used as the drawing target; rect limits where painting may
            // land.
            r = rArea.IsEmpty ? rect : rArea;
            pOffset = info.ptOffset;
            // Outside bitmap conversion the layout area is shifted back by info.ptOffset; when
            // converting but not printing the paint rectangle is used as it is; converting while
            // printing leaves r unshifted.
            if ((pi.paintBar & PaintBar.ConvertingToBitmap) == 0)
                r.Offset(-pOffset.X, -pOffset.Y);
            else if ((pi.paintBar & PaintBar.Printing) == 0)
                r = rect;

            sz = image.Size;
            rSource = Rectangle.Empty;
            mode = this.mode;
            // A metafile asked for Watermark is drawn stretched instead.
            if ((mode == ImageMode.Watermark) && (image is Metafile))
                mode = ImageMode.Stretch;

            switch (mode) {
                case ImageMode.Stretch:
                    // The fill runs only for formats with an alpha flag, so transparent pixels
                    // show the fill color.
                    if ((this.pixelFormat & (PixelFormat.Alpha | PixelFormat.PAlpha)) != 0)
                        this.Draw(gx, rect, theColor);
                    // Clipping to rect keeps the image, stretched over the possibly larger layout
                    // area r, inside the paint rectangle; the clip is cleared afterwards.
                    Region region = new Region(rect);
                    gx.Clip = region;
                    gx.DrawImage(image, (RectangleF)r);
                    region.Dispose();
                    gx.Clip = null;
                    break;
                case ImageMode.Clipped:
                    this.Draw(gx, rect, theColor);
                    // The image is drawn at rect's corner, reading from pOffset onward, trimmed to
                    // rect.
                    rSource = this.RecalcLayout(sz, pOffset, rect, rect.X, rect.Y);
                    if (((pi.paintBar & PaintBar.Printing) != 0) && ((pi.paintBar & PaintBar.ConvertingToBitmap) == 0))
                        rSource.Location = rect.Location;
                    gx.DrawImage(image, rect.X, rect.Y, rSource);
                    break;
                case ImageMode.Tile:
                    if ((this.pixelFormat & (PixelFormat.Alpha | PixelFormat.PAlpha)) != 0)
                        this.Draw(gx, rect, theColor);
                    // Tiles are phased to the absolute start point so adjacent paints line up.
                    // Example: 64x64 image, start (100,70): the first source column is 100 % 64 =
                    // 36, so the first tile is 28 wide, followed by full 64-wide tiles and a last
                    // one trimmed at rect.Right; rows start at 70 % 64 = 6.
                    ptStart = rect.Location;
                    if ((pi.paintBar & PaintBar.ConvertingToBitmap) == 0)
                        ptStart.Offset(pOffset);
                    rSource.Y = ptStart.Y % sz.Height;
                    for (y = rect.Top; y < rect.Bottom; y += rSource.Height) {
                        rSource.X = ptStart.X % sz.Width;
                        rSource.Height = sz.Height - rSource.Y;
                        if (y + rSource.Height > rect.Bottom)
                            rSource.Height = rect.Bottom - y;
                        for (x = rect.Left; x < rect.Right; x += rSource.Width) {
                            rSource.Width = sz.Width - rSource.X;
                            if (x + rSource.Width > rect.Right)
                                rSource.Width = rect.Right - x;
                            gx.DrawImage(image, x, y, rSource);
                            // Only the first tile of a row starts inside the image; the rest start
                            // at its left edge.
                            rSource.X = 0;
                        }
                        // Likewise only the first row starts part way down the image.
                        rSource.Y = 0;
                    }
                    break;
                case ImageMode.Center:
                case ImageMode.Watermark:
                    this.Draw(gx, rect, theColor);
                    // Centering is done within the layout area r, not rect. Example: r
                    // (0,0,200,100) and an 80x60 image give x=60, y=20.
                    x = r.X + (r.Width - sz.Width) / 2;
                    y = r.Y + (r.Height - sz.Height) / 2;
                    rSource = new Rectangle(0, 0, sz.Width, sz.Height);
                    if (x + rSource.Width > rect.Right)
                        rSource.Width = rect.Right - x;
                    if (y + rSource.Height > rect.Bottom)
                        rSource.Height = rect.Bottom - y;
                    // A part hanging off the left or top is cut from the source. Example: x=-10
                    // with rect.X=0 skips 10 source columns, narrows the width by 10 and draws at
                    // x=0.
                    if (x < rect.X) {
                        rSource.Width -= rect.X - x;
                        rSource.X = rect.X - x;
                        x = rect.X;
                    }
                    if (y < rect.Y) {
                        rSource.Height -= rect.Y - y;
                        rSource.Y = rect.Y - y;
                        y = rect.Y;
                    }
                    if (mode == ImageMode.Center)
                        gx.DrawImage(image, x, y, rSource);
                    else {
                        this.Draw(gx, rect, theColor);
                        ImageAttributes attr = new ImageAttributes();
                        ColorMatrix colorMatrix = new ColorMatrix();
                        // With an otherwise identity matrix, Matrix33 scales alpha, so the image
                        // is drawn at 40% opacity over the fill.
                        colorMatrix.Matrix33 = 0.4f;
                        attr.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                        gx.DrawImage(image, new Rectangle(x, y, rSource.Width, rSource.Height),
                            rSource.X, rSource.Y, rSource.Width, rSource.Height, GraphicsUnit.Pixel, attr);
                    }
                    break;
            }
            // Every mode, and the no-image case, report SelectContent.
            return AdornmentFlags.SelectContent;
		}

		void IAdornment.RecalcLayout(AdornmentItem ai, ref Rectangle rOuter, ref Rectangle rInner, int spacing) {
			// Only the inner rectangle is kept; outer rectangle and spacing are ignored.
			rArea = rInner;
		}

		/// <summary>
		/// Adds no extra offset for sub-adornments on any edge.
		/// </summary>
		void IAdornment.GetInternalOffset(IAdornment subAdornment, DockArea edge, out int xExtra, out int yExtra) {
			xExtra = yExtra = 0;
		}

		#endregion internal functions

		#region interface IAdornment

		AdornmentFlags IAdornment.Flags {
			get{return AdornmentFlags.None;}
		}

		#endregion interface IAdornment

		#region interface IAdornmentHost

		IAdornmentHost IAdornment.Host {
			get{return host;}
			set{host = value;}
		}

		Color IAdornment.Color {
			// Reports Transparent and ignores assignments.
			get{return Color.Transparent;}
			set{;}
		}

		#endregion interface IAdornmentHost

		#region public properties
		/// <summary>
		/// The name of the assembly.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string AssemblyName {
			set{;}
			// Name of the assembly that declares the runtime type; assignments are ignored, and
			// ShouldSerializeAssemblyName keeps it out of designer code.
			get{return this.GetType().Assembly.GetName().Name;}
		}

		/// <summary>
		/// The image background mode.
		/// </summary>
		[EldevexDescription("ImageBackground.Mode")]
		[NotifyParentProperty(true)]
		[DefaultValue(ImageMode.Stretch)]
		public ImageMode Mode {
			set {
				mode = value;
				if (host != null)
					host.OnAdornmentDirty(false, false);
			}
			get{return mode;}
		}

		/// <summary>
		/// The image.
		/// </summary>
		[EldevexDescription("ImageBackground.Image")]
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		public Image Image {
			set {
				this.image = value;
				// Keeps the cached pixel format in step with the image, null giving Undefined.
				this.pixelFormat = (image == null) ? PixelFormat.Undefined : image.PixelFormat;
				if (host != null)
					host.OnAdornmentDirty(false, false);
			}
			get{return image;}
		}

		/// <summary>
		/// The background color of the adornment.
		/// </summary>
		[EldevexDescription("ImageBackground.BackColor")]
		[NotifyParentProperty(true)]
		public Color BackColor {
			set {
				backColor = value;
				if (host != null)
					host.OnAdornmentDirty(false, false);
			}
			get {return backColor;}
		}

		/// <summary>
		/// Draws image backdground.
		/// </summary>
		/// <param name="g">Graphics object.</param>
		/// <param name="r">Background rectangle.</param>
		/// <param name="clrExternal">External color.</param>
        public void Draw(Graphics g, Rectangle r, Color clrExternal) {
            // Only clrExternal is filled in, so with no BackColor and an empty clrBack that color
            // becomes the fill when info carries no host.
            GraphicsEx igx = new GraphicsEx(g);
            AdornmentInfo adornmentInfo = new AdornmentInfo();
            adornmentInfo.clrExternal = clrExternal;

            PaintInfo pi = new PaintInfo();
            pi.adornment = this;
            pi.gx = igx;

            ((IAdornment)this).Draw(AdornmentItem.EntireBackground, igx, ref r, ref adornmentInfo, ref pi);
            // Detaches the caller's Graphics from the wrapper once drawing is done.
            igx.Graphics = null;
		}

		/// <summary>
		/// Method which defines whether the BackColor property should be saved in the design code.
		/// </summary>
		/// <returns>True if the background color is set.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBackColor() {
			// The designer writes BackColor only when one has been set.
			return (backColor.IsEmpty == false);
		}

		/// <summary>
		/// Resets the BackColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackColor() {
			// Goes through the setter so the host is told of the change.
			this.BackColor = Color.Empty;
		}

        /// <summary>
        /// Method which defines saving of the AssemblyName property in the design code.
        /// </summary>
        /// <returns>Always returns false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAssemblyName() {
            return false;
        }
		#endregion public properties
	}
}
