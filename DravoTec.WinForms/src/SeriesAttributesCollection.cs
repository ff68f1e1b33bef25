/*
 * Keeps one SeriesAttributes entry per chart series and serves them to the legend and the label
 * logic. SyncWithData pads or trims the list to the data's series count, and RemoveAndShiftIndexes
 * keeps each later item's Series and OriginalPosition matched to its slot. The legend walks the
 * list through BeforeLoop, which sets the direction and the start and end series on the shared
 * paint object, then through NextItem, which moves a cursor on that paint object. Legend text is
 * each item's Text, or a numbered mask string when no item has text. Public add, insert and remove
 * members pass to the base list, and most of them ask for a data repaint.
 */
using System;
using System.Collections;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;
using Highlight = DravoTec.WinForms.Internal.Highlight;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DravoTec.WinForms
{
	/// <summary>
	/// A collection of Series Attributes
	/// </summary>
	[TypeConverter(typeof(InstanceDescriptorConverter))]
	public sealed class SeriesAttributesCollection : LabelAwareCollection,
        IListPersist, ICollectionEditable, ILegendItemCollection, ILabelCollection
	{
		/// <summary>
		/// Constructs the collection
		/// </summary>
		public SeriesAttributesCollection():this(null)
		{
		}

		internal SeriesAttributesCollection(IAmbient ambient)
            : base(ambient, true, (RepaintFlags)0x101020)
		{
		}

        protected override object NewItem() {
            return new SeriesAttributes();
        }

        #region A_Base

		/// <summary>
		/// Returns false without applying anything when the index is past the end, so callers can
		/// apply to series that have no entry yet.
		/// </summary>
		internal bool ApplyAttributesAt(int index, AttributesBase attributes)
		{
			if(index >= Count)
				return false;
			return this[index].Apply(attributes);
		}

		internal SeriesAttributes GetAtOrNull(int index)
		{
            if (index < Count)
				return this[index];
			return null;
		}

		/// <summary>
		/// Counts the items that really had the attribute. The result is true only when every item
		/// had it removed, and it is true for an empty collection because 0 equals Count.
		/// </summary>
		internal bool RemoveAttributeFromAll(AttributeCode code)
		{
			int red = 0;
            foreach (SeriesAttributes series in this)
            {
                if (series.RemoveAttribute(code))
				    red++;
            }
			return (red == Count);
		}

		#endregion

		#region Series

		/// <summary>
		/// An index of -1 means append, and it is turned into Count before the base prepares the
		/// item.
		/// </summary>
		protected override void PrepareItemBeforeAdding(object item, int n) {
			if (n == -1)
				n = Count;
			base.PrepareItemBeforeAdding(item, n);
			if (item is SeriesAttributes)
				((SeriesAttributes)item).AccumulateMultiFlags();
		}
        
        /// <summary>
        /// Trimming always removes at newPoints, because each removal shifts the next surplus item
        /// down into that slot. For example, going from 5 items to 3 removes at index 3 twice. Each
        /// RemoveAt also asks for a data repaint. Padding uses base.Add with fresh items.
        /// </summary>
        internal void SyncWithData(IData data) {
			// pad and cut Attributes collection
			int newPoints = data.Series;
			int oldPoints = Count;

            if (oldPoints == newPoints)
                return;

            if (oldPoints > newPoints) {
				for (int n = newPoints; n < oldPoints; n++)
					RemoveAt(newPoints);
			} else
				for (int i = oldPoints; i < newPoints; i++)
					base.Add(NewItem());
        }

        /// <summary>
        /// After the removal, every later item has its Series and OriginalPosition lowered by one.
        /// For example, removing index 1 from four items turns the former items 2 and 3 into items
        /// 1 and 2 with Series 1 and 2.
        /// </summary>
        internal void RemoveAndShiftIndexes(int index) {
            this.RemoveAt(index);
            while (index < Count) {
                this[index].OriginalPosition -= 1;
                this[index].Series -= 1;
                ++index;
            }
        }

        /// <summary>
        /// Orders items by ascending Series number, and ResetOrder uses it to sort the list.
        /// </summary>
        private class SeriesComparer : IComparer {
            public int Compare(object A_0, object A_1) {
                SeriesAttributes s0 = (SeriesAttributes)A_0;
                SeriesAttributes s1 = (SeriesAttributes)A_1;
                return s0.Series - s1.Series;
            }
		}
        /// <summary>
        /// Only in design mode, the chart's random data gets one series per entry, so the preview
        /// matches the edited collection.
        /// </summary>
        void ICollectionEditable.EndEdit() {
            if (Ambient.DesignMode)
                ((Chart)Ambient).RandomData.Series = Count;
        }
        #endregion

        #region Missing

        /// <summary>
        /// Adds a Serie
        /// </summary>
        public void AddRange(SeriesAttributes[] array) {
            base.AddRange(array);
        }

        /// <summary>
        /// Adds a Serie
        /// </summary>
        public void Add(SeriesAttributes series) {
            base.Add(series);
        }

        /// <summary>
        /// Inserts a Serie in the collection
        /// </summary>
        public void Insert(int index, SeriesAttributes item) {
            base.Insert(index, item);
            Repaint(RepaintFlags.REPAINT_DATA);
        }

        /// <summary>
        /// Removes a serie at a specified index
        /// </summary>
        public override void RemoveAt(int index) {
            base.RemoveAt(index);
            Repaint(RepaintFlags.REPAINT_DATA);
        }

        /// <summary>
        /// Removes the specified serie from the collection
        /// </summary>
        public void Remove(SeriesAttributes item) {
            base.Remove(item);
            Repaint(RepaintFlags.REPAINT_DATA);
        }

        /// <summary>
        /// Copies the collection
        /// </summary>
        public void CopyTo(SeriesAttributes[] items, int index) {
            base.CopyTo(items, index);
        }

        /// <summary>
        /// Resorts the elements of the collection by their position
        /// </summary>
        public void ResetOrder() {
            this.Sort(new SeriesComparer());
            Repaint(RepaintFlags.REPAINT_DATA);
        }

		#endregion

        #region IListPersist Members

        /// <summary>
        /// Items persist under a single "index" key.
        /// </summary>
        int IListPersist.GetIndexes(out string[] names)
        {
            names = new string[]{"index"};
            return 1;
        }

        /// <summary>
        /// The indexes are ignored, and the item is appended.
        /// </summary>
        void IListPersist.SetItem(int[] indexes, object item)
        {
            base.Add(item);
        }

        /// <summary>
        /// The item's Series number is its persisted index. A null item keeps index 0.
        /// </summary>
        void IListPersist.EnumeratedItemToIndex(object enumItem, out int[] indexes, out object item)
        {
			indexes = new int[1];
            item = enumItem;
            if (enumItem != null)
                indexes[0] = ((SeriesAttributes)enumItem).Series;
        }

        /// <summary>
        /// When the index is at or past Count, one new item is appended before the lookup.
        /// </summary>
        object IListPersist.ItemFromIndex(int[] indexes)
        {
            int i = indexes[0];
            if (i >= Count)
                Add(new SeriesAttributes());
            return this[indexes[0]];
        }

        #endregion

        #region ILegendCollection Members

		bool ILegendItemCollection.ShowInLegend
		{
			get
			{
				// Hidden from the legend when the gallery is one-series or uses a custom legend,
				// or when each bar is its own legend item.
				return ((this.Ambient.GlobalAttributes.typeProp & (GalleryProp.OneSeries | GalleryProp.CustomLegend)) == 0 && !Ambient.GlobalAttributes.IsFlag(AttributesFlags.EachBar));
			}
		}

		/// <summary>
		/// When every item has text, or when all series are visible and the counts match, a count
		/// is returned without looping. Otherwise the scale's visible series count is lowered once
		/// for each series with empty text in the walk from the first series toward the last.
		/// </summary>
		int ILegendItemCollection.CountVisible()
		{
			ScaleInfoBase si = Ambient.ScaleInfo;
			if (HasLegends) {
                int objectFound = ((ILabelCollection)this).CountNotEmpty;
                if (objectFound == Count)
					return si.m_visibleSeriesCount;
                if (si.m_visibleSeriesCount == si.m_seriesCount && Count == si.m_seriesCount)
                    return objectFound;
				int count = si.m_visibleSeriesCount;
				for (int i = si.m_firstSeries; i != si.m_lastSeries; i += si.m_seriesSign)
					if (string.IsNullOrEmpty(this[i].Text))
						count--;
				return count;
			} else {
				return si.m_visibleSeriesCount;
			}
		}

		bool ILegendItemCollection.HasKeyLegends
		{
			get
			{
				return false;
			}
		}

		bool ILegendItemCollection.DrawLine(PaintMarkBase paint) {
			return (((paint.m_dwTypeProp & GalleryProp.NeedPen) != 0) && !paint.IsFlag(AttributesFlags.Show3D));
		}

		/// <summary>
		/// The list is synced with the data before the walk, so every series index has an item.
		/// Stacked or horizontal charts flip the requested direction when checkStacked is set. The
		/// cursor starts one step before the first series, so the first NextItem lands on it. For
		/// example, with 3 series in forward order the values are first 0, last 2, sign 1, cursor
		/// -1, and in inverted order they are first 2, last 0, sign -1, cursor 3.
		/// </summary>
		void ILegendItemCollection.BeforeLoop(PaintMarkBase paint, bool inverted, bool checkStacked, ref bool handled) {
			SyncWithData(Ambient.ScaleInfo.m_data);
			if (checkStacked && (paint.m_attributesThis.stacked != 0 || paint.m_scaleInfo.m_bHorizontal))
				inverted = !inverted;
			if (inverted) {
				paint.m_firstSeries = paint.m_scaleInfo.m_seriesCount - 1;
				paint.m_lastSeries = 0;
				paint.m_seriesSign = -1;
			} else {
				paint.m_firstSeries = 0;
				paint.m_lastSeries = paint.m_scaleInfo.m_seriesCount - 1;
				paint.m_seriesSign = 1;
			}
			paint.m_currentSeries = paint.m_firstSeries - paint.m_seriesSign;
			paint.m_currentPoint = -1;	
		}

		void ILegendItemCollection.AfterLoop(PaintMarkBase paint) 
		{
		}

		/// <summary>
		/// In detection mode, the item and index are returned without selecting the series or
		/// creating GDI objects. Otherwise the series is selected, and galleries without markers,
		/// or 3D galleries other than scatter, draw their legend mark as a rectangle.
		/// </summary>
		bool ILegendItemCollection.NextItem(PaintMarkBase paint, bool allItems, out string key, out string text, out ILegendBoxItem item, out int index) 
		{
			key = null;
			text = null;
            item = null;
			index = -1;

			if (paint.m_currentSeries == paint.m_lastSeries)
				return false;

			bool endReached;
			text = this.GetNextLegendText(ref paint.m_currentSeries, (paint.m_seriesSign < 0), allItems, paint.m_lastSeries, out endReached);
			if (endReached)
				return false;

			index = paint.m_currentSeries;
			item = this[paint.m_currentSeries];
			if (paint.m_bDetecting)
				return true;

			paint.SelectSeries(paint.m_currentSeries);
			if ((paint.m_dwTypeProp & GalleryProp.Marker) == 0 || (paint.IsFlag(AttributesFlags.Show3D) && paint.m_attributesThis.gallery != Gallery.Scatter))
				paint.m_attributesThis.markerShape = MarkerShape.Rect;

			paint.SelectSeriesUIObject(paint.m_currentSeries);
			paint.CreateGDIObjects(false);
			return true;
		}
        
        /// <summary>
        /// With no labels at all, the mask string is formatted with the total count and measured as
        /// a single sample string.
        /// </summary>
        Size ILegendItemCollection.GetTextExtent(IGraphicsEx g, Font font, out bool hasText, out Size extraSize) {
            extraSize = Size.Empty;
            if (HasLegends)
                return ((ILabelCollection)this).GetTextExtent(g, font, true, out hasText);
            else
                hasText = true;
            String maskString = Ambient.GetStringFromTable("LegMask.Series");
            String str = String.Format(Ambient.Culture, maskString, Count);
            return g.MeasureString(str, font).ToSize();
        }
                
        bool ILegendItemCollection.GetHighlightArgs(Chart chart, int index, Highlight.HighlightEventArgs args) {
            args.Resolver = new Highlight.SeriesPointResolver(chart, index, -1, false);
            return true;
        }

        ILabelCollection ILegendItemCollection.Labels {
            get { return this; }
        }

        /// <summary>
        /// True when at least one item has non-empty text.
        /// </summary>
        bool HasLegends { get { return (((ILabelCollection)this).CountNotEmpty != 0); } }

        void ILabelCollection.Clear() {
            ClearText();
        }

        /// <summary>
        /// Steps the cursor by -1 or +1 and skips hidden series unless allItems is set. It sets
        /// endReached once the cursor already sits on the last series. When no item has text, the
        /// mask is filled with OriginalPosition + 1, so the first series shows as 1.
        /// </summary>
        string GetNextLegendText(ref int current, bool backwards, bool allItems, int last, out bool endReached)
        {
			int i = (backwards) ? -1 : 1;
            endReached = false;
            while (true) 
            {
                if (current == last) {
                    endReached = true;
                    return null;
                } else
                    current += i;

                if (allItems || this[current].Visible) {
                    break;
                }
            }
            string str = this[current].Text;
            if (!HasLegends) {
				string maskString = Ambient.GetStringFromTable("LegMask.Series");
				str = String.Format(Ambient.Culture, maskString, this[current].OriginalPosition+1);
            }
            return str;
        }

		/// <summary>
		/// Any two instances of this type are equal, and the hash code follows the type to match
		/// that.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && this.GetType().Equals(obj.GetType());
		}

		public override int GetHashCode()
		{
			return this.GetType().GetHashCode();
		}

		public override string ToString()
		{
			return "Series Attributes";
		}

        #endregion

        /// <summary>
		/// Indexer
		/// </summary>
        public new SeriesAttributes this[int index] {
			get { return (SeriesAttributes)base[index]; }
		}

        /// <summary>
        /// Clears the <displayText><b>Text</b></displayText> property
        /// for all members in the collection.
        /// </summary>
        public void ClearText()
        {
            RemoveAttributeFromAll(AttributeCode.Text);
            ClearCount();
        }
	}
}
