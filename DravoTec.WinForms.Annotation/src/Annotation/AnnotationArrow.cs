/*
 * Draws an arrow annotation as a straight line between its rectangle's top-left and bottom-right
 * corners, with optional arrowheads. Caps are kept in serializable wrappers, set on the border pen
 * when painting and persisted by Serialize. DrawOutline shows a reversible screen-space line, and
 * two endpoint squares serve both selection painting and hit testing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>Represents an arrow annotation object. </summary>
public sealed class AnnotationArrow: AnnotationObject
{
	/// <summary>Returns or sets the arrowhead style used at the start of the arrow. </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public AdjustableArrowCap StartCap
	{
		get
		{
			return startCap == null ? null : startCap.arrowCap;
		}

		set
		{
			if (value == null)
			{
				startCap = null;
			}
			else
			{
				// The cap is wrapped so that Serialize can persist it, and the getter hands back
				// the wrapped cap.
				startCap = new SerializableArrowCap(value);
			}
		}
	}

	/// <summary>Returns or sets the arrowhead style used at the end of the arrow. </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public AdjustableArrowCap EndCap
	{
		get
		{
			return endCap == null ? null : endCap.arrowCap;
		}

		set
		{
			if (value == null)
			{
				endCap = null;
			}
			else
			{
				endCap = new SerializableArrowCap(value);
			}
		}
	}

	protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
	{
		// A cap is set on the shared BorderPen only when one is present.
		if (startCap != null)
		{
			BorderPen.CustomStartCap = startCap.arrowCap;
		}

		if (endCap != null)
		{
			BorderPen.CustomEndCap = endCap.arrowCap;
		}

		// The direction follows r's corner order, so a negative width or height reverses the
		// arrow.
		gx.DrawLine(BorderPen, r.Left, r.Top, r.Right, r.Bottom);
	}

	internal override void DrawOutline(IGraphicsEx gx)
	{
		Control control = (Control)Container.Window;
		Color backColor = control.BackColor;
		// DrawReversibleLine works in screen coordinates, so the endpoints and the client-area
		// clip are converted first. Drawing the same line again undoes it.
		Rectangle clip = control.RectangleToScreen(control.ClientRectangle);
		Rectangle bounds = CurrentBounds;
		Point start = control.PointToScreen(new Point(bounds.Left, bounds.Top));
		Point end = control.PointToScreen(new Point(bounds.Right, bounds.Bottom));
		if (GeometryHelper.ClipSegment(ref start, ref end, ref clip))
		{
			ControlPaint.DrawReversibleLine(start, end, backColor);
		}
	}

	internal override HitFlag HitTestHandles(Point point)
	{
		if (!IsVisible)
		{
			return HitFlag.NoHit;
		}

		if (!IsSelected)
		{
			return HitFlag.NoHit;
		}

		if ((Flags & AnnotationFlags.AllowModify) != AnnotationFlags.AllowModify)
		{
			return HitFlag.NoHit;
		}

		// Each handle is a 6x6 square centred on an endpoint. The top-left end is tested first, so
		// it wins when the two ends overlap.
		Rectangle handle = Rectangle.Empty;
		Rectangle bounds = CurrentBounds;
		handle.Y = bounds.Top - 3;
		handle.X = bounds.Left - 3;
		handle.Width = 6;
		handle.Height = 6;
		if (handle.Contains(point))
		{
			return HitFlag.TopLeft;
		}

		handle.Y = bounds.Bottom - 3;
		handle.X = bounds.Right - 3;
		handle.Width = 6;
		handle.Height = 6;
		if (handle.Contains(point))
		{
			return HitFlag.BottomRight;
		}

		return HitFlag.NoHit;
	}

	internal override void PaintSelection(IGraphicsEx gx)
	{
		// These squares must match the ones tested in HitTestHandles.
		Rectangle handle = Rectangle.Empty;
		Rectangle bounds = CurrentBounds;
		handle.Y = bounds.Top - 3;
		handle.X = bounds.Left - 3;
		handle.Width = 6;
		handle.Height = 6;
		gx.FillRectangle(Brushes.Black, handle);
		handle.Y = bounds.Bottom - 3;
		handle.X = bounds.Right - 3;
		handle.Width = 6;
		handle.Height = 6;
		gx.FillRectangle(Brushes.Black, handle);
	}

	internal override Rectangle Bounds
	{
		get
		{
			// The bounds grow by each cap's width and height, truncated to int, so the arrowheads
			// are included. A 5x5 cap turns 100x50 into 110x60.
			Rectangle bounds = base.Bounds;
			if (startCap != null)
			{
				bounds.Inflate((int)startCap.arrowCap.Width, (int)startCap.arrowCap.Height);
			}

			if (endCap != null)
			{
				bounds.Inflate((int)endCap.arrowCap.Width, (int)endCap.arrowCap.Height);
			}

			return bounds;
		}
	}


	protected override void Serialize(bool saving, IPersistBase pers)
	{
		base.Serialize(saving, pers);
		// The base fields are handled first, then each cap under its own key, and the result is
		// assigned back.
		startCap = (SerializableArrowCap)pers.Serialize("StartCap", startCap, null, ObjFlags.Custom);
		endCap = (SerializableArrowCap)pers.Serialize("EndCap", endCap, null, ObjFlags.Custom);
	}

	private SerializableArrowCap startCap;
	private SerializableArrowCap endCap;

	public AnnotationArrow(): base()
	{
		startCap = null;
		// By default there is no start cap and the end cap is a filled 5x5 arrowhead.
		endCap = new SerializableArrowCap(new AdjustableArrowCap(5, 5, true));
	}
}
}
