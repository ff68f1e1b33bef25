/*
 * Draws the chart and turns mouse input into chart actions inside the Chart control. Painting
 * either copies a cached bitmap or runs a full pass through the chart's frame and paint bars.
 * Mouse down hit-tests through GetObjectAt, lets extensions and chart events claim the input
 * first, then starts a drag with an IUIObjectTrack. Mouse move feeds that tracker and mouse up
 * ends it, with m_sHit, m_track and m_trackDir shared across the three handlers. The surface is
 * also its own tracker for zoom rectangles and pointer lines, which go through BeginMouseTrack,
 * MouseTracking and EndMouseTrack in that order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;
using DravoTec.WinForms.Internal.UI;

namespace DravoTec.WinForms
{
    internal sealed class ChartSurface : Control, IHitTest, IHighlightSource, ISettingsProvider, IToolTipProvider, IUIObjectTrack
    {
        /// <summary>
        /// Menu id returned by this surface's GetCommandMenu; ShowContextMenu treats -1 from any
        /// object as "no menu".
        /// </summary>
        private const int IDM_CHART_MENU = 34;

        private Chart m_chart;
        private IAmbient m_ambient;
        private ScaleInfoBase m_scaleInfo;
        /// <summary>
        /// Client area minus the border adornment when the frame does not draw a full border;
        /// recomputed on every resize and returned by DisplayRectangle for hit tests.
        /// </summary>
        private Rectangle m_rcClient;
        /// <summary>
        /// Written as an out parameter by every GetObjectAt call and reported by HitType when no
        /// drag of the surface's own is active.
        /// </summary>
        private HitType m_hitType;
        /// <summary>
        /// Object under the pointer at mouse down, or the marked pane divider, kept until mouse up
        /// and passed to click events and the context menu.
        /// </summary>
        private IUIObject m_sHit;
        /// <summary>
        /// Non-null only during a left-button drag; while set, new mouse downs are ignored,
        /// tooltips do not pop and mouse leave keeps tooltip and highlight attached.
        /// </summary>
        private IUIObjectTrack m_track;
        private TooltipHost m_tooltip;
        /// <summary>
        /// Set when an extension handled the last mouse move; GetToolTip then returns null and
        /// hover highlighting is skipped.
        /// </summary>
        private bool m_suppressToolTip;
        /// <summary>
        /// Selects what the surface's own drag draws; it is None outside the span from
        /// BeginMouseTrack to EndMouseTrack.
        /// </summary>
        private TrackMode m_trackDir;
        /// <summary>
        /// Last zoom frame drawn, in client coordinates; frames are drawn by XOR, so drawing the
        /// same rectangle again erases it.
        /// </summary>
        private Rectangle m_oldTrackRect;
        private Point m_mouseDownPos;
        /// <summary>
        /// Last point the tracking lines were drawn through; Point.Empty means nothing has been
        /// drawn yet, so the first erase draws nothing.
        /// </summary>
        private Point m_trackPoint;
        /// <summary>
        /// Non-null while the overlay is shown; it is painted on top of the chart after every
        /// paint.
        /// </summary>
        private ChartOverlay m_axesMarker;
        /// <summary>
        /// Divider found under the pointer by the last mouse move when pane resizing is allowed; it
        /// replaces the hit object on the next mouse down.
        /// </summary>
        private PaneDivider m_markedPane;
        private HighlightEventHandler _mHighlightEventHandler;
        private IHighlightManager m_highlight;
        /// <summary>
        /// Created on the first context menu: a ContextMenuHost child, or this surface itself when
        /// the unmanaged-permission check fails.
        /// </summary>
        private Control m_contextMenu;
        private Cursor _mZoomCursor;
        /// <summary>
        /// Cached chart image used when the CacheImage style is set; it is rebuilt whenever
        /// RepaintFlags.Buffer is pending.
        /// </summary>
        private Bitmap m_backBuffer;

        private enum TrackMode
        {
            None = 0,
            Resize = 1,
            Zoom = 2,
        }

        public ChartSurface(Chart chart)
        {
            this.SuspendLayout();
            this.m_chart = chart;
            this.m_ambient = chart;
            this.m_scaleInfo = m_ambient.ScaleInfo;
            // UserPaint, Opaque and AllPaintingInWmPaint mean the background is never erased
            // separately; every pixel comes from OnPaint.
            this.SetStyle((ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.StandardClick | ControlStyles.StandardDoubleClick | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer), true);
            // This call runs after the one above, so double buffering ends up off until the
            // overlay is shown, and the surface cannot take focus (mouse down focuses the chart
            // instead).
            this.SetStyle((ControlStyles.Selectable | ControlStyles.OptimizedDoubleBuffer), false);
            m_tooltip = new TooltipHost(this, this, 2000, 30000);
            m_highlight = m_chart.Highlight;
            // Any highlight change other than a transition then marks the cached image for
            // repaint.
            AddHighlightHandler(true);
            // Loads the cursor from an embedded resource resolved relative to ChartSurface's
            // namespace.
            _mZoomCursor = new Cursor(typeof(ChartSurface), "Res.ZoomCursor.ico");
            ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            // The bitmap is released on both the disposing and the finalizer path; the tooltip
            // host only on the disposing path.
            if (null != (object)m_backBuffer)
            {
                m_backBuffer.Dispose();
                m_backBuffer = null;
            }
            if (disposing)
            {
                m_tooltip.Dispose();
            }
            _mZoomCursor.Dispose();
            base.Dispose(disposing);
        }

        bool IHighlightSource.IsHighlight(Chart chart, Point point, HighlightEventArgs e)
        {
            IUIObject ui = this.GetObjectAt(point.X, point.Y);
            IHighlightObject ho = ui as IHighlightObject;

            // Only objects that implement IHighlightObject can report a highlight; they receive
            // their own ContextData.
            if (null != ho)
                return ho.IsHighlight(m_chart, ui.ContextData, e);
            else
                return false;
        }
        void IHighlightSource.ResetMouse()
        {
            ResetMouseEventArgs ();
        }

        /// <summary>
        /// The delegate is cached so that passing false removes the same instance that was added;
        /// each call with true adds one more subscription.
        /// </summary>
        private void AddHighlightHandler(bool doAdd)
        {
            if (doAdd)
            {
                if (null == _mHighlightEventHandler)
                    _mHighlightEventHandler = new HighlightEventHandler(MHighlightingChanged);
                m_highlight.Highlighted += _mHighlightEventHandler;
            }
            else
            {
                m_highlight.Highlighted -= _mHighlightEventHandler;
                _mHighlightEventHandler = null;
            }
        }

        private void MHighlightingChanged (object sender, HighlightEventArgs e)
        {
            HighlightModes hm = e.Mode;
            // Transition notifications are ignored; every other mode forces the buffer to be
            // redrawn.
            if ((HighlightModes.Transition & hm) != 0)
                return;

            RepaintBuffer ();
        }

        string IToolTipProvider.GetToolTip(Point p)
        {
            if (m_suppressToolTip)
                return null;
            // GetObjectAt falls back to this surface, so ui is never null here; for the surface
            // itself the tip text starts empty.
            IUIObject ui = this.GetObjectAt (p.X, p.Y);
            string s = ui.GetString(UIString.ToolTip);
            GetTipEventArgs gtea = new GetTipEventArgs(ui, s);
            // The chart's GetTip handlers may replace the text, and the replaced text is what is
            // shown.
            m_chart.OnGetTip(gtea);
            return gtea.Text;
        }

        bool IToolTipProvider.PopToolTip()
        {
            // Tips pop only when the chart enables them and no drag is in progress.
            return m_chart.ToolTips && (m_track == null);
        }

        internal void ShowStatusMessage(string s)
        {
            // A SecurityException is swallowed, so under restricted permissions the status text is
            // simply not shown.
            try
            {
                m_tooltip.SetTooltip(s);
            }
            catch (System.Security.SecurityException) { }
        }

        internal void ClearStatusMessage ()
        {
            try
            {
                m_tooltip.LoseTooltip();
            }
            catch (System.Security.SecurityException) { }
        }

        protected override void OnPaint (PaintEventArgs e)
        {
            // Painting is skipped while the chart serializes.
            if (m_chart.IsSerializing)
                return;

            Rectangle rc = ClientRectangle;
            // A zero-sized client area is skipped; a zero width or height would also make the
            // Bitmap constructor below throw.
            if (rc.Width == 0 || rc.Height == 0)
                return;

            bool cache = m_chart.HasChartStyles(ChartStyles.CacheImage);
            IGraphicsEx g;
            if (cache)
            {
                if (null != m_backBuffer)
                {
                    // Fast path: if nothing marked the buffer stale, copy the bitmap and draw the
                    // overlay without repainting the chart.
                    if (0 == (m_scaleInfo.m_pendingUpdates & RepaintFlags.Buffer))
                    {
                        e.Graphics.DrawImage(m_backBuffer, rc.Location);
                        DrawOverlay(e.Graphics);
                        return;
                    }
                    // A stale buffer is replaced by one at the current client size, so sizes
                    // changed by OnResize are picked up here.
                    m_backBuffer.Dispose();
                }
                m_backBuffer = new Bitmap(rc.Width, rc.Height);
                Graphics gr = Graphics.FromImage(m_backBuffer);
                g = new GraphicsEx(gr, true, this);
            }
            else
                g = new GraphicsEx(e.Graphics, false, this);

            // rc is passed by reference to the frame, and the same variable then receives the
            // scale update and the chart's paint bars.
            PaintBar bars = m_chart.Frame.PaintInClient(g, ref rc, PaintBar.Invalidate);
            m_ambient.UpdateScaleInfo(g, false, rc);
            // What the chart's parts invalidate while they paint is painted by this same pass.
            m_scaleInfo.m_flags |= ScaleFlags.IgnoreInvalDraw;
            try
            {
                m_chart.BeginPaintBar(bars, g, ref rc);
            }
            finally
            {
                // The flag is cleared in finally so a throwing paint does not leave later
                // invalidations ignored.
                m_scaleInfo.m_flags &= ~ScaleFlags.IgnoreInvalDraw;
            }

            // The bitmap is placed at ClientRectangle's location rather than rc's, because rc may
            // have been changed by the paint steps above.
            if (cache)
                e.Graphics.DrawImage(m_backBuffer, ClientRectangle.Location);
            // Clearing the flag after a full pass makes the next paint take the fast cached path.
            m_scaleInfo.m_pendingUpdates &= ~RepaintFlags.Buffer;
            DrawOverlay(e.Graphics);
            ((IDisposable)g).Dispose();
        }

        protected override void OnResize (EventArgs e)
        {
            IAdornment border;
            base.OnResize (e);
            // Resets to the full client area before the border adornment narrows it.
            m_rcClient = ClientRectangle;
            IFrame frame = m_chart.Frame;
            if (!frame.FullBorder && null != (object)(border = frame.Border))
            {
                Rectangle rc = m_rcClient;
                border.RecalcLayout (AdornmentItem.Border, ref m_rcClient, ref rc, 0);
            }
            // A resize recalculates all layout and marks the buffer stale, so the next OnPaint
            // allocates a bitmap of the new size.
            m_chart.ProcessRepaint(RepaintFlags.RecalcAll | RepaintFlags.Buffer);
        }

        private void RepaintBuffer ()
        {
            m_chart.ProcessRepaint(RepaintFlags.Buffer);
        }

        private void DrawOverlay (Graphics gr)
        {
            // The overlay draws a watermark and then itself on top of the finished chart, on both
            // the cached and the uncached path.
            if (null != m_axesMarker)
            {
                SeriesMarkPainter.DrawWatermark(new GraphicsEx(gr), m_chart, 0.4f);
                m_axesMarker.Paint(gr);
            }
        }

        public IUIObject GetObjectAt (int x, int y)
        {
            // A new painter is built for each hit test, and the test is limited to
            // DisplayRectangle.
            SeriesMarkPainter chl = new SeriesMarkPainter(m_chart, true, true);
            IUIObject uiHitLocal = chl.HitTest(x, y, DisplayRectangle, out m_hitType);
            if (null == (object)uiHitLocal)
                uiHitLocal = this;
            return uiHitLocal;
        }

        IHitTestElement IHitTest.HitTest(int x, int y)
        {
            new SeriesMarkPainter(m_chart, true, true);
            IUIObject ui = this.GetObjectAt(x, y);
            return ui;
        }

        private bool MouseDownOverlay (MouseEventArgs e)
        {
            // While the overlay is shown, any mouse down hides it and processing continues
            // (returns true); the special double click shows it and consumes the event (returns
            // false).
            if (null != m_axesMarker)
                HideCrosshair();
            else if (PaintUtils.IsShiftCtrlAltDoubleClick(e))
            {
                ShowCrosshair();
                return false;
            }
            return true;
        }

        private void ShowCrosshair()
        {
            // Double buffering is turned on while the overlay is visible.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            m_axesMarker = new ChartOverlay(this, m_ambient, 2, 30000);
            Invalidate();
        }

        private void HideCrosshair()
        {
            m_axesMarker.Dispose();
            // Restores double buffering according to the chart's DoubleBuffer extra style, then
            // repaints at once so the overlay disappears.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, !((m_chart.ExtraStyle & ChartStyles.DoubleBuffer) == 0));
            m_axesMarker = null;
            Refresh();
        }

        /// <summary>
        /// Drops drag state and the cursor without calling EndMouseTrack, so no zoom is applied.
        /// </summary>
        internal void ResetTracking ()
        {
            RestoreChartCursor();
            m_suppressToolTip = false;
            m_trackDir = TrackMode.None;
            m_track = null;
        }

        internal IUIObject CurrentObject()
        {
            return null == (object)m_sHit ? (IUIObject)this : m_sHit;
        }

        protected override void OnMouseDown (MouseEventArgs e)
        {
            IUIObject ui;
            base.OnMouseDown (e);
            // With an expired license, every mouse down only shows the upgrade prompt.
            if (m_chart.License.IsExpired())
            {
                ChartBannerAdornment.ShowUpgradePrompt(m_chart);
                return;
            }
            // A second button pressed during a drag is ignored.
            if (null != (object)m_track)
                return;
            m_chart.Focus();
            if (!MouseDownOverlay(e))
                return;

            // An extension that handles the mouse action consumes it before hit testing.
            if (m_chart.ShouldSerializeExtensions() && m_chart.Extensions.InvokeTypeMethod(ExtensionIds.MouseAction, IMouseXMethod.MouseDown, new object[] { e }))
                return;

            ui = this.GetObjectAt (e.X, e.Y);
            HitTestEventArgs evlp = new HitTestEventArgs (e, this, ui);
            int clicks = PaintUtils.GetClickCount(e);
            // Chart MouseDown handlers can set Handled to stop tracking from starting.
            m_chart.OnMouseDown(evlp);
            if (evlp.Handled)
                return;

            m_chart.ClearHighlightLock (false);

            // A divider marked by the last mouse move wins over the hit-tested object, so pane
            // resizing takes priority.
            if (null != (object)m_markedPane)
                ui = m_markedPane;
            m_sHit = ui;
            m_track = null;
            // Right-button or multiple clicks only record m_sHit for mouse up and the click
            // events; no drag starts.
            if (e.Button != MouseButtons.Left || clicks != 1)
                return;

            // With zoom or crosshairs on, a click on an object that does not track falls back to
            // the surface, whose MouseTrack returns true under the same conditions, so the drag
            // starts on the surface.
            if ((m_chart.Zoom || m_chart.Crosshairs) && !ui.MouseTrack(e.X, e.Y))
            {
                m_highlight.ClearHighlight(null);
                m_sHit = this;
            }
            if (m_sHit.MouseTrack(e.X, e.Y))
            {
                // Any object whose MouseTrack returns true must implement IUIObjectTrack for this
                // cast.
                m_track = (IUIObjectTrack)m_sHit;
                // The surface's own BeginMouseTrack returns None, which leaves the cursor
                // unchanged.
                SetTrackCursor(m_track.BeginMouseTrack(e.X, e.Y));
            }
        }

        protected override void OnMouseUp (MouseEventArgs e)
        {
            base.OnMouseUp (e);
            // During a drag, releasing a button other than the left is ignored so the drag
            // continues.
            if (null != (object)m_track && e.Button != MouseButtons.Left)
                return;

            if (m_chart.ShouldSerializeExtensions() && m_chart.Extensions.InvokeTypeMethod(ExtensionIds.MouseAction, IMouseXMethod.MouseUp, new object[] { e }))
                return;

            m_suppressToolTip = false;
            HitTestEventArgs evl = new HitTestEventArgs(e, this, m_sHit);
            m_chart.OnMouseUp(evl);
            // Nothing follows when chart handlers claim the event or no mouse down was recorded.
            if (evl.Handled || null == (object)m_sHit)
                return;

            if (e.Button == MouseButtons.Left && null != (object)m_highlight)
            {
                m_highlight.ClearHighlight(null);
                m_highlight.Ignore(this);
            }

            // Right-button release opens the context menu for the object pressed on, at the
            // release point.
            if (e.Button == MouseButtons.Right)
                this.ShowContextMenu (new Point (e.X, e.Y), m_sHit, false);
            else if (null != (object)m_track)
            {
                // Ends the drag: the tracker finishes (for the surface, by zooming or erasing
                // lines), then cursor and state are reset.
                m_track.EndMouseTrack(e.X, e.Y);
                RestoreChartCursor();
                m_track = null;
            }
            else if (((ILinkHost)m_ambient).HasUrls && null != m_sHit.GetValue(UIValue.InfoToolTip))
                m_chart.OnProcessUrl(m_sHit);

            // Cleared so the next mouse up without a preceding mouse down does nothing.
            m_sHit = null;
        }

        protected override void OnMouseMove (MouseEventArgs e)
        {
            base.OnMouseMove (e);

            if (m_chart.ShouldSerializeExtensions() && m_chart.Extensions.InvokeTypeMethod(ExtensionIds.MouseAction, IMouseXMethod.MouseMove, new object[] { e }))
            {
                m_suppressToolTip = true;
                return;
            }

            m_suppressToolTip = false;
            // Chart handlers receive the active tracker, which is null outside a drag.
            HitTestEventArgs evl = new HitTestEventArgs(e, this, m_track);
            m_chart.OnMouseMove(evl);
            if (evl.Handled)
                return;

            if (null != (object)m_track)
            {
                // During a drag, moves only feed the tracker; hover, divider and cursor logic are
                // skipped.
                m_track.MouseTracking(e.X, e.Y);
                return;
            }

            // While a tooltip is shown, highlighting and cursor changes are left alone.
            if (m_tooltip.IsActive())
                return;

            if (null != (object)m_highlight)
                m_highlight.OnMouseMove(e.X, e.Y, this);

            if (m_chart.IsChangeAllowed(AllowChanges.ResizePanes))
            {
                // Restores the cursor set for the previous divider before testing for a new one.
                if (null != (object)m_markedPane)
                    RestoreChartCursor();
                m_markedPane = m_chart.Panes.HitTestDivider(e.X, e.Y);
                // Over a divider, the split cursor shows and link and zoom cursors are skipped.
                if (null != (object)m_markedPane)
                {
                    SetSplitCursor();
                    return;
                }
            }

            // The remaining work only chooses link or zoom cursors, so it is skipped when neither
            // applies.
            if (!((ILinkHost)m_ambient).HasUrls && !m_chart.Zoom)
                return;

            IUIObject ui = GetObjectAt(e.X, e.Y);
            ILink url = null;
            if (ui != this)
            {
                url = ui.GetValue(UIValue.InfoToolTip) as ILink;
                // A link without a FinalUrl is treated as no link.
                if (null != (object)url && null == url.FinalUrl)
                    url = null;
            }

            if (null != (object)url)
            {
                SetHandCursor();
                m_chart.AttachLink(url);
                return;
            }

            // The zoom cursor appears over empty surface or over objects that do not track;
            // objects that track keep the chart cursor.
            if (m_chart.Zoom && (ui == this || null == (object)ui || !ui.MouseTrack(e.X, e.Y)))
                Cursor = _mZoomCursor;
            else
                RestoreChartCursor();
            m_chart.AttachLink(null);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            m_chart.OnMouseClick(new HitTestEventArgs(e, this, m_sHit));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            m_chart.OnMouseDoubleClick(new HitTestEventArgs(e, this, m_sHit));
        }

        HitType IHitTestElement.HitType
        {
            get
            {
                // During the surface's own drag, Resize mode reports MovingH and Zoom reports
                // MovingV; otherwise the last hit-test type is reported.
                switch (m_trackDir)
                {
                    case TrackMode.Resize: return HitType.MovingH;
                    case TrackMode.Zoom: return HitType.MovingV;
                }
                return m_hitType;
            }
        }

        object IHitTestElement.ContextData
        {
            get { return null; }
        }

        int IUIObject.GetCommandMenu()
        {
            ICommand c = this.m_ambient.GetCommand (CommandId.EditTitle);
            // Edit Title is enabled only when title changes are allowed and either no title exists
            // or the first title is not rich text; e.g. one rich-text title disables it.
            c.Enabled = m_chart.IsChangeAllowed (AllowChanges.Titles) ? (0 == m_chart.Titles.Count ? true : !m_chart.Titles[0].RichText) : false;
            return IDM_CHART_MENU;
        }

        void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool done)
        {
        }

        string IUIObject.GetString(UIString id)
        {
            return string.Empty;
        }

        object IUIObject.GetValue(UIValue id)
        {
            // Only text and back colors are supplied; every other id yields null.
            switch (id)
            {
                case UIValue.TextColor: return Color.Black;
                case UIValue.BackColor: return m_chart.BackColor;
            }
            return null;
        }

        bool IUIObject.MouseTrack(int x, int y)
        {
            // Coordinates are ignored; the whole surface tracks whenever zoom or crosshairs are
            // on.
            return m_chart.Zoom || m_chart.Crosshairs;
        }

        UITrackDirection IUIObjectTrack.BeginMouseTrack(int x, int y)
        {
            m_mouseDownPos = new Point(x, y);
            // A zero-sized frame, so the first erase in Zoom mode draws nothing.
            m_oldTrackRect = new Rectangle(x, y, 0, 0);
            // Zoom takes precedence; otherwise the drag draws lines through the pointer.
            m_trackDir = m_chart.Zoom ? TrackMode.Zoom : TrackMode.Resize;
            m_trackPoint = Point.Empty;
            return UITrackDirection.None;
        }

        void IUIObjectTrack.MouseTracking(int x, int y)
        {
            string s;
            Rectangle rc;

            ClearStatusMessage();
            // XOR drawing: this first call erases the previous frame or lines, and the second call
            // below draws the new ones.
            EraseTrackingRect();

            int dx = Math.Abs(m_mouseDownPos.X - x);
            int dy = Math.Abs(m_mouseDownPos.Y - y);

            // Shift makes both half-sizes equal to the smaller one, giving a square frame.
            if ((ModifierKeys & Keys.Shift) != 0)
            {
                if (dx < dy)
                    dy = dx;
                else
                    dx = dy;
            }
            // The frame is centred on the mouse-down point: pressed at (100,80) with the pointer
            // at (130,90), dx=30 and dy=10 give (70,70,60,20); with Shift, dx=dy=10 gives
            // (90,70,20,20).
            m_oldTrackRect = new Rectangle(m_mouseDownPos.X - dx, m_mouseDownPos.Y - dy, 2 * dx, 2 * dy);
            // The frame is clipped to the plot area, so the zoom never exceeds it.
            m_oldTrackRect.Intersect((Rectangle)m_scaleInfo.m_rcChart);
            m_trackPoint = new Point(x, y);
            EraseTrackingRect();

            if (m_trackDir == TrackMode.Resize && m_chart.ToolTips)
            {
                // On horizontal charts the X axis runs vertically, so the coordinates are swapped
                // before converting pixels to values.
                if (m_scaleInfo.m_bHorizontal)
                    PaintUtils.SwapInts(ref x, ref y);
                s = string.Format(m_chart.Culture, "{0}, {1}",
                    m_chart.AxisX.GetActiveFormat().FormatNumber(m_chart.AxisX.PixelToValue(x)),
                    m_chart.AxisY.GetActiveFormat().FormatNumber(m_chart.AxisY.PixelToValue(y)));
                // The status text shows only when the swapped point lies inside the client area.
                if ((rc = ClientRectangle).Contains(x, y))
                    ShowStatusMessage (s);
            }
        }

        void IUIObjectTrack.EndMouseTrack(int x, int y)
        {
            switch (m_trackDir)
            {
                case TrackMode.Resize:
                    // Resize mode clears the readout and erases the last lines by drawing them
                    // once more.
                    if (m_chart.ToolTips)
                        ClearStatusMessage ();
                    EraseTrackingRect();
                    break;
                case TrackMode.Zoom:
                    // The stored frame is passed as left, top, right, bottom, and Update forces
                    // the resulting repaint at once.
                    m_chart.ZoomToRectangle(m_oldTrackRect.X, m_oldTrackRect.Y, m_oldTrackRect.Right, m_oldTrackRect.Bottom);
                    Update();
                    break;
            }
            m_trackDir = TrackMode.None;
        }

        private void EraseTrackingRect()
        {
            try
            {
                // Reversible screen drawing can throw SecurityException; it is swallowed, so
                // dragging continues without visual feedback.
                EraseTrackingRectInternal();
            }
            catch (System.Security.SecurityException) { }
        }

        private void EraseTrackingRectInternal()
        {
            // ControlPaint's reversible drawing works in screen coordinates, hence the
            // conversions; lines span the control rectangle held by the scale info.
            Rectangle rcClient = this.RectangleToScreen((Rectangle)m_scaleInfo.m_rcControl);
            switch (m_trackDir)
            {
                case TrackMode.Zoom:
                    // An empty frame is never drawn, which keeps XOR pairs balanced at the start
                    // of a zoom.
                    if (!m_oldTrackRect.IsEmpty)
                    {
                        Rectangle r = this.RectangleToScreen(m_oldTrackRect);
                        ControlPaint.DrawReversibleFrame(r, Color.Transparent, FrameStyle.Dashed);
                    }
                    break;
                default:
                    if (!m_trackPoint.IsEmpty)
                    {
                        Point p = this.PointToScreen(m_trackPoint);
                        // Each line is drawn only while the pointer lies within the control's
                        // range on that axis.
                        if (p.Y >= rcClient.Y && p.Y <= rcClient.Bottom)
                            ControlPaint.DrawReversibleLine(new Point(rcClient.Left, p.Y), new Point(rcClient.Right, p.Y), Color.Transparent);
                        if (p.X >= rcClient.X && p.X <= rcClient.Right)
                            ControlPaint.DrawReversibleLine(new Point(p.X, rcClient.Top), new Point(p.X, rcClient.Bottom), Color.Transparent);
                    }
                    break;
            }
        }

        internal void InvalidateElement(int mode, bool mouseFlag, bool invalidateMode)
        {
            Axis axis;
            Rectangle rc;
            Rectangle rect;
            double d;
            bool bEven;
            int offset, thickness, dim, axisSize, markerDim, nT;

            // A mode of zero means there is nothing to invalidate.
            if (0 == mode)
                return;

            axis = m_chart.AxisX;

            if (m_chart.ShouldSerializeLegendBox() && ((ILegendItemCollection)axis).ShowInLegend)
                m_chart.LegendBox.Repaint();

            if (m_chart.ShouldSerializeDataGrid())
                m_chart.DataGrid.Repaint();

            // 3D charts, uneven spacing and charts that use X data cannot shift pixels, so they
            // get a full buffer repaint.
            if (m_scaleInfo.IsFlag(AttributesFlags.Show3D) || !m_scaleInfo.EvenSpacing || m_scaleInfo.m_bUseXData)
            {
                RepaintBuffer();
                return;
            }

            try
            {
                // Tracking marks are erased before the pixels shift and redrawn after, so XOR
                // marks do not move with the chart.
                if (TrackMode.None != m_trackDir)
                    EraseTrackingRect();

                rc = (Rectangle)m_scaleInfo.m_rcChart;
                // The scroll step is |MinorStep| units when invalidateMode is set, otherwise one
                // unit.
                d = invalidateMode ? Math.Abs(axis.MinorStep) : 1.0;
                bEven = (m_scaleInfo.m_dwTypeProp & GalleryProp.Centered) != 0 && !m_scaleInfo.m_bUseXData;
                offset = bEven ? m_scaleInfo.m_xyDist / 2 : 0;
                // Pixel shift: mode 1, step 1 and 20 pixels per unit give thickness -20.
                thickness = (int)(-(mode * d * axis.PixelsPerUnit));
                // Centred galleries span one spacing fewer: spacing 10 with 5 marks gives 40
                // instead of 50, offset by half a spacing (5).
                if (bEven)
                    dim = m_scaleInfo.m_xyDist * (m_scaleInfo.m_nNumMark - 1);
                else
                    dim = m_scaleInfo.m_xyDist * m_scaleInfo.m_nNumMark;

                // The axis label band is measured only for mouse-driven calls; otherwise a fixed 6
                // pixels is used.
                if (mouseFlag)
                {
                    GraphicsEx g = new GraphicsEx(CreateGraphics());
                    axisSize = axis.MeasureSize(m_scaleInfo, g);
                    g.Dispose();
                }
                else
                    axisSize = 6;

                // Horizontal charts scroll vertically over an area widened leftward by the axis
                // band.
                if (m_scaleInfo.m_bHorizontal)
                {
                    rc.X -= axisSize;
                    rc.Width += axisSize;
                    rc.Height -= offset;
                    rc.Y = rc.Bottom - dim + 1;
                    PaintUtils.ScrollControlArea(this, 0, -thickness, rc, ScrollOptions.TopLeft);
                }
                else
                {
                    // Vertical case: the area is extended down by the axis band and scrolled
                    // horizontally.
                    rc.Height += axisSize;
                    rc.X += offset + 1;
                    rc.Width = dim - 1;
                    PaintUtils.ScrollControlArea(this, thickness, 0, rc, ScrollOptions.TopLeft);
                    rect = rc;

                    if ((m_scaleInfo.m_dwTypeProp & GalleryProp.Marker) != 0)
                        markerDim = m_chart.AllSeries.Attributes.markerSize;
                    else
                        markerDim = 0;

                    // For centred galleries, bands along the left and right edges and a top band,
                    // each widened by marker size plus one, are invalidated; non-mouse calls also
                    // invalidate the matching bottom band.
                    if (bEven)
                    {
                        rect.X = rc.X - markerDim - 1;
                        rect.Width = markerDim + 2;
                        Invalidate(rect);
                        rect.X = rc.Right - 1;
                        rect.Width = markerDim + 2;
                        Invalidate(rect);
                        rect = new Rectangle(rc.X - markerDim - 1, rc.Y - markerDim - 1, rc.Width + (markerDim + 1) * 2, (markerDim + 1) * 2);
                        Invalidate(rect);
                        if (!mouseFlag)
                        {
                            rect.Y = rc.Bottom;
                            Invalidate(rect);
                        }
                    }

                    // Mouse-driven calls also invalidate the label area below the plot at both
                    // ends, each one axis step wide.
                    if (mouseFlag)
                    {
                        rect.Y = m_scaleInfo.m_rcChart.bottom + 1;
                        rect.Height = m_scaleInfo.m_rcControl.bottom - rect.Y;
                        nT = (int)Math.Abs(axis.CurrentStep * axis.PixelsPerUnit);
                        rect.X = m_scaleInfo.m_rcControl.left;
                        rect.Width = m_scaleInfo.m_rcChart.left + nT - rect.X;
                        Invalidate(rect);
                        rect.X = m_scaleInfo.m_rcChart.right - nT;
                        rect.Width = m_scaleInfo.m_rcControl.right - rect.X;
                        Invalidate(rect);
                    }
                }

                if (TrackMode.None != m_trackDir)
                    EraseTrackingRect();
            }
            catch (System.Security.SecurityException) { RepaintBuffer(); }
        }

        public override Rectangle DisplayRectangle
        {
            // Before the first resize this is an empty rectangle, so hit tests find nothing.
            get { return m_rcClient; }
        }

        internal void SetControlStyle(ControlStyles styles, bool value)
        {
            // Lets internal callers reach the protected SetStyle.
            SetStyle(styles, value);
        }

        private void SetTrackCursor(UITrackDirection direction)
        {
            // Unhandled directions, including None, leave the cursor unchanged.
            switch (direction)
            {
                case UITrackDirection.Horizontal:
                    Cursor = Cursors.SizeWE;
                    break;
                case UITrackDirection.Vertical:
                    Cursor = Cursors.SizeNS;
                    break;
                case UITrackDirection.Both:
                    Cursor = Cursors.SizeAll;
                    break;
                case UITrackDirection.Divider:
                    SetSplitCursor();
                    break;
            }
        }

        private void RestoreChartCursor()
        {
            Cursor = m_chart.Cursor;
        }

        private void SetHandCursor()
        {
            Cursor = Cursors.Hand;
        }

        private void SetSplitCursor()
        {
            // The split cursor is swapped for horizontal charts, matching their rotated panes.
            Cursor = m_scaleInfo.m_bHorizontal ? Cursors.VSplit : Cursors.HSplit;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Entering attaches the tooltip host and notifies the highlight manager before raising
            // the chart's event.
            m_tooltip.Attach(this, this);
            m_highlight.OnMouseEnter(this);
            m_chart.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // During a drag the pointer may leave the control, so tooltip and highlight stay
            // attached until the drag ends.
            if (null == (object)m_track)
            {
                m_tooltip.Detach();
                m_highlight.OnMouseLeave(this);
            }
            m_chart.OnMouseLeave(e);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            // Hover highlighting fires only when idle and not suppressed by an extension.
            if (null == (object)m_track && TrackMode.None == m_trackDir && !m_suppressToolTip)
                m_highlight.OnMouseHover(this, this);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // In design mode the surface is disabled, so it receives no mouse input.
            if (m_chart.IsDesignMode)
                Enabled = false;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            m_tooltip.OnHandleDestroyed(e);
            // The overlay is disposed together with the window handle.
            if (null != m_axesMarker)
            {
                m_axesMarker.Dispose();
                m_axesMarker = null;
            }
        }

        internal void EnableChartLayout ()
        {
            m_chart.ClearHighlightLock (true);
        }

        internal void ShowContextMenu(Point p, IUIObject ui, bool screenCoordinates)
        {
            if (null == (object)ui)
                ui = this;
            // Screen points are converted before the ContextMenus check, which can still cancel
            // the menu.
            if (screenCoordinates)
                p = PointToClient(p);
            if (!m_chart.ContextMenus)
                return;

            int menu = ui.GetCommandMenu();
            if (menu == -1)
                return;

            if (null == (object)m_contextMenu)
            {
                // The host child is created once; without unmanaged permission the surface itself
                // hosts the menu.
                if (m_chart.CheckUnmanagedPermission())
                    CreateContextMenuHost();
                else
                    m_contextMenu = this;
            }
            // The pressed object is highlighted only when a separate menu host exists.
            if ((object)m_contextMenu != this)
                m_chart.HighlightObject(m_sHit);

            ((ICommandCollection)m_chart.Commands).ShowCommandMenu(null, menu, m_contextMenu, p, null, CommandMenuFlags.ExternalHandler, ui);
        }

        private void CreateContextMenuHost()
        {
            m_contextMenu = new ContextMenuHost(this);
            // A zero-sized but visible child, so it can host the menu without showing anything.
            m_contextMenu.Size = new Size(0, 0);
            Controls.Add(m_contextMenu);
            m_contextMenu.Visible = true;
        }

        BaseTabPage[] ISettingsProvider.GetPropGridCategories(OptionsDialog dialog)
        {
            BaseTabPage[] col = new BaseTabPage[3]; //general, series, axes
            // String resources are loaded before the three pages read their resource sets.
            m_chart.EnsureStringResources();
            col[0] = new ChartOptionsPanel(m_chart.LoadResourceSet("UI.GeneralPage", typeof(ResourceSetOptimized)));
            col[1] = new SeriesEditorPanel(m_chart.LoadResourceSet("UI.SeriesPage", typeof(ResourceSetOptimized)));
            col[2] = new AxisTabPage(m_chart.LoadResourceSet("UI.AxisPage", typeof(ResourceSetOptimized)));
            return col;
        }

        internal void InvalidateSeries(int currentPoint, GalleryProp galleryProp, bool bSel, bool bRient, int markerSize)
        {
            Rectangle rect;

            SeriesMarkPainter cHL = new SeriesMarkPainter(m_chart, false, false);
            cHL.m_currentPoint = currentPoint;
            cHL.m_dwTypeProp = galleryProp;
            cHL.ComputeDetectRect(new Point (0, 0), true, out rect, bRient);
            // True when the point is the first visible one (the scroll position).
            bool bCurrent = currentPoint == m_scaleInfo.m_nScrollPos;

            // For a selection not at the first visible point, the rectangle grows by one spacing:
            // downward on horizontal charts, leftward otherwise.
            if (!bCurrent && bSel)
            {
                if (m_scaleInfo.m_bHorizontal)
                    rect.Height += m_scaleInfo.m_xyDist;
                else
                {
                    rect.X -= m_scaleInfo.m_xyDist;
                    rect.Width += m_scaleInfo.m_xyDist;
                }
            }
            if (0 != markerSize)
                rect.Inflate(markerSize, markerSize);
            // The buffer is marked stale so the invalidated area is painted afresh instead of
            // copied from the cache.
            m_scaleInfo.m_pendingUpdates |= RepaintFlags.Buffer;
            Invalidate(rect);

            // Selecting the first visible point also invalidates the last visible one: scroll
            // position 10 with 8 marks gives index 17.
            if (bCurrent && bSel)
            {
                cHL.m_currentPoint = m_scaleInfo.m_nNumMark + m_scaleInfo.m_nScrollPos - 1;
                cHL.ComputeDetectRect(new Point(0, 0), true, out rect, bRient);
                if (0 != markerSize)
                    rect.Inflate(markerSize, markerSize);
                Invalidate(rect);
            }
        }
    }
}
