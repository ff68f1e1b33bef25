/*
 * Gathers static helpers for painting, color math, rectangle layout, combo box filling, clipboard
 * and window scrolling, and binary serialization of persistable objects. Most members are
 * stateless wrappers or small calculations that take their inputs by value or ref and keep no
 * shared state. The color helpers build on one another: GetDarkerShades and GetLighterShades feed
 * GetBorderShades, which GetBorderColor, AdjustColorContrast and CreateBorderPen use, while
 * GetColorBrightness picks light or dark variants at a 0.5 threshold. The frame and alignment
 * helpers return new rectangles that the caller then paints into. Native calls go through the
 * nested ClipboardNative class and the private ScrollWindowEx import.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Diagnostics;
using DravoTec.WinForms.Internal;

// keep all other classes internal so we don't clutter the user IntelliSense

namespace DravoTec.WinForms
{
    internal sealed class PaintUtils
    {
        #region constants

        /// <summary>
        /// MaxDouble equals double.MaxValue, while MinDouble has a slightly smaller magnitude, so
        /// the two constants are not exact negations of each other.
        /// </summary>
        internal const double MaxDouble = 1.7976931348623157E+308;
        internal const double MinDouble = -1.79769313486231E+308;

        internal const short ModeNone = 0;
        internal const short ModeSingle = 1;
        internal const short ModeDouble = 2;
        internal const short Level3 = 3;
        internal const short Level4 = 4;
        internal const short Level5 = 5;

        internal const int DefaultFontSize = 8;

        internal const string DefaultFontName = "Arial";
        internal const ControlStyles DefaultControlStyle = ControlStyles.OptimizedDoubleBuffer;

        /// <summary>
        /// Win32 scroll call used only by ScrollControlArea; ScrollRect mirrors the native four-int
        /// left, top, right, bottom rectangle layout.
        /// </summary>
        [DllImport("user32")]
        private static extern int ScrollWindowEx(IntPtr hWnd, int dx, int dy, ref ScrollRect rcScroll, ref ScrollRect rcClip, IntPtr hrgnUpdate, out ScrollRect rcInvalidated, int uScroll);
        #endregion

        /// <summary>
        /// Private constructor so the class cannot be instantiated; every member is static.
        /// </summary>
        private PaintUtils()
        {
        }

        #region reference

        /// <summary>
        /// Rectangle is a struct, so the assignment copies all four fields into target.
        /// </summary>
        internal static void CopyRectangle(out Rectangle target, ref Rectangle source)
        {
            target = source;
        }

        #endregion

        #region convert and extract integer values

        /// <summary>
        /// Both factors are widened to long so the product cannot overflow before the division,
        /// e.g. 100000 * 100000 / 50000 gives 200000. The quotient truncates toward zero and is
        /// cast back to int, and a zero denominator throws DivideByZeroException.
        /// </summary>
        internal static int MultiplyDivide(int value, int numerator, int denominator)
        {
            return (int)(((long)value * (long)numerator) / denominator);
        }

        #endregion

        #region swap

        /// <summary>
        /// Each swap helper exchanges two variables through a temporary; for the struct types the
        /// values themselves are exchanged, for the collection interface only the references are.
        /// </summary>
        internal static void SwapInts(ref int first, ref int second)
        {
            int temp = first;
            first = second;
            second = temp;
        }

        internal static void SwapPoints(ref Point first, ref Point second)
        {
            Point temp = first;
            first = second;
            second = temp;
        }

        internal static void SwapDoubles(ref double first, ref double second)
        {
            double temp = first;
            first = second;
            second = temp;
        }

        internal static void SwapPoint3D(ref Point3D first, ref Point3D second)
        {
            Point3D temp = first;
            first = second;
            second = temp;
        }

        internal static void SwapLabelCollections(ref ILabelCollection first, ref ILabelCollection second)
        {
            ILabelCollection temp = first;
            first = second;
            second = temp;
        }
        #endregion

        #region create structures

        /// <summary>
        /// Uses the literal 8, which equals DefaultFontSize, so changing that constant alone does
        /// not change this font.
        /// </summary>
        internal static Font CreateDefaultFont()
        {
            return new Font(PaintUtils.DefaultFontName, 8, FontStyle.Regular);
        }

        /// <summary>
        /// Reads at most n characters starting at pos and accumulates them in base 16 when cvt is
        /// true, or base 10 otherwise, e.g. "1F" with cvt gives 1 * 16 + 15 = 31. pos advances only
        /// past consumed digits. At the first character that is not a digit of the radix it returns
        /// the value so far and leaves pos on that character. Reading past the end of s throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal static int ParseHexDigits(string s, ref int pos, int n, bool cvt)
        {
            int idx;
            char ch;
            int radix = cvt ? 16 : 10;
            int hex = 0;

            for (idx = 0; idx < n; ++idx)
            {
                ch = s[pos];

                // range #1 '0'...'9'
                if (ch >= '0' && ch <= '9')
                {
                    hex = hex * radix + (ch - '0');
                }
                else if (!cvt)
                {
                    return hex;
                }
                // range #2 'A'...'F'
                else if (ch >= 'A' && ch <= 'F')
                {
                    hex = hex * radix + (ch - 'A' + 10);
                }
                // range #3 'a'...'f'
                else if (ch >= 'a' && ch <= 'f')
                {
                    hex = hex * radix + (ch - 'a' + 10);
                }
                else
                {
                    return hex;
                }

                ++pos;
            }

            return hex;
        }

        /// <summary>
        /// Parses "#AARRGGBB" or "#RRGGBB" hex notation, anything else is passed to Color.FromName.
        /// For example "#80FF0000" yields alpha 128, red 255, green 0, blue 0. An empty or blank
        /// string throws at desc[0].
        /// </summary>
        internal static Color ParseHtmlColor(string sDesc)
        {
            int pos;
            int length;
            int r, g, b;
            int alpha;

            string desc = sDesc.Trim();

            if (desc[0] == '#')
            {
                length = desc.Length - 1;
                pos = 1;

                // The digit count after '#' picks the format: 8 includes an alpha pair, 6 means
                // fully opaque, and any other length gives black without parsing.
                if (length == 8)
                {
                    alpha = PaintUtils.ParseHexDigits(desc, ref pos, 2, true);
                }
                else if (length == 6)
                {
                    alpha = 255;
                }
                else
                {
                    return Color.Black;
                }

                // The components are read in order from the shared pos, so each call starts where
                // the previous pair ended. If a pair holds a non-hex character, pos stops there
                // and the following components read from that same place.
                r = PaintUtils.ParseHexDigits(desc, ref pos, 2, true);
                g = PaintUtils.ParseHexDigits(desc, ref pos, 2, true);
                b = PaintUtils.ParseHexDigits(desc, ref pos, 2, true);

                return PaintUtils.ColorFromArgb(alpha, r, g, b);
            }
            else
            {
                // The untrimmed input is passed on here, not the trimmed desc.
                return PaintUtils.ColorFromName(sDesc);
            }
        }

        /// <summary>
        /// Ignores its argument and returns Point.Empty in every case.
        /// </summary>
        internal static Point ParsePoint(string sDesc)
        {
            return Point.Empty;
        }

        /// <summary>
        /// Converts one bit of flags to a bool, lets persist serialize it by ref, then writes the
        /// possibly changed bool back into the bit. When setWhenTrue is false the bool is inverted,
        /// so true means the bit is clear. The bit ends up set exactly when the final value equals
        /// setWhenTrue. For example, with setWhenTrue false and the bit clear, the persisted value
        /// is true, and on return the bit is cleared again, so a round trip keeps the flag
        /// unchanged.
        /// </summary>
        internal static uint SerializeFlags(IPersistBase persist, string name, uint flags, uint mask, bool defaultValue, bool setWhenTrue)
        {
            bool value = (flags & mask) != 0;

            if (!setWhenTrue)
            {
                value = !value;
            }

            persist.Serialize(name, ref value, defaultValue);

            if (!value)
            {
                setWhenTrue = !setWhenTrue;
            }

            if (setWhenTrue)
            {
                return flags | mask;
            }

            return flags & (~mask);
        }

        /// <summary>
        /// Grows maxSize component by component so that it covers size; each dimension is compared
        /// on its own, so the result can take its width and its height from different sizes.
        /// </summary>
        internal static void MergeMaxSize(Size size, ref Size maxSize)
        {
            if (size.Width > maxSize.Width)
            {
                maxSize.Width = size.Width;
            }

            if (size.Height > maxSize.Height)
            {
                maxSize.Height = size.Height;
            }
        }

        /// <summary>
        /// Builds a fresh PaintInfo that holds the graphics and the adornment host (null when there
        /// is no adornment), then delegates to DrawAdornmentCore.
        /// </summary>
        internal static void DrawAdornment(DravoTec.WinForms.Internal.IGraphicsEx gx, ref Rectangle bounds, DravoTec.WinForms.Internal.IAdornment adornment, Color backColor)
        {
            PaintInfo info = new PaintInfo();

            info.gx = gx;
            info.adornmentInfo.host = adornment == null ? null : adornment.Host;

            PaintUtils.DrawAdornmentCore(ref info, ref bounds, adornment, backColor);
        }

        internal static void DrawAdornmentCore(ref PaintInfo info, ref Rectangle bounds, IAdornment adornment, Color backColor)
        {
            // Bit 1 of the Draw result means the adornment painted the background itself, so the
            // plain fill is skipped. A null adornment always falls through to the solid fill.
            if (adornment != null && ((int)adornment.Draw(AdornmentItem.Background, info.gx, ref bounds, ref info.adornmentInfo, ref info) & 1) != 0)
            {
                return;
            }

            using (var br = new SolidBrush(backColor))
            {
                info.gx.FillRectangle(br, bounds);
            }
        }

        /// <summary>
        /// Maps a border effect to one of the four shades of color. Raised and Dark both take the
        /// darkest shade, Light takes the lighter one, and Opposite picks the lightest shade for
        /// dark colors or the darkest for light ones. Unlisted effects give Color.Transparent.
        /// </summary>
        internal static Color GetBorderColor(BorderEffect effect, Color color)
        {
            Color
                color1, //the 12.5% darker of color as returned by GetDarkerShades
                color2, //the 25% darker of color as returned by GetDarkerShades
                color3, //the 12.5% lighter of color as returned by GetLighterShades
                color4; //the 25% lighter of color as returned by GetLighterShades

            PaintUtils.GetBorderShades(color, out color1, out color2, out color3, out color4);

            switch (effect)
            {
                case BorderEffect.Raised:
                    return color2;

                case BorderEffect.Light:
                    return color3;

                case BorderEffect.Dark:
                    return color2;

                case BorderEffect.Opposite:
                {
                    // GetColorBrightness is the HSL lightness in 0..1, so 0.5 divides dark from
                    // light colors.
                    if (PaintUtils.GetColorBrightness(color) < 0.5)
                    {
                        return color4;
                    }
                    else
                    {
                        return color2;
                    }
                }

                default:
                    return Color.Transparent;
            }
        }

        /// <summary>
        /// Draws image in bounds according to layout; an unlisted layout value draws nothing.
        /// backColor and alpha are used only by the Effect layout.
        /// </summary>
        internal static void DrawImageLayout(IGraphicsEx gx, ref Rectangle bounds, Image image, ImageLayout2 layout, Color backColor, float alpha)
        {
            switch (layout)
            {
                case ImageLayout2.Stretch:

                    // Stretch scales the image to fill bounds exactly, ignoring its aspect ratio.
                    gx.DrawImage(image, bounds);

                    break;

                case ImageLayout2.TopLeft:

                    gx.DrawImage(image, bounds.Left, bounds.Top);

                    break;

                case ImageLayout2.TileTop:
                {
                    // Tiles start at the top-left corner of bounds and step by the image size, so
                    // the last row and column may extend past bounds unless the graphics is
                    // clipped. The image needs a nonzero width and height, because the step size
                    // would otherwise be zero.
                    Size imageSize = image.Size;

                    for (int y = bounds.Top; y < bounds.Bottom; y += imageSize.Height)
                    {
                        for (int x = bounds.Left; x < bounds.Right; x += imageSize.Width)
                        {
                            gx.DrawImage(image, x, y);
                        }
                    }

                    break;
                }

                case ImageLayout2.Center:
                {
                    // When the image is larger than bounds the offsets become negative and the
                    // image overhangs equally on both sides.
                    Size cs = image.Size;

                    // Centers within bounds, offset by bounds.X and Y.
                    gx.DrawImage(image, bounds.X + (bounds.Width - cs.Width) / 2, bounds.Y + (bounds.Height - cs.Height) / 2);

                    break;
                }

                case ImageLayout2.Effect:

                    PaintUtils.DrawImageWithEffect(gx, image, bounds, backColor, alpha);

                    break;
            }
        }

        #endregion

        #region load data

        /// <summary>
        /// Looks up the resource with ignoreCase set to true and returns what GetObject returns,
        /// which can be null when no entry matches.
        /// </summary>
        internal static Object GetResourceObject(ResourceSet resourceSet, string resourceName, bool ensureResult)
        {
            Object data = resourceSet.GetObject(resourceName, true);

            return data;
        }

        #endregion

        #region color

        /// <summary>
        /// Scales each channel by 7/8 and 6/8 after adding 1, keeping alpha. For 255 this gives 256
        /// * 7 / 8 = 224 and 256 * 6 / 8 = 192, while 0 stays 0 in both shades. Adding 1 keeps the
        /// largest results inside the 0..255 range.
        /// </summary>
        internal static void GetDarkerShades(Color color, out Color darker, out Color darkest)
        {
            int r = (int)color.R + 1;
            int g = (int)color.G + 1;
            int b = (int)color.B + 1;

            darker = PaintUtils.ColorFromArgb((int)color.A, r * 7 / 8, g * 7 / 8, b * 7 / 8);
            darkest = PaintUtils.ColorFromArgb((int)color.A, r * 6 / 8, g * 6 / 8, b * 6 / 8);
        }

        /// <summary>
        /// Scales each channel by 9/8 and 10/8, capped at 255, keeping alpha; e.g. 200 becomes 225
        /// and 250. A zero channel stays zero, so pure black has no lighter shade.
        /// </summary>
        internal static void GetLighterShades(Color color, out Color lighter, out Color lightest)
        {
            int r = color.R;
            int g = color.G;
            int b = color.B;

            lighter = PaintUtils.ColorFromArgb((int)color.A, Math.Min(255, 9 * r / 8), Math.Min(255, 9 * g / 8), Math.Min(255, 9 * b / 8));
            lightest = PaintUtils.ColorFromArgb((int)color.A, Math.Min(255, 10 * r / 8), Math.Min(255, 10 * g / 8), Math.Min(255, 10 * b / 8));
        }

        /// <summary>
        /// Fills all four shades in one call, darker pair first and lighter pair second.
        /// </summary>
        internal static void GetBorderShades(Color color, out Color darker, out Color darkest, out Color lighter, out Color lightest)
        {
            PaintUtils.GetDarkerShades(color, out darker, out darkest);
            PaintUtils.GetLighterShades(color, out lighter, out lightest);
        }

        /// <summary>
        /// Pushes a light color darker, or a dark color lighter, one step at a time for at most
        /// five steps, stopping once the brightness differs from the original by more than
        /// minDifference. The direction is fixed by the original brightness, so it never reverses.
        /// If no step reaches the required difference, the fifth step is returned anyway; pure
        /// black never changes because its lighter shades are still black.
        /// </summary>
        internal static Color AdjustColorContrast(Color color, float minDifference)
        {
            Color darker, darkest, lighter, lightest;
            float original, current;

            original = PaintUtils.GetColorBrightness(color);

            for (int i = 0; i < 5; ++i)
            {
                PaintUtils.GetBorderShades(color, out darker, out darkest, out lighter, out lightest);

                if (original >= 0.5f)
                {
                    color = darkest;
                }
                else
                {
                    color = lightest;
                }

                current = PaintUtils.GetColorBrightness(color);

                if (Math.Abs(current - original) > minDifference)
                {
                    return color;
                }
            }

            return color;
        }

        #endregion

        #region rectangles

        /// <summary>
        /// The switch matches exact enum values, so a combination of flags matches no case and
        /// leaves rect unchanged.
        /// </summary>
        internal static void OffsetRectangleEdge(ref Rectangle rect, RepaintFlags flags, int offset)
        {
            switch (flags)
            {
                case RepaintFlags.OnlyMove: rect.X += offset; break;
                case RepaintFlags.OnlyResize: rect.Width += offset; break;
                case RepaintFlags.Height: rect.Height += offset; break;
                case RepaintFlags.OnlyMoveY: rect.Y += offset; break;
            }
        }

        /// <summary>
        /// Compares the first four entries pairwise and replaces a target entry with the whole
        /// source entry when the source is narrower or shorter. Both arrays need at least four
        /// elements. Because either test replaces the whole rectangle, the result can be narrower
        /// but taller than the original target.
        /// </summary>
        internal static void MinRectangles(Rectangle[] target, Rectangle[] source)
        {
            int index = 0;

            while (index < 4)
            {
                if (source[index].Width < target[index].Width)
                {
                    target[index] = source[index];
                }

                if (source[index].Height < target[index].Height)
                {
                    target[index] = source[index];
                }

                index += 1;
            }
        }

        /// <summary>
        /// Returns six rectangles: index 4 is the outer rectangle, 5 the inner one, and 0 to 3 are
        /// the left, top, right and bottom strips between them. Each strip leaves a one-pixel gap
        /// next to the inner edge. For example, with outer left 0 and right 100 and inner left 10
        /// and right 90, the left strip spans x 0 to 8 and the right strip starts at 91 with width
        /// 8. The bottom strip is shortened by bottomMargin.
        /// </summary>
        internal static Rectangle[] CreateFrameRects(ref RECT outer, ref RECT inner, int bottomMargin)
        {
            Rectangle[] data = new Rectangle[6];

            data[4] = new Rectangle(outer.left, outer.top, outer.Width, outer.Height);
            data[5] = new Rectangle(inner.left, inner.top, inner.Width, inner.Height);

            data[0] = new Rectangle(outer.left, inner.top, inner.left - outer.left - 1, inner.Height);
            data[1] = new Rectangle(inner.left, outer.top, inner.Width, inner.top - outer.top - 1);
            data[2] = new Rectangle(inner.right + 1, inner.top, outer.right - inner.right - 2, inner.Height);
            data[3] = new Rectangle(inner.left, inner.bottom + 1, inner.Width, outer.bottom - inner.bottom - 2 - bottomMargin);

            return data;
        }

        /// <summary>
        /// Converts both rectangles to RECT form with right = X + Width and bottom = Y + Height,
        /// the same exclusive edges as Rectangle.Right and Bottom, then builds the frame strips
        /// from them.
        /// </summary>
        internal static Rectangle[] CreateFrameRectsFromRects(ref Rectangle outerRect, ref Rectangle innerRect, int bottomMargin)
        {
            RECT outer = new RECT();
            RECT inner = new RECT();

            outer.left = outerRect.X;
            outer.top = outerRect.Y;
            outer.right = outer.left + outerRect.Width;
            outer.bottom = outer.top + outerRect.Height;

            inner.left = innerRect.X;
            inner.top = innerRect.Y;
            inner.right = inner.left + innerRect.Width;
            inner.bottom = inner.top + innerRect.Height;

            return PaintUtils.CreateFrameRects(ref outer, ref inner, bottomMargin);
        }

        /// <summary>
        /// When square is set, the longer side is cut to the shorter one and the rectangle is
        /// shifted so it stays centered. Both sides are then rounded down to a multiple of 4 by
        /// trimming the right and bottom. For example, 50x30 becomes 30x30 moved 10 to the right,
        /// then 28x28, giving radii of 14 and a center 24 pixels right of the original X.
        /// </summary>
        internal static void MakeSquareAndCenter(ref Rectangle rect, out int centerX, out int centerY, out int radiusX, out int radiusY, bool square)
        {
            int conf;

            if (square)
            {
                if (rect.Width >= rect.Height)
                {
                    conf = (rect.Width - rect.Height) / 2;

                    rect.Width = rect.Height;
                    rect.X += conf;
                }
                else
                {
                    conf = (rect.Height - rect.Width) / 2;

                    rect.Height = rect.Width;
                    rect.Y += conf;
                }
            }

            rect.Width -= rect.Width % 4;
            rect.Height -= rect.Height % 4;

            radiusX = rect.Width / 2;
            radiusY = rect.Height / 2;

            centerX = (rect.Right + rect.Left) / 2;
            centerY = (rect.Top + rect.Bottom) / 2;
        }

        #endregion

        #region math

        /// <summary>
        /// Applies max first and then min, so if min exceeds max the result is min.
        /// </summary>
        internal static double ClampValue(double X, double min, double max)
        {
            X = Math.Min(X, max);
            X = Math.Max(X, min);

            return X;
        }

        #endregion

        #region size calculations

        /// <summary>
        /// Swaps width and height in place; no position is involved.
        /// </summary>
        internal static void SwapSizeDimensions(ref Size size)
        {
            int width = size.Width;
            size.Width = size.Height;
            size.Height = width;
        }
        #endregion

        #region calculate positions and sizes of sprites

        /// <summary>
        /// Turns the rectangle by a quarter turn about its center. A 40x20 rectangle at (0,0) moves
        /// to (10,-10) and becomes 20x40, keeping its center at (20,10). With an odd difference
        /// between the sides, integer division shifts the center by up to one pixel.
        /// </summary>
        internal static void SwapRectangleDimensions(ref Rectangle rect)
        {
            rect.X += (rect.Width - rect.Height) / 2;
            rect.Y += (rect.Height - rect.Width) / 2;

            int width = rect.Width;

            rect.Width = rect.Height;
            rect.Height = width;
        }

        /// <summary>
        /// Places a rectangle of the given size inside bounds. With flipHorizontal or flipVertical
        /// the Near and Far cases swap sides, as for right-to-left or inverted layouts. The Far
        /// edge is computed as bounds.Right - size.Width + 1. For bounds at X 0 with width 100 and
        /// a width of 20, Far gives X 81 and Center gives 50 - 10 = 40. An unmatched alignment
        /// value leaves that coordinate at 0.
        /// </summary>
        internal static Rectangle AlignRectangle(ref Rectangle bounds, ref Size size, StringAlignment horizontal, StringAlignment vertical, bool flipVertical, bool flipHorizontal)
        {
            Rectangle result = new Rectangle();
            result.Width = size.Width;
            result.Height = size.Height;

            switch (horizontal)
            {
                case StringAlignment.Near: // Left
                {
                    result.X = flipHorizontal ? bounds.Right - size.Width + 1 : bounds.X;

                    break;
                }

                case StringAlignment.Center:
                {
                    result.X = (bounds.Left + bounds.Right) / 2 - size.Width / 2;

                    break;
                }

                case StringAlignment.Far: // Right
                {
                    result.X = flipHorizontal ? bounds.X : bounds.Right - size.Width + 1;

                    break;
                }
            }

            switch (vertical)
            {
                case StringAlignment.Near: // Top
                {
                    result.Y = flipVertical ? bounds.Bottom - size.Height + 1 : bounds.Y;

                    break;
                }

                case StringAlignment.Center:
                {
                    result.Y = (bounds.Top + bounds.Bottom) / 2 - size.Height / 2;

                    break;
                }

                case StringAlignment.Far: // Bottom
                {
                    result.Y = flipVertical ? bounds.Y : bounds.Bottom - size.Height + 1;

                    break;
                }
            }

            return result;
        }

        #endregion

        #region low level GDI+ functions

        /// <summary>
        /// Draws a palette preview: a background filled with the palette's fill color, an inset
        /// frame, then six series-colored bars side by side. Selected items get a tighter bar inset
        /// and a black outline around the whole bounds.
        /// </summary>
        internal static void DrawLegendItem(Graphics graphics, Rectangle bounds, string paletteName, bool selected)
        {
            Palette palette = new Palette(paletteName);

            PaintUtils.FillAndOutlineRect(graphics, palette.GetElementColor(ElementColor.Fill), bounds);

            Rectangle rBar = bounds;

            rBar.Inflate(-8, -3);

            PaintUtils.FillAndOutlineRect(graphics, palette.GetElementColor(ElementColor.Frame), rBar);

            if (selected)
            {
                rBar.Inflate(-2, -2);
            }
            else
            {
                rBar.Inflate(-4, -3);
            }

            // The width is split into six bars, each 3 narrower than a sixth and spaced by 4
            // pixels. For example, a width of 60 gives bars 7 wide that start at offsets 0, 11, 22
            // and so on.
            rBar.Width = rBar.Width / 6 - 3;

            for (int i = 0; i < 6; i++)
            {
                //draw the current bar with the corresponding color

                PaintUtils.FillAndOutlineRect(graphics, palette.GetSeriesColor(i), rBar);

                //move rBar to the next bar position (to the right)

                rBar.X += rBar.Width + 4;
            }

            if (selected)
            {
                graphics.DrawRectangle(Pens.Black, bounds);
            }
        }

        /// <summary>
        /// Only the exact Color.Transparent value is skipped. Color equality also compares how the
        /// color was created, so an ARGB color with zero alpha is still drawn. The outline uses the
        /// darkest shade; GDI+ DrawRectangle covers one pixel more in width and height than
        /// FillRectangle.
        /// </summary>
        internal static void FillAndOutlineRect(Graphics graphics, Color color, Rectangle rect)
        {
            if (color == Color.Transparent)
            {
                return;
            }

            Color
                color1, //the 12.5% darker of color as returned by GetDarkerShades
                color2; //the 25% darker of color as returned by GetDarkerShades

            PaintUtils.GetDarkerShades(color, out color1, out color2);

            using (Brush br = new SolidBrush(color))
            {
                using (Pen bp = new Pen(color2, 1f))
                {
                    graphics.FillRectangle(br, rect);
                    graphics.DrawRectangle(bp, rect);
                }
            }
        }

        internal static DrawItemCmdEventArgs CreateDrawItemArgs(System.Windows.Forms.DrawItemEventArgs e, Font font, int command)
        {
            // The WinForms item state is cast directly to DrawItemCmdState, so the two enums are
            // read by their numeric values.
            return new DrawItemCmdEventArgs(e.Graphics, font, e.Bounds, e.Index, (DrawItemCmdState)e.State, command, 0);
        }

        internal static MeasureItemCmdEventArgs CreateMeasureItemArgs(System.Windows.Forms.MeasureItemEventArgs e, Font font, int command, int index)
        {
            return new MeasureItemCmdEventArgs(e.Graphics, font, command, index);
        }

        #endregion

        #region graphics

        /// <summary>
        /// Only touches the clipboard when it can be opened for this control's window. The existing
        /// contents are emptied before the handle is placed in the given format, and the clipboard
        /// is closed again so other applications can use it. The results of EmptyClipboard and
        /// SetClipboardData are not checked.
        /// </summary>
        public static void SetClipboardHandle(System.Windows.Forms.Control control, int format, IntPtr handle)
        {
            if (ClipboardNative.OpenClipboard(control.Handle))
            {
                ClipboardNative.EmptyClipboard();
                ClipboardNative.SetClipboardData(format, handle);
                ClipboardNative.CloseClipboard();
            }
        }

        /// <summary>
        /// Owners that are not controls get a Graphics for the null window handle, which is the
        /// screen; controls get their own surface. The caller receives the wrapper and is
        /// responsible for releasing it.
        /// </summary>
        internal static IGraphicsEx CreateGraphicsEx(object owner)
        {
            Graphics result;
            Control tmpCtrl = owner as Control;

            if (tmpCtrl == null)
            {
                result = Graphics.FromHwnd(IntPtr.Zero);
            }
            else
            {
                result = tmpCtrl.CreateGraphics();
            }

            return new GraphicsEx(result);
        }

        /// <summary>
        /// On any result other than OK the original font is returned and changed is false;
        /// otherwise the dialog's font replaces it.
        /// </summary>
        internal static Font ShowFontDialog(Font font, ref bool changed)
        {
            FontDialog dialog;

            dialog = new FontDialog();
            dialog.Font = font;

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                changed = false;
                return font;
            }

            font = dialog.Font;
            changed = true;

            return font;
        }

        #endregion

        #region events

        internal static int GetClickCount(MouseEventArgs e)
        {
            return e.Clicks;
        }

        /// <summary>
        /// True only for a double click while Shift, Ctrl and Alt are all held; other modifier keys
        /// are ignored. Control.ModifierKeys reads the keyboard state at the time of the call, not
        /// when the mouse event was raised.
        /// </summary>
        internal static bool IsShiftCtrlAltDoubleClick(MouseEventArgs e)
        {
            return (
                (PaintUtils.GetClickCount(e) == 2) &&
                (Control.ModifierKeys & (Keys.Shift | Keys.Control | Keys.Alt))
                ==
                (Keys.Shift | Keys.Control | Keys.Alt)
            );
        }

        #endregion

        #region windows

        /// <summary>
        /// Creates a temporary label only to get a screen-compatible Graphics, reads its resolution
        /// truncated to whole dots per inch, and disposes both objects afterwards.
        /// </summary>
        internal static void GetScreenDpi(out int dpiX, out int dpiY)
        {
            Label label = new Label();
            Graphics gx = label.CreateGraphics();

            if (gx == null)
            {
                dpiY = dpiX = 0;
            }
            else
            {
                dpiX = (int)gx.DpiX;
                dpiY = (int)gx.DpiY;
            }

            gx.Dispose();
            label.Dispose();
        }

        /// <summary>
        /// Appends every value of enumType without clearing existing items, and caps the visible
        /// drop-down rows at 12.
        /// </summary>
        internal static void FillEnumItems(System.Windows.Forms.ComboBox comboBox, Type enumType)
        {
            Array values = Enum.GetValues(enumType);
            int counter = 0;

            foreach (var value in values)
            {
                comboBox.Items.Add(value);

                counter += 1;
            }

            comboBox.MaxDropDownItems = Math.Min(counter, 12);
        }

        internal static void FillIntegerRange(System.Windows.Forms.ComboBox comboBox, int from, int to)
        {
            for (int i = from; i <= to; ++i)
            {
                comboBox.Items.Add(i);
            }

            // Up to 100 values, the ComboBox maximum, are shown without scrolling. An empty range,
            // where to < from, yields 0 or less, which the ComboBox rejects.
            comboBox.MaxDropDownItems = Math.Min(1 + to - from, 100);
        }

        /// <summary>
        /// Each item is the ambient string-table entry for the key formatted from format and the
        /// index, using the ambient culture. MaxDropDownItems is set to count, which the ComboBox
        /// accepts only from 1 to 100.
        /// </summary>
        internal static void FillFormattedItems(System.Windows.Forms.ComboBox comboBox, IAmbient ambient, string format, int count)
        {
            CultureInfo cinfo = ambient.Culture;

            for (int i = 0; i < count; ++i)
            {
                comboBox.Items.Add(ambient.GetStringFromTable(String.Format(cinfo, format, i)));
            }

            comboBox.MaxDropDownItems = count;
        }

        /// <summary>
        /// Disposes and clears the caller's reference only when dispose is true; otherwise the font
        /// and the reference stay untouched.
        /// </summary>
        internal static void ReleaseFont(ref Font font, bool dispose)
        {
            if (font == null)
            {
                return;
            }

            if (dispose)
            {
                font.Dispose();
                font = null;
            }
        }
        #endregion

        #region resources

        internal static void DoNothing(object value)
        {
        }

        /// <summary>
        /// Returns text unchanged whatever culture and flag are given, matching a signature that
        /// takes a culture and a flag.
        /// </summary>
        internal static string PassThroughString(CultureInfo culture, string text, GetInfoStringFlag flag)
        {
            return text;
        }
        #endregion

        #region dock areas

        /// <summary>
        /// Top and bottom count as secondary and left and right as primary; any other area value is
        /// neither.
        /// </summary>
        internal static bool IsSecondaryDockArea(DockArea area)
        {
            return area == DockArea.Bottom || area == DockArea.Top;
        }

        internal static bool IsPrimaryDockArea(DockArea area)
        {
            return area == DockArea.Left || area == DockArea.Right;
        }

        #endregion

        #region serialization

        /// <summary>
        /// Reads the "Data" byte array stored by SerializeObject and replays it into target through
        /// a read-only stream. target must implement IPersistable, or the cast throws
        /// InvalidCastException. The contents and version settings must match those used when
        /// writing.
        /// </summary>
        internal static void DeserializeObject(object target, SerializationInfo info)
        {
            byte[] data = (byte[])info.GetValue("Data", typeof(byte[]));
            MemoryStream stream = new MemoryStream(data, false);
            BinaryPersistReader reader = new BinaryPersistReader(stream);

            reader.FileContents = -1; //all contents
            reader.FileVersion = 3; //current version

            ((IPersistable)target).Serialize(false, reader);
        }

        /// <summary>
        /// Writes the whole object through a CompactPersister into memory and stores the bytes
        /// under "Data", the key that DeserializeObject reads.
        /// </summary>
        internal static void SerializeObject(object source, SerializationInfo info)
        {
            MemoryStream stream = new MemoryStream();
            CompactPersister writer = new CompactPersister(stream);

            writer.FileContents = -1; //write all
            writer.FileVersion = 3; //current version

            ((IPersistable)source).Serialize(true, writer);

            byte[] data = stream.ToArray();

            info.AddValue("Data", data);
        }
        #endregion

        #region io

        internal static bool IsNullOrEmptyString(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Requires text to match format exactly; with DateTimeStyles.None, leading or trailing
        /// whitespace makes the parse fail.
        /// </summary>
        internal static bool TryParseDate(string text, string format, CultureInfo culture, out DateTime result)
        {
            return DateTime.TryParseExact(text, format, culture, DateTimeStyles.None, out result);
        }

        internal static bool TryParseBool(string text, out bool result)
        {
            return bool.TryParse(text, out result);
        }

        internal static bool IsRightToLeft(CultureInfo culture)
        {
            return culture.TextInfo.IsRightToLeft;
        }

        internal static byte[] ReadFileBytes(string path)
        {
            return File.ReadAllBytes(path);
        }
        #endregion

        #region Update window with Windows calls

        /// <summary>
        /// Passes the same rectangle as both scroll area and clip area, so only pixels inside area
        /// move and the rest of the window is left alone. No update region is supplied and the
        /// invalidated rectangle is discarded; options is forwarded as the native flag word.
        /// </summary>
        internal static void ScrollControlArea(System.Windows.Forms.Control control, int dx, int dy, Rectangle area, ScrollOptions options)
        {
            ScrollRect rect = new ScrollRect();

            rect.Left = area.X;
            rect.Top = area.Y;
            rect.Right = area.Right;
            rect.Bottom = area.Bottom;

            ScrollRect rect2;

            PaintUtils.ScrollWindowEx(control.Handle, dx, dy, ref rect, ref rect, IntPtr.Zero, out rect2, (int)options);
        }
        #endregion

        #region drawing helpers

        /// <summary>
        /// Draws a flat border, then splits the inner area into a text area and an arrow button as
        /// wide as a scroll bar arrow on the right, and returns the text area. For bounds 100 wide
        /// and an arrow width of 17, the inner area is 98 wide, the text area 81, and the button
        /// starts right after it. Without visual styles the classic button is drawn 16 pixels wide,
        /// whatever the arrow width.
        /// </summary>
        internal static Rectangle DrawComboDropDownButton(Graphics graphics, Rectangle bounds, bool enabled)
        {
            int arrowWidth = SystemInformation.HorizontalScrollBarArrowWidth;

            ControlPaint.DrawBorder3D(graphics, bounds, Border3DStyle.Flat);

            bounds.Inflate(-1, -1);

            Rectangle textBounds = bounds;
            textBounds.Width -= arrowWidth;

            bounds.X = textBounds.Right;
            bounds.Width = arrowWidth;

            if (ComboBoxRenderer.IsSupported)
            {
                ComboBoxRenderer.DrawDropDownButton(graphics, bounds, enabled ? ComboBoxState.Normal : ComboBoxState.Disabled);
            }
            else
            {
                ControlPaint.DrawComboButton(graphics, bounds.Left, bounds.Top, 16, bounds.Height, enabled ? ButtonState.Normal : ButtonState.Inactive);
            }

            return textBounds;
        }

        internal static double ToOADateValue(DateTime value)
        {
            return (double)value.ToOADate();
        }

        internal static DateTime FromOADateValue(double value)
        {
            return DateTime.FromOADate(value);
        }

        internal static Color ColorFromName(string name)
        {
            return Color.FromName(name);
        }

        internal static Color ColorFromArgb(int alpha, int red, int green, int blue)
        {
            return Color.FromArgb(alpha, red, green, blue);
        }

        internal static Color ColorWithAlpha(int alpha, Color color)
        {
            return Color.FromArgb(alpha, color);
        }

        internal static Pen CreatePen(Color color, float width)
        {
            return new Pen(color, width);
        }

        internal static Pen CreatePenFromBrush(Brush brush)
        {
            return new Pen(brush);
        }

        internal static Pen ClonePen(Pen pen)
        {
            return (Pen)pen.Clone();
        }

        internal static bool IsSolidPen(Pen pen)
        {
            return pen.DashStyle == System.Drawing.Drawing2D.DashStyle.Solid;
        }

        internal static bool IsHighContrastEnabled()
        {
            return SystemInformation.HighContrast;
        }

        /// <summary>
        /// Prefers the file version from the assembly's file. A SecurityException, or an assembly
        /// with no file location, falls back to the assembly version.
        /// </summary>
        internal static Version GetProductVersion()
        {
            Assembly assembly = typeof(PaintUtils).Assembly;

            Version version = null;

            try
            {
                version = GetFileVersion(assembly);
            }

            catch (System.Security.SecurityException)
            {
                version = null; //failed to obtain the file version
            }

            if (version == null)
            {
                version = assembly.GetName().Version;
            }

            return version;
        }

        private static Version GetFileVersion(System.Reflection.Assembly assembly)
        {
            // Assemblies loaded from memory have an empty Location, in which case there is no file
            // to read.
            if (!string.IsNullOrEmpty(assembly.Location))
            {
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(assembly.Location);

                return new Version(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
            }

            return null;
        }


        /// <summary>
        /// Builds a new pen in the effect's border color with the source pen's width, copying only
        /// a non-solid dash style; other pen settings are not copied. The caller owns and must
        /// dispose the returned pen.
        /// </summary>
        internal static Pen CreateBorderPen(Pen pen, Color color, BorderEffect effect)
        {
            color = PaintUtils.GetBorderColor(effect, color);

            Pen p = new Pen(color, pen.Width);

            if (pen.DashStyle != System.Drawing.Drawing2D.DashStyle.Solid)
            {
                p.DashStyle = pen.DashStyle;
            }

            return p;
        }

        /// <summary>
        /// Returns HSL lightness in the range 0..1; the 0.5 threshold used elsewhere in this class
        /// splits dark colors from light ones.
        /// </summary>
        internal static float GetColorBrightness(Color color)
        {
            return color.GetBrightness();
        }

        /// <summary>
        /// Draws image faded and scaled to fit target while keeping its aspect ratio, centered,
        /// with a margin of a tenth of target on each side along the limiting dimension.
        /// </summary>
        internal static void DrawImageWithEffect(IGraphicsEx gx, Image image, Rectangle target, Color backColor, float alpha)
        {
            ImageAttributes imageAttributes = new ImageAttributes();
            var matrix1 = new ColorMatrix();

            // Matrix33 scales the alpha channel. A zero alpha selects a default fade: 0.1 on light
            // backgrounds and 0.075 on dark ones. Any other value is used directly as the opacity
            // factor.
            if (alpha == 0)
            {
                if (PaintUtils.GetColorBrightness(backColor) >= 0.5)
                {
                    matrix1.Matrix33 = 0.1f;
                }
                else
                {
                    matrix1.Matrix33 = 0.075f;
                }
            }
            else
            {
                matrix1.Matrix33 = alpha;
            }

            imageAttributes.SetColorMatrix(matrix1, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            int imageWidth = image.Width;
            int imageHeight = image.Height;
            int targetWidth = target.Width;
            int targetHeight = target.Height;

            var destRect = new Rectangle(0, 0, 0, 0);

            // Comparing cross products avoids floating-point division when deciding whether target
            // is relatively wider than the image. For a 200x100 target and a 50x50 image, 20000 >
            // 5000, so the height limits the size: Y moves down by 10, the height becomes 80, the
            // width 80, and X moves right by 60.
            if (targetWidth * imageHeight > targetHeight * imageWidth)
            {
                destRect.Y = target.Y + (targetHeight / 10);
                destRect.Height = targetHeight - (targetHeight / 5);

                destRect.Width = (destRect.Height * imageWidth) / imageHeight;
                destRect.X = target.X + ((targetWidth - destRect.Width) / 2);
            }
            else
            {
                destRect.X = target.X + (targetWidth / 10);
                destRect.Width = targetWidth - (targetWidth / 5);

                destRect.Height = (destRect.Width * imageHeight) / imageWidth;
                destRect.Y = target.Y + ((targetHeight - destRect.Height) / 2);
            }

            gx.Graphics.DrawImage(
                image,
                destRect,
                0, 0, imageWidth, imageHeight,
                GraphicsUnit.Pixel,
                imageAttributes
            );
        }

        internal static double GetLogarithm(double value, double newBase)
        {
            return Math.Log(value, newBase);
        }

        internal static int Identity(int value)
        {
            return value;
        }

        #endregion

        /// <summary>
        /// Win32 clipboard imports used by SetClipboardHandle; the private constructor keeps the
        /// class from being instantiated.
        /// </summary>
        internal sealed class ClipboardNative
        {
            [DllImport("user32")]
            public static extern IntPtr SetClipboardData(int uFormat, IntPtr hMem);

            [DllImport("user32")]
            public static extern bool OpenClipboard(IntPtr hWndNewOwner);

            [DllImport("user32")]
            public static extern bool CloseClipboard();

            [DllImport("user32")]
            public static extern bool EmptyClipboard();

            private ClipboardNative()
            {
            }
        }

        /// <summary>
        /// Layout modes handled by DrawImageLayout; the numeric values are explicit and contiguous
        /// from 0 to 4.
        /// </summary>
        internal enum ImageLayout2 : int
        {
            Stretch = 0,
            TopLeft = 1,
            TileTop = 2,
            Center = 3,
            Effect = 4,
        }

        /// <summary>
        /// Sequential layout of four ints in left, top, right, bottom order, passed by ref to
        /// ScrollWindowEx.
        /// </summary>
        private struct ScrollRect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }
}
