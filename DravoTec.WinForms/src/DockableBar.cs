/*
 * Implements the shared behaviour of a bar docked to one edge of a frame. It keeps the bar's
 * docked side, border style, visibility, auto-size flag and sizes, measures adornment and title
 * margins, lays itself out by taking a strip from the frame's remaining rectangle, and paints
 * background, titles and then the derived class's client area. The frame drives it through the
 * IDockableBar members (AddToFrame, RecalcLayout, Paint, BarEvent), while property setters mostly
 * set m_state flags and ask the ambient for a new layout via RecalcFrameLayout. RecalcBarLayout
 * and Paint consume those flags, recomputing margins, titles or best size only when flagged, and
 * the m_ignoreUpdates counter suppresses layout requests while the bar is built, loaded or
 * resized. Derived classes supply PaintClient, OnBarEvent and the default dock and border.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
    public abstract class DockableBar : IDockableBar, IToolTipProvider, IRequiresFrameAmbient, IFrameAmbient, IDisposable
    {
        /// <summary>
        /// Control that receives mouse and paint calls for this bar; Repaint, CreateGraphics,
        /// SetBounds and Visible all go through it, and Dispose releases it.
        /// </summary>
        private HitTestTarget m_ctrl;
        /// <summary>
        /// Ambient set by the frame through IRequiresFrameAmbient.SetAmbient; several members
        /// (Paint, LogicalToPhysical, GetElementColor, IsSerializing) read it without a null check,
        /// so they assume SetAmbient has run.
        /// </summary>
        private IFrameAmbient m_ambient;
        /// <summary>
        /// Frame given in IDockableBar.AddToFrame; supplies adornment info for painting and its
        /// IgnoreLayout counter for IgnoreResize.
        /// </summary>
        private IFrame m_frame;
        private AmbientColor m_backColor;
        private DockArea m_dock;
        private DockBorder m_dockBorder;
        private bool m_bVisible;
        private bool m_bAutoSize;
        /// <summary>
        /// Stored bar width including adornment margins; set to -1 during XML loading of an
        /// auto-sized bar to mean the value was not serialized, and read in RecalcBarLayout when a
        /// vertical bar changes dock.
        /// </summary>
        private int m_nWidth;
        /// <summary>
        /// Stored bar height including adornment margins; same -1 convention as m_nWidth, read for
        /// horizontal bars.
        /// </summary>
        private int m_nHeight;
        private TitleCollection m_titleCollection;
        /// <summary>
        /// Nesting counter: while non-zero RecalcFrameLayout does not ask the ambient for layout
        /// and IgnoreResize reports true; callers increment and decrement it in pairs around work
        /// that must not trigger layout.
        /// </summary>
        private int m_ignoreUpdates;
        /// <summary>
        /// Adornment margins from CalcAdornment, stored as left, top, right and bottom thicknesses
        /// rather than as a rectangle.
        /// </summary>
        private RECT m_rAdornment;
        /// <summary>
        /// Title margins from InitTitles, in the same left, top, right, bottom form as
        /// m_rAdornment.
        /// </summary>
        private RECT m_rTitleArea;
        private int m_captionHeight;
        /// <summary>
        /// Bar rectangle with adornment and title margins included; its size is the unclamped full
        /// size from the last layout.
        /// </summary>
        private Rectangle m_rect;
        private Rectangle m_rectClient;
        /// <summary>
        /// Interior painted area computed in Paint, excluding titles, margins, compact alignment
        /// and stretch gap; used by ContainsPoint and PaintRectangle.
        /// </summary>
        private Rectangle m_rPaint;
        private BarFlags m_flags;
        private BarStateFlags m_state;
        /// <summary>
        /// Extra gap in logical units, converted with LogicalToPhysical before it is added to the
        /// auto size or removed from the painted interior.
        /// </summary>
        private int m_nStretch;
        private Size m_internalMargin;
        /// <summary>
        /// Back-area overlap from CalcAdornment, the negated thickness of rBack along the docking
        /// axis; used when moving the frame's back rectangle past this bar.
        /// </summary>
        private int m_nBackTop;
        private int m_nZOrder;
        /// <summary>
        /// Client location from the last layout, used as the drawing offset for adornments during
        /// normal on-screen painting.
        /// </summary>
        private Point m_pCurrentOffset;

        protected DockableBar(ElementColor backColor)
        {
            // Held at 1 while construction runs so nothing started from SharedConstructor or the
            // control's creation can request a frame layout; it is reset to 0, not decremented.
            m_ignoreUpdates = 1;
            SharedConstructor(backColor);
            m_ctrl = new HitTestTarget(this);
            m_ignoreUpdates = 0;
        }

        /// <summary>
        /// Hands the current ambient to the control as an IChartHost; the as cast passes null when
        /// the ambient does not implement that interface.
        /// </summary>
        private void UpdateAmbient()
        {
            m_ctrl.Ambient(Ambient as IChartHost);
        }
        #region Serialization

        /// <summary>
        /// Runs the shared property serialization, and when loading from XML with explicit sizes
        /// rebuilds m_rect from them. UpdateSize adds the current adornment margins, so a loaded
        /// width of 100 with margins of 7 becomes an m_rect width and m_nWidth of 107. The counter
        /// is raised meanwhile so IgnoreResize reports true.
        /// </summary>
        protected void Serialize(bool saving, IPersistBase persistence)
        {
            SerializeCore(saving, persistence);
            if (saving)
            {
                return;
            }

            m_ignoreUpdates ++;
            if ((persistence.Flags & PersFlags.Xml) != 0)
            {
                if (m_nWidth >= 0)
                {
                    UpdateSize(m_nWidth, true);
                }
                if (m_nHeight >= 0)
                {
                    UpdateSize(m_nHeight, false);
                }
            }
            m_ignoreUpdates --;
        }
        #endregion

        // provides some default implementation of IDockableBar
        protected IGraphicsEx CreateGraphics()
        {
            // Wraps a new Graphics from the bar's control; callers such as InitTitles dispose the
            // wrapper when done.
            return new GraphicsEx(m_ctrl.CreateGraphics());
        }
        protected internal Control Control 
        {
            get 
            {
                return m_ctrl;
            }
        }
        protected void Repaint(Rectangle r)
        {
            m_ctrl.Invalidate(r);
        }
        protected void ResetMouseEventArgs()
        {
            m_ctrl.ResetMouseEventArgs();
        }
        /// <summary>
        /// Treats newSize as the size without margins, adds the adornment and title margins from
        /// PaintAdornmentSize and stores the result in both m_rect and m_nWidth or m_nHeight.
        /// Setting AutoSize to false first clears ProcessResize, so the next layout keeps this size
        /// instead of asking for a best size.
        /// </summary>
        private void UpdateSize(int newSize, bool bWidth)
        {
            this.AutoSize = false;
            Size szAdornment = PaintAdornmentSize();
            if (bWidth)
            {
                m_rect.Width = newSize + szAdornment.Width;
                m_nWidth = m_rect.Width;
            }
            else
            {
                m_rect.Height = newSize + szAdornment.Height;
                m_nHeight = m_rect.Height;
            }
        }
        /// <summary>
        /// Mouse-capture state kept as a bit in m_state rather than on the control.
        /// </summary>
        protected bool Capture 
        {
            get 
            {
                return (m_state & BarStateFlags.Capture) != 0;
            }
            set 
            {
                if (value) 
                {
                    m_state |= BarStateFlags.Capture;
                }
                else 
                {
                    m_state &= ~BarStateFlags.Capture;
                }
            }
        }

        /// <summary>
        /// Builds paint info covering the whole control client area; the frame, when present, fills
        /// the adornment and its info. The external colour is then copied from whatever back colour
        /// the frame supplied, and the current offset and border style are added.
        /// </summary>
        private PaintInfo GetPaintInfo(IGraphicsEx gx)
        {
            PaintInfo paintInfo = new PaintInfo();
            paintInfo.gx = gx;
            paintInfo.r = m_ctrl.ClientRectangle;

            paintInfo.rAll = paintInfo.r;
            paintInfo.rClient = paintInfo.r;

            if (m_frame != null) 
            {
                paintInfo.adornment = m_frame.GetAdornmentInfo(ref paintInfo.adornmentInfo);
            }

            paintInfo.adornmentInfo.clrExternal = paintInfo.adornmentInfo.clrBack;
            paintInfo.adornmentInfo.ptOffset = m_pCurrentOffset;
            paintInfo.adornmentInfo.dockBorder = m_dockBorder;
            return paintInfo;
        }
        /// <summary>
        /// Paints only the background of rPaint: a Free border draws its own adornment background
        /// in the bar's BackColor, any other border lets the host draw the shared docked
        /// background.
        /// </summary>
        internal void PaintBackground(IGraphicsEx gx, Rectangle rPaint)
        {
            PaintInfo paintInfo = GetPaintInfo(gx);
            paintInfo.r = rPaint;
            if (m_dockBorder == DockBorder.Free) 
            {
                PaintUtils.DrawAdornmentCore(ref paintInfo, ref paintInfo.r, paintInfo.adornmentBack, this.BackColor);
            }
            else 
            {
                paintInfo.adornmentInfo.host.PaintBackground(ref paintInfo, ref paintInfo.r, m_dockBorder);
            }
        }
        /// <summary>
        /// Paints the whole bar with paint info built from the control's client area, using the
        /// same path as IDockableBar.Paint.
        /// </summary>
        internal void PaintWithGraphics(IGraphicsEx gx, PaintBar paintBar)
        {
            PaintInfo paintInfo = GetPaintInfo(gx);
            Paint(paintBar, ref paintInfo);
        }
        internal Rectangle DisplayRectangle
        {
            get 
            {
                return m_ctrl.DisplayRectangle;
            }
        }
        /// <summary>
        /// Exposes m_rect directly; setting it bypasses UpdateSize, so the stored width and height
        /// fields are not updated.
        /// </summary>
        internal Rectangle DisplayRectangleWithBorders 
        {
            get 
            {
                return m_rect;
            }
            set 
            {
                m_rect = value;
            }
        }
        /// <summary>
        /// True when a resize pass should be skipped: updates are suppressed here, no ProcessResize
        /// is pending, there is no frame, or the frame is itself ignoring layout.
        /// </summary>
        internal bool IgnoreResize 
        {
            get 
            {
                // do not apply layout when in current batch of update
                if (m_ignoreUpdates != 0) 
                    return true;

                // no resize is pending
                if ((m_state & BarStateFlags.ProcessResize) == 0)
                    return true;

                if (m_frame == null)
                    return true;

                return m_frame.IgnoreLayout != 0;
            }
        }
        protected string GetId() 
        {
            return null;
        }

        #region IDockableBar Members

        /// <summary>
        /// Lets the bar claim its strip of e.m_rect, then moves the control to the computed client
        /// rectangle unless the layout is NoVisible. After an auto-size pass the counter is raised
        /// around SetBounds so a layout request caused by the move does not re-enter the frame
        /// layout.
        /// </summary>
        void IDockableBar.RecalcLayout(BarLayoutEventArgs e)
        {
            bool bAutoSized = RecalcBarLayout(e, m_rect.Size);
            if ((e.m_flags & LayoutFlag.NoVisible) != 0)
                return;

            if (bAutoSized)
                m_ignoreUpdates ++;
            m_ctrl.SetBounds(e.m_rectLastBarClient.X, e.m_rectLastBarClient.Y, e.m_rectLastBarClient.Width, e.m_rectLastBarClient.Height);
            if (bAutoSized)
                m_ignoreUpdates --;
            Repaint();
        }

        bool IDockableBar.Paint(PaintBar paint, ref PaintInfo paintInfo)
        {
            return Paint(paint, ref paintInfo);
        }

        /// <summary>
        /// Returns false only when printing or exporting a bar flagged InteractiveOnly; all other
        /// combinations are painted.
        /// </summary>
        bool IDockableBar.PaintTest(PaintBar paint)
        {
            // interactive-only bars are not printed or exported
            if ((paint & (PaintBar.Print | PaintBar.Export)) != 0) 
            {
                if ((m_flags & BarFlags.InteractiveOnly) != 0) 
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Repaint, double-buffer and parent-visibility events are handled here and return 0; every
        /// other event is forwarded to the derived OnBarEvent and its result returned.
        /// </summary>
        int IDockableBar.BarEvent(BarEvent be, object v)
        {
            switch (be) 
            {
                case BarEvent.Repaint:
                    Repaint();
                    return 0;

                case BarEvent.SetDoubleBuffer:
                    m_ctrl.ToggleDoubleBuffer((bool)v);
                    return 0;

                // Tracks parent visibility as a bit in m_state; the event value must be a bool or
                // the cast throws.
                case BarEvent.ParentVisible:
                    if (!(bool)v) 
                    {
                        m_state &= ~BarStateFlags.ParentVisible;
                    }
                    else 
                    {
                        m_state |= BarStateFlags.ParentVisible;
                    }
                    return 0;
            }
            return OnBarEvent(be, v);
        }
        #endregion

        #region misc

        /// <summary>
        /// Tests against the interior rectangle recorded by the last Paint, so before the first
        /// paint it checks the empty rectangle.
        /// </summary>
        internal bool ContainsPoint(int x, int y)
        {
            if (Compact)
            {
                return m_rPaint.Contains(x, y);
            }
            return m_rPaint.Contains(x, y);
            
        }
        #endregion misc

        #region IHitTest
        object IDockableBar.Control 
        {
            get 
            {
                return m_ctrl;
            }
        }

        IHitTestElement IHitTest.HitTest(int x, int y)
        {
            return null;
        }
        #endregion

        #region IToolTipProvider

        bool IToolTipProvider.PopToolTip()
        {
            return false;
        }

        string IToolTipProvider.GetToolTip(Point pt)
        {
            return null;
        }
        #endregion

        #region DockBar public service methods
        /// <summary>
        /// Setting stores the flag, shows or hides the control and always raises VisibleChanged,
        /// even when the value is unchanged.
        /// </summary>
        [EldevexDescription("DockableBar.Visible"), NotifyParentProperty(true)]
        public virtual bool Visible 
        {
            get 
            {
                return m_bVisible;
            }
            set 
            {
                m_bVisible = value;
                m_ctrl.Visible = m_bVisible;
                OnVisibleChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Turning auto size on requests a layout with margins and best size recomputed; turning it
        /// off only cancels a pending resize.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoSize 
        { 
            get 
            { 
                return (m_bAutoSize);
            }
            set 
            {
                m_bAutoSize = value;
                if (value) 
                {
                    RecalcFrameLayout(true);
                }
                else 
                {
                    m_state &= ~BarStateFlags.ProcessResize;
                }
            }
        }

        /// <summary>
        /// Getter reads the control's current width, while the setter takes a width without
        /// margins, stores it with margins through UpdateSize, disables auto size and requests a
        /// layout without forcing a best-size pass.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Width 
        {
            get 
            {
                return m_ctrl.Width;
            }
            set 
            {
                UpdateSize(value, true);
                this.RecalcFrameLayout(false);
            }
        }

        /// <summary>
        /// Same as Width for the height: getter reads the control, setter stores height plus
        /// margins and disables auto size.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Height 
        {
            get 
            {
                return m_ctrl.Height;
            }
            set 
            {
                UpdateSize(value, false);

                this.RecalcFrameLayout(false);
            }
        }

        /// <summary>
        /// A dock change marks the dock size, title area and adornment margins as stale so the next
        /// RecalcBarLayout queries ChangeDock and remeasures everything.
        /// </summary>
        [EldevexDescription("DockableBar.DockArea"), NotifyParentProperty(true)]
        public DockArea Dock 
        {
            get 
            {
                return m_dock;
            }
            set 
            {
                m_dock = value;
                m_state |= BarStateFlags.UpdateLevelsDock | BarStateFlags.UpdateTitleArea | BarStateFlags.UpdateLevelsMargin;
                this.RecalcFrameLayout(true);
            }
        }
        #endregion

        #region DockableBar functions available to derived classes

        protected internal void Repaint() 
        {
            m_ctrl.Invalidate();
        }

        /// <summary>
        /// Explicit IDisposable entry; forwards to the virtual Dispose so derived classes can
        /// release their own resources.
        /// </summary>
        void IDisposable.Dispose() 
        {
            this.Dispose(true);	// in turn calls virtual Dispose
        }

        /// <summary>
        /// Disposes the title collection only if it was ever created, then the control; the
        /// disposing argument is not consulted.
        /// </summary>
        protected virtual void Dispose( bool disposing ) 
        {
            if (m_titleCollection != null)
            {
                ((IDisposable)m_titleCollection).Dispose();
            }

            m_ctrl.Dispose();
        }

        #endregion

        #region Private implementation
        /// <summary>
        /// Default state of a new bar: hidden, docked top, flagged New, with dock size and
        /// adornment margins marked for recalculation on the first layout.
        /// </summary>
        private void SharedConstructor(ElementColor backColor)
        {
            m_bVisible = false;
            m_flags = BarFlags.New;
            m_dock = DockArea.Top;

            m_state = BarStateFlags.UpdateLevelsDock | BarStateFlags.UpdateLevelsMargin;

            m_rect = new Rectangle(0, 0, 0, 0);

            m_backColor = new AmbientColor(backColor);
        }
        /// <summary>
        /// Reads or writes the bar's persisted properties in a fixed key order; clearing the New
        /// flag marks the bar as having persisted data. Titles are serialized only when the derived
        /// class set SupportTitles. For XML, an auto-sized bar saves no Width or Height; on
        /// loading, finding either value turns auto size off and cancels a pending resize. After
        /// loading, the adornment flags are rebuilt and the loaded titles get this bar as their
        /// ambient.
        /// </summary>
        private void SerializeCore(bool saving, IPersistBase p)
        {
            m_flags &= ~BarFlags.New;
            p.Serialize("Visible", ref m_bVisible, DefaultVisible);
            p.Serialize("ZOrder", ref m_nZOrder, m_nZOrder);
            this.m_backColor.Serialize("BackColor", saving, p);
            this.m_dock = (DockArea)p.Serialize("Dock", (Enum) m_dock, (Enum) DefaultDock);
            this.m_dockBorder = (DockBorder)p.Serialize("DockBorder", (Enum) m_dockBorder, (Enum) DefaultDockBorder);
            if ((m_flags & BarFlags.SupportTitles) != 0)
            {
                this.m_titleCollection = (TitleCollection)p.Serialize("Titles", this.m_titleCollection, "TitleCollection", ObjFlags.Container);
            }
            p.Serialize("AutoSize", ref m_bAutoSize, true);

            bool bXml = (p.Flags & PersFlags.Xml) != 0;
            if (bXml && !saving && m_bAutoSize)
            {
                // Both sizes are preset to -1 before reading so that absent XML entries stay -1,
                // which Serialize then skips.
                m_nHeight = m_nWidth = -1;	// to indicate that these are not part of serialized data
            }

            // Load/Save of Width and Height
            if (!bXml || !saving || !m_bAutoSize)
            {
                p.Serialize("Width", ref m_nWidth, -1);
                p.Serialize("Height", ref m_nHeight, -1);
            }

            if (saving)
                return;

            if (bXml)
            {
                if (m_nWidth != -1 || m_nHeight != -1)
                {
                    m_bAutoSize = false;
                }
                if (!m_bAutoSize)
                {
                    m_state &= ~BarStateFlags.ProcessResize;
                }
            }

            InitAdornment();
            AmbientUtils.SetFrameAmbient(m_titleCollection, this);
        }

        /// <summary>
        /// Prepares the adornment info for one item and lets the adornment draw it into rClient.
        /// Without background painting the back colour becomes transparent and bNoBack is set; the
        /// adornment is suppressed unless PaintCompact is requested. The offset is only applied for
        /// normal visual, non-offscreen painting, so printed or offscreen output starts at 0,0. The
        /// back adornment reference is restored afterwards in case Draw changed it.
        /// </summary>
        private void PaintAdornment(PaintBar paintBar, AdornmentItem ai, ref Rectangle rClient, ref PaintInfo paintInfo, bool bPaintBack, ref Rectangle rShift)
        {
            IAdornment adornment = paintInfo.adornment;
            IAdornment adornmentBack = paintInfo.adornmentInfo.adornmentBack;

            if (bPaintBack) 
            {
                paintInfo.adornmentInfo.clrBack = this.BackColor;
            }
            else 
            {
                paintInfo.adornmentInfo.clrBack = Color.Transparent;
                paintInfo.adornmentInfo.bNoBack = true;
            }

            paintInfo.adornmentInfo.bNoAdornment = ((paintBar & PaintBar.PaintCompact) == 0);
            paintInfo.adornmentInfo.dockBorder = m_dockBorder;

            if ((paintInfo.paintBar & PaintBar.Offscreen) == 0 && (paintInfo.paintBar & PaintBar.Visual) != 0)	// normal painting
                paintInfo.adornmentInfo.ptOffset = m_pCurrentOffset;
            else
                paintInfo.adornmentInfo.ptOffset = new Point(0, 0);

            paintInfo.adornmentInfo.nParam = (int)m_dock;

            // tell the adornment what to draw
            if (adornment != null)
            {
                adornment.Draw(ai, paintInfo.gx, ref rClient, ref paintInfo.adornmentInfo, ref paintInfo);
            }

            // reset back adornment as far as paintInfo is concerned
            paintInfo.adornmentInfo.adornmentBack = adornmentBack;
        }

        /// <summary>
        /// Total margin per axis: adornment plus title thickness, for example left 3, right 4 and
        /// no titles give a width of 7.
        /// </summary>
        private Size PaintAdornmentSize()
        {
            return new Size(
                m_rAdornment.left + m_rAdornment.right + m_rTitleArea.left + m_rTitleArea.right, 
                m_rAdornment.top + m_rAdornment.bottom + m_rTitleArea.top + m_rTitleArea.bottom 
                );
        }
        /// <summary>
        /// Measures the titles with a temporary graphics context and stores the returned caption
        /// height. The title collection reports its margins through a Rectangle whose X, Y, Width
        /// and Height are read as left, top, right and bottom thicknesses; without titles the title
        /// margins are zero.
        /// </summary>
        private void InitTitles()
        {
            m_state &= ~BarStateFlags.UpdateTitleArea;
            if (m_titleCollection != null)
            {
                IGraphicsEx gx = CreateGraphics();
                Rectangle rTitles = new Rectangle(0, 0, 0, 0);
                m_captionHeight = m_titleCollection.DoPaint(gx, RepaintFlags.All, ref rTitles);
                m_rTitleArea.left = rTitles.X;
                m_rTitleArea.top = rTitles.Y;
                m_rTitleArea.right = rTitles.Width;
                m_rTitleArea.bottom = rTitles.Height;
                ((IDisposable)gx).Dispose();
            }
            else
            {
                m_rTitleArea = new RECT(0,0,0,0);
            }
        }

        /// <summary>
        /// Asks the adornment to shrink an empty rectangle and turns the result into margin
        /// thicknesses. The adornment is only consulted when there is a border; with no adornment
        /// every margin is zero and InternalLine is cleared. The InternalLine flag is copied from
        /// the adornment on every call so layout and painting agree on it.
        /// </summary>
        private void CalcAdornment(IAdornment adornment)
        {
            m_state &= ~BarStateFlags.UpdateLevelsMargin;
            if (adornment == null) 
            {
                m_rAdornment = new RECT(0, 0, 0, 0);
                m_flags &= ~BarFlags.InternalLine;
                return;
            }

            Rectangle rFree = new Rectangle(0, 0, 0, 0);
            Rectangle rBack = rFree;
            if (m_dockBorder != DockBorder.None)
            {
                AdornmentItem item;
                if ((m_flags & BarFlags.CompactPaint) != 0)
                    item = AdornmentItem.BarBack;
                else
                    item = AdornmentItem.Bar;

                adornment.RecalcLayout(item, ref rFree, ref rBack, (int)m_dock);
            }

            if ((adornment.Flags & AdornmentFlags.InternalLine) != 0)
            {
                m_flags |= BarFlags.InternalLine;
            }
            else
            {
                m_flags &= ~BarFlags.InternalLine;
            }

            // A shrunk rectangle of X 3, Y 2, Width -7, Height -5 gives left 3, top 2, right 7 - 3
            // = 4 and bottom 5 - 2 = 3.
            m_rAdornment.left = rFree.X;
            m_rAdornment.top  = rFree.Y;
            m_rAdornment.right = -rFree.Width - rFree.X;
            m_rAdornment.bottom  = -rFree.Height - rFree.Y;

            if (IsVertical)
            {
                m_nBackTop = -rBack.Width;
            }
            else if (IsHorizontal)
            {
                m_nBackTop = -rBack.Height;
            }
        }

        /// <summary>
        /// Removes title margins, and the adornment margins only when bAdornment is true, from
        /// rFree.
        /// </summary>
        internal void DeflateClient(ref Rectangle rFree, bool bAdornment)
        {
            if (bAdornment)
                m_rAdornment.DeflateRectangle(ref rFree);
            m_rTitleArea.DeflateRectangle(ref rFree);
        }

        /// <summary>
        /// CompactPaint is set only for a non-Free border on a Compact or PlotAreaOnly bar. Margins
        /// are always marked for recalculation, and an auto-sized bar also gets a best-size pass on
        /// the next layout.
        /// </summary>
        private void InitAdornment()
        {
            // if we are using a compact or plotAreaOnly border (not free)
            // set flag to indicate this special adornment behavior 
            if (m_dockBorder != DockBorder.Free && (m_flags & (BarFlags.Compact | BarFlags.PlotAreaOnly)) != 0) 
            {
                m_flags |= BarFlags.CompactPaint;
            }
            else 
            {
                m_flags &= ~BarFlags.CompactPaint;
            }

            m_state |= BarStateFlags.UpdateLevelsMargin;
            if (m_bAutoSize)
            {
                m_state |= BarStateFlags.ProcessResize;
            }
        }

        internal Rectangle ClientRectangle
        {
            get
            {
                return m_rectClient;
            }
        }

        /// <summary>
        /// Lays out one bar inside e.m_rect, the area left by earlier bars, and shrinks e.m_rect by
        /// the bar's strip so later bars fit after it. For a top bar 40 high on (0,0,400,300) the
        /// bar gets (0,0,400,40) and e.m_rect becomes (0,40,400,260); docked bottom it gets
        /// (0,260,400,40) and e.m_rect becomes (0,0,400,260). Returns true when the auto-size
        /// best-size pass ran.
        /// </summary>
        private bool RecalcBarLayout(BarLayoutEventArgs e, Size barSize)
        {
            int nChangeDockSize = 0;
            bool bCalcAutosize = false;
            bool bIsHorz = IsHorizontal;
            bool bIsVert = IsVertical;
            bool bAutoSize = m_bAutoSize;

            // After a dock change the derived bar may return a fixed size through ChangeDock;
            // otherwise a fixed-size bar reuses its stored height or width, and a stored size of
            // zero falls back to auto size for this pass.
            if ((m_state & BarStateFlags.UpdateLevelsDock) != 0) 
            {
                m_state &= ~BarStateFlags.UpdateLevelsDock;	// once updated it has been done!
                nChangeDockSize = OnBarEvent(BarEvent.ChangeDock, null);
                if (!m_bAutoSize && nChangeDockSize == 0)
                {
                    if (bIsHorz)
                    {
                        if (m_nHeight != 0)
                            barSize.Height = m_nHeight;
                        else
                            bAutoSize = true;
                    }
                    else if (bIsVert)
                    {
                        if (m_nWidth != 0)
                            barSize.Width = m_nWidth;
                        else
                            bAutoSize = true;
                    }
                }
            }

            if (e.m_bCalcDraw && m_dockBorder != DockBorder.Free)
            {
                e.InitBack();
            }

            // The bar spans the full length of the remaining area along its edge; the cross size
            // is a ChangeDock size, or the stored size with margins removed. The margins are added
            // back below unless a best-size pass replaces the size, so 40 with margins of 5
            // becomes 35 and then 40 again.
            Size adornmentSize = PaintAdornmentSize();
            if (bIsHorz)
            {
                barSize.Width = e.m_rect.Width;
                if (nChangeDockSize != 0)
                    barSize.Height = nChangeDockSize;
                else if (!bAutoSize)
                    barSize.Height -= adornmentSize.Height;
            }
            else if (bIsVert)
            {
                barSize.Height = e.m_rect.Height;
                if (nChangeDockSize != 0)
                    barSize.Width = nChangeDockSize;
                else if (!bAutoSize)
                    barSize.Width -= adornmentSize.Width;
            }

            IAdornment adornment = e.m_adornment;
            if ((e.m_flags & LayoutFlag.FullLayout) != 0)
            {
                m_state |= BarStateFlags.UpdateLevelsMargin;
            }
            if (bAutoSize)
            {
                m_state |= BarStateFlags.ProcessResize;
            }

            // calc the size of all adornments
            if ((m_state & BarStateFlags.UpdateLevelsMargin) != 0)
            {
                CalcAdornment(adornment);
            }
            if ((m_state & BarStateFlags.UpdateTitleArea) != 0)
            {
                InitTitles();
            }
            adornmentSize = PaintAdornmentSize();

            // Best-size pass: the bar is offered the space without margins (and without plot
            // margins for PlotAreaOnly) and answers through the BestSize event. The result plus
            // margins plus the physical stretch becomes the cross size, for example a best height
            // of 20, margins of 5 and a stretch of 2 give 27. The best width is kept at least as
            // large as the caption height.
            if ((m_state & BarStateFlags.ProcessResize) != 0) 
            {
                m_state &= ~BarStateFlags.ProcessResize;

                BarBestSize barBestSize = new BarBestSize();
                barBestSize.rTotal = e.m_rect;

                Size margin = new Size(0, 0);
                Size captionMargin = new Size(0, 0);
                if ((m_flags & BarFlags.PlotAreaOnly) != 0 && m_ambient != null)
                {
                    m_ambient.GetMargins(ref margin, ref captionMargin);
                }

                barBestSize.nCurrDockPos = barBestSize.nDockPos = m_dock;
                if (bIsHorz)
                {
                    barBestSize.size = new Size(barSize.Width - margin.Width - captionMargin.Width, barSize.Height);
                }
                else if (bIsVert)
                {
                    barBestSize.size = new Size(barSize.Width, barSize.Height - margin.Height - captionMargin.Height);
                }

                // whatever size we got, note that this our best desired size
                barBestSize.size.Width -= adornmentSize.Width;
                barBestSize.size.Height -= adornmentSize.Height;
                barBestSize.sizeAvail = barBestSize.size;

                barBestSize.gx = e.m_gx;
                barBestSize.bPrint = (e.m_flags & LayoutFlag.Print) != 0;

                // ask the bar in good time to decide what is the best size it needs
                OnBarEvent(BarEvent.BestSize, barBestSize);

                barBestSize.size.Width = Math.Max(barBestSize.size.Width, m_captionHeight);

                // m_ambient is dereferenced here without the null check used above, so a resize
                // pass needs the ambient to be set.
                int nStretch = m_ambient.LogicalToPhysical(m_nStretch);
                if (bIsHorz)
                {
                    barSize.Height = barBestSize.size.Height + adornmentSize.Height + nStretch;
                }
                else if (bIsVert)
                {
                    barSize.Width = barBestSize.size.Width + adornmentSize.Width + nStretch;
                }
                bCalcAutosize = true;
            }
            else if (bIsHorz)
            {
                barSize.Height += adornmentSize.Height;
            }
            else if (bIsVert)
            {
                barSize.Width += adornmentSize.Width;
            }

            // set smaller size if needed
            Size barFullSize = barSize;
            barSize.Width = Math.Min(barSize.Width, e.m_rect.Width);
            barSize.Height = Math.Min(barSize.Height, e.m_rect.Height);
            e.m_rectLastBarClient.Size = barSize;

            int offsetX = e.m_rect.X;
            int offsetY = e.m_rect.Y;
            int length;
            int backMargin;

            // When drawing is being calculated, e.m_rectBack is the shared background area and is
            // trimmed along with e.m_rect. With an internal line its edge is aligned to the
            // remaining area; otherwise it moves and shrinks by length minus m_nBackTop, so with
            // length 40 and m_nBackTop 3 it moves and shrinks by 37 and overlaps the bar by 3.
            if (bIsHorz) 
            {
                length = barSize.Height;
                if (m_dock == DockArea.Bottom)
                {
                    offsetY = e.m_rect.Bottom - length;
                    // For a bottom bar backMargin is the distance from the back top to the area
                    // top, so the later height of area height plus backMargin puts the back bottom
                    // on the remaining area's bottom.
                    backMargin = e.m_rect.Y - e.m_rectBack.Y;
                }
                else
                {
                    // For a top bar the old back bottom is kept so the later height of backMargin
                    // minus the new Y leaves that bottom edge where it was.
                    backMargin = e.m_rectBack.Bottom;
                    e.m_rect.Y += length;
                    if (e.m_bCalcDraw)
                    {
                        if ((m_flags & BarFlags.InternalLine) != 0)
                            e.m_rectBack.Y = e.m_rect.Y;
                        else
                            e.m_rectBack.Y += length - m_nBackTop;
                    }
                }
                e.m_rect.Height -= length;
                if (e.m_bCalcDraw)
                {
                    if ((m_flags & BarFlags.InternalLine) != 0)
                    {
                        if (m_dock == DockArea.Top)
                            e.m_rectBack.Height = backMargin - e.m_rectBack.Y;
                        else
                            e.m_rectBack.Height = e.m_rect.Height + backMargin;
                    }
                    else
                    {
                        e.m_rectBack.Height -= length - m_nBackTop;
                    }
                }
            }
            else if (bIsVert)
            {
                length = barSize.Width;
                if (m_dock == DockArea.Right)
                {
                    offsetX = e.m_rect.Right - length;
                    backMargin = e.m_rect.X - e.m_rectBack.X;
                }
                else
                {
                    backMargin = e.m_rectBack.Right;
                    e.m_rect.X += length;
                    if (e.m_bCalcDraw)
                    {
                        if ((m_flags & BarFlags.InternalLine) != 0)
                            e.m_rectBack.X = e.m_rect.X;
                        else
                            e.m_rectBack.X += length - m_nBackTop;
                    }
                }
                e.m_rect.Width -= length;
                if (e.m_bCalcDraw)
                {
                    if ((m_flags & BarFlags.InternalLine) != 0)
                    {
                        if (m_dock == DockArea.Left)
                            e.m_rectBack.Width = backMargin - e.m_rectBack.X;
                        else
                            e.m_rectBack.Width = e.m_rect.Width + backMargin;
                    }
                    else
                    {
                        e.m_rectBack.Width -= length - m_nBackTop;
                    }
                }
            }

            // reduce to adornment internal margin
            int clientX = offsetX;
            int clientY = offsetY;
            // Only a Free border takes its adornment margins from the control's client area;
            // docked borders leave them to the host background painting.
            if (m_dockBorder == DockBorder.Free)
            {
                e.m_rectLastBarClient.Height -= m_rAdornment.top + m_rAdornment.bottom;
                e.m_rectLastBarClient.Width -= m_rAdornment.left + m_rAdornment.right;
                clientY += m_rAdornment.top;
                clientX += m_rAdornment.left;
            }

            // last bar rect has now been adjusted to fit into given space
            e.m_rectLastBar.Location = new Point(offsetX, offsetY);
            e.m_rectLastBar.Size = barSize;
            e.m_rectLastBarClient.Location = new Point(clientX, clientY);
            m_rect.Location = e.m_rectLastBar.Location;
            m_rect.Size = barFullSize;
            m_rectClient = e.m_rectLastBarClient;
            m_pCurrentOffset = e.m_rectLastBarClient.Location;

            return bCalcAutosize;
        }

        /// <summary>
        /// Marks margins and best size stale only for an auto-sized bar when asked, then requests a
        /// frame layout unless updates are suppressed or there is no ambient yet.
        /// </summary>
        protected internal void RecalcFrameLayout(bool bNeedAutoSize) 
        {
            if (bNeedAutoSize && m_bAutoSize)
            {
                m_state |= BarStateFlags.UpdateLevelsMargin | BarStateFlags.ProcessResize;
            }
            if (m_ambient != null && m_ignoreUpdates == 0) 
            {
                m_ambient.RecalcLayout();
            }
        }
        #endregion

        #region DBar properties for derived classes
        protected internal BarFlags Flags 
        {
            get 
            {
                return m_flags;
            }
            set 
            {
                m_flags = value;
            }
        }
        internal BarStateFlags State 
        {
            get 
            {
                return m_state;
            }
            set 
            {
                m_state = value;
            }
        }
        /// <summary>
        /// Getter reports the stretch gap only for CompactPaint bars and 0 otherwise, while the
        /// setter always stores it and the gap is still used by layout and painting.
        /// </summary>
        protected int ExternalGap 
        {
            get 
            {
                if ((m_flags & BarFlags.CompactPaint) == 0) 
                    return 0;
                return m_nStretch;
            }
            set 
            {
                m_nStretch = value;
            }
        }
        protected Size InternalGap 
        {
            get 
            {
                return m_internalMargin;
            }
            set 
            {
                m_internalMargin = value;
            }
        }
        protected bool Compact 
        {
            get 
            {
                return ((m_flags & BarFlags.Compact) != 0);
            }
            set 
            {
                if (value) 
                {
                    m_flags |= BarFlags.Compact;
                }
                else 
                {
                    m_flags &= ~BarFlags.Compact;
                }

                // recalc panel adornment layout
                InitAdornment();

                // refresh display
                Repaint();
            }
        }
        /// <summary>
        /// Creates the title collection on first access and gives it this bar as its ambient, so
        /// later serialization or disposal handles it.
        /// </summary>
        protected TitleCollection Titles
        {
            get 
            {
                if (m_titleCollection == null)
                {
                    m_titleCollection = new TitleCollection();
                    AmbientUtils.SetFrameAmbient(m_titleCollection, this);
                }

                return m_titleCollection;
            }
        }

        protected internal IAmbientDisplay Ambient 
        {
            get 
            {
                return m_ambient;
            }
        }

        /// <summary>
        /// Changing this flag recomputes the CompactPaint flag and requests a full layout, because
        /// it affects both adornment style and the margins used in the best-size pass.
        /// </summary>
        protected bool PlotAreaOnly 
        {
            get 
            {
                return ((m_flags & BarFlags.PlotAreaOnly) != 0);
            }
            set 
            {
                if (value) 
                {
                    m_flags |= BarFlags.PlotAreaOnly;
                }
                else 
                {
                    m_flags &= ~BarFlags.PlotAreaOnly;
                }

                // recalc panel adornment layout
                InitAdornment();

                // update frame layout
                RecalcFrameLayout(true);
            }

        }

        /// <summary>
        /// Paints the bar in stages: frame-only pass, host or own background, interior rectangle,
        /// internal border adornment, titles and then the derived PaintClient. Afterwards
        /// paintInfo.r is reduced by the bar's strip so the caller can pass it to the next bar. A
        /// DockChange paint works on m_rect and restores the caller's rectangle before that
        /// reduction. Nothing is painted while the ambient is serializing.
        /// </summary>
        protected bool Paint(PaintBar paintBar, ref PaintInfo paintInfo)
        {
            // we are serializing?
            if (m_ambient.IsSerializing) 
            {
                return false;	// no painting should be done in any case !!!
            }

            // store the rectangle we want to paint into
            Rectangle rectBack = paintInfo.r;
            Region oldClip = null;
            Region newClip = null;

            if ((paintBar & PaintBar.DockChange) != 0) 
            {
                paintInfo.r = m_rect;
            }

            // A frame pass happens for non-visual or offscreen output; a visual on-screen frame
            // pass stops after the adornment, while an offscreen one continues to paint the full
            // content.
            bool bPaintFrame = ((paintBar & PaintBar.Visual) == 0) || ((paintBar & PaintBar.Offscreen) != 0);
            bool bPaintBack = (paintBar & PaintBar.Background) != 0;
            bool bInternalBorder = m_dockBorder == DockBorder.Internal;

            // The host paints the background only for on-screen background painting, either for a
            // docked border or for a Free border whose BackColor is not fully opaque.
            bool bHostBack;
            if (!bPaintBack || (paintBar & PaintBar.Offscreen) != 0)
                bHostBack = false;
            else if (m_dockBorder != DockBorder.Free)
                bHostBack = true;
            else
                bHostBack = this.BackColor.A != 255;

            if (bPaintFrame)
            {
                if (m_dockBorder == DockBorder.Free && (paintBar & PaintBar.PaintCompact) != 0)
                {
                    Rectangle rectBar = paintInfo.r;
                    Rectangle rShift = ((paintBar & PaintBar.ClientRect) != 0) ? m_rectClient : rectBar;
                    PaintAdornment(paintBar, AdornmentItem.Bar, ref rectBar, ref paintInfo, bPaintBack, ref rShift);
                }
                if ((paintBar & PaintBar.Offscreen) == 0)
                {
                    return true;
                }
            }
            else if (bHostBack)
            {
                paintInfo.adornmentInfo.host.PaintBackground(ref paintInfo, ref paintInfo.r, m_dockBorder);
            }

            paintInfo.adornmentBack = null;
            if (bPaintBack && !bInternalBorder)
            {
                PaintUtils.DrawAdornmentCore(ref paintInfo, ref paintInfo.r, paintInfo.adornmentBack, this.BackColor);
            }

            bool bIsHorz = IsHorizontal;
            bool bIsVert = IsVertical;
            IAdornment adornment = paintInfo.adornment;

            // Stale margins or titles are recomputed here too, since a paint can arrive before the
            // next layout pass.
            if ((m_state & BarStateFlags.UpdateLevelsMargin) != 0)
            {
                CalcAdornment(adornment);
            }
            if ((m_state & BarStateFlags.UpdateTitleArea) != 0)
            {
                InitTitles();
            }

            /* draw title/captions here */
            Size titleMargin = new Size(0, 0);
            Size titleInternalMargin = new Size(0, 0);
            Rectangle rectInterior = paintInfo.r;

            if ((paintBar & PaintBar.Offscreen) != 0 && m_dockBorder == DockBorder.Free)
            {
                m_rAdornment.DeflateRectangle(ref rectInterior);
            }

            // For PlotAreaOnly bars the ambient's margins narrow the interior along the bar's
            // length, and the same variables are then reused for title margins.
            if ((m_flags & BarFlags.PlotAreaOnly) != 0 && m_ambient != null)
            {
                m_ambient.GetMargins(ref titleMargin, ref titleInternalMargin);
                if (bIsHorz)
                {
                    rectInterior.X += titleMargin.Width;
                    rectInterior.Width -= titleMargin.Width + titleInternalMargin.Width;
                }
                else if (bIsVert)
                {
                    rectInterior.Y += titleMargin.Height;
                    rectInterior.Height -= titleMargin.Height + titleInternalMargin.Height;
                }
            }

            titleMargin.Width = m_rTitleArea.left;
            titleMargin.Height = m_rTitleArea.top;
            titleInternalMargin.Width = m_rTitleArea.right;
            titleInternalMargin.Height = m_rTitleArea.bottom;
            if (bInternalBorder)
            {
                titleMargin.Width += m_rAdornment.left;
                titleMargin.Height += m_rAdornment.top;
                titleInternalMargin.Width += m_rAdornment.right;
                titleInternalMargin.Height += m_rAdornment.bottom;
            }

            // Titles and an internal border only shrink the interior along the bar's length; the
            // cross size is handled by the compact alignment and stretch gap below.
            if (bIsHorz) 
            {
                rectInterior.X += titleMargin.Width;
                rectInterior.Width -= titleMargin.Width + titleInternalMargin.Width;
            }
            else if (bIsVert)
            {
                rectInterior.Y += titleMargin.Height;
                rectInterior.Height -= titleMargin.Height + titleInternalMargin.Height;
            }

            if (Compact)
            {
                PaintBarAdornment(m_dock, ref rectInterior);
            }

            // The stretch gap comes off the cross size. With stretch 6 a non-internal border
            // splits it 3 and 3; an internal border leaves all 6 on the outer edge, because only
            // top and left bars shift the interior inward.
            if (m_nStretch != 0)
            {
                int stretch = m_ambient.LogicalToPhysical(m_nStretch);
                int offset = bInternalBorder ? stretch : stretch / 2;
                if (bIsHorz)
                {
                    rectInterior.Height -= stretch;
                    if (!bInternalBorder || m_dock == DockArea.Top)
                        rectInterior.Y += offset;
                }
                else if (bIsVert)
                {
                    rectInterior.Width -= stretch;
                    if (!bInternalBorder || m_dock == DockArea.Left)
                        rectInterior.X += offset;
                }
            }

            m_rPaint = rectInterior;

            // Title margins are added back so titles and the internal border adornment cover the
            // full strip, while m_rPaint keeps the narrowed interior.
            if (bIsHorz)
            {
                rectInterior.X -= titleMargin.Width;
                rectInterior.Width += titleMargin.Width + titleInternalMargin.Width;
            }
            else if (bIsVert)
            {
                rectInterior.Y -= titleMargin.Height;
                rectInterior.Height += titleMargin.Height + titleInternalMargin.Height;
            }

            if (bInternalBorder)
            {
                PaintAdornment(paintBar, AdornmentItem.BarBack, ref rectInterior, ref paintInfo, bPaintBack, ref rectInterior);
            }

            OnBarEvent(BarEvent.PrepareGraphics, paintInfo.gx);

            // clip for text etc.
            if ((paintBar & PaintBar.Offscreen) != 0 && paintInfo.gx.Graphics != null)
            {
                oldClip = paintInfo.gx.Clip;
                newClip = new Region(paintInfo.r);
                paintInfo.gx.Clip = newClip;
            }

            /* paint captions here */
            if (m_titleCollection != null)
            {
                Rectangle rClient = rectInterior;
                m_rTitleArea.DeflateRectangle(ref rClient);
                Rectangle[] frameRects = PaintUtils.CreateFrameRectsFromRects(ref rectInterior, ref rClient, 0);
                m_titleCollection.PaintTitles(new SeriesMarkPainter(paintInfo.gx), frameRects);
                rectInterior = rClient;
            }

            paintInfo.rClient = rectInterior;

            bool bRet = PaintClient(paintBar, ref paintInfo);

            if (newClip != null)
            {
                paintInfo.gx.Clip = oldClip;
                if (oldClip != null)
                {
                    oldClip.Dispose();
                }
                newClip.Dispose();
            }

            if ((paintBar & PaintBar.DockChange) != 0)
            {
                paintInfo.r = rectBack;
            }

            // The strip removed uses m_rect's size, which is the unclamped full size from layout.
            if (IsHorizontal)
            {
                int barHeight = m_rect.Height;
                if (m_dock == DockArea.Top)
                    paintInfo.r.Y += barHeight;
                paintInfo.r.Height -= barHeight;
            }
            else if (IsVertical)
            {
                int barWidth = m_rect.Width;
                if (m_dock == DockArea.Left)
                    paintInfo.r.X += barWidth;
                paintInfo.r.Width -= barWidth;
            }

            return bRet;
        }

        /// <summary>
        /// Shrinks r to the compact content size across the bar and aligns it Near, Center or Far;
        /// content larger than r leaves r unchanged. With r.Y 0, a height of 50 and content 20,
        /// Center gives Y += (50 - 20 + 1) / 2 = 15 and Far gives Y = 30. Whether width or height
        /// is used depends on PaintUtils.IsSecondaryDockArea for the dock.
        /// </summary>
        private void PaintBarAdornment(DockArea dock, ref Rectangle r)
        {
            ContentLayout align;
            Size barSize = GetCompactDisplaySizeAndLayout(r, out align);

            bool bVertical = PaintUtils.IsSecondaryDockArea(dock);
            int contentSize;
            int farEdge;
            if (bVertical) 
            {
                contentSize = barSize.Width;
                if (contentSize > r.Width)
                    return;
                farEdge = r.Right;
                r.Width = contentSize;
            }
            else 
            {
                contentSize = barSize.Height;
                if (contentSize > r.Height)
                    return;
                farEdge = r.Bottom;
                r.Height = contentSize;
            }

            switch (align)
            {
                case ContentLayout.Center:
                    if (bVertical)
                        r.X += (farEdge - r.X - contentSize + 1) / 2;
                    else
                        r.Y += (farEdge - r.Y - contentSize + 1) / 2;
                    break;

                case ContentLayout.Far:
                    if (bVertical)
                        r.X = farEdge - contentSize;
                    else
                        r.Y = farEdge - contentSize;
                    break;
            }
        }

        /// <summary>
        /// Direct access to the suppression counter for derived classes; they must restore it after
        /// raising it, or RecalcFrameLayout stays silent.
        /// </summary>
        protected int IgnoreLayout 
        {
            get 
            {
                return m_ignoreUpdates;
            }
            set 
            {
                m_ignoreUpdates = value;
            }
        }

        protected Rectangle PaintRectangle 
        {
            get 
            {
                return m_rPaint;
            }
        }
        #endregion

        #region IDockableBar
        /// <summary>
        /// Stores the frame and lets the derived bar initialise with layout suppressed, so the Init
        /// handler can set properties before saved data arrives without each setter triggering a
        /// frame layout.
        /// </summary>
        void IDockableBar.AddToFrame(IFrame iframe)
        {
            m_ignoreUpdates ++;	// stop layout and processing until we get the saved data
            m_frame = iframe;
            OnBarEvent(BarEvent.Init, null);
            m_ignoreUpdates --;
        }

        int IDockableBar.ExternalGap 
        {
            get 
            {
                return ExternalGap;
            }
        }

        IFrame IDockableBar.Frame 
        {
            get 
            {
                return m_frame;
            }
        }
        #endregion

        #region Protected methods

        internal bool IsVertical 
        {
            get 
            {
                return m_dock == DockArea.Left || m_dock == DockArea.Right;
            }
        }

        internal bool IsHorizontal 
        {
            get 
            {
                return m_dock == DockArea.Top || m_dock == DockArea.Bottom;
            }
        }
        #endregion

        #region IRequiresFrameAmbient Members
        /// <summary>
        /// Reassigning Visible pushes the stored visibility to the control and raises
        /// VisibleChanged once the ambient exists.
        /// </summary>
        void IRequiresFrameAmbient.SetAmbient(IFrameAmbient ambient)
        {
            m_ambient = ambient;
            Visible = m_bVisible;
            UpdateAmbient();
        }
        #endregion

        #region IAmbientDisplay Members
        /// <summary>
        /// The bar acts as ambient for its own titles, forwarding font, colours, unit conversion
        /// and layout requests to its own ambient.
        /// </summary>
        Font IAmbientDisplay.AmbientFont
        {
            get 
            {
                if (m_ambient != null) 
                {
                    return m_ambient.AmbientFont;
                }
                return null;
            }
        }

        void IAmbientDisplay.Repaint()
        {
            Repaint();
        }

        Color IAmbientDisplay.GetElementColor(ElementColor colorElement)
        {
            return m_ambient.GetElementColor(colorElement);
        }

        int IAmbientDisplay.LogicalToPhysical(int iLogical)
        {
            return m_ambient.LogicalToPhysical(iLogical);
        }
        void IAmbientDisplay.ShowContextMenu(Point p, IUIObject source, bool bTop)
        {
        }
        #endregion

        #region IFrameAmbient Members

        /// <summary>
        /// A full title change marks the title area stale, requests a resize for auto-sized bars,
        /// asks for a layout and tells the derived bar that its client changed; any change
        /// repaints.
        /// </summary>
        void IFrameAmbient.UpdateMargin(RepaintFlags repaintFlags)
        {
            if ((repaintFlags & RepaintFlags.All) != 0)
            {
                m_state |= BarStateFlags.UpdateTitleArea;
                if (m_bAutoSize)
                {
                    m_state |= BarStateFlags.ProcessResize;
                }
                RecalcFrameLayout(true);
                OnBarEvent(BarEvent.ChangeClient, true);
            }
            Repaint();
        }

		/// <summary>
		/// The bar reports no margins to its titles.
		/// </summary>
		void IFrameAmbient.GetMargins(ref Size margin, ref Size captionMargin)
		{
			captionMargin.Width = captionMargin.Height = 0;
			margin.Width = margin.Height = 0;
		}

        bool IFrameAmbient.IsSerializing 
        {
            get 
            {
                return m_ambient.IsSerializing;
            }
        }
        #endregion

        #region IAmbientDisplay
        void IAmbientDisplay.RecalcLayout()
        {
            if (m_ambient != null)
            {
                m_ambient.RecalcLayout();
            }
        }
        #endregion

        #region Protected members
        /// <summary>
        /// Default visibility used for serialization and ShouldSerializeVisible; derived classes
        /// may override it.
        /// </summary>
        protected virtual bool DefaultVisible
        {
            get { return false; }
        }
        /// <summary>
        /// Default compact content: an empty size aligned Near, so PaintBarAdornment sets the cross
        /// size of r to zero unless a derived class overrides this.
        /// </summary>
        protected virtual Size GetCompactDisplaySizeAndLayout(Rectangle r, out ContentLayout layout)
        {
            layout = ContentLayout.Near;
            return Size.Empty;
        }
        #endregion Protected members

        #region Public Members

        [NotifyParentProperty(true), EldevexDescription("DockableBar.BackColor")]
        public Color BackColor
        {
            // Resolved through the ambient each time, so the colour can change with the ambient
            // without setting it here.
            get
            {
                return m_backColor.Get(m_ambient);
            }
            set
            {
                m_backColor.Set(value);
                Repaint();
            }
        }

        [NotifyParentProperty(true), EldevexDescription("DockableBar.Border")]
        public DockBorder Border
        {
            get
            {
                return this.m_dockBorder;
            }
            // A border change recomputes CompactPaint and requests a full layout because margins
            // and background handling depend on it.
            set
            {
                m_dockBorder = value;
                InitAdornment();
                RecalcFrameLayout(true);
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ZOrder
        {
            get
            {
                return this.m_nZOrder;
            }
            set
            {
                m_nZOrder = value;
                RecalcFrameLayout(true);
            }
        }
        #endregion

        #region Default behavior methods
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBackColor()
        {
            return !m_backColor.IsFromAmbient;
        }

        /// <summary>
        /// Assigns Color.Empty through BackColor, which also repaints; ShouldSerializeBackColor
        /// then depends on m_backColor.IsFromAmbient.
        /// </summary>
        public void ResetBackColor()
        {
            this.BackColor = System.Drawing.Color.Empty;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeVisible()
        {
            return m_bVisible != DefaultVisible;
        }
    
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBorder()
        {
            return Border != DefaultDockBorder;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDock()
        {
            return this.Dock != DefaultDock;
        }

        protected abstract DockBorder DefaultDockBorder
        {
            get;
        }
        protected abstract DockArea DefaultDock
        {
            get;
        }
        #endregion

        #region Events
        [Browsable(false)]
        public event EventHandler VisibleChanged;
        /// <summary>
        /// Raises VisibleChanged for each Visible assignment, including the one made in SetAmbient.
        /// </summary>
        protected virtual void OnVisibleChanged(EventArgs e)
        {
            if (VisibleChanged != null)
            {
                VisibleChanged(this, e);
            }
        }
        #endregion

        #region Abstract Members
        /// <summary>
        /// Paints the derived content into paintInfo.rClient; its result becomes Paint's return
        /// value.
        /// </summary>
        protected abstract bool PaintClient(PaintBar paint, ref PaintInfo paintInfo);
        /// <summary>
        /// Receives events not handled in BarEvent: Init, ChangeDock (a non-zero result fixes the
        /// cross size), BestSize (adjust the passed size), PrepareGraphics and ChangeClient.
        /// </summary>
        protected abstract int OnBarEvent(BarEvent barEvent, object value);
        #endregion
    }
}
