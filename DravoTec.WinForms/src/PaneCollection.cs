using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Represents the collection of panes.
	/// </summary>
	public sealed class PaneCollection:
		RequiresAmbientCollection,
		IListPersist,
		ICollectionEditable
	{
		internal PaneCollection(IAmbient ambient, bool addDefault) : base(ambient, true, RepaintFlags.repaintAll|RepaintFlags.forceAll)
		{
			// With addDefault false the collection starts empty, and Clear would then fail on
			// index 0.
			if (addDefault)
				base.Add(NewItem());
		}
		internal PaneCollection(IAmbient ambient) : this(ambient, true)
		{
		}
		#region Persistence
		int IListPersist.GetIndexes(out string[] indexNames)
		{
			indexNames = new string[1] { "index" };
			return 1;
		}

		void IListPersist.SetItem(int[] indexes, object item)
		{
			this.Add((Pane)item);
		}

		void IListPersist.EnumeratedItemToIndex(object item, out int[] indexes, out object data)
		{
			indexes = new int[1];
			data = item;
			if (item != null)
				indexes[0] = ((Pane)item).Index;
		}

		object IListPersist.ItemFromIndex(int[] indexes)
		{
			int index = indexes[0];
			// When an index is past the end, only one new pane is appended, so indexes must arrive
			// in ascending order with no gaps.
			if (index >= this.Count)
				this.Add(new Pane());
			return this[index];
		}
		#endregion
		
		#region ICollectionEditable
		void ICollectionEditable.EndEdit()
		{
			// After editing, any series whose pane is no longer in the collection has its pane
			// reference cleared.
			foreach (SeriesAttributes series in ((Chart)Ambient).Series)
				if (this.IndexOf(series.Pane) == -1)
					series.Pane = null;
		}
		#endregion
		
		protected override object NewItem()
		{
			return new Pane(Ambient);
		}

		internal void MeasurePanes(ScaleInfoBase scaleInfo, IGraphicsEx graphics, RepaintFlags flags, ref Rectangle rect)
		{
			// Every pane measures from the same starting rectangle. The result keeps the largest
			// X, Y, width and height, so all panes share the widest axis margins.
			Rectangle result = rect;

			foreach(Pane pane in this)
			{
				Rectangle paneRect = rect;
				pane.PaintAxes(scaleInfo, graphics, flags, ref paneRect);
				result.X = Math.Max(result.X, paneRect.X);
				result.Y = Math.Max(result.Y, paneRect.Y);
				result.Width = Math.Max(result.Width, paneRect.Width);
				result.Height = Math.Max(result.Height, paneRect.Height);
			}
			PaintUtils.CopyRectangle(out rect, ref result);
		}

		// measures layout for panes
		internal void ArrangePanes(ScaleInfoBase scaleInfo, IGraphicsEx graphics, int position, int extent)
		{
			int offset = 0, totalSize = 0;
			double totalProportion = 0;
			bool first = true;
			foreach(Pane pane in this)
				if (pane.Visible)
				{
					pane.UpdateTitleDock(scaleInfo);
					// The first flag is true only for the first visible pane.
					totalSize += pane.MeasureSize(scaleInfo, graphics, first);
					totalProportion += pane.Proportion;
					first = false;
				}
			// This is the space left for proportional sharing once the fixed sizes are taken out.
			// It can be negative.
			int available = extent - totalSize;
			// When extent is zero or negative, offsets are reset instead of sharing space.
			if (extent > 0)
			{
				double remaining = totalProportion;
				foreach(Pane pane in this)
					if (pane.Visible)
					{
						pane.ComputeOffsets(available, remaining, totalProportion, ref offset, ref totalSize);
						// Each later pane divides what remains, so the shares add up to the
						// available space.
						remaining -= pane.Proportion;
					}
			}
			else
				foreach(Pane pane in this)
					pane.ResetOffsets();
			foreach(Pane pane in this)
				pane.DrawAxes(scaleInfo, graphics, position, extent);
		}
		
		internal AxisPaint PaintAxes(SeriesMarkPainter painter, Rectangle[] rects, AxisPaint axisPaint)
		{
			// Each pane starts from the caller's unmodified rectangles, and MinRectangles merges
			// its result back into rects.
			Rectangle[] original = new Rectangle[rects.Length];
			rects.CopyTo(original, 0);
			Rectangle[] paneRects = new Rectangle[rects.Length];
			AxisPaint result = AxisPaint.None;
			foreach(Pane pane in this)
			{
				original.CopyTo(paneRects, 0);
				result |= pane.ApplyAxisPaint(painter, paneRects, axisPaint);
				PaintUtils.MinRectangles(rects, paneRects);
			}
			return result;
		}

		internal void PaintAdornments(SeriesMarkPainter painter, IAdornment adornment, bool flag)
		{
			foreach(Pane pane in this)
				pane.PaintPane(painter, adornment, flag);
		}

		internal IUIObject FindUIObject(SeriesMarkPainter painter, Rectangle[] rects, int x, int y, bool flag)
		{
			foreach(Pane pane in this)
			{
				IUIObject obj = pane.HitTest(painter, rects, x, y, flag);
				if (obj != null)
					return obj;
			}
			return null;
		}

		// hit test space between panes
		internal PaneDivider HitTestDivider(int x, int y)
		{
			ScaleInfoBase scaleInfo = Ambient.ScaleInfo;
			if (!scaleInfo.m_rcChart.Contains(new Point(x, y)))
				return null;
			bool horizontal = scaleInfo.m_bHorizontal;
			Pane previous = null;
			foreach(Pane pane in this)
			{
				Rectangle bounds = pane.BoundingRectangle;
				// A point inside any pane is not a divider, so only gaps between panes match.
				if (bounds.Contains(x, y))
					return null;
				// A divider needs a pane on each side, so the first pane only becomes previous.
				if (previous != null)
				{
					bool between = horizontal ?
						(bounds.X < x) && (y > bounds.Y) && (y < bounds.Bottom) :
						(y < bounds.Y) && (x > bounds.X) && (x < bounds.Right);
					if (between)
					{
						PaneDivider divider = new PaneDivider(previous, pane, horizontal);
						return divider;
					}
				}
				previous = pane;
			}
			return null;
		}

		/// <summary>
		/// Returns a string that represents the current instance.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents the current instance.</returns>
		public override string ToString()
		{
			return "Panes";
		}
		#region Public members

		/// <summary>
		/// Gets the specified user defined <see cref="Pane"/>.
		/// </summary>
		/// <param name="index">The index of the specified <see cref="Pane"/>.</param>
		/// <value>The specified <see cref="Pane"/>.</value>
		public Pane this[int index]
		{
			get
			{
				return (Pane)base[index];
			}
		}
		
		/// <summary>
		/// Returns the topmost pane at the postion given by the parameters (x, y).
		/// </summary>
		/// <param name="x">The x-coordinate of the pane to return.</param>
		/// <param name="y">The y-coordinate of the pane to return.</param>
		/// <returns>The specified <see cref="Pane"/>.</returns>
		public Pane HitTest(int x, int y)
		{
			// Panes are checked in collection order, and the first one containing the point is
			// returned.
			foreach(Pane pane in this)
			{
				Rectangle bounds = pane.BoundingRectangle;
				if (bounds.Contains(x, y))
					return pane;
			}
			return null;
		}

		#endregion

        #region Collection methods

        /// <summary>
        /// Removes all the user defined <see cref="Pane"/> objects from the collection.
        /// </summary>
        /// <remarks>The first (default) <see cref="Pane"/> is not removed</remarks>
        public override void Clear()
        {
            // Clearing keeps the default pane, so Count is 1 afterwards; the others are removed from
            // the end, so the chart never repaints without a pane.
            for (int i = Count - 1; i > 0; i--)
                base.RemoveAt(i);
        }

		/// <summary>
		/// Removes the item located at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the item to remove.</param>
		public override void RemoveAt(int index)
		{
			// The default pane at index 0 is never removed, and a request for it is ignored
			// without error.
			if (index != 0)
				base.RemoveAt(index);
		}

		/// <summary>
		/// Copies the elements of an array of <see cref="Pane"/> objects to the end of the collection.
		/// </summary>
		/// <param name="items">An array of <see cref="Pane"/> elements.</param>
		/// <seealso cref="Pane">Pane</seealso>
		public void AddRange(Pane[] items)
		{
			foreach(Pane pane in items)
				this.Add(pane);
		}

		/// <summary>
		/// Adds a <see cref="Pane"/> object to the end of the collection.
		/// </summary>
		/// <param name="pane">A <see cref="Pane"/> object.</param>
		/// <seealso cref="Pane">Pane</seealso>
		public void Add(Pane pane)
		{
			// A pane reporting index 0 replaces the default pane instead of being appended, so
			// slot 0 always holds exactly one pane.
			if (pane.Index != 0)
				base.Add(pane);
			else
				base[0] = pane;
		}
		
		/// <summary>
		/// Inserts a <see cref="Pane"/> object the the specified index.
		/// </summary>
		/// <param name="index">The position in the collection to insert the object.</param>
		/// <param name="pane">A <see cref="Pane"/> object.</param>
		/// <seealso cref="Pane">Pane</seealso>
		public void Insert(int index, Pane pane)
		{
			// Slot 0 is reserved for the default pane, so an insert there lands at index 1
			// instead.
			if (index == 0)
				index = 1;
			base.Insert(index, pane);
		}

		/// <summary>
		/// Copies the elements of an array of <see cref="Pane"/> objects to the specified index.
		/// </summary>
		/// <param name="items">An array of <see cref="Pane"/> elements.</param>
		/// <param name="index">The index to start copying to.</param>
		/// <seealso cref="Pane">Pane</seealso>
		public void CopyTo(Pane[] items, int index)
		{
			base.CopyTo(items, index);
		}

		/// <summary>
		/// Removes the <see cref="Pane"/> from the collection. 
		/// </summary>
		/// <param name="pane">A <see cref="Pane"/> object.</param>
		/// <seealso cref="Pane">Pane</seealso>
		public void Remove(Pane pane)
		{
			if (pane.Index != 0)
				base.Remove(pane);
		}

		#endregion
	}

	internal sealed class PaneDivider:
		IUIObjectTrack
	{
		private int trackStart;
		private Pane firstPane, secondPane;
		private Rectangle bounds;
		private double totalProportion;
		private bool horizontal;

		internal PaneDivider(Pane first, Pane second, bool isHorizontal)
		{
			this.firstPane = first;
			this.secondPane = second;
			// The pair's combined share is captured at creation, so a drag redistributes only what
			// these two panes held.
			this.totalProportion = this.firstPane.Proportion + this.secondPane.Proportion;
			// The union spans both panes and the gap between them, and cursor positions during
			// tracking are clamped to it.
			bounds = Rectangle.Union(first.BoundingRectangle, second.BoundingRectangle);
			this.horizontal = isHorizontal;
		}

		#region IUIObjectTrack Members
		HitType IHitTestElement.HitType
		{
			get
			{
				return HitType.MouseMove;
			}
		}
		
		object IHitTestElement.ContextData
		{
			get
			{	// no context
				return null;
			}
		}
		string IUIObject.GetString(UIString nString)
		{
			return null;
		}
		object IUIObject.GetValue(UIValue nValue)
		{
			return null;
		}
		int IUIObject.GetCommandMenu()
		{
			return -1;
		}
		void IUIObject.OnCommandEvent(object objSender, CommandsEventArgs command, ref bool changed)
		{
		}
		bool IUIObject.MouseTrack(int x, int y)
		{
			return true;
		}
		UITrackDirection IUIObjectTrack.BeginMouseTrack(int x, int y)
		{
			this.trackStart = y;
			return UITrackDirection.Y;
		}
		void IUIObjectTrack.MouseTracking(int x, int y)
		{
			double proportion = 0;
			if (this.horizontal)
			{
				if (y < this.bounds.Y)
					y = this.bounds.Y;
				else if (y > this.bounds.Bottom)
					y = this.bounds.Bottom;
				// In horizontal layout the first pane's share is the fraction of the pair's height
				// above the cursor. For example, with bounds.Y = 100, Height = 200,
				// totalProportion = 2.0 and y = 150, the result is 50 * 2.0 / 200 = 0.5, so the
				// second pane gets 1.5.
				proportion = (y - this.bounds.Y) * this.totalProportion / this.bounds.Height;
			}
			else
			{
				if (x < this.bounds.X)
					x = this.bounds.X;
				else if (x > this.bounds.Right)
					x = this.bounds.Right;
				// In the other layout the first pane's share is measured from the right edge. For
				// example, with X = 0, Width = 400, totalProportion = 1.0 and x = 100, the result
				// is 1.0 - 100 * 1.0 / 400 = 0.75.
				proportion = this.totalProportion - (x - this.bounds.X) * this.totalProportion / this.bounds.Width;
			}
			// Clamping to 1%–99% of the pair's total keeps either pane from shrinking to zero
			// proportion.
			proportion = Math.Min(Math.Max(proportion, this.totalProportion * 0.01), this.totalProportion * 0.99);
			this.firstPane.Proportion = proportion;
			// The pair's combined proportion stays constant, so panes outside the pair keep their
			// size.
			this.secondPane.Proportion = this.totalProportion - this.firstPane.Proportion;
		}
		void IUIObjectTrack.EndMouseTrack(int x, int y)
		{
		}
		#endregion
	}

	internal sealed class PersistentMargins : System.Drawing.Printing.Margins, IPersistable
	{
		public PersistentMargins(int left, int right, int top, int bottom) : base(left, right, top, bottom)
		{
		}

		public PersistentMargins(System.Drawing.Printing.Margins margins) : base (margins.Left, margins.Right, margins.Top, margins.Bottom)
		{
		}

		/// <summary>
		/// The same code loads and saves each side, with 50 as the default value.
		/// </summary>
		void IPersistable.Serialize(bool loading, IPersistBase persist)
		{
			int value = Left;
			persist.Serialize("Left", ref value, 50);
			Left = value;
			value = Right;
			persist.Serialize("Right", ref value, 50);
			Right = value;
			value = Top;
			persist.Serialize("Top", ref value, 50);
			Top = value;
			value = Bottom;
			persist.Serialize("Bottom", ref value, 50);
			Bottom = value;
		}
	}
}
