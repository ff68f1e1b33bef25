using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using Xunit;

// Controls are made on one thread at a time: Mono's WinForms deadlocks when test classes create them in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts charts behind the licence check: a keyless licence with its runtime flags cleared is cached
/// where the chart's licence provider looks first. Only tests do this.
/// </summary>
static class Charts
{
	public static Chart New()
	{
		var licence = new ChartLicense(typeof(Chart));
		typeof(ChartLicense).GetField("runtimeFlags", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(licence, (LicenseFlags) 0);
		RegistryLicenseProvider.CachedLicense = licence;
		return new Chart();
	}

	// The default palette's first two series colours.
	public static readonly Color Blue = Color.FromArgb(49, 112, 206);
	public static readonly Color Orange = Color.FromArgb(230, 126, 34);

	/// <summary>A chart with 2 series of 5 points; series 1 is above series 0.</summary>
	public static Chart Filled(Gallery gallery)
	{
		Chart chart = New();
		chart.Data.Series = 2;
		chart.Data.Points = 5;
		for (int s = 0; s < 2; s++)
			for (int p = 0; p < 5; p++)
				chart.Data[s, p] = (s + 1) * 10 + p * 3;
		chart.Gallery = gallery;
		return chart;
	}

	/// <summary>Pixels of exactly the colour.</summary>
	public static int Count(Bitmap bitmap, Color color)
	{
		int count = 0;
		for (int x = 0; x < bitmap.Width; x++)
			for (int y = 0; y < bitmap.Height; y++)
				if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
					count++;
		return count;
	}

	public static Bitmap Paint(Chart chart, int width = 400, int height = 300)
	{
		var bitmap = new Bitmap(width, height);
		using (Graphics g = Graphics.FromImage(bitmap))
		{
			g.Clear(Color.White);
			chart.Paint(g, new Rectangle(0, 0, width, height), (PaintStyles) 0);
		}
		return bitmap;
	}

	/// <summary>The chart on a shown form of the given client size, filling it.</summary>
	public static Form Show(Chart chart, int width = 400, int height = 300)
	{
		var form = new Form { ClientSize = new Size(width, height) };
		chart.Dock = DockStyle.Fill;
		form.Controls.Add(chart);
		form.Show();
		Application.DoEvents();
		return form;
	}

	/// <summary>The control as it stands on the screen, child windows included; unless told not to, it is
	/// refreshed first, else it is left to paint what it has asked for.</summary>
	public static Bitmap Screen(Control control, bool refresh = true)
	{
		if (refresh)
			control.Refresh();
		Application.DoEvents();
		Rectangle r = control.RectangleToScreen(control.ClientRectangle);
		var bitmap = new Bitmap(r.Width, r.Height);
		using (Graphics g = Graphics.FromImage(bitmap))
			g.CopyFromScreen(r.Location, Point.Empty, r.Size);
		return bitmap;
	}

	/// <summary>Calls a protected mouse handler of the control, as the window's messages would.</summary>
	public static void Raise(Control control, string handler, EventArgs e)
	{
		control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
	}

	/// <summary>A left click at the point: the mouse comes over it, presses and releases.</summary>
	public static void Click(Control control, Point at)
	{
		foreach (string handler in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
			Raise(control, handler, new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
	}
}
