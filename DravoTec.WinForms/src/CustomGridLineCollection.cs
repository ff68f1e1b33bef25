using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms {
	/// <summary>
	/// A collection of CustomGridLine objects.
	/// </summary>
	public sealed class CustomGridLineCollection : LabelAwareCollection, IRequiresAmbient, ILegendItemCollection {
		//
		// Private
		//
		private Axis verticalAxis = null;
		
		//
		// Public
		//
		public CustomGridLineCollection() : this(null, null) {}
		
		//
		// Internal
		//

		internal CustomGridLineCollection(IAmbient ambient, Axis axis) : base(ambient, true, RepaintFlags.RepaintBaseMask | RepaintFlags.FullLayout) {
			verticalAxis = axis;
		}

		protected override object	NewItem() {
			return new CustomGridLine();
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient) {
			base.SetAmbient(ambient);
		}

		internal void	ApplyToItems(SeriesMarkPainter painter, Axis axis, bool outsideInner) {
			foreach (CustomGridLine gridLine in this) {
				gridLine.Draw(painter, axis, outsideInner);
			}
		}

		/// <summary>
		/// Grows the rectangle so that it holds the labels of the grid lines
		/// affected by the given repaint flags.
		/// </summary>
		/// <param name="scaleInfo">Scaling information.</param>
		/// <param name="axis">Axis the labels belong to.</param>
		/// <param name="repaintFlags">Flags.</param>
		/// <param name="rect">Rectangle to grow.</param>
		/// <param name="g">Graphics context.</param>
		internal void GetLabelBounds(ScaleInfoBase scaleInfo, Axis axis, RepaintFlags repaintFlags, ref Rectangle rect, IGraphicsEx g) {
			// Null entries are skipped because the collection may hold slots that were never
			// filled.
			foreach (CustomGridLine gridLine in this) {
				if (gridLine == null) {
					continue;
				}
				RepaintFlags lineFlags = gridLine.GetRepaintFlags(scaleInfo, axis);
				// Only lines whose own flags overlap the requested flags contribute, so each axis
				// side is measured separately.
				if ((lineFlags & repaintFlags) != 0) {
					Rectangle labelRect = new Rectangle();
					
					Size size = g.MeasureString(gridLine.BuildLabel(axis), gridLine.Font).ToSize();
					
					// The measured width plus four pixels of padding is pushed out on the edge the
					// line's flags name, starting from an empty rectangle.
					PaintUtils.OffsetRectangleEdge(ref labelRect, lineFlags, size.Width + 4);
					
					// Each field grows independently to the larger value, so the result covers the
					// widest label on every edge but is not a true union of rectangles.
					rect.X = Math.Max(rect.X, labelRect.X);
					rect.Y = Math.Max(rect.Y, labelRect.Y);
					rect.Width = Math.Max(rect.Width, labelRect.Width);
					rect.Height = Math.Max(rect.Height, labelRect.Height);
				}
			}
		} // measure

		//
		// Local methods
		//
		
		internal IUIObject	GetCheckedItem(SeriesMarkPainter painter, Axis axis, bool outsideInner) {
			// Each line is drawn in turn and the painter is asked after every draw, so the first
			// line in collection order that reports a check wins.
			for (int i = 0; i < Count; i++) {
				CustomGridLine	gridLine = this[i];
				gridLine.Draw(painter, axis, outsideInner);
				if (painter.DetectCheck()) {
					return gridLine;
				}
			}
			// No line reported a check, so nothing is hit.
			return null;
		}

		#region LabelAwareCollection Members

		/// <summary>
		/// Called for each CustomGridLine object in the collection before
		/// adding it.
		/// </summary>
		/// <param name="item">Object being added.</param>
		/// <param name="index">Index at which the object will be inserted.</param>
		protected override void PrepareItemBeforeAdding(object item, int index) {
			// this must be called first, we must prepare the
			// derived object not the base one!!!
			base.PrepareItemBeforeAdding (item, index);
			// Every added line takes this collection's axis, so lines always follow the owning
			// axis whatever they carried before.
			CustomGridLine label = (CustomGridLine) item;
			label.Axis = verticalAxis;
		}
		#endregion

		#region public properties
		
		/// <summary>
		/// Gets a CustomGridLine from the collection by index.
		/// </summary>
		public CustomGridLine this [int index] {
			get {
				return (CustomGridLine) base [index];
			}
		}

		#endregion

		/// <summary>
		/// The axis this custom scale belongs to.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public Axis	Axis {
			get {
				return verticalAxis;
			}
			internal set {
				// Existing lines are updated too, keeping each line's axis equal to the
				// collection's axis.
				verticalAxis = value;
				foreach (CustomGridLine gridLine in this) {
					gridLine.Axis = value;
				}
			}
		}

		#region public methods

		/// <summary>
		/// Adds a CustomGridLine array to the end of the collection.
		/// </summary>
		/// <param name="items">The CustomGridLine array to be
		/// appended to the collection.</param>
		public void AddRange (CustomGridLine[] items) {
			base.AddRange (items);
		}

		/// <summary>
		/// Adds a CustomGridLine to the end of the collection.
		/// </summary>
		/// <param name="constLine">The CustomGridLine to be appended
		/// to the collection.</param>
		public void Add (CustomGridLine constLine) {
			base.Add (constLine);
		}

		/// <summary>
		/// Inserts an item into the collection at the
		/// specified index.
		/// </summary>
		///<param name="index"> The zero-based index where the item
		///should be inserted.</param>
		/// <param name="item">The item to insert.</param>
		public void Insert (int index, string item) {
			base.Insert (index, item);
		}

		/// <summary>
		/// Copies the collection or a portion of it to a one-dimensional
		/// array beginning at the specified index.
		/// </summary>
		/// <param name="items">The one-dimensional CustomGridLine array that
		/// is the destination of the elements copied from the collection.</param>
		/// <param name="index">The zero-based index in the array where copying
		/// begins.</param>
		public void CopyTo (CustomGridLine[] items, int index) {
			base.CopyTo (items, index);
		}

		/// <summary>
		/// Removes the first occurrence of a specific CustomGridLine object
		/// from the collection.
		/// </summary>
		/// <param name="item">The CustomGridLine object to remove from
		/// the collection.</param>
		public void Remove (CustomGridLine item) {
			base.Remove (item);
		}

		#endregion

		//
		// ILegendItemCollection Members
		//
		bool ILegendItemCollection.ShowInLegend {
			get {
				// An empty collection is left out of the legend entirely.
				return Count > 0;
			}
		}
		
		#region ILegendItemCollection Members

		int ILegendItemCollection.CountVisible() {
			return ((ILabelCollection) this).CountNotEmpty;
		}

		bool ILegendItemCollection.HasKeyLegends {
			get {
				return false;
			}
		}

		bool ILegendItemCollection.DrawLine(PaintMarkBase paintMark) {
			return true;
		}

		void ILegendItemCollection.BeforeLoop(PaintMarkBase paintmark, bool reverse, bool visibleOnly, ref bool done) {
			// The legend walks indices from first to last; in reverse the ends swap and the step
			// becomes -1.
			paintmark.m_firstSeries = 0;
			paintmark.m_lastSeries = this.Count - 1;
			if (reverse) {
				PaintUtils.SwapInts(ref paintmark.m_firstSeries, ref paintmark.m_lastSeries);
			}
			paintmark.m_seriesSign = reverse? -1: 1;
			// The cursor starts one step before the first index because NextItem advances before
			// reading. With three lines forward it starts at -1; reversed it starts at 3.
			paintmark.m_currentSeries = paintmark.m_firstSeries - paintmark.m_seriesSign;
		}

		void ILegendItemCollection.AfterLoop(PaintMarkBase paintmark) {
		}

		bool ILegendItemCollection.NextItem(PaintMarkBase paintmark, bool first, out string key, out string text, out ILegendBoxItem item, out int index) {
			key = null;
			text = null;
			item = null;
			index = -1;
			// Stop once the cursor has reached the last index; with an empty collection the cursor
			// starts at 0 against a last index of -1, so this check never matches there.
			if (paintmark.m_currentSeries == paintmark.m_lastSeries) {
				return false;
			}
			paintmark.m_currentSeries += paintmark.m_seriesSign;
			index = paintmark.m_currentSeries;
			CustomGridLine gridLine = this[paintmark.m_currentSeries];
			
			// GDI Handles
			paintmark.m_attributesThis.markerShape = MarkerShape.None;
			paintmark.m_attributesThis.color = gridLine.Color;
			// Width is narrowed to short to fit the pen attribute, so values outside the short
			// range would wrap.
			paintmark.m_attributesThis.line.width = (short)gridLine.Width;
			paintmark.m_attributesThis.line.dashStyle = gridLine.Style;
			paintmark.m_dwTypeProp |= GalleryProp.NeedPen | GalleryProp.Marker;
			
			// highlight
			if (paintmark.m_modeHighlight != HighlightModes.None) {
				ConditionalHighlightAttributes highlightAttributes = gridLine.Highlight;
				paintmark.DimOrHighlight(highlightAttributes.Series, highlightAttributes.Point, false);
			}
			
			// GDI objects are built after all attributes are set so the pen reflects this line's
			// color, width and style.
			paintmark.CreateGDIObjects(false);
			text = gridLine.Text;
			item = gridLine;
			return true;
		}

		Size ILegendItemCollection.GetTextExtent(IGraphicsEx gx, Font font, out bool multiLine, out Size keySize) {
			// The second size is not used by this collection and is always empty.
			keySize = Size.Empty;
			return ((ILabelCollection) this).GetTextExtent(gx, font, false, out multiLine);
		}

		bool ILegendItemCollection.GetHighlightArgs(Chart chart, int index, DravoTec.WinForms.Internal.Highlight.HighlightEventArgs ea) {
			IHighlightObject hlobj = this[index];
			return hlobj.IsHighlight(chart, null, ea);
		}

		ILabelCollection ILegendItemCollection.Labels {
			get {
				return this;
			}
		}
		#endregion
		
	}
}
