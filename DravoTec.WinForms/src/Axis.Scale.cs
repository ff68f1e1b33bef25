/*
 * Sizes axis labels, fills the per-paint layout record and keeps the scrolled window
 * (pixelMin/pixelMax) in step with the axis range. MeasureLabels and BuildLabels supply label
 * extents, and ApplyRotation turns an upright label box into its rotated extent. BuildPaintInfo
 * packs tick, wall, gap, title and label measures into one AxisPaintInfo. UpdateScaleRange sets
 * minLimit/maxLimit first. Recalculate then runs UpdateScale before UpdateScrollRange, because the
 * latter reads the minTickCount and scrollLength the former sets.
 */
using System;
using System.Drawing;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	public abstract partial class Axis : AxisSectionBase, IPersistable, ILegendItemCollection, IScrollBarContainer, IUIObjPaint, IUIObjectTrack, IHighlightObject, IRequiresAmbient, IRequiresIndex, IDisposable
	{
		private ILabelCollection BuildLabels(ScaleInfoBase scaleInfo, IGraphicsEx gx, bool removeCrossAxis, out Size size)
		{
			ILabelCollection result = GetLabelsAndExtent(gx, removeCrossAxis, out size);
			// labelAngleValue is cast to int, so a fractional angle is truncated before rotating.
			if (labelAngleValue != 0)
				ApplyRotation(IsHorizontal(scaleInfo), ref size, (int) labelAngleValue);
			return result;
		}

		private Size MeasureValue(IGraphicsEx gx, Font font, double nMin, double nMax, ValueFormat format)
		{
			// An unusable limit falls back to the matching range value. If both are unusable, the
			// label takes no space.
			if (!IsValidScaleValue(nMin))
				nMin = nMax;
			if (!IsValidScaleValue(nMin))
				return new Size(0, 0);
			// The text measured is the value times formatScale divided by scaleUnitValue. With
			// formatScale 1 and scaleUnitValue 1000, a limit of 5000 is measured as the text for
			// 5.
			string text = format.FormatNumber(nMin * formatScale / scaleUnitValue);
			return gx.MeasureString(text, font).ToSize();
		}

		internal Size MeasureLabels(IGraphicsEx gx, Font font, bool removeCrossAxis)
		{
			ValueFormat format = removeCrossAxis ? GetActiveFormat() : valueFormat;
			if (format.IsDateTime)
				return MeasureLabels(gx, font, format);
			// Only the two range ends are measured. Width and height are maximised separately, so
			// they may come from different labels.
			Size maxSize = MeasureValue(gx, font, maxLimit, maximum, format);
			Size minSize = MeasureValue(gx, font, minLimit, minimum, format);
			return new Size(Math.Max(minSize.Width, maxSize.Width), Math.Max(minSize.Height, maxSize.Height));
		}

		/// <summary>
		/// Returns the text box relative to an anchor at (0,0). For a 40x12 text, Far/Far gives
		/// X=-40, Y=-12, and a Center vertical gives Y=-12/2+1=-5.
		/// </summary>
		private static Rectangle AlignLabelRect(StringAlignment horizontal, StringAlignment vertical, Size textSize)
		{
			Rectangle result = new Rectangle(0, 0, textSize.Width, textSize.Height);
			if (vertical == StringAlignment.Far)
				result.Y = -textSize.Height;
			else if (vertical == StringAlignment.Center)
				result.Y = -textSize.Height / 2 + 1;

			if (horizontal == StringAlignment.Far)
				result.X = -textSize.Width;
			else if (horizontal == StringAlignment.Center)
				result.X = -textSize.Width / 2;
			return result;
		}

		private Size AdjustLabelSize(double depth, bool apply, bool isHorz, bool doubled, Size size)
		{
			// When apply is false, the size comes back unchanged and unrotated.
			if (!apply)
				return size;
			// The depth in pixels replaces the along-axis dimension, while the cross dimension is
			// kept before rotation.
			int pixels = Math.Abs(DistanceToPixel(Math.Abs(depth)));
			if (doubled)
				pixels *= 2;
			Size result = default(Size);
			if (isHorz)
			{
				result.Width = pixels;
				result.Height = size.Height;
			}
			else
			{
				result.Height = pixels;
				result.Width = size.Width;
			}
			ApplyRotation(isHorz, ref result, (int) labelAngleValue);
			return result;
		}

		/// <summary>
		/// Gives an approximate rotated extent, not an exact bounding box. For a horizontal axis at
		/// 30° with a 60x10 label, width is 60·0.866+10·0.5≈56, capped at 10/0.5=20. Height is
		/// 60·0.5+10·0.866/2≈34.
		/// </summary>
		private static void ApplyRotation(bool isHorz, ref Size size, int angle)
		{
			if (angle == 0)
				return;
			double radians = GeometryUtils.ToRadians(angle);
			double sin = Math.Abs(Math.Sin(radians));
			double cos = Math.Abs(Math.Cos(radians));
			if (isHorz)
			{
				int width = (int) (size.Width * cos + size.Height * sin);
				// Skips the cap when sin is near zero, which would otherwise divide by almost
				// nothing.
				if (sin > 1E-13)
				{
					int maxWidth = (int) (size.Height / sin);
					if (maxWidth < width)
						width = maxWidth;
				}
				size.Height = (int) (size.Width * sin + size.Height * cos / 2.0);
				size.Width = width;
				return;
			}
			int height = (int) (size.Width * sin + size.Height * cos);
			// Same guard for the vertical case, capping height at height/cos.
			if (cos > 1E-13)
			{
				int maxHeight = (int) (size.Height / cos);
				if (maxHeight < height)
					height = maxHeight;
			}
			size.Width = (int) (size.Width * cos + size.Height * sin);
			size.Height = height;
		}

		private AxisPaintInfo BuildPaintInfo(ScaleInfoBase scaleInfo, IGraphicsEx gx, bool is3D, Rectangle[] bounds)
		{
			AxisPaintInfo result = default(AxisPaintInfo);
			result.gx = gx;
			result.is3D = is3D;
			result.axisPaintRet = AxisPaint.None;
			result.bAxis2 = (position == AxisPosition.Far);
			result.bHorz = IsHorizontal(scaleInfo);
			result.scrollBarVisible = HasScrollBar(scaleInfo);
			// The scroll bar is embedded only for a visible bar in 3D, with the ScrollBars chart
			// style, on the near-position axis at index 0.
			result.bEmbeddedScroll = (result.scrollBarVisible && is3D && scaleInfo.IsStyle(ChartStyles.ScrollBars) && !result.bAxis2 && IsFirstAxis());
			result.nGap = scaleInfo.LogicalToPhysical(1);
			result.nSeparation = scaleInfo.LogicalToPhysical(separation);

			int scrollOffset = result.scrollBarVisible ? 8 : 0;
			int axisOffset = result.bEmbeddedScroll ? 0 : scrollOffset;
			int wallWidth = scaleInfo.LogicalToPhysical(scaleInfo.m_wallWidth);

			// Embedded 3D suppresses ticks and widens the wall to at least 8 logical units. Plain
			// 3D draws 6-unit ticks only without a wall, and 2D always draws them.
			if (is3D && result.bEmbeddedScroll)
			{
				result.nTick = 0;
				result.nWall = scaleInfo.LogicalToPhysical(Math.Max(scaleInfo.m_wallWidth, 8));
			}
			else if (is3D)
			{
				result.nWall = wallWidth;
				result.nTick = (result.nWall == 0) ? scaleInfo.LogicalToPhysical(6) : 0;
			}
			else
			{
				result.nWall = 0;
				result.nTick = scaleInfo.LogicalToPhysical(6);
			}

			result.rightAligned = false;
			if (result.bHorz)
			{
				if (result.bAxis2)
				{
					result.zAxis = scaleInfo.m_zWall;
					// A far axis gets a negative tick length so ticks point the other way; nGap
					// takes the same sign further down.
					result.nTick = -result.nTick;
					result.nRectangleIndex = 1;
					// The axis line sits on the inner edge of the bounds rectangle chosen by
					// nRectangleIndex.
					result.xyAxis = bounds[result.nRectangleIndex].Bottom - axisOffset;
				}
				else
				{
					result.zAxis = (scaleInfo.HasFloor ? ((scaleInfo.m_zSig > 0) ? 0 : scaleInfo.m_zMax) : scaleInfo.m_zWall);
					result.nRectangleIndex = 3;
					result.xyAxis = bounds[result.nRectangleIndex].Top + axisOffset;
				}
			}
			else
			{
				if (result.bAxis2)
				{
					result.xyAxis = bounds[2].Left + axisOffset;
					result.nTick = -result.nTick;
					result.nRectangleIndex = 2;
				}
				else
				{
					result.xyAxis = bounds[0].Right - axisOffset;
					result.nRectangleIndex = 0;
				}
				// This must read bAxis2 before the next line overwrites it with the flipped state.
				result.rightAligned = !(result.bAxis2 == (scaleInfo.m_zSig < 0));
				result.bAxis2 = IsFlipped(scaleInfo);
				// The z placement is m_zMax when the 3D sign and the flip disagree, and 0
				// otherwise.
				result.zAxis = (((scaleInfo.m_x3DSig > 0) != result.bAxis2) ? scaleInfo.m_zMax : 0);
			}

			result.nGap = (result.nTick < 0) ? -result.nGap : result.nGap;
			if (axisTitle != null)
				result.sizeTitle = axisTitle.MeasureHeight(gx);
			else
				result.sizeTitle = 0;

			result.useTwoLevels = ((styles & AxisStyles.Show2Levels) != 0);
			// Clipping applies unless NotClipped is set, and only with a fixed step or break
			// points.
			result.clipped = ((styles & AxisStyles.NotClipped) == 0 && (!IsAutoStep || breakPoints != null));
			result.iDir = result.bAxis2 ? -1 : 1;
			result.pLabel = BuildLabels(scaleInfo, gx, false, out result.szLabel);
			result.hasLabels = !result.pLabel.IsEmpty;
			result.labelPixels = result.bHorz ? result.szLabel.Height : result.szLabel.Width;
			result.lastLabelIndex = -1;
			result.labelOffset = 0;
			// paintMin is the smaller limit, so it also holds for an inverted range.
			result.paintMin = ((minLimit < maxLimit) ? minLimit : maxLimit);
			int gap;
			result.yGap = (gap = 0);
			result.xGap = gap;
			result.gridOffset = 0.0;
			result.dataOffset = 0.0;
			return result;
		}

		internal void UpdateScaleRange(ScaleInfoBase scaleInfo)
		{
			// Only the index-0 X axis without X data uses a point-count range; other axes copy
			// minimum and maximum.
			if (!IsPrimaryX() || scaleInfo.m_bUseXData)
			{
				minLimit = minimum;
				maxLimit = maximum;
				return;
			}
			minLimit = AutoScale ? 1.0 : minimum;
			// Centres each point in a unit slot. With AutoScale and 10 points the range is
			// 0.5..10.5.
			minLimit -= 0.5;
			maxLimit = minLimit + scaleInfo.m_pointCount;
			if ((styles & AxisStyles.Inverted) != 0)
				PaintUtils.SwapDoubles(ref minLimit, ref maxLimit);
		}

		private bool IsVisible()
		{
			// double.MaxValue/MinValue in the limits mark a range that has not been set.
			if ((styles & AxisStyles.Hide) != 0)
				return false;
			if (minLimit == double.MaxValue)
				return false;
			return maxLimit != double.MinValue;
		}

		private bool IsReversedRange()
		{
			if (minLimit == double.MaxValue)
				return false;
			if (minLimit == double.MinValue)
				return true;
			return minLimit > maxLimit;
		}

		protected internal bool IsHorizontal(ScaleInfoBase scaleInfo)
		{
			// m_bHorizontal swaps orientation, making the Y axis horizontal.
			if (scaleInfo.m_bHorizontal)
				return isYAxis;
			return !isYAxis;
		}

		private bool ShouldMeasure(bool useXData)
		{
			return !useXData && IsPrimaryX();
		}

		private bool IsPrimaryX()
		{
			return !isYAxis && IsFirstAxis();
		}

		private bool IsFlipped(ScaleInfoBase scaleInfo)
		{
			bool result = (position == AxisPosition.Far);
			// A vertical axis on a negative z direction is flipped relative to its position.
			if (!IsHorizontal(scaleInfo) && scaleInfo.m_zSig < 0)
				result = !result;
			return result;
		}

		protected internal bool IsY()
		{
			return isYAxis;
		}

		private bool IsFirstAxis()
		{
			return index == 0;
		}

		internal virtual Pane GetPane()
		{
			return null;
		}

		internal int Index
		{
			get
			{
				return index;
			}
		}

		internal bool HasPositiveBreak()
		{
			if ((styles & AxisStyles.BreakZero) == 0)
				return false;
			double min;
			double max;
			GetValueRange(out min, out max, true);
			// The range must strictly straddle zero; a range touching zero is not a break.
			if (!(min < 0.0))
				return false;
			return max > 0.0;
		}

		internal bool IsAutoStep
		{
			get
			{
				// A zero or negative step means automatic stepping. CurrentStep reports the step's
				// magnitude.
				return (stepValue <= 0.0);
			}
		}

		internal double CurrentStep
		{
			get
			{
				return Math.Abs(stepValue);
			}
		}

		private bool IsScrollable(ScaleInfoBase scaleInfo)
		{
			if ((scaleInfo.m_dwTypeProp & GalleryProp.Axis) == 0)
				return false;
			if (!scaleInfo.IsStyle(ChartStyles.AllowScroll) && !hasChanged)
				return false;
			// logicalBase is set in UpdateScale, so an axis stays unscrollable until that has run
			// with autoStepEnabled.
			return logicalBase != 0.0;
		}

		internal bool Zoomed
		{
			get
			{
				return hasChanged;
			}
		}

		internal bool CalculateScrollFromMinMax
		{
			get
			{
				return autoStepEnabled;
			}
		}

		internal void RoundStep()
		{
			// Rounds pixelScale toward zero, with tolerance for values just off an integer.
			if (pixelScale > 0.0)
			{
				pixelScale = GeometryUtils.FloorWithTolerance(pixelScale);
				return;
			}
			pixelScale = GeometryUtils.CeilingWithTolerance(pixelScale);
		}

		private void UpdateScale(ScaleInfoBase scaleInfo, int nSize, bool bInside)
		{
			if (bInside)
				nSize -= bottomPadding + endMargin;
			// No room clears the counts, while a zero step leaves the previous state untouched.
			if (nSize <= 0)
			{
				minTickCount = scrollLength = 0;
				return;
			}
			double nDataStep = GetStepSize();
			if (nDataStep == 0.0)
				return;
			int previousLength = scrollLength;
			if (autoStepEnabled)
			{
				// Counts whole steps hidden before pixelMin. With transformed values 0 for
				// minLimit, 20 for pixelMin and 5 for the step, minTickCount is 4.
				minTickCount = (int) GeometryUtils.FloorWithTolerance(Math.Abs((pixelMin - TransformValue(minLimit)) / TransformValue(nDataStep)));
				scrollLength = minTickCount + (int) GeometryUtils.CeilingWithTolerance(Math.Abs(TransformValue(maxLimit) - pixelMax) / TransformValue(nDataStep));
				// Subtracts 8 units to reserve room for the scroll bar.
				logicalBase = (nSize - 8) / Math.Abs(pixelMax - pixelMin);
			}
			else
			{
				scrollLength = CountVisibleLabels(scaleInfo, nSize, nDataStep);
				minTickCount = Math.Min(minTickCount, scrollLength);
			}
			// Repaints only when scrolling switches between none and some.
			if ((scrollLength == 0) != (previousLength == 0))
				Repaint(repaintFlags);
		}

		private void UpdateScrollRange(ScaleInfoBase scaleInfo)
		{
			double nDataStep = GetStepSize();
			if (minLimit > maxLimit)
				nDataStep = -nDataStep;
			if (nDataStep == 0.0)
			{
				pixelMin = TransformValue(minLimit);
				pixelMax = TransformValue(maxLimit);
				return;
			}
			// pixelMin moves past the hidden leading steps, and pixelMax pulls back by the steps
			// not yet counted.
			pixelMin = TransformValue(minLimit) + minTickCount * TransformValue(nDataStep);
			pixelMax = TransformValue(maxLimit) - (scrollLength - minTickCount) * TransformValue(nDataStep);
			if (ShouldMeasure(scaleInfo.m_bUseXData))
				scaleInfo.ScrollDataTo((int) (pixelMin - minLimit));
		}

		private double GetStepSize()
		{
			// The minor step is preferred, falling back to the major step when it is zero.
			double result = Math.Abs(minorStepValue);
			if (result == 0.0)
				result = Math.Abs(stepValue);
			return result;
		}

		internal void Recalculate(ScaleInfoBase scaleInfo, int nSize, bool bInside)
		{
			UpdateScale(scaleInfo, nSize, bInside);
			UpdateScrollRange(scaleInfo);
		}

		private void ResetPixelRange()
		{
			pixelMax = maxLimit;
			pixelMin = minLimit;
		}

		private AxisPaint HitTest(SeriesMarkPainter e, ref AxisSection section)
		{
			// Any point inside bounds counts as a hit, even when no section lies under it.
			if (!bounds.Contains(e.m_xDetect, e.m_yDetect))
				return AxisPaint.None;
			section = SectionAt(e.m_xDetect, e.m_yDetect);
			if (section != null)
				section.useValueResolver = true;
			return AxisPaint.Detected;
		}

		private AxisSection SectionAt(int x, int y)
		{
			if (sections == null)
				return null;
			int pixel = IsHorizontal(Ambient.ScaleInfo) ? x : y;
			double value = PixelToValue(pixel);
			// Iterates from the end, so the last matching section wins. Both ends of From..To
			// match.
			for (int i = sections.Count - 1; i >= 0; i--)
			{
				AxisSection section = sections[i];
				if (value >= section.From && value <= section.To)
					return section;
			}
			return null;
		}
	}
}
