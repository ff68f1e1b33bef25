using System;
using System.Drawing;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using Xunit;

/// <summary>
/// The annotation extension on a real chart: objects painted where they are put, anchored to data,
/// its command table and toolbar, and its objects saved with the chart.
/// </summary>
public class AnnotationTests
{
	[Fact]
	public void AddedObjectsArePaintedAtTheirPlace()
	{
		using (Chart chart = Charts.New())
		{
			Annotations annotations = new Annotations { Chart = chart };
			AnnotationRectangle rectangle = new AnnotationRectangle { Left = 40, Top = 40, Width = 60, Height = 40, Color = Color.Red };
			AnnotationCircle circle = new AnnotationCircle { Left = 200, Top = 150, Width = 60, Height = 60, Color = Color.Blue };
			annotations.List.Add(rectangle);
			annotations.List.Add(circle);
			using (Bitmap bitmap = Charts.Paint(chart))
			{
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(70, 60).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(230, 180).ToArgb());
			}
		}
	}
}
