using System;
using System.Drawing;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// Cross hairs over a chart's plot area that follow the mouse and mark its position on the
	/// axes, drawn after each paint for a limited time.
	/// </summary>
	internal sealed class ChartOverlay : IDisposable
	{
		private Control m_control;
		private IAmbient m_ambient;
		private int m_width;
		private int m_endTicks;
		private Point m_mouse;

		/// <summary>The lines are width pixels wide and shown for lifetime milliseconds.</summary>
		public ChartOverlay(Control control, IAmbient ambient, int width, int lifetime)
		{
			m_control = control;
			m_ambient = ambient;
			m_width = width;
			m_endTicks = Environment.TickCount + lifetime;
			m_mouse = control.PointToClient(Control.MousePosition);
			control.MouseMove += OnMouseMove;
		}

		private bool Expired
		{
			get { return Environment.TickCount - m_endTicks >= 0; }
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (Expired)
				return;
			m_mouse = e.Location;
			m_control.Invalidate();
		}

		/// <summary>Draws a horizontal and a vertical line through the mouse, within the plot area.</summary>
		public void Paint(Graphics g)
		{
			Rectangle plot = (Rectangle)m_ambient.ScaleInfo.m_rcChart;
			if (Expired || !plot.Contains(m_mouse))
				return;
			Color color = ((IAmbientDisplay)m_ambient).GetElementColor(ElementColor.AxesLine);
			using (Pen pen = new Pen(color, m_width))
			{
				g.DrawLine(pen, plot.Left, m_mouse.Y, plot.Right, m_mouse.Y);
				g.DrawLine(pen, m_mouse.X, plot.Top, m_mouse.X, plot.Bottom);
			}
		}

		public void Dispose()
		{
			if (m_control != null)
				m_control.MouseMove -= OnMouseMove;
			m_control = null;
		}
	}
}
