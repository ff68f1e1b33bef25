/*
 * Holds the annotations currently selected in a chart and fans each internal operation out to
 * every member. This lets attribute edits, moves, resizes, flips, rotations, painting and attach
 * changes apply to the whole selection in one call. Two methods behave differently: GetAttribute
 * reads only the first member, and GetBounds combines the visible members into one rectangle.
 */
namespace DravoTec.WinForms.Annotation
{
	using System.Drawing;
	using scg = System.Collections.Generic;
	using System.Security;
	using DravoTec.WinForms.Internal;

	/// <summary>Used to store a selection of annotations in a document</summary>
	public class SelectionList : AnnotationListBase
	{
		/// <summary>Initializes a new instance of the SelectionList class</summary>
		/// <param name="annotations">The collection of annotations in the Chart</param>
		public SelectionList(Annotations annotations) : base(annotations)
		{
		}
		internal void ResetEach()
		{
			foreach (AnnotationObject item in this)
				item.InvalidateObject();
		}
		/// <summary>
		/// Returns the value from the first member only, or null when the selection is empty.
		/// </summary>
		internal object GetAttribute(StdAttr attr, int index)
		{
			foreach (AnnotationObject ann in this)
			{
				return ann.GetAttribute(attr, index);
			}
			return null;
		}
		
		internal void SetAttribute(StdAttr attr, int index, object value)
		{
			foreach (AnnotationObject ann in this)
				ann.SetAttribute(attr, index, value);
		}
		internal void SetExternalUIObject(IUIObject uio)
		{
			foreach (AnnotationObject ann in this)
				ann.ExternalUIObject = uio;
		}
		
		/// <summary>
		/// Unions the bounds of visible members only. Rectangle.Empty comes back when no member is
		/// visible.
		/// </summary>
		internal Rectangle GetBounds()
		{
			Rectangle br = Rectangle.Empty;
			foreach (AnnotationObject ann in this)
			{
				if (ann.Visible)
				{
					Rectangle b = ann.Bounds;
					if (br.IsEmpty)
						br = b;
					else
						br = Rectangle.Union(br, b);
				}
			}
			return br;
		}
			
		internal void Transform(int x, int y, bool moveOnlyX, bool moveOnlyY)
		{
			foreach (AnnotationObject ann in this)
				ann.MoveBy(x, y, moveOnlyX, moveOnlyY);
		}
		/// <summary>
		/// A SecurityException from any member ends the outline pass silently, and the remaining
		/// members are not drawn.
		/// </summary>
		internal void PaintAll(IGraphicsEx gx)
		{
			try
			{
				foreach (AnnotationObject item in this)
					item.DrawOutline(gx);
			}
			catch (SecurityException)
			{
			}
		}
		internal void DrawOverlay(IGraphicsEx gx)
		{
			foreach (AnnotationObject item in this)
				item.PaintObject(gx);
		}
	/// <summary>
	/// Calls FlipOrRotate on every member with the same arguments.
	/// </summary>
	internal void ApplyFlag(bool to, int otherIndex)
	{
			foreach (AnnotationObject item in this)
			{
				item.FlipOrRotate(to, otherIndex);
			}
		}
		internal void ApplyPoint(bool all, Point offset)
		{
			foreach (AnnotationObject ao in this)
				ao.RotateAround(all, offset);
		}
		/// <summary>
		/// Resizes every member through ResizeBy using the given offset, the axis flag and the hit
		/// mode.
		/// </summary>
		internal void HitTest(int x, int y, bool onlyX, HitFlag hitMode)
		{
			foreach (AnnotationObject ao in this)
				ao.ResizeBy(x, y, onlyX, hitMode);
		}
		internal void AttachAll(AttachMode mode)
		{
			// Passes null as the second argument to SetAttach for every member.
			foreach (AnnotationObject ao in this)
				ao.SetAttach(mode, null);
		}
	}
}
