namespace DravoTec.WinForms.Annotation {
	using System.Drawing;
	using System.Drawing.Design;

	using DravoTec.WinForms;
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// Represents an annotation rectangle.
	/// </summary>
	public sealed class AnnotationRectangle : AnnotationObject
	{

		/// <summary>
		/// Paints the AnnotationObject onto a screen.
		/// </summary>
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			// A rectangle dragged up or left has negative size. It is normalized first so the fill
			// and border draw at all.
			Rectangle rect = this.NormalizeRectangle(r);
			// Fill comes before border so the border stays visible on top.
			gx.FillRectangle(this.FillBrush, rect.X, rect.Y, rect.Width, rect.Height);
			gx.DrawRectangle(this.BorderPen, rect.X, rect.Y, rect.Width, rect.Height);
		}

		/// <summary>
		/// Initializes a new instance of the AnnotationRectangle class.
		/// </summary>
		public AnnotationRectangle()
		{
		}

	}

}
