/*
 * Draws a single-series percentage chart as a pyramid or cone cut into stacked slices, one per
 * data point, where each slice's area is proportional to that point's share of the total. Paint
 * walks the points in an order chosen from the view angle. It places each slice's edges from the
 * cumulative value, draws it through the 3D engine, and either runs hit detection or calls
 * PaintLabel. The properties store shape options that Serialize persists. Their setters request a
 * repaint only after SetAmbient has supplied an ambient.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using DravoTec.WinForms.Internal;


namespace DravoTec.WinForms.Galleries
{
	[DesignerSerializer("DravoTec.Designer.GalleryObjSerializer,DravoTec.Designer, Version=7.0.1500.0", typeof(CodeDomSerializer))]
	public sealed class Pyramid : IGalleryType, IRequiresAmbient, IPersistable
	{
		private IAmbient ambient;
		private int faces;
		private bool shadow2D;
		private bool inverted;
		private bool conic;
		private int separation;

		public Pyramid()
		{
			this.faces = 4;
			this.shadow2D = false;
			this.separation = 5;
			this.conic = false;
			this.inverted = false;
		}

		/// <summary>
		/// Stored for NotifyChange; until this is called, property changes do not trigger a
		/// repaint.
		/// </summary>
		void IRequiresAmbient.SetAmbient(IAmbient _ambient)
		{
			this.ambient = _ambient;
		}

		/// <summary>
		/// The same calls both load and store through the ref fields; the defaults passed match the
		/// constructor's values.
		/// </summary>
		void IPersistable.Serialize(bool bStoring, IPersistBase pb)
		{
			pb.Serialize("Faces", ref this.faces, 4);
			pb.Serialize("Shadow2D", ref this.shadow2D, false);
			pb.Serialize("Conic", ref this.conic, false);
			pb.Serialize("Inverted", ref this.inverted, false);
			pb.Serialize("Separation", ref this.separation, 5);
		}

		void IGalleryType.Reset()
		{
		}

		int IGalleryType.GetNumSeries(int iInstanceIndex)
		{
			return 1;
		}

		GalleryProp IGalleryType.GetProperties(int iInstanceIndex)
		{
			return GalleryProp.OneSeries | GalleryProp.NoDetect | GalleryProp.Percentage | GalleryProp.NoCluster | GalleryProp.AcumSeries;
		}

		/// <summary>
		/// Highlight attributes are resolved as for the Pie gallery; every other attribute yields
		/// null.
		/// </summary>
		object IGalleryType.GetAttr(int iInstanceIndex, GalleryAttribute ga, object o, PaintMarkBase m)
		{
			switch (ga)
			{
				case GalleryAttribute.Highlight:
				{
					return Chart.ResolvePointAttributes(Gallery.Pie, o);
				}
			}
			return null;
		}

		void IGalleryType.Paint(int iInstanceIndex, PaintMarkBase m, out int iRetVal, out int iRetVal2)
		{
			int iBottom;
			int iStep; //-1,1
			int Top;
			int Bottom;
			Point3D A1 = new Point3D();
			Point3D B1 = new Point3D();
			int x;
			int iFaces;
			int iWidth;
			Flag3D flags;
			Face face;
			PercLabelInfo info;
			IData data;
			int nSeries;
			Rectangle area;
			int iAreaWidth, iHeight;
			double w, IRel;
			Face sFace;
			double v;

			iRetVal = 1;
			iRetVal2 = 0;

			m.InitPercentageLabel(out info);
			data = m.m_scaleInfo.m_data;
			nSeries = data.Points;
			area = m.m_rcChart;
			area.Width -= m.m_scaleInfo.m_zDesp;
			area.Y += m.m_scaleInfo.m_zDesp;
			area.Height -= m.m_scaleInfo.m_zDesp;
			iHeight = area.Height;
			iAreaWidth = area.Width;
			// w is the area of the full triangle of height (height minus all gaps) and width
			// area.Width; IRel is height per unit width. For example, height 100, width 80,
			// separation 5 and 3 points give w = 90*80/2 = 3600 and IRel = 1.25.
			w = ((double) iHeight - (double) (this.separation * (nSeries - 1))) * area.Width / 2;
			IRel = (double) iHeight / (double) iAreaWidth;
            
			sFace = Face.WholeExternal | (Face) m.m_attributesThis.borderEffect;

			if (!m.IsFlag(AttributesFlags.Show3D))
			{
				sFace |= Face.NoShadows;
			}

			if (this.separation != 0)
			{
				sFace |= Face.Top | Face.Bottom;
			}

			// Bottom holds the apex edge and iStep the direction slices grow from it; inverting
			// swaps both edges and the sign.
			if (this.inverted)
			{
				iBottom = -iHeight;
				iStep = -1;
				Bottom = area.Bottom;
				Top = area.Y;
			}
			else
			{
				iBottom = iHeight;
				iStep = 1;
				Bottom = area.Y;
				Top = area.Bottom;
			}

			A1.x = area.Left;
			A1.y = Top + (iStep * this.separation);
			A1.z = 0;

			B1.x = area.Right;
			B1.y = Bottom - (iStep * this.separation);
			B1.z = m.m_scaleInfo.m_zMax;

			x = (area.Right + area.Left) / 2;

			// The draw order flips with the X view angle, and inversion reverses that test.
			bool bReverse = this.inverted ? (m.m_engine3D.AngleX > 90) : (m.m_engine3D.AngleX <= 90);
			if (bReverse)
			{
				m.m_pointSign = -1;
				m.m_firstPoint = m.m_currentPoint = nSeries - 1;
				m.m_lastPoint = 0;
			}
			else
			{
				m.m_pointSign = 1;
				m.m_firstPoint = m.m_currentPoint = 0;
				m.m_lastPoint = nSeries - 1;
			}

			// Without 3D the face count is fixed at 4 regardless of Faces.
			iFaces = m.IsFlag(AttributesFlags.Show3D) ? this.faces : 4;

			for (int iPoint = 0; iPoint < nSeries; iPoint++)
			{
				m.BeginLoop();

				// Zero and hidden values draw no slice, but EndLoop still advances the point
				// cursor.
				if ((m.m_dMarkerValue == 0) || DataValues.IsHiddenValue(m.m_dMarkerValue))
				{
					m.EndLoop(0, 1);
					continue;
				}

				// A triangle of height h has area h*h/(2*IRel), so the depth from the apex is
				// sqrt(2*area*IRel). Forward, a cumulative area of 1800 with IRel 1.25 gives
				// sqrt(4500), which is 67. Reverse order works from the remaining area and sets
				// the far edge from the previous near edge.
				if (m.m_pointSign < 0)
				{
					double dRemain = w - m.m_dAcumMax * w / m.m_dTotalSeries;
					int iSize = (int) Math.Sqrt(Math.Abs(2 * dRemain * IRel));
					B1.y = A1.y - (iStep * this.separation);
					A1.y = Bottom + (iStep * iSize);
				}
				else
				{
					double dAcum = m.m_dAcumMax * w / m.m_dTotalSeries;
					int iSize = (int) Math.Sqrt(Math.Abs(2 * dAcum * IRel));
					A1.y = B1.y + (iStep * this.separation);
					B1.y = Bottom + (iStep * iSize);
				}

				// iWidth is the distance from the slice's far edge to the area's edge opposite the
				// apex.
				if (this.inverted)
				{
					iWidth = area.Y - B1.y;
				}
				else
				{
					iWidth = area.Bottom - B1.y;
				}

				flags = Flag3D.None;
				if (!m.IsFlag(AttributesFlags.Show3D) && !this.shadow2D)
				{
					flags |= Flag3D.NoShadow;
				}

				if (m.IsFlag(AttributesFlags.InternalBorder))
				{
					flags |= Flag3D.InternalBorder;
				}

				m.SelectPoint(m.m_currentSeries, m.m_currentPoint, false);
				m.CreateGDIObjects(true);
				m.SelectSeriesPointUIObject(m.m_currentSeries, m.m_currentPoint);

				face = sFace;
				// The last slice drawn is always closed top and bottom; the others are closed only
				// when separation is nonzero.
				if (iPoint == nSeries - 1)
				{
					face |= Face.Top | Face.Bottom;
				}

				if (this.conic)
				{
					m.m_engine3D.Cone(m.m_gx, A1, B1, m.m_brushFill, m.m_penBorder, null, face, flags, iBottom, iWidth);
				}
				else
				{
					m.m_engine3D.Pyramid(m.m_gx, A1, B1, m.m_brushFill, m.m_penBorder, null, face, flags, iBottom, iWidth, iFaces);
				}

				v = m.m_dMarkerValue / m.m_dTotalSeries;

				// A successful hit test stops painting at once with both return values set to 0.
				if (m.m_bDetecting)
				{
					if (m.DetectCheck())
					{
						iRetVal = 0;
						iRetVal2 = 0;
						return;
					}
				}
				else if (m.m_attributesThis.pointLabels.visible)
				{
					this.PaintLabel(m, ref info, iAreaWidth, iHeight, ref A1, ref B1, x, Bottom, v);
				}

				m.EndLoop(0, 1);
			}

			// Afterward, m_nValues is reduced by nSeries - 1, and the cursor is left on the last
			// point in walk order.
			m.m_nValues -= nSeries - 1;
			m.m_currentPoint = m.m_lastPoint;
		}

		[EldevexDescriptionAttribute("Pyramid.Faces")]
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(4)]
		public int Faces
		{
			get
			{
				return this.faces;
			}
			set
			{
				// Values below 3 are raised to 3.
				this.faces = Math.Max(value, 3);
				this.NotifyChange();
			}
		}

		[NotifyParentPropertyAttribute(true),DefaultValueAttribute(false),EldevexDescriptionAttribute("Pyramid.Shadow2D")]
		public bool Shadow2D
		{
			get
			{
				return this.shadow2D;
			}
			set
			{
				this.shadow2D = value;
				this.NotifyChange();
			}
		}

		[EldevexDescriptionAttribute("Pyramid.Inverted"),NotifyParentPropertyAttribute(true),DefaultValueAttribute(false)]
		public bool Inverted
		{
			get
			{
				return this.inverted;
			}
			set
			{
				this.inverted = value;
				this.NotifyChange();
			}
		}

		[DefaultValueAttribute(false),EldevexDescriptionAttribute("Pyramid.Conic"),NotifyParentPropertyAttribute(true)]
		public bool Conic
		{
			get
			{
				return this.conic;
			}
			set
			{
				this.conic = value;
				this.NotifyChange();
			}
		}

		[DefaultValueAttribute(5),NotifyParentPropertyAttribute(true),EldevexDescriptionAttribute("Pyramid.Separation")]
		public int Separation
		{
			get
			{
				return this.separation;
			}
			set
			{
				this.separation = value;
				this.NotifyChange();
			}
		}

		private void NotifyChange()
		{
			if (this.ambient != null) this.ambient.Repaint(RepaintFlags.MarksChange | RepaintFlags.AllowLayout);
		}
       
		public override string ToString()
		{
			return "Pyramid";
		}

		/// <summary>
		/// Anchors the label on the slice at a vertical position chosen by lineAlignment.
		/// Horizontally it is centred, or pushed to a side by the pyramid's half-width at that
		/// depth: with width 80, height 100 and a depth of 50 from the apex, the offset is
		/// 50*40/100 = 20.
		/// </summary>
		private void PaintLabel(PaintMarkBase m, ref PercLabelInfo info, int iAreaWidth, int iHeight, ref Point3D A1, ref Point3D B1, int x, int y, double v)
		{
			Point3D center = new Point3D();
			StringAlignment alignment = m.m_attributesThis.pointLabels.alignment;
			StringAlignment lineAlignment = m.m_attributesThis.pointLabels.lineAlignment;

			// In 3D the horizontal alignment is always forced to Near.
			if (m.IsFlag(AttributesFlags.Show3D))
			{
				alignment = StringAlignment.Near;
			}

			switch (lineAlignment)
			{
				case StringAlignment.Near:
					center.y = this.Inverted ? B1.y : A1.y;
					break;
				case StringAlignment.Far:
					center.y = this.Inverted ? A1.y : B1.y;
					break;
				default:
					center.y = (A1.y + B1.y) / 2;
					break;
			}

			if (alignment == StringAlignment.Center)
			{
				center.x = x;
			}
			else
			{
				int offset = PaintUtils.MultiplyDivide(center.y - y, iAreaWidth / 2, iHeight);
				bool bLeft = this.Inverted ? (alignment == StringAlignment.Near) : (alignment == StringAlignment.Far);

				if (bLeft)
				{
					center.x = x - offset;
				}
				else
				{
					center.x = x + offset;
				}

				// Shifts the anchor by half the label height, to the right for Near and Center and
				// to the left for Far.
				if (alignment != StringAlignment.Far) center.x = center.x + m.m_cyLabel / 2;
				else center.x = center.x - m.m_cyLabel / 2;
			}

			// The label sits at half the chart depth before projection.
			center.z = m.m_scaleInfo.m_zMax / 2;
			Point drawPos = m.m_engine3D.Project(ref center);

			// The percentage text can be replaced by the axis label event handler.
			string text = m.GetPercentageLabel(info, v);
			text = m.GetAxisLabelFromEvent(m.m_axisY, text);

			DrawTextStyles style = DrawTextStyles.None;
			if (m.m_attributesThis.pointLabels.richText)
			{
				style = DrawTextStyles.RichText;
			}

			DrawText t = new DrawText(m.m_attributesThis.pointLabels.textColor, alignment, lineAlignment, style);
			m.PaintPointLabel(t, text, drawPos);
			t.Dispose();
		}
	}
}
