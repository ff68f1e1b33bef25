using System;
using System.ComponentModel;
using System.Drawing;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using Xunit;

/// <summary>
/// The chart as a user's program has it: created, given data and painted.
/// </summary>
public class ChartTests
{
	[Fact]
	public void ChartCreatedBehindTheLicenceCheckPaintsIntoABitmap()
	{
		using (Chart chart = Charts.New())
		using (Bitmap bitmap = Charts.Paint(chart))
		{
			int coloured = 0;
			// Every second pixel in each direction, a quarter of the bitmap, is enough for the ink
			// check.
			for (int x = 0; x < bitmap.Width; x += 2)
				for (int y = 0; y < bitmap.Height; y += 2)
					if (bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
						coloured++;
			Assert.True(coloured > 1000, coloured.ToString());
		}
	}

	[Fact]
	public void ChartWithoutALicenceThrowsLicenseException()
	{
		// Clearing the cached licence forces a fresh check, which finds none.
		RegistryLicenseProvider.CachedLicense = null;
		Assert.Throws<LicenseException>(() => new Chart());
	}
}
