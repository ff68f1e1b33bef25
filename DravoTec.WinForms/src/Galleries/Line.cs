/*
 * Two gallery types paint a series one point at a time from the state in PaintMarkBase. Line joins
 * each point to the one before it with a straight or stepped segment. Pareto draws a bar for each
 * point and a line that follows the running total. Each instance keeps the previous point's
 * position in fields between Paint calls and resets it at the first point, so points must be
 * painted in order from first to last. PaintFace draws one segment as a 2D line or a 3D plane, and
 * PaintPointMarker draws markers and labels.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Galleries
{
	/// <summary>
	/// A gallery type representing variations of Line.
	/// Used by created Chart objects.
	/// </summary>
	public sealed class Line : DravoTec.WinForms.Internal.IGalleryType
	
	{
		#region IGalleryType

		void DravoTec.WinForms.Internal.IGalleryType.Reset()
		{
		}

		int DravoTec.WinForms.Internal.IGalleryType.GetNumSeries(int attr)
		{
			return 1;
		}

		DravoTec.WinForms.Internal.GalleryProp DravoTec.WinForms.Internal.IGalleryType.GetProperties(int galleryIndex)
		{
			// Step differs from Lines and the default case only by ClipStraight.
			switch (galleryIndex)
			{
				case (int)Gallery.Step:
					return GalleryProp.NeedPen | GalleryProp.Connected | GalleryProp.Horz | GalleryProp.Marker | GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis | GalleryProp.ClipStraight;

				case (int)Gallery.Lines:
					return GalleryProp.NeedPen | GalleryProp.Connected | GalleryProp.Horz | GalleryProp.Marker | GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis;

				default:
					return GalleryProp.NeedPen | GalleryProp.Connected | GalleryProp.Horz | GalleryProp.Marker | GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis;
			}
		}

		object DravoTec.WinForms.Internal.IGalleryType.GetAttr(int attr, GalleryAttribute what, object arg, PaintMarkBase pmb)
		{
		    switch (what) {
		        case GalleryAttribute.Highlight: return Chart.ResolvePointAttributes (Gallery.Lines, arg);
		        case GalleryAttribute.NumSeriesPaint: break;
		        // A non-string arg sets _Type to null, so ToString falls back to "Line".
		        case GalleryAttribute.DesignString: _Type = arg as string; return null;
		    }
		    return null;
		}

		void DravoTec.WinForms.Internal.IGalleryType.Paint(int attr,PaintMarkBase pmb, out int dAdvanceX,out int dAdvanceZ)
		{
			int xRight;
			int yRight;

			// Clearing _Prev at the first point stops DrawLast from joining this series to the
			// last point of a series painted earlier.
			if (pmb.m_currentPoint == pmb.m_firstPoint)
				_Prev = false;

			xRight = pmb.m_p3DMarker.x;
			yRight = pmb.m_p3DMarker.y;
			// A clipped point skips its segment only for Lines, while other galleries still paint
			// and DrawLast checks clipping for each step piece.
			if (pmb.m_bPaint && (pmb.m_clippedFlags == Outside.None || pmb.m_attributesThis.gallery != Gallery.Lines))
			{
				DrawLast(pmb,xRight,yRight,_XLeft,_YLeft);
			}
			// origPoint is false in 3D, so markers are left out there and only labels are painted.
			Line.PaintPointMarker(pmb,_XLeft,_YLeft,xRight,yRight,!pmb.IsFlag(AttributesFlags.Show3D));

			// A hidden point leaves the stored position unchanged, so the next visible point joins
			// back to the last visible one.
			if (!pmb.m_hidden)
			{
				_XLeft = xRight;
				_YLeft = yRight;
				_TotalLeft = pmb.m_dValue;
				_Prev = true;
			}
			dAdvanceX = 0;
			dAdvanceZ = 1;
		}

		private void DrawLast(PaintMarkBase pmb,int xRight,int yRight, int xLeft,int yLeft)
		{
			if (!_Prev)
				return;

			// Any gallery other than Step gets a single straight segment, tied to the current
			// point.
			if (pmb.m_attributesThis.gallery != Gallery.Step)
			{
				Line.PaintFace(pmb,xRight,yRight,xLeft,yLeft,pmb.m_currentPoint);
				return;
			}

			// Step draws one horizontal and one vertical piece. For left (10,50) and right (30,20)
			// it draws (10,50)-(30,50) for the previous point, then (30,50)-(30,20) for the
			// current one. A zero-height vertical is skipped, and so is the horizontal when the
			// previous point was clipped.
			if (xRight < xLeft)
			{
				if (yLeft != yRight)
					Line.PaintFace(pmb,xLeft,yRight,xLeft,yLeft,pmb.m_currentPoint);
				if (pmb.m_clippedFlagsLast == Outside.None)
					Line.PaintFace(pmb,xRight,yRight,xLeft,yRight,pmb.m_previousPoint);
			}
			else
			{
				if (pmb.m_clippedFlagsLast == Outside.None)
					Line.PaintFace(pmb,xRight,yLeft,xLeft,yLeft,pmb.m_previousPoint);
				if (yLeft != yRight)
					Line.PaintFace(pmb,xRight,yRight,xRight,yLeft,pmb.m_currentPoint);
			}
		}


		/// <summary>
		/// xValue picks the point whose UI object the face is painted under. In 2D a zero-length
		/// line is not drawn.
		/// </summary>
		internal static void PaintFace(PaintMarkBase pmb,int xLeft,int yLeft, int xRight,int yRight, int xValue)
		{
			pmb.SelectSeriesPointUIObject(pmb.m_currentSeries,xValue);

			if(!pmb.IsFlag(AttributesFlags.Show3D))
			{
				if (xLeft != xRight || yLeft != yRight)
					pmb.m_gx.DrawLine(pmb.m_penBorder,xRight,yRight,xLeft,yLeft);
				return;
			}

			// After the swap xRight is never greater than xLeft. Points 0 and 1 sit at xRight, 2
			// and 3 at xLeft, 0 and 3 at the marker's z and 1 and 2 at z plus m_zWidth.
			if (xRight > xLeft)
			{
				PaintUtils.SwapInts(ref xRight,ref xLeft);
				PaintUtils.SwapInts(ref yRight,ref yLeft);
			}

			IEngine3D engine3D = pmb.m_engine3D;
			IGraphicsEx gx = pmb.m_gx;

			Point3D[] points = new Point3D[4];
			points[0].z = points[3].z = pmb.m_p3DMarker.z;
			points[1].z = points[2].z = pmb.m_p3DMarker.z + pmb.m_zWidth;
			points[2].x = points[3].x = xLeft;
			points[2].y = points[3].y = yLeft;
			points[0].x = points[1].x = xRight;
			points[0].y = points[1].y = yRight;
			// Without borders the plane is drawn with a null pen.
			Pen  penMarker = pmb.m_bBorders ? pmb.m_penMarker : null;
			engine3D.Plane(gx, points,4,pmb.m_brushFill,penMarker);
		}

		internal static void PaintPointMarker(PaintMarkBase pmb,int xLeft,int yLeft, int xRight,int yRight, bool origPoint)
		{
			Point3D point3D = new Point3D();
			Point point;

			// No markers or labels are painted during detection.
			if (pmb.m_bDetecting)
				return;

			// A point's marker is drawn on the call for the next point, after the segment leaving
			// it, so it lies over both of its segments.
			if (pmb.m_currentPoint != pmb.m_firstPoint)
			{
				if ((pmb.m_flags & (PaintMarkFlags.HighlightPoint | PaintMarkFlags.HighlightMarker)) != 0 && pmb.SelectPoint(pmb.m_currentSeries,pmb.m_previousPoint,false))
					pmb.CreateGDIObjects(false);

				if (!pmb.m_hiddenLast && pmb.m_clippedFlagsLast == Outside.None)
				{
					if (origPoint && pmb.m_nOriginalMarkerShape != MarkerShape.None)
					{
						pmb.SelectSeriesPointUIObject(pmb.m_currentSeries,pmb.m_previousPoint);
						pmb.DrawMarker(xLeft,yLeft,pmb.m_p3DMarker.z);
					}
					point3D.x = xLeft;
					point3D.y = yLeft;
					point3D.z = pmb.m_p3DMarker.z;
					point = pmb.m_engine3D.Project(ref point3D);
					pmb.PaintCurrentPointLabel(point,true);
				}
			}

			// The last point has no later call, so its own marker and label are drawn here.
			if (pmb.m_currentPoint != pmb.m_lastPoint)
				return;

			// The marker shape is restored before SelectPoint, then the current point's GDI
			// objects are recreated.
			pmb.m_attributesThis.markerShape = pmb.m_nOriginalMarkerShape;
			if (pmb.SelectPoint(pmb.m_currentSeries,pmb.m_currentPoint,false))
				pmb.CreateGDIObjects(true);

			if (pmb.m_hidden || pmb.m_clippedFlags != Outside.None)
				return;

			if (origPoint && pmb.m_attributesThis.markerShape != MarkerShape.None)
			{
				pmb.SelectSeriesPointUIObject(pmb.m_currentSeries,pmb.m_lastPoint);
				pmb.DrawMarker(xRight,yRight,pmb.m_p3DMarker.z);
			}
			point = pmb.m_engine3D.Project(ref pmb.m_p3DMarker);
			pmb.PaintCurrentPointLabel(point,false);
		}

		public override string ToString()
		{
			if (_Type != null)
				return _Type;
            return "Line";
		}

        private string _Type;

		int	_XLeft;
		int _YLeft;
		double _TotalLeft;
		bool _Prev = false;
		#endregion
	}

    /// <summary>
    /// A gallery type representing variations of Pareto.
    /// Used by created Chart objects.
    /// </summary>
    public sealed class Pareto : DravoTec.WinForms.Internal.IGalleryType
    {
        #region IGalleryType

        void DravoTec.WinForms.Internal.IGalleryType.Reset()
        {
        }

        int DravoTec.WinForms.Internal.IGalleryType.GetNumSeries(int attr)
        {
            return 1;
        }

        DravoTec.WinForms.Internal.GalleryProp DravoTec.WinForms.Internal.IGalleryType.GetProperties(int attr)
        {
                    // The same properties are returned for every attr.
                    return GalleryProp.NeedPen | GalleryProp.MustCluster | GalleryProp.Marker | GalleryProp.Axis | GalleryProp.No3DView |
                        GalleryProp.Percentage | GalleryProp.AcumScale | GalleryProp.AcumSeries | GalleryProp.NoCrossTab;

        }

        object DravoTec.WinForms.Internal.IGalleryType.GetAttr(int attr, GalleryAttribute what, object arg, PaintMarkBase pmb)
        {
            return null;
		}


		void DravoTec.WinForms.Internal.IGalleryType.Paint(int attr,PaintMarkBase pmb, out int dAdvanceX,out int dAdvanceZ)
        {
            int yLeft, xLeft;

            xLeft = pmb.m_xyValue;
           if (pmb.m_currentPoint == pmb.m_firstPoint)
                _TotalLeft = 0.0;

            // The bar is centred in its slot: m_xyIndex 100, m_xyDist 40 and m_xyWidth 20 give
            // 110.
            yLeft = pmb.m_xyIndex + (pmb.m_xyDist - pmb.m_xyWidth)/2;

            if (pmb.m_bPaint)
            {
                // First we paint the Bar
				Bar.DrawBar(pmb,yLeft,xLeft,pmb.m_xyWidth, pmb.m_minYPix,pmb.m_p3DMarker.z,pmb.m_zWidth, Face.All,pmb.m_dMarkerValue);
                // In 2D the line starts from the bar's far edge, here 130.
                if(pmb.IsFlag(AttributesFlags.Show3D) == false)
                   yLeft += pmb.m_xyWidth;

                // The cumulative segment starts at the second point and needs a positive series
                // total.
                if (!pmb.m_bDetecting && pmb.m_currentPoint != pmb.m_firstPoint && pmb.m_dTotalSeries >0.0)
                {
                    // Running totals map onto m_minYPix..m_maxYPix. With 400..100, total 50,
                    // running 20 and value 10, yTop is 280 and yBottom 220.
                    int yTop = pmb.m_minYPix - (int)(_TotalLeft *(pmb.m_minYPix-pmb.m_maxYPix)/(pmb.m_dTotalSeries));
                    int yBottom = pmb.m_minYPix - (int)((_TotalLeft+pmb.m_dMarkerValue) *(pmb.m_minYPix-pmb.m_maxYPix)/(pmb.m_dTotalSeries)) ;
                    Line.PaintFace(pmb,yLeft,yBottom,_xPrev,yTop,pmb.m_currentPoint);
				    Line.PaintPointMarker(pmb,_xPrev,yTop,yLeft,yBottom,!pmb.IsFlag(AttributesFlags.Show3D));
                }
            }

		   // The total grows even when not painting, so later points keep the correct cumulative
		   // height.
		   _TotalLeft += pmb.m_dMarkerValue;
		   _xPrev = yLeft;
		   _PrevPoint = pmb.m_currentPoint;
		   // m_xyIndex moves half a slot in the axis direction given by m_xSign before GetPointPos
		   // is called.
		   pmb.m_xyIndex = pmb.m_xyIndex + pmb.m_scaleInfo.m_xSign*pmb.m_xyDist/2;
		   pmb.GetPointPos();
           dAdvanceX = 0;
           dAdvanceZ = 1;
       }
        #endregion

        public override string ToString()
        {
            return "Pareto";
        }

        /// <summary>
        /// _xPrev is the bar-edge position where the next cumulative segment starts.
        /// </summary>
        int	    _xPrev;
        int     _PrevPoint;
        double	_TotalLeft;
	}

}
