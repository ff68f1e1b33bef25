using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	/// <summary>
	/// How the legend box shows one of its item collections, or one item of it. Unset values
	/// (empty TextColor, FontStyle -1) keep the legend's own.
	/// </summary>
	public class LegendItemAttributes
	{
		bool m_visible = true;
		bool m_inverted;
		Color m_textColor = Color.Empty;
		FontStyle m_fontStyle = (FontStyle) (-1);

		[DefaultValue(true)]
		public bool Visible
		{
			get { return m_visible; }
			set { m_visible = value; }
		}

		/// <summary>
		/// The collection's items are listed last to first.
		/// </summary>
		[DefaultValue(false)]
		public bool Inverted
		{
			get { return m_inverted; }
			set { m_inverted = value; }
		}

		public Color TextColor
		{
			get { return m_textColor; }
			set { m_textColor = value; }
		}

		public FontStyle FontStyle
		{
			get { return m_fontStyle; }
			set { m_fontStyle = value; }
		}
	}

	/// <summary>
	/// The legend styles of item collections (series, axis labels, grid lines ...) and of single
	/// items, keyed by the collection. Collections with styles are listed first, in the order
	/// their styles were created.
	/// </summary>
	public class LegendItemAttributesCollection
	{
		IAmbient m_ambient;
		ArrayList m_order = new ArrayList();
		Hashtable m_collections = new Hashtable();
		Hashtable m_items = new Hashtable();

		internal LegendItemAttributesCollection(IAmbient ambient)
		{
			m_ambient = ambient;
		}

		/// <summary>
		/// The styles of a whole collection, created on first use.
		/// </summary>
		public LegendItemAttributes this[ILegendBoxItemCollection collection]
		{
			get
			{
				LegendItemAttributes attributes = GetLabelStyles(collection);
				if (attributes == null)
				{
					attributes = new LegendItemAttributes();
					m_collections[collection] = attributes;
					m_order.Add(collection);
				}
				return attributes;
			}
		}

		/// <summary>
		/// The styles of one item of a collection, created on first use.
		/// </summary>
		public LegendItemAttributes this[ILegendBoxItemCollection collection, int index]
		{
			get
			{
				LegendItemAttributes attributes = GetLabelStyles(collection, index);
				if (attributes == null)
				{
					Hashtable items = (Hashtable) m_items[collection];
					if (items == null)
						m_items[collection] = items = new Hashtable();
					attributes = new LegendItemAttributes();
					items[index] = attributes;
				}
				return attributes;
			}
		}

		internal LegendItemAttributes GetLabelStyles(ILegendBoxItemCollection collection)
		{
			return (LegendItemAttributes) m_collections[collection];
		}

		internal LegendItemAttributes GetLabelStyles(ILegendBoxItemCollection collection, int index)
		{
			Hashtable items = (Hashtable) m_items[collection];
			return items == null ? null : (LegendItemAttributes) items[index];
		}

		internal IComparer GetItemComparer()
		{
			return new ItemComparer(this);
		}

		/// <summary>
		/// Orders collections with styles by when their styles were made, before the others; ties
		/// keep the chart's legend order.
		/// </summary>
		sealed class ItemComparer : IComparer
		{
			LegendItemAttributesCollection m_owner;

			internal ItemComparer(LegendItemAttributesCollection owner)
			{
				m_owner = owner;
			}

			int Rank(object collection)
			{
				int index = m_owner.m_order.IndexOf(collection);
				return index < 0 ? int.MaxValue : index;
			}

			int Position(object collection)
			{
				if (m_owner.m_ambient == null)
					return 0;
				return Array.IndexOf(m_owner.m_ambient.LegendBoxItems, collection);
			}

			public int Compare(object x, object y)
			{
				int result = Rank(x).CompareTo(Rank(y));
				return result != 0 ? result : Position(x).CompareTo(Position(y));
			}
		}
	}

	/// <summary>
	/// An entry of the legend box that stands for nothing in the chart: a text with a coloured
	/// marker.
	/// </summary>
	public class CustomLegendItem : IAttributesOwner, IRequiresIndex, ILegendBoxItem, IPersistable
	{
		string m_text = string.Empty;
		Color m_color = Color.Empty;
		MarkerShape m_markerShape = MarkerShape.Rect;
		AttributeCollection m_collection;
		int m_index = -1;

		public string Text
		{
			get { return m_text; }
			set
			{
				if (m_collection != null)
					m_collection.UpdateText(m_index, value);
				m_text = value == null ? string.Empty : value;
			}
		}

		public Color Color
		{
			get { return m_color; }
			set { m_color = value; }
		}

		[DefaultValue(MarkerShape.Rect)]
		public MarkerShape MarkerShape
		{
			get { return m_markerShape; }
			set { m_markerShape = value; }
		}

		void IAttributesOwner.SetCollection(AttributeCollection collection)
		{
			m_collection = collection;
		}

		void IRequiresIndex.SetIndex(int index)
		{
			m_index = index;
		}

		void IPersistable.Serialize(bool saving, IPersistBase persist)
		{
			persist.Serialize("Text", ref m_text);
			persist.Serialize("Color", ref m_color);
			m_markerShape = (MarkerShape) persist.Serialize("MarkerShape", m_markerShape, MarkerShape.Rect);
		}
	}

	/// <summary>
	/// The custom entries of the legend box (LegendBox.CustomItems), listed after the chart's own.
	/// </summary>
	public sealed class CustomLegendItemCollection : LabelAwareCollection, ILegendItemCollection
	{
		internal CustomLegendItemCollection(IAmbient ambient) : base(ambient, true, RepaintFlags.Legend)
		{
		}

		public new CustomLegendItem this[int index]
		{
			get { return (CustomLegendItem) base[index]; }
		}

		public int Add(CustomLegendItem item)
		{
			return base.Add(item);
		}

		protected override object NewItem()
		{
			return new CustomLegendItem();
		}

		bool ILegendItemCollection.ShowInLegend
		{
			get { return Count > 0; }
		}

		bool ILegendItemCollection.HasKeyLegends
		{
			get { return false; }
		}

		ILabelCollection ILegendItemCollection.Labels
		{
			get { return this; }
		}

		int ILegendItemCollection.CountVisible()
		{
			return ((ILabelCollection) this).CountNotEmpty;
		}

		bool ILegendItemCollection.DrawLine(PaintMarkBase paintMark)
		{
			return false;
		}

		void ILegendItemCollection.BeforeLoop(PaintMarkBase paintMark, bool reverse, bool visibleOnly, ref bool done)
		{
			// Same walk as the grid lines: NextItem steps before reading, so the cursor starts one
			// step before the first index.
			paintMark.m_firstSeries = 0;
			paintMark.m_lastSeries = Count - 1;
			if (reverse)
				PaintUtils.SwapInts(ref paintMark.m_firstSeries, ref paintMark.m_lastSeries);
			paintMark.m_seriesSign = reverse ? -1 : 1;
			paintMark.m_currentSeries = paintMark.m_firstSeries - paintMark.m_seriesSign;
		}

		void ILegendItemCollection.AfterLoop(PaintMarkBase paintMark)
		{
		}

		bool ILegendItemCollection.NextItem(PaintMarkBase paintMark, bool first, out string key, out string text, out ILegendBoxItem item, out int index)
		{
			key = null;
			text = null;
			item = null;
			index = -1;
			if (paintMark.m_currentSeries == paintMark.m_lastSeries)
				return false;
			paintMark.m_currentSeries += paintMark.m_seriesSign;
			index = paintMark.m_currentSeries;
			CustomLegendItem legendItem = this[index];
			paintMark.m_attributesThis.markerShape = legendItem.MarkerShape;
			paintMark.m_attributesThis.color = legendItem.Color;
			paintMark.m_dwTypeProp |= GalleryProp.Marker;
			paintMark.CreateGDIObjects(false);
			text = legendItem.Text;
			item = legendItem;
			return true;
		}

		Size ILegendItemCollection.GetTextExtent(IGraphicsEx gx, Font font, out bool multiLine, out Size keySize)
		{
			keySize = Size.Empty;
			return ((ILabelCollection) this).GetTextExtent(gx, font, false, out multiLine);
		}

		/// <summary>
		/// Custom entries stand for no chart element, so they are never highlighted.
		/// </summary>
		bool ILegendItemCollection.GetHighlightArgs(Chart chart, int index, HighlightEventArgs args)
		{
			return false;
		}
	}

	/// <summary>
	/// Passes the legend box's mouse events to the chart's highlight manager, so pointing at a
	/// legend entry highlights what it stands for.
	/// </summary>
	public class HighlightLegendAttributes : IRequiresAmbient
	{
		LegendBox m_target;
		Control m_control;
		IHighlightManager m_manager;

		internal HighlightLegendAttributes(LegendBox target)
		{
			m_target = target;
		}

		internal LegendBox Target
		{
			get { return m_target; }
			set { m_target = value; }
		}

		internal Control Control
		{
			get { return m_control; }
			set { m_control = value; }
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			m_manager = ambient != null ? ambient.HighlightManager : null;
		}

		internal void OnMouseMove(MouseEventArgs e, IHighlightSource source)
		{
			if (m_manager != null)
				m_manager.OnMouseMove(e.X, e.Y, source);
		}

		/// <summary>
		/// A left click ends the highlight and the legend is ignored until the mouse moves again.
		/// </summary>
		internal void OnMouseUp(MouseEventArgs e, IHighlightSource source)
		{
			if (m_manager != null && e.Button == MouseButtons.Left)
			{
				m_manager.ClearHighlight(null);
				m_manager.Ignore(source);
			}
		}

		internal void OnMouseEnter(IHighlightSource source)
		{
			if (m_manager != null)
				m_manager.OnMouseEnter(source);
		}

		internal void OnMouseLeave(IHighlightSource source)
		{
			if (m_manager != null)
				m_manager.OnMouseLeave(source);
		}

		internal void OnMouseHover(IHighlightSource source)
		{
			if (m_manager != null)
				m_manager.OnMouseHover(m_control, source);
		}

		/// <summary>
		/// A hidden legend must not keep a highlight it started.
		/// </summary>
		internal void OnVisibleChanged(bool visible)
		{
			if (!visible && m_manager != null)
				m_manager.ClearHighlight(m_target);
		}

		/// <summary>
		/// A chart-wide highlight change repaints the legend so its entries dim or light up too.
		/// </summary>
		internal void OnGlobalChange(HighlightModes mode)
		{
			if (m_target != null)
				m_target.Repaint();
		}
	}
}
