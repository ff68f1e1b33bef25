/*
 * Draws one axis's tick marks, grid lines, interlaced bands and tick labels, walking the scale
 * from dMin to dMax in steps supplied by the axis's auto-layout. PaintAxis runs a minor pass first
 * when a distinct minor step exists, then a major pass, so major lines are drawn over minor ones.
 * Per-pass state lives in the caller's axisAttributes and apInfo, which the loop updates and later
 * reads back. Optional sections can restyle each step, and after a positive scale break the walk
 * continues downward from zero. In detection mode it paints no grid and stops at the first label
 * hit.
 */
using System;
using System.Drawing;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	public abstract partial class Axis : AxisSectionBase, IPersistable, ILegendItemCollection, IScrollBarContainer, IUIObjPaint, IUIObjectTrack, IHighlightObject, IRequiresAmbient, IRequiresIndex, IDisposable
	{
		private void PaintAxis(PaintMarkBase paint, Rectangle[] rcArray, RepaintFlags repaint, AxisPaint flags, ref SectionAttributes axisAttributes, ref AxisPaintInfo apInfo, double dMin, double dMax)
		{
			SeriesMarkPainter painter = paint as SeriesMarkPainter;
			IGraphicsEx gx = painter.m_gx;
			ScaleInfoBase scaleInfo = painter.m_scaleInfo;
			bool b3D = painter.IsFlag(AttributesFlags.Show3D);
			SmoothFlags savedSmooth = gx.Smooth;

			// Ticks at the plot rectangle's first and last edges are skipped unless these flags
			// allow them; a repaint of this axis's side of the rectangle enables both.
			bool bPaintFirst = (painter.m_axesStyle == AxesStyle.None) || (b3D && (painter.m_axesStyle == AxesStyle.Math));
			int xAxis = 0;
			int yAxis = 0;

			if (apInfo.bHorz)
			{
				if (apInfo.bAxis2)
				{
					if ((repaint & RepaintFlags.Top) != 0)
						bPaintFirst = true;
				}
				else if ((repaint & RepaintFlags.Bottom) != 0)
					bPaintFirst = true;

				yAxis = apInfo.xyAxis;
				apInfo.yGap = apInfo.nGap;
				// In 3D, the first axis of a group that is not on the z wall offsets by the wall
				// thickness rather than by the tick length.
				if (b3D && (apInfo.zAxis != scaleInfo.m_zWall) && apInfo.bFirstInGroup && (apInfo.nWall != 0))
					apInfo.yGap += apInfo.nWall;
				else
					apInfo.yGap += apInfo.nTick;
			}
			else
			{
				if (apInfo.bAxis2)
				{
					if ((repaint & RepaintFlags.Right) != 0)
						bPaintFirst = true;
				}
				else if ((repaint & RepaintFlags.Left) != 0)
					bPaintFirst = true;

				xAxis = apInfo.xyAxis;
				apInfo.xGap = apInfo.nGap;
				if (b3D && (apInfo.zAxis != scaleInfo.m_zWall) && apInfo.bFirstInGroup && (apInfo.nWall != 0))
					apInfo.xGap -= scaleInfo.m_x3DSig * apInfo.nWall;
				else
					apInfo.xGap += apInfo.nTick;
			}

			bool bPaintLast = bPaintFirst || (painter.m_axesStyle == AxesStyle.Math);
			bool bXAxisData = ShouldMeasure(scaleInfo.m_bUseXData);
			double dHalf = 0;
			// Category x-data ticks sit at half units. For dMin 0 and dMax 10, the walk starts at
			// 0.5 and ends at 9.5.
			if (bXAxisData)
			{
				dHalf = 0.5;
				dMax -= dHalf;
			}

			bool bMajor = (minorStepValue == stepValue) || (minorStepValue == 0d);
			bool bRepeat = true;

			while (bRepeat)
			{
				bool bShowLabels;
				int nFirstLabel;
				double dStep;
				GridLine grid;

				if (bMajor)
				{
					bShowLabels = ((styles & AxisStyles.HideText) == 0) && ((flags & AxisPaint.Labels) != 0);
					nFirstLabel = firstLabelIndex;
					dStep = stepValue;
					grid = Grids.Major;
					bRepeat = false;
				}
				else
				{
					bShowLabels = false;
					nFirstLabel = 0;
					dStep = minorStepValue;
					grid = Grids.Minor;
				}

				axisAttributes.ReadGridInfo(painter, grid, apInfo.highlightGridState);
				axisAttributes.major = bMajor;

				if (painter.m_bDetecting)
					axisAttributes.showGrid = false;

				// The grid is drawn only in the pass whose layer matches GridFront: the back pass
				// when it is clear, the front pass when it is set.
				if (apInfo.back)
				{
					if ((styles & AxisStyles.GridFront) != 0)
						axisAttributes.showGrid = false;
				}
				else
				{
					if ((styles & AxisStyles.GridFront) == 0)
						axisAttributes.showGrid = false;
				}

				apInfo.lastLabelIndex = -1;
				apInfo.labelOffset = 0;

				int nRealTimeOffset = 0;
				double dRealTimeHalf = 0;

				if (bXAxisData)
				{
					dRealTimeHalf = dHalf;
					nRealTimeOffset = scaleInfo.m_data.RealTimeDataOffset;
					apInfo.labelOffset = scaleInfo.m_data.RealTimeLabelOffset;
				}

				bool bBreak = HasPositiveBreak();
				double dValue = bBreak ? 0d : dMin + dHalf;
				bool bCentered = bMajor && ((styles & AxisStyles.Centered) != 0);

				double dLimit = TransformValue(bBreak ? 0d : apInfo.paintMin + dHalf);
				// dStep here is the distance from the start value to the first tick. Inside the
				// loop it is the step just taken. Negative results clamp to zero.
				dStep = Math.Max(autoLayout.GetLabelPosition(TransformValue(dValue), dLimit, dStep, ref bCentered), 0d);

				bool bShowEnds = ((styles & AxisStyles.ShowEnds) != 0) || bCentered;
				int nTickLength = apInfo.nTick;
				// Minor ticks are half length, using integer division: 6 becomes 3.
				if (!bMajor)
					nTickLength /= 2;

				apInfo.gridOffset = 0d;
				if (bCentered)
				{
					if (bXAxisData)
						apInfo.gridOffset = dHalf;

					if (((styles & AxisStyles.LongTick) != 0) && bMajor && !painter.m_rotatedView)
					{
						if (apInfo.nTick >= 0)
							nTickLength += apInfo.labelPixels;
						else
							nTickLength -= apInfo.labelPixels;
					}
				}

				// On a linear axis, a first-label index moves the first tick. Index 3 with a minor
				// step of 0.5 gives 1.5, or 0.5 for x data.
				if ((logBaseValue == 0d) && (nFirstLabel != 0))
				{
					double dFirst = nFirstLabel;
					if (minorStepValue > 0d)
						dFirst *= minorStepValue;

					if (bXAxisData)
						dStep = dFirst - 1d;
					else
						dStep = dFirst;
				}

				apInfo.dataOffset = 0d;

				if (bXAxisData && (nRealTimeOffset != 0))
				{
					double dRealTimeSpan = Math.Abs(stepValue);

					// Both terms are offsets reduced modulo the major span. With a real-time
					// offset of 7, label offset 0 and span 5, dataOffset is 2, iRestGrid is 2 and
					// dStep grows by 3, so the grid stays aligned as data scrolls.
					apInfo.dataOffset = nRealTimeOffset - apInfo.labelOffset - GeometryUtils.FloorWithTolerance((nRealTimeOffset - apInfo.labelOffset) / dRealTimeSpan) * dRealTimeSpan;
					int iRestGrid = (int) (nRealTimeOffset - GeometryUtils.FloorWithTolerance(nRealTimeOffset / dRealTimeSpan) * dRealTimeSpan);
					if (iRestGrid != 0) //get right grid span
						dStep += dRealTimeSpan - iRestGrid;
				}

				dValue += dStep;
				// nIndex counts steps; its parity selects the interlaced bands.
				int nIndex = (int) (dMin + dHalf);

				if (sections != null)
					sections.Reset(false);

				int xyPixel = 0;
				int xyFirst = bCentered ? ValueToPixel(dMin) : 0;
				int xyLast = xyFirst;
				bool bMinDone = false;
				bool bMaxDone = false;
				int sign = 1;
				bool bFirst = true;

				for (;;)
				{
					// Overshoot tolerance is one thousandth of the step, with the walk's sign: a
					// step of 2 gives 0.002.
					double dPrec = sign * (dStep / 1000d);
					bool bForced = false;

					if (dValue > dMax + dPrec)
					{
						// ShowEnds forces one tick exactly at dMax unless the previous tick
						// already landed there. With dMax 9.5, dValue 11 and step 2, dStep becomes
						// 0.5 and dValue becomes 9.5.
						if (bShowEnds && !bMaxDone && (dValue != dMax + dStep))
						{
							dStep = dMax - (dValue - dStep);
							bMaxDone = true;
							dValue = dMax;
							xyLast = xyPixel;
							bForced = true;
						}
						else
						{
							if (!bBreak)
								break;

							// continue on the other side of the break
							dValue = -dStep;
							dStep = -dStep;
							sign = -1;
							nIndex = 1;

							if (sections != null)
							{
								sections.RestoreAttributes(ref axisAttributes);
								sections.Reset(true);
							}
							continue;
						}
					}

					if (dValue < dMin - dPrec)
					{
						// This mirrors the dMax case: one forced tick at dMin, unless the last
						// tick was already on it.
						if (!bShowEnds || bMinDone || (dValue == dMin + dStep))
							break;

						dValue = dMin;
						bMinDone = true;
						xyLast = xyPixel;
						bForced = true;
					}

					double dLabelOffset = apInfo.dataOffset;
					double dLabelValue = dValue + apInfo.labelOffset + apInfo.dataOffset;
					bool bRound;
					bool bLabel;
					// Auto-layout supplies the next step, the rounding choice and whether this
					// value gets a label. The label value is then converted into display units.
					double dNextStep = sign * Math.Max(autoLayout.GetLabelValue(dValue, dMax, out bRound, out bLabel, ref dLabelValue), 0d);
					dLabelValue = dLabelValue * formatScale / scaleUnitValue;

					if (sections != null)
						apInfo.axisSection = sections.PaintNextSection(painter, flags, this, bMajor, dLabelValue, ref axisAttributes);

					bool bTicks = axisAttributes.tickMark != TickMark.None;
					bool bInterlace = bMajor && axisAttributes.interlaced && apInfo.back && !painter.m_bDetecting;

					// Every other band is filled, with parity shifted by the real-time offset. The
					// range is ordered low to high for either direction.
					if (bInterlace && ((nIndex & 1) != (nRealTimeOffset & 1)))
					{
						Brush brush = new SolidBrush(axisAttributes.colorInterlaced);
						if (sign >= 0)
							painter.FillAxisRange(brush, axisAttributes.colorInterlaced, dValue + apInfo.gridOffset, dValue + apInfo.gridOffset + dNextStep, this);
						else
							painter.FillAxisRange(brush, axisAttributes.colorInterlaced, dValue + dNextStep + apInfo.gridOffset, dValue + apInfo.gridOffset, this);
						brush.Dispose();
					}

					object oCurrentObject = gx.CurrentObject;
					// Tick and grid drawing runs with no current object on gx; the object is
					// restored before labels are painted.
					gx.CurrentObject = null;
					xyPixel = ValueToPixel(scaleInfo, dValue + apInfo.gridOffset);

					// Dashed lines are drawn unsmoothed, and the saved mode is restored right
					// after.
					if (axisAttributes.dashLine)
						gx.Smooth = SmoothFlags.None;

					if (apInfo.bHorz)
					{
						xAxis = xyPixel;
						if ((bTicks || axisAttributes.showGrid)
							&& (bPaintLast || (xAxis < rcArray[apInfo.nRectangleIndex].Right - 1))
							&& (bPaintFirst || (xAxis > rcArray[apInfo.nRectangleIndex].Left + 1)))
							PaintMirroredTickMarks(painter, ref apInfo, xAxis, ref axisAttributes, nTickLength);
					}
					else
					{
						yAxis = xyPixel;
						if ((bTicks || axisAttributes.showGrid)
							&& (bPaintLast || (yAxis > rcArray[apInfo.nRectangleIndex].Top + endMargin + 1))
							&& (bPaintFirst || (yAxis < rcArray[apInfo.nRectangleIndex].Bottom - bottomPadding - 1)))
							PaintTickMarks(painter, ref apInfo, yAxis, ref axisAttributes, nTickLength);
					}

					if (axisAttributes.dashLine)
						gx.Smooth = savedSmooth;

					if (bCentered)
					{
						// Centered labels move back half a step to sit between ticks. On the first
						// tick, x data moves back another half; otherwise the label is forced, or
						// dropped when the step is zero.
						dLabelOffset -= dStep / 2d - dRealTimeHalf;
						if (bFirst)
						{
							if (bXAxisData)
								dLabelOffset -= dHalf;
							else if (dStep != 0d)
								bForced = true;
							else
								bLabel = false;
						}
					}

					gx.CurrentObject = oCurrentObject;

					if (bShowLabels && bLabel && ((dLabelOffset == 0d) || (dValue + dLabelOffset <= dMax) || (dValue + dLabelOffset >= dMin)))
					{
						// With breaks on a clipped axis, the label rectangle is resized for the
						// current step.
						if (apInfo.clipped && (breakPoints != null))
						{
							Size szLabel = AdjustLabelSize(dStep, apInfo.clipped, apInfo.bHorz, apInfo.useTwoLevels, apInfo.szLabel);
							apInfo.rcLabel = AlignLabelRect(apInfo.alignment, apInfo.lineAlignment, szLabel);
						}

						PaintTickLabel(painter, ref apInfo, xAxis, yAxis, ref axisAttributes, dValue, nIndex, xyPixel, ref xyLast, ref xyFirst, bForced, dLabelOffset, dLabelValue, bRound);

						// A detection hit marks the result and ends the walk.
						if (painter.m_bDetecting && painter.DetectCheck())
						{
							apInfo.axisPaintRet |= AxisPaint.Detected;
							break;
						}
					}

					nIndex++;
					dStep = dNextStep;
					dValue += dStep;
					bFirst = false;
				}

				// Section styling and the pen read for this pass are released before the next pass
				// reads grid info again.
				if (sections != null)
					sections.RestoreAttributes(ref axisAttributes);

				if (axisAttributes.penGrid != null)
					axisAttributes.penGrid.Dispose();

				bMajor = true;
			}

			// The last tick pixel on each axis is handed back to the caller.
			apInfo.xAct = xAxis;
			apInfo.yAct = yAxis;
		}
	}
}
