/*
 * Draws a frame made of bitmap pieces, loaded from embedded resources or from a .resources file,
 * and adjusts layout rectangles to match that frame. A static table has one preset per
 * ImageBorderType value and can keep each loaded skin. ApplyType picks or loads a preset's skin
 * and takes a new painter from it, keeping the previous painter's colour and ambient. Hosts call
 * RecalcLayout to shrink rectangles and Draw to paint. Draw sends each AdornmentItem to the whole
 * frame, a docked bar or the inner rectangle, and holds the preset's mutex while it paints.
 * DrawBorder fills the margins and background, then DrawFrame paints the top row, the two sides
 * and the bottom row through DrawRow and DrawSide.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms;
using DravoTec.WinForms.Adornments;

namespace DravoTec.WinForms.Adornments
{
	using Color = System.Drawing.Color;

	/// <summary>
	/// painter and skin are always replaced together, by ApplyType or by the file constructor.
	/// shared tells Dispose whether the skin belongs to this instance or to the preset table.
	/// </summary>
	[TypeConverter(typeof(ImageBorderConverter))]
	public sealed class ImageBorder : MarshalByRefObject, IAdornment, IPersistable, IBorderAdornment
	{
		/// <summary>
		/// Passed as the bitmap resource name when a skin is loaded from a .resources file.
		/// </summary>
		internal const string BorderFileName = "border01.bmp";
		internal const string MaskFileName = "mask01.bmp";
		internal const string MaskExternalFileName = "maskExt01.bmp";

		/// <summary>
		/// Bit tested in pi.paintBar; when it is set, DrawRow and DrawSide paint into a temporary
		/// bitmap and then draw that bitmap onto the real target.
		/// </summary>
		private const int PaintBarBuffered = 256;

		/// <summary>
		/// Comes from skin.Measure() and holds defaultColor and ambient, which ApplyType carries
		/// over to the next painter.
		/// </summary>
		private BorderPainterBase painter;
		private Adornment skin;
		/// <summary>
		/// True when the skin came from the preset table, so Dispose must leave it for other
		/// instances.
		/// </summary>
		private bool shared;
		private ImageBorderType borderType;
		private IAdornmentHost host;
		/// <summary>
		/// Index into presets, or -1 for a skin loaded from a file; at -1 Draw takes no mutex.
		/// </summary>
		private int presetIndex;
		/// <summary>
		/// Indexed by the integer value of ImageBorderType.
		/// </summary>
		private static BorderPreset[] presets;
		/// <summary>
		/// When true, skins loaded by ApplyType are stored in the preset table and Draw locks the
		/// preset's mutex.
		/// </summary>
		private static bool cachePresets;

		// ctor
		static ImageBorder()
		{			
			cachePresets = true;
			// The table gets one slot per declared enum value, and the loop gives each slot the
			// type with its own index. The assignments below then point chosen slots at the Arch,
			// Solid or Rounded resource sets. ApplyType opens resources by entry.Type but names
			// the bitmap after the requested type, so, for example, slot 4 reads the Arch set
			// under its own name.
			int values = System.Enum.GetValues(typeof(ImageBorderType)).Length;
			presets = new BorderPreset[values];
			for (int t = 0; t < values; t++)
				presets[t].Type = (ImageBorderType)t;
			// arch
			presets[3].Type =
			presets[4].Type =
			presets[5].Type =
				ImageBorderType.Arch;
			// solid
			presets[7].Type =
			presets[8].Type =
			presets[9].Type =
			presets[10].Type =
			presets[11].Type =
			presets[12].Type =
			presets[13].Type =
				ImageBorderType.Solid;
			// rounded
			presets[17].Type =
			presets[18].Type =
			presets[19].Type =
				ImageBorderType.Rounded;
		}
		/// <summary>
		/// RoundedShadow matches the DefaultValue on Type and the default passed in Serialize.
		/// </summary>
		public ImageBorder() : this(ImageBorderType.RoundedShadow)
		{
		}
		public override string ToString()
		{
			return "Image Skin";
		}
		void IPersistable.Serialize(bool bIn, IPersistBase pb)
		{
			// The same Serialize calls read or write, depending on the persist object. Color is
			// written straight into the current painter's defaultColor. When bIn is false the type
			// is applied again, and ApplyType copies that colour onto the rebuilt painter.
			this.borderType = (ImageBorderType)pb.Serialize("Type", this.borderType, ImageBorderType.RoundedShadow);
			pb.Serialize("Color", ref painter.defaultColor);
			if (!bIn)
			{
				this.ApplyType(this.borderType, true);
			}
		}
		public ImageBorder(ImageBorderType type) : this(type, System.Drawing.Color.Empty)
		{
		}
		public ImageBorder(ImageBorderType type, Color color)
		{
			// bRelease is false because no painter exists yet; an empty colour keeps the preset's
			// own colour.
			this.ApplyType(type, false);
			if (!color.IsEmpty)
				painter.BaseColor = color;
		}
		public ImageBorder(string fileName)
		{
			// -1 makes Draw skip the preset mutex, and shared false makes Dispose dispose this
			// skin.
			this.presetIndex = -1;
			Adornment loaded = null;
			// The extension is compared in lower case, so ".RESOURCES" also matches. Any other
			// extension leaves loaded null, and the constructor throws.
			string extension = Path.GetExtension(fileName).ToLower(System.Globalization.CultureInfo.CurrentCulture);
			this.shared = false;
			if (extension == ".resources")
			{
				ResourceStream resources = new ResourceStream(null, fileName);
				// The text file name is the base file name plus ".txt", for example
				// "blue.resources" gives "blue.txt".
				loaded = new StockBorderPainter(resources, null, resources, BorderFileName, Path.GetFileNameWithoutExtension(fileName) + ".txt", null);
				resources.Dispose();
			}
			if (loaded == null)
				throw new System.Exception();
			painter = loaded.Measure();
			this.skin = loaded;
		}

		// IDispose
		void IDisposable.Dispose()
		{
			// The painter's resources are always released; the skin is disposed only when this
			// instance owns it.
			painter.ReleaseResources();
			if (!this.shared)
				this.skin.Dispose();
		}

		/// <summary>
		/// Must run before any drawing, because every other method reads painter and skin. It keeps
		/// the colour and ambient, optionally disposes the current resources, and loads the preset
		/// from embedded resources if it has no stored skin. Then it takes a painter from the skin
		/// and sets shared.
		/// </summary>
		private void ApplyType(ImageBorderType type, bool bRelease)
		{
			int iType = (int)type;
			// keep the colour and ambient of the existing painter
			Color clr = Color.Empty;
			IFrameAmbient ambient = null;
			if (painter != null)
			{
				clr = painter.defaultColor;
				ambient = painter.ambient;
			}
			// Constructors pass false, since painter is still null there.
			if (bRelease)
				((IDisposable)this).Dispose();
			this.borderType = type;
			this.presetIndex = iType;
			BorderPreset entry = presets[iType];
			Adornment loaded;
			// not loaded yet, get it from the resources
			if (entry.Skin == null)
			{
				string resFile = type.ToString();
				Reader reader = new ResourceStream("Res.", entry.Type.ToString());
				Reader baseReader = reader;
				string name;
				// If border.txt names a section, reader switches to that section, while baseReader
				// stays open for the base resources. Both are disposed afterwards, the section
				// reader only when it is a separate object.
				Adornment.ReadFlags(reader, "border.txt", out name);
				if (!string.IsNullOrEmpty(name))
					reader = BorderHelper.OpenSection(reader, name);
				loaded = new StockBorderPainter(reader, null, baseReader, resFile, null, null);
				// With caching on, the preset entry keeps the loaded skin, and later ApplyType
				// calls for this index take the else branch instead of reading resources again.
				if (cachePresets)
					presets[iType].Store(loaded);
				baseReader.Dispose();
				if (reader != baseReader)
					reader.Dispose();
			}
			else
			{
				loaded = entry.Skin;
			}
			// Measure is called whether the skin is new or cached, so each instance gets its
			// painter from the same skin object.
			painter = loaded.Measure();
			this.skin = loaded;
			this.shared = true;
			if (!clr.IsEmpty)
			{
				painter.defaultColor = clr;
			}
			// The ambient is copied even when it is null, so a host set earlier keeps its
			// FrameAmbient.
			painter.ambient = ambient;
			// Sends the mask colour for the new skin to the host, if one is attached.
			this.UpdateElementInfo();
		}

		/// <summary>
		/// Paints one row: the left corner at r.Left, the middle edge stretched between the
		/// corners, then the right corner. For a bottom row (left has BottomSide), each piece is
		/// bottom-aligned to pr.Anchor but never placed above pr.TopHeight. For example, r.Width
		/// 200 with corners 10 and 12 wide gives a middle 178 wide.
		/// </summary>
		private void DrawRow(ref PaintInfo pi, ref System.Drawing.Rectangle r, ref PaintState pr, AdornmentPlacement left, AdornmentPlacement middle, AdornmentPlacement right, out int iLeftHeight, out int iRightHeight)
		{
			Size sizeL = painter.GetSize(left);
			Size sizeM = painter.GetSize(middle);
			Size sizeR = painter.GetSize(right);
			bool bBottom = (left & AdornmentPlacement.BottomSide) != 0;
			int iWidth = sizeL.Width;
			int iHeight = sizeL.Height;
			int iAnchor = pr.Anchor;
			Rectangle rc = new Rectangle(r.Left, iAnchor, iWidth, iHeight);
			int iLimit = pr.TopHeight;
			Bitmap bmp = null;
			IGraphicsEx gxTarget = null;
			Point pt = rc.Location;
			// paint the row into a bitmap first
			if (((int)pi.paintBar & PaintBarBuffered) != 0)
			{
				// The bitmap is as tall as the tallest piece and painting starts at its origin.
				// The anchor becomes the bitmap height and the limit 0, so bottom alignment works
				// in bitmap coordinates.
				iHeight = System.Math.Max(System.Math.Max(sizeL.Height, sizeM.Height), sizeR.Height);
				bmp = new Bitmap(r.Width, iHeight);
				gxTarget = pi.gx;
				Graphics g = Graphics.FromImage(bmp);
				pi.gx = new GraphicsEx(g);
				rc.X = 0;
				rc.Y = 0;
				iAnchor = iHeight;
				iLimit = 0;
			}
			// left corner
			if (bBottom)
				rc.Y = System.Math.Max(iAnchor - sizeL.Height, iLimit);
			painter.Draw(pi.gx, left, ref rc);
			// middle
			rc.Offset(iWidth, 0);
			rc.Width = r.Width - iWidth - sizeR.Width;
			rc.Height = sizeM.Height;
			if (bBottom)
				rc.Y = System.Math.Max(iAnchor - sizeM.Height, iLimit);
			// DrawEdge gets the skin's outer edge, OuterBounds.Height for a bottom row and
			// OuterBounds.Top for a top row, and true here where DrawSide passes false.
			painter.DrawEdge(pi.gx, middle, ref rc, bBottom ? this.skin.OuterBounds.Height : this.skin.OuterBounds.Top, true);
			// right corner
			rc.X = rc.Right;
			rc.Size = sizeR;
			if (bBottom)
				rc.Y = System.Math.Max(iAnchor - sizeR.Height, iLimit);
			painter.Draw(pi.gx, right, ref rc);
			// When buffered, iLeftHeight is the tallest piece rather than the left corner's
			// height.
			iLeftHeight = iHeight;
			iRightHeight = sizeR.Height;
			// With FillBackground, the widest corners seen are recorded in the caller's pr.
			if ((pr.Options & PaintOptions.FillBackground) != 0)
			{
				pr.LeftWidth = System.Math.Max(pr.LeftWidth, iWidth);
				pr.RightWidth = System.Math.Max(pr.RightWidth, sizeR.Width);
			}
			// pt came from rc before buffering, at pr.Anchor. For a bottom row, moving it up by
			// the bitmap height puts the bitmap's bottom on the anchor. The original graphics is
			// put back before the bitmap is disposed.
			if (gxTarget != null)
			{
				if (bBottom)
					pt.Y -= iHeight;
				gxTarget.DrawImage(bmp, pt.X, pt.Y);
				((IDisposable)pi.gx).Dispose();
				pi.gx = gxTarget;
				bmp.Dispose();
			}
		}

		/// <summary>
		/// Paints a vertical edge strip at r.X from r.Y, r.Height high, only when the height is
		/// positive. It still returns the piece height when nothing is drawn.
		/// </summary>
		private int DrawSide(ref PaintInfo pi, ref System.Drawing.Rectangle r, int iTop, AdornmentPlacement part, ref PaintState pr)
		{
			Size size = painter.GetSize(part);
			if (r.Height > 0)
			{
				int iEdge;
				// OuterLeft takes OuterBounds.Left as its edge; every other part takes
				// OuterBounds.Width.
				if (part != AdornmentPlacement.OuterLeft)
					iEdge = this.skin.OuterBounds.Width;
				else
					iEdge = this.skin.OuterBounds.Left;
				// Callers pass r.Right for the right side, so the strip is placed to its left;
				// with r.X 300 and a piece 8 wide the strip covers 292 to 300.
				if ((part & AdornmentPlacement.RightSide) != 0)
					r.X -= size.Width;
				r.Width = size.Width;
				Bitmap bmp = null;
				IGraphicsEx gxTarget = null;
				Point pt = r.Location;
				// paint the side into a bitmap first
				if (((int)pi.paintBar & PaintBarBuffered) != 0)
				{
					// Buffered painting uses a bitmap just the size of the strip and draws at its
					// origin, then copies it back to the saved location pt.
					bmp = new Bitmap(size.Width, r.Height);
					gxTarget = pi.gx;
					Graphics g = Graphics.FromImage(bmp);
					pi.gx = new GraphicsEx(g);
					r.X = 0;
					r.Y = 0;
				}
				painter.DrawEdge(pi.gx, part, ref r, iEdge, false);
				if (gxTarget != null)
				{
					gxTarget.DrawImage(bmp, pt.X, pt.Y);
					((IDisposable)pi.gx).Dispose();
					pi.gx = gxTarget;
					bmp.Dispose();
				}
			}
			return size.Height;
		}

		// IAdornment properties
		IAdornmentHost IAdornment.Host
		{
			get
			{
				return host;
			}
			set
			{
				// value must not be null, since FrameAmbient is read from it. The ambient goes
				// into the painter and the mask colour is sent to the new host.
				this.host = value;
				painter.ambient = value.FrameAmbient;
				this.UpdateElementInfo();
			}
		}

		// AssemblyName
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string AssemblyName
		{
			// The setter ignores its value. The getter returns this type's assembly name, and
			// ShouldSerializeAssemblyName keeps it out of serialization.
			set
			{
			}
			get
			{
				return this.GetType().Assembly.GetName().Name;
			}
		}

		// IBorderAdornment implementation
		[EldevexDescriptionAttribute("ImageBorder.Color")]
		[NotifyParentProperty(true)]
		public Color Color
		{
			get
			{
				return painter.BaseColor;
			}
			set
			{
				// A colour change marks the host dirty with (false, false); a Type change passes
				// (true, true).
				painter.BaseColor = value;
				if (host != null)
				{
					host.OnAdornmentDirty(false, false);
				}
			}
		}
		[EldevexDescriptionAttribute("ImageBorder.Type")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(ImageBorderType.RoundedShadow)]
		public ImageBorderType Type
		{
			get
			{
				return this.borderType;
			}
			set
			{
				// Setting the same type does nothing. Otherwise the current resources are released
				// and the preset is applied again.
				if (this.borderType == value)
					return;
				this.ApplyType(value, true);
				if (host != null)
				{
					host.OnAdornmentDirty(true, true);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IBorderPainter GetPainter(System.Drawing.Color colorExternal)
		{
			// Updates the painter's colours for this skin and the external colour, then returns
			// this instance's own painter.
			painter.UpdateColor(this.skin, colorExternal);
			return painter;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeColor()
		{
			// The colour is serialized only when a default colour is set; ResetColor clears it
			// back to Empty through the Color setter.
			return !painter.defaultColor.IsEmpty;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAssemblyName()
		{
			return false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColor()
		{
			this.Color = Color.Empty;
		}
		public void Draw(Graphics g, Rectangle r, Color clrExternal)
		{
			// Draws the whole frame with bNoBack set, so no background fill is done. Afterwards
			// the caller's Graphics is detached from the wrapper.
			GraphicsEx gx = new GraphicsEx(g);
			AdornmentInfo ai = default(AdornmentInfo);
			ai.bNoBack = true;
			ai.clrExternal = clrExternal;
			PaintInfo pi = default(PaintInfo);
			pi.adornment = this;
			pi.gx = gx;
			pi.adornmentInfo = ai;
			((IAdornment)this).Draw(AdornmentItem.Single, gx, ref r, ref ai, ref pi);
			gx.Graphics = null;
		}
		AdornmentFlags IAdornment.Draw(AdornmentItem item, IGraphicsEx gx, ref System.Drawing.Rectangle r, ref AdornmentInfo ai, ref PaintInfo pi)
		{
			// Smoothing is off while the pieces are painted and set back before returning.
			SmoothFlags smooth = gx.Smooth;
			gx.Smooth = 0;
			System.Threading.Mutex mutex = null;
			// Only preset-based instances lock, and only when the preset has a mutex. WaitOne
			// blocks until it is free, and the finally block releases it even if painting throws.
			if (cachePresets)
			{
				// shared presets are painted one at a time
				if (this.presetIndex != -1)
				{
					mutex = presets[this.presetIndex].Mutex;
					if (mutex != null)
					{
						mutex.WaitOne();
					}
				}
			}
			try
			{
				// Single paints the whole border. Top paints a docked bar whose DockArea comes
				// from ai.nParam. After paints the inner rectangle only when the skin has
				// InternalRect.
				switch (item)
				{
					case AdornmentItem.Single:
						this.DrawBorder(ref ai, ref pi, ref r, true);
						break;
					case AdornmentItem.Top:
						this.DrawDocked(ref pi, ref r, (DockArea)ai.nParam, ref ai);
						break;
					case AdornmentItem.After:
						if ((this.skin.Flags & PainterFlags.InternalRect) != 0)
							this.DrawInner(ref pi, ref r, ref ai);
						break;
				}
			}
			finally
			{
				if (mutex != null)
					mutex.ReleaseMutex();
			}
			gx.Smooth = smooth;
			return AdornmentFlags.Handled;
		}

		void IAdornment.RecalcLayout(AdornmentItem item, ref System.Drawing.Rectangle rClient, ref System.Drawing.Rectangle rInside, int currentAxis)
		{
			switch (item)
			{
				case AdornmentItem.Single:
					// Pieces are measured against the host before the rectangles are computed.
					if (host != null && this.skin.Pieces != null)
					{
						BoundedAdornment[] pieces = this.skin.Pieces;
						for (int t = 0; t < pieces.Length; t++)
							pieces[t].Measure(host);
					}
					// Without MaskExternal, rInside is rClient inset by TitleBounds, and rClient
					// is inset further only when currentAxis is 0. With MaskExternal, rInside is
					// left as it is, and rClient is inset only when currentAxis is nonzero.
					if ((this.skin.Flags & PainterFlags.MaskExternal) == 0)
					{
						rInside = painter.Inset(ref rClient, ref this.skin.TitleBounds);
						if (currentAxis == 0)
							painter.TryInset(ref rClient, true, this.skin);
					}
					else if (currentAxis != 0)
						painter.TryInset(ref rClient, true, this.skin);
					return;
				case AdornmentItem.Top:
					// For Top, currentAxis carries the dock area.
					this.RecalcLayout(ref rClient, ref rInside, (DockArea)currentAxis);
					return;
				case AdornmentItem.After:
					if ((this.skin.Flags & PainterFlags.InternalRect) != 0)
						this.RecalcInner(ref rClient);
					return;
			}
		}

		void IAdornment.GetInternalOffset(IAdornment parent, DockArea dock, out int iOffset, out int iSize)
		{
			// Side docks report the vertical ContentBounds values (Top, Height); other docks
			// report the horizontal ones (Left, Width).
			if (BorderHelper.IsSideDock(dock))
			{
				iOffset = this.skin.ContentBounds.Top;
				iSize = skin.ContentBounds.Height;
			}
			else
			{
				iOffset = skin.ContentBounds.Left;
				iSize = skin.ContentBounds.Width;
			}
		}
		AdornmentFlags IAdornment.Flags
		{
			get
			{
				// Border is always set. DesignerInvisible follows AdvancedDib, WallOpaque is added
				// unless MaskExternal is set, and BottomOpaque follows InternalLine.
				AdornmentFlags flags = AdornmentFlags.Border;
				if ((this.skin.Flags & PainterFlags.AdvancedDib) != 0)
					flags |= AdornmentFlags.DesignerInvisible;
				if ((this.skin.Flags & PainterFlags.MaskExternal) == 0)
					flags |= AdornmentFlags.WallOpaque;
				if ((this.skin.Flags & PainterFlags.InternalLine) != 0)
					flags |= AdornmentFlags.BottomOpaque;
				return flags;
			}
		}

		// Wrapper for ColorElement
		private void UpdateElementInfo()
		{
			// The mask colour is the skin's NamedColor only when both InternalRect and
			// InternalRectExtra are set, otherwise a default ElementColor. Without a host nothing
			// is sent, so the Host setter sends it again.
			ElementColor ec = default(ElementColor);
			{
				if ((this.skin.Flags & (PainterFlags.InternalRect | PainterFlags.InternalRectExtra)) == (PainterFlags.InternalRect | PainterFlags.InternalRectExtra))
					ec = this.skin.NamedColor;
			}
			if (host != null)
				host.SetElementInfo(AdornmentElement.Mask, ec);
		}

		/// <summary>
		/// Order matters: the top row sets pr.TopHeight, which the bottom row then uses as its
		/// upper limit.
		/// </summary>
		private void DrawFrame(ref PaintInfo pi, ref System.Drawing.Rectangle r, ref PaintState pr)
		{
			Rectangle rOld = new Rectangle();
			painter.FitToInterior(ref r, this.skin);
			int iTop;
			int iBottom;
			// r is first fitted to the skin's interior, so all rows and sides are placed in the
			// fitted rectangle.
			this.DrawRow(ref pi, ref r, ref pr, pr.TopLeft, pr.Top, pr.TopRight, out iTop, out iBottom);
			pr.TopHeight = System.Math.Max(iTop, iBottom);
			// left
			rOld.X = r.Left;
			rOld.Y = r.Top + iTop;
			// The side starts below the top-left corner and stops above the bottom-left corner.
			// For r.Height 100, top-left 20 high and bottom-left 15 high, the strip is 65 high and
			// starts at r.Top + 20.
			rOld.Height = r.Height - (iTop + painter.GetSize(pr.BottomLeft).Height);
			int iHL = this.DrawSide(ref pi, ref rOld, iTop, pr.Left, ref pr);
			// right
			rOld.X = r.Right;
			rOld.Y = r.Top + iBottom;
			rOld.Height = r.Height - (iBottom + painter.GetSize(pr.BottomRight).Height);
			this.DrawSide(ref pi, ref rOld, iTop, pr.Right, ref pr);
			iTop += iHL;
			pr.Position = iTop;
			// The bottom row is anchored to the frame's bottom edge.
			pr.Anchor = r.Bottom;
			this.DrawRow(ref pi, ref r, ref pr, pr.BottomLeft, pr.Bottom, pr.BottomRight, out iTop, out iBottom);
			pr.BottomHeight = System.Math.Max(iTop, iBottom);
		}
		private void DrawBorder(ref AdornmentInfo ai, ref PaintInfo pi, ref System.Drawing.Rectangle r, bool bDraw)
		{
			Rectangle rOld = default(Rectangle);

			Rectangle rIn = r;
			IGraphicsEx gx = pi.gx;
			// back
			if ((this.skin.Flags & PainterFlags.GradientList) != 0)
			{
				// Fills the segment rectangles with a gradient across the unfitted rectangle. It
				// starts from the default colour, or the ambient's named colour if none is set,
				// and ends at the gradient colour. Nothing is filled when LayoutSegments returns
				// null, and the ambient must implement IAmbientDisplay.
				Rectangle[] rl = painter.LayoutSegments(this.skin.Gradients, r);
				if (rl != null)
				{
					Color clrS = painter.defaultColor.IsEmpty ? ((IAmbientDisplay)painter.ambient).GetElementColor(this.skin.NamedColor) : painter.defaultColor;
					Color clrE = ((IAmbientDisplay)painter.ambient).GetElementColor(this.skin.GradientColor);
					using (LinearGradientBrush br = new LinearGradientBrush(rIn, clrS, clrE, this.skin.GradientMode))
					{
						pi.gx.FillRectangles(br, rl);
					}
				}
			}
			// background colour
			painter.UpdateColor(this.skin, ai.clrExternal);
			painter.FitToInterior(ref r, skin);
			// w and h are how much FitToInterior narrowed and shortened r. They are added to the
			// bottom and right margin bands; for example, a width of 200 fitted to 190 gives w 10.
			int w = rIn.Width - r.Width;
			int h = rIn.Height - r.Height;
			// Margin bands are skipped when the external colour is Transparent. Margin.Top and
			// Margin.Left are the top and left band thicknesses, and Margin.Height and
			// Margin.Width the bottom and right ones.
			if (ai.clrExternal != Color.Transparent)
			{
				Brush br = new System.Drawing.SolidBrush(ai.clrExternal);
				Rectangle rb = this.skin.Margin;
				// TOP SIDE
				if (rb.Top != 0)
				{
					rOld = new Rectangle(rIn.Left, rIn.Top, rIn.Width, rb.Top);
					gx.FillRectangle(br, rOld);
				}
				// LEFT SIDE
				if (rb.Left != 0)
				{
					rOld = new Rectangle(rIn.Left, rIn.Top, rb.Left, rIn.Height);
					gx.FillRectangle(br, rOld);
				}
				// BOTTOM SIDE
				if (rb.Height != 0)
				{
					rOld = new Rectangle(rIn.Left, rIn.Bottom - rb.Height - h, rIn.Width, rb.Height + h);
					gx.FillRectangle(br, rOld);
				}
				// RIGHT SIDE
				if (rb.Width != 0)
				{
					rOld = new Rectangle(rIn.Right - rb.Width - w, rIn.Top, rb.Width + w, rIn.Height);
					gx.FillRectangle(br, rOld);
				}
				br.Dispose();
				if ((this.skin.Flags & PainterFlags.ExternalCorners) != 0)
				{
					// External corners are painted over the bands, on the unfitted rectangle.
					painter.Paint(ref pi, ref rIn);
				}
			}
			// back colour
			rOld = painter.Inset(ref r, ref this.skin.TitleBounds);
			if (!ai.bNoBack)
			{
				if (ai.adornmentBack == pi.adornmentBack)
					BorderHelper.FillBack(ref pi, ref rOld, pi.adornmentBack, ai.clrBack);
				else
				{
					// With different back adornments, the ai back is filled unless alpha is 255
					// and the pi back unless alpha is 0. So alpha 255 fills only the pi back,
					// alpha 0 only the ai back, and values in between fill both.
					if (ai.clrBack.A != 255)
						BorderHelper.FillBack(ref pi, ref rOld, ai.adornmentBack, ai.clrBack);
					if (ai.clrBack.A != 0)
						BorderHelper.FillBack(ref pi, ref rOld, pi.adornmentBack, ai.clrBack);
				}
			}
			// Saved for DrawDocked, which cuts docked bars out of this rectangle.
			ai.rBack = rOld;
			{
				PaintState prNew = default(PaintState);
				// The outer placements make DrawFrame paint the frame's outer pieces.
				prNew.Options = PaintOptions.None;
				prNew.Position = 0;
				prNew.Anchor = r.Top;
				prNew.BackColor = ai.clrBack;
				prNew.ExternalColor = ai.clrExternal;
				prNew.TopLeft = AdornmentPlacement.OuterTopLeft;
				prNew.Top = AdornmentPlacement.OuterTop;
				prNew.TopRight = AdornmentPlacement.OuterTopRight;
				prNew.BottomLeft = AdornmentPlacement.OuterBottomLeft;
				prNew.Bottom = AdornmentPlacement.OuterBottom;
				prNew.BottomRight = AdornmentPlacement.OuterBottomRight;
				prNew.Left = AdornmentPlacement.OuterLeft;
				prNew.Right = AdornmentPlacement.OuterRight;
				this.DrawFrame(ref pi, ref r, ref prNew);
			}
			// Pieces are painted only when bDraw is true, which DrawDocked's call is not, and a
			// host is given.
			if (bDraw && ai.host != null && this.skin.Pieces != null)
			{
				BoundedAdornment[] pieces = this.skin.Pieces;
				for (int t = 0; t < pieces.Length; t++)
				{
					pieces[t].PaintElement(ai.host, pi.gx, ref r);
				}
			}
			// On return, r is the inset rectangle, because r is passed by reference.
			painter.TryInset(ref r, false, this.skin);
		}
		/// <summary>
		/// Paints a docked bar. With MaskExternal it cuts a strip from r, fills it with the
		/// external colour and draws a border without pieces on the rest. Otherwise it cuts the bar
		/// from ai.rBack, fills it, draws start, middle and end bar pieces, and shrinks r.
		/// </summary>
		private void DrawDocked(ref PaintInfo pi, ref System.Drawing.Rectangle r, DockArea eDock, ref AdornmentInfo ai)
		{
			int iOldSize;
			Rectangle rOld;
			if ((this.skin.Flags & PainterFlags.MaskExternal) != 0)
			{
				int iSize;
				int iPos;
				if (BorderHelper.IsSideDock(eDock))
				{
					// For a Left dock with r.X 0, width 100 and BorderWidth 6, the strip covers 0
					// to 6 and r becomes X 6, width 94. A Right dock takes 94 to 100 from the
					// narrowed r.Right.
					iSize = this.skin.BorderWidth;
					r.Width -= iSize;
					if (eDock == DockArea.Left)
					{
						iPos = r.X;
						r.X += iSize;
					}
					else
						iPos = r.Right;
					rOld = new Rectangle(iPos, r.Y, iSize, r.Height);
				}
				else
				{
					iSize = this.skin.ShadowWidth;
					r.Height -= iSize;
					if (eDock == DockArea.Top)
					{
						iPos = r.Y;
						r.Y += iSize;
					}
					else
						iPos = r.Bottom;
					rOld = new Rectangle(r.X, iPos, r.Width, iSize);
				}
				BorderHelper.FillBack(ref pi, ref rOld, (IAdornment)null, ai.clrExternal);
				this.DrawBorder(ref ai, ref pi, ref r, false);
				return;
			}
			// area taken from the back
			Rectangle rRect = ai.rBack;
			if (BorderHelper.IsSideDock(eDock))
			{
				if (eDock == DockArea.Right)
				{
					if ((this.skin.Flags & PainterFlags.InternalLine) != 0)
					{
						// For a Right dock with InternalLine the cut area reaches r.Right.
						// Otherwise the ShadowBounds and BorderBounds edges are added. rBack.X
						// then moves on by the amount cut.
						rRect.Width = r.Left - rRect.Left + r.Width;
						iOldSize = rRect.Width;
					}
					else
					{
						rRect.Width = rRect.Left - r.Left + r.Width;
						rRect.Width += this.skin.ShadowBounds.Left;
						iOldSize = rRect.Width + this.skin.BorderBounds.Left;
					}
					// rBack also loses width below, so later docked bars and back fills do not
					// reuse this area.
					ai.rBack.X += iOldSize;
				}
				else
				{
					// For other side docks the cut area is anchored to rBack's right edge, less
					// ShadowBounds.Width.
					rRect.Width = rRect.Right - r.Right + r.Width - this.skin.ShadowBounds.Width;
					rRect.X = ai.rBack.Right - rRect.Width;
					iOldSize = rRect.Width + this.skin.BorderBounds.Width;
				}
				ai.rBack.Width -= iOldSize;
			}
			else
			{
				if (eDock == DockArea.Bottom)
				{
					if ((this.skin.Flags & PainterFlags.InternalLine) != 0)
					{
						rRect.Height = r.Top - rRect.Top + r.Height;
						iOldSize = rRect.Height;
					}
					else
					{
						rRect.Height = rRect.Top - r.Top + r.Height;
						rRect.Height += this.skin.ShadowBounds.Top;
						iOldSize = rRect.Height + this.skin.BorderBounds.Top;
					}
					ai.rBack.Y += iOldSize;
				}
				else
				{
					rRect.Height = rRect.Bottom - r.Bottom + r.Height - this.skin.ShadowBounds.Height;
					rRect.Y = ai.rBack.Bottom - rRect.Height;
					iOldSize = rRect.Height + this.skin.BorderBounds.Height;
				}
				ai.rBack.Height -= iOldSize;
			}
			if (!ai.bNoBack)
				BorderHelper.FillBack(ref pi, ref rRect, pi.adornmentBack, ai.clrBack);
			rOld = r;
			if (BorderHelper.IsSideDock(eDock))
			{
				if (!ai.bNoAdornment)
				{
					Size sizeT = painter.GetSize(AdornmentPlacement.VerticalBarStart);
					Size sizeB = painter.GetSize(AdornmentPlacement.VerticalBarEnd);
					if (eDock != DockArea.Right)
						rOld.X += this.skin.ContentBounds.Left;
					else
						rOld.X = rOld.Right - this.skin.BorderWidth;
					// top
					rOld.Y -= this.skin.ContentBounds.Top;
					rOld.Size = sizeT;
					painter.Draw(pi.gx, AdornmentPlacement.VerticalBarStart, ref rOld);
					// middle
					rOld.Y += sizeT.Height;
					// The middle bar fills the space between the end pieces. With r.Height 100,
					// ContentBounds Top 4 and Height 4, and end pieces 10 high each, the middle is
					// 88 high.
					rOld.Height = r.Height + this.skin.ContentBounds.Top + this.skin.ContentBounds.Height - (sizeT.Height + sizeB.Height);
					Size si = painter.GetSize(AdornmentPlacement.VerticalBar);
					rOld.Width = si.Width;
					painter.DrawEdge(pi.gx, AdornmentPlacement.VerticalBar, ref rOld, this.skin.OuterBounds.Left, false);
					// bottom
					rOld.Y = r.Bottom - sizeB.Height + this.skin.ContentBounds.Height;
					rOld.Size = sizeB;
					painter.Draw(pi.gx, AdornmentPlacement.VerticalBarEnd, ref rOld);
				}
				// r loses ContentBounds.Width on side docks and moves right only for Left. Top and
				// bottom docks below use LegendBounds.Height the same way.
				iOldSize = this.skin.ContentBounds.Width;
				if (eDock == DockArea.Left)
					r.X += iOldSize;
				r.Width -= iOldSize;
			}
			else
			{
				if (!ai.bNoAdornment)
				{
					Size sizeT = painter.GetSize(AdornmentPlacement.HorizontalBarStart);
					Size sizeB = painter.GetSize(AdornmentPlacement.HorizontalBarEnd);
					if (eDock != DockArea.Bottom)
						rOld.Y += this.skin.LegendBounds.Top;
					else
						rOld.Y = rOld.Bottom - this.skin.ShadowWidth;
					// left
					rOld.X -= this.skin.LegendBounds.Left;
					rOld.Size = sizeT;
					painter.Draw(pi.gx, AdornmentPlacement.HorizontalBarStart, ref rOld);
					// middle
					rOld.X += sizeT.Width;
					rOld.Width = r.Width + this.skin.LegendBounds.Left + this.skin.LegendBounds.Width - (sizeT.Width + sizeB.Width);
					Size si = painter.GetSize(AdornmentPlacement.HorizontalBar);
					rOld.Height = si.Height;
					painter.DrawEdge(pi.gx, AdornmentPlacement.HorizontalBar, ref rOld, this.skin.OuterBounds.Left, true);
					// right
					rOld.X = r.Right - sizeB.Width + this.skin.LegendBounds.Width;
					rOld.Size = sizeB;
					painter.Draw(pi.gx, AdornmentPlacement.HorizontalBarEnd, ref rOld);
				}
				iOldSize = this.skin.LegendBounds.Height;
				if (eDock == DockArea.Top)
					r.Y += iOldSize;
				r.Height -= iOldSize;
			}
		}
		private void DrawInner(ref PaintInfo pi, ref System.Drawing.Rectangle r, ref AdornmentInfo ai)
		{
			// If the painter has a nested adornment, drawing is handed to it, with the external
			// colour set to the painter's BaseColor for that call and then restored.
			IAdornment ad = painter.adornment;
			if (ad != null)
			{
				Color clrOld = ai.clrExternal;
				ai.clrExternal = painter.BaseColor;
				ad.Draw(AdornmentItem.Single, pi.gx, ref r, ref ai, ref pi);
				ai.clrExternal = clrOld;
				return;
			}
			painter.FitToInterior(ref r, this.skin);
			AdornmentPlacement top;
			AdornmentPlacement left;
			AdornmentPlacement right;
			AdornmentPlacement bottom;
			// InternalRectExtra selects dedicated inner edges; without it the bar pieces serve as
			// the sides.
			if ((this.skin.Flags & PainterFlags.InternalRectExtra) != 0)
			{
				top = AdornmentPlacement.InnerTop;
				left = AdornmentPlacement.InnerLeft;
				right = AdornmentPlacement.InnerRight;
				bottom = AdornmentPlacement.InnerBottom;
			}
			else
			{
				top = AdornmentPlacement.HorizontalBar;
				left = AdornmentPlacement.VerticalBar;
				right = AdornmentPlacement.VerticalBar;
				bottom = AdornmentPlacement.HorizontalBar;
			}
			PaintState pr = default(PaintState);
			pr.Options = PaintOptions.Inner;
			// The background is filled only when it differs from the external colour and is not
			// Transparent. The segments are filled before the frame so the frame paints over them.
			bool bFill = ai.clrBack != ai.clrExternal && ai.clrBack != Color.Transparent;
			if (bFill)
				pr.Options = pr.Options | PaintOptions.FillBackground;
			pr.Position = 0;
			pr.Anchor = r.Top;
			pr.BackColor = ai.clrBack;
			pr.ExternalColor = ai.clrExternal;
			pr.TopLeft = AdornmentPlacement.InnerTopLeft;
			pr.Top = top;
			pr.TopRight = AdornmentPlacement.InnerTopRight;
			pr.BottomLeft = AdornmentPlacement.InnerBottomLeft;
			pr.Bottom = bottom;
			pr.BottomRight = AdornmentPlacement.InnerBottomRight;
			pr.Left = left;
			pr.Right = right;
			if (bFill)
			{
				Rectangle[] rl = painter.LayoutSegments(this.skin.Segments, r);
				if (rl != null)
				{
					Brush br = new System.Drawing.SolidBrush(ai.clrBack);
					pi.gx.FillRectangles(br, rl);
					br.Dispose();
				}
			}
			// After painting, r is shrunk to the inner content area.
			this.DrawFrame(ref pi, ref r, ref pr);
			this.RecalcInner(ref r);
		}
		// recalc adjustment
		private void RecalcLayout(ref System.Drawing.Rectangle r, ref System.Drawing.Rectangle rInside, DockArea eDock)
		{
			int iSize;
			int iInside;
			// Uses the same sizes DrawDocked cuts: BorderWidth or ShadowWidth with MaskExternal,
			// ContentBounds.Width or LegendBounds.Height without it. rInside loses the matching
			// BorderBounds edge.
			bool bMask = (this.skin.Flags & PainterFlags.MaskExternal) != 0;
			if (bMask)
				painter.TryInset(ref r, true, this.skin);
			if (BorderHelper.IsSideDock(eDock))
			{
				if (bMask)
					iSize = this.skin.BorderWidth;
				else
					iSize = this.skin.ContentBounds.Width;
				// Only Left and Top docks move the origin; the other docks only shrink the size.
				if (eDock == DockArea.Left)
				{
					iInside = this.skin.BorderBounds.Width;
					r.X += iSize;
					rInside.X += iInside;
				}
				else
					iInside = this.skin.BorderBounds.Left;
				r.Width -= iSize;
				rInside.Width -= iInside;
			}
			else
			{
				if (bMask)
					iSize = this.skin.ShadowWidth;
				else
					iSize = this.skin.LegendBounds.Height;
				if (eDock == DockArea.Top)
				{
					iInside = this.skin.BorderBounds.Height;
					r.Y += iSize;
					rInside.Y += iInside;
				}
				else
					iInside = this.skin.BorderBounds.Top;
				r.Height -= iSize;
				rInside.Height -= iInside;
			}
		}

		private void RecalcInner(ref System.Drawing.Rectangle r)
		{
			// A nested adornment lays out r itself; the inside rectangle it gets is a copy, which
			// is dropped.
			IAdornment ad = painter.adornment;
			if (ad != null)
			{
				Rectangle rIn = r;
				ad.RecalcLayout(AdornmentItem.Single, ref r, ref rIn, 0);
				return;
			}
			// Without a nested adornment, r is inset by the skin's InnerBounds.
			r = painter.Inset(ref r, ref this.skin.InnerBounds);
		}
	}
}
