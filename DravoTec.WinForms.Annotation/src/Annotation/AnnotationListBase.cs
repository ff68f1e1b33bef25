using System.Collections;
using System.Drawing;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// A list of annotation objects of one Annotations component: the objects on the chart, the
	/// selection, or the members of a group. The list is painted in order, so the last object is
	/// the topmost.
	/// </summary>
	public class AnnotationListBase : CollectionBase
	{
		private Annotations annotations;

		/// <summary>Dirty flag: set when the objects change, read and cleared through Annotations.IsDirty.</summary>
		internal bool b;

		public AnnotationListBase(Annotations annotations)
		{
			this.annotations = annotations;
		}

		internal virtual Annotations Annotations
		{
			get
			{
				return annotations;
			}
			set
			{
				annotations = value;
			}
		}

		public AnnotationObject this[int index]
		{
			get
			{
				return (AnnotationObject)List[index];
			}
		}

		/// <summary>
		/// Adds the object at the end (on top). In a list that belongs to an Annotations component
		/// the object takes that owner, so new and pasted objects reach the chart; a group's list
		/// has none, and its members are owned when the group is.
		/// </summary>
		public int Add(AnnotationObject annotationObject)
		{
			if (this.Annotations != null && annotationObject.OwnerCollection != this.Annotations)
				annotationObject.SetOwner(this.Annotations);
			return List.Add(annotationObject);
		}

		public void Remove(AnnotationObject annotationObject)
		{
			List.Remove(annotationObject);
		}

		public bool Contains(AnnotationObject annotationObject)
		{
			return List.Contains(annotationObject);
		}

		/// <summary>
		/// The topmost object at point, or null; flag gets the hit of the last object tested.
		/// </summary>
		internal virtual AnnotationObject HitTest(Point point, ref HitFlag flag)
		{
			for (int i = Count - 1; i >= 0; i--)
			{
				AnnotationObject annotationObject = this[i];
				flag = annotationObject.HitTest(point);
				if (flag > 0)
					return annotationObject;
			}
			return null;
		}
	}
}
