namespace DravoTec.WinForms {
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;
	using Internal;
	using Highlight = Internal.Highlight;
	
	/// <summary>
	/// Paints the marks of all visible series and data points.
	/// </summary>
	internal sealed partial class SeriesMarkPainter : PaintMarkBase {
		/// <summary>
		/// Closes an iteration and advances to the next series and data point.
		///<param name='seriesStep'>
		///Nonzero when the loop must move on to the next series.</param>
		///<param name='pointStep'>Nonzero when the loop must move on to the next data point.</param>
		/// </summary>
		public override void EndLoop(int seriesStep, int pointStep) {
			m_previousSeries=m_currentSeries;
			m_previousPoint=m_currentPoint;
			if(seriesStep!=0) {
				bool wrapped=false;
				int cluster=m_nCluster;
				bool found;
				do {
					int prevSeries=m_currentSeries;
					bool advanced=false;
					// Series advance in m_seriesSign direction; past the last series the loop
					// wraps to the first and moves on one data point, resetting the cluster and
					// side counters to their starting ends.
					if(m_currentSeries!=m_lastSeries) {
						advanced=true;
						m_currentSeries+=m_seriesSign;
					} else {
						m_currentSeries=m_firstSeries;
						if(m_currentPoint!=m_lastPoint) {
							wrapped=true;
							ComputeClusterLayout(prevSeries);
							m_nCluster=m_seriesSign>0?0:m_nDepth-1;
							m_nSide=m_seriesSign>0?0:m_nSideBySide-1;
							m_currentPoint+=m_pointSign;
							m_nThisCluster=GetReqSeries(m_currentSeries);
						}
					}
					SeriesAttributes atts=m_chart.GetSeriesAttributes(m_currentSeries);
					// Hidden series are skipped only when visibility varies among series or the chart has
					// panes; otherwise every series is taken as shown.
					if(!atts.Visible && (IsMulti(MultiFlag.Visible) || m_panes!=null)) {
						found=false;
						continue;
					}
					if(advanced) {
						ComputeClusterLayout(prevSeries);
					}
					if(!IsMulti(MultiFlag.Gallery)) {
						found=true;
					} else if(m_attributesThis.gallery!=atts.Gallery) {
						found=false;
					} else {
						// With mixed galleries, a series is accepted only when it has the same
						// gallery and falls in the cluster where the search began.
						found=cluster==m_nCluster;
					}
					// If no matching series remains on the last point, the loop restarts at the
					// first point and stops searching.
					if(!found && !wrapped && m_currentPoint==m_lastPoint) {
						m_currentPoint=m_firstPoint;
						break;
					}
				} while(!found);
			}
			if(pointStep!=0) {
				if(m_currentPoint!=m_lastPoint) {
					m_currentPoint+=m_pointSign;
				} else if(m_currentSeries!=m_lastSeries) {
					m_currentPoint=m_firstPoint;
					int prevSeries=m_currentSeries;
					bool visible;
					do {
						m_currentSeries+=m_seriesSign;
						visible=m_chartHost.IsSeriesVisible(m_currentSeries);
					} while(m_currentSeries!=m_lastSeries && (IsMulti(MultiFlag.Visible) || m_panes!=null) && !visible);
					ComputeClusterLayout(prevSeries);
				}
			}
			// One iteration is used up; PaintSeries stops when m_nValues reaches zero.
			m_nValues--;
			m_attributesThis.markerShape=m_nOriginalMarkerShape;
			m_gx.CurrentObject=null;
		}

		/// <summary>
		/// Counts down the series that share a cluster; only when the count reaches zero does the
		/// layout move to the next cluster or side-by-side slot.
		/// </summary>
		private void ComputeClusterLayout(int prevSeries) {
			m_nThisCluster--;
			if(m_nThisCluster!=0) {
				return;
			}
			SeriesAttributes prevAtts=m_chart.GetSeriesAttributes(prevSeries);
			Gallery prevGallery=prevAtts.Gallery;
			GalleryProp prevProp=prevAtts.TypeProp;
			SeriesAttributes atts=m_chart.GetSeriesAttributes(m_currentSeries);
			Gallery gallery=atts.Gallery;
			GalleryProp prop=atts.TypeProp;
			bool newGroup;
			// A new group begins when stacking breaks between the two series; the check reads
			// whichever series comes first in the current direction of travel.
			if(!m_scaleInfo.m_multiStacked) {
				newGroup=m_attributesThis.stacked==Stacked.No;
			} else if(m_seriesSign>=0) {
				bool stacked=atts.Stacked && (prop & GalleryProp.Stacked)!=0;
				newGroup=!stacked
					|| (prevProp & GalleryProp.Stacked)==0
					|| prevGallery!=gallery;
			} else {
				bool prevStacked=prevAtts.Stacked && (prevProp & GalleryProp.Stacked)!=0;
				newGroup=!prevStacked
					|| (prop & GalleryProp.Stacked)==0
					|| prevGallery!=gallery;
			}
			if(newGroup) {
				// The stacking accumulators start again from zero for each new group.
				m_dAcumMax=m_dAcumMin=0.0;
			}
			m_nThisCluster=atts.RequiredSeries;
			if(!newGroup) {
				return;
			}
			if(IsFlag(AttributesFlags.Cluster)) {
				m_nCluster+=m_seriesSign;
				// Cluster and side indexes wrap around inside 0..m_nDepth-1 and
				// 0..m_nSideBySide-1.
				if((m_seriesSign>0 && m_nCluster>=m_nDepth) || (m_seriesSign<0 && m_nCluster<0)) {
					m_nCluster=m_seriesSign>0?0:m_nDepth-1;
				}
				return;
			}
			if(IsMulti(MultiFlag.Gallery) && ((prevProp & GalleryProp.SideBySide)==0)) {
				return;
			}
			m_nSide+=m_seriesSign;
			if((m_seriesSign>0 && m_nSide>=m_nSideBySide) || (m_seriesSign<0 && m_nSide<0)) {
				m_nSide=m_seriesSign>0?0:m_nSideBySide-1;
			}
		}

		private void SetClipRegion(Rectangle rect) {
			// The region is grown by the 3D depth offset up and to the right, so marks drawn with
			// depth are not cut off.
			rect.Width+=m_scaleInfo.m_zDesp;
			rect.Height+=m_scaleInfo.m_zDesp;
			rect.Y-=m_scaleInfo.m_zDesp;

			if(m_regionClip!=null) {
				m_regionClip.Dispose();
			}

			m_regionClip=new Region(rect);
		}

		/// <summary>
		/// Runs the loop over series and data points.
		/// </summary>
		public void PaintSeries() {
			int seriesStep=0;
			int pointStep=1;

			m_bDetecting=false;
			m_regionFull=m_gx.Clip;
			this.SetClipRegion(new Rectangle(m_rcChart.X,m_rcChart.Y,m_rcChart.Width,m_rcChart.Height));
			bool noHighlight=(m_modeHighlight==Highlight.HighlightModes.None);
			while(m_nValues!=0) {
				BeginLoop();
				CreateGDIObjects(noHighlight);
				PaintPoints(out seriesStep,out pointStep);
				EndLoop(seriesStep,pointStep);
			}

			if(m_labelOrganizer!=null) {
				m_labelOrganizer.Draw(m_gx,m_bConnected);
			}
			// The graphics clip saved at the start is put back before that region is disposed.
			m_gx.Clip=m_regionFull;
			if(m_regionFull!=null) {
				m_regionFull.Dispose();
			}
			m_regionClip.Dispose();
			m_regionClip=null;
			m_regionFull=null;
			m_gx.CurrentObject=null;
		}

		/// <summary>
		/// Paints the current data point, including the points added where its segment leaves the plot area.
		/// </summary>
		/// <param name='seriesStep'>out parameter. Nonzero when the loop must move on to the next series.</param>
		/// <param name='pointStep'>out parameter. Nonzero when the loop must move on to the next data point.</param>
		public void PaintPoints(out int seriesStep,out int pointStep) {
			Outside clippedFlags=Outside.None;
			Point[] arPoints=new Point[3];
			int nPoints=0;

			SelectSeriesPointUIObject(m_currentSeries,m_currentPoint);

			if(!m_hidden) {
				// check if current point on clipping area
				double tolerance=(m_nAccumulate & ACCUMFLAG.ReplacePercentage)!=0?0.0001:0.0;
				if(m_dValue+tolerance<m_minY) {
					// A negative PixelsPerUnit means the axis is inverted, so "below minimum"
					// appears on the opposite side of the plot.
					clippedFlags|=m_axisY.PixelsPerUnit<0.0?Outside.Up:Outside.Down;
				}
				if(m_dValue>m_maxY+tolerance) {
					clippedFlags|=m_axisY.PixelsPerUnit<0.0?Outside.Down:Outside.Up;
				}
				if(m_scaleInfo.m_bUseXData) {
					double xValue=m_scaleInfo.m_data.X[m_currentSeries,m_currentPoint];
					if(xValue<m_minX) {
						clippedFlags|=m_axisX.PixelsPerUnit<0.0?Outside.Right:Outside.Left;
					}
					if(xValue>m_maxX) {
						clippedFlags|=m_axisX.PixelsPerUnit<0.0?Outside.Left:Outside.Right;
					}
				}
				if((m_dwTypeProp & GalleryProp.NoClip)==0) {
					DravoTec.WinForms.Internal.RECT rcPixels=new DravoTec.WinForms.Internal.RECT(m_minXPix,m_minYPix,m_maxXPix,m_maxYPix);
					DravoTec.WinForms.Internal.RECT rcValues=new DravoTec.WinForms.Internal.RECT(m_xyLastIndex,m_xyLastValue,m_xyIndex,m_xyValue);

					// prepare lines between data points for clipping
					this.ClipSegmentOutside(ref rcPixels,ref rcValues,(int)m_scaleInfo.m_xSign,(int)m_scaleInfo.m_ySign,(m_bConnected
						&& (m_currentPoint!=m_firstPoint)
						&& (m_attributesThis.stacked==DravoTec.WinForms.Stacked.No)
						&& !m_scaleInfo.m_multiStacked
						&& ((m_dwTypeProp & GalleryProp.ClipStraight)==0)
						&& !m_hiddenLast),m_scaleInfo.m_bUseXData,clippedFlags,m_clippedFlags,ref arPoints,ref nPoints);
				}
			}
			// remember current indexes
			m_xyLastValue=m_xyValue;
			m_xyLastIndex=m_xyIndex;
			m_clippedFlagsLast=m_clippedFlags;

			// The caller's first point is saved here and restored after painting, because the
			// clipped-segment pass below temporarily moves m_firstPoint.
			int idxLast=m_firstPoint;
			if(nPoints>1) {
				double dValueLast=m_dValue;

				// A value of double.MaxValue makes the gallery extend the previous segment up to
				// the clip point instead of treating this as a real data value; the real value is
				// put back before the point itself is painted.
				m_dValue=double.MaxValue;			// extend last segment
			
				int idxSave=m_lastPoint;	// save index to remember if it is last or not
				// Widening the range by one point in the direction of travel keeps the gallery
				// from treating the current point as the last one while the extra clip points are
				// painted.
				m_lastPoint+=m_lastPoint>m_firstPoint?1:-1;

				// compute floating position for first point
				bool bSavePaint=m_bPaint;
				// The first clip point is painted only when the previous point was not outside
				// horizontally; otherwise its segment would start outside the plot area.
				m_bPaint=m_bPaint && (m_clippedFlags & Outside.Horizontal)==0;
				m_xyIndex=arPoints[0].X;
				m_xyValue=arPoints[0].Y;
				GetPointPos();
				int xIni,yIni;
				PaintGallery(out xIni,out yIni);
				// Shrinks the range by one point, in the opposite direction to the widening of
				// m_lastPoint.
				m_firstPoint+=m_lastPoint>m_firstPoint?-1:1;
				m_bPaint=bSavePaint;

				// Up marks the previous point as clipped, so the gallery starts a new segment at
				// the second clip point instead of joining it to the first.
				m_clippedFlagsLast=Outside.Up;
				m_hiddenLast=m_hidden;

				if(nPoints>2) {
					m_clippedFlags=Outside.None;
					m_xyIndex=arPoints[1].X;
					m_xyValue=arPoints[1].Y;
					GetPointPos();
					PaintGallery(out xIni,out yIni);
				}

				// restore
				m_dValue=dValueLast;							// restore last value
				m_lastPoint=idxSave;
			}
			// The last clip point becomes the stored position, so the next point's segment starts
			// from where this one entered the visible area.
			if(nPoints!=0) {
				m_xyIndex=arPoints[nPoints-1].X;
				m_xyValue=arPoints[nPoints-1].Y;
			}
			else if(clippedFlags!=Outside.None) {
				if((m_dwTypeProp & GalleryProp.NoClip)==0) {
					// A point outside the plot area with no clip points to stand for it is not
					// painted, unless its gallery type opts out of clipping.
					m_bPaint=false;
				}
			}
			m_clippedFlags=clippedFlags;			// set clipping used in area, pipe, wall and others galleries

			// draw markers at series data point only
			bool bMarker=this.IsStyle(ChartStyles.PaintMarker) && !m_bDetecting && !m_hidden;
			GetPointPos();
			if(bMarker) {
				// compute point position in 3D
				Point markerPos=m_engine3D.Project(ref m_p3DMarker);
				PaintMarkerEventArgs e=new PaintMarkerEventArgs(m_gx.Graphics, m_currentSeries, m_currentPoint, markerPos);
				m_chart.OnPrePaintMarker(e);
				// a handled event replaces the default marker
				if (e.Handled) {
					m_bPaint=false;
				}
			}

			this.PaintGallery(out seriesStep,out pointStep);

			m_firstPoint=idxLast;
			m_hiddenLast=m_hidden;
			// The unclipped indexes are restored so the next call clips its segment from this
			// point's real position.
			m_xyIndex=m_xyLastIndex;
			m_xyValue=m_xyLastValue;
			// compute point position in 3D
			Point clPos=m_engine3D.Project(ref m_p3DMarker);
			if(!m_bConnected && !m_hidden && m_bPaint) {
				PaintCurrentPointLabel(clPos,false);
			}
			if(bMarker) {
				m_chart.OnPaintMarker(new PaintMarkerEventArgs(m_gx.Graphics, m_currentSeries, m_currentPoint, clPos));
			}
		}

		/// <summary>
		/// Lets the gallery type of the current series paint the current point.
		/// </summary>
		/// <param name='seriesStep'>out parameter. Nonzero when the loop must move on to the next series.</param>
		/// <param name='pointStep'>out parameter. Nonzero when the loop must move on to the next data point.</param>
		private void PaintGallery(out int seriesStep,out int pointStep) {
			m_attributesThis.galleryType.Paint(m_attributesThis.galleryIndex,this,out seriesStep,out pointStep);

			m_bFirst=false;
		}

		private StringAlignment FlipAlignment(StringAlignment alignment) {
			// get reversed alignment
			if(alignment==StringAlignment.Near) {
				return StringAlignment.Far;
			}
			if(alignment==StringAlignment.Far) {
				return StringAlignment.Near;
			}
			return alignment;
		}
	}
}
