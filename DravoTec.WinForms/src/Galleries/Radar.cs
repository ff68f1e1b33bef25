/*
 * Draws a radar/polar chart gallery. Paint shrinks the chart rectangle to leave room for the
 * X-axis labels, squares and centers it, and works out an angular step. It then calls
 * DrawBackground for the sectors, spokes and rim labels and DrawAxisY for the value rings. Each
 * series is then traced point by point, with every value turned into a radius from the center.
 * DrawLine joins consecutive points and also paints fills, markers and point labels; in detection
 * mode it reports hits through ref parameters. The display options share one RadarOptions bit set
 * that is used by the properties, Serialize and the paint code; each setter asks the ambient host
 * to repaint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using DravoTec.WinForms;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Galleries
{
	/// <summary>
	/// 	<para>The Radar class is the object in charge of specifying the Radar gallery properties.</para>
	/// </summary>
	[System.ComponentModel.Design.Serialization.DesignerSerializer("DravoTec.Designer.GalleryObjSerializer,DravoTec.Designer, Version=7.0.1500.0", typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer))]
	public sealed class Radar : IGalleryType, IRequiresAmbient, IPersistable
	{
		/// <summary>
		/// Copied from the current point's attributes while a series is traced in Paint.
		/// </summary>
		private MarkerShape markerShape;
		private int markerSize;

		/// <summary>
		/// Bit set behind ShowLines, FillArea, Circular, Closed, Clockwise and Shadows; it starts
		/// as RadarOptions.Default.
		/// </summary>
		private RadarOptions options;
		/// <summary>
		/// Host given through SetAmbient; while it is null, Repaint does nothing.
		/// </summary>
		private IAmbient ambient;

		#region Construction

		/// <summary>
		/// 	<para>Initializes a new instance of the Radar class.</para>
		/// </summary>
		public Radar()
		{
			InitVars();
		}

		/// <summary>
		/// Restores only the options; the marker fields are left as they are. GetAttr calls it for
		/// the Reset attribute.
		/// </summary>
		private void InitVars()
		{
			options = RadarOptions.Default;
		}

		#endregion

		#region IGalleryType

		/// <summary>
		/// In flat mode each option bit goes through its own named entry with its own default (true
		/// for ShowLines, Closed and Clockwise, false for the others), and the rebuilt bits replace
		/// options. Otherwise the whole bit set goes through one entry whose default is
		/// RadarOptions.Default.
		/// </summary>
		void IPersistable.Serialize(bool write, IPersistBase persist)
		{
			if ((persist.Flags & PersFlags.Flat) != 0)
			{
				uint flags = (uint)options;
				flags = PaintUtils.SerializeFlags(persist, "ShowLines", flags, (uint)RadarOptions.ShowLines, true, true);
				flags = PaintUtils.SerializeFlags(persist, "FillArea", flags, (uint)RadarOptions.FillArea, false, true);
				flags = PaintUtils.SerializeFlags(persist, "Circular", flags, (uint)RadarOptions.Circular, false, true);
				flags = PaintUtils.SerializeFlags(persist, "Closed", flags, (uint)RadarOptions.Closed, true, true);
				flags = PaintUtils.SerializeFlags(persist, "Clockwise", flags, (uint)RadarOptions.Clockwise, true, true);
				flags = PaintUtils.SerializeFlags(persist, "Shadows", flags, (uint)RadarOptions.Shadows, false, true);
				options = (RadarOptions)flags;
				return;
			}
			options = (RadarOptions)persist.Serialize(null, options, RadarOptions.Default);
		}

		void IGalleryType.Reset()
		{
		}

		int IGalleryType.GetNumSeries(int index)
		{
			return 1;
		}

		/// <summary>
		/// Declares a connected, marker-capable XY gallery that needs a pen and takes no 3D,
		/// clustering or cross-tab.
		/// </summary>
		GalleryProp IGalleryType.GetProperties(int index)
		{
			return GalleryProp.NeedPen | GalleryProp.Connected |
				GalleryProp.Marker | GalleryProp.XY | GalleryProp.No3D | 
				GalleryProp.NoCluster | GalleryProp.NoCrossTab;
		}

		/// <summary>
		/// Reset restores the default options, and Highlight resolves the value with the Lines
		/// gallery's point rules; every other attribute yields null.
		/// </summary>
		object IGalleryType.GetAttr(int index, GalleryAttribute attribute, object value, PaintMarkBase paintMark)
		{
			switch (attribute) 
			{
				case GalleryAttribute.Reset:
					InitVars();
					return null;

				case GalleryAttribute.Highlight:
					return Chart.ResolvePointAttributes(Gallery.Lines, value);
			}
			return null;
		}

		/// <summary>
		/// By default r_previousPoint is 1 and r_needStep is 0. On a detection hit both outs are 0,
		/// and the hit series and point are left in pmb.
		/// </summary>
		void IGalleryType.Paint(int index, PaintMarkBase pmb, out int r_previousPoint, out int r_needStep)
		{
			r_previousPoint = 1;
			r_needStep = 0;
			IData data = pmb.m_scaleInfo.m_data;
			int pointTotalCount = data.Points;
			Rectangle rect = pmb.m_rcChart;
			Axis axisX = pmb.m_axisX;

			// The rectangle shrinks on every side by the widest label size, or by the point count
			// measured as text when there are no labels. For example, 400x300 with 30x12 labels
			// becomes 340x276.
			if (axisX.Visible)
			{
				ILabelCollection objLabels = axisX.GetLabelCollection();
				int intCount = objLabels.Count;
				Size sizeMax;
				if (intCount != 0)
				{
					bool bComp;
					sizeMax = objLabels.GetTextExtent(pmb.m_gx, axisX.Font, false, out bComp);
				}
				else
				{
					string strMax = string.Format(pmb.m_culture, "{0}", pointTotalCount);
					sizeMax = pmb.m_gx.MeasureString(strMax, axisX.Font).ToSize();
				}
				rect.Inflate((-sizeMax.Width), (-sizeMax.Height));
			}

			int X;
			int Y;
			int cW;
			int cH;
			// In the code below, X and Y serve as the center and cW and cH as radii. Clamping them
			// to 1 keeps a collapsed rectangle from giving a zero radius.
			PaintUtils.MakeSquareAndCenter(ref rect, out X, out Y, out cW, out cH, true);
			cW = Math.Max(cW, 1);
			cH = Math.Max(cH, 1);

			bool bUseXData = ((pmb.m_flags & PaintMarkFlags.UseXData) != 0);
			// A fixed axis step is taken as degrees. With X data the automatic step is 45;
			// otherwise the circle is split evenly, so 8 points give 45. A counterclockwise chart
			// negates the step.
			double dStep;
			if (!axisX.IsAutoStep)
				dStep = axisX.Step;
			else if (bUseXData)
				dStep = 45.0;
			else
				dStep = 360.0 / pointTotalCount;
			if (!Clockwise)
				dStep = -dStep;

			// DrawBackground returns the sector count that DrawAxisY uses to build its rings.
			// DrawAxisY returns false only for an empty or inverted Y range, and then no series is
			// drawn.
			int cPoints = DrawBackground(pmb, X, Y, cW, cH, rect, dStep);
			if (!DrawAxisY(pmb, X, Y, cW, cH, dStep, cPoints))
				return;

			// Without X data the first point starts at -90, the same direction as the 270 that the
			// background and rings start from. With X data, each point's own X value becomes its
			// angle.
			double angle = bUseXData ? 0.0 : -90.0;
			bool bFound = false;
			bool bStop = false;
			int hitSeries = 0;
			int hitPoint = 0;

			// bFound and bStop carry a detection hit across series so that the outer loop can quit
			// early.
			for (int currSeries = pmb.m_firstSeries; currSeries <= pmb.m_lastSeries; currSeries++)
			{
				pmb.m_currentSeries = currSeries;
				pmb.SelectSeries(currSeries);
				if (pmb.IsFlag(AttributesFlags.HideSeries))
					continue;

				bool bFirstHidden = false;
				int curX = 0, curY = 0;
				int lastX = 0, lastY = 0;
				int firstX = 0, firstY = 0;
				double lastValue = 0;
				double minY = pmb.m_minY;
				double maxY = pmb.m_maxY;
				// Pixels per value unit. For example, cW 100 with a Y range of 0 to 50 gives 2, so
				// a value of 20 lands 40 pixels from the center.
				double scale = cW / (maxY - minY);
				int currentPoint = 0;

				while (currentPoint < pointTotalCount)
				{
					pmb.m_currentPoint = currentPoint;
					pmb.BeginLoop();
					pmb.CreateGDIObjects(true);
					// A hit found on an earlier point becomes a stop on this one. An in-between
					// hit therefore lets one more point be placed before the loop breaks.
					bStop = bFound;
					double value = pmb.m_dValue;
					if (bUseXData)
						angle = Clockwise ? pmb.m_dXValue : -pmb.m_dXValue;
					GeometryUtils.NormalizeAngleDouble(ref angle);

					// A hidden first point ends tracing of the series at once. A later hidden
					// point draws no segment, only the previous point's marker and label at lastX,
					// lastY.
					if (DataValues.IsHiddenValue(value))
					{
						if (currentPoint == 0)
						{
							bFirstHidden = true;
							break;
						}
						if (!DataValues.IsHiddenValue(lastValue) &&
							!DrawLine(pmb, lastX, lastY, curX, curY, currSeries, currentPoint, currentPoint - 1, true, X, Y, ref hitSeries, ref hitPoint))
						{
							bFound = true;
							if ((pmb.m_flags & PaintMarkFlags.InBetween) == 0)
								bStop = true;
							if (bStop)
								break;
						}
					}
					else
					{
						// Values outside the Y range are not plotted and leave curX and curY at
						// the last plotted position; lastValue still records them.
						if (value <= maxY && value >= minY)
						{
							value -= minY;
							// Example: minY 10, value 30 and scale 2 give a radius of 40.
							int radius = (int)(value * scale);
							GeometryUtils.GetRoundedPointOnEllipse(angle, radius, radius, X, Y, out curX, out curY);
							// The first point is only remembered for the closing segment. Each
							// later point draws the segment from the previous point, and DrawLine
							// puts its marker at that previous point (P2 is currentPoint - 1).
							if (currentPoint == 0)
							{
								firstX = curX;
								firstY = curY;
							}
							else if (!DataValues.IsHiddenValue(lastValue) &&
								!DrawLine(pmb, lastX, lastY, curX, curY, currSeries, currentPoint, currentPoint - 1, false, X, Y, ref hitSeries, ref hitPoint))
							{
								bFound = true;
								if ((pmb.m_flags & PaintMarkFlags.InBetween) == 0)
									bStop = true;
								if (bStop)
									break;
							}
						}
						lastX = curX;
						lastY = curY;
						markerShape = pmb.m_attributesThis.markerShape;
						markerSize = pmb.m_attributesThis.markerSize;
						if (bStop)
							break;
					}

					lastValue = value;
					angle += dStep;
					pmb.EndLoop(0, 0);
					currentPoint++;
				}

				// After a full pass, a stop ends all series and a hidden last value skips the
				// closing step. In an open chart the closing call becomes a zero-length segment at
				// the last point, so only that point's marker and label appear.
				if (!bFirstHidden)
				{
					if (bStop)
						break;
					if (DataValues.IsHiddenValue(lastValue))
						continue;
					pmb.BeginLoop();
					pmb.CreateGDIObjects(true);
					if (!Closed)
					{
						firstX = curX;
						firstY = curY;
					}
				}

				// Draws the closing segment together with the last point's marker; a detection hit
				// here stops all series.
				if (!DrawLine(pmb, curX, curY, firstX, firstY, currSeries, pmb.m_currentPoint, pmb.m_currentPoint, bFirstHidden, X, Y, ref hitSeries, ref hitPoint))
				{
					bFound = true;
					break;
				}
				pmb.EndLoop(0, 0);

				// The closing segment ends on the first point after that point's marker was
				// painted, so in a closed chart the marker is drawn again on top. The -1 passed as
				// P2 keeps the point label from being painted twice.
				if (bFirstHidden || pmb.m_bDetecting || !Closed)
					continue;

				pmb.m_currentPoint = 0;
				pmb.SelectPoint(currSeries, 0, true);
				pmb.BeginLoop();
				pmb.CreateGDIObjects(true);
				DrawLine(pmb, firstX, firstY, firstX, firstY, currSeries, 0, -1, true, X, Y, ref hitSeries, ref hitPoint);
				pmb.EndLoop(0, 0);
			}

			// On a hit, the hit series and point replace the current ones and both outs become 0.
			if (bFound)
			{
				pmb.m_currentSeries = hitSeries;
				pmb.m_currentPoint = hitPoint;
				r_needStep = 0;
				r_previousPoint = 0;
				return;
			}

			// With no hit, m_nValues drops by all but one point (12 points take off 11) and the
			// current point moves to the last point.
			pmb.m_nValues -= pointTotalCount - 1;
			pmb.m_currentPoint = pmb.m_lastPoint;
		}

		/// <summary>
		/// Returns the sector count, which Paint passes on to DrawAxisY. In detection mode only the
		/// angle walk and the count are computed; nothing is painted.
		/// </summary>
		private int DrawBackground(PaintMarkBase pmb, int X, int Y, int cW, int cH, Rectangle rect, double angleStep)
		{
			Axis axisX = pmb.m_axisX;
			bool bMonochrome = pmb.IsStyle(ChartStyles.Monochrome);
			int zMax = pmb.m_scaleInfo.m_zMax;

			Point[] vertexs = new Point[3];
			vertexs[0].X = X;
			vertexs[0].Y = Y;
			bool bCircular = Circular;
			bool bShadows = Shadows;

			Color clrPoint = pmb.InsideColor;
			// The count is truncated: a step of 45 gives 8 sectors, and a step of 50 gives 7.
			int cPoints = (int)Math.Abs(360.0 / angleStep);
			int stepR;
			int stepG;
			int stepB;
			// Each shaded sector moves every color channel by 1/(cPoints + 1) of the inside color.
			// For example, red 200 with 8 sectors gives a step of 22.
			if (bShadows && clrPoint.A != 0 && !bMonochrome)
			{
				stepR = clrPoint.R / (cPoints + 1);
				stepG = clrPoint.G / (cPoints + 1);
				stepB = clrPoint.B / (cPoints + 1);
			}
			else
			{
				// A transparent inside color or monochrome style turns shading off for this paint.
				bShadows = false;
				stepR = 0;
				stepG = 0;
				stepB = 0;
			}

			Brush brushBack = new SolidBrush(clrPoint);
			Pen penAxisX = axisX.Line.CreatePen(Color.Empty);
			Pen penAxisY = pmb.m_axisY.Line.CreatePen(Color.Empty);

			// Without shading, a circular chart is filled once as a whole ellipse. With shading,
			// the fill comes from one pie per sector in the loop instead.
			if (bCircular && !pmb.m_bDetecting)
			{
				if (!bShadows)
					pmb.m_gx.FillEllipse(brushBack, rect.Left, rect.Top, cW * 2, cH * 2);
				pmb.m_gx.DrawEllipse(penAxisX, rect.Left, rect.Top, cW * 2, cH * 2);
			}

			GridLine grid = axisX.Grids.Major;
			bool bDrawGrid = grid.Visible;
			Pen penBackLine = null;
			if (bDrawGrid)
				penBackLine = pmb.CreatePen(grid, ElementColor.Element);

			ILabelCollection objLabels = axisX.GetLabelCollection();
			int intCount = objLabels.Count;
			int firstLabel = axisX.FirstLabel;
			Font fontLabel = axisX.Font;
			Color colorText = bMonochrome ? Color.Black : axisX.TextColor;
			double angle = ((pmb.m_flags & PaintMarkFlags.UseXData) != 0) ? 0 : 270;
			int labelStep = axisX.IsAutoStep ? 1 : (int)axisX.Step;

			Color clrFill = clrPoint;
			Brush brushFill = brushBack;
			pmb.m_gx.CurrentObject = null;
			int lastX;
			int lastY;
			GeometryUtils.GetRoundedPointOnEllipse(angle, cW, cH, X, Y, out lastX, out lastY);

			for (int i = 0; i < cPoints; i++)
			{
				// A sector gets a label when i + 1 + labelStep - firstLabel divides by labelStep.
				// With step 3 and firstLabel 0, that is i = 2, 5, 8.
				bool bShowLabel = !pmb.m_bDetecting && axisX.Visible &&
					((i + 1 + (labelStep - firstLabel)) % labelStep == 0);
				if (bShowLabel)
					DrawAxisLabelX(pmb, cPoints, objLabels, intCount, fontLabel, colorText, lastX, lastY, zMax, angle, i);

				angle += angleStep;
				GeometryUtils.NormalizeAngleDouble(ref angle);
				int x;
				int y;
				GeometryUtils.GetRoundedPointOnEllipse(angle, cW, cH, X, Y, out x, out y);
				vertexs[1].X = lastX;
				vertexs[1].Y = lastY;
				vertexs[2].X = x;
				vertexs[2].Y = y;
				if (Clockwise)
					PaintUtils.SwapPoints(ref vertexs[1], ref vertexs[2]);
				lastX = x;
				lastY = y;

				if (!pmb.m_bDetecting)
				{
					// Each shaded sector gets its own brush, which is disposed after use;
					// otherwise the shared background brush is reused.
					if (bShadows)
						brushFill = new SolidBrush(clrFill);

					if (bCircular)
					{
						if (bShadows)
							pmb.m_gx.FillPie(brushFill, rect, angle - angleStep, angleStep);
					}
					else
					{
						pmb.m_gx.FillPolygon(brushFill, vertexs);
						pmb.m_gx.DrawLine(penAxisX, vertexs[1].X, vertexs[1].Y, vertexs[2].X, vertexs[2].Y);
					}

					if (bShadows)
						brushFill.Dispose();

					// Spoke from the center to the new rim point, drawn only where a label is
					// shown. The first spoke uses the Y-axis pen and the rest use the X grid pen.
					if ((i == 0 || bDrawGrid) && bShowLabel)
						pmb.m_gx.DrawLine((i == 0) ? penAxisY : penBackLine, X, Y, lastX, lastY);
				}

				if (bShadows)
				{
					// The first half of the sectors darken step by step, and the rest lighten back
					// toward the inside color.
					if (i < (cPoints + 1) / 2)
						clrFill = PaintUtils.ColorFromArgb(clrPoint.A, clrFill.R - stepR, clrFill.G - stepG, clrFill.B - stepB);
					else if (i != cPoints)
						clrFill = PaintUtils.ColorFromArgb(clrPoint.A, clrFill.R + stepR, clrFill.G + stepG, clrFill.B + stepB);
					else
						clrFill = clrPoint;
				}
			}

			penAxisX.Dispose();
			penAxisY.Dispose();
			if (penBackLine != null)
				penBackLine.Dispose();
			brushBack.Dispose();
			return cPoints;
		}

		/// <summary>
		/// Labels at 90 or 270 are centered and those between them are right-aligned. Labels at 180
		/// or more anchor on their far line edge.
		/// </summary>
		private static void DrawAxisLabelX(PaintMarkBase pmb, int cPoints, ILabelCollection objLabels, int intCount,
			Font fontLabel, Color colorText, int x, int y, int zMax, double angle, int index)
		{
			StringAlignment alignment = StringAlignment.Near;
			if (angle == 270 || angle == 90)
				alignment = StringAlignment.Center;
			else if (angle >= 90 && angle <= 270)
				alignment = StringAlignment.Far;
			StringAlignment lineAlignment = (angle >= 180) ? StringAlignment.Far : StringAlignment.Near;

			string label;
			// The label text comes from the axis labels if any exist. Otherwise X data shows
			// degrees (index 2 of 8 gives 90°) and plain data shows the 1-based index, and the
			// axis label event may then replace the text.
			if (intCount != 0)
				label = objLabels[index];
			else if ((pmb.m_flags & PaintMarkFlags.UseXData) != 0)
				label = string.Format(pmb.m_culture, "{0}°", index * 360 / cPoints);
			else
				label = string.Format(pmb.m_culture, "{0}", index + 1);

			label = pmb.GetAxisLabelFromEvent(pmb.m_axisX, label);
			DrawText txt = new DrawText(colorText, alignment, lineAlignment);
			txt.DrawString(pmb.m_gx, fontLabel, label, new Point(x, y));
			txt.Dispose();
		}

		/// <summary>
		/// Returns false only when the Y range is empty or inverted. A hidden axis, detection mode,
		/// or a step that stays non-positive after layout all return true without drawing.
		/// </summary>
		private bool DrawAxisY(PaintMarkBase pmb, int X, int Y, int cW, int cH, double angleStep, int cPoints)
		{
			double minVal = pmb.m_minY;
			double maxVal = pmb.m_maxY;
			if (minVal >= maxVal)
				return false;

			Axis axisY = pmb.m_axisY;
			AxisStyles style = axisY.Style;
			if ((style & AxisStyles.Hide) != 0)
				return true;
			if (pmb.m_bDetecting)
				return true;

			// If no step is known yet, the label layout is computed against cH to obtain one.
			double step = axisY.CurrentStep;
			if (step <= 0)
			{
				axisY.ComputeLabelLayout(pmb.m_scaleInfo, pmb.m_gx, cH, true);
				step = axisY.CurrentStep;
			}
			if (!(step > 0))
				return true;

			ValueFormat fmtLabels = axisY.LabelsFormat;
			Font fontLabel = axisY.Font;
			bool bMonochrome = pmb.IsStyle(ChartStyles.Monochrome);
			ILabelCollection labels = axisY.GetLabelCollection();
			int intLabelCount = labels.Count;
			Color colorText = bMonochrome ? Color.Black : axisY.TextColor;

			GridLine grid = axisY.Grids.Major;
			bool bDrawGrid = grid.Visible;
			Pen penGrid = pmb.CreatePen(grid, ElementColor.Element);
			DrawText txt = new DrawText(colorText, StringAlignment.Near, StringAlignment.Near);
			double scale = cW / (maxVal - minVal);
			int labelHeight = pmb.m_gx.MeasureString(fmtLabels.FormatNumber(pmb.m_maxY), fontLabel).ToSize().Height;
			int lastX = 0;
			int lastY = 0;

			// Rings are placed at whole steps above the minimum. For example, a range of 0 to 100
			// with step 25 gives rings at 25, 50, 75 and 100.
			for (double labelValue = minVal + step; labelValue <= maxVal; labelValue += step)
			{
				double angle = 270;
				int radius = (int)((labelValue - minVal) * scale);
				// Walks cPoints + 1 vertices from 270 so that the last segment closes the ring.
				// The first vertex gets the label and a tick, and later vertices draw grid
				// segments only when the grid is visible.
				for (int i = 0; i <= cPoints; i++)
				{
					int x;
					int y;
					GeometryUtils.GetRoundedPointOnEllipse(angle, radius, radius, X, Y, out x, out y);
					if (i == 0)
					{
						string label;
						if (intLabelCount == 0)
							label = fmtLabels.FormatNumber(labelValue);
						else
						{
							// Example: value 50, minimum 0 and LabelValue 25 give 2.1, which
							// floors to label index 2.
							int arrayIndex = (int)GeometryUtils.FloorWithTolerance((labelValue - minVal) / axisY.LabelValue + 0.1);
							label = labels[arrayIndex];
						}
						label = pmb.GetAxisLabelFromEvent(axisY, label);
						// The label sits 4 pixels right of the ring and is centered vertically on
						// it.
						txt.DrawString(pmb.m_gx, fontLabel, label, new Point(x + 4, y - labelHeight / 2));
						pmb.m_gx.DrawLine(penGrid, x - 2, y, x + 2, y);
					}
					else if (bDrawGrid)
						pmb.m_gx.DrawLine(penGrid, lastX, lastY, x, y);
					else
						break;

					angle += angleStep;
					lastX = x;
					lastY = y;
					}
			}

			txt.Dispose();
			penGrid.Dispose();
			return true;
		}

		/// <summary>
		/// The cW and cH parameters receive the center point from Paint. Returns false when
		/// detection hits the segment or the marker, after writing S and P2 to the ref outputs.
		/// </summary>
		private bool DrawLine(PaintMarkBase pmb, int x, int y, int x1, int y1, int S, int P1, int P2, 
			bool bNoSegment, int cW, int cH, 
			ref int r_hitSeries, ref int r_hitPoint)
		{
			bool bHit = false;
			bool bDetecting = pmb.m_bDetecting;

			if (!bNoSegment)
			{
				pmb.SelectSeriesPointUIObject(S, P1);
				// Fills the triangle formed by the segment and the center.
				if (FillArea)
				{
					Point[] vertexs = new Point[3];
					vertexs[0].X = x;
					vertexs[0].Y = y;
					vertexs[1].X = x1;
					vertexs[1].Y = y1;
					vertexs[2].X = cW;
					vertexs[2].Y = cH;
					pmb.m_gx.FillPolygon(pmb.m_brushFill, vertexs);
				}
				if (ShowLines)
					pmb.m_gx.DrawLine(pmb.m_penBorder, x, y, x1, y1);
				// A segment hit is recorded with InBetween set, and the marker is still checked
				// afterwards.
				if (bDetecting && pmb.DetectCheck())
				{
					r_hitSeries = S;
					r_hitPoint = P2;
					pmb.m_flags |= PaintMarkFlags.InBetween;
					bHit = true;
					pmb.ResetDetect();
				}
			}

			int P = P1;
			int n;
			// A positive markerStep n marks every nth point, with 0 treated as 1. A negative step
			// -n shifts P by n - 1, so -3 marks points 1, 4, 7 and so on.
			if (pmb.m_attributesThis.markerStep >= 0)
				n = Math.Max(pmb.m_attributesThis.markerStep, (short)1);
			else
			{
				n = -pmb.m_attributesThis.markerStep;
				P += n - 1;
			}

			if (pmb.m_attributesThis.markerShape != MarkerShape.None && (P % n) == 0)
			{
				if ((pmb.m_flags & (PaintMarkFlags.HighlightPoint | PaintMarkFlags.HighlightMarker)) != 0 &&
					pmb.SelectPoint(pmb.m_currentSeries, P2, false))
					pmb.CreateGDIObjects(true);

				pmb.SelectSeriesPointUIObject(S, P2);
				pmb.DrawMarker(x, y, 0);
				if (bDetecting && pmb.DetectCheck())
				{
					// A marker hit takes precedence over a segment hit: it clears InBetween and
					// returns at once.
					pmb.m_flags &= ~PaintMarkFlags.InBetween;
					r_hitSeries = S;
					r_hitPoint = P2;
					return false;
				}
			}

			// While detecting, the result is false only when the segment was hit.
			if (bDetecting)
				return !bHit;

			pmb.m_gx.CurrentObject = null;
			// A P2 of -1 suppresses the point label, and the second argument is true when P2
			// differs from P1.
			if (pmb.m_attributesThis.pointLabels.visible && P2 != -1)
				pmb.PaintCurrentPointLabel(new Point(x, y), !(P2 == P1));
			return true;
		}

		#endregion

		#region IRequiresAmbient Members

		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			this.ambient = ambient;
		}

		#endregion

		/// <summary>
		/// Every option change goes through here, so each setter both flips its bit and triggers a
		/// repaint.
		/// </summary>
		private void SetFlag(RadarOptions flag, bool value)
		{
			if (value)
				options |= flag;
			else
				options &= ~flag;
			Repaint();
		}

		/// <summary>
		/// Redraws the gallery without a refresh, and only once an ambient has been set.
		/// </summary>
		private void Repaint()
		{
			if (this.ambient != null)
			{
				this.ambient.Repaint(RepaintFlags.DrawGallery | RepaintFlags.NoRefresh);
			}
		}

		#region Public Properties

		#region ShowLines

		/// <summary>
		/// 	<para>Gets or sets whether the lines between points must be visible.</para>
		/// </summary>
		/// <value>
		/// 	<para>True or False depending if the lines must be visible or not. (default = True)</para>
		/// </value>
		[EldevexDescription("Radar.ShowLines")]
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool ShowLines
		{
			get
			{
				return ((options & RadarOptions.ShowLines) != 0);
			}
			set
			{
				SetFlag(RadarOptions.ShowLines, value);
			}
		}
		#endregion

		#region FillArea

		/// <summary>
		/// 	<para>Gets or sets whether the areas must be filled or not.</para>
		/// </summary>
		/// <value>
		/// 	<para>True or False depending if the areas must be filled or not. (default = False)</para>
		/// </value>
		[EldevexDescription("Radar.FillArea")]
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool FillArea
		{
			get
			{
				return ((options & RadarOptions.FillArea) != 0);
			}
			set
			{
				SetFlag(RadarOptions.FillArea, value);
			}
		}
		#endregion

		#region Circular

		/// <summary>
		/// 	<para>Gets or sets whether the areas must be rounded or not.</para>
		/// </summary>
		/// <value>
		/// 	<para>True or False depending if the areas must be rounded or not. (default = False)</para>
		/// </value>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool Circular
		{
			get
			{
				return ((options & RadarOptions.Circular) != 0);
			}
			set
			{
				SetFlag(RadarOptions.Circular, value);
			}
		}
		#endregion

		#region Closed

		/// <summary>
		/// 	<para>Gets or sets whether the graph is to be closed.</para>
		/// </summary>
		/// <value>
		/// 	<para>True if the graph is to be closed. (default = True)</para>
		/// </value>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool Closed
		{
			get
			{
				return ((options & RadarOptions.Closed) != 0);
			}
			set
			{
				SetFlag(RadarOptions.Closed, value);
			}
		}
		#endregion

		#region Shadows

		/// <summary>
		/// 	<para>Gets or sets whether or not shadows are to be shown for the background sectors.</para>
		/// </summary>
		/// <value>
		/// 	<para>True if shadows are to be shown. (default = False)</para>
		/// </value>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool Shadows
		{
			get
			{
				return ((options & RadarOptions.Shadows) != 0);
			}
			set
			{
				SetFlag(RadarOptions.Shadows, value);
			}
		}
		#endregion

		#region Clockwise

		/// <summary>
		/// 	<para>Gets or sets whether the the points go clockwise.</para>
		/// </summary>
		/// <value>
		/// 	<para>True if the points go clockwise. (default = True)</para>
		/// </value>
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		public bool Clockwise
		{
			get
			{
				// Clockwise sets the sign of Paint's angle step, negates X-data angles and swaps
				// the wedge vertex order in DrawBackground.
				return ((options & RadarOptions.Clockwise) != 0);
			}
			set
			{
				SetFlag(RadarOptions.Clockwise, value);
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// 	<para>Override of the ToString method to provide a description of the gallery.</para>
		/// </summary>
		/// <returns>
		/// 	<para>This method returns the object description as a string.</para>
		/// </returns>
		public override string ToString()
		{
			return "Radar / Polar";
		}
	}
}
