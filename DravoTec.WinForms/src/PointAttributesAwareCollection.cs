/*
 * Presents each item of a point-attributes collection as one legend entry. BeforeLoop sets up the
 * series counters on a PaintMarkBase, and each NextItem call then advances one step and prepares
 * that item's drawing attributes. Highlight state and link targets are applied along the way. Text
 * extents come from the label caches without storing the result.
 */
namespace DravoTec.WinForms {
	using System.Drawing;

	using DravoTec.WinForms.Internal;
	using DravoTec.WinForms.Internal.Highlight;
	
	public abstract class PointAttributesAwareCollection : LabelAwareCollection, ILegendItemCollection, IRequiresAmbient {
		protected PointAttributesAwareCollection(IAmbient ambient, RepaintFlags repaintFlags) : base(ambient, true, repaintFlags) {
		}

		void IRequiresAmbient.SetAmbient(IAmbient A_0) {
			base.SetAmbient(A_0);
		}

		bool ILegendItemCollection.ShowInLegend {
			get {
				return (this.Count != 0);
			}
		}

		int ILegendItemCollection.CountVisible() {
			return this.Count;
		}

		/// <summary>
		/// The counters start one step before the first item, so the first NextItem lands on it.
		/// With Count 3 and right-to-left order, first is 2, last is 0, the sign is -1 and the
		/// counter starts at 3. An empty collection starts the counter at last, so iteration ends
		/// at once.
		/// </summary>
		void ILegendItemCollection.BeforeLoop(PaintMarkBase paintMark, bool rtl, bool repeating, ref bool repeatingFlag) {
			paintMark.m_firstSeries = 0;
			paintMark.m_lastSeries = this.Count - 1;
			if (rtl) {
				PaintUtils.SwapInts(ref paintMark.m_firstSeries, ref paintMark.m_lastSeries);
			}
			paintMark.m_seriesSign = (rtl) ? -1 : 1;
			paintMark.m_currentSeries = (paintMark.m_firstSeries - paintMark.m_seriesSign);
		}

		void ILegendItemCollection.AfterLoop(PaintMarkBase A_0) {
		}

		/// <summary>
		/// Returns false with null outputs and seriesIndex -1 once the last item has been produced.
		/// </summary>
		bool ILegendItemCollection.NextItem(PaintMarkBase paintMark, bool A_1, out string text, out string key, out ILegendBoxItem A_4, out int seriesIndex) {
			if (paintMark.m_currentSeries == paintMark.m_lastSeries) {
				text = null;
				key = null;
				A_4 = null;
				seriesIndex = -1;
				return false;
			} else {
				text = null;
				paintMark.m_currentSeries += paintMark.m_seriesSign;
				ILegendItem item = (ILegendItem)this[paintMark.m_currentSeries];
				Link link = (Link)item.Attributes.GetAttribute(AttributeCode.Link, false);
				seriesIndex = paintMark.m_currentSeries;
				// Each entry starts from GetClone of the global attributes and has the item's
				// attributes applied over it; the resulting text is the legend key.
				paintMark.m_attributesThis = this.Ambient.GlobalAttributes.GetClone();
				item.Attributes.Apply(paintMark.m_attributesThis);
				key = paintMark.m_attributesThis.text;
				A_4 = (ILegendBoxItem)item;
				if (paintMark.m_modeHighlight != HighlightModes.None) {
					HighlightState state = paintMark.m_highlightManager.GetState(HighlightType.Attributes, item.Attributes);
					paintMark.ApplyHighlight(state);
				}
				// Only linked items become the graphics' current object.
				if (link != null) {
					paintMark.m_gx.CurrentObject = item.Attributes;
				}
				paintMark.CreateGDIObjects(false);
				return true;
			}
		}


		/// <summary>
		/// The label extent is never cached from here, and size is always Size.Empty.
		/// </summary>
		Size ILegendItemCollection.GetTextExtent(IGraphicsEx gex, Font font, out bool measured, out Size size) {
			size = Size.Empty;
			ILabelCollection collection = this;
			return collection.GetTextExtent(gex, font, false, out measured);
		}

		/// <summary>
		/// Highlighting resolves by the attributes of the item at A_1.
		/// </summary>
		bool ILegendItemCollection.GetHighlightArgs(Chart A_0, int A_1, HighlightEventArgs A_2) {
			A_2.Resolver = new PointAttributesResolver(A_0, ((ILegendItem)this[A_1]).Attributes);
			return true;
		}

		bool ILegendItemCollection.HasKeyLegends {
			get {
				return false;
			}
		}

		bool ILegendItemCollection.DrawLine(PaintMarkBase A_0) {
			return false;
		}

		ILabelCollection ILegendItemCollection.Labels {
			get {
				return this;
			}
		}
	}
}
