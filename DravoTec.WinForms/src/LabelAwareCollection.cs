/*
 * Base for collections whose items carry label text through IAttributesOwner. It keeps two lazy
 * caches: the count of non-empty labels, and the largest text extent together with the indices of
 * the widest and tallest labels. Each cache has its own valid flag. UpdateText keeps both caches
 * current as a label changes and falls back to invalidation when it cannot, then asks the ambient
 * to repaint. Adding and removing items route through UpdateText, and loading, Clear and the
 * FastLegends style reset the caches.
 */
namespace DravoTec.WinForms {
	using System;
	using System.Drawing;

	using DravoTec.WinForms.Internal;

	public abstract class LabelAwareCollection : RequiresAmbientCollection, IRequiresAmbient, IPersistable, ILabelCollection, AttributeCollection {
		private bool extentValid;
		private bool countValid;
		private int widestIndex;
		private int tallestIndex;
		/// <summary>
		/// Largest width and height seen, which need not come from the same label; widestIndex and
		/// tallestIndex point to their sources.
		/// </summary>
		private Size extent;
		private int countNotEmpty;
		/// <summary>
		/// Font the cached extent was measured with; UpdateText measures changes with it.
		/// </summary>
		private Font extentFont;

		protected LabelAwareCollection(bool supportPosition, RepaintFlags repaintFlags) : this(null, supportPosition, repaintFlags) {
		}

		protected LabelAwareCollection(IAmbient ambient, bool supportPosition, RepaintFlags repaintFlags) : base(ambient, supportPosition, repaintFlags) {
			this.ClearCount();
			if (ambient != null) {
				ambient.ReloadLegendBox();
			}
		}

		/// <summary>
		/// Under FastLegends the caches are dropped; the legend box is reloaded in every case.
		/// </summary>
		void IRequiresAmbient.SetAmbient(IAmbient ambient) {
			base.SetAmbient(ambient);
			if (ambient.ScaleInfo.IsStyle(ChartStyles.FastLegends)) {
				this.Invalidate();
			}
			ambient.ReloadLegendBox();
		}

		void IPersistable.Serialize(bool saving, IPersistBase persistence) {
			this.Serialize(saving, persistence);
		}

		/// <summary>
		/// Only loading invalidates, since loaded items can carry different text.
		/// </summary>
		protected void Serialize(bool saving, IPersistBase persistence) {
			if (!saving) {
				this.Invalidate();
			}
		}

		#region ILabelCollection Members
		/// <summary>
		/// Computed on first read after any invalidation.
		/// </summary>
		int ILabelCollection.CountNotEmpty {
			get {
				if (!this.countValid) {
					this.UpdateCountNotEmpty();
				}
				return this.countNotEmpty;
			}
		}

		bool ILabelCollection.IsEmpty {
			get {
				return Count == 0;
			}
		}

		void ILabelCollection.Clear() {
			this.ClearCount();
		}

		/// <summary>
		/// With a valid cache but a different font, or while printing, only the widest and tallest
		/// labels are measured again, and that result is not cached. Otherwise an invalid cache
		/// triggers a full measure, kept only when keepInCache is true. A valid cache with the same
		/// font is returned unmeasured, with measured false.
		/// </summary>
		Size ILabelCollection.GetTextExtent(IGraphicsEx gx, Font font, bool keepInCache, out bool measured) {
			if (this.extentValid && ((object)font != (object)this.extentFont || this.Ambient.ScaleInfo.IsPrinting) && gx != null) {
				ILabelCollection labels = this;
				string text = labels[this.widestIndex];
				int width = (int)gx.MeasureString(text, font).Width;
				text = labels[this.tallestIndex];
				int height = (int)gx.MeasureString(text, font).Height;
				measured = true;
				return new Size(width, height);
			}
			measured = false;
			if (!this.extentValid) {
				this.MeasureExtent(gx, font);
				measured = true;
				if (keepInCache) {
					this.extentValid = true;
					this.extentFont = font;
				}
			}
			return this.extent;
		}

		/// <summary>
		/// Each item must be an IAttributesOwner; its Text is the label.
		/// </summary>
		string ILabelCollection.this[int index] {
			get {
				IAttributesOwner owner = this[index] as IAttributesOwner;
				return owner.Text;
			}

			set {
				IAttributesOwner owner = this[index] as IAttributesOwner;
				owner.Text = value;
			}
		}
		#endregion

		private void Invalidate() {
			this.extentValid = false;
			this.countValid = false;
		}

		/// <summary>
		/// Strict comparisons keep the earlier index on ties. An empty collection gives 0x0 and
		/// leaves both indices unchanged.
		/// </summary>
		private void MeasureExtent(IGraphicsEx gx, Font font) {
			this.extent = new Size(0, 0);
			ILabelCollection labels = this;
			int count = Count;
			for (int i = 0; i < count; ++i) {
				Size size = gx.MeasureString(labels[i], font).ToSize();
				if (size.Width > this.extent.Width) {
					this.extent.Width = size.Width;
					this.widestIndex = i;
				}
				if (size.Height > this.extent.Height) {
					this.extent.Height = size.Height;
					this.tallestIndex = i;
				}
			}
		}

		/// <summary>
		/// Null and empty labels are not counted.
		/// </summary>
		private void UpdateCountNotEmpty() {
			this.countValid = true;
			this.countNotEmpty = 0;
			ILabelCollection labels = this;

			for (int i = 0; i < Count; ++i) {
				string text = labels[i];
				if (!String.IsNullOrEmpty(text)) {
					this.countNotEmpty++;
				}
			}
		}

		protected void ClearCount() {
			this.extentValid = false;
			this.countValid = false;
			this.widestIndex = this.tallestIndex = 0;
			this.countNotEmpty = 0;
			this.extent = new Size(0, 0);
		}

		/// <summary>
		/// Runs before a label changes: the old text is read from the item now at index. An index
		/// past the end, as for an append, counts as empty, and null on either side becomes empty.
		/// </summary>
		protected void UpdateText(int index, string text) {
			int count = this.Count;
			ILabelCollection labels = this;
			string textOld;
			if (index >= 0 && index < count) {
				textOld = labels[index];
			} else {
				textOld = string.Empty;
			}
			if (textOld == null) {
				textOld = string.Empty;
			}
			if (text == null) {
				text = String.Empty;
			}

			bool changed = false;
			// The count is adjusted only while cached: "" to "Sales" adds one, "Sales" to ""
			// removes one.
			if (this.countValid) {
				bool wasEmpty = (textOld.Length == 0);
				bool isEmpty = (text.Length == 0);
				if (wasEmpty && !isEmpty) {
					changed = true;
					this.countNotEmpty++;
				} else if (!wasEmpty && isEmpty) {
					changed = true;
					this.countNotEmpty--;
				}
			}

			// Both texts are measured on a screen graphics with the cached font, and any failure
			// invalidates the extent.
			if (this.extentValid) {
				Size size = Size.Empty, sizeOld = Size.Empty;
				GraphicsEx gex = GraphicsEx.FromScreen();
				try {
					sizeOld = gex.MeasureString(textOld, this.extentFont).ToSize();

					size = gex.MeasureString(text, this.extentFont).ToSize();
				} catch {
					this.extentValid = false;
				}
				gex.Dispose();

				// If the old label was the widest and the new one is no wider, the maximum may
				// shrink, so the cache is dropped. With an extent width of 80, old 80 and new 60
				// invalidates, while old 50 and new 90 sets the width to 90 and widestIndex to
				// index.
				if (!this.extentValid || (size.Width <= sizeOld.Width && sizeOld.Width == this.extent.Width)) {
					this.extentValid = false;
					changed = true;
				} else {
					if (size.Width > this.extent.Width) {
						this.extent.Width = size.Width;
						this.widestIndex = index;
						changed = true;
					}
					if (size.Height > this.extent.Height) {
						this.extent.Height = size.Height;
						this.tallestIndex = index;
						changed = true;
					}
				}
			} else {
				changed = true;
			}

			// No repaint under NoLegInvalidate. A change adds flags, and so does a collection that
			// was empty.
			if (this.Ambient != null && !this.Ambient.ScaleInfo.IsStyle(ChartStyles.NoLegInvalidate)) {
				RepaintFlags repaintFlags = (RepaintFlags)1048608;
				if (changed) {
					repaintFlags |= (RepaintFlags)4127;
					if (count == 0) {
						repaintFlags |= (RepaintFlags)65536;
					}
				}
				this.Ambient.Repaint(repaintFlags);
			}
		}

		void AttributeCollection.UpdateText(int index, string text) {
			this.UpdateText(index, text);
		}

		/// <summary>
		/// The item is linked to this collection and its text is counted at the insertion index
		/// before it is stored.
		/// </summary>
		protected override void PrepareItemBeforeAdding(object item, int index) {
			base.PrepareItemBeforeAdding(item, index);
			IAttributesOwner owner = item as IAttributesOwner;
			owner.SetCollection(this);
			this.UpdateText(index, owner.Text);
		}

		/// <summary>
		/// The text is blanked while the item is still present, so the count drops. Cached indices
		/// above the removed one then shift down, and removing 2 with widestIndex 5 gives 4.
		/// </summary>
		public override void RemoveAt(int index) {
			this.UpdateText(index, String.Empty);
			base.RemoveAt(index);
			if (index == this.widestIndex || index == this.tallestIndex) {
				this.extentValid = false;
			}
			if (index < this.widestIndex) {
				this.widestIndex--;
			}
			if (index < this.tallestIndex) {
				this.tallestIndex--;
			}
		}

		public override void Clear() {
			base.Clear();
			this.ClearCount();
		}
	}
}
