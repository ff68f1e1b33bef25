/*
 * Works out an axis's automatic step size and label layout, widens its data range, maps values to
 * and from pixels with an optional log base, and measures the margin the axis takes when painted.
 * ComputeLabelLayout gets the label extent from GetLabelsAndExtent and passes it to ArrangeLabels,
 * which stores the step negated in stepValue; ApplyLabelLayout switches between layout modes while
 * they are compared. ValueToPixel and PixelToValue share pixelMin, pixelScale and bottomPadding,
 * and UpdateScale sets pixelScale. PaintAxis calls PropagateRepaintFlags first, so repaintFlags
 * names this axis's edge before MeasureSize shrinks the rectangle.
 */
using System;
using System.Drawing;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;
namespace DravoTec.WinForms {
	/// <summary>
	/// Defines a coordinate system axis which is used to plot data within a Bar Chart or any X-Y axis chart.
	/// </summary>
	public abstract partial class Axis : AxisSectionBase, IPersistable, ILegendItemCollection, IScrollBarContainer, IUIObjPaint, IUIObjectTrack, IHighlightObject, IRequiresAmbient, IRequiresIndex, IDisposable {
		internal RepaintFlags AffectedMargins {
			get {
				return repaintFlags;
			}
		}
		internal void ComputeLabelLayout(ScaleInfoBase sci, IGraphicsEx g, int pixelSize, bool horizontal) {
			// A zero or negative minor step is cleared to zero so that ArrangeLabels fills it in;
			// a positive one set beforehand is kept.
			if(minorStepValue <= 0d)
				minorStepValue = 0d;
			if((styles & AxisStyles.Hide) != 0 || !IsAutoStep)
				return;
			if(!IsValidScaleValue(minLimit))
				return;
			// On a log axis the step is the base raised to the floored log of minLimit, e.g. base
			// 10 and minLimit 250 give floor(2.39) = 2 and a step of 100, stored as -100.
			if(logBaseValue != 0d) {
				stepValue = -Math.Pow(logBaseValue, Math.Floor(TransformValue(minLimit)));
				return;
			}
			if(horizontal)
				pixelSize -= this.bottomPadding + this.endMargin;
			// autoLayout is used on the next line, so AssignScaleData is called while it is still
			// null.
			if(autoLayout == null)
				AssignScaleData(sci);
			double range;
			if(autoLayout.HasDataSource() && !autoStepEnabled) {
				if(!IsValidScaleValue(maximum) || !IsValidScaleValue(minimum))
					return;
				range = maximum - minimum;
			}
			else if(autoStepEnabled)
				range = Math.Abs(pixelMax - pixelMin);
			else
				range = Math.Abs(maxLimit - minLimit);
			// With no pixels to spare, one step spans the whole range.
			if(pixelSize < 0) {
				stepValue = -Math.Abs(range);
				return;
			}
			range = AdjustValueForScale(sci, range, pixelSize);
			if(range == 0d) {
				stepValue = 0d;
				return;
			}
			Size labelExtent;
			ILabelCollection labels = GetLabelsAndExtent(g, false, out labelExtent);
			bool hasLabels = !labels.IsEmpty;
			// The styles and angle from before are compared at the end to decide whether a repaint
			// is needed.
			AxisStyles savedStyles = styles;
			int savedAngle = labelAngleValue;
			if((styles & AxisStyles.AutoLabelLayout) != 0)
				ApplyLabelLayout(LabelLayoutMode.Single);
			ArrangeLabels(sci, range, pixelSize, labelExtent, hasLabels);
			// Only horizontal axes that have labels and AutoLabelLayout go on to try the other
			// modes.
			if(!IsHorizontal(sci) || (styles & AxisStyles.AutoLabelLayout) == 0 || !hasLabels)
				return;
			LabelLayoutMode best = LabelLayoutMode.Single;
			// The loop relies on the enum values running in order from TwoLevels to Angle90. Each
			// mode is compared with the mode tried just before it, not with the best one found so
			// far.
			for(LabelLayoutMode mode = LabelLayoutMode.TwoLevels; mode <= LabelLayoutMode.Angle90; mode++) {
				double previousStep = Math.Abs(stepValue);
				ApplyLabelLayout(mode);
				ArrangeLabels(sci, range, pixelSize, labelExtent, hasLabels);
				if(Math.Abs(stepValue) < previousStep)
					best = mode;
			}
			ApplyLabelLayout(best);
			// A repaint happens only when the chosen layout changed the styles or the label angle.
			if(styles != savedStyles || savedAngle != labelAngleValue)
				Repaint(repaintFlags);
		}
		/// <summary>
		/// Counts how many labels fit along the axis and splits the range into that many steps.
		/// </summary>
		void ArrangeLabels(ScaleInfoBase sci, double range, int pixelSize, Size labelSize, bool hasLabels) {
			bool horizontal = IsHorizontal(sci);
			int fontSize = sci.LogicalToPhysical((int)Font.Size);
			// Two levels place labels on alternate rows, so twice the pixels are available and
			// half the font size is added as padding.
			if((styles & AxisStyles.Show2Levels) != 0 && !(sci.m_rotatedView && horizontal)) {
				pixelSize *= 2;
				fontSize /= 2;
			}
			labelSize.Width += fontSize;
			labelSize.Height = (int)(labelSize.Height * heightScale);
			if(labelAngleValue != 0)
				ApplyRotation(horizontal, ref labelSize, labelAngleValue);
			int labelCount;
			// In a rotated 3D view the axis length is found by projecting its start and end
			// points. The label count comes from the projected X span, or the larger of the X and
			// Y counts unless this is a horizontal axis with rotated text.
			if(sci.m_rotatedView) {
				Point3D point = default(Point3D);
				point.z = 0;
				point.y = 0;
				point.x = 0;
				Point origin = sci.m_engine3D.Project(ref point);
				if(horizontal)
					point.x = pixelSize;
				else
					point.y = pixelSize;
				Point end = sci.m_engine3D.Project(ref point);
				labelCount = Math.Abs(end.X - origin.X) / labelSize.Width;
				if(!horizontal || (styles & AxisStyles.RotateText) == 0)
					labelCount = Math.Max(Math.Abs(end.Y - origin.Y) / labelSize.Height, labelCount);
			}
			else
				labelCount = pixelSize / (horizontal ? labelSize.Width : labelSize.Height);
			// E.g. a range of 100 with 8 labels gives 12.5; minStep is the lower bound.
			double minor = Math.Abs(range / Math.Max(labelCount, 1));
			minor = Math.Max(minor, minStep);
			double step = minor;
			// Rounded ticks come from autoLayout only when there are no labels.
			if(!hasLabels && (styles & AxisStyles.RoundStep) != 0)
				autoLayout.ComputeTicks(range, ref step, ref minor);
			// A zero step stores -1 in both the step and the minor step.
			if(step == 0d) {
				minorStepValue = stepValue = -1d;
				return;
			}
			// Rounds the step up to a whole number of scale units, e.g. 12.5 with a unit of 5
			// gives ceil(2.5) = 3, so the step is 15.
			if(scaleUnitValue != 1d)
				step = GeometryUtils.CeilingWithTolerance(step / scaleUnitValue) * scaleUnitValue;
			// With labels or a format scale, the step and minor step become the same multiple of
			// formatScale, e.g. 12.5 with a scale of 1 gives 13.
			if(hasLabels || formatScale != 1d)
				minor = step = GeometryUtils.CeilingWithTolerance(step / formatScale) * formatScale;
			stepValue = -step;
			if(minorStepValue <= 0d)
				minorStepValue = -minor;
		}
		/// <summary>
		/// Only TwoLevels sets Show2Levels, and every mode also sets the label angle.
		/// </summary>
		void ApplyLabelLayout(LabelLayoutMode mode) {
			switch(mode) {
				case LabelLayoutMode.TwoLevels:
					styles |= AxisStyles.Show2Levels;
					labelAngleValue = 0;
					break;
				case LabelLayoutMode.Single:
					styles &= ~AxisStyles.Show2Levels;
					labelAngleValue = 0;
					break;
				case LabelLayoutMode.Angle45:
					styles &= ~AxisStyles.Show2Levels;
					labelAngleValue = 45;
					break;
				case LabelLayoutMode.Angle90:
					styles &= ~AxisStyles.Show2Levels;
					labelAngleValue = 90;
					break;
			}
		}
		void ResetRange() {
			PaintUtils.SwapDoubles(ref minimum, ref maximum);
			PaintUtils.SwapDoubles(ref minLimit, ref maxLimit);
		}
		/// <summary>
		/// With AutoScale set, widens minimum and maximum to include the value and returns true if
		/// either moved. Hidden values are ignored.
		/// </summary>
		internal bool ExpandRange(double value) {
			bool changed = false;
			if((styles & AxisStyles.AutoScale) == 0)
				return false;
			if(DataValues.IsHiddenValue(value))
				return false;
			// On an inverted axis minimum holds the larger value, so the pair is swapped when it
			// is ordered the other way or still holds the double.MaxValue start value.
			if((styles & AxisStyles.Inverted) != 0) {
				if(minimum < maximum || minimum == double.MaxValue)
					ResetRange();
				if(value < maximum) {
					maximum = value;
					changed = true;
				}
				if(value > minimum) {
					minimum = value;
					changed = true;
				}
			}
			else {
				if(value < minimum) {
					minimum = value;
					changed = true;
				}
				if(value > maximum) {
					maximum = value;
					changed = true;
				}
			}
			return changed;
		}
		internal ValueFormat GetActiveFormat() {
			return secondaryFormat ?? valueFormat;
		}
		/// <summary>
		/// Without unlog, the transformed bounds are returned as stored. With unlog, they are
		/// converted back and returned in ascending order.
		/// </summary>
		internal void GetValueRange(out double _min, out double _max, bool unlog) {
			if(!unlog) {
				_min = pixelMin;
				_max = pixelMax;
				return;
			}
			if(pixelMin < pixelMax) {
				_min = UntransformValue(pixelMin);
				_max = UntransformValue(pixelMax);
				return;
			}
			_min = UntransformValue(pixelMax);
			_max = UntransformValue(pixelMin);
		}
		void UpdateScale(int pixelSize, bool horizontal) {
			if(horizontal)
				pixelSize -= this.bottomPadding + this.endMargin;
			// pixelScale is pixels per transformed unit, e.g. 400 pixels over 0 to 100 gives 4. It
			// falls back to 1.0 when minLimit is double.MaxValue or the span is zero, which avoids
			// dividing by zero.
			double scale = (minLimit == double.MaxValue || pixelMax == pixelMin) ? 1.0 : pixelSize / (pixelMax - pixelMin);
			pixelScale = scale;
		}
		protected internal virtual int ValueToPixel(ScaleInfoBase scaleInfo, double dValue) {
			// Adding 0.5 makes the int cast round non-negative values, and the clamp keeps the
			// value within int range.
			double pixel = (TransformValue(dValue) - pixelMin) * pixelScale + 0.5;
			if(pixel > 1073741823.0)
				pixel = 1073741823.0;
			else if(pixel < -1073741824.0)
				pixel = -1073741824.0;
			pixel += this.bottomPadding;
			if(isYAxis)
				return scaleInfo.m_minYPix + scaleInfo.m_ySign * (int)pixel;
			return scaleInfo.m_minXPix + scaleInfo.m_xSign * (int)pixel;
		}
		/// <summary>
		/// Reverses ValueToPixel: removes the origin and padding, divides by the signed scale, then
		/// undoes the log transform.
		/// </summary>
		protected internal virtual double PixelToValue(ScaleInfoBase scaleInfo, int xyPixel) {
			double value;
			if(isYAxis)
				value = (xyPixel - scaleInfo.m_minYPix - scaleInfo.m_ySign * this.bottomPadding) / (pixelScale * scaleInfo.m_ySign) + pixelMin;
			else
				value = (xyPixel - scaleInfo.m_minXPix - scaleInfo.m_xSign * this.bottomPadding) / (pixelScale * scaleInfo.m_xSign) + pixelMin;
			return UntransformValue(value);
		}
		internal double UntransformValue(double value) {
			if(logBaseValue == 0d)
				return value;
			if(logBaseValue == Math.E)
				return Math.Exp(value);
			return Math.Pow(logBaseValue, value);
		}
		internal double TransformValue(double value) {
			if(logBaseValue == 0d)
				return value;
			// A log of zero or a negative value is undefined, so -Decimals of valueFormat is
			// returned in its place.
			if(value <= 0d)
				return -valueFormat.Decimals;
			if(logBaseValue == 10d)
				return Math.Log10(value);
			if(logBaseValue == Math.E)
				return Math.Log(value);
			return PaintUtils.GetLogarithm(value, logBaseValue);
		}
		/// <summary>
		/// Picks the margin edge this axis paints on from its orientation and flip, and copies it
		/// to both value formats.
		/// </summary>
		internal void PropagateRepaintFlags(ScaleInfoBase sci) {
			bool horizontal = IsHorizontal(sci);
			if(!IsFlipped(sci))
				repaintFlags = horizontal ? RepaintFlags.Bottom : RepaintFlags.Left;
			else
				repaintFlags = horizontal ? RepaintFlags.Top : RepaintFlags.Right;
			valueFormat.AffectedMargins = repaintFlags;
			if(secondaryFormat != null)
				secondaryFormat.AffectedMargins = repaintFlags;
		}
		void SetOffsets(int bottomPadding, int endMargin) {
			this.bottomPadding = bottomPadding;
			this.endMargin = endMargin;
		}
		internal void PaintAxis(ScaleInfoBase sci, IGraphicsEx g, ref Rectangle r, RepaintFlags flags) {
			PropagateRepaintFlags(sci);
			// Only an axis whose edge is in flags updates its range and shrinks r by its measured
			// size.
			if((repaintFlags & flags) != 0) {
				UpdateScaleRange(sci);
				PaintUtils.OffsetRectangleEdge(ref r, repaintFlags, MeasureSize(sci, g));
				if(this.customGridLines != null)
					this.customGridLines.GetLabelBounds(sci, this, flags, ref r, g);
			}
		}
		void RequestFullRepaint() {
			const RepaintFlags paintFlags = RepaintFlags.Grid | RepaintFlags.AxisLine;
			Repaint(repaintFlags | paintFlags);
		}
		internal int MeasureSize(ScaleInfoBase sci, IGraphicsEx g) {
			if(!IsVisible())
				return 0;
			Rectangle[] margins = sci.GetMarginsArray();
			AxisPaintInfo info = BuildPaintInfo(sci, g, sci.IsFlag(AttributesFlags.Show3D), margins);
			return GetAdjustedSize(info.labelPixels, ref info, true);
		}
		/// <summary>
		/// Hidden text adds no label space, and two levels double it. A visible scroll bar that is
		/// not embedded adds 8 pixels. Separation, gap, tick and title sizes are then added, with
		/// the gap and tick as absolute values.
		/// </summary>
		protected internal virtual int GetAdjustedSize(int labelSize, ref AxisPaintInfo info, bool includeScroll) {
			if((styles & AxisStyles.HideText) == 0) {
				if((styles & AxisStyles.Show2Levels) != 0)
					labelSize *= 2;
			}
			else
				labelSize = 0;
			if(includeScroll)
				if(!info.bEmbeddedScroll && info.scrollBarVisible)
					labelSize += 8;

			return labelSize + info.nSeparation + Math.Abs(info.nGap) + Math.Abs(info.nTick) + info.sizeTitle;
		}
		/// <summary>
		/// Key labels win unless they are missing or empty. IgnoreLabels skips both collections,
		/// and the result is never null.
		/// </summary>
		internal ILabelCollection GetLabelCollection() {
			ILabelCollection labelsBase = null;
			if((this.styles & AxisStyles.IgnoreLabels) == 0) {
				labelsBase = keyLabelCollection;
				if((labelsBase == null) ||
					(labelsBase.IsEmpty)) {
					labelsBase = labelCollection;
				}
			}
			if(labelsBase == null)
				labelsBase = LabelCollectionFactory.CreateEmpty();
			return labelsBase;
		}
		private ILabelCollection GetLabelsAndExtent(IGraphicsEx g, bool measureAll, out Size labelExtent) {
			ILabelCollection labels = GetLabelCollection();
			Size s;
			if(!labels.IsEmpty) {
				bool addGap;
				s = labels.GetTextExtent(g, Font, true, out addGap);
			}
			else {
				s = MeasureLabels(g, Font, measureAll);
			}
			// Two pixels of width and one of height are added as spacing around the measured
			// labels.
			labelExtent = new Size(s.Width + 2, s.Height + 1);
			return labels;
		}
	}
}
