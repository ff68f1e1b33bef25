namespace DravoTec.WinForms.Annotation {
	using System.Drawing;
	using System.Drawing.Design;

	using DravoTec.WinForms;
	using DravoTec.WinForms.Internal;
	

	/// <summary>
	/// Represents an annotation circle.
	/// </summary>
	public sealed class AnnotationCircle : AnnotationObject
	{

		/// <summary>
		/// Paints the AnnotationObject onto a screen.
		/// </summary>
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			// An ellipse dragged up or left has a negative size. It is normalized so it still
			// fills its box.
			Rectangle rect = this.NormalizeRectangle(r);
			// The fill is drawn first, so the border pen stays visible over the interior.
			gx.FillEllipse(this.FillBrush, rect.X, rect.Y, rect.Width, rect.Height);
			gx.DrawEllipse(this.BorderPen, rect.X, rect.Y, rect.Width, rect.Height);
		}

		/// <summary>
		/// Initializes a new instance of the AnnotationCircle class.
		/// </summary>
		public AnnotationCircle()
		{
		}

	}

}
