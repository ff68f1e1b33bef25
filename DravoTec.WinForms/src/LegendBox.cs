/*
 * Lays out and paints a chart's docked legend panel. It collects the visible legend item sources
 * from the ambient and measures one uniform cell size that fits every item. It then picks a grid
 * of rows and columns that fits the available area and draws each item's text beside either a
 * marker or a key label. The measured sizes are cached in fields and recomputed lazily whenever
 * NeedsRecalcDim is set by a dock, size, font, layout or ambient change. Hit testing and
 * highlighting reuse the same cell grid, the last painted client rectangle and the same source
 * order to map a mouse point back to an item. Most layout, paint and hit-test paths read
 * m_ambient, so the ambient must be set by the internal constructor or SetAmbient before they run.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

#pragma warning disable 1591

namespace DravoTec.WinForms
{
	/// <summary>
	/// Represents a LegendBox element
	/// </summary>  
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ToolboxItem(false)]
	public sealed class LegendBox : DockableBar, IRequiresAmbient, IPersistable, IDisposable, IUIObject, IHitTest, IUIObjPaint, IDockableBarMouse, Internal.Highlight.IHighlightSource, IDataGridPart
	{
		#region Private Members
		/// <summary>
		/// Default inner margins in logical units; MarginX and MarginY start from these and are
		/// converted with ScaleInfo.LogicalToPhysical each time they are used.
		/// </summary>
		const int DEF_MARGINX = 5;
		const int DEF_MARGINY = 7;
		/// <summary>
		/// Becomes the initial ExternalGap, which also enters the row-fit height in
		/// CalcColumnsNumber when HidePartial is set.
		/// </summary>
		const int DEF_ITEMMARGIN = 10;
		/// <summary>
		/// Base of the dock-position command ids: GetCommandMenu adds the current Dock value to it
		/// to pick the command to check.
		/// </summary>
		const int DockCommandBase = 29540;

		IAmbient	m_ambient;
		
		/// <summary>
		/// Total visible items over all sources, summed by CalcSingleLabelDim; zero makes
		/// CalcColumnsNumber return a 0x0 grid, which DrawLegend treats as nothing to paint.
		/// </summary>
		int				m_nItemCount;
		/// <summary>
		/// Widest space reserved beside the text for a marker or key label, including half an item
		/// margin; the largest over all sources wins.
		/// </summary>
		int				m_nMarkerWidth;
		/// <summary>
		/// Grid chosen by the last CalcGraphicsDim, clipped to what fits; drawing stops after
		/// m_nMaxRows rows, and hit testing divides by the cell size along this grid.
		/// </summary>
		int				m_nMaxCols;
		int				m_nMaxRows;
		
		/// <summary>
		/// Cell width is the widest text plus m_nMarkerWidth; cell height is the taller of font and
		/// text height plus m_nLineGap, so it already contains the gap between rows.
		/// </summary>
		int				m_nCellWidth;
		int				m_nCellHeight;
		/// <summary>
		/// Equal to the font height; CalcTotalSize subtracts one gap because the last row needs
		/// none.
		/// </summary>
		int				m_nLineGap;
		int				m_nItemMargin;

		/// <summary>
		/// Half the font height, so a marker's diameter matches one text line.
		/// </summary>
		int				m_nMarkerRadius;
		LegendBoxStyles	m_eStyle;
		AmbientColor	m_colorText;
		AmbientFont		m_ambfont;
		ContentLayout	m_eLayout;

		// flags
		LegendBoxState	m_flags;
		/// <summary>
		/// Client rectangle of the last paint; GetHighlightLocation maps mouse points against it,
		/// so hit tests follow the layout last painted.
		/// </summary>
		Rectangle		m_rClient;
		/// <summary>
		/// Created lazily by CustomItems or by deserialization; ShouldSerializeCustomItems reports
		/// whether it exists.
		/// </summary>
		CustomLegendItemCollection m_itemsCustom;
		/// <summary>
		/// Optional per-source and per-line attributes; when present they hide items, restyle text
		/// and set the source order.
		/// </summary>
		LegendItemAttributesCollection m_lictLabels;
        /// <summary>
        /// Result of the last HitTest: null when no item was under the point, which makes HitType
        /// report None.
        /// </summary>
        SeriesPointIndex m_uidPrev;

		private int m_MarginX, m_MarginY;
		HighlightLegendAttributes m_highlight;
		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Builds a legend with no ambient; highlight setup and any measuring wait until SetAmbient
		/// supplies one.
		/// </summary>
		public LegendBox() : this(null)
		{
		}

		/// <summary>
		/// Starts with NeedsRecalcDim set so the first paint or size request measures the items;
		/// the highlight attributes are created here only when an ambient is given.
		/// </summary>
		internal LegendBox(IAmbient pAmbient) : base(ElementColor.DockedGap)
		{
			m_ambient		= pAmbient;
			m_eStyle		= LegendBoxStyles.ShowMenu;
			m_eLayout		= ContentLayout.Center;
			
			m_colorText		= new AmbientColor(ElementColor.ElementOutlining);
			m_ambfont		= new AmbientFont();
			m_flags			= LegendBoxState.NeedsRecalcDim;

			if (m_ambient != null)
				InitLegendBox();

			PlotAreaOnly	= true;
			AutoSize		= true;
			Dock			= DockArea.Right;
			Compact			= true;
			Border			= DockBorder.Bevel;
			// The default item margin doubles as the outside gap around the docked bar.
			ExternalGap		= DEF_ITEMMARGIN;

			Flags		   |= BarFlags.SupportTitles;
			m_MarginX		= DEF_MARGINX;
			m_MarginY		= DEF_MARGINY;
			ZOrder			= 30;
        }	

		#endregion

		#region IRequiresAmbient Interface implementation
		/// <summary>
		/// Attaching an ambient recreates or retargets the highlight, passes the ambient on to both
		/// item collections and marks the cached sizes stale, since fonts and scale may now differ.
		/// </summary>
		void IRequiresAmbient.SetAmbient(IAmbient oAmbient)
		{
			m_ambient = oAmbient;
			InitLegendBox();
			AmbientUtils.SetAmbient(m_lictLabels, oAmbient);
			AmbientUtils.SetAmbient(m_itemsCustom, oAmbient);
			m_flags |= LegendBoxState.NeedsRecalcDim;
        }
		#endregion

		#region IPersistable Interface implementation
		/// <summary>
		/// Reads or writes the base bar first, then each named value; the keys and their defaults
		/// must stay in step between loading and saving.
		/// </summary>
		void IPersistable.Serialize(bool bLoading, IPersistBase p)
		{
			Serialize(bLoading, p);

			m_ambfont.Serialize("Font", bLoading, p);
			m_eLayout = (ContentLayout)p.Serialize("ContentLayout", (Enum)m_eLayout, (Enum)ContentLayout.Center);
			// Compact is derived rather than stored, the same way the ContentLayout setter sets
			// it: only Spread turns compact sizing off.
			Compact = (m_eLayout != ContentLayout.Spread);

			m_eStyle = (LegendBoxStyles)p.Serialize("Flags", (Enum)m_eStyle, (Enum)LegendBoxStyles.ShowMenu);
			m_colorText.Serialize("TextColor", bLoading, p);

			m_highlight = (HighlightLegendAttributes)p.Serialize("Highlight", m_highlight,"HighlightLegendAttributes", ObjFlags.None);			
			p.Serialize("MarginX", ref m_MarginX, DEF_MARGINX);
			p.Serialize("MarginY", ref m_MarginY, DEF_MARGINY);

            m_lictLabels = (LegendItemAttributesCollection)p.Serialize("ItemAttributes", m_lictLabels, "LegendItemAttributesCollection", ObjFlags.Collection);
			// Custom items are read only from files of version 3 or later; for older files the
			// current collection is left as it is.
			if (p.FileVersion >= 3)
				m_itemsCustom = (CustomLegendItemCollection)p.Serialize("CustomItems", m_itemsCustom, "CustomLegendItemCollection", ObjFlags.Collection);
		}
		#endregion

		private void CommonInit()
		{

		}

		/// <summary>
		/// Keeps an existing highlight object, for instance one just deserialized, and points it
		/// back at this legend instead of replacing it.
		/// </summary>
		void InitLegendBox()
		{
			if (m_highlight == null)
				m_highlight = new HighlightLegendAttributes(this);
			else
				m_highlight.Target = this;

			AmbientUtils.SetAmbient(m_highlight, m_ambient);
			m_highlight.Control	= Control;
		}

		#region IDispose Interface Implementation
		/// <summary>
		/// The ambient font wrapper is disposed after the base bar.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			m_ambfont.Dispose();
		}
		#endregion

		/// <summary>
		/// Without an ambient there is nothing to notify, so repaint requests are dropped.
		/// </summary>
		private void Refresh(RepaintFlags r)
		{
			if (m_ambient != null)
				m_ambient.Repaint(r);
		}

		/// <summary>
		/// Reacts to bar notifications by invalidating cached layout or reporting a preferred size;
		/// the return value is always 0.
		/// </summary>
		protected override int OnBarEvent(BarEvent barEvent, object param)
		{
			switch(barEvent)
			{
				case BarEvent.Init:
					CommonInit();
					break;

				// A dock change alters which dimension rows or columns fill first, so both the
				// sizes and the location must be redone.
				case BarEvent.ChangeDock:
					this.m_flags |= LegendBoxState.NeedsRecalcDim | LegendBoxState.NeedsRecalcLocation;
					break;

				case BarEvent.ChangeClient:
					// The parameter is a bool; sizes are remeasured when it is true or when a dock
					// change is still pending, and the pending location flag is consumed here.
					if ((bool)param || (this.m_flags & LegendBoxState.NeedsRecalcLocation) != 0)
					{
						this.m_flags |= LegendBoxState.NeedsRecalcDim;
						this.m_flags &= ~LegendBoxState.NeedsRecalcLocation;
					}
					break;

				case BarEvent.SizeChanged:
					// The parameter is an int; any non-zero value repaints at once, and the sizes
					// are always marked stale.
					if ((int)param != 0)
						Repaint();
					this.m_flags |= LegendBoxState.NeedsRecalcDim;
					break;

				// Reports a preferred size: it measures against the offered area, removes both
				// margins, and computes an unclipped grid (bIsDraw false) so the bar can ask for
				// room for every item. Because CalcGraphicsDim cached a clipped grid, a difference
				// between the two marks the sizes stale so the next paint lays out again.
				case BarEvent.BestSize:
				{
					BarBestSize	bs			= (BarBestSize)param;
					Size		sizeAvail	= bs.sizeAvail;
					var         gxBounds    = new Rectangle(0, 0, sizeAvail.Width, sizeAvail.Height);
					this.CalcGraphicsDim(bs.gx, ref gxBounds, bs.bPrint);
					ScaleInfoBase scaleInfo = m_ambient.ScaleInfo;
					int rectLengthDelta		= scaleInfo.LogicalToPhysical(this.m_MarginX * 2);
					int rectHeightDelta		= scaleInfo.LogicalToPhysical(this.m_MarginY * 2);
						
					sizeAvail.Width			-= rectLengthDelta;
					sizeAvail.Height		-= rectHeightDelta;
					int nRows, nCols;
					this.CalcColumnsNumber(bs.nDockPos, ref sizeAvail, out nRows, out nCols, false);
					bs.size					= this.CalcTotalSize(nCols, nRows);
					if (nRows != m_nMaxRows || nCols != m_nMaxCols)
						this.m_flags |= LegendBoxState.NeedsRecalcDim;
					break;
				}

				case BarEvent.PrepareGraphics:
					if (m_ambient != null)
						m_ambient.PrepareGraphics(param as IGraphicsEx);
					break;

				case BarEvent.VisibleChanged:
					if (m_highlight != null)
						m_highlight.OnVisibleChanged((bool)param);
					Refresh(RepaintFlags.LegendBox);
					break;
			}
			return 0;
		}

		#region Paint Function

		/// <summary>
		/// Records the client rectangle for later hit tests and remeasures only during the normal
		/// paint pass; the result is DrawLegend's, true meaning there was nothing to draw.
		/// </summary>
		protected override bool PaintClient(PaintBar paint, ref PaintInfo paintInfo)
		{
			IGraphicsEx gx			= paintInfo.gx;
			bool isPrinter			= (paint & PaintBar.Printer) != 0;
			Rectangle rClientDim = m_rClient = paintInfo.rClient;

			if ((m_flags & LegendBoxState.NeedsRecalcDim) != 0)
			{
				if ((paint & PaintBar.NormalPart) != 0)
					CalcGraphicsDim(gx, ref rClientDim, isPrinter, ref paintInfo.rMain);
			}

			return DrawLegend(gx, rClientDim, isPrinter);
		}

		/// <summary>
		/// Compact size comes from the cached grid, remeasured first if stale, against the given
		/// rectangle without a graphics object.
		/// </summary>
		protected override Size GetCompactDisplaySizeAndLayout(Rectangle r, out ContentLayout layout)
		{
			if ((m_flags & LegendBoxState.NeedsRecalcDim) != 0)
				CalcGraphicsDim(null, ref r, false);
			layout = m_eLayout;
			return CalcTotalSize(m_nMaxCols, m_nMaxRows);
		}

		/// <summary>
		/// Example with physical margins of 5 and 7 logical units at scale 1: 3 columns of width 80
		/// and 4 rows of height 30 with a gap of 14 give a width of 240+10+1=251 and a height of
		/// 120+14-14+1=121.
		/// </summary>
		private Size CalcTotalSize(int nCols, int nRows)
		{
            ScaleInfoBase scaleInfo = m_ambient.ScaleInfo;   

            int rectLengthDelta = scaleInfo.LogicalToPhysical(this.m_MarginX * 2);
            int rectHeightDelta = scaleInfo.LogicalToPhysical(this.m_MarginY * 2);

			return new Size(nCols * m_nCellWidth + rectLengthDelta + 1,
				nRows * m_nCellHeight + rectHeightDelta - m_nLineGap + 1);
		}

		#region Mouse, MouseWheel, MouseEnterLeave
		/// <summary>
		/// Presses are not handled; the other mouse callbacks just pass the event to the highlight
		/// attributes and always return false.
		/// </summary>
		bool IDockableBarMouse.OnMouseDown(MouseEventArgs e)
		{
			return false;
		}

		bool IDockableBarMouse.OnMouseMove(MouseEventArgs e)
		{
			this.m_highlight.OnMouseMove(e, this);
			return false;
		}

		bool IDockableBarMouse.OnMouseUp(MouseEventArgs e)
		{
			this.m_highlight.OnMouseUp(e, this);
			return false;
		}

		void IDockableBarMouse.OnMouseLeave()
		{
			this.m_highlight.OnMouseLeave(this);
		}

		void IDockableBarMouse.OnMouseEnter()
		{
			this.m_highlight.OnMouseEnter(this);
		}

		void IDockableBarMouse.OnMouseHover()
		{
			this.m_highlight.OnMouseHover(this);
		}

		void IDockableBarMouse.OnCancel()
		{
		}

		#endregion

        #region IHighlightSource Members

        /// <summary>
        /// Maps the point to a source and a line index with the cell grid, then lets that source
        /// fill the highlight arguments.
        /// </summary>
        bool Internal.Highlight.IHighlightSource.IsHighlight(Chart sender, Point pointMouse, Internal.Highlight.HighlightEventArgs e)
		{
            ILegendItemCollection tItemColl;
            ILegendBoxItem tSingleItem;
			int nType;
            if (GetHighlightLocation(pointMouse, out tItemColl, out tSingleItem, out nType))
				return tItemColl.GetHighlightArgs(sender, nType, e);

			return false;
		}

		void Internal.Highlight.IHighlightSource.ResetMouse()
		{
			ResetMouseEventArgs();
		}
		#endregion

        #region IDataGridPart Members
        /// <summary>
        /// Global changes go to the highlight attributes, plain changes repaint, and transition
        /// steps are ignored here.
        /// </summary>
        void IDataGridPart.OnHighlight(object sender, Internal.Highlight.HighlightEventArgs eventArgs)
        {
            HighlightModes tHighlightMode = eventArgs.Mode;
            if((tHighlightMode & HighlightModes.GlobalChange) != 0)
                this.m_highlight.OnGlobalChange(tHighlightMode);
            else if((tHighlightMode & HighlightModes.Transition) == 0)
                this.Repaint();
        }
        #endregion

        #endregion

        #region Update Object Reference / Display
        /// <summary>
        /// Paint target is the hosting control and this bar's paint rectangle.
        /// </summary>
        void IUIObjPaint.GetPaintLocation(out object oTarget, out Rectangle rectTarget)
		{
			oTarget = Control;
			rectTarget = PaintRectangle;
		}
		#endregion

		#region IHitTest Members

		/// <summary>
		/// Always returns this legend; whether an item was hit is kept in m_uidPrev as the line
		/// index with a zero second part, and HitType and ContextData read it back.
		/// </summary>
		IHitTestElement IHitTest.HitTest(int x, int y)
		{
			ILegendItemCollection	icReference;
            ILegendBoxItem          lbiSingle;
			int						nType = -1;
			if (GetHighlightLocation(new Point(x, y), out icReference, out lbiSingle, out nType))
				m_uidPrev	= new SeriesPointIndex(nType, 0);
			else
				m_uidPrev	= null;

			return this;
		}

		HitType IHitTestElement.HitType
		{
			get
			{
				if (m_uidPrev == null)
					return HitType.None;
					
				return HitType.LegendBox;
			}
		}

		object	IHitTestElement.ContextData
		{
			get { return m_uidPrev; }
		}
		#endregion

		#region IUIObject Members

		/// <summary>
		/// Marks the command for the current dock position as checked before the menu is shown.
		/// </summary>
		int IUIObject.GetCommandMenu()
		{
			CommandId	cm		= (CommandId)(DockCommandBase + (int)Dock);
			ICommand    cmd	= m_ambient.GetCommand(cm);
			cmd.Checked			= true;
			return 99;
		}

		/// <summary>
		/// The font command opens a font dialog whose result goes through the Font setter; the dock
		/// command carries the new DockArea in nID2.
		/// </summary>
		void IUIObject.OnCommandEvent(object oSender, CommandsEventArgs ce, ref bool bDirty)
		{
			CommandId	nID		= (CommandId)ce.nID;
			if (nID == CommandId.Font)
			{
				Font		= PaintUtils.ShowFontDialog(Font, ref bDirty);
				return;
			}

			if (nID == CommandId.ToolLeft)
				Dock			= (DockArea)ce.nID2;
		}

		/// <summary>
		/// Only the name request is answered; every other id returns null.
		/// </summary>
		string IUIObject.GetString(UIString nID)
		{
			switch (nID)
			{
				case UIString.GetName:
					return GetId();
			}
			return null;
		}

		object IUIObject.GetValue(UIValue nID)
		{
			return null;
		}

		bool IUIObject.MouseTrack(int x, int y)
		{
			return false;
		}

		#endregion

		#region Private Methods (Item Detection)
		/// <summary>
		/// Paints the legend items inside the given client rectangle.
		/// </summary>
		/// <returns>True when there is nothing to paint.</returns>
		private bool DrawLegend(IGraphicsEx gx, Rectangle rectLocation, bool isPrinter)
		{
			// A 0x0 grid means no visible items, reported as true so the caller knows nothing was
			// painted.
			if (m_nMaxRows == 0 && m_nMaxCols == 0)
				return true;

			Rectangle rDrawAll		= rectLocation;
			ScaleInfoBase scaleInfo	= m_ambient.ScaleInfo;
			int nMarginX			= scaleInfo.LogicalToPhysical(m_MarginX);
			int nMarginY			= scaleInfo.LogicalToPhysical(m_MarginY);
			// Items are placed inside the margins, while rDrawAll keeps the full rectangle whose
			// bottom is the clipping limit in DrawLabels.
			rectLocation.Inflate(-nMarginX, -nMarginY);

			SeriesMarkPainter paint	= new SeriesMarkPainter(m_ambient as Chart, gx);
			Rectangle rText			= Rectangle.Empty;
			Rectangle rLine			= rText;
			rText.X = rLine.X		= rectLocation.X;
			rText.Y = rLine.Y		= rectLocation.Y;

			int nCellWidth, nCellHeight;
			CalcMaxSize(rectLocation, out nCellWidth, out nCellHeight);

			DrawTextStyles tStyle = DrawTextStyles.None;
			if ((m_eStyle & LegendBoxStyles.Wordbreak) == 0)
				tStyle |= DrawTextStyles.SingleLine;
			else
				tStyle |= DrawTextStyles.WordBreak;

			// In Spread layout with single-line text the cells can be taller than measured, so
			// text moves down by half the extra: a measured 30 stretched to 50 shifts it by 10.
			if (m_eLayout == ContentLayout.Spread && (m_eStyle & LegendBoxStyles.Wordbreak) == 0)
				rText.Y += (nCellHeight - m_nCellHeight) / 2;

			// In left-to-right order the marker column sits left of the text, so text starts one
			// marker width in.
			if (!IsRightToLeft)
				rText.X += m_nMarkerWidth;

			// Row and column are passed by reference through every source, so items of the next
			// source continue in the same grid instead of starting a new row.
			int nRow = 0;
			int nCol = 0;
			foreach (ILegendItemCollection lbcLab in GetLabelSources())
				DrawLabels(paint, lbcLab, rectLocation, ref rText, ref rLine,
					ref nRow, ref nCol, nCellWidth, nCellHeight, tStyle,
					ref rDrawAll);

			paint.ReleaseResources();
			return false;
		}

		/// <summary>
		/// Draws, or in detecting mode fills, one source's items and advances the shared grid
		/// position; returns true only when detecting and DetectCheck reports a hit.
		/// </summary>
		private bool DrawLabels(SeriesMarkPainter paint, ILegendItemCollection lbcLab, Rectangle rLegend,
			ref Rectangle rt, ref Rectangle rl, ref int nRow, ref int nCol, int nCellWidth, int nCellHeight, DrawTextStyles tStyle,
			ref Rectangle rDrawAll)
		{
			bool bDetected = false;
			bool bHasLines = false;
			int nLineHeight = 0;
			int nBottom = rDrawAll.Bottom;

			// A source-level font style creates a new font owned here (bOwnFont, disposed at the
			// end); a per-item style creates another font that is disposed after that item.
			Font fontThis = this.Font, fontPrev = fontThis;
			bool bOwnFont = false;
			Color colorBase = paint.IsStyle(ChartStyles.Monochrome) ? Color.Black : TextColor;
			bool bPrevInvert = false;
			if (m_lictLabels != null)
			{
				LegendItemAttributes liaCollection = m_lictLabels.GetLabelStyles((ILegendBoxItemCollection)lbcLab);
				if (liaCollection != null)
				{
					this.PrepareLabelStyles(liaCollection, ref colorBase, ref fontThis);
					if (fontThis != fontPrev)
					{
						bOwnFont = true;
						fontPrev = fontThis;
					}
					bPrevInvert = liaCollection.Inverted;
				}
			}

			StringAlignment aText = IsRightToLeft ? StringAlignment.Far : StringAlignment.Near;
			StringAlignment aLine = StringAlignment.Near;
			bool bRightToLeft = (aText == StringAlignment.Far);
			DrawText dtText = new DrawText(colorBase, aText, aLine, tStyle), 
				dtLine = new DrawText(colorBase, StringAlignment.Near, StringAlignment.Near);
			paint.BeginMarkPaint(false);
			IGraphicsEx gx = paint.m_gx;
			// The source reports whether its markers carry a line; if so the line spans one cell
			// height.
			lbcLab.BeforeLoop(paint, bPrevInvert, true, ref bHasLines);
			if (bHasLines)
				nLineHeight = nCellHeight;

			rt.Height = Math.Min(nCellHeight, nBottom - rt.Y);
			// With HidePartial a source whose first row would not fully fit, ignoring the trailing
			// line gap, is skipped entirely.
			if ((m_eStyle & LegendBoxStyles.HidePartial) != 0 && rt.Y + nCellHeight - m_nLineGap > nBottom)
				return bDetected;

			paint.m_flags |= PaintMarkFlags.NoHighlightAttr;

			string falThisLabelString, text;
			ILegendBoxItem lbi;
			int line_index;
			while (lbcLab.NextItem(paint, false, out falThisLabelString, out text, out lbi, out line_index))
			{
				// Empty texts take no cell, matching what CountVisible and the hit-test replay
				// skip.
				if (text == null || text.Length == 0)
					continue;

				if (rt.Y > rLegend.Bottom)
					break;

				Color falThisColor = colorBase;
				if (m_lictLabels != null)
				{
					LegendItemAttributes liaCurr = m_lictLabels.GetLabelStyles((ILegendBoxItemCollection)lbcLab, line_index);
					if (liaCurr != null)
					{
						// Items hidden by their attributes are skipped without taking a cell, in
						// step with CountLabels and GetHighlightLocation.
						if (!liaCurr.Visible)
							continue;

						this.PrepareLabelStyles(liaCurr, ref falThisColor, ref fontThis);
					}
				}

				// The text box is the cell minus the marker column, clipped at the legend's right
				// edge; in right-to-left order the marker column is taken off after clipping
				// because it lies to the right.
				if (!bRightToLeft)
					rt.Width = Math.Min(nCellWidth - m_nMarkerWidth, rLegend.Right - rt.X) + 1;
				else
					rt.Width = Math.Min(nCellWidth, rLegend.Right - rt.X) - m_nMarkerWidth + 1;

				// Color and fonts of labels is highlighted as well.
				if (paint.m_highlightState == HighlightState.Dimmed)
					falThisColor = paint.DimmedColor(falThisColor);

				#region Draw Text
				// In detecting mode the aligned bounds of the text are filled with the painter's
				// fill brush instead of drawing glyphs.
				if (!paint.m_bDetecting)
					dtText.DrawString(gx, fontThis, text, ref rt, falThisColor);
				else
				{
					SizeF tTextSize = gx.MeasureString(text, fontThis);
					Size szText = tTextSize.ToSize();
					Rectangle rectText = PaintUtils.AlignRectangle(ref rt, ref szText,
						aText, aLine, false, bRightToLeft);
					gx.FillRectangle(paint.m_brushFill, rectText);
				}
				#endregion

				// Sources with key legends draw the key text followed by a colon (leading colon in
				// right-to-left) in the marker column; others draw a marker.
				if (lbcLab.HasKeyLegends)
				{
					#region Draw Labels
					if (!bRightToLeft)
						falThisLabelString = falThisLabelString + ":";
					else
						falThisLabelString = ":" + falThisLabelString;

					if (!bRightToLeft)
					{
						// The key label starts one marker width left of the text plus a quarter
						// item margin, and is clipped at the right edge.
						rl.X = rt.Left - m_nMarkerWidth + m_nItemMargin / 4;
						rl.Width = Math.Min(m_nMarkerWidth, rLegend.Right - rl.X) - 1;
					}
					else
					{
						rl.X = rt.Right + m_nItemMargin;
						rl.Width = Math.Min(m_nMarkerWidth, rLegend.Right - rl.X) - 1 - m_nItemMargin / 4;
					}

					if (!paint.m_bDetecting)
						dtLine.DrawString(gx, fontThis, falThisLabelString, ref rl, falThisColor);
					else
					{
						SizeF tDrawSize = gx.MeasureString(falThisLabelString, fontThis);
						Size szStrSizeAll = tDrawSize.ToSize();
						Rectangle rectLineAll = PaintUtils.AlignRectangle(ref rl, ref szStrSizeAll,
							StringAlignment.Near, StringAlignment.Near, false, bRightToLeft);
						gx.FillRectangle(paint.m_brushFill, rectLineAll);
					}
					#endregion
				}
				else
				{
					#region Draw Marker
					// Left to right, the marker centres in the marker column: text at x 100 with
					// marker width 40 and item margin 8 gives 100-(40+4)/2=78.
					int xMarker;
					if (!bRightToLeft)
						xMarker = rt.X - (m_nMarkerWidth + m_nItemMargin / 2) / 2;
					else
						xMarker = Math.Max(rt.Right + m_nItemMargin, rLegend.X) + m_nMarkerRadius - m_nItemMargin / 4;

					// The marker's centre is one radius below the top, level with the middle of
					// the first text line.
					int yMarker = rt.Y + m_nMarkerRadius;
					paint.m_attributesThis.markerSize = (short)m_nMarkerRadius;
					paint.DrawMarkerOutlined(xMarker, yMarker, m_nMarkerRadius, nLineHeight, lbcLab.DrawLine(paint));
					#endregion
				}

				// A per-item font differs from fontPrev and belongs to this loop, so it is freed
				// and the source-level font restored.
				if (fontThis != fontPrev)
				{
					fontThis.Dispose();
					fontThis = fontPrev;
				}

				// Detection stops at the first item that registers a hit.
				if (paint.m_bDetecting && paint.DetectCheck())
				{
					bDetected = true;
					break;
				}

				#region Adjust Rects
				// Fill columns left to right; after the last column wrap to the left edge of the
				// next row, stopping when HidePartial would clip it or when m_nMaxRows rows are
				// used, so leftover items are not drawn.
				nCol++;
				if (nCol < m_nMaxCols)
				{
					rt.X += nCellWidth;
					continue;
				}

				rt.X = rLegend.X;
				if (!bRightToLeft)
					rt.X += m_nMarkerWidth;

				rt.Y += nCellHeight;
				if ((m_eStyle & LegendBoxStyles.HidePartial) != 0 && rt.Bottom - m_nLineGap > nBottom)
					break;

				rt.Height = Math.Min(nCellHeight, nBottom - rt.Y);
				rl.Y = rt.Y;
				rl.Height = rt.Height;
				nCol = 0;
				nRow++;
				if (nRow >= m_nMaxRows)
					break;
				#endregion
			}
			// Releases the source's loop state, the painter, both text drawers and any
			// source-level font, then clears the current object on the graphics.
			lbcLab.AfterLoop(paint);
			paint.ReleaseResources();
			dtText.Dispose();
			dtLine.Dispose();
			if (bOwnFont)
				fontPrev.Dispose();

			paint.m_gx.CurrentObject = null;
			return bDetected;
		}

		/// <summary>
		/// Measures without a full chart rectangle, for callers that have only the legend area.
		/// </summary>
		private void CalcGraphicsDim(IGraphicsEx gx, ref Rectangle rLegend, bool isPrinter)
		{
			Rectangle	rFull		= Rectangle.Empty;
			CalcGraphicsDim(gx, ref rLegend, isPrinter, ref rFull);
		}

		/// <summary>
		/// Remeasures all sources and rebuilds the cached cell size and grid; does nothing without
		/// an ambient.
		/// </summary>
		private void CalcGraphicsDim(IGraphicsEx gx, ref Rectangle rLegend, bool isPrinter, ref Rectangle rFull)
		{
			if (m_ambient == null)
				return;

			m_ambient.UpdateScaleInfo(gx, isPrinter, rFull);
			ScaleInfoBase scaleInfo		= m_ambient.ScaleInfo;

			// Cleared before measuring; the early return above leaves the flag set when there is
			// no ambient.
			m_flags						&= ~LegendBoxState.NeedsRecalcDim;

			bool bOwnGraphics			= false;
			// A temporary graphics object is created for measuring when none is given and is
			// disposed at the end.
			if (gx == null)
			{
				gx						= CreateGraphics();
				bOwnGraphics			= true;
			}

			// An empty rectangle means measure against the bar's own display rectangle.
			Rectangle rArea				= rLegend.IsEmpty ? DisplayRectangle : rLegend;

			int rectLengthDelta			= scaleInfo.LogicalToPhysical(MarginX * 2);
			int rectHeightDelta			= scaleInfo.LogicalToPhysical(MarginY * 2);
			
			Size szLegnd				= new Size(rArea.Width  - rectLengthDelta,
												   rArea.Height - rectHeightDelta);
			Font f						= Font;

			// Cell height and line gap both start at the font height, so a 14-pixel font starts
			// cells at 14 and adds another 14 of gap afterwards.
			int nFontHeight				= (int)gx.GetFontHeight(f);
			this.m_nCellHeight			=
			this.m_nLineGap				= nFontHeight;
			m_nMarkerRadius				= nFontHeight / 2;
			SizeF sdblElement			= gx.MeasureString("o", f);
			Size sElement				= sdblElement.ToSize();
			
			// The item margin is the width of one "o" but never less than 8 pixels.
			m_nItemMargin				= Math.Max(sElement.Width, 8);

			// Accumulators reset here; each source can only widen or heighten them.
			this.m_nItemCount			= 0;
			this.m_nCellWidth			= 0;
			this.m_nMarkerWidth			= 0;

			foreach (ILegendItemCollection lbcLab in GetLabelSources())
				CalcSingleLabelDim(lbcLab, gx, ref szLegnd, isPrinter);

			// Only after all sources are seen does the marker column join the cell width and the
			// gap join the height.
			m_nCellWidth				+= m_nMarkerWidth;
			m_nCellHeight				+= m_nLineGap;
			CalcColumnsNumber(Dock, ref szLegnd, out m_nMaxRows, out m_nMaxCols, true);

			if (bOwnGraphics)
				((IDisposable)gx).Dispose();
		}

		/// <summary>
		/// Widens the shared cell measurements for one source and adds its visible count; sources
		/// with no visible items change nothing.
		/// </summary>
		private void CalcSingleLabelDim(ILegendItemCollection lbcLab, IGraphicsEx gx, ref Size szLegend, bool isPrinter)
		{
			int	nMax						= CountLabels(lbcLab);
			if (nMax == 0)
				return;

			bool bScaled;
			Size sKey;
			Font fontLabel					= this.Font;
			Size sText						= lbcLab.GetTextExtent(gx, fontLabel, out bScaled, out sKey);
			int n_width						= sText.Width;
			int n_width_Label				= 0;

			if (lbcLab.HasKeyLegends)
				n_width_Label				= sKey.Width + m_nItemMargin;

			// Text measured unscaled on a printer is converted to physical units so it matches the
			// printer's scale.
			if (isPrinter && !bScaled)
			{
				ScaleInfoBase scaleInfo		= m_ambient.ScaleInfo;
				n_width						= scaleInfo.LogicalToPhysical(n_width);
				n_width_Label				= scaleInfo.LogicalToPhysical(n_width_Label);
			}

			// Horizontal legends add an item margin after the text to separate columns.
			if (IsHorizontal)
				n_width						+= m_nItemMargin;

			int n_marker;
			// Marker space is the key label width, or three marker radii; with radius 7 and margin
			// 8 that is 21+4=25 pixels.
			if (lbcLab.HasKeyLegends)
				n_marker					= n_width_Label;
			else
				n_marker					= m_nMarkerRadius * 3;
			n_marker						+= m_nItemMargin / 2;

			this.m_nItemCount				+= nMax;
			this.m_nCellWidth				= Math.Max(m_nCellWidth, n_width);
			this.m_nMarkerWidth				= Math.Max(m_nMarkerWidth, n_marker);
			this.m_nCellHeight				= Math.Max(m_nCellHeight, sText.Height);
		}

		/// <summary>
		/// Chooses the grid for m_nItemCount items; when bIsDraw is set the result is clipped to
		/// what fits, otherwise it may exceed the area so BestSize can ask for more room.
		/// </summary>
		private void CalcColumnsNumber(DockArea dock, ref Size szLegend, out int nRows, out int nCols, bool bIsDraw)
		{
			if (m_nItemCount == 0)
			{
				nRows = nCols = 0;
				return;
			}

			int nHeight;
			// Without HidePartial one line gap is added because the last row needs no gap; with it
			// the height is adjusted by the Y margin and the outside gap.
			if ((m_eStyle & LegendBoxStyles.HidePartial) == 0)
				nHeight = szLegend.Height + m_nLineGap;
			else
				nHeight = szLegend.Height + m_MarginY - ExternalGap;

			int nFitCols = Math.Min(m_nItemCount, Math.Max(1, szLegend.Width / m_nCellWidth));
			int nFitRows = Math.Min(m_nItemCount, Math.Max(1, nHeight / m_nCellHeight));

			// For a primary dock area (as PaintUtils decides) rows are filled first: 10 items with
			// 4 fitting rows and 5 fitting columns give 3 columns and then 4 rows. Otherwise
			// columns fill first: the same input gives 2 rows and then 5 columns.
			if (PaintUtils.IsPrimaryDockArea(dock))
			{
				nCols = (m_nItemCount + nFitRows - 1) / nFitRows;
				if (nCols > nFitCols)
					nRows = Math.Min(m_nItemCount, nFitRows);
				else
					nRows = (m_nItemCount + nCols - 1) / nCols;
			}
			else
			{
				nRows = (m_nItemCount + nFitCols - 1) / nFitCols;
				if (nRows > nFitRows)
					nCols = Math.Min(m_nItemCount, nFitCols);
				else
					nCols = (m_nItemCount + nRows - 1) / nRows;
			}

			nRows = Math.Max(nRows, 1);
			nCols = Math.Max(nCols, 1);
			if (bIsDraw)
			{
				nRows = Math.Min(nRows, nFitRows);
				nCols = Math.Min(nCols, nFitCols);
			}
		}

		/// <summary>
		/// Cells keep their measured size unless the layout is Spread or the dock area lets the
		/// cross dimension stretch, in which case they share the area evenly across the cached
		/// grid.
		/// </summary>
		private void CalcMaxSize(Rectangle rLegend, out int nMaxWidth, out int nMaxHeight)
		{
			nMaxHeight						= m_nCellHeight;
			if (PaintUtils.IsSecondaryDockArea(Dock) || m_eLayout == ContentLayout.Spread)
				nMaxHeight					= Math.Max(nMaxHeight, rLegend.Height / m_nMaxRows);

			nMaxWidth						= m_nCellWidth;
			if (PaintUtils.IsPrimaryDockArea(Dock) || m_eLayout == ContentLayout.Spread)
				nMaxWidth					= Math.Max(nMaxWidth, rLegend.Width / m_nMaxCols);
		}
		#endregion

		#region Private Properties
		/// <summary>
		/// Right-to-left comes from the ambient or from the RightAlign style flag.
		/// </summary>
		bool IsRightToLeft
		{
			get
			{
				if (m_ambient.RightToLeft)
					return true;
				return ((m_eStyle & LegendBoxStyles.RightAlign) != 0);
			}
		}

		/// <summary>
		/// Visible sources in drawing order: those not shown in the legend or hidden by a
		/// source-level attribute are dropped, and attributes, when present, supply the sort order.
		/// Measuring, painting and hit testing all rely on this same order.
		/// </summary>
		private ICollection GetLabelSources()
        {
            ILegendItemCollection[] arr = m_ambient.LegendBoxItems;
            ArrayList src = new ArrayList();

			foreach (ILegendItemCollection lbcLab in arr)
			{
			    if (!lbcLab.ShowInLegend)
			        continue;

				bool bVisible = true;
				if (m_lictLabels != null)
				{
					LegendItemAttributes lia = m_lictLabels.GetLabelStyles((ILegendBoxItemCollection)lbcLab);
					if (lia != null && !lia.Visible)
						bVisible = false;
				}

				if (bVisible)
					src.Add(lbcLab);
			}

		    if (m_lictLabels != null)
		        src.Sort(m_lictLabels.GetItemComparer());

			return src;
		}

		/// <summary>
		/// Visible count of a source minus the lines hidden by per-line attributes; the index
		/// advances for every entry in Labels, so it follows their order.
		/// </summary>
		int CountLabels(ILegendItemCollection lbcLab)
		{
			int retMax					= lbcLab.CountVisible();
			if (m_lictLabels != null)
			{
				IEnumerable plb			= lbcLab.Labels as IEnumerable;
				if (plb != null)
				{
					int nIndex			= 0;
					foreach (object pep in plb)
					{
                        LegendItemAttributes lia = m_lictLabels.GetLabelStyles((ILegendBoxItemCollection)lbcLab, nIndex);
						if (lia != null && !lia.Visible)
							--retMax;
						nIndex++;
					}
				}
			}

			return retMax;
		}

        /// <summary>
        /// An empty color keeps the given color, and a style of -1 keeps the given font; otherwise
        /// a new font is created that the caller must dispose.
        /// </summary>
        private void PrepareLabelStyles(LegendItemAttributes lia, ref Color color, ref Font font)
        {
			Color textColor = lia.TextColor;
			if (!textColor.IsEmpty)
				color = lia.TextColor;

			if (lia.FontStyle != (FontStyle) (-1))
				font = new Font(font, lia.FontStyle);
        }

		/// <summary>
		/// Finds the cell under the point and turns it into a flat item index: with 3 columns and
		/// cells of 80x28, a point 170,60 inside the client gives column 2, row 2 and index 8. The
		/// index is then used up source by source using CountLabels.
		/// </summary>
		bool GetHighlightLocation(Point ptMouse, out ILegendItemCollection lbcDraw, out ILegendBoxItem lbiSingle, out int nLabelItem)
		{
			lbcDraw						= null;
			lbiSingle					= null;
			nLabelItem					= -1;

			if (!m_rClient.Contains(ptMouse))
				return false;

			int nColIndex				= 0;
			if (m_nMaxCols > 1)
				nColIndex				= (ptMouse.X - m_rClient.Left) / m_nCellWidth;

			int nRowIndex				= 0;
			if (m_nMaxRows > 1)
				nRowIndex				= (ptMouse.Y - m_rClient.Top) / m_nCellHeight;

			int nItemIndex				= nRowIndex * m_nMaxCols + nColIndex;

			foreach (ILegendItemCollection lbcDraw_ in GetLabelSources())
			{
				int nCounter			= CountLabels(lbcDraw_);

				if (nCounter <= nItemIndex)
				{
					nItemIndex -= nCounter;
					continue;
				}

				lbcDraw					= lbcDraw_;
				break;
			}

			if (lbcDraw == null)
				return false;

			bool bInverted				= false;
			if (m_lictLabels != null)
			{
				LegendItemAttributes liaThis = m_lictLabels.GetLabelStyles((ILegendBoxItemCollection)lbcDraw);
				if (liaThis != null)
					bInverted			= liaThis.Inverted;
			}

			// The chosen source is replayed with a detecting painter on a graphics object with no
			// device, skipping the same empty and hidden lines as DrawLabels, until the matching
			// item is reached.
			SeriesMarkPainter paint		= new SeriesMarkPainter(m_ambient as Chart, new GraphicsEx((Graphics)null));
			paint.m_bDetecting			= true; // to avoid checking references
			paint.BeginMarkPaint(false);
			bool bDummy					= false;
			lbcDraw.BeforeLoop(paint, bInverted, true, ref bDummy);

			string strLabel, strText;
			ILegendBoxItem lbiThis		= null;
			int outLine					= 0;
			while (lbcDraw.NextItem(paint, false, out strLabel, out strText, out lbiThis, out outLine))
			{
				if (strText == null || strText.Length == 0)
					continue;

				if (m_lictLabels != null)
				{
					LegendItemAttributes lia = m_lictLabels.GetLabelStyles((ILegendBoxItemCollection)lbcDraw, outLine);
					if (lia != null && !lia.Visible)
						continue;
				}

				if (nItemIndex == 0)
					break;

				nItemIndex--;
			}

			// The reported item is the source's line index, not the position in the grid.
			nLabelItem					= outLine;
			lbcDraw.AfterLoop(paint);
			lbiSingle					= lbiThis;
			paint.ReleaseResources();
			return true;
		}
		#endregion

		#region Protected Properties
		/// <summary>
		/// Gets the default border of the legend box
		/// </summary>
		protected override DockBorder DefaultDockBorder
		{
			get { return DockBorder.Bevel; }
		}

		/// <summary>
		/// Gets the default location value
		/// </summary>
		protected override DockArea DefaultDock
		{
			get { return DockArea.Right; }
		}

		/// <summary>
		/// Gets whether the legend box is visible by default
		/// </summary>
		protected override bool DefaultVisible
		{
			get { return true; }
		}

		#endregion

		#region members

		/// <summary>
		/// Allows to display the LegendBox (when visible) both in the existing plot area or outside,
		/// as a new docked panel.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		EldevexDescription("LegendBox.PlotAreaOnly")
		]
		public new bool PlotAreaOnly
		{
			get
			{ return base.PlotAreaOnly; }
			set
			{ base.PlotAreaOnly = value; }
		}

		/// <summary>
		/// Sets the margin on the inside of the LegendBox; the X direction.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int MarginX
		{
			// Changing a margin relays out the whole frame, since the bar's size depends on it.
			get { return m_MarginX; }
			set
			{
				m_MarginX = value;
				RecalcFrameLayout(true);
			}
		}

		/// <summary>
		/// Sets the margin on the inside of the LegendBox; the Y direction.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int MarginY
		{
			get { return m_MarginY; }
			set
			{
				m_MarginY = value;
				RecalcFrameLayout(true);
			}
		}

		///<summary>Gets a <see cref="HighlightLegendAttributes"/> object.</summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public HighlightLegendAttributes Highlight
		{
			get{ return m_highlight; }
		}

		/// <summary>
		/// Gets the collection of custom legend items.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public CustomLegendItemCollection CustomItems
		{
			// Created on first access and then kept, which also makes ShouldSerializeCustomItems
			// return true.
			get
			{
				if (m_itemsCustom == null)
				{
					m_itemsCustom		= new CustomLegendItemCollection(m_ambient);
				}
				return m_itemsCustom;
			}
		}

		///<summary>Gets the collection of legend item attributes.</summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public LegendItemAttributesCollection ItemAttributes
		{
			// Created on first access; once it exists, every filter and sort in this class
			// consults it.
			get
			{
				if (m_lictLabels == null)
				{
					m_lictLabels = new LegendItemAttributesCollection(m_ambient);				
				}
				return m_lictLabels;
			}
		}

		/// <summary>
		/// Gets or sets the style flags of the LegendBox.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public LegendBoxStyles Style
		{
			get { return m_eStyle; }
			set
			{
				m_eStyle = value;
				Repaint();
			}
		}

		/// <summary>
		/// Gets or sets how the legend items are laid out inside the LegendBox.
		/// </summary>
		[
		NotifyParentProperty(true),
		EldevexDescription("LegendBox.ContentLayout"),
		DefaultValue(ContentLayout.Center)
		]
		public ContentLayout ContentLayout
		{
			get { return m_eLayout; }
			// Layout changes switch compact sizing, mark the sizes stale and repaint.
			set
			{
				m_eLayout = value;
				Compact = (m_eLayout != ContentLayout.Spread);
				m_flags |= LegendBoxState.NeedsRecalcDim;
				Repaint();
			}
		}

		/// <summary>
		/// Gets the global<see cref="Titles"/>
		/// object for the <see cref="LegendBox"/>. Titles are a built-in facility
		/// to place text labels (with specific formatting) at the edges of the plotting area.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Editor("DravoTec.Designer.CfxCollectionEditor,DravoTec.Designer, Version=7.0.1500.0",
			typeof(System.Drawing.Design.UITypeEditor)),
		EldevexDescription("LegendBox.Titles"),
		NotifyParentProperty(true)
		]
		public new TitleCollection Titles
		{
			get { return base.Titles; }
		}

		#region DockableBar Members

		/// <summary>
		/// Gets or sets the color of the legend text
		/// </summary>
		[NotifyParentProperty(true)]
		public Color TextColor
		{
			// Falls back to the ambient's outlining color until a color is set here.
			get { return m_colorText.Get(m_ambient); }
			set
			{
				m_colorText.Set(value);
				Repaint();
			}
		}

		/// <summary>
		/// Gets or sets the font of the legend text
		/// </summary>
		[Browsable(false)]
		public Font Font
		{
			// Falls back to the ambient font until one is set; setting it relays out the frame
			// because all cell sizes depend on it.
			get
			{ return m_ambfont.Get(m_ambient); }
			set
			{
				m_ambfont.Set(value);
				RecalcFrameLayout(true);
			}
		}

		#endregion

		#endregion

		/// <summary>
		/// Forces the legend box to be laid out and repainted.
		/// </summary>
		public void SizeToFit()
		{
			// Asks the ambient to recalculate and relay out, which remeasures this legend as part
			// of that pass.
			m_ambient.Repaint(RepaintFlags.Recalc | RepaintFlags.ReLayout);
		}

		public override string ToString()
		{
			return "Legend Box";
		}

		#region ShouldSerializeXYZ

		/// <summary>
		/// These ShouldSerialize methods let the designer write font and text color only when they
		/// were set on this legend rather than inherited from the ambient.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFont()
		{
			return !m_ambfont.IsFromAmbient;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTextColor()
		{
			return !m_colorText.IsFromAmbient;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeCustomItems()
		{
			return (m_itemsCustom != null);
		}

		#endregion
	}
}
