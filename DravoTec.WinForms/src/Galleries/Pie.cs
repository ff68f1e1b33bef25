/*
 * Draws pie and doughnut charts, one series per call, and maps a mouse point back to the slice
 * under it. Paint and HitTest both get their geometry from GetPieRectangle, so both use the same
 * centre and radii. GetPieRectangle takes room for point labels from the chart area, may make the
 * area square, and then has AdjustForSeparation shrink it further for exploded slices and 3D
 * depth. Options are kept as a set of flag bits plus a few integers. Serialize reads or writes
 * them, and most property setters ask the ambient host for a repaint, once SetAmbient has supplied
 * one.
 */
namespace DravoTec.WinForms.Galleries
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization; 
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Reflection;
	using System.Windows.Forms;
	using DravoTec.WinForms;
	using DravoTec.WinForms.Adornments;
    using DravoTec.WinForms.Internal;

	#region	class	Pie
	/// <summary>
	/// Manages the behavior and the properties of the Pie/Doughnut charts
	/// </summary>
	[DesignerSerializer(	"DravoTec.Designer.GalleryObjSerializer," +
		"DravoTec.Designer, Version=7.0.1500.0",
		typeof(CodeDomSerializer))]
	public sealed class Pie : DravoTec.WinForms.Internal.IGalleryType, DravoTec.WinForms.Internal.IGalleryTypeHitTest, DravoTec.WinForms.Internal.IPersistable, DravoTec.WinForms.Internal.IRequiresAmbient
	{
		/// <summary>
		/// Host object supplied through SetAmbient; until then it is null, and RefreshChart and the
		/// Stacked setter skip their repaint requests.
		/// </summary>
		private DravoTec.WinForms.Internal.IAmbient  fAmbient;
		/// <summary>
		/// Set by GetAttr for DesignString; when it is not null, ToString returns it instead of the
		/// fixed name.
		/// </summary>
		private string					decription;
		/// <summary>
		/// Largest percentage of the chart width and height that GetPieRectangle may give up for
		/// labels; with 70 the pie keeps at least 30% of each side. The property clamps it to
		/// 0..100.
		/// </summary>
		int								maximunLabelMargin;

		/// <summary>
		/// Each bit backs one boolean property and one named flag in Serialize; Default turns on
		/// squaring, inside labels and leader lines, and leaves shadows and stacking off.
		/// </summary>
		private enum PieOptions		// Property Flags
		{
			Square2 = 0x0001,		// Square
			Shadows2 = 0x0002,		// Shadow
			LabelsInside2 = 0x0004,		// Labels Inside
			ShowLines2 = 0x0008,		// Show Lines
			Stacked2 = 0x0010,		// Stacked
			Default = Square2 | LabelsInside2 | ShowLines2,
		};
		private PieOptions						m_flags;

		private ExplodingMode			m_explodingMode;
		/// <summary>
		/// Percentage used for slices that have no separation of their own when the exploding mode
		/// selects them.
		/// </summary>
		private int						m_sliceSeparation;
		/// <summary>
		/// Ring thickness as a percentage of the radius: Paint shrinks the hole rectangle by this
		/// share of each half-axis, and HitTest uses the remaining (100 - thickness)% as the inner
		/// radius.
		/// </summary>
		private int						m_doughnutThickness;
		/// <summary>
		/// Extra padding around label sizes in GetPieRectangle, and, after LogicalToPhysical, the
		/// length of each leader-line segment in Paint.
		/// </summary>
		private int						m_brokenLabelsLen;
		/// <summary>
		/// Angle in degrees where the first slice begins; Paint negates it, and HitTest subtracts
		/// the 3D rotation from it.
		/// </summary>
		private int						m_startAngle;

		/// <summary>
		/// Constructor to instantiate the Pie/Doughnut gallery
		/// </summary>
		public Pie()
		{
			SetDefaults();
		}
		/// <summary>
		/// These values match the defaults that Serialize passes and the DefaultValue attributes on
		/// the properties; GetAttr with Reset calls this again.
		/// </summary>
		void SetDefaults()
		{
			maximunLabelMargin = 70;
			m_flags = PieOptions.Default;
			m_explodingMode = ExplodingMode.None;
			m_sliceSeparation = 20;
			m_doughnutThickness = 50;
			m_brokenLabelsLen = 10;
			m_startAngle = 90;
		}

		#region IPersistable
		/// <summary>
		/// With the IfNotSet flag, each option bit is serialized as its own named boolean through
		/// PaintUtils.SerializeFlags and the merged result is stored back. Otherwise all bits
		/// travel as one Flags value. The integer options and the exploding mode follow in the same
		/// order either way.
		/// </summary>
		void IPersistable.Serialize(bool loading, DravoTec.WinForms.Internal.IPersistBase pb)
		{
			uint	uFlags;

			if ((pb.Flags & PersFlags.IfNotSet) != 0)
			{
				// Starts from the current bits, so each SerializeFlags call changes only its own
				// bit in the running value.
				uFlags = (uint) m_flags;
				uFlags = PaintUtils.SerializeFlags(pb, @"Square",				uFlags,	(uint)PieOptions.Square2,			true, true);
				uFlags = PaintUtils.SerializeFlags(pb, @"Shadows",				uFlags,	(uint)PieOptions.Shadows2,			false, true);
				uFlags = PaintUtils.SerializeFlags(pb, @"LabelsInside",			uFlags,	(uint)PieOptions.LabelsInside2,			true, true);
				uFlags = PaintUtils.SerializeFlags(pb, @"ShowLines",				uFlags,	(uint)PieOptions.ShowLines2,			true, true);
				uFlags = PaintUtils.SerializeFlags(pb, @"Stacked",				uFlags,	(uint)PieOptions.Stacked2,			false, true);
				m_flags = (PieOptions) uFlags;
			}	
			else
			{
				m_flags = (PieOptions) pb.Serialize(@"Flags", m_flags, PieOptions.Default);
			}

			pb.Serialize(@"MaximumLabelMargin",				ref maximunLabelMargin,	70);
			pb.Serialize(@"SliceSeparation",				ref m_sliceSeparation,	20);
			m_explodingMode = (ExplodingMode) pb.Serialize(	@"ExplodingMode",			m_explodingMode,		ExplodingMode.None);
			pb.Serialize(@"DoughnutThickness",				ref m_doughnutThickness,	50);
			pb.Serialize(@"LabelLineBreak",					ref m_brokenLabelsLen,	10);
			pb.Serialize(@"StartAngle",						ref m_startAngle,	90);
		}
		#endregion IPersistable

		#region IPie
		/// <summary>
		/// Empty; the option defaults are restored through GetAttr with GalleryAttribute.Reset
		/// instead.
		/// </summary>
		void IGalleryType.Reset()
		{
		}
		//
		int IGalleryType.GetNumSeries(int stackedSeriesCount)
		{
			// Reports 1 whatever the stacked series count is.
			return 1;
		}
		//
		GalleryProp IGalleryType.GetProperties(int stackedSeriesCount)
		{
			// Each pie is multi-array, coloured per point, circular and without axes; the Stacked
			// flag chooses Stacked plus SimpleStack, and otherwise MultiplePies. The Stacked
			// setter recomputes this value when the flag changes.
			return GalleryProp.MultiArray | GalleryProp.ColorEach | GalleryProp.NoAxes | GalleryProp.Circular |
				(Stacked ? GalleryProp.Stacked | GalleryProp.SimpleStack : GalleryProp.MultiplePies);
		}
		//
		object IGalleryType.GetAttr(int depth, GalleryAttribute attr, object p, PaintMarkBase	m)
		{
			// Only Reset, Highlight and DesignString do any work; NumSeriesPaint and every other
			// attribute return null.
			switch (attr)
			{
				default:
					break;
				case GalleryAttribute.Reset:
					SetDefaults();
					break;
				case GalleryAttribute.Highlight:
					return	Chart.ResolvePointAttributes(Gallery.Pie, p);
				case GalleryAttribute.NumSeriesPaint:
					break;
				case GalleryAttribute.DesignString:
					// A p that is not a string stores null, which makes ToString fall back to its
					// fixed text.
					decription = p as string;
					return	null;
			}
			return	null;
		}

		//
		// Applies the slice separation and the 3D depth to the pie rectangle
		//
		private	void	AdjustForSeparation(PaintMarkBase	m, ref	Rectangle		rc,		out	int		nLabelDist,	ref		int	nPointX,	ref	int		nPointY,	ref		int		nEllipseWidth,	ref	int		nEllipseHeight,	out		int		nSliceSeparation)
		{
			// The ref centre and radius values passed in are not read; they are recomputed at the
			// end from the final rectangle.
			nSliceSeparation = 0;
			//
			if (m.m_attributesThis.sliceSeparation != 0 || m.IsMulti(MultiFlag.SeparateSlice) || m_explodingMode != ExplodingMode.None)
			{
				// The current point's own separation is used first; the gallery-wide value applies
				// only when that is zero and an exploding mode is on.
				nSliceSeparation = m.m_attributesThis.sliceSeparation;
				// If	Exploding mode	is enabled	the gallery separation is used
				if (nSliceSeparation == 0 && m_explodingMode != ExplodingMode.None)
					nSliceSeparation = m_sliceSeparation;

				// With per-slice separation, every point is visited to find the largest
				// separation, so the rectangle leaves room for the slice that moves farthest.
				if (m.IsMulti(MultiFlag.SeparateSlice))
				{
					int	nBoundary = m.m_scaleInfo.m_data.Points;
					for (int v = 0; v < nBoundary; v++)
					{
						m.BeginLoop();
						int w = m.m_attributesThis.sliceSeparation;
						if (w > nSliceSeparation)
							nSliceSeparation = w;
						m.EndLoop(0, 1);
					}
					// Sets the previous-point and previous-series markers back to -1 after this
					// scan.
					m.m_previousPoint = m.m_previousSeries = -1;
				}

				if (nSliceSeparation != 0)
				{
					int nHalfWidth = rc.Width / 2;
					int nHalfHeight = rc.Height / 2;
					// Shrinks the rectangle so that a slice moved out by the separation percentage
					// of the new radius still fits. With width 200 (half 100) and separation 20,
					// the offset is 20*100/120 = 16, which leaves a half-width of 84; 84 plus 20%
					// of 84 is about 100.
					int nOffsetX = nSliceSeparation * nHalfWidth / (100 + nSliceSeparation);
					int nOffsetY = nSliceSeparation * nHalfHeight / (100 + nSliceSeparation);
					rc.Inflate(-nOffsetX, -nOffsetY);
				}
			}

			nLabelDist = 0;
			if (m.IsFlag(AttributesFlags.Show3D))
			{
				// Uses the X rotation when rotated and 40 degrees otherwise, then folds the angle
				// into 0..89: above 180 it is mirrored, from 90 up it is reflected, and exactly 90
				// becomes 85.
				int nAngle = m.m_engine3D.Rotated ? m.m_engine3D.AngleX : 40;
				if (nAngle > 180)
					nAngle = 360 - nAngle;
				if (nAngle >= 90)
					nAngle = 180 - nAngle;
				if (nAngle >= 90)
					nAngle = 85;

				// Depth grows with the tilt. With height 300 and angle 40, depth = 300*40/90 = 133
				// and the label distance = 100*40/90 = 44. The ellipse loses 133 px of height and
				// moves down (133-44)/2 = 44.
				int nDepth = PaintUtils.MultiplyDivide(rc.Height, nAngle, 90);
				nLabelDist = PaintUtils.MultiplyDivide(rc.Height / 3, nAngle, 90);
				rc.Height -= nDepth;
				rc.Y += (nDepth - nLabelDist) / 2;
			}

			// Half-extents and centre are taken last, so they reflect both the separation shrink
			// and the 3D height cut.
			nEllipseWidth = rc.Width / 2;
			nEllipseHeight = rc.Height / 2;
			nPointX = (rc.Left + rc.Right) / 2;
			nPointY = (rc.Top + rc.Bottom) / 2;
		}

		//
		// Handles Rect property for pie/doghnut chart
		//

		private	Rectangle	GetPieRectangle(	PaintMarkBase	m,	out	PercLabelInfo	pli,	out	int		nPointX,	out	int		nPointY,
			out	int		nEllipseWidth,	out	int		nEllipseHeight,	out	Rectangle	rcT,	out	bool	bSquared,	out	int	nLabelDist,
			out	int	nSliceSeparation)
		{
			// rcT is this starting area made one pixel larger; Paint uses it as the clip rectangle
			// when bSquared comes back true.
			Rectangle	rc = m.m_rcChart;

			// pli carries the size of the largest percentage label, which sets how much room is
			// reserved below.
			m.InitPercentageLabel(out pli);

			bSquared = false;
			rcT = rc;
			rcT.Width += 1;
			rcT.Height += 1;

			if (m.m_attributesThis.pointLabels.visible)
			{
				int	nTextWith = pli.m_szSizeLabel.Width +	m_brokenLabelsLen;		// Largest Length to be written
				int	nTextHigh = pli.m_szSizeLabel.Height +	m_brokenLabelsLen;

				// Label room may not cut the pie below (100 - margin)% of the side. With width 400
				// and margin 70 the minimum is 120. A 200-px label (210 with padding) would leave
				// less than that, so the room is capped at (400-120)/2 = 140 per side, and
				// bSquared is set so that Paint clips the labels.
				int nMinWidth = (rc.Width *	(100 - maximunLabelMargin)) / 100;
				if (rc.Width - nTextWith * 2 < nMinWidth)
				{
					nTextWith = (rc.Width - nMinWidth) / 2;
					bSquared = true;
				}
				rc.Width	-= nTextWith * 2;
				rc.X +=	nTextWith;

				int nMinHeight = (rc.Height	* (100 - maximunLabelMargin)) / 100;
				if (rc.Height - nTextHigh * 2 < nMinHeight)
				{
					nTextHigh = (rc.Height - nMinHeight) / 2;
					bSquared = true;
				}
				rc.Height	-= nTextHigh * 2;
				rc.Y +=	nTextHigh;
			}

			// Square	the rectangle if is necessary,	returns	the position of	the window
			PaintUtils.MakeSquareAndCenter(ref rc, out nPointX,	out	nPointY, out nEllipseWidth,
				out	nEllipseHeight,	(this.m_flags & PieOptions.Square2) != 0);

			// Set the rectangle that inscribes the ellipse
			AdjustForSeparation(m, ref	rc,	out	nLabelDist,	ref	nPointX, ref nPointY, ref nEllipseWidth,
				ref	nEllipseHeight,	out	nSliceSeparation);

			return rc;
		}

		/// <summary>
		/// A point's own separation comes first. With none, mode All uses the gallery separation
		/// for every slice, First only for point 0 and Last only for the final point; any other
		/// case returns 0.
		/// </summary>
		int GetSliceSeparation(	int	separation, int point, int points	)
		{
			if (separation != 0)
				return separation;

			switch	(m_explodingMode)
			{
				case ExplodingMode.All:
					return this.m_sliceSeparation;
				case ExplodingMode.First:
					if (point == 0)
						return this.m_sliceSeparation;
					break;
				case ExplodingMode.Last:
					if (point == points - 1)
						return this.m_sliceSeparation;
					break;
			}
			return	separation;
		}

		//
		void IGalleryType.Paint(int depth, DravoTec.WinForms.Internal.PaintMarkBase m, out int sliceAngleStart, out int sliceAngleOffset)
		{
			// Slices are walked from nFirstPoint, first forward and then backward from the same
			// start angle. Each slice is drawn through the 3D engine and gets its label placed
			// inside, outside with leader lines, or outside at the rim.
			Flag3D eFlags3D = Flag3D.None;
			Rectangle rcClip = new Rectangle(0, 0, 0, 0);
			bool bSquared = false;
			int nLeftLabelY = 0,
				nRightLabelY = 0;
			PercLabelInfo pli;
			int nPointX,
				nPointY,
				nEllipseWidth,
				nEllipseHeight,
				nLabelDist,
				nSliceSeparation;

			sliceAngleStart = 1;
			sliceAngleOffset = 0;
			//
			bool bShow3D = m.IsFlag(AttributesFlags.Show3D);
			// Same exploded test as in AdjustForSeparation; it stops the 3D rotation from picking
			// the first slice and forces internal borders.
			bool bExploded = m.m_attributesThis.sliceSeparation != 0 || m.IsMulti(MultiFlag.SeparateSlice) ||
				m_explodingMode != ExplodingMode.None;

			Rectangle rcPie = GetPieRectangle(m, out pli, out nPointX, out nPointY, out nEllipseWidth, out nEllipseHeight,
				out rcClip, out bSquared, out nLabelDist, out nSliceSeparation);

			// Stops when the ellipse has collapsed or the series total is not positive, which also
			// keeps the later divisions by m_dTotalSeries and nEllipseWidth away from zero.
			if (nEllipseWidth == 0 || nEllipseHeight == 0 || m.m_dTotalSeries <= 0)
				return;

			// A zero 3D depth is treated as 2D for the rotation start and for label offsets.
			if (nLabelDist <= 0)
				bShow3D = false;

			IData id = m.m_scaleInfo.m_data;
			int nPoints = id.Points;
			int nDirection = 1;
			double dAngle = -m_startAngle;
			int nFirstPoint = 0;

			// Starts painting from the slice located at the rotation angle
			int nRotation = 0;
			if (!bExploded && bShow3D && m.m_engine3D.Rotated)
				nRotation = m.m_engine3D.AngleY;

			if (nRotation != 0)
			{
				// Finds the slice under the rotation. The running sum starts at the rotation's
				// share of the total and adds absolute values until it passes the total. For
				// example, with total 100, rotation 90 (25), and values 40, 30, 30, the sums are
				// 65, 95 and 125, so point 2 is drawn first. It starts 95/100*360 = 342 degrees
				// past -m_startAngle: its usual start, 252, plus the 90-degree rotation.
				double dAcum = nRotation * m.m_dTotalSeries / 360;
				for (int i = 0; i < nPoints; i++)
				{
					double dValue = Math.Abs(DataValues.ZeroIfHidden(id.Y[m.m_currentSeries, i]));
					dAcum += dValue;
					if (dAcum > m.m_dTotalSeries)
					{
						dAngle = -m_startAngle + (dAcum - dValue) / m.m_dTotalSeries * 360;
						nFirstPoint = i;
						break;
					}
				}
			}
			double dStartAngle = dAngle;

			Rectangle rcHole = Rectangle.Empty;
			// The hole shrinks by thickness% of each half-axis: with radius 100 and thickness 50,
			// the hole radius is 50.
			if (m.m_attributesThis.gallery == Gallery.Doughnut)
			{
				rcHole = rcPie;
				rcHole.Inflate(-(nEllipseWidth * m_doughnutThickness / 100), -(nEllipseHeight * m_doughnutThickness / 100));
				eFlags3D |= Flag3D.PieHole;
			}

			Rectangle rcLastLabel = Rectangle.Empty;
			Rectangle rcLabel = Rectangle.Empty;
			Region rgnOld = null,
				rgnClip = null;
			// Labels were given less room than they need, so drawing is clipped to the chart area;
			// the old clip is put back after the loop.
			if (bSquared)
			{
				rgnClip = new Region(rcClip);
				rgnOld = m.m_gx.Clip;
				m.m_gx.Clip = rgnClip;
			}

			int nPoint = nFirstPoint;
			for (int i = 0; i < nPoints; i++)
			{
				// nPoint advances by nPoints + nDirection each pass, and the modulo keeps it
				// within 0..nPoints-1 in both directions.
				nPoint %= nPoints;
				m.m_currentPoint = nPoint;
				m.BeginLoop();
				if (m.m_dAcumMax > m.m_dTotalSeries)
					m.m_dAcumMax -= m.m_dTotalSeries;

				// Points with a zero or negative share draw nothing and do not move the angle.
				double dPercent = m.m_dMarkerValue / m.m_dTotalSeries;
				if (dPercent <= 0)
				{
					m.EndLoop(0, 0);
				}
				else
				{
					double dSweep = nDirection * (dPercent * 360);
					double dEnd = dAngle + dSweep;
					double dMiddle = dAngle + dSweep / 2;
					GeometryUtils.NormalizeAngleDouble(ref dEnd);
					GeometryUtils.NormalizeAngleDouble(ref dMiddle);

					// When a forward slice would end between 90 and 270, it is not drawn. The walk
					// restarts from the start angle going the other way, beginning with the point
					// before nFirstPoint, and i-- keeps this pass from counting. No later flip can
					// happen because the direction is then negative.
					if (nDirection > 0 && dEnd > 90 && dEnd < 270)
					{
						// The back slices are painted from the first slice backwards
						nDirection = -1;
						nPoint = nFirstPoint;
						dAngle = dStartAngle;
						m.m_dAcumMax = 0;
						i--;
						m.EndLoop(0, 0);
					}
					else
					{
						int nSeparation = GetSliceSeparation((int) m.m_attributesThis.sliceSeparation, nPoint, nPoints);
						m.SelectPoint(m.m_currentSeries, nPoint, false);
						m.CreateGDIObjects(true);
						Rectangle rcSlice = rcPie;
						Rectangle rcSliceHole = rcHole;
						int nOffsetX = 0,
							nOffsetY = 0;
						// Moves the slice and its hole outward along the middle angle, by the
						// separation percentage of the horizontal radius and scaled to the
						// ellipse's height: radius 100 with separation 20 gives a 20 px move.
						if (nSeparation != 0)
						{
							int nRadius = nSeparation * nEllipseWidth / 100;
							GeometryUtils.GetRoundedPointOnEllipse(dMiddle, nRadius, nRadius * nEllipseHeight / nEllipseWidth, 0, 0, out nOffsetX, out nOffsetY);
							rcSlice.Offset(nOffsetX, nOffsetY);
							rcSliceHole.Offset(nOffsetX, nOffsetY);
						}

						if (m.IsFlag(AttributesFlags.InternalBorder) || bExploded)
							eFlags3D |= Flag3D.InternalBorder;
						else
							eFlags3D &= ~Flag3D.InternalBorder;

						m.SelectSeriesPointUIObject(m.m_currentSeries, nPoint);

						double dSliceStart,
							dSliceSweep,
							dLabelAngle;
						// On a circle the data angles are drawn as they are. On an ellipse they go
						// through ComputeEllipseAngle, and the sweep is wrapped by 360 so its sign
						// still matches the walking direction.
						if (nEllipseWidth == nEllipseHeight)
						{
							dSliceSweep = dSweep;
							dSliceStart = dAngle;
							dLabelAngle = dMiddle;
						}
						else
						{
							dSliceStart = GeometryUtils.ComputeEllipseAngle(dAngle, nEllipseWidth, nEllipseHeight);
							// A full 360-degree slice keeps its sweep, since its converted start
							// and end would coincide and give zero.
							if (dSweep != 360)
								dSliceSweep = GeometryUtils.ComputeEllipseAngle(dAngle + dSweep, nEllipseWidth, nEllipseHeight) - dSliceStart;
							else
								dSliceSweep = 360;

							if (nDirection < 0 && dSliceSweep > 0)
								dSliceSweep -= 360;
							if (nDirection > 0 && dSliceSweep < 0)
								dSliceSweep += 360;

							dLabelAngle = GeometryUtils.ComputeEllipseAngle(dMiddle, nEllipseWidth, nEllipseHeight);
						}

						bool bShadows = false;
						// Shadows apply only to solid and gradient fills, and only when the
						// Shadows flag is set.
						if (m.m_attributesThis.fillMode == FillMode.Solid || m.m_attributesThis.fillMode == FillMode.Gradient)
							bShadows = (m_flags & PieOptions.Shadows2) != 0;

						m.m_engine3D.PieSlice(m.m_gx, ref rcSlice, dSliceStart, dSliceSweep, m.m_brushFill, m.m_penBorder,
							eFlags3D, nLabelDist, ref rcSliceHole, bExploded, bShadows);

						string sLabel = null;
						if (m.m_attributesThis.pointLabels.visible)
						{
							sLabel = m.GetPercentageLabel(pli, dPercent);
							m.GetPointLabelFromEvent(m.m_axisY, sLabel, m.m_currentSeries, m.m_currentPoint);
						}

						if (sLabel != null)
						{
							StringAlignment eSAHorizontal = StringAlignment.Near,
								eSAVertical = StringAlignment.Near;
							int nLabelX = 0,
								nLabelY = 0;
							bool bShowLines = (m_flags & PieOptions.ShowLines2) != 0;
							SizeF szText = m.m_gx.MeasureString(sLabel, m.m_labelFont);
							Size szLabel = szText.ToSize();
							Pen pn = new Pen(m.m_attributesThis.pointLabels.textColor);
							bool bPlaced = false;

							// Labels inside the slice
							if (rcHole.IsEmpty && (m_flags & PieOptions.LabelsInside2) != 0)
							{
								double dFrom = dSliceStart,
									dTo = dSliceStart + dSliceSweep;
								GeometryUtils.NormalizeAngleDouble(ref dFrom);
								GeometryUtils.NormalizeAngleDouble(ref dTo);
								// With a backward sweep the edges are swapped, so dFrom is always
								// the edge reached first going forward.
								if (dSweep < 0)
									PaintUtils.SwapDoubles(ref dFrom, ref dTo);

								double dTanFrom = Math.Tan(GeometryUtils.ToRadians(dFrom));
								double dTanTo = Math.Tan(GeometryUtils.ToRadians(dTo));
								double dX,
									dY;
								// Slices wider than 270 degrees put the label's corner at the
								// centre.
								if (Math.Abs(dSweep) > 270)
								{
									dX = dY = 0;
								}
								else if (dFrom >= 270 && dTo >= 270)
								{
									dY = (szLabel.Width * dTanFrom * dTanTo - szLabel.Height * dTanFrom) / (dTanFrom - dTanTo);
									dX = dY / dTanFrom;
								}
								else if (dFrom >= 270 && dTo <= 90)
								{
									dX = szLabel.Height / (dTanTo - dTanFrom);
									dY = dX * dTanFrom;
								}
								else if (dFrom >= 270)
								{
									dX = dY = 0;
								}
								else if (dFrom <= 90 && dTo <= 90)
								{
									dX = (szLabel.Width * dTanFrom + szLabel.Height) / (dTanTo - dTanFrom);
									dY = dX * dTanTo - szLabel.Height;
								}
								else if (dFrom <= 90 && dTo <= 180)
								{
									dX = -(szLabel.Width * dTanFrom) / (dTanFrom - dTanTo);
									dY = dX * dTanTo;
								}
								else if (dFrom <= 90)
								{
									dX = -szLabel.Width;
									dY = 0;
								}
								else if (dFrom <= 180 && dTo <= 180)
								{
									dX = (szLabel.Height - szLabel.Width * dTanFrom) / (dTanFrom - dTanTo);
									dY = dX * dTanTo;
								}
								else if (dFrom <= 180 && dTo <= 270)
								{
									dY = -(szLabel.Height * dTanTo) / (dTanTo - dTanFrom);
									dX = dY / dTanTo - szLabel.Width;
								}
								else if (dFrom <= 180)
								{
									dX = -szLabel.Width;
									dY = -szLabel.Height;
								}
								else if (dTo <= 180)
								{
									dX = 0;
									dY = -szLabel.Height;
								}
								else
								{
									dY = -((szLabel.Width * dTanFrom + szLabel.Height) * dTanTo) / (dTanTo - dTanFrom);
									dX = (dY + szLabel.Height) / dTanFrom;
								}

								rcLabel.X = (int) dX + nPointX + nOffsetX;
								rcLabel.Y = (int) dY + nPointY + nOffsetY;
								rcLabel.Size = szLabel;
								if (GeometryUtils.ShiftRectangleFromEllipse(ref rcLabel, ref rcSlice, GeometryUtils.ToRadians(dLabelAngle)))
								{
									nLabelX = rcLabel.X;
									nLabelY = rcLabel.Y;
									bPlaced = true;
								}
							}

							if (!bPlaced)
							{
								// Middle angles strictly between 90 and 270 send the label to the
								// left side.
								bool bLeft = dMiddle > 90 && dMiddle < 270;
								if (bShowLines)
								{
									// Labels outside with lines
									int nLineHoriz = m.m_scaleInfo.LogicalToPhysical(m_brokenLabelsLen);
									int nLineVert = nEllipseHeight * nLineHoriz / nEllipseWidth;
									int nSide = (dMiddle > 180) ? 1 : -1;
									int nEdgeX;
									eSAVertical = StringAlignment.Center;
									if (bLeft)
									{
										eSAHorizontal = StringAlignment.Far;
										nLabelX = rcPie.Left - nLineHoriz - nSliceSeparation;
										// nLeftLabelY and nRightLabelY hold the first free row on
										// each side, so labels on one side stack downward without
										// overlap.
										nLabelY = nLeftLabelY;
										nEdgeX = rcPie.Left;
									}
									else
									{
										eSAHorizontal = StringAlignment.Near;
										nLabelX = rcPie.Right + nLineHoriz + nSliceSeparation;
										nLabelY = nRightLabelY;
										nEdgeX = rcPie.Right;
									}

									int nInnerX, nInnerY, nOuterX, nOuterY;
									// Inner and outer points lie one segment inside and outside
									// the rim along the middle angle, counting the slice's own
									// offset.
									GeometryUtils.GetRoundedPointOnEllipse(dMiddle, nEllipseWidth - nLineHoriz, nEllipseHeight - nLineVert,
										nPointX + nOffsetX, nPointY + nOffsetY, out nInnerX, out nInnerY);
									GeometryUtils.GetRoundedPointOnEllipse(dMiddle, nEllipseWidth + nLineHoriz, nEllipseHeight + nLineVert,
										nPointX + nOffsetX, nPointY + nOffsetY, out nOuterX, out nOuterY);

									// The outer point is above the next free row, so the line must
									// bend down to reach the label's row.
									if (nOuterY < nLabelY)
									{
										int nEdgePointX, nEdgePointY;
										GeometryUtils.GetRoundedPointOnEllipse(dMiddle, nEllipseWidth + 2, nEllipseHeight + 2, nPointX, nPointY,
											out nEdgePointX, out nEdgePointY);
										// When the row is at or past the rim point in the nSide
										// direction, the line goes to the rim. From there it runs
										// straight across if the row is within a third of the
										// label height, or otherwise to the pie's edge and then
										// slants to the label.
										if (nSide * nLabelY >= nSide * nEdgePointY)
										{
											m.m_gx.DrawLine(pn, nInnerX, nInnerY, nEdgePointX, nEdgePointY);
											if (nLabelY - nEdgePointY <= szLabel.Height / 3)
											{
												m.m_gx.DrawLine(pn, nEdgePointX, nEdgePointY, nLabelX, nEdgePointY);
											}
											else
											{
												m.m_gx.DrawLine(pn, nEdgePointX, nEdgePointY, nEdgeX, nEdgePointY);
												m.m_gx.DrawLine(pn, nEdgeX, nEdgePointY, nLabelX, nLabelY);
											}
										}
										else
										{
											int nKneeX, nKneeY;
											// When the outer point is level with the centre, the
											// ray is horizontal, so the knee is taken at the
											// label's column instead of solving for x at the label
											// row.
											if (nOuterY == nPointY)
											{
												nKneeY = (nLabelX - nPointX) * (nOuterY - nPointY) / (nOuterX - nPointX) + nPointY;
												nKneeX = nLabelX;
											}
											else
											{
												nKneeX = (nLabelY - nPointY) * (nOuterX - nPointX) / (nOuterY - nPointY) + nPointX;
												nKneeY = nLabelY;
											}

											// A knee beyond the pie's left or right edge is pulled
											// back to that edge, with its y recomputed on the same
											// ray.
											if (bLeft ? nKneeX < nEdgeX : nKneeX > nEdgeX)
											{
												nKneeX = nEdgeX;
												nKneeY = (nKneeX - nPointX) * (nOuterY - nPointY) / (nOuterX - nPointX) + nPointY;
											}

											m.m_gx.DrawLine(pn, nInnerX, nInnerY, nKneeX, nKneeY);
											m.m_gx.DrawLine(pn, nKneeX, nKneeY, nLabelX, nLabelY);
										}
									}
									else
									{
										// No conflict: the label sits level with the outer point
										// and the line runs straight out.
										nLabelY = nOuterY;
										m.m_gx.DrawLine(pn, nInnerX, nInnerY, nOuterX, nOuterY);
										m.m_gx.DrawLine(pn, nOuterX, nOuterY, nLabelX, nLabelY);
									}

									if (bLeft)
										nLeftLabelY = nLabelY + szLabel.Height;
									else
										nRightLabelY = nLabelY + szLabel.Height;
								}
								else
								{
									// Labels outside without lines
									GeometryUtils.GetRoundedPointOnEllipse(dMiddle, nEllipseWidth, nEllipseHeight, nPointX + nOffsetX, nPointY + nOffsetY,
										out nLabelX, out nLabelY);
									// Without lines the label touches the rim at the middle angle.
									// Its box extends leftward on the left side and upward when
									// the middle angle is above 180, so it stays outside the pie.
									rcLabel.Size = szLabel;
									if (bLeft)
									{
										eSAHorizontal = StringAlignment.Far;
										rcLabel.X = nLabelX - szLabel.Width;
									}
									else
									{
										eSAHorizontal = StringAlignment.Near;
										rcLabel.X = nLabelX;
									}

									if (dMiddle > 180)
									{
										eSAVertical = StringAlignment.Far;
										rcLabel.Y = nLabelY - szLabel.Height;
									}
									else
									{
										eSAVertical = StringAlignment.Near;
										rcLabel.Y = nLabelY;
									}

									// In 3D, labels with a middle angle below 180 are pushed down
									// past the side wall.
									if (bShow3D && dMiddle < 180)
									{
										rcLabel.Y += nLabelDist + 1;
										nLabelY += nLabelDist + 1;
									}

									// Moves the label away from the previous one
									Rectangle rcOverlap = Rectangle.Intersect(rcLastLabel, rcLabel);
									if (!rcOverlap.IsEmpty)
									{
										int nShift;
										if (dMiddle >= 45 && dMiddle < 135)
										{
											nShift = Math.Abs(rcLastLabel.Bottom - rcLabel.Top) + 1;
											nLabelY += nShift;
											rcLabel.Y += nShift;
										}
										else if (dMiddle >= 135 && dMiddle < 225)
										{
											nShift = Math.Abs(rcLastLabel.Left - rcLabel.Right) + 1;
											nLabelX -= nShift;
											rcLabel.X -= nShift;
										}
										else if (dMiddle >= 225 && dMiddle < 315)
										{
											nShift = Math.Abs(rcLastLabel.Top - rcLabel.Bottom) + 1;
											nLabelY -= nShift;
											rcLabel.Y -= nShift;
										}
										else
										{
											nShift = Math.Abs(rcLastLabel.Right - rcLabel.Left) + 1;
											nLabelX += nShift;
											rcLabel.X += nShift;
										}
									}
									rcLastLabel = rcLabel;
								}
							}

							pn.Dispose();
							DrawTextStyles eStyles = DrawTextStyles.None;
							if (m.m_attributesThis.pointLabels.richText)
								eStyles = DrawTextStyles.RichText;

							DrawText dt = new DrawText(m.m_attributesThis.pointLabels.textColor, eSAHorizontal, eSAVertical, eStyles);
							m.PaintPointLabel(dt, sLabel, new Point(nLabelX, nLabelY));
							dt.Dispose();
						}

						// The angle advances only for drawn slices, and direction-flip passes do
						// not advance it.
						dAngle += dSweep;
						m.EndLoop(0, 0);
					}
				}
				nPoint += nPoints + nDirection;
			}

			// Restores the caller's clip and disposes of the temporary region created when
			// bSquared was set.
			if (rgnClip != null)
			{
				m.m_gx.Clip = rgnOld;
				rgnClip.Dispose();
			}

			m.m_nValues -= nPoints - 1;
			m.m_currentPoint = m.m_lastPoint;
		}
		#endregion IPie

		#region IGalleryTypeHitTest
		bool IGalleryTypeHitTest.HitTest(int gallery, PaintMarkBase m, int x, int y, out IUIObject obj)
		{
			// Uses the same rectangle as Paint, then walks the slices from the start angle,
			// subtracting each slice's sweep, until the running edge drops below the clicked
			// angle.
			obj = null;
			if (m.m_dTotalSeries == 0)
				return false;

			bool bShow3D = m.IsFlag(AttributesFlags.Show3D);
			PercLabelInfo pli;
			int nPointX,
				nPointY,
				nEllipseWidth,
				nEllipseHeight,
				nLabelDist,
				nSliceSeparation;
			Rectangle rcT;
			bool bSquared;
			GetPieRectangle(m, out pli, out nPointX, out nPointY, out nEllipseWidth, out nEllipseHeight, out rcT, out bSquared,
				out nLabelDist, out nSliceSeparation);

			if (nEllipseWidth == 0 || nEllipseHeight == 0)
				return false;

			bool bExploded = m.m_attributesThis.sliceSeparation != 0 || m.IsMulti(MultiFlag.SeparateSlice) ||
				m_explodingMode != ExplodingMode.None;

			// y is flipped so angles grow counter-clockwise as in the painting math, and dividing
			// by the half-axes makes a point on the ellipse report its data angle.
			int dy = nPointY - y;
			int dx = x - nPointX;
			int nDistance = (int) Math.Sqrt((double) (dx * dx) + (double) (dy * dy));
			double dAngle = GeometryUtils.Atan2Degrees((double) dx / (double) nEllipseWidth, (double) dy / (double) nEllipseHeight);
			GeometryUtils.NormalizeAngleDouble(ref dAngle);
			IData id = m.m_scaleInfo.m_data;

			int nRotation = 0;
			if (!bExploded && bShow3D && m.m_engine3D.Rotated)
				nRotation = m.m_engine3D.AngleY;

			// Start of the first slice in this frame, shifted back by the 3D rotation when it
			// applies.
			double dStart = m_startAngle - nRotation;
			GeometryUtils.NormalizeAngleDouble(ref dStart);

			int nPoint = 0;
			// When the click angle is above the start, the walk must begin past 0. Sweeps are
			// subtracted until the edge goes negative, one slice is stepped back, and 360 is
			// added. With start 90, two 50% slices and a click at 120: 90-180 is below 0, so the
			// walk steps back to point 0 at 450. Then 270 is not below 120, but 90 is, so point 1
			// is hit.
			if (dAngle > dStart)
			{
				while (dStart >= 0)
				{
					dStart -= Math.Abs(DataValues.ZeroIfHidden(id.Y[m.m_currentSeries, nPoint]) / m.m_dTotalSeries * 360);
					nPoint++;
				}
				nPoint--;
				dStart += Math.Abs(DataValues.ZeroIfHidden(id.Y[m.m_currentSeries, nPoint]) / m.m_dTotalSeries * 360);
				dStart += 360;
			}

			for (; nPoint < id.Points; nPoint++)
			{
				double dValue = DataValues.ZeroIfHidden(id.Y[m.m_currentSeries, nPoint]);
				dStart -= Math.Abs(dValue / m.m_dTotalSeries * 360);
				if (dStart < dAngle)
				{
					int nOuter = 0,
						nInner = 0,
						nInnerX = 0,
						nInnerY = 0;
					m.SelectPoint(m.m_currentSeries, nPoint, false);
					int nSeparation = GetSliceSeparation((int) m.m_attributesThis.sliceSeparation, nPoint, id.Points);
					// An exploded slice moves outward, so its outer and inner radii both grow by
					// the separation percentage of each half-axis.
					if (nSeparation != 0)
					{
						nInnerX = nSeparation * nEllipseWidth / 100;
						nInnerY = nSeparation * nEllipseHeight / 100;
					}

					int nEdgeX, nEdgeY;
					GeometryUtils.GetRoundedPointOnEllipse(dAngle, nEllipseWidth + nInnerX, nEllipseHeight + nInnerY, 0, 0, out nEdgeX, out nEdgeY);
					nOuter = (int) Math.Sqrt((double) (nEdgeX * nEdgeX + nEdgeY * nEdgeY));

					// A doughnut's inner radius adds the hole, (100 - thickness)% of each
					// half-axis, on top of any separation.
					if (gallery == (int) Gallery.Doughnut)
					{
						nInnerX += nEllipseWidth * (100 - m_doughnutThickness) / 100;
						nInnerY += nEllipseHeight * (100 - m_doughnutThickness) / 100;
					}

					if (nInnerX != 0 || nInnerY != 0)
					{
						int nHoleX, nHoleY;
						GeometryUtils.GetRoundedPointOnEllipse(dAngle, nInnerX, nInnerY, 0, 0, out nHoleX, out nHoleY);
						nInner = (int) Math.Sqrt((double) (nHoleX * nHoleX + nHoleY * nHoleY));
					}

					// A point at a distance between the inner and outer radius at its angle lies
					// on the slice.
					if (nDistance <= nOuter && nDistance >= nInner)
					{
						m.m_currentPoint = nPoint;
						return true;
					}

					// Outside the ring, only a 3D pie at an angle of 180 or more can still report
					// a hit. m_currentPoint is set before the final test, even if it fails.
					if (!m.IsFlag(AttributesFlags.Show3D) || !(dAngle >= 180))
						return false;

					m.m_currentPoint = nPoint;
					return y + (nEdgeY - nPointY) <= nLabelDist;
				}
			}
			return false;
		}
		#endregion IGalleryTypeHitTest

		#region IRequiresAmbient

		/// <summary>
		/// Sets the ambient reference
		/// </summary>
		/// <param name="app">Reference passed to pie gallery</param>
		void IRequiresAmbient.SetAmbient(DravoTec.WinForms.Internal.IAmbient app)
		{
			fAmbient = app;
		}
		//

		/// <summary>
		/// Refreshes the chart
		/// </summary>
		private void RefreshChart()
		{
			// With no host, nothing is repainted and only the stored value changes.
			if (fAmbient != null)
			{
				fAmbient.Repaint(RepaintFlags.Renderize | RepaintFlags.CalcPaintInfo);
			}
		}
		//
		#endregion

		private void SetFlag(PieOptions flag, bool value)
		{
			if (value)
				m_flags |= flag;
			else
				m_flags &= ~flag;
			RefreshChart();
		}

		public override string ToString()
		{
			if (decription != null)
				return decription;
			return "Pie/Doughnut";
		}

		#region Public Properties

		/// <summary>
		/// Determines the margin of the labels of a pie gallery
		/// </summary>
		[	NotifyParentProperty(true),
			EldevexDescriptionAttribute("Pie.MaximumLabelMargin"),
			DefaultValue(70)
		]
		public int MaximumLabelMargin
		{
			get	{ return maximunLabelMargin; }
			// Clamped to 0..100; unlike the other setters, it does not request a repaint.
			set { maximunLabelMargin = Math.Max(0, Math.Min(value, 100)); }
		}
		//
		//
		/// <summary>
		/// Determines whether the pie/doughnut chart will be shown on a square or on a rectangle
		/// </summary>
		[	NotifyParentProperty(true),
			EldevexDescriptionAttribute("Pie.Square"),
			DefaultValue(true)
		]
		public bool	Square
		{
			get	{ return (m_flags & PieOptions.Square2) != 0; }
			set { SetFlag(PieOptions.Square2, value); }
		}
		//
		/// <summary>
		/// When true, draws a shadow to the bottom and right of Pie items
		/// </summary>
		[	NotifyParentProperty(true),
			EldevexDescriptionAttribute("Pie.Shadows"),
			DefaultValue(false)
		]
		public bool	Shadows
		{
			get	{ return (m_flags & PieOptions.Shadows2) != 0; }
			set { SetFlag(PieOptions.Shadows2, value); }
		}
		//
		/// <summary>
		/// Determines whether the pie/doughnut chart labels to will be shown inside it or on outside it
		/// </summary>
		[	NotifyParentProperty(true),
			EldevexDescriptionAttribute("Pie.LabelsInside"),
			DefaultValue(true)
		]
		public bool LabelsInside
		{
			get	{ return (m_flags & PieOptions.LabelsInside2) != 0; }
			set { SetFlag(PieOptions.LabelsInside2, value); }
		}
		//
		/// <summary>
		/// Determines whether the pie/doughnut chart show lines if the labels are shown outside of it
		/// </summary>
		[	NotifyParentProperty(true),
			EldevexDescriptionAttribute("Pie.ShowLines"),
			DefaultValue(true)
		]
		public bool	ShowLines
		{
			get	{ return (m_flags & PieOptions.ShowLines2) != 0; }
			set { SetFlag(PieOptions.ShowLines2, value); }
		}
		//
		/// <summary>
		/// Determines whether the slices of the pie/doughnut will be exploded from the pie
		/// </summary>
		[	NotifyParentProperty(true),
			EldevexDescriptionAttribute("Pie.ExplodingMode"),
			DefaultValue(ExplodingMode.None)
		]
		public ExplodingMode ExplodingMode
		{
			get	{ return m_explodingMode; }
			set { m_explodingMode = value; RefreshChart(); }
		}
		//
		/// <summary>
		/// Determines the distance between the slices
		/// </summary>
		[	NotifyParentProperty(true),
			EldevexDescriptionAttribute("Pie.SliceSeparation"),
			DefaultValue(20)
		]
		public int SliceSeparation
		{
			get	{ return m_sliceSeparation; }
			// Stored unclamped; GetPieRectangle and Paint use it as a percentage of the radius.
			set { m_sliceSeparation = value; RefreshChart(); }
		}

		[	NotifyParentProperty(true),
			EldevexDescriptionAttribute("Pie.Stacked"),
			DefaultValue(false)
		]
		public bool Stacked
		{
			get { return (this.m_flags & PieOptions.Stacked2) != 0; }
			set
			{
				// Besides the flag repaint, GetProperties depends on Stacked, so the global
				// gallery properties are rebuilt and a repaint that also recalculates the axes is
				// requested.
				this.SetFlag(PieOptions.Stacked2, value);
				//
				if (fAmbient != null)
				{
					AttributesBase global = fAmbient.GlobalAttributes;
					global.typeProp = global.galleryType.GetProperties((int)global.gallery);
					fAmbient.Repaint(RepaintFlags.Renderize | RepaintFlags.CalcPaintInfo | RepaintFlags.CalcAxis);
				}
			}
		}

		/// <summary>
		/// Determines the thickness of the ring when the doghnut mode is activated
		/// </summary>
		[	NotifyParentProperty(true),
			EldevexDescriptionAttribute("Pie.DoughnutThickness"),
			DefaultValue(50)
		]
		public int DoughnutThickness
		{
			get	{ return m_doughnutThickness; }
			// Clamped to 0..100, where 0 gives no visible ring and 100 gives no hole.
			set { m_doughnutThickness = Math.Max(0, Math.Min(value, 100)); RefreshChart(); }
		}
		//
		/// <summary>
		/// Determines the length of the line when the lines are beeing drawn because there is no room to draw the labels inside of the pie
		/// </summary>
		[	NotifyParentProperty(true),
			EldevexDescriptionAttribute("Pie.LabelLineBreak"),
			DefaultValue(10)
		]
		public int LabelLineBreak
		{
			get	{ return m_brokenLabelsLen; }
			// Changes both the label padding in GetPieRectangle and the leader segment length in
			// Paint.
			set { m_brokenLabelsLen = value; RefreshChart(); }
		}
		
		/// <summary>
		/// Determines the angle where the first slice of a pie/doughnut will be iniciated
		/// </summary>
		[	NotifyParentProperty(true),
			EldevexDescriptionAttribute("Pie.StartAngle"),
			DefaultValue(90)
		]
		public int StartAngle
		{
			get	{ return m_startAngle; }
			// Stored as given; Paint and HitTest normalise the angles they derive from it.
			set { m_startAngle = value; RefreshChart(); }
		}
	
		#endregion
	}
	#endregion	// Pie
}
