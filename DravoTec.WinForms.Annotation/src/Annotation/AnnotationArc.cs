/*
 * Paints an arc annotation as one quarter of an ellipse covering the annotation rectangle, with an
 * optional filled pie under the border arc.
 */
using System.Drawing;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>Represents an arc annotation object. </summary>
public sealed class AnnotationArc: AnnotationObject
{
	protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
	{
		double startAngle = 90d;
		if (GeometryHelper.HasNoArea(r))
		{
			return;
		}

		Rectangle arcRect = NormalizeRectangle(r);
		int width = arcRect.Width;
		int height = arcRect.Height;
		// The ellipse is twice the rectangle's size and is shifted so that one quadrant lies on r.
		// The signs of r's width and height pick that quadrant and its start angle. For example, a
		// 10x10 r gives a 20x20 ellipse, moved up 10, with a start of 90°.
		arcRect.Width = 2 * width;
		arcRect.Height = 2 * height;
		if (r.Width >= 0)
		{
			if (r.Height >= 0)
			{
				arcRect.Y -= height;
			}
			else
			{
				startAngle = 180d;
			}
		}
		else
		{
			arcRect.X -= width;
			if (r.Height >= 0)
			{
				arcRect.Y -= height;
				startAngle = 0d;
			}
			else
			{
				startAngle = 270d;
			}
		}

		if (FillColor != Color.Transparent)
		{
			gx.FillPie(FillBrush, arcRect, startAngle, 90d);
		}

		gx.DrawArc(BorderPen, arcRect.X, arcRect.Y, arcRect.Width, arcRect.Height, startAngle, 90d);
	}
}
}
