/*
 * Supplies design-time sample data for a map gallery. The series count comes from the chart's
 * random data settings, with a fallback of 3. The point count is the number of regions at the
 * deepest level, with a fallback of 10. Labels come from region data text, resolved through label
 * links when any exist.
 */
using System;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	// Sample design implementation
	internal class MapGalleryDesign: IGalleryDesign 
	{
		MapGallery gallery;

		public MapGalleryDesign(MapGallery gm) 
		{
			gallery = gm;
		}

		int IGalleryDesign.DesiredSeries { get { return (gallery.Map.Chart.RandomData.Series <= 0 ? 3 : gallery.Map.Chart.RandomData.Series); } }

		int IGalleryDesign.DesiredPoints { get 
		{ 
			int dp = gallery.MapElementCollection.CountRegionsAtLevel(gallery.MaxDetailLevel);
			return (dp <= 0 ? 10 : dp); 
		} }

		double maxValue;
		double minValue;

		/// <summary>
		/// Fills only the first points entries, each in [0, max-min), so SetRange(5,15) gives
		/// values in [0,10).
		/// </summary>
		void IGalleryDesign.GetRandomData(double[] data, Random random, int series, int points, int startPoint, int endPoint) 
		{
			int index = 0;
			while (index < points) 
			{
				data[index] = (maxValue - minValue) * random.NextDouble();
				index++;
			}
		}

		void IGalleryDesign.SetRange(double min, double max) 
		{
			maxValue = max;
			minValue = min;
		}

		string IGalleryDesign.GetLabel(int index) 
		{
			MapRegion mr = gallery.MapElementCollection.FindRegionAt(index, gallery.MaxDetailLevel);
			if (mr == null)
				return null;
			if (gallery.LabelLinks.Count > 0 && mr != null)
			{
				string lbl = gallery.LabelLinks.ResolveDataText(mr.DataText);
				return lbl;
			}

			else
				return mr.DataText;
			
		}
	}
}
