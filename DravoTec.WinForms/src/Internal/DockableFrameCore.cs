/*
 * Lays out and paints a frame that keeps an ordered list of dockable bars around a client area,
 * with an optional border adornment and background adornment. LayoutBars is the central routine.
 * It recomputes the edge gaps, lets the border shrink the input rectangle, and asks each visible
 * bar to take its share. It then stores the outer, drawing and inside rectangles and the frame
 * flags that Paint and PaintInClient read later. Painting to a bitmap, metafile or other graphics
 * runs BeginPaint, DoPaint and EndPaint in that order: a print-like layout, then painting while
 * the IgnoreLayout counter holds layout off, then a relayout with the reset flags. The bars and
 * both adornments are saved and loaded through IPersistable, and a zero "_Pos" entry ends the bar
 * sequence.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Imaging;
using DravoTec.WinForms.Adornments;

namespace DravoTec.WinForms.Internal
{
    /// <summary>
    /// Abstract base: derived frames supply OutsideRectangle, the rectangle that RecalcLayout lays
    /// out, and PostAdd.
    /// </summary>
    public abstract class DockableFrameCore: IPersistable, IFrame
    {
        // needed for paint
        private IFrameClient	m_frameClient;

        // protected members
        /// <summary>
        /// External gaps of the docked bars
        /// </summary>
        protected RECT			m_gaps;

        /// <summary>
        /// Set from the frame client with an as-cast, so it is null when the client does not
        /// implement IAdornmentHost; it becomes the Host of each border this frame assigns or
        /// creates.
        /// </summary>
        private IAdornmentHost			m_adornmentHost;
        private IAdornment		m_adornmentBorder;
        private IAdornment		m_adornmentBack;
        /// <summary>
        /// Rectangle passed to LayoutBars, possibly adjusted by the border; the background
        /// adornment and Paint use it as the back area.
        /// </summary>
        private Rectangle		m_outsideRectangle;
        /// <summary>
        /// Drawing rectangle for border and background: it starts as the layout input, and is
        /// replaced by a bar's draw rectangle once the border becomes full, or by what the bars
        /// leave in print-like layouts.
        /// </summary>
        private Rectangle		m_rectangle;
        /// <summary>
        /// Origin of the display area
        /// </summary>
        private Point			m_displayRectangle;
        /// <summary>
        /// Holds the HasSize, LayoutPending, Internal and FullBorder bits, all of them set and
        /// cleared only inside this class.
        /// </summary>
        private FrameFlags		m_frameFlags;
        /// <summary>
        /// Area left for the client after the bars are laid out; NoVisible layouts replace the
        /// whole rectangle, other layouts change only its size and keep the previous location.
        /// </summary>
        private Rectangle		m_insideRectangle;
        /// <summary>
        /// While nonzero, LayoutBars returns at once; Dispose raises it and never lowers it again.
        /// </summary>
        private int				m_nIgnoreLayout;
        /// <summary>
        /// Title handed to AddObjectToShow; painting clears its border flags and may drop the
        /// reference.
        /// </summary>
        private Title			m_objectToShow;
        /// <summary>
        /// Array of bars at the DockableFrame
        /// </summary>
        private ArrayList		m_aBars;

        #region Properties, IDisposable methods
        /// <summary>
        /// Get: Window rectangle of the underlying Bars.
        /// Set: for chart: Window rectangle of the chart including Border Adornments.
        /// </summary>
		public abstract Rectangle OutsideRectangle
        {
            get;
            set;
        }

        public abstract void PostAdd(IDockableBar bar);

        /// <summary>
        /// The bar list starts empty and no adornments are set, so no border is drawn until Border
        /// is assigned or deserialized.
        /// </summary>
        public DockableFrameCore(IFrameClient frameClient)
        {
            m_frameClient = frameClient;
            m_adornmentHost = frameClient as IAdornmentHost;
            m_displayRectangle = new Point(0, 0);
            m_aBars = new ArrayList();
        }

		/// <summary>
		/// Stops all further layout through IgnoreLayout, then disposes and drops both adornments;
		/// the bars in the list are left as they are.
		/// </summary>
		public void Dispose()
        {
            IgnoreLayout++;
            if (m_adornmentBorder != null)
            {
                m_adornmentBorder.Dispose();
                m_adornmentBorder = null;
            }
            if (m_adornmentBack != null)
            {
                m_adornmentBack.Dispose();
                m_adornmentBack = null;
            }
		}

        /// <summary>
        /// Border adornment
        /// </summary>
		public IAdornment Border
        {
            get
            {
                return m_adornmentBorder;
            }
            // Assigning re-hosts the adornment, re-derives the Internal flag from its
            // DockableFrame flag (null clears it) and asks the host for a full layout.
            set 
            {
                m_adornmentBorder = value;

                if (m_adornmentBorder != null)
                    m_adornmentBorder.Host = m_adornmentHost;
                
                this.GetAdornmentInfo(m_adornmentBorder);
                m_adornmentHost.RecalcLayout(true);
            }
        }

        /// <summary>
        /// Background adornment
        /// </summary>
		public IAdornment Background
        {
            get
            {
                return m_adornmentBack;
            }
            // Unlike Border, this requests no host layout: the new background is fitted at once to
            // the rectangles from the last layout, and LayoutBars fits it again on each run.
            set 
            {
                m_adornmentBack = value;

                if (m_adornmentBack != null)
                    m_adornmentBack.RecalcLayout(AdornmentItem.Background, ref m_rectangle, ref m_outsideRectangle, 0);
            }
        }

        public IFrameAmbient Ambient
        {
            get {
                return m_frameClient;
            }
        }

        public bool FullBorder
        {
            get 
            {
                // Set by the last completed LayoutBars; when true, PaintInClient draws nothing and
                // Paint draws the border.
                return (FrameFlags.FullBorder & m_frameFlags) != 0;
            }
        }
        /// <summary>
        /// Until this is true, LayoutBars only records a pending full layout; PaintToGraphics sets
        /// it before painting.
        /// </summary>
        public bool HasSize {
            get {
            	return (FrameFlags.HasSize & m_frameFlags) != 0;
            }
            set {
                if (value)
                    m_frameFlags |= FrameFlags.HasSize;
                else
                    m_frameFlags &= ~FrameFlags.HasSize;
            }
        }
        /// <summary>
        /// Optimization. Layout should be ignored during the time IgnoreLayout != 0
        /// </summary>
        public int	IgnoreLayout
        {
            get {
            	return m_nIgnoreLayout;
            }
            set	{
            	m_nIgnoreLayout = value;
            }
        }
        /// <summary>
        /// Location of the inside rectangle after the bars took their space, recorded by each
        /// completed LayoutBars.
        /// </summary>
        public Point Origin {
        	get {
        		return m_displayRectangle;
        	}
        }

        /// <summary>
        /// Rect without Border - available (view) rectangle
        /// </summary>
        public Rectangle InsideRectangle
        {
            get 
            {
                return m_insideRectangle;
            }
        }

        /// <summary>
        /// Gaps as of the last RecalcGaps, which runs in every LayoutBars call that gets past its
        /// early returns.
        /// </summary>
        public RECT Gaps
        {
        	get {
        		return m_gaps;
        	}
        }
		#endregion

        #region Border

        /// <summary>
        /// Lets the client fill the info and returns the configured border, never a temporary
        /// built-in one.
        /// </summary>
        public IAdornment GetAdornmentInfo(ref AdornmentInfo info)
        {
            m_frameClient.GetAdornmentInfo(ref info);
            return m_adornmentBorder;
        }
        #endregion

        #region LayoutRect, PaintInBitmap, InvalidateRect
        /// <summary>
        /// Recalcs area size
        /// </summary>
        /// <param name="gx">Graphics to draw</param>
        /// <param name="flags">Layout flags</param>
        public void RecalcLayout(IGraphicsEx gx, LayoutFlag flags)
        {
            // The property value is copied and passed by ref, so changes the border makes to the
            // rectangle are not written back to OutsideRectangle.
            var rect = OutsideRectangle;
            this.LayoutBars(gx, flags, ref rect);
        }

        /// <summary>
        /// Recalcs area size
        /// </summary>
        /// <param name="gx">Graphics to draw</param>
        /// <param name="flags">NoVisible - layout for painting
		/// FullLayout - Recalc layout
		/// BuiltinBorder - use a built-in border
		/// PrintLike - Print or Preparation to Print
		/// IgnoreBars - don't lay out the bars</param>
        /// <param name="input">Rectangle to lay out</param>
        internal void LayoutBars(IGraphicsEx gx, LayoutFlag flags, ref Rectangle input)
        {
            RECT gaps;
            bool bInternal, bFullBorder;
            BarLayoutEventArgs barlayout;
            IAdornment adornment;

            // Early exits in order: suppressed layout; no size yet, where a full request is
            // remembered as LayoutPending; then an empty rectangle, which is dropped without
            // setting any flag.
            if (m_nIgnoreLayout != 0)
                return;

            adornment = m_adornmentBorder;

            if (!HasSize)
            {
                // remember the request until the frame gets a size
                if ((flags & LayoutFlag.FullLayout) != 0)
                    m_frameFlags |= FrameFlags.LayoutPending;
                return;
            }

            if (input.Width == 0 || input.Height == 0)
                return;

            // A new SimpleBorder stands in for the configured one for this pass only, and
            // m_adornmentBorder is unchanged; FullLayout is forced so the Internal flag is derived
            // from the temporary border.
            if ((flags & LayoutFlag.BuiltinBorder) != 0)
            {
                adornment = this.CreateBorder();
                flags |= LayoutFlag.FullLayout;
            }

            // A request remembered before the frame had a size is served on its first sized
            // layout, whether or not that call asks for FullLayout.
            if ((flags & LayoutFlag.FullLayout) != 0 || (m_frameFlags & FrameFlags.LayoutPending) != 0)
            {
                m_frameFlags &= ~FrameFlags.LayoutPending;
                this.GetAdornmentInfo(adornment);
            }

            // The old gaps are kept so that the client gets PreLayout only when a docked bar's
            // external gap changed.
            gaps = m_gaps;
            RecalcGaps();

            // An internal frame, whose border carries the DockableFrame flag, starts out as full
            // border, so no bar can take over the drawing rectangle.
            bInternal = bFullBorder = (m_frameFlags & FrameFlags.Internal) != 0;
            m_rectangle = input;
            m_outsideRectangle = input;
            // The border shrinks input to its inner area and may adjust the outer rectangle; the
            // event arguments are built from the shrunken input.
            if (adornment != null)
                adornment.RecalcLayout(AdornmentItem.Border, ref input, ref m_outsideRectangle, 0);

            barlayout = new BarLayoutEventArgs(adornment, m_adornmentHost, ref input, gx, flags);
            barlayout.m_rectBack = m_outsideRectangle;
            if (bInternal)
                barlayout.m_bFixDraw = false;

            // gaps are changed - notify client
            if (!m_gaps.Equals(gaps))
                m_frameClient.LayoutClient(barlayout, LayoutClientState.PreLayout);

            // Bars are visited in list order (see GetBarPosition), and all of them share one
            // BarLayoutEventArgs; the layout flags are cast to PaintBar for PaintTest.
            if ((flags & LayoutFlag.IgnoreBars) == 0)
            {
                foreach (IDockableBar frintBar in m_aBars)
                {
                    if (frintBar == null || !frintBar.Visible || !frintBar.PaintTest((PaintBar)flags))
                        continue;

                    frintBar.RecalcLayout(barlayout);
                    // The first bar after which m_bCalcDraw is false makes the border full and
                    // supplies the drawing rectangle; later bars cannot change it.
                    if (!bFullBorder && !barlayout.m_bCalcDraw)
                    {
                        bFullBorder = true;
                        m_rectangle = barlayout.m_rectDraw;
                    }
                }
            }

            // If m_bCalcDraw is still set after all bars on a non-internal frame, SetDrawToBack is
            // applied and the resulting m_rectDraw becomes the drawing rectangle.
            if (!bInternal && barlayout.m_bCalcDraw)
            {
                barlayout.SetDrawToBack();
                bFullBorder = true;
                m_rectangle = barlayout.m_rectDraw;
            }

            // In print-like layouts where no bar made the border full, the drawing rectangle
            // becomes what the bars left, and the border is fitted to it with mode 1, which may
            // change barlayout.m_rect itself.
            if ((flags & LayoutFlag.PrintLike) != 0 && !bInternal && !bFullBorder)
            {
                Rectangle rectInternal = barlayout.m_rect;
                m_rectangle = barlayout.m_rect;
                if (adornment != null)
                    adornment.RecalcLayout(AdornmentItem.Border, ref barlayout.m_rect, ref rectInternal, 1);
            }

            if (bFullBorder)
                m_frameFlags |= FrameFlags.FullBorder;
            else
                m_frameFlags &= ~FrameFlags.FullBorder;

            // The background is fitted only after the drawing rectangle is final.
            if (m_adornmentBack != null)
                m_adornmentBack.RecalcLayout(AdornmentItem.Background, ref m_rectangle, ref m_outsideRectangle, 0);

            m_displayRectangle = barlayout.m_rect.Location;

            // NoVisible (paint-time) layouts take the whole inside rectangle and do not repaint.
            // Other layouts notify the client in Layout state, then cast it to IAmbientDisplay to
            // repaint, so the client must implement that interface.
            if ((flags & LayoutFlag.NoVisible) != 0)
            {
                m_frameClient.LayoutClient(barlayout, LayoutClientState.LayoutPaint);
                m_insideRectangle = barlayout.m_rect;
            }
            else
            {
                m_frameClient.LayoutClient(barlayout, LayoutClientState.Layout);
                ((IAmbientDisplay)m_frameClient).Repaint();
                m_insideRectangle.Size = barlayout.m_rect.Size;
            }
        }

        /// <summary>
        ///	Draw dockable area in the gx GDI+ graphics context
        /// </summary>
        /// <param name="gx">GDI+ target graphics</param>
        /// <param name="r">Rectangle</param>
        /// <param name="paintBarBase">Paint style and part</param>
        /// <returns></returns>
        public PaintBar Paint(IGraphicsEx gx, ref Rectangle r, PaintBar paintBarBase)
        {
            // Like Print and PaintInClient, paints from the rectangles and flags stored by the
            // last LayoutBars.
            PaintInfo paintInfo = new PaintInfo();
            paintInfo.gx = gx;
            paintInfo.rMain = m_insideRectangle;
            bool bInterior = (m_frameFlags & FrameFlags.Internal) != 0;
            IAdornment adornment = m_adornmentBorder;

            // Example: paintBarBase = Print, without Standard, and a border lacking
            // RetainCacheBuffer, so a fresh SimpleBorder is drawn instead, and the frame is
            // painted as internal.
            if ((paintBarBase & PaintBar.Standard) == 0
                && (paintBarBase & (PaintBar.Print | PaintBar.Metafile)) != 0
                && adornment != null
                && (adornment.Flags & AdornmentFlags.RetainCacheBuffer) == 0)
            {
                adornment = this.CreateBorder();
                bInterior = true;
            }

            // Top implies Border in the value handed on to bars and the client, but Border is
            // stripped from the returned value.
            if ((paintBarBase & PaintBar.Top) != 0)
                paintBarBase |= PaintBar.Border;

            PaintBar paintBarReturned = paintBarBase;
            paintInfo.adornment = adornment;
            m_frameClient.GetAdornmentInfo(ref paintInfo.adornmentInfo);

            // The client's back color and background adornment are taken before any drawing can
            // change adornmentInfo, so the border pass can restore them.
            Color colorAdornments = paintInfo.adornmentInfo.clrBack;

            IAdornment adornmentBackPrev = paintInfo.adornmentInfo.adornmentBack;
            paintInfo.adornmentBack = adornmentBackPrev;

            if ((paintBarBase & PaintBar.Top) != 0)
            {
                paintBarReturned &= ~PaintBar.Border;
                paintInfo.paintBar = paintBarBase | PaintBar.Back;
                // UpdateTitleFlags(true) clears both titled-border flags and releases the title,
                // so the later call with false is skipped.
                if (m_objectToShow != null)
                    this.UpdateTitleFlags(true);

                // With no border, only the background is drawn. With an internal border, the
                // background area is computed from r in mode 1 and drawn at that location with
                // DockableFrame set, after which DockableFrame and Start are cleared and
                // StandardBack stays.
                if (adornment == null)
                {
                    // Draw Adornments Back
                    PaintUtils.DrawAdornmentCore(ref paintInfo, ref m_outsideRectangle, m_adornmentBack, colorAdornments);
                }
                else if (bInterior)
                {
                    paintInfo.adornmentInfo.rBack = r;
                    Rectangle rectBack = r;
                    adornment.RecalcLayout(AdornmentItem.Border, ref rectBack, ref paintInfo.adornmentInfo.rBack, 1);
                    paintInfo.adornmentInfo.ptOffset = paintInfo.adornmentInfo.rBack.Location;
                    paintInfo.paintBar |= PaintBar.DockableFrame | PaintBar.StandardBack;
                    PaintUtils.DrawAdornmentCore(ref paintInfo, ref m_outsideRectangle, m_adornmentBack, colorAdornments);
                    paintInfo.paintBar &= ~(PaintBar.DockableFrame | PaintBar.Start);
                }
            }

            // DoPaint always sets StartPaint, so on that pass the border is drawn even when layout
            // did not make it full; r is reset to the drawing rectangle, and Draw may adjust it.
            if ((m_frameFlags & FrameFlags.FullBorder) != 0 || (paintBarBase & PaintBar.StartPaint) != 0)
            {
                paintInfo.adornmentInfo.clrBack = colorAdornments;
                paintInfo.adornmentInfo.bNoBack = bInterior;
                // restore previous settings
                if (bInterior)
                    paintInfo.adornmentInfo.adornmentBack = adornmentBackPrev;

                paintInfo.adornmentInfo.dockBorder = 0;	// draw all docks
                r = m_rectangle;
                if (adornment != null)
                    adornment.Draw(AdornmentItem.Border, paintInfo.gx, ref r, ref paintInfo.adornmentInfo, ref paintInfo);
            }

            if (m_objectToShow != null)
                this.UpdateTitleFlags(false);

            // Bars get Back and Standard added; PrintAdornment skips them entirely when the base
            // value carries Internal.
            paintInfo.paintBar = paintBarBase | PaintBar.Back | PaintBar.Standard;
            if (bInterior)
                paintInfo.paintBar |= PaintBar.StandardBack;

            paintInfo.r = r;
            PrintAdornment(paintBarBase, ref paintInfo);
            // On return the caller's r holds the inside rectangle left for the client.
            r = m_insideRectangle;

            // Example: Top|Border passed in returns Top; without Top the input comes back
            // unchanged.
            return paintBarReturned;
        }

        /// <summary>
        /// Paints each visible bar that accepts the base flags, in list order; the test uses the
        /// base value, while each bar receives paintInfo.paintBar. The do/while(false) only gives
        /// the early break.
        /// </summary>
        private void PrintAdornment(PaintBar paintBar, ref PaintInfo paintInfo)
        {
            IDockableBar frintBar;
            do
            {
                if ((paintBar & PaintBar.Internal) != 0)
                    break;

                foreach (IDockableBar frintBarLoop in m_aBars)
                {
                    frintBar = frintBarLoop;
                    if (frintBar != null && frintBar.Visible && frintBar.PaintTest(paintBar))
                        frintBar.Paint(paintInfo.paintBar, ref paintInfo);
                }
            }
            while (false);
        }

        /// <summary>
        /// Notifies all elements and elements's elements
        /// </summary>
        /// <param name="barEvent">Bar Sender</param>
        /// <param name="objParam">Bar Sender object</param>
        public void SendBarEvent(BarEvent barEvent, object objParam)
        {
            // Reaches every non-null bar in list order, visible or not.
            IDockableBar frintBar;
            foreach (object o in m_aBars)
            {
                frintBar = o as IDockableBar;
                if (frintBar != null)
                    frintBar.BarEvent(barEvent, objParam);
            }
        }

        #endregion

        #region Elements management
        /// <summary>
        /// Sets the bar's ambient to this client, inserts it by z-order, then calls AddToFrame; no
        /// layout follows, and adding the same bar twice leaves two entries.
        /// </summary>
        public virtual void Add(IDockableBar bar, bool bDesignMode)
        {
            AmbientUtils.SetFrameAmbient(bar, m_frameClient);
            int nPosBar = this.GetBarPosition(bar);
            if (nPosBar != -1)
                m_aBars.Insert(nPosBar, bar);
            else
                m_aBars.Add(bar);

            bar.AddToFrame(this);
        }

        /// <summary>
        /// Recalc Layout after this.
        /// </summary>
        /// <param name="bar">DockableBar to delete</param>
        public virtual void RemoveBar(IDockableBar bar)
        {
            // Removes only the first occurrence, then asks for a full layout with no Graphics; if
            // the frame has no size yet, that layout is left pending.
            m_aBars.Remove(bar);
            RecalcLayout(null, LayoutFlag.FullLayout);
        }
        /// <summary>
        /// Delete all member of this collection
        /// </summary>
        /// <param name="disposing">Dispose or just release collection</param>
        /// <param name="controlMain">For IDE disposing with DockableBars which hasn't reference to container</param>
        public virtual void DeleteAll(bool disposing, object controlMain)
        {
            // The bars are cleared from the list but neither disposed nor told they left the
            // frame.
            m_aBars.Clear();
            RecalcLayout(null, LayoutFlag.FullLayout);
        }

        /// <summary>
        /// Draw DockableFrame Border if it exists. This function never ask bars to draw
        /// </summary>
        /// <param name="gx">GDI+ target graphics</param>
        /// <param name="r">Background rectangle</param>
        /// <param name="paint">Paint style and part</param>
        /// <returns>Style and part of draw, it will be used for bar's drawing</returns>
        public virtual PaintBar PaintInClient(IGraphicsEx gx, ref Rectangle r, PaintBar paint)
        {
            // Draws the border only when it is not full and a border is set; the input paint value
            // is returned in every case.
            do
            {
                if ((m_frameFlags & FrameFlags.FullBorder) != 0)
                    break;
                if (m_adornmentBorder == null)
                    break;

                PaintInfo paintInfo = new PaintInfo();
                paintInfo.gx = gx;
                paintInfo.paintBar = paint | PaintBar.DockableFrame;

                this.GetAdornmentInfo(ref paintInfo.adornmentInfo);
                if (m_objectToShow != null)
                    this.UpdateTitleFlags(true);

                m_adornmentBorder.Draw(AdornmentItem.Border, gx, ref r, ref paintInfo.adornmentInfo, ref paintInfo);

            } while (false);
            return paint;
        }
        #endregion

        #region IPersistable Members
        /// <summary>
        /// Saving writes each non-null bar as a nonzero "_Pos" marker followed by "_Contents", ends
        /// with "_Pos" = 0, then writes both adornments. Loading reads markers until it meets 0,
        /// adding each bar through Add so that z-order placement applies.
        /// </summary>
        void IPersistable.Serialize(bool bSaveData, IPersistBase iper)
        {
            // When saving, nPos stays 1 as the per-bar marker; when loading, each read overwrites
            // it.
            short nPos = 1;

            if (bSaveData)
            {
                foreach (IDockableBar barTemp in m_aBars)
                {
                    if (barTemp == null)
                        continue;

                    iper.Serialize("_Pos", ref nPos, (short)0);
                    iper.Serialize("_Contents", barTemp, null, ObjFlags.CreateObject | ObjFlags.NoReference);
                }

                nPos = 0;
                iper.Serialize("_Pos", ref nPos, (short)0);
            }
            else
            {
                // here we must load all elements - common way
                while (true)
                {
                    iper.Serialize("_Pos", ref nPos, (short)0);
                    if (nPos == 0)
                        break;

                    // Loaded bars are appended to whatever the list already holds, since it is not
                    // cleared first.
                    IDockableBar barTemp = (IDockableBar)iper.Serialize("_Contents", null, null, ObjFlags.CreateObject | ObjFlags.NoReference);
                    Add(barTemp, false);
                }
            }

            // The same calls write the adornments when saving and replace both fields when
            // loading.
            m_adornmentBorder = (IAdornment)iper.Serialize("_Adornment", m_adornmentBorder, null, ObjFlags.CreateObject | ObjFlags.NoReference);
            m_adornmentBack = (IAdornment)iper.Serialize("_AdornmentBack", m_adornmentBack, null, ObjFlags.CreateObject | ObjFlags.NoReference);

            if (bSaveData)
                return;

            // After loading, the border is re-hosted and the Internal flag re-derived, but unlike
            // the Border setter no layout is requested.
            if (m_adornmentBorder != null)
                m_adornmentBorder.Host = m_adornmentHost;
            GetAdornmentInfo(m_adornmentBorder);
        }

        #endregion

        #region WYSIWYG Graphics Draw
        /// <summary>
        /// First step of painting - calculate layout and notify the client
        /// </summary>
        public void BeginPaint(IGraphicsEx gx, ref Rectangle r, PaintBar paintBar, out LayoutFlag layoutPaint, out LayoutFlag layoutReset)
        {
            // The reset layout that EndPaint runs keeps NoVisible, so it neither repaints nor
            // reaches the client in Layout state.
            layoutPaint = LayoutFlag.NoVisible | LayoutFlag.ClientImage | LayoutFlag.PrintLike;
            layoutReset = LayoutFlag.NoVisible;
            if ((paintBar & PaintBar.Print) != 0)
                layoutPaint |= LayoutFlag.Print;

            // Example: paintBar = Metafile with a non-caching border gives layoutPaint =
            // NoVisible|ClientImage|PrintLike|BuiltinBorder and layoutReset =
            // NoVisible|FullLayout, so the reset layout derives the Internal flag from the real
            // border again.
            if ((paintBar & PaintBar.Standard) == 0 && (paintBar & (PaintBar.Print | PaintBar.Metafile)) != 0)
            {
                if (m_adornmentBorder != null
                    && ((m_adornmentBorder.Flags & AdornmentFlags.RetainCacheBuffer) == 0))
                    layoutPaint |= LayoutFlag.BuiltinBorder;
                layoutReset |= LayoutFlag.FullLayout;
            }

            // first step - calc layout
            var r2 = r;
            // Laid out on a copy, so border changes to the rectangle never reach the caller's r.
            this.LayoutBars(gx, layoutPaint, ref r2);

            // The layout made for this paint must hold until EndPaint: the client and the bars
            // measuring themselves meanwhile would otherwise lay the frame out at the screen's size.
            m_nIgnoreLayout++;
            try
            {
                // create an BarLayout structure and notify Client that pre-layout wil occur
                BarLayoutEventArgs barlayout = new BarLayoutEventArgs(this.m_adornmentBorder, m_adornmentHost, ref m_insideRectangle,
                    gx, layoutPaint);
                // The event arguments are built from the inside rectangle just computed by the
                // paint layout, and the client sees them in PreLayoutPaint state.
                this.m_frameClient.LayoutClient(barlayout, LayoutClientState.PreLayoutPaint);
            }
            finally
            {
                m_nIgnoreLayout--;
            }
        }
        /// <summary>
        /// Non public. This is second step of paint - paint the frame and the client
        /// </summary>
        public void DoPaint(IGraphicsEx gx, ref Rectangle r, PaintBar paintBar, LayoutFlag layoutPaint)
        {
            // StartPaint is always added, so Paint draws the border even where the layout did not
            // make it full.
            m_nIgnoreLayout++;
            try
            {
                var paint = this.Paint(gx, ref r, paintBar | PaintBar.Start | PaintBar.StartPaint);
                // also notify client to paint
                this.m_frameClient.PaintClient(paint, gx, ref m_insideRectangle);
            }
            finally
            {
                m_nIgnoreLayout--;
            }
        }
        /// <summary>
        /// Final stage of paint this method will call RecalcLayout.
        /// </summary>
        public void EndPaint(IGraphicsEx gx, LayoutFlag layoutReset)
        {
            // Lays out the derived frame's OutsideRectangle again with the reset flags, replacing
            // the rectangles computed for the painted size.
            this.RecalcLayout(gx, layoutReset);
        }
        #endregion

        #region DockableFrame analogue
        /// <summary>
        /// Sets the title whose border flags are updated while painting
        /// </summary>
        /// <param name="objToShow"></param>
        public void AddObjectToShow(object objToShow)
        {
            // Any object that is not a Title clears the reference, and painting then updates no
            // title flags.
            m_objectToShow = objToShow as Title;
        }

        /// <summary>
        /// Collection of first-line items of the chart
        /// </summary>
        public IEnumerable Bars
        {
            get
            {
                // Returns the live list, so callers see later additions and removals.
                return m_aBars;
            }
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <returns>Simple border attached to the adornment host</returns>
        internal IAdornment CreateBorder()
        {
            // Each call makes a new SimpleBorder; LayoutBars and Paint use it for one pass without
            // storing it in m_adornmentBorder.
            IAdornment adornment = new SimpleBorder();
            adornment.Host = m_adornmentHost;
            return adornment;
        }

        /// <summary>
        /// For internal use only. Clears the titled border flags of the title
        /// </summary>
        /// <param name="bShow"></param>
        internal void UpdateTitleFlags(bool bShow)
        {
            // With false, only TitledBorder is cleared and the title is kept; with true,
            // TitledBorder and WantTitledBorder are both cleared and the title is released, so
            // later paints leave it alone.
            if (bShow == false)
                this.m_objectToShow.Flags &= ~TitleFlags.TitledBorder;
            else
            {
                this.m_objectToShow.Flags &= ~(TitleFlags.TitledBorder | TitleFlags.WantTitledBorder);
                this.m_objectToShow = null;
            }
        }

        /// <summary>
        /// Calculate Gaps
        /// </summary>
        protected void RecalcGaps()
        {
            int gap;
            IDockableBar frintBar;
            DockArea dockArea;
            // Gaps are reset to zero, and each visible bar overwrites the gap of its dock side.
            // Example: two left-docked bars with gaps 4 then 2 give left = 2, and bars with other
            // dock values add nothing.
            m_gaps.left = m_gaps.top = m_gaps.right = m_gaps.bottom = 0;
            foreach (IDockableBar frintBarLoop in m_aBars)
            {
                frintBar = frintBarLoop;
                if (frintBar != null && frintBar.Visible)
                {
                    dockArea = frintBar.Dock;
                    gap = frintBar.ExternalGap;
                }
                else
                    continue;
                switch (dockArea)
                {
                    case DockArea.Left:
                        this.m_gaps.left = gap;
                        break;
                    case DockArea.Top:
                        m_gaps.top = gap;
                        break;
                    case DockArea.Right:
                        m_gaps.right = gap;
                        break;
                    case DockArea.Bottom:
                        m_gaps.bottom = gap;
                        break;
                }
            }
        }

        /// <summary>
        /// Updates the internal flag from the adornment's flags
        /// </summary>
        /// <param name="adornment"></param>
        protected void GetAdornmentInfo(IAdornment adornment)
        {
            // The Internal flag follows the adornment's DockableFrame flag, and a null adornment
            // clears it.
            if (adornment != null && (adornment.Flags & AdornmentFlags.DockableFrame) != 0)
                this.m_frameFlags |= FrameFlags.Internal;
            else
                this.m_frameFlags &= ~FrameFlags.Internal;
        }

        /// <summary>
        /// For internal. Position to insert the bar by its z-order
        /// </summary>
        /// <param name="barNew"></param>
        /// <returns></returns>
        protected int GetBarPosition(IDockableBar barNew)
        {
            // Zero z-order returns -1, meaning append. Otherwise the bar goes after the leading
            // run of bars whose z-order is at most its own, and counting stops at a null entry.
            // Example: z-orders 1, 3, 5 and a new bar at 3 give position 2.
            int zOrder = barNew.ZOrder;
            if (zOrder == 0)
                return -1;
            int position = 0;
            foreach (IDockableBar frintBar in this.m_aBars)
            {
                if (frintBar == null)
                    break;
                if (frintBar.ZOrder <= zOrder)
                {
                    position++;
                    continue;
                }
                return position;
            }
            return position;
        }
        #endregion

        #region BitmapSupport
        public void PaintToGraphics(IGraphicsEx gx, ref Rectangle r, PaintBar paintBar)
        {
            // LayoutBars does nothing without HasSize, so the frame is marked sized before the
            // three stages, and it stays marked afterwards.
            this.HasSize = true;
            LayoutFlag layoutPaint; LayoutFlag layoutReset;

            this.BeginPaint(gx, ref r, paintBar, out layoutPaint, out layoutReset);
            this.DoPaint(gx, ref r, paintBar, layoutPaint);
            this.EndPaint(gx, layoutReset);
        }
        public Bitmap PaintToBitmap(Size size, PaintBar paintBar)
        {
            // Paints from origin 0,0 at the requested size into an off-screen buffer, then returns
            // the bitmap that PaintBuffer produces.
            GraphicsBuffer buffer = new BitmapGraphicsBuffer();
            var rectangle = new Rectangle(0, 0, size.Width, size.Height);
            var graphics = buffer.RequestBuffer(null, size.Width, size.Height);
            var gx = new GraphicsEx(graphics);
            this.PaintToGraphics(gx, ref rectangle, paintBar);
            var bmp = buffer.PaintBuffer(true);
            gx.Dispose();
            buffer.Dispose();
            return bmp;
        }
        public void PaintToMetafile(Metafile mf, Size size)
        {
            // Fills one pixel beyond each edge with transparent, then paints everything with
            // PaintBar.Full.
            var g = Graphics.FromImage(mf);
            var gx = new GraphicsEx(g);
            var r = new Rectangle(0, 0, size.Width, size.Height);
            gx.FillRectangle(Brushes.Transparent, 0, 0, size.Width + 1, size.Height + 1);
            this.PaintToGraphics(gx, ref r, PaintBar.Full);
            gx.Dispose();
        }
        #endregion
    }
}
