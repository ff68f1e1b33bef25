using System;
using System.Drawing;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// The size a bar asks for, passed with BarEvent.BestSize: the bar reads the available size
	/// and writes the size it wants into <see cref="size"/>. A class, so the bar's answer reaches
	/// the layout through the boxed event parameter.
	/// </summary>
	internal sealed class BarBestSize
	{
		internal Rectangle rTotal;
		internal DockArea nDockPos;
		internal DockArea nCurrDockPos;
		internal Size size;
		internal Size sizeAvail;
		internal IGraphicsEx gx;
		internal bool bPrint;
	}

	/// <summary>
	/// The window of a dockable bar: it paints the bar, passes the mouse to the bar and to the
	/// chart, shows the bar's tooltips and its context menu.
	/// </summary>
	internal sealed class HitTestTarget : Control
	{
		private DockableBar bar;
		private IChartHost host;
		private TooltipHost tooltip;

		internal HitTestTarget(DockableBar bar)
		{
			this.bar = bar;
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.Opaque, true);
			SetStyle(ControlStyles.Selectable, false);
			tooltip = new TooltipHost(this, bar, 500, 5000);
		}

		/// <summary>
		/// Sets the chart that raises the mouse events of the bar.
		/// </summary>
		internal void Ambient(IChartHost chartHost)
		{
			host = chartHost;
		}

		/// <summary>
		/// The bar, as the hit tester of this window.
		/// </summary>
		internal IHitTest d()
		{
			return bar;
		}

		internal void ToggleDoubleBuffer(bool on)
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer, on);
		}

		internal new void ResetMouseEventArgs()
		{
			base.ResetMouseEventArgs();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				tooltip.Dispose();
			base.Dispose(disposing);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			bar.PaintWithGraphics(new GraphicsEx(e.Graphics, false, this), PaintBar.Visual | PaintBar.Background | PaintBar.NormalPart);
		}

		// The bar lays its contents out again in its new client area.
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			((IDockableBar)bar).BarEvent(BarEvent.ChangeClient, false);
		}

		private HitTestEventArgs CreateArgs(MouseEventArgs e)
		{
			return new HitTestEventArgs(e, this, ((IHitTest)bar).HitTest(e.X, e.Y));
		}

		// The chart raises each mouse event first; a handled event does not reach the bar.
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			HitTestEventArgs args = CreateArgs(e);
			if (host != null)
				host.RaiseMouseDown(args);
			IDockableBarMouse mouse = bar as IDockableBarMouse;
			if (!args.Handled && mouse != null)
				mouse.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			HitTestEventArgs args = CreateArgs(e);
			if (host != null)
				host.RaiseMouseMove(args);
			IDockableBarMouse mouse = bar as IDockableBarMouse;
			if (!args.Handled && mouse != null)
				mouse.OnMouseMove(e);
		}

		/// <summary>
		/// A right button release the bar leaves alone opens the bar's context menu.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			HitTestEventArgs args = CreateArgs(e);
			if (host != null)
				host.RaiseMouseUp(args);
			if (args.Handled)
				return;
			IDockableBarMouse mouse = bar as IDockableBarMouse;
			if (mouse != null && mouse.OnMouseUp(e))
				return;
			IUIObject ui = bar as IUIObject;
			IAmbientDisplay display = host as IAmbientDisplay;
			if (e.Button == MouseButtons.Right && ui != null && display != null)
				display.ShowContextMenu(PointToScreen(e.Location), ui, true);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (host != null)
				host.RaiseMouseClick(CreateArgs(e));
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			if (host != null)
				host.RaiseMouseDoubleClick(CreateArgs(e));
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			tooltip.Attach(this, bar);
			IDockableBarMouse mouse = bar as IDockableBarMouse;
			if (mouse != null)
				mouse.OnMouseEnter();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			tooltip.Detach();
			IDockableBarMouse mouse = bar as IDockableBarMouse;
			if (mouse != null)
				mouse.OnMouseLeave();
		}

		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover(e);
			IDockableBarMouse mouse = bar as IDockableBarMouse;
			if (mouse != null)
				mouse.OnMouseHover();
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			tooltip.OnHandleDestroyed(e);
			base.OnHandleDestroyed(e);
		}
	}

	/// <summary>
	/// Tooltips of a control whose text depends on the point under the mouse: while attached it
	/// asks its provider for the text as the mouse moves. It also shows status messages.
	/// </summary>
	internal sealed class TooltipHost : IDisposable
	{
		private ToolTip tip;
		private Control control;
		private IToolTipProvider provider;
		private string text;
		private bool showingMessage;

		internal TooltipHost(Control control, IToolTipProvider provider, int initialDelay, int autoPopDelay)
		{
			this.control = control;
			this.provider = provider;
			tip = new ToolTip();
			tip.InitialDelay = initialDelay;
			tip.AutoPopDelay = autoPopDelay;
		}

		/// <summary>
		/// Starts following the mouse over <paramref name="target"/> for the tips of
		/// <paramref name="tipProvider"/>.
		/// </summary>
		internal void Attach(Control target, IToolTipProvider tipProvider)
		{
			Detach();
			control = target;
			provider = tipProvider;
			control.MouseMove += new MouseEventHandler(OnMouseMove);
		}

		internal void Detach()
		{
			control.MouseMove -= new MouseEventHandler(OnMouseMove);
			SetText(null);
		}

		/// <summary>
		/// True while a status message is shown.
		/// </summary>
		internal bool IsActive()
		{
			return showingMessage;
		}

		/// <summary>
		/// Shows a status message at the mouse until LoseTooltip.
		/// </summary>
		internal void SetTooltip(string message)
		{
			Point p = control.PointToClient(Control.MousePosition);
			p.Y += Cursor.Current == null ? 16 : Cursor.Current.Size.Height;
			tip.Show(message, control, p);
			showingMessage = true;
		}

		internal void LoseTooltip()
		{
			if (!showingMessage)
				return;
			tip.Hide(control);
			showingMessage = false;
		}

		internal void OnHandleDestroyed(EventArgs e)
		{
			tip.RemoveAll();
			text = null;
			showingMessage = false;
		}

		public void Dispose()
		{
			tip.Dispose();
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			SetText(provider.PopToolTip() ? provider.GetToolTip(e.Location) : null);
		}

		private void SetText(string value)
		{
			if (value == text)
				return;
			text = value;
			tip.SetToolTip(control, value);
		}
	}

	/// <summary>
	/// A hidden child of the chart surface that owns its context menus; when the menu closes the
	/// object highlighted for it is released.
	/// </summary>
	internal sealed class ContextMenuHost : Control
	{
		private const int WM_EXITMENULOOP = 0x0212;
		private ChartSurface surface;

		internal ContextMenuHost(ChartSurface surface)
		{
			this.surface = surface;
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == WM_EXITMENULOOP)
				surface.EnableChartLayout();
		}
	}
}
