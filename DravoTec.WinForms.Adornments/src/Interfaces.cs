using System.Drawing;

namespace DravoTec.WinForms.Adornments
{
    /// <summary>
    /// Paints the corners and the sides of an image border.
    /// </summary>
    public interface IBorderPainter
    {
        void DrawCorner(Graphics graphics, Point point, ContentAlignment alignment);
        void DrawMiddle(Graphics graphics, Rectangle rect, ContentAlignment alignment);
        Size GetSize(ContentAlignment alignment);
    }
}
