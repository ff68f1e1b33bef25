/*
 * Groups several annotation objects into one that paints, hit-tests, moves, resizes, flips and
 * rotates them as a unit. The contained objects live in Selection, and most attribute reads and
 * writes are forwarded to that list. Geometry changes run the base implementation on the group's
 * own bounds first, then apply the same change to each child. For resize, SetBoundsRaw maps every
 * child proportionally from the group's old rectangle into its new one.
 */
namespace DravoTec.WinForms.Annotation {
	using System.Drawing;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;

	using DravoTec.WinForms;
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// Represents an annotation group that can contain multiple annotation symbols.
	/// </summary>
	public sealed class AnnotationGroup : AnnotationObject
	{

		/// <summary>
		/// Holds the contained objects; it is the single store that painting, hit testing,
		/// attributes and serialization all go through.
		/// </summary>
		internal SelectionList Selection;

		/// <summary>
		/// Initializes a new instance of the AnnotationGroup class.
		/// </summary>
		public AnnotationGroup()
		{
			this.Selection = new SelectionList(null);
		}

		/// <summary>
		/// Initializes a new instance of the AnnotationGroup class.
		/// </summary>
		/// <param name="annotationObjects">AnnotationObject array.</param>
		public AnnotationGroup(AnnotationObject[] annotationObjects) : this()
		{
			// A null array throws here, and an empty array leaves an empty list; RecalcBounds then
			// derives the group rectangle from whatever was added.
			for (int i = 0; i < annotationObjects.Length; i++)
				this.Selection.Add(annotationObjects[i]);
			this.RecalcBounds();
		}

		/// <summary>
		/// Paints the AnnotationObject onto a screen.
		/// </summary>
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
		}

		internal override bool ScaleTo(Point start, Point end) 
		{
			// Uses |= rather than || so every child is scaled even after an earlier call has
			// already reported a change.
			bool changed = base.ScaleTo(start, end);
			foreach (AnnotationObject annotationObj in this.Selection)
				changed |= annotationObj.ScaleTo(start, end);
			return changed;
		}

		internal override void RestoreBounds() 
		{
			base.RestoreBounds();
			foreach (AnnotationObject annotationObj in this.Selection)
				annotationObj.RestoreBounds();
		}

		/// <summary>
		/// Grows the group rectangle just enough to cover the new child; for example group
		/// (10,10,50,50) plus child (0,20,30,80) gives X 0, width 60, and height 100-10=90, so
		/// (0,10,60,90).
		/// </summary>
		internal void AddObject(AnnotationObject annotationObject)
		{
			this.Selection.Add(annotationObject);
			Rectangle bounds = annotationObject.Bounds;
			Rectangle r = this.CurrentBounds;
			if (bounds.X < r.X)
				{ r.Width += r.X - bounds.X; r.X = bounds.X; }
			if (bounds.Y < r.Y)
				{ r.Height += r.Y - bounds.Y; r.Y = bounds.Y; }
			if (bounds.Right > r.Right)
				r.Width = bounds.Right - r.Left;
			if (bounds.Bottom > r.Bottom)
				r.Height = bounds.Bottom - r.Top;
			// All three bounds are set to the same rectangle so snapping and display start from
			// the enlarged area.
			this.CurrentBounds = r; this.SnapBounds = r; this.DisplayBounds = r;
		}

		/// <summary>
		/// Gets the list of annotation objects contained in the group.
		/// </summary>
		public AnnotationListBase List
		{
			get
			{
				return this.Selection;
			}
		}

		/// <summary>
		/// Gets or sets the border of the annotation group.
		/// </summary>
		public override Line Border
		{
			get
			{
				// The getter reads the attribute at index 0 from the list, and the setter writes
				// it across the list.
				return (Line)this.Selection.GetAttribute(StdAttr.Border, 0);
			}
			set
			{
				this.Selection.SetAttribute(StdAttr.Border, 0, value);
			}
		}

		/// <summary>
		/// Returns a System.Drawing.Color that represents the color of the annotation.
		/// </summary>
		public override Color Color
		{
			get
			{
				return (Color)this.Selection.GetAttribute(StdAttr.Color, 0);
			}
			set
			{
				this.Selection.SetAttribute(StdAttr.Color, 0, value);
			}
		}

		/// <summary>
		/// Returns a HatchStyle that represents the interior fill pattern of the annotation.
		/// </summary>
		public override HatchStyle Pattern
		{
			get
			{
				return (HatchStyle)this.Selection.GetAttribute(StdAttr.Pattern, 0);
			}
			set
			{
				this.Selection.SetAttribute(StdAttr.Pattern, 0, value);
			}
		}

		/// <summary>
		/// Represents an annotation hyperlink.
		/// </summary>
		public override Link Link
		{
			get
			{
				Link link = base.Link;
				// Reading the link also pushes the group's own link into the list.
				this.Selection.SetAttribute(StdAttr.Link, 0, link);
				return link;
			}
		}

		/// <summary>
		/// Represents inplace editor associated with the annotation group.
		/// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public override IUIObject ExternalUIObject
		{
			get
			{
				return base.ExternalUIObject;
			}
			set
			{
				base.ExternalUIObject = value;
				// The new editor is forwarded to the contained objects as well as stored on the
				// group.
				this.Selection.SetExternalUIObject(value);
			}
		}

		internal override object GetAttribute(StdAttr attribute, int index) 
		{
			return this.Selection.GetAttribute(attribute, index);
		}

		internal override void SetAttribute(StdAttr attribute, int index, object value) 
		{
			this.Selection.SetAttribute(attribute, index, value);
		}

		internal override HitFlag HitTest(Point point) 
		{
			// An invisible group is never hit; otherwise the first child, in list order, whose
			// result is above NoHit decides the result.
			if (!this.IsVisible)
				return HitFlag.NoHit;
			HitFlag hit;
			foreach (AnnotationObject annotationObj in this.Selection)
				if ((hit = annotationObj.HitTest(point)) > HitFlag.NoHit)
					return hit;
			return HitFlag.NoHit;
		}

		internal override void PaintObject(IGraphicsEx gx) 
		{
			object currentObject = null;
			bool restore = false;
			// CurrentObject is swapped to the group only when a link or owner event needs it, and
			// is restored afterwards.
			if ((this.LinkInstance != null) || this.OwnerCollection.HasEvent) {
				currentObject = gx.CurrentObject;
				gx.CurrentObject = this;
				restore = true;
			}
			if (this.IsVisible)
				this.Selection.DrawOverlay(gx);
			if (restore)
				gx.CurrentObject = currentObject;
		}

		internal override void DrawOutline(IGraphicsEx gx)
		{
			if (this.IsVisible)
				this.Selection.PaintAll(gx);
		}

		internal override bool CanResize() 
		{
			return true;
		}

		internal override void MoveBy(int dx, int dy, bool commit, bool snap) 
		{
			base.MoveBy(dx, dy, commit, snap);
			this.Selection.Transform(dx, dy, commit, snap);
		}

		internal override void ResizeBy(int dx, int dy, bool commit, HitFlag handle, bool snap) 
		{
			base.ResizeBy(dx, dy, commit, handle, snap);
			// Only a committed resize pushes the new rectangle down to the children through
			// SetBoundsRaw.
			if (commit)
				this.SetBoundsRaw(this.CurrentBounds, commit);
		}

		internal override void FlipOrRotate(bool vertical, int axis) 
		{
			base.FlipOrRotate(vertical, axis);
			// An axis of -1 means use the group's own bounds; the value passed on is the sum of
			// the two edges, e.g. top 10 and bottom 50 give 60.
			if (axis == -1)
			{
				Rectangle bounds = this.CurrentBounds;
				if (vertical)
				{
					axis = bounds.Top;
					axis = axis + bounds.Bottom;
				}
				else
				{
					axis = bounds.Left;
					axis = axis + bounds.Right;
				}
			}
			this.Selection.ApplyFlag(vertical, axis);
		}

		internal override void RotateAround(bool clockwise, Point center) 
		{
			// An empty point selects the group's centre, e.g. left 10 and right 40 give X 25.
			if (center.IsEmpty)
			{
				Rectangle bounds = this.CurrentBounds;
				center.X = (bounds.Left + bounds.Right) / 2;
				center.Y = (bounds.Top + bounds.Bottom) / 2;
			}
			base.RotateAround(clockwise, center);
			this.Selection.ApplyPoint(clockwise, center);
		}

		internal override void SetBoundsRaw(Rectangle bounds, bool commit)
		{
			Size newSize = Size.Empty;
			Point newOrigin = Point.Empty;
			Rectangle childBounds = Rectangle.Empty;
			// Old position and size must be captured before base.SetBoundsRaw replaces them,
			// because the child mapping is relative to them.
			Point oldPosition = this.Position;
			Size oldSize = this.Size;
			base.SetBoundsRaw(bounds, commit);
			newSize.Width = bounds.Right - bounds.Left;
			newSize.Height = bounds.Bottom - bounds.Top;
			newOrigin.X = bounds.Left;
			newOrigin.Y = bounds.Top;
			foreach (AnnotationObject annotationObj in this.Selection) 
			{
				childBounds = annotationObj.Rectangle;
				// Each edge is scaled from the old box into the new one. With an old box at
				// (10,10) sized 100x50 and new bounds (0,0,200,100), a child left edge at 60 maps
				// to 200*50/100=100 and a right edge at 110 maps to 200. A zero old width or
				// height makes this division throw.
				int right = newSize.Width * (childBounds.Right - oldPosition.X) / oldSize.Width + newOrigin.X;
				int bottom = newSize.Height * (childBounds.Bottom - oldPosition.Y) / oldSize.Height + newOrigin.Y;
				childBounds.X = newSize.Width * (childBounds.Left - oldPosition.X) / oldSize.Width + newOrigin.X;
				childBounds.Width = right - childBounds.X;
				childBounds.Y = newSize.Height * (childBounds.Top - oldPosition.Y) / oldSize.Height + newOrigin.Y;
				childBounds.Height = bottom - childBounds.Y;
				annotationObj.SetBoundsRaw(childBounds, commit);
			}
		}

		internal override void SetOwner(Annotations owner) 
		{
			// The list and every child get the same owner.
			base.SetOwner(owner);
			((AnnotationListBase)this.Selection).Annotations = owner;
			foreach (AnnotationObject annotationObj in this.Selection)
				annotationObj.SetOwner(owner);
		}

		/// <summary>
		/// Recalculates the bounds of the AnnotationGroup.
		/// </summary>
		public void RecalcBounds()
		{
			// Rebuilds the rectangle from the union the list reports, then refreshes the derived
			// bounds.
			this.CurrentBounds = this.Selection.GetBounds();
			this.UpdateBounds();
		}

		/// <summary>
		/// Serializes the annotation to/from a XML file.
		/// </summary>
		protected override void Serialize(bool saving, IPersistBase pers)
		{
			base.Serialize(saving, pers);
			// On load, Selection is replaced by the list the persister returns.
			this.Selection = (SelectionList)pers.Serialize("List", this.Selection, null, ObjFlags.SerializeI1 | ObjFlags.UsePersistCollection);
		}

	}

}
