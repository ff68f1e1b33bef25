/*
 * Produces demo surface data for the designer. Each value follows a sine across the series times a
 * cosine across the points, scaled into the range given by SetRange. It requests no particular
 * series or point count and gives no labels.
 */
using System;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Galleries
{
	#region Sample data generator for Demos

	internal sealed class SurfaceSampleGenerator : IGalleryDesign
	{
		double rangeMin, rangeMax;

		#region Random data methods

		void IGalleryDesign.GetRandomData(double [] data, Random random, int series, int seriesCount, int point, int pointCount)
		{
			// The sine times cosine product stays within -1 to 1, so each value lies between
			// rangeMin and rangeMax; both periods use seriesCount - 1.
			data[0] = rangeMin + (1 + Math.Sin(series * 2 * Math.PI / (seriesCount - 1)) * Math.Cos((point + 5) * 2 * Math.PI / (seriesCount - 1))) * (rangeMax - rangeMin) / 2;
		}

		void IGalleryDesign.SetRange(double min, double max)
		{
			rangeMin = min;
			rangeMax = max;
		}

		#endregion
		#region Captions and Labeling

		int IGalleryDesign.DesiredSeries
		{
			get
			{
				return -1;
			}
		}

		int IGalleryDesign.DesiredPoints
		{
			get
			{
				return -1;
			}
		}

		string IGalleryDesign.GetLabel(int point)
		{
			return null;
		}

		#endregion
	}
	#endregion

}
