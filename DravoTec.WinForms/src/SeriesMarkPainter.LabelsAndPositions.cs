/*
 * Paints the value label of each chart point, maps points to marker positions, and clips line
 * segments against a rectangle. PaintCurrentPointLabel builds the label text from a format string
 * or the Y axis number format, then passes it through the point-label event. It picks a cached
 * normal or inverted DrawText, shifts the offset for marker size and centred placement, and hands
 * off to PaintPointLabel. PaintPointLabel either queues the label with the label organizer or
 * draws its background, border and text at once. ClipSegmentOutside uses the two edge helpers to
 * collect up to two crossing points plus the segment end.
 */
namespace DravoTec.WinForms
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Drawing.Printing;

	using DravoTec.WinForms.Internal;
	

	internal sealed partial class SeriesMarkPainter : PaintMarkBase
	{
		#region Methods
		/// <summary>
		/// When bBelow is set, the label belongs to the previous point, m_currentPoint -
		/// m_pointSign, and its clip state is m_clippedFlagsLast. For example, point 5 with sign 1
		/// labels point 4. m_currentPoint is then put back from iDet before every later return.
		/// </summary>
		public override void PaintCurrentPointLabel(Point pt,bool bBelow)
		{
			if (!m_attributesThis.pointLabels.visible)
				return;

			if (bBelow)
			{
				if (m_clippedFlagsLast!=0)
					return;
			}
			else if (m_clippedFlags!=0)
				return;

			if (m_bDetecting)
				return;

			int iDet=m_currentPoint;
			if (bBelow)
				m_currentPoint=m_currentPoint-m_pointSign;

			double yval=m_scaleInfo.m_data.Y[m_currentSeries,m_currentPoint];
			if (DataValues.IsHiddenValue(yval))
			{
				m_currentPoint=iDet;
				return;
			}

			// Create text
			DrawText udt;
			Point ptlOff = m_labelOffset;
			// Point-label angles are kept in tenths of a degree here, which is why the code below
			// divides by 10 before calling ToRadians.
			int angle=m_attributesThis.pointLabels.angle*10;
			DrawTextStyles ds=DrawTextStyles.NoClipping;
			if (m_attributesThis.pointLabels.richText)
				ds|=DrawTextStyles.RichText;
			// Negative values get a separately cached DrawText whose alignment is mirrored.
			// Whether the alignment or the line alignment is flipped depends on whether the chart
			// orientation matches a zero angle. The X offset is mirrored too.
			if	((yval<0) && (m_fZero==0))
			{	// This means that labels must be inverted
				if	(m_udtLabelsInvert==null)
				{
					StringAlignment alignment,lineAlignment;
					alignment=m_labelsAlignment;
					lineAlignment=m_labelsLineAlignment;

					if (m_scaleInfo.m_bHorizontal==(angle==0))
					{
						alignment=this.FlipAlignment(alignment);
					}
					else
					{
						lineAlignment=this.FlipAlignment(lineAlignment);
					}

					m_udtLabelsInvert=new DrawText(m_attributesThis.pointLabels.textColor,alignment,lineAlignment,ds,angle,angle);
				}
				udt=m_udtLabelsInvert;
				ptlOff.X=-ptlOff.X;
			}
			else
			{
				if	(m_udtLabels!=null)
					udt=m_udtLabels;
				else
					udt=m_udtLabels=new DrawText(m_attributesThis.pointLabels.textColor,m_labelsAlignment,m_labelsLineAlignment,ds,angle,angle);
			}

			// Moves the label clear of the marker by markerSize+1 along the text angle, away from
			// the point on the side set by the line alignment. For example, angle 0, size 4 and
			// Near alignment give iadd -5, so Y grows by 5. With an organizer this is skipped,
			// since PaintPointLabel passes the marker size to it instead.
			if	((m_labelOrganizer==null) && ((m_dwTypeProp&GalleryProp.Marker)!=0) && (m_attributesThis.markerShape!=MarkerShape.None))
			{	// This is required ONLY when the mark has a shape
				int iref,iadd;
				if (angle==0)
				{
					iref=0;
					iadd=-(m_attributesThis.markerSize+1);
				}
				else
				{
					double da=GeometryUtils.ToRadians(angle/10d);
					iadd=(int)(-Math.Cos(da)*(m_attributesThis.markerSize+1));
					iref=(int)(-Math.Sin(da)*(m_attributesThis.markerSize+1));
				}

				if	(m_labelsLineAlignment==StringAlignment.Near)
				{
					ptlOff.Y-=iadd;
					ptlOff.X-=iref;
				}
				else if	(m_labelsLineAlignment==StringAlignment.Far)
				{
					ptlOff.Y+=iadd;
					ptlOff.X+=iref;
				}
			}

			string s=null;

			if (m_attributesThis.pointLabels.format!=null)
				s=m_chart.GetInfoString(m_attributesThis.pointLabels.format,HitType.PointLabel,m_currentSeries,m_currentPoint,GetInfoStringFlag.None);
			else
				s=m_axisY.GetActiveFormat().FormatNumber(yval/m_axisY.ScaleUnit);
			// The event may return null to suppress the label, and the null check before painting
			// honours that. The user offset is added after the automatic one.
			s=GetPointLabelFromEvent(m_axisY,s,m_currentSeries,m_currentPoint);
			ptlOff.Offset (m_labelOffsetUser.X,m_labelOffsetUser.Y);

			// Centred labels on unconnected galleries go halfway between the point and the
			// projected zero line. For example, pt.Y 100 with zero at 200 gives 150, before the
			// offsets are added.
			if	(!m_bConnected
				&& ((m_dwTypeProp&GalleryProp.UseIniValues)!=0)
				&& (m_attributesThis.pointLabels.alignment==StringAlignment.Center)
				&& (m_attributesThis.pointLabels.lineAlignment==StringAlignment.Center))
			{	// Centered labels are placed halfway to the zero line
				Point3D p3dTmp = new Point3D();
				p3dTmp.z=m_p3DMarker.z;

				if	(!m_scaleInfo.m_bHorizontal)
				{
					p3dTmp.x=m_p3DMarker.x;
					p3dTmp.y=m_xyZero;
					Point p=m_engine3D.Project(ref p3dTmp);
					p.Y=(pt.Y+p.Y)/2;
					pt=p;
				}
				else
				{
					p3dTmp.y=m_p3DMarker.y;
					p3dTmp.x=m_xyZero;
					Point p=m_engine3D.Project(ref p3dTmp);
					p.X=(pt.X+p.X)/2;
					pt=p;
				}
			}

			pt.Y+=ptlOff.Y;
			pt.X+=ptlOff.X;
			if (s!=null)
				PaintPointLabel(udt,s,pt);

			m_currentPoint=iDet;
		}

		/// <summary>
		/// With a label organizer, the label is only queued along with the marker size, font, brush
		/// and pen, and nothing is drawn here.
		/// </summary>
		public override void PaintPointLabel (DrawText udt,string sLabel,Point pt)
		{
			if  (m_labelOrganizer!=null)
			{
				int markerOffset;
				if (((m_dwTypeProp&GalleryProp.Marker)!=0) && (m_attributesThis.markerShape!=MarkerShape.None))
					markerOffset=m_attributesThis.markerSize+1;
				else
					markerOffset=0;
				m_labelOrganizer.AddLabel(udt,sLabel,pt,markerOffset,m_labelFont,m_labelBackBrush,m_labelBorderPen);
				return;
			}

			// set the current object to allways paint onto SwopBuffer
			object o=m_gx.CurrentObject;
			m_gx.CurrentObject=null;

			if ((m_labelBackBrush!=null) || (m_labelBorderPen!=null))
			{
				Rectangle rcText;
				// GetTextBounds may return an outline polygon; when it returns null, the rectangle
				// in rcText is filled and framed instead.
				Point[] aPoly=udt.GetTextBounds(m_gx,m_labelFont,sLabel,pt,out rcText);
				if (aPoly!=null)
				{
					if (m_labelBackBrush!=null)
						m_gx.FillPolygon(m_labelBackBrush,aPoly);
					if (m_labelBorderPen!=null)
						m_gx.DrawPolygon(m_labelBorderPen,aPoly);
				}
				else
				{
					if (m_labelBackBrush!=null)
						m_gx.FillRectangle(m_labelBackBrush,rcText);
					if (m_labelBorderPen!=null)
						m_gx.DrawRectangle(m_labelBorderPen,rcText);
				}
			}

			// Draw the text
			udt.DrawString(m_gx, m_labelFont, sLabel, pt);
		
			m_gx.CurrentObject=o;
		}

		/// <summary>
		/// The event fires only for axes with the Notify style. A handled event yields null, which
		/// callers treat as no label.
		/// </summary>
		public override string GetPointLabelFromEvent(Axis axis, string label, int series, int point)
		{
			if ((axis.Style&(AxisStyles.Notify))!=0) 
			{
				PointLabelEventArgs e = new PointLabelEventArgs(label, series, point, axis);
				m_chart.OnGetPointLabel(e);
				if (e.TextChanged)
					label = e.Text;
				if (e.Handled)
					return null;
				return label;
				
			} 
			else 
				return label;
		}

		/// <summary>
		/// Unlike the point-label version, Handled is ignored here, so an axis label is never
		/// suppressed.
		/// </summary>
		public override string GetAxisLabelFromEvent(Axis axis, string label)
		{
			if ((axis.Style&(AxisStyles.Notify))!=0) 
			{
				AxisLabelEventArgs e = new AxisLabelEventArgs(axis, label);
				m_chart.OnGetAxisLabel(e);
				if (e.TextChanged)
					return e.Text;
				return label;
				
			} 
			else
				return label;
		}

		/// <summary>
		/// Without X data, the position comes from the point index. For example, ValidatedMin 0,
		/// point 2 and a centred gallery give 2.5. An inverted axis with ValidatedMax 10 gives 13,
		/// or 12.5 when centred. The value is returned through fPosArgument and also converted to
		/// pixels.
		/// </summary>
		public override int GetMarkerPos (int nSeries, int nPoint, out double fPosArgument)
		{
			Axis	 ax = m_axisX;
			
			if (0 == (m_flags & PaintMarkFlags.UseXData))
			{
				// Calculation with no X data
				if (0 != ((ax.Style & AxisStyles.Inverted))) 
				{
					fPosArgument = ax.ValidatedMax + nPoint + 1;
					if (0!=(m_dwTypeProp&GalleryProp.Centered))
						fPosArgument-=0.5;
				}
				else
				{
					fPosArgument = nPoint + ax.ValidatedMin;
					if (0!=(m_dwTypeProp&GalleryProp.Centered))
						fPosArgument+=0.5;
				}
			}
			else
				fPosArgument = m_scaleInfo.m_data.X[nSeries,nPoint];

			return ax.ValueToPixel(fPosArgument);
		}

		private void AddVerticalEdgePoint (ref RECT rect,
								  ref RECT udtCont, 
								  ref Point[] a_pt, 
								  ref int position, 
								  int xEdge)
		{
			// At most two crossings are stored, so a_pt needs a third slot for the end point that
			// ClipSegmentOutside appends.
			if (position >= 2)
				return;

			// A zero-width segment is skipped, which keeps the interpolation below from dividing
			// by zero.
			if (rect.right == rect.left)
				return;

			// Interpolates along the segment from (left,top) to (right,bottom). For example, 0,0
			// to 10,20 at xEdge 5 gives iy 10.
			int iy = rect.top + PaintUtils.MultiplyDivide(rect.bottom - rect.top, xEdge - rect.left, rect.right - rect.left);
			if (iy < udtCont.top || iy > udtCont.bottom)
				return;

			a_pt[position++] = new Point (xEdge, iy);
		}

		private void AddHorizontalEdgePoint (ref RECT rect, 
								   ref RECT udtCont, 
								   ref Point[] a_pt, 
								   ref int position, 
								   int yEdge)
		{
			if (position >= 2)
				return;

			// A zero-height segment is skipped, which keeps the interpolation below from dividing
			// by zero.
			if (rect.top == rect.bottom)
				return;

			int ix = rect.left + PaintUtils.MultiplyDivide(rect.right - rect.left, yEdge - rect.top, rect.bottom - rect.top);
			if (ix < udtCont.left || ix > udtCont.right)
				return;

			a_pt[position++] = new Point (ix, yEdge);
		}

		void ClipSegmentOutside(ref RECT rect, 
				  ref RECT udtCont, 
				  Int32 iSx, 
				  Int32 iSy, 
				  bool fUCO,
				  bool fCD,
				  Outside cpStart,
				  Outside cpEnd,
				  ref Point[] a_pt,
				  ref int position)
		{
			// Both rectangles are scaled by iSx and iSy in place, so the caller's copies stay
			// scaled. The output points are multiplied again at the end, which restores their
			// orientation when the factors are 1 or -1.
			rect.left	= rect.left 	* iSx;
			rect.top	= rect.top 	* iSy;
			rect.right	= rect.right 	* iSx;
			rect.bottom	= rect.bottom *	iSy;

			udtCont.left	= udtCont.left	* iSx;
			udtCont.top		= udtCont.top 	* iSy;
			udtCont.right	= udtCont.right * iSx;
			udtCont.bottom	= udtCont.bottom* iSy;

			///////////////////////////////
			// Clipping: calc new ends
			///////////////////////////////
			if (fUCO)
			{
				// Returns without appending anything when both ends lie outside on the same
				// horizontal side, or are equally outside with no vertical bits.
				Outside oReal=(cpStart|cpEnd);
				if (((oReal&Outside.Horizontal)!=0)
					&& ((cpStart&Outside.Horizontal)==(cpEnd&Outside.Horizontal)))
					return;

				if ((cpStart==cpEnd) && ((oReal&Outside.Vertical)==0))
					return;

				int	top		= System.Math.Min (udtCont.top, udtCont.bottom), 
					bottom	= System.Math.Max (udtCont.top, udtCont.bottom);

				// udtNew is the overlap of the clip rectangle with the segment's box, with right
				// and bottom made exclusive by +1. Top and bottom crossings are looked for only
				// when that overlap is not empty.
				RECT udtNew = new RECT (System.Math.Max(rect.left, System.Math.Min (udtCont.left, udtCont.right)),
										System.Math.Max(rect.top, top),
										System.Math.Min(rect.right, System.Math.Max (udtCont.left, udtCont.right))+1,
										System.Math.Min(rect.bottom, bottom)+1);
				if (!udtNew.IsEmpty())
				{
					///////////////////////////////
					// Put top and bottom positions
					///////////////////////////////
					if ((oReal & Outside.Up)!=0)
						this.AddHorizontalEdgePoint (ref udtCont, ref udtNew, ref a_pt, ref position, rect.top);
					if ((oReal & Outside.Down)!=0)
						this.AddHorizontalEdgePoint (ref udtCont, ref udtNew, ref a_pt, ref position, rect.bottom);
				}

				if (fCD)
				{
					// For left and right crossings, a vertically outside segment is checked
					// against its full vertical span rather than the overlap.
					if ((oReal & Outside.Vertical)!=0)
					{
						udtNew.top=top;
						udtNew.bottom=bottom+1;
					}

					///////////////////////////////
					// Put left and right positions
					///////////////////////////////
					if ((oReal & Outside.Left)!=0)
						this.AddVerticalEdgePoint (ref udtCont, ref udtNew, ref a_pt, ref position, rect.left);
					if ((oReal & Outside.Right)!=0)
						this.AddVerticalEdgePoint (ref udtCont, ref udtNew, ref a_pt, ref position, rect.right);
				}
			}

			// Orders two crossings so the one nearer the segment's start X comes first.
			if ((position==2)
				&& (System.Math.Abs(a_pt[0].X - udtCont.left) > System.Math.Abs(a_pt[1].X - udtCont.left)))
				PaintUtils.SwapPoints(ref a_pt[0], ref a_pt[1]);

			// The segment end is always appended, and every stored point is then clamped into the
			// clip rectangle.
			a_pt[position].X = udtCont.right;
			a_pt[position].Y = udtCont.bottom;
			position++;

			for (int i=0; i<position; i++)
			{
				if (a_pt[i].X < rect.left)
					a_pt[i].X = rect.left;
				else if (a_pt[i].X > rect.right)
					a_pt[i].X = rect.right;

				if (a_pt[i].Y < rect.top)
					a_pt[i].Y = rect.top;
				else if (a_pt[i].Y > rect.bottom)
					a_pt[i].Y = rect.bottom;

				a_pt[i].X *= iSx;
				a_pt[i].Y *= iSy;
			}
		}

		/// <summary>
		/// In a horizontal chart the value drives x and the index drives y; otherwise the roles are
		/// swapped.
		/// </summary>
		public override void GetPointPos ()
		{
			if (m_scaleInfo.m_bHorizontal)
			{
				m_p3DMarker.x = m_xyValue;
				m_p3DMarker.y = m_xyIndex;
			}
			else
			{
				m_p3DMarker.x = m_xyIndex;
				m_p3DMarker.y = m_xyValue;
			}
		}
		#endregion
	}
}
