/*
 * Draws open-high-low-close, high-low-close and candlestick marks by treating each run of 3 or 4
 * consecutive series as one group, and supplies sample data for the designer. GetAttr with
 * DynamicSeries sets the group's first series (iHighest), its last (iLowest) and its base index
 * (iSerBase). It also sets bSkipGroup and bMirror, and Paint reads all of these. Paint goes
 * through the group's series one at a time and keeps the previous pixel in iPrevY, so each later
 * series draws a segment from that value to its own.
 */
using System;
using System.ComponentModel;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
namespace DravoTec.WinForms.Galleries
{	
	public sealed class HighLow : IGalleryType, IPersistable
	{
		/// <summary>
		/// True when the next DynamicSeries request opens a new group. It is set by the
		/// constructor, by Reset, when the walk reaches iLowest, and when a group is skipped.
		/// </summary>
		private bool					bFirstSeriesHigh;
		private int 						iHighest;
		private int 						iLowest;
		/// <summary>
		/// Clipping and Y pixel of the previous series in the group, read by the next series to
		/// draw its connecting segment and open tick.
		/// </summary>
		private bool					bPrevClipped;
		private int						iPrevY;
		private int						iSerBase;
		/// <summary>
		/// True when slot 2 is at least slot 1 at the current point; it decides which side the open
		/// and close ticks go on.
		/// </summary>
		private bool					bMirror;
		/// <summary>
		/// Set when the group does not fit the series count or is misaligned; Paint then draws
		/// nothing for it.
		/// </summary>
		private bool					bSkipGroup;
		/// <summary>
		/// Persisted as "HiLowClose4Series"; it raises the HighLowClose group from 3 series to 4.
		/// </summary>
		private bool					highLowClose4Series = false;
		private string					designString;

		public HighLow()
		{
			bFirstSeriesHigh = true;
		}

		void IPersistable.Serialize(bool bFirst, IPersistBase persist)
		{
			persist.Serialize("HiLowClose4Series", ref highLowClose4Series, false);
		}

		void IGalleryType.Reset()
		{
			bFirstSeriesHigh = true;
		}

		int IGalleryType.GetNumSeries(int type)
		{
			return this.GetNumSeries(type);
		}

		GalleryProp IGalleryType.GetProperties(int type)
		{
			return GalleryProp.Horz | GalleryProp.SideBySide | GalleryProp.Cylinder | GalleryProp.Axis; 
		}

		object IGalleryType.GetAttr(int type, GalleryAttribute attr, object o, PaintMarkBase pmb)
		{
			switch (attr)
			{
				case GalleryAttribute.Highlight:
					return Chart.ResolvePointAttributes(Gallery.Bar, o);
				case GalleryAttribute.DynamicSeries:
					// Series numbers decrease during the walk when the first series index is above
					// the last.
					bool bFirst = pmb.m_firstSeries > pmb.m_lastSeries;
					int iMax = this.GetNumSeries((int)pmb.m_attributesThis.gallery);
					// A new group starts on the first series after a reset or on the first pass.
					// iHighest is the series seen first, and iLowest is the other end of the group
					// in the walk direction. For example, with 4 series, a backward walk from 7
					// gives iLowest 4 and iSerBase 4. MarkerToPixel starts the walk at the series it
					// asks for, so the base is kept from going below series 0.
					if (bFirstSeriesHigh || pmb.m_bFirst)
					{
						iHighest = pmb.m_currentSeries;
						if (bFirst)
							iLowest = iHighest - (iMax-1);
						else
							iLowest = iHighest + (iMax-1);
						bFirstSeriesHigh = false;
						iSerBase = Math.Max(Math.Min(iHighest,iLowest), 0);
						bMirror = true;
						bSkipGroup = false;
					}
					else if (pmb.m_currentSeries == iLowest &&
						(pmb.m_currentPoint == pmb.m_lastPoint || !pmb.IsFlag(AttributesFlags.Cluster)))
						bFirstSeriesHigh = true;

					int iSer = iSerBase;
					if (type != (int)Gallery.HighLowClose)
					{
						IData data = pmb.m_scaleInfo.m_data;
						IDataArray da = data.Y;
						// With mixed galleries only the fit is checked. Otherwise the base must
						// also be a multiple of the group size, so base 5 with 4 series is
						// skipped.
						if (pmb.IsMulti(MultiFlag.Gallery))
							bSkipGroup = iSerBase + iMax > pmb.m_scaleInfo.m_seriesCount;
						else
							bSkipGroup = (iSerBase + iMax > pmb.m_scaleInfo.m_seriesCount) || (iSerBase % iMax != 0);

						if (bSkipGroup)
							bFirstSeriesHigh = true;
						else
							bMirror = da[2+iSerBase,pmb.m_currentPoint] >= da[1+iSerBase,pmb.m_currentPoint];

						// The walk's second series takes its attributes from slot 1 or slot 2,
						// depending on bMirror; the others use the base.
						if ((!bFirst && pmb.m_currentSeries == iSerBase + 2) || (bFirst && pmb.m_currentSeries == iSerBase + 1))
						{
							if (bMirror)
								iSer = iSerBase + 1;
							else
								iSer = 2 + iSerBase;
						}
					}
					// Clamped so a group that runs past the end still returns an existing series.
					return Math.Min(iSer, pmb.m_scaleInfo.m_seriesCount - 1);
				case GalleryAttribute.DesignObject:
					return new RandomGalleryDesign(type,highLowClose4Series);
				case GalleryAttribute.DesignString:
					// Kept only so that ToString can return it.
					this.designString = o as string;
					break;
				case GalleryAttribute.NumSeriesPaint:
					break;
			}
			return null;
		}

		void IGalleryType.Paint(int start, PaintMarkBase pmb, out int iMark, out int iPixelWidth)
		{
			int z = pmb.m_zWidth;
			int zPlus = 0;
			int nSerCount = this.GetNumSeries((int)pmb.m_attributesThis.gallery);
			bool bFirst = pmb.m_firstSeries > pmb.m_lastSeries;
			// A skipped group produces no mark and no pixel width.
			if (bSkipGroup)
			{
				pmb.m_nThisCluster = 1;
				iMark = 1;
				iPixelWidth = 0;
				return;
			}

			IData data = pmb.m_scaleInfo.m_data;
			IDataArray da = data.Y;
			int iX;
			int iSer;

			if (pmb.m_hidden)
				iX = pmb.m_xyIndex;
			else
			{
				// Position of this series inside its group, before any reversal.
				iSer = pmb.m_currentSeries-iSerBase;

				bool bHigh;
				if (pmb.m_bDetecting)
					bHigh = !bFirst;
				else
					bHigh = bFirst;

				int iAngle;
				if (pmb.m_scaleInfo.m_bHorizontal)
					iAngle = pmb.m_engine3D.AngleY;
				else
					iAngle = pmb.m_engine3D.AngleX;
				bool bReversed = pmb.m_engine3D.Rotated && iAngle > 180;
				// Roles are counted from the far end when bHigh equals bReversed. For example, a
				// forward paint walk with no rotation past 180 degrees turns iSer 0 of 4 into 3.
				// bFirst is flipped to match.
				if (bHigh == bReversed)
				{
					iSer = nSerCount - 1 - iSer;
					bFirst = !bFirst;
				}

				int iIdx0 = iSerBase;
				int iIdx1 = 1 + iSerBase;
				int iIdx2 = 2 + iSerBase;
				int iIdx3;
				// With 3 series there is no open. Close moves to index 2 and the third slot is
				// reused, and iSer 2 is remapped to 3 so that the switch treats it as High.
				if (pmb.m_attributesThis.gallery == Gallery.HighLowClose && !highLowClose4Series)
				{
					iIdx3 = iIdx2;
					iIdx2 = iIdx1;
					if (iSer == 2)
						iSer = 3;
				}
				else
					iIdx3 = 3 + iSerBase;

				// bBar marks a body segment rather than a thin line. For HighLowClose only role 1
				// or role 3 is excluded; for 4-slot galleries it depends on whether the role is
				// even or odd.
				bool bBar;
				if (pmb.m_attributesThis.gallery == Gallery.HighLowClose)
				{
					if (bFirst)
						bBar = iSer != 1;
					else
						bBar = iSer != 3;
				}
				else
				{
					if (bFirst)
						bBar = (iSer & 1) == 0;
					else
						bBar = iSer % 2 != 0;
				}

				int iWidth = pmb.m_xyWidth / pmb.m_nSideBySide;
				// Without clustering, x is offset into this series' side-by-side slot; with
				// clustering it is the centre of the category.
				if (!pmb.IsFlag(AttributesFlags.Cluster))
					iX = pmb.m_xyIndex + pmb.m_scaleInfo.m_xSign * ((pmb.m_scaleInfo.m_xyDist - pmb.m_xyWidth + iWidth + 1) / 2 + iWidth * pmb.m_nSide);
				else
					iX = pmb.m_xyIndex + pmb.m_scaleInfo.m_xSign * ((pmb.m_scaleInfo.m_xyDist + 1) / 2);

				// Only a candlestick's non-bar segment keeps full width and depth. The others
				// shrink to a third and move forward by a third, which puts them in the middle of
				// the depth.
				if (bBar || pmb.m_attributesThis.gallery != Gallery.Candlestick)
				{
					iWidth /= 3;
					z /= 3;
					zPlus += z;
				}

				// With four HighLowClose series, role 2 draws nothing and leaves iPrevY unchanged.
				if (!(pmb.m_attributesThis.gallery == Gallery.HighLowClose && highLowClose4Series && iSer == 2))
				{
					OpenHighLowClose ohlc = (OpenHighLowClose)iSer;

					// Each role's value comes from two slots. Low, for instance, takes the larger
					// of slots 0 and 3; any other role ends the call with no drawing.
					switch (ohlc)
					{
						case OpenHighLowClose.Low:
							pmb.m_dValue = Math.Max(da[iIdx3,pmb.m_currentPoint],da[iIdx0,pmb.m_currentPoint]);
							break;
						case OpenHighLowClose.Open:
							pmb.m_dValue = Math.Max(da[iIdx1,pmb.m_currentPoint],da[iIdx2,pmb.m_currentPoint]);
							break;
						case OpenHighLowClose.Close:
							pmb.m_dValue = Math.Min(da[iIdx2,pmb.m_currentPoint],da[iIdx1,pmb.m_currentPoint]);
							break;
						case OpenHighLowClose.High:
							pmb.m_dValue = Math.Min(da[iIdx3,pmb.m_currentPoint],da[iIdx0,pmb.m_currentPoint]);
							break;
						default:
							iMark = 1;
							iPixelWidth = 0;
							return;
					}

					bool bClipped;
					// Values are limited to the axis range, and the flag stops ticks from being
					// drawn at a clipped end.
					if (pmb.m_dValue > pmb.m_maxY)
					{
						pmb.m_dValue = pmb.m_maxY;
						bClipped = true;
					}
					else if (pmb.m_dValue < pmb.m_minY)
					{
						pmb.m_dValue = pmb.m_minY;
						bClipped = true;
					}
					else
						bClipped = false;

					int nPoint = pmb.m_axisY.ValueToPixel(pmb.m_scaleInfo, pmb.m_dValue);
					// The group's first series only records its pixel; each later series draws
					// from iPrevY to nPoint.
					if (pmb.m_bPaint && pmb.m_currentSeries != iHighest)
					{
						int iNewX = iX - pmb.m_scaleInfo.m_xSign * iWidth / 2;
						int iMarkerSize = Math.Max(iWidth,(int)pmb.m_attributesThis.markerSize);
						// The open tick of an OpenHighLowClose mark sits at the previous or the
						// current pixel, depending on direction.
						if (!bPrevClipped && !bBar && pmb.m_attributesThis.gallery == Gallery.OpenHighLowClose)
						{
							int iTick = bFirst ? iPrevY : nPoint;
							Bar.DrawBar(pmb, (this.bMirror ? iNewX - iMarkerSize : iNewX + iWidth), iTick, iMarkerSize, iTick, pmb.m_p3DMarker.z + zPlus,
								z, Face.Top | Face.Bottom, double.MaxValue);
						}
						if (!bBar || iPrevY != nPoint || pmb.IsFlag(AttributesFlags.Show3D))
							Bar.DrawBar(pmb, iNewX, nPoint, iWidth, iPrevY, pmb.m_p3DMarker.z + zPlus, z, Face.All, double.MaxValue);
						if (!bClipped && !bBar && pmb.m_attributesThis.gallery != Gallery.Candlestick)
						{
							int nStart;
							int nEnd;
							if (bFirst)
							{
								// Without borders the close tick is made one pixel shorter on the
								// side away from the segment.
								nStart = pmb.m_bBorders ? nPoint : (nPoint + 1);
								nEnd = nPoint;
							}
							else
							{
								nStart = iPrevY;
								nEnd = pmb.m_bBorders ? iPrevY : (iPrevY - 1);
							}
							Bar.DrawBar(pmb, (this.bMirror ? iNewX + iWidth : iNewX - iMarkerSize), nEnd, iMarkerSize, nStart, pmb.m_p3DMarker.z + zPlus,
								z, Face.Top | Face.Bottom, double.MaxValue);
						}
					}

					iPrevY = nPoint;
					bPrevClipped = bClipped;
				}
			}

			iSer = pmb.m_currentSeries;
			// At the end of a cluster group, the walk rewinds to iHighest for the next point and
			// reports no mark.
			if (pmb.IsFlag(AttributesFlags.Cluster) && iSer == iLowest)
			{
				if (pmb.m_currentPoint != pmb.m_lastPoint)
				{
					pmb.m_currentSeries = this.iHighest;
					pmb.m_nThisCluster = pmb.GetReqSeries(iSer);
				}
				iMark = 0;
				iPixelWidth = 1;
				return;
			}

			// Other series mark their point at the bar's x, pushed forward by the same depth
			// offset.
			pmb.m_xyIndex = iX;
			pmb.GetPointPos();
			pmb.m_p3DMarker.z = pmb.m_p3DMarker.z + zPlus;
			iMark = 1;
			iPixelWidth = 0;
		}

		/// <summary>
		/// 3 only for HighLowClose without the four-series option; every other type uses 4.
		/// </summary>
		private int GetNumSeries(int type)
		{
			if (type == (int)Gallery.HighLowClose && !highLowClose4Series)
				return 3;
			return 4;
		}

		public override string ToString()
		{
			if (this.designString != null)
				return this.designString;
			return "HighLow";
		}

		#region public properties
		[System.ComponentModel.DefaultValueAttribute(false), System.ComponentModel.Browsable(false)]
		public bool HighLowClose4Series
		{
			get { return highLowClose4Series; }
			set { highLowClose4Series = value; }
		}
		#endregion public properties
	}
	
	/// <summary>
	/// Generates ordered random values for one point of a high-low group, used as design-time
	/// sample data.
	/// </summary>
	internal sealed class RandomGalleryDesign : IGalleryDesign 
	{
		Gallery GalleryType;
		double High;
		double Low;
		bool highLowClose4Series;

		public RandomGalleryDesign(int type, bool highLowClose4Series)
		{
			this.GalleryType = (Gallery)type;
			this.highLowClose4Series = highLowClose4Series;
		}

		void IGalleryDesign.GetRandomData(double[] data, Random rnd, int series, int seriesCount, int point, int pointCount)
		{
			Gallery gal = this.GalleryType;
			
			int iSer = 0;
			int iPrevSer;
			int iCurrSer;
			int iCloseSer;
			// Slot layouts: with three series slot 1 is close and slot 2 the top; with four, slot
			// 1 is open, slot 2 close and slot 3 the top. Other galleries get no data.
			if (gal == Gallery.HighLowClose && !highLowClose4Series)
			{
				iCurrSer = 2;
				iCloseSer = 1;
				iPrevSer = -1;
			}
			else if (gal == Gallery.HighLowClose || gal == Gallery.OpenHighLowClose || gal == Gallery.Candlestick)
			{
				iCurrSer = 3;
				iCloseSer = 2;
				iPrevSer = 1;
			}
			else
				return;
			
			double dPrevHigh;
			double dCurrHigh;
			double loOpen;
			double loClose;
			// With range 0 to 100, dPrevHigh falls in [0,25) and dCurrHigh in [75,100). If they
			// are 20 and 80, loOpen falls in [20,50) and loClose in (50,80].
			dPrevHigh = Low + (High-Low) * rnd.NextDouble() / 4.0;
			dCurrHigh = Low + (High-Low) * (0.75 + rnd.NextDouble() / 4.0);
			loOpen = dPrevHigh + rnd.NextDouble() * (dCurrHigh-dPrevHigh) / 2.0;
			loClose = dCurrHigh - rnd.NextDouble() * (dCurrHigh-dPrevHigh) / 2.0;
			// Swapping half the time gives both rising and falling points.
			if (rnd.NextDouble() < 0.5)
				PaintUtils.SwapDoubles(ref loOpen, ref loClose);

			data[iSer] = dPrevHigh;
			data[iCurrSer] = dCurrHigh;
			data[iCloseSer] = loClose;
			// Three-series groups have no open slot.
			if (iPrevSer != -1)
				data[iPrevSer] = loOpen;
		}

		/// <summary>
		/// Until this is called, High and Low are 0 and every generated value is 0.
		/// </summary>
		void IGalleryDesign.SetRange(double min, double max)
		{
			High=max;
			Low=min;
		}

		int IGalleryDesign.DesiredSeries 
		{
			get { return -1;}
		}

		int IGalleryDesign.DesiredPoints 
		{
			get { return -1;}
		}

		string IGalleryDesign.GetLabel(int point)
		{
			return null;
		}
	}
}
