/*
 * Static integer geometry helpers for annotations. They cover flag masking, rectangle inflation,
 * area and scale checks, clipping a segment to a rectangle, and persisting a rectangle through
 * IPersistBase. ClipSegment trims the segment one edge at a time through IntersectVertical and
 * IntersectHorizontal, which return Point.Empty when there is no usable crossing. The helpers keep
 * no state and change their arguments in place through ref parameters.
 */
using System;
using System.Drawing;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;


namespace DravoTec.WinForms.Annotation
{
	internal class GeometryHelper
	{
		/// <summary>
		/// With set the mask bits are ORed in; otherwise they are cleared, e.g. flags 0110 with
		/// mask 0010 and set false gives 0100.
		/// </summary>
		internal static AnnotationFlags CombineFlags (AnnotationFlags flags, AnnotationFlags mask, bool set)
		{
			if (!set)
				return (AnnotationFlags) ((int) flags & ~((int) mask));
			return (flags | mask);
		}

		/// <summary>
		/// Each amount takes the rectangle's direction, so an inverted rectangle also grows: X=10,
		/// Width=-4 inflated by 2 becomes X=12, Width=-8, spanning 12 down to 4.
		/// </summary>
		internal static void InflateRectangle (ref Rectangle rect, int width, int height)
		{
			rect.Inflate (((rect.Left <= rect.Right) ? width : -width), ((rect.Top <= rect.Bottom) ? height : -height));
		}

		/// <summary>
		/// Only a zero width or height counts; negative sizes still report area.
		/// </summary>
		internal static bool HasNoArea (Rectangle rect)
		{
			if (rect.Width != 0)
				return rect.Height == 0;
			return true;
		}

		/// <summary>
		/// Returns false, leaving both points untouched, when neither endpoint lies in bounds.
		/// Otherwise it clips against the left, right, top and bottom edges in turn. Each step uses
		/// the points moved by earlier steps and replaces the endpoint on that edge's outer side.
		/// </summary>
		internal static bool ClipSegment (ref Point start, ref Point end, ref Rectangle bounds)
		{
			Point point = default;

			if (!bounds.Contains (start) && !bounds.Contains (end))
				return false;

			if (start.X < bounds.Left || end.X < bounds.Left) {
				point = IntersectVertical (ref start, ref end, ref bounds, bounds.Left);
				if (!point.IsEmpty) {
					if (start.X < end.X)
						start = point;
					else
						end = point;
				}
			}

			if (start.X > bounds.Right || end.X > bounds.Right) {
				point = IntersectVertical (ref start, ref end, ref bounds, bounds.Right);
				if (!point.IsEmpty) {
					if (start.X < end.X)
						end = point;
					else
						start = point;
				}
			}

			if (start.Y < bounds.Top || end.Y < bounds.Top) {
				point = IntersectHorizontal (ref start, ref end, ref bounds, bounds.Top);
				if (!point.IsEmpty) {
					if (start.Y < end.Y)
						start = point;
					else
						end = point;
				}
			}

			if (start.Y > bounds.Bottom || end.Y > bounds.Bottom) {
				point = IntersectHorizontal (ref start, ref end, ref bounds, bounds.Bottom);
				if (!point.IsEmpty) {
					if (start.Y < end.Y)
						end = point;
					else
						start = point;
				}
			}

			return true;
		}

		private static Point IntersectVertical (ref Point start, ref Point end, ref Rectangle bounds, int x)
		{
			int y = 0;

			if (end.X == start.X)
				return Point.Empty;

			// This interpolates with integer division and multiplies first, so it truncates once:
			// (0,0) to (10,20) at x=5 gives y=10.
			y = start.Y + (end.Y - start.Y) * (x - start.X) / (end.X - start.X);

			// A crossing outside the rectangle's vertical span is not on its edge, so it is
			// discarded.
			if (y >= bounds.Top && y <= bounds.Bottom) {
				return new Point (x, y);
			}

			return Point.Empty;
		}

		private static Point IntersectHorizontal (ref Point start, ref Point end, ref Rectangle bounds, int y)
		{
			int x = 0;

			if (end.Y == start.Y)
				return Point.Empty;

			x = start.X + (end.X - start.X) * (y - start.Y) / (end.Y - start.Y);

			if (x >= bounds.Left && x <= bounds.Right) {
				return new Point (x, y);
			}

			return Point.Empty;
		}

		/// <summary>
		/// Fields are copied into locals because Serialize takes ref arguments. Both directions use
		/// the same keys, prefix plus Left, Top, Width and Height, in the same order.
		/// </summary>
		internal static void SerializeBounds (bool saving, IPersistBase persist, string prefix, ref Rectangle bounds)
		{
			int x = 0;
			int y = 0;
			int width = 0;
			int height = 0;

			if (!saving) {
				persist.Serialize (prefix + "Left", ref x, 0);
				persist.Serialize (prefix + "Top", ref y, 0);
				persist.Serialize (prefix + "Width", ref width, 0);
				persist.Serialize (prefix + "Height", ref height, 0);
				bounds.X = x;
				bounds.Y = y;
				bounds.Width = width;
				bounds.Height = height;
			} else {
				x = bounds.X;
				y = bounds.Y;
				width = bounds.Width;
				height = bounds.Height;
				persist.Serialize (prefix + "Left", ref x, 0);
				persist.Serialize (prefix + "Top", ref y, 0);
				persist.Serialize (prefix + "Width", ref width, 0);
				persist.Serialize (prefix + "Height", ref height, 0);
			}
		}

		/// <summary>
		/// It multiplies before dividing by the old scale, e.g. X=30 with new 4 and old 3 becomes
		/// 40. Nothing changes when either scale is Point.Empty.
		/// </summary>
		internal static void ScaleRectangle (ref Rectangle rect, Point newScale, Point oldScale)
		{
			if (newScale.IsEmpty || oldScale.IsEmpty)
				return;
			rect.X = rect.X * newScale.X / oldScale.X;
			rect.Width = rect.Width * newScale.X / oldScale.X;
			rect.Y = rect.Y * newScale.Y / oldScale.Y;
			rect.Height = rect.Height * newScale.Y / oldScale.Y;
		}
	}
}
