/*
 * Assigns conditional attribute sets to a chart's points: it holds ConditionalAttributes entries
 * and writes the chosen entry for each series and point into a bound PointAttributesCollection.
 * Recalculate clears that target and visits every point and series of the ambient data. For each
 * cell, UpdatePointAttributes takes the first entry whose IsMatch succeeds and lets the chart's
 * OnConditionalAttributes handler change the series, point or chosen index before storing. Add,
 * Insert, AddRange, Remove and RemoveAt repaint and then recalculate, or clear the target once no
 * entries remain. A suspend counter gates all of this, and ResumeUpdate does not recalculate by
 * itself.
 */
namespace DravoTec.WinForms {
	using System;
	using System.Drawing;

	using DravoTec.WinForms.Internal;

	public class ConditionalAttributesCollection : PointAttributesAwareCollection, ILegendItemCollection, IRequiresAmbient, IPersistable {
		/// <summary>
		/// Target of every assignment; the constructor sets it, BindPointAttributes replaces it
		/// with the chart's Points, and it may be null, so Clear checks it.
		/// </summary>
		private PointAttributesCollection pointAttributes;
		/// <summary>
		/// Nesting counter: two SuspendUpdate calls need two ResumeUpdate calls before Active is
		/// true again.
		/// </summary>
		private int suspendCount;
		private bool showInLegend;

		public ConditionalAttributesCollection() : this(null, null) {
		}

		internal ConditionalAttributesCollection(IAmbient A_0, PointAttributesCollection A_1) : base(A_0, (RepaintFlags)1052704) {
			this.showInLegend = true;
			this.pointAttributes = A_1;
		}

		/// <summary>
		/// Base state is written first, then ShowInLegend with a default of true.
		/// </summary>
		void IPersistable.Serialize(bool A_0, IPersistBase A_1) {
			this.Serialize(A_0, A_1);
			A_1.Serialize("ShowInLegend", ref this.showInLegend, true);
		}

		/// <summary>
		/// The ambient must be set before binding, because BindPointAttributes reads it.
		/// </summary>
		void IRequiresAmbient.SetAmbient(IAmbient A_0) {
			base.SetAmbient(A_0);
			this.BindPointAttributes();
		}

		protected override object NewItem() {
			return new ConditionalAttributes();
		}

		bool ILegendItemCollection.ShowInLegend {
			get {
				return showInLegend;
			}
		}

		/// <summary>
		/// Zero while hidden; otherwise only entries with non-empty text count.
		/// </summary>
		int ILegendItemCollection.CountVisible() {
			if (!((ILegendItemCollection)this).ShowInLegend) {
				return 0;
			} 
			return ((ILabelCollection)this).CountNotEmpty;
		}

		/// <summary>
		/// A line is drawn only when the current attributes need a pen and are not 3D.
		/// </summary>
		bool ILegendItemCollection.DrawLine(PaintMarkBase A_0) {
			if ((A_0.m_attributesThis.typeProp & GalleryProp.NeedPen) != 0) {
				return !A_0.IsFlag(AttributesFlags.Show3D);
			}
			return false;
		}

		/// <summary>
		/// Needs no pending suspension and at least one entry.
		/// </summary>
		private bool Active {
			get {
				return (this.suspendCount == 0 && Count > 0);
			}
		}

		/// <summary>
		/// The first match wins: if entries 0 and 2 both match, index 0 is reported. If none match,
		/// Attributes stays as the event args set it.
		/// </summary>
		private void ResolveAttributes(IData A_0,  ConditionalAttributesEventArgs A_1) {
			int series = A_1.Series;
			int point = A_1.Point;
			int index = 0;
			foreach (ConditionalAttributes attrSet in (System.Collections.IEnumerable)this) {
				if (attrSet.IsMatch(A_0, series, point)) {
					A_1.Attributes = index;
					return;
				}
				index++;
			}
		}

		/// <summary>
		/// The handler may rewrite Series, Point and Attributes, so all three are read back
		/// afterwards, and the point goes through GetPointIndex before it is used as a key.
		/// </summary>
		internal void UpdatePointAttributes(IData A_0, int A_1, int A_2) {
			if (this.Active) {
				ConditionalAttributesEventArgs bc = new ConditionalAttributesEventArgs(A_1, A_2);
				this.ResolveAttributes(A_0, bc);
				((Chart)Ambient).OnConditionalAttributes(bc);
				int test = bc.Attributes;
				A_1 = bc.Series;
				A_2 = A_0.GetPointIndex(bc.Point);
				// An index outside 0..Count-1, such as -1, stores null and leaves the cell without
				// conditional attributes.
				if (0 <= test && test < Count) {
					this.pointAttributes[A_1, A_2] = (PointAttributes)this[test];
				} else {
					this.pointAttributes[A_1, A_2] = null;
				}
			}
		}

		private void RefreshLegend() {
			Repaint((RepaintFlags)4128);
		}

		public ConditionalAttributes this[int index] {
			get {
				return (ConditionalAttributes)base[index];
			}
		}

		public bool ShowInLegend {
			get {
				return showInLegend;
			}

			set {
				showInLegend = value;
				this.RefreshLegend();
			}
		}

		/// <summary>
		/// Does nothing unless Active and the ambient has data. Points form the outer loop and
		/// series the inner one, so 3 series by 4 points makes 12 calls.
		/// </summary>
		public void Recalculate() {
			if (this.Active) {
				if (Ambient != null) {
					if (Ambient.ScaleInfo.m_data != null) {
						pointAttributes.Clear();
						IData data = Ambient.ScaleInfo.m_data;
						int seriesCount = data.Series;
						int pointCount = data.Points;
						for (int i_1 = 0; i_1 < pointCount; i_1++) {
							for (int i_2 = 0; i_2 < seriesCount; i_2++) {
								this.UpdatePointAttributes(data, i_2, i_1);
							}
						}

						// The legend is refreshed only while it is shown; the plot repaint below
						// always runs.
						if (this.showInLegend) {
							this.RefreshLegend();
						}
						Repaint((RepaintFlags)32);
					}
				}
			}
		}

		/// <summary>
		/// Without an ambient the current target is kept; otherwise Ambient is cast to Chart.
		/// </summary>
		internal void BindPointAttributes() {
			if (Ambient == null) {
				return;
			}
			pointAttributes = ((Chart)Ambient).Points;
		}

		public void SuspendUpdate() {
			this.suspendCount++;
		}

		public void ResumeUpdate() {
			this.suspendCount--;
		}

		public override void Clear() {
			base.Clear();
			this.Repaint((RepaintFlags)33554432);
			if (pointAttributes != null) {
				pointAttributes.Clear();
			}
		}

		/// <summary>
		/// When entries remain, their indices have shifted, so a recalculation is needed. At zero
		/// entries Active is false and Recalculate would do nothing, which is why the target is
		/// cleared directly.
		/// </summary>
		public override void RemoveAt(int index) {
			base.RemoveAt(index);
			this.Repaint((RepaintFlags)33554432);
			if (Count > 0) {
				Recalculate();
			} else if (pointAttributes != null) {
				pointAttributes.Clear();
			}
		}

		public void Remove(ConditionalAttributes item) {
			base.Remove(item);
			this.Repaint((RepaintFlags)33554432);
			if (Count > 0) {
				Recalculate();
			} else if (pointAttributes != null) {
				pointAttributes.Clear();
			}
		}

		/// <summary>
		/// Recalculate follows every insertion so the new entries take effect.
		/// </summary>
		public void AddRange(ConditionalAttributes[] items) {
			base.AddRange(items);
			this.Repaint((RepaintFlags)33554432);
			Recalculate();
		}

		public void Add(ConditionalAttributes item) {
			base.Add(item);
			this.Repaint((RepaintFlags)33554432);
			Recalculate();
		}

		public void Insert(int index, ConditionalAttributes item) {
			base.Insert(index, item);
			this.Repaint((RepaintFlags)33554432);
			Recalculate();
		}

		public void CopyTo(ConditionalAttributes[] items, int index) {
			base.CopyTo(items, index);
		}
	}
}
