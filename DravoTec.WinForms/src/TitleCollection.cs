using System;
using System.Drawing;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// A title of the chart or of a bar, docked on one of its sides.
	/// </summary>
	public class TitleDockable : Title
	{
	}

	/// <summary>
	/// The titles of the chart (Chart.Titles) or of a dockable bar; they are laid out and painted
	/// in collection order, each taking its slot from the side it is docked to.
	/// </summary>
	public class TitleCollection : RequiresAmbientCollection, IRequiresFrameAmbient
	{
		IFrameAmbient m_frameAmbient;

		public TitleCollection() : base(null, true, RepaintFlags.Title)
		{
		}

		public new TitleDockable this[int index]
		{
			get { return (TitleDockable) base[index]; }
		}

		public int Add(TitleDockable title)
		{
			return base.Add(title);
		}

		protected override object NewItem()
		{
			return new TitleDockable();
		}

		/// <summary>
		/// A bar's titles take the bar as their frame ambient instead of the chart's ambient.
		/// </summary>
		protected override void PrepareItemBeforeAdding(object item, int index)
		{
			base.PrepareItemBeforeAdding(item, index);
			if (m_frameAmbient != null)
				AmbientUtils.SetFrameAmbient(item, m_frameAmbient);
		}

		void IRequiresFrameAmbient.SetAmbient(IFrameAmbient ambient)
		{
			m_frameAmbient = ambient;
			foreach (object title in this)
				AmbientUtils.SetFrameAmbient(title, ambient);
		}

		/// <summary>
		/// The first title docked at the given side with any of the given flags.
		/// </summary>
		internal Title Find(DockArea dock, TitleFlags flags)
		{
			foreach (Title title in this)
			{
				if (title.Dock == dock && (title.Flags & flags) != 0)
					return title;
			}
			return null;
		}

		/// <summary>
		/// Adds the space the titles need on the sides in flags to the edges of margins (X, Y,
		/// Width and Height hold left, top, right and bottom); returns the widest title text.
		/// </summary>
		internal int DoPaint(IGraphicsEx gx, RepaintFlags flags, ref Rectangle margins)
		{
			int width = 0;
			foreach (Title title in this)
				title.AccumulateLayout(gx, flags, ref margins, ref width);
			return width;
		}

		/// <summary>
		/// Paints the titles, each taking its slot from the rectangle of its side.
		/// </summary>
		internal void PaintTitles(SeriesMarkPainter painter, Rectangle[] rects)
		{
			Rectangle all = Rectangle.Empty;
			foreach (Title title in this)
				title.DrawLayout(painter, rects, ref all, true, HighlightState.Normal);
		}

		/// <summary>
		/// With a detecting painter, the title drawn over the detection point, or null.
		/// </summary>
		internal IUIObject HitTest(SeriesMarkPainter painter, Rectangle[] rects)
		{
			Rectangle all = Rectangle.Empty;
			foreach (Title title in this)
			{
				title.DrawLayout(painter, rects, ref all, true, HighlightState.Normal);
				if (painter.DetectCheck())
					return title;
			}
			return null;
		}
	}
}
