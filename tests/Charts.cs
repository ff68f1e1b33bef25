using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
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
}
