/*
 * Loads a border definition with its border and mask bitmaps, optionally merges in a shared round
 * or square stock segment set, and pre-renders segments into separate bitmaps. Construction runs
 * in a fixed order: Load reads the definition, LoadContent being the code here that fills both
 * BorderBitmapSets; then the stock segments are applied; then sides are tiled or segments
 * extracted. Measure hands the result to a CornerImagePainter for drawing.
 */
using System;
using System.Drawing;

namespace DravoTec.WinForms.Adornments
{
    internal sealed class StockBorderPainter : Adornment, IDisposable
    {
        private const PainterFlags ExtractedFlags = (PainterFlags)0x03000000;
        private const PainterFlags StockFlags = (PainterFlags)0x50;

        internal BorderBitmapSet NormalBorders;

        internal BorderBitmapSet MaskedBorders;


        private static BorderImageSet roundStock;
        private static BorderImageSet squareStock;

        public StockBorderPainter(Reader chart, Reader container, Reader reader, string name, string options, Bitmap image)
        {
            Load(reader, name, options);

            // Internal rectangle objects and stock borders both gain ExtractedFlags. A stock
            // border first appends its stock segments to both sets, with the normal set drawing on
            // the stock border image and the masked set on the stock mask image.
            if ((Flags & PainterFlags.InternalRectObj) != 0)
            {
                Flags |= ExtractedFlags;
            }
            else if ((Flags & StockFlags) != 0)
            {
                        // The stock sets are static and are reloaded on each such construction.
                        LoadStock();

                        BorderImageSet stock;
                        if ((Flags & PainterFlags.RoundedRectStock) != 0)
                            stock = roundStock;
                        else stock = squareStock;

                        NormalBorders.ApplyImageSet(stock, false);
                        MaskedBorders.ApplyImageSet(stock, true);

                        Flags |= ExtractedFlags;
            }

            // Without ExtractBitmaps, only sides with a nonzero outer size are tiled into long
            // strips; with it, each segment from FirstSegment to index 25 is copied untiled into
            // its own bitmap.
            if ((Flags & PainterFlags.ExtractBitmaps) == 0)
            {
                if (OuterBounds.Left != 0) RenderSide(AdornmentPlacement.Left);
                if (OuterBounds.Right != 0) RenderSide(AdornmentPlacement.Right);
                if (OuterBounds.Top != 0) RenderSide(AdornmentPlacement.Top);
                if (OuterBounds.Bottom != 0) RenderSide(AdornmentPlacement.Bottom);
            }
            else
            {
                for (var i = AdornmentPlacement.FirstSegment; (int)i < 26; i++)
                {
                    NormalBorders.RenderPart(i, false);
                    MaskedBorders.RenderPart(i, false);
                }
            }
        }

        private void RenderSide(AdornmentPlacement part)
        {
            // have this border element: this will need a mask too
            NormalBorders.RenderPart(part, true);

            // The masked copy is tiled only when MaskScale is set.
            if ((Flags & PainterFlags.MaskScale) == 0)
                return;

            MaskedBorders.RenderPart(part, true);
        }

        protected override void LoadContent(Reader reader)
        {
            Bitmap bmpBorder, bmpMask;

            bmpBorder = (Bitmap)reader.GetResource("ImgBorder.bmp");
            bmpMask = (Bitmap)reader.GetResource("ImgMask.bmp");
            bmpMask.MakeTransparent(Color.Black);

            // A table marked -1 makes the set fall back: the normal set becomes an empty one, and
            // the masked set copies the normal set's rectangles over the mask bitmap.
            NormalBorders = BorderBitmapSet.Load(reader, bmpBorder);
            if (NormalBorders == null)
                NormalBorders = new BorderBitmapSet();

            MaskedBorders = BorderBitmapSet.Load(reader, bmpMask);
            if (MaskedBorders == null)
                MaskedBorders = new BorderBitmapSet(NormalBorders, bmpMask);
        }

        private static void LoadStock()
        {
            var reader = new ResourceStream("Res.", "Stock");

            // Round is read before Square from the same stream; if the file does not open, the
            // static sets keep their earlier values.
            if (reader.Open("Stock.txt"))
            {
                roundStock = new BorderImageSet(reader, "Round");
                squareStock = new BorderImageSet(reader, "Square");
                reader.Close();
            }

            reader.Dispose();
        }

        public override void Dispose()
        {
        }
        void IDisposable.Dispose()
        {
            Dispose();
        }

        public override BorderPainterBase Measure()
        {
            var painter = new CornerImagePainter(this);

            // An explicit background color becomes the painter's default color, which overrides
            // the ambient color.
            if (!BackColor.IsEmpty)
                painter.defaultColor = BackColor;

            return painter;
        }
    }
}
