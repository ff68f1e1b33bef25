/*
 * Holds the source rectangles of each border segment and the bitmaps they are cut from, and turns
 * segments into ready-to-draw bitmaps. ReadSegments decodes a sparse rectangle table from a
 * Reader, and Load and BorderImageSet pair that table with their bitmaps. ApplyImageSet appends a
 * stock set's segments at StockIndex. RenderPart then replaces single segments with their own
 * bitmaps, and from then on the indexer takes images from the per-segment array instead of the
 * shared border or mask bitmap.
 */
using System;
using System.Drawing;

namespace DravoTec.WinForms.Adornments
{
    /// <summary>
    /// Loads a named border bitmap and its mask, with black in the mask made transparent, then
    /// reads the next segment table from the same reader; StockBorderPainter builds Round and then
    /// Square from one reader, so their tables must follow in that order.
    /// </summary>
    internal sealed class BorderImageSet
    {
        internal Bitmap BorderImage;
        internal Bitmap MaskImage;
        internal Rectangle[] Segments;

        public BorderImageSet(Reader reader, string name)
        {
            this.BorderImage = (Bitmap)reader.GetResource($"ImgBorder{name}.bmp");
            this.MaskImage = (Bitmap)reader.GetResource($"ImgMask{name}.bmp");
            this.MaskImage.MakeTransparent(Color.Black);

            this.Segments = BorderBitmapSet.ReadSegments(reader);
        }
    }

    // resource bitmap
    internal sealed class BorderBitmapSet
    {
        /// <summary>
        /// Length of the table ApplyImageSet builds; slots StockIndex to PieceCount - 1 hold the
        /// stock segments.
        /// </summary>
        private const int PieceCount = 23;
        private const int StockIndex = 15;
        private const int SizeLimit = 200;

        private Rectangle[] m_rgrectEmbedded;
        /// <summary>
        /// Per-segment bitmaps, null until the first successful extraction in RenderPart.
        /// </summary>
        private Bitmap[] m_rgbmp;

        private Bitmap m_bmpBorder;

        private Bitmap m_bmpMask;

        private BorderBitmapSet(Rectangle[] segments, Bitmap image)
        {
            m_rgrectEmbedded = segments;
            this.m_bmpMask = this.m_bmpBorder = image;
        }

        public BorderBitmapSet()
        {
        }

        // "copy constructor" - make a copy of the source data. does not need an init()
        public BorderBitmapSet(BorderBitmapSet source, Bitmap image) : this((Rectangle[])source.m_rgrectEmbedded.Clone(), image)
        {
        }

        /// <summary>
        /// Table format: a count n (or -1 for none), then c entries of index, x, y, width, height,
        /// with skipped slots set to Rectangle.Empty. Example: n=4, c=2 and entries at indexes 1
        /// and 3 give [Empty, r1, Empty, r3].
        /// </summary>
        public static Rectangle[] ReadSegments(Reader reader)
        {
            Rectangle[] rgrc = null;

            var n = reader.ReadInt32();

            if (n == -1)
            {
                return null;
            }
            rgrc = new Rectangle[n];
            var c = reader.ReadInt32();

            var i = 0;
            var j = 0;
            while (j < c)
            {
                var index = reader.ReadInt32();
                while (i < index)
                {
                    rgrc[i++] = Rectangle.Empty;
                }

                var x = reader.ReadInt32();
                var y = reader.ReadInt32();
                var width = reader.ReadInt32();
                var height = reader.ReadInt32();

                rgrc[i++] = new Rectangle(x, y, width, height);
                ++j;
            }

            return rgrc;
        }

        /// <summary>
        /// Returns null for a table marked -1, so the caller can fall back to another set.
        /// </summary>
        public static BorderBitmapSet Load(Reader reader, Bitmap image)
        {
            var rects = ReadSegments(reader);
            if (rects == null)
            {
                return null;
            }

            return new BorderBitmapSet(rects, image);
        }

        public bool IsEmpty
        {
            get
            {
                return m_rgrectEmbedded == null;
            }
        }

        /// <summary>
        /// Embedded rectangles come first, then stock segments from StockIndex on, overwriting any
        /// embedded ones there; the stock border image (mask false) or mask image (mask true)
        /// becomes the mask bitmap, and the border bitmap is left as it was.
        /// </summary>
        public void ApplyImageSet(BorderImageSet stock, bool mask)
        {
            var rects = new Rectangle[PieceCount];

            Array.Copy(m_rgrectEmbedded, 0, rects, 0, m_rgrectEmbedded.Length);
            Array.Copy(stock.Segments, 0, rects, StockIndex, stock.Segments.Length);

            this.m_bmpMask = !mask ? stock.BorderImage : stock.MaskImage;
            this.m_rgrectEmbedded = rects;
        }

        public SegmentImage this[AdornmentPlacement part]
        {
            get
            {
                Bitmap image = null;

                // The low five bits select the segment; higher bits of the placement carry flags
                // such as MaskFlag.
                int index = (int)part & 31;

                // A missing table or an index past its end yields empty bounds with a null image,
                // which RenderPart treats as nothing to do.
                if (this.m_rgrectEmbedded == null || index >= this.m_rgrectEmbedded.Length)
                {
                    return new SegmentImage(Rectangle.Empty, null);
                }

                if (this.m_rgbmp != null)
                {
                    image = this.m_rgbmp[index];
                }
                else if ((part & AdornmentPlacement.MaskFlag) != 0)
                {
                    image = this.m_bmpMask;
                }
                else
                {
                    image = this.m_bmpBorder; /* border */
                }

                return new SegmentImage(this.m_rgrectEmbedded[index], image);
            }
        }

        // repeat the source tile along one direction of the destination
        private void TileImage(Bitmap source, Rectangle src, Bitmap dest, bool horizontal)
        {
            // Copies the whole tile pixel by pixel, then steps one tile along the chosen axis
            // until the destination is covered; the other axis is copied once.
            int cx = src.Width;
            int cy = src.Height;
            int xx = src.X;
            int yy = src.Y;

            int dx = 0;
            int dy = 0;
            do
            {
                for (int x = 0; x < cx; x++)
                {
                    for (int y = 0; y < cy; y++)
                    {
                        var c = source.GetPixel(x + xx, y + yy);

                        dest.SetPixel(dx + x, dy + y, c);
                    }
                }

                if (horizontal)
                    dx += cx;
                else
                    dy += cy;
            } while (horizontal ? dx < dest.Width : dy < dest.Height);
        }

        // extract a piece from source bitmap
        public bool RenderPart(AdornmentPlacement part, bool tile)
        {
            var hit = this[part];

            if (hit.Image == null || hit.Bounds.IsEmpty)
            {
                return true;
            }

            var widthHeight = hit.Bounds.Size;
            var lastHeightWidth = widthHeight;

            // The stretched side becomes the smallest multiple of the tile above SizeLimit: a
            // 16-pixel tile gives 200 + 16 - 8 = 208 (13 tiles), a 20-pixel tile gives 220. A part
            // with neither stretch flag returns false.
            if (tile)
            {
                var limit = SizeLimit;

                if ((part & AdornmentPlacement.StretchHorizontal) != 0)
                    widthHeight.Width = limit + lastHeightWidth.Width - limit % lastHeightWidth.Width;
                else if ((part & AdornmentPlacement.StretchVertical) != 0)
                    widthHeight.Height = limit + lastHeightWidth.Height - limit % lastHeightWidth.Height;
                else
                    return false;
            }

            var bmp = new Bitmap(widthHeight.Width, widthHeight.Height);

            TileImage(hit.Image, hit.Bounds, bmp, (part & AdornmentPlacement.StretchHorizontal) != 0);

            // On the first extraction, stock slots get the mask bitmap and all other slots the
            // border bitmap.
            if (this.m_rgbmp == null)
            {
                this.m_rgbmp = new Bitmap[this.m_rgrectEmbedded.Length];
                for (int i = 0; i < this.m_rgrectEmbedded.Length; i++)
                {
                    this.m_rgbmp[i] = (i >= StockIndex && i < PieceCount) ? this.m_bmpMask : this.m_bmpBorder;
                }
            }

            int index = (int)part & 31;
            // The segment now covers the whole new bitmap, so its rectangle starts at the origin.
            this.m_rgrectEmbedded[index] = new Rectangle(0, 0, widthHeight.Width, widthHeight.Height);

            this.m_rgbmp[index] = bmp;

            return true;
        }
    }

    internal struct SegmentImage
    {
        internal Rectangle Bounds;
        internal Bitmap Image;

        public SegmentImage(Rectangle bounds, Bitmap image)
        {
            this.Bounds = bounds;
            this.Image = image;
        }
    }
}
