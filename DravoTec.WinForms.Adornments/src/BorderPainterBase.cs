/*
 * Base for border painters that draw segments through an IGraphicsEx. It caches a color-mapping
 * ImageAttributes tied to lastColor; UpdateColor rebuilds it only when the chosen color changes or
 * the BaseColor setter has cleared it, and ReleaseResources disposes it. FitToInterior, Inset and
 * LayoutSegments compute destination rectangles. The explicit IBorderPainter members turn
 * ContentAlignment values into placements, then call the abstract Draw, DrawEdge and GetSize.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Adornments
{
    internal abstract class BorderPainterBase : IBorderPainter
    {
        /// <summary>
        /// Color the cached colorAttributes were built for; UpdateColor compares against it to skip
        /// a rebuild.
        /// </summary>
        internal Color lastColor;

        // cached ImageAttributes
        internal ImageAttributes colorAttributes;
        /// <summary>
        /// Explicit color; when it is empty and an ambient is present, the ambient element color is
        /// used instead.
        /// </summary>
        internal Color defaultColor;

        internal IAdornment adornment;

        internal IFrameAmbient ambient;
        private Adornment owner;

        public BorderPainterBase(Adornment owner)
        {
            this.owner = owner;
        }

        public abstract void Draw(IGraphicsEx gdix, AdornmentPlacement placement, ref Rectangle rect);

        public abstract void DrawEdge(IGraphicsEx gdix, AdornmentPlacement placement, ref Rectangle rect, int repeat, bool horizontal);

        public abstract Size GetSize(AdornmentPlacement placement);

        public abstract void Paint(ref PaintInfo lpPaintInfo, ref Rectangle rcDest);

        public virtual void ReleaseResources()
        {
            if (this.colorAttributes != null)
            {
                this.colorAttributes.Dispose();
                this.colorAttributes = null;
            }
        }

        public void SetSimpleBorder(SimpleBorderType borderStyle)
        {
            adornment = new SimpleBorder(borderStyle);
        }

        // compute wasted space, adjust client area accordingly
        internal void FitToInterior(ref Rectangle rc, Adornment diag)
        {
            Size sizeTopLeft;
            Size sizeBottomLeft;
            Size sizeTopRight;

            int wastedSpace;

            // Trims the rectangle so the space between opposite corners is a whole multiple of the
            // step: OuterBounds.Left vertically, OuterBounds.Top horizontally. Example: height
            // 100, top-left 10 high, bottom-left 12 high, step 8: wasted 78, 78 % 8 = 6, height
            // 94, leaving 72 = 9 × 8. If the corners overlap, the remainder is negative and the
            // rectangle grows instead.
            if (diag.OuterBounds.Left > 0)
            {
                sizeTopLeft = this.GetSize(AdornmentPlacement.TopLeft);
                int emptySpaceY = rc.Height - sizeTopLeft.Height;

                sizeBottomLeft = this.GetSize(AdornmentPlacement.BottomLeft);
                wastedSpace = emptySpaceY - sizeBottomLeft.Height;
                rc.Height -= wastedSpace % diag.OuterBounds.Left;
            }

            if (diag.OuterBounds.Top > 0)
            {
                sizeTopLeft = this.GetSize(AdornmentPlacement.TopLeft);
                int emptySpaceX = rc.Width - sizeTopLeft.Width;

                sizeTopRight = this.GetSize(AdornmentPlacement.TopRight);
                wastedSpace = emptySpaceX - sizeTopRight.Width;
                rc.Width -= wastedSpace % diag.OuterBounds.Top;
            }
        }

        /// <summary>
        /// Margins use Left and Top as the left and top insets, and Width and Height as the right
        /// and bottom insets: (0,0,100,50) with (2,3,4,5) gives (2,3,94,42).
        /// </summary>
        internal Rectangle Inset(ref Rectangle rect, ref Rectangle margins)
        {
            return new Rectangle(rect.Left + margins.Left, rect.Top + margins.Top,
                                 rect.Width - margins.Left - margins.Width, rect.Height - margins.Top - margins.Height);
        }

        // gets the constrained center image part of the (clipped) client area
        internal Rectangle[] LayoutSegments(Edge[] edges, Rectangle bounds)
        {
            int i, n;
            Rectangle[] rgrcCenter;

            // A null or empty edge list gives null rather than an empty array.
            if (edges == null)
            {
                return null;
            }

            n = edges.Length;
            if (n == 0)
            {
                return null;
            }

            rgrcCenter = new Rectangle[n];

            for (i = 0; i < n; i++)
            {
                // A left-anchored edge takes Left as its offset from bounds.X and Right as its
                // width; with StretchWidth, Right is instead the gap kept to bounds.Right.
                // Otherwise the edge is right-anchored, with Right the gap and Left the width:
                // bounds.Right 200, Right 5 and Left 20 give X 175 and width 20.
                if ((edges[i].Type & EdgeType.AnchorLeft) != 0)
                {
                    rgrcCenter[i].X = edges[i].Left + bounds.X;

                    if ((edges[i].Type & EdgeType.StretchWidth) != 0)
                    {
                        rgrcCenter[i].Width = bounds.Right - edges[i].Right - rgrcCenter[i].X;
                    }
                    else
                    {
                        rgrcCenter[i].Width = edges[i].Right;
                    }
                }
                else
                {
                    rgrcCenter[i].X = bounds.Right - edges[i].Right - edges[i].Left;
                    rgrcCenter[i].Width = edges[i].Left;
                }

                // Vertical placement follows the same rules with AnchorTop, StretchHeight, Top and
                // Bottom.
                if ((edges[i].Type & EdgeType.AnchorTop) != 0)
                {
                    rgrcCenter[i].Y = edges[i].Top + bounds.Y;

                    if ((edges[i].Type & EdgeType.StretchHeight) != 0)
                    {
                        rgrcCenter[i].Height = bounds.Bottom - edges[i].Bottom - rgrcCenter[i].Y;
                    }
                    else
                    {
                        rgrcCenter[i].Height = edges[i].Bottom;
                    }
                }
                else
                {
                    rgrcCenter[i].Y = bounds.Bottom - edges[i].Bottom - edges[i].Top;
                    rgrcCenter[i].Height = edges[i].Top;
                }
            }

            return rgrcCenter;
        }

        // palette color mapping matrix
        internal static ImageAttributes CreateColorAttributes(Color bgcolor)
        {
            var imgAttributes = new ImageAttributes();
            var clrMatrix = new ColorMatrix();

            // Scales red, green and blue by the color's channel over 255 and leaves alpha alone,
            // so white maps to the color and grays to darker shades of it: with (255,0,0), a pixel
            // (128,128,128) becomes (128,0,0).
            clrMatrix.Matrix00 = (float)bgcolor.R / (float)255;
            clrMatrix.Matrix11 = (float)bgcolor.G / (float)255;
            clrMatrix.Matrix22 = (float)bgcolor.B / (float)255;

            // Tile wrap mode repeats the image when it is drawn into a larger destination.
            imgAttributes.SetWrapMode(WrapMode.Tile);
            imgAttributes.SetColorMatrix(clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            return imgAttributes;
        }

        // set the background color
        internal void UpdateColor(Adornment item, Color background)
        {
            Color c;

            // Color priority: with MaskExternal, the caller's background; otherwise the ambient
            // color for the item's NamedColor, if there is an ambient and no explicit color;
            // otherwise the explicit default color.
            if (item != null && (item.Flags & PainterFlags.MaskExternal) != 0)
            {
                c = background;
            }
            else if (item != null && this.ambient != null && this.defaultColor.IsEmpty)
            {
                c = ((IAmbientDisplay)this.ambient).GetElementColor(item.NamedColor);
            }
            else
            {
                c = this.defaultColor;
            }

            // The cache is reused only when attributes exist and were built for this same color.
            if (c == this.lastColor && this.colorAttributes != null)
            {
                return;
            }

            // The previous attributes wrap native GDI+ resources, so they are disposed before
            // being replaced.
            if (this.colorAttributes != null)
            {
                this.colorAttributes.Dispose();
                this.colorAttributes = null;
            }

            // do color mapping on grayscale images
            lastColor = c;
            this.colorAttributes = CreateColorAttributes(c);
        }

        public virtual bool TryInset(ref Rectangle rect, bool fit, Adornment item)
        {
            // shrink the rectangle if bordered
            if (fit)
            {
                // FitToInterior reads the item's OuterBounds as the tile step.
                this.FitToInterior(ref rect, item);
            }

            // Only Padding.Width is checked; when it is zero, the rectangle keeps just the fit
            // adjustment and false is returned.
            if (item.Padding.Width == 0)
            {
                return false;
            }

            rect = this.Inset(ref rect, ref item.Padding);
            return true;
        }

        public virtual Color BaseColor
        {
            get
            {
                // An explicit color comes first; with no ambient, the empty default color is
                // returned.
                if (!this.defaultColor.IsEmpty)
                {
                    return this.defaultColor;
                }
                else if (this.ambient != null)
                {
                    return ((IAmbientDisplay)this.ambient).GetElementColor(this.owner.NamedColor);
                }
                else
                {
                    return this.defaultColor;
                }
            }
            set
            {
                // Clearing the cached attributes makes the next UpdateColor rebuild them even when
                // lastColor already matches; the color is also passed to any simple border.
                this.defaultColor = value;

                if (this.colorAttributes != null)
                {
                    this.colorAttributes.Dispose();
                    this.colorAttributes = null;
                }

                if (this.adornment != null)
                {
                    this.adornment.Color = value;
                }
            }
        }

        #region IBorderPainter Members
        void IBorderPainter.DrawCorner(Graphics graphics, Point point, ContentAlignment contentAlignment)
        {
            // The corner is drawn at the given point, in a rectangle of the placement's own size.
            var placement = ToPlacement(contentAlignment);
            var rect = new Rectangle(point, GetSize(placement));
            this.Draw(new GraphicsEx(graphics), placement, ref rect);
        }


        void IBorderPainter.DrawMiddle(Graphics graphics, Rectangle rect, ContentAlignment contentAlignment)
        {
            // Top and bottom centers run horizontally, left and right middles vertically, and the
            // edge is drawn with a repeat count of 1.
            var horizontal = contentAlignment == ContentAlignment.TopCenter || contentAlignment == ContentAlignment.BottomCenter;
            this.DrawEdge(new GraphicsEx(graphics), ToPlacement(contentAlignment), ref rect, 1, horizontal);
        }


        private AdornmentPlacement ToPlacement(ContentAlignment alignment)
        {
            // Alignments without a border segment, such as MiddleCenter, map to placement 0.
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    return AdornmentPlacement.TopLeft;

                case ContentAlignment.MiddleLeft:
                    return AdornmentPlacement.Left;

                case ContentAlignment.BottomLeft:
                    return AdornmentPlacement.BottomLeft;

                case ContentAlignment.BottomCenter:
                    return AdornmentPlacement.Bottom;

                case ContentAlignment.BottomRight:
                    return AdornmentPlacement.BottomRight;

                case ContentAlignment.MiddleRight:
                    return AdornmentPlacement.Right;

                case ContentAlignment.TopCenter:
                    return AdornmentPlacement.Top;

                case ContentAlignment.TopRight:
                    return AdornmentPlacement.TopRight;
            }

            return 0;
        }

        
        Size IBorderPainter.GetSize(ContentAlignment alignment) 
        {
            var placement = this.ToPlacement(alignment);
            return this.GetSize(placement);
        }
        #endregion
    }
}
