/*
 * Draws an axis's tick marks, grid lines, title and sections, and maps pointer positions back to
 * axis objects and values. It also exposes the scale-range, visibility, title and position
 * properties that trigger repaints. Painting branches on the painter's Show3D flag: flat lines are
 * drawn directly on the graphics, while wall and floor lines go through the 3D engine at the axis
 * depth. GetTrackedObject stores the value under the pointer in contextValue, which LastHitValue
 * later returns. Min, Max and ResetScale share one convention: double.MaxValue for the minimum or
 * double.MinValue for the maximum, together with the AutoScale style, means the range is computed
 * automatically.
 */
namespace DravoTec.WinForms
{

	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using DravoTec.WinForms.Adornments;
	using DravoTec.WinForms.Internal;
	using DravoTec.WinForms.Internal.Highlight;



	public abstract partial class Axis : AxisSectionBase, IPersistable, ILegendItemCollection, IScrollBarContainer, IUIObjPaint, IUIObjectTrack, IHighlightObject, IRequiresAmbient, IRequiresIndex, IDisposable
	{

		#region Private Members (UIObjectTrack)
		/// <summary>
		/// Draws one horizontal tick at row pos for a vertical axis, or in 3D hands off to
		/// PaintWallGrid. With xyAxis=100, size=4, iDir=1, Inside spans x 101 to 105, Outside spans
		/// 97 to 100, and any other nonzero mark spans 97 to 105.
		/// </summary>
		private void PaintTickMarks(SeriesMarkPainter painter, ref AxisPaintInfo info, int pos, ref SectionAttributes attributes, int size)
		{
			if (painter.IsFlag(AttributesFlags.Show3D))
			{
				this.PaintWallGrid(painter, attributes.penGrid, pos, attributes.showGrid, ref info, size);
				return;
			}
			// A zero tickMark draws no tick, but the grid line below is still drawn when showGrid
			// is set.
			if (0 != attributes.tickMark)
				painter.m_gx.DrawLine(attributes.penGrid, TickMark.Inside == attributes.tickMark ? info.xyAxis + info.iDir : info.xyAxis - size + info.iDir, pos, TickMark.Outside != attributes.tickMark ? info.xyAxis + size + info.iDir : info.xyAxis, pos);
			if (attributes.showGrid)
				painter.DrawHorizontalWallLines(attributes.penGrid, pos, true);
		}


		/// <summary>
		/// Mirror of PaintTickMarks for a horizontal axis: the tick is vertical at column pos, and
		/// the iDir and size offsets have opposite signs.
		/// </summary>
		private void PaintMirroredTickMarks(SeriesMarkPainter painter, ref AxisPaintInfo info, int pos, ref SectionAttributes attributes, int size)
		{
			if (painter.IsFlag(AttributesFlags.Show3D))
			{
				this.PaintFloorGrid(painter, attributes.penGrid, pos, attributes.showGrid, ref info, size);
				return;
			}
			if (0 != attributes.tickMark)
				painter.m_gx.DrawLine(attributes.penGrid, pos, TickMark.Inside == attributes.tickMark ? info.xyAxis - info.iDir : info.xyAxis + size - info.iDir, pos, TickMark.Outside != attributes.tickMark ? info.xyAxis - size - info.iDir : info.xyAxis);
			if (attributes.showGrid)
				painter.DrawVerticalWallLines(attributes.penGrid, pos, true);
		}


		/// <summary>
		/// In 3D a nonzero nWall replaces the tick length. When the axis sits at the wall depth,
		/// the tick runs back into depth at x = xyAxis - 1. Otherwise it runs sideways along x, in
		/// the direction of m_x3DSig.
		/// </summary>
		private void PaintWallGrid(SeriesMarkPainter painter, Pen pen, int pos, bool showGrid, ref AxisPaintInfo info, int size)
		{
			ScaleInfoBase scaleInfo = painter.m_scaleInfo;
			if (showGrid)
				painter.DrawHorizontalWallLines(pen, pos, info.back);
			if (0 != info.nWall)
				size = info.nWall;
			if ((info.zAxis == scaleInfo.m_zWall) &&
				(0 != info.nWall))
			{
				painter.m_engine3D.DrawLine(painter.m_gx, pen, info.xyAxis - 1, pos, scaleInfo.m_zWall, info.xyAxis - 1, pos, scaleInfo.m_zWall + scaleInfo.m_zSig * size);
				return;
			}
			// size - 1 keeps the line length at size pixels, counting both end points.
			painter.m_engine3D.DrawLine(painter.m_gx, pen, info.xyAxis, pos, info.zAxis, info.xyAxis + scaleInfo.m_x3DSig * (size - 1), pos, info.zAxis);
		}


		/// <summary>
		/// 3D counterpart for a horizontal axis.
		/// </summary>
		private void PaintFloorGrid(SeriesMarkPainter painter, Pen pen, int pos, bool showGrid, ref AxisPaintInfo info, int size)
		{
			ScaleInfoBase scaleInfo = painter.m_scaleInfo;
			if (0 != info.nWall)
				size = info.nWall;
			// Without a floor, only a vertical grid line at the wall depth is drawn, from the
			// chart bottom to one pixel above the top, and no tick at all.
			if (!scaleInfo.HasFloor)
			{
				if (showGrid)
					painter.m_engine3D.DrawLine(painter.m_gx, pen, pos, scaleInfo.m_rcChart.bottom, scaleInfo.m_zWall, pos, scaleInfo.m_rcChart.top - 1, scaleInfo.m_zWall);
				return;
			}
			if (showGrid)
				painter.DrawVerticalWallLines(pen, pos, info.back);
			if ((0 != info.nWall) &&
				(info.zAxis == scaleInfo.m_zWall))
			{
				// At the wall depth the tick runs into depth one pixel below the axis line.
				painter.m_engine3D.DrawLine(painter.m_gx, pen, pos, info.xyAxis + 1, scaleInfo.m_zWall, pos, info.xyAxis + 1, scaleInfo.m_zWall + scaleInfo.m_zSig * size);
				return;
			}
			painter.m_engine3D.DrawLine(painter.m_gx, pen, pos, info.xyAxis, info.zAxis, pos, info.xyAxis + size - 1, info.zAxis);
		}


		/// <summary>
		/// Builds the title rectangle from the axis band rc. A secondary axis is first shifted
		/// right and up by the 3D depth offset. Horizontal example: Bottom=200, sizeTitle=20,
		/// nSeparation=5 gives Y=176 and Height=20 for a primary axis, leaving the separation below
		/// the title.
		/// </summary>
		private void PaintTitle(SeriesMarkPainter painter, Rectangle rc, ref AxisPaintInfo info, HighlightState state)
		{
			if (null == axisTitle)
				return;

			ScaleInfoBase scaleInfo = painter.m_scaleInfo;
			if (info.bAxis2)
				rc.Offset(scaleInfo.m_zDesp, -scaleInfo.m_zDesp);

			if (info.bHorz)
			{
				if (info.bAxis2)
					rc.Y += info.nSeparation;
				else
					rc.Y = rc.Bottom - info.sizeTitle - info.nSeparation + 1;
				rc.Height = info.sizeTitle;
			}
			else
			{
				// For a vertical axis in 3D, both ends of the axis are projected at its depth. The
				// title's height then follows the projected top and bottom, and its X follows the
				// projected top.
				if (painter.IsFlag(AttributesFlags.Show3D))
				{
					int width = rc.Width;
					rc.Width = info.sizeTitle;
					Point3D top, bottom;
					Point ptTop, ptBottom;
					if (info.bAxis2)
					{
						rc.X = info.xyAxis;
						top = new Point3D(rc.X, rc.Y, info.zAxis);
						bottom = new Point3D(rc.X, rc.Bottom, info.zAxis);
						ptTop = painter.m_engine3D.Project(ref top);
						ptBottom = painter.m_engine3D.Project(ref bottom);
						rc.X = ptTop.X + width - rc.Width;
					}
					else
					{
						rc.X = info.xyAxis - width;
						top = new Point3D(rc.X + width, rc.Y, info.zAxis);
						bottom = new Point3D(rc.X + width, rc.Bottom, info.zAxis);
						ptTop = painter.m_engine3D.Project(ref top);
						ptBottom = painter.m_engine3D.Project(ref bottom);
						rc.X = ptTop.X - width;
					}
					rc.Y = ptTop.Y;
					rc.Height = ptBottom.Y - ptTop.Y;
				}
				// Applied after any 3D adjustment, so the separation is measured from the edge of
				// the projected band.
				if (info.bAxis2)
					rc.X = rc.Right - info.sizeTitle - info.nSeparation + 1;
				else
					rc.X += info.nSeparation;
				rc.Width = info.sizeTitle;
			}

			// In detection mode the whole rectangle is filled solid black instead of laying out
			// the title.
			if (painter.m_bDetecting)
				painter.m_gx.FillRectangle(Brushes.Black, rc);
			else
			{
				axisTitle.DrawLayout(painter, null, ref rc, false, state);
			}
		}
		#endregion

		#region Private Members (Axis)

		/// <summary>
		/// Docks the title on the side the axis is drawn: flipped gives Top or Right, otherwise
		/// Bottom or Left, for horizontal or vertical axes respectively. Flag e is cleared before
		/// the dock is set, and flag d is set after it.
		/// </summary>
		private void UpdateTitleDock(ScaleInfoBase scaleInfo)
		{
			if (null == axisTitle)
				return;
			axisTitle.Flags &= ~TitleFlags.e;
			if (IsFlipped(scaleInfo))
			{
				axisTitle.Dock = IsHorizontal(scaleInfo) ? DockArea.Top : DockArea.Right;
			}
			else
			{
				axisTitle.Dock = IsHorizontal(scaleInfo) ? DockArea.Bottom : DockArea.Left;
			}
			axisTitle.Flags |= TitleFlags.d;
		}


		internal void PaintSections(SeriesMarkPainter painter)
		{
			if (null != sections)
			{
				// Sections are painted only in normal rendering, never during detection.
				if (!painter.m_bDetecting)
				{
					foreach (AxisSection section in sections)
					{
						HighlightState state, otherState;
						section.GetHighlightStates(painter, out state, out otherState);
						section.PaintSection(painter, this, state);
					}
				}
			}
		}


		/// <summary>
		/// With customGrid set, only the custom grid lines are tested. Otherwise the axis is
		/// painted in detection mode and the returned AxisPaint flags pick the result: After yields
		/// the title, Before marks the axis painted and yields the axis, and neither yields null.
		/// </summary>
		internal IUIObject GetTrackedObject(SeriesMarkPainter painter, int x, int y, System.Drawing.Rectangle[] rects, ref RepaintFlags flags, bool customGrid)
		{
			if (customGrid)
			{
				if (null != customGridLines)
					return customGridLines.GetCheckedItem(painter, this, false);
				return null;
			}

			AxisSection section;
			AxisPaint paint = this.PaintAxis(painter, rects, ref flags, AxisPaint.Axis | AxisPaint.Grid | AxisPaint.Labels | AxisPaint.Title | AxisPaint.CustomGrid | AxisPaint.Before, out section);
			if (0 == (paint & AxisPaint.Detected))
			{
				if (0 != (paint & AxisPaint.After))
					return axisTitle;
				if (0 != (paint & AxisPaint.Before))
				{
					isPainted = true;
					return this;
				}
				return null;
			}

			int pixel = IsHorizontal(painter.m_scaleInfo) ? x : y;
			double value = PixelToValue(pixel);
			// Subtracting 0.5 shifts measured (category) axes, where values sit half a step from
			// the pixel edges.
			if (ShouldMeasure(painter.m_scaleInfo.m_bUseXData))
				value -= 0.5;

			// snap to the closest step when it falls on the same pixel
			double step = (0 != minorStepValue) ? minorStepValue : stepValue;
			// Truncation counts whole steps from minLimit, so above minLimit this picks the step
			// at or below the value. For example, minLimit=0, step=10 and value=29.7 give 20,
			// which is kept only if 20 maps to the same pixel.
			double snapped = (int)((value - minLimit) / step);
			snapped *= step;
			snapped += minLimit;
			if (ValueToPixel(snapped) == pixel)
				value = snapped;

			// Stored for LastHitValue. A section under the pointer takes precedence over the axis
			// itself.
			contextValue = value;
			if (null == section)
				return this;
			return section;
		}


		/// <summary>
		/// Returns the computed limit minLimit, not the user-set Min, which may be an auto-scale
		/// sentinel.
		/// </summary>
		internal double ValidatedMin
		{
			get
			{
				return minLimit;
			}
		}


		internal double ValidatedMax
		{
			get
			{
				return maxLimit;
			}
		}


		/// <summary>
		/// Holds whatever the last detected hit stored in GetTrackedObject.
		/// </summary>
		internal double LastHitValue
		{
			get
			{
				return contextValue;
			}
		}


		/// <summary>
		/// Exchanges collections: the caller receives the axis's current Labels and KeyLabels, and
		/// the axis keeps the caller's. The locals hold the incoming references because the ref
		/// parameters are overwritten first.
		/// </summary>
		internal void SwapLabelCollections(ref ILabelCollection labels, ref ILabelCollection keyLabels)
		{
			ILabelCollection newLabels = labels;
			ILabelCollection newKeyLabels = keyLabels;
			labels = this.Labels;
			keyLabels = this.KeyLabels;
			labelCollection = newLabels;
			keyLabelCollection = newKeyLabels;
		}


		/// <summary>
		/// Setting sections to null makes repeated calls do nothing.
		/// </summary>
		internal void DisposeSections()
		{
			if (null != sections)
			{
				((IDisposable)sections).Dispose();
				sections = null;
			}
		}
		#endregion

		#region Internal Properties
		/// <summary>
		/// Gets a <see cref="YAxis"/> property value.
		/// </summary>
		internal bool YAxis
		{
			get
			{
				return isYAxis;
			}
		}
		#endregion

		#region IRepaintable


		/// <summary>
		/// Empties and drops both label collections, then requests label recalculation. The primary
		/// X axis also requests scroll-bar updates.
		/// </summary>
		internal void ClearLabelCollections()
		{
			if (null != labelCollection)
			{
				labelCollection.Clear();
				labelCollection = null;
			}
			if (null != keyLabelCollection)
			{
				keyLabelCollection.Clear();
				keyLabelCollection = null;
			}
			RepaintFlags bkFlags = RepaintFlags.CalcLabels;
			if (IsPrimaryX())
			{
				bkFlags |= RepaintFlags.ScrollBarsAlways | RepaintFlags.ScrollBars | RepaintFlags.EraseIfDetect;
			}
			Repaint(bkFlags);
		}
		#endregion

		/// <summary>
		/// double.MaxValue and double.MinValue are the auto-scale sentinels, so they cannot be set
		/// as explicit limits.
		/// </summary>
		private bool IsValidScaleValue(double value)
		{
			return value != double.MaxValue && value != double.MinValue;
		}

		#region SideAxis::P

		/// <summary>
		/// Gets or sets the minimum value to display on the axis.
		/// </summary>
		[NotifyParentProperty(true)]
		[EldevexDescription("Axis.Min")]
		[
			TypeConverter(typeof(MinMaxConverter)),
			RefreshProperties(RefreshProperties.All)
		]
		public double Min
		{
			get
			{
				return minimum;
			}
			// A real value fixes the minimum and turns off AutoScale for the whole axis. A
			// sentinel restores double.MaxValue and turns AutoScale back on. A full repaint is
			// always requested, and design mode repaints first.
			set
			{
				if (IsValidScaleValue(value))
				{
					minimum = value;
					styles &= ~AxisStyles.AutoScale;
				}
				else
				{
					minimum = double.MaxValue;
					styles |= AxisStyles.AutoScale;
				}
				if (null != Ambient && Ambient.DesignMode)
					Repaint(RepaintFlags.IfPIndependent);
				RequestFullRepaint();
			}
		}


		/// <summary>
		/// Gets or sets the maximum value to display on the axis.
		/// </summary>
		[NotifyParentProperty(true)]
		[EldevexDescription("Axis.Max")]
		[
			TypeConverter(typeof(MinMaxConverter)),
			RefreshProperties(RefreshProperties.All)
		]
		public double Max
		{
			get
			{
				return maximum;
			}
			// Same as Min, but the maximum's sentinel is double.MinValue.
			set
			{
				if (IsValidScaleValue(value))
				{
					maximum = value;
					styles &= ~AxisStyles.AutoScale;
				}
				else
				{
					maximum = double.MinValue;
					styles |= AxisStyles.AutoScale;
				}
				if (null != Ambient && Ambient.DesignMode)
					Repaint(RepaintFlags.IfPIndependent);
				RequestFullRepaint();
			}
		}


		[EldevexDescription("Axis.Visible")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool Visible
		{
			get
			{
				return 0 == (styles & AxisStyles.Hide);
			}
			// Hide is the inverse of Visible. CalcLabels is added because hiding changes the space
			// the axis takes.
			set
			{
				SetStyle(AxisStyles.Hide, !value);
				// force recalculation of block sizes
				Repaint(repaintFlags | RepaintFlags.CalcLabels);
			}
		}



		[NotifyParentProperty(true)]
		[EldevexDescription("Axis.LabelsFormat")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ValueFormat LabelsFormat
		{
			get
			{
				return valueFormat;
			}
		}


		[EldevexDescription("Axis.Title")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public Title Title
		{
			// The title is created on first access. It is docked and attached to the ambient only
			// when an ambient exists.
			get
			{
				if (axisTitle == null)
				{
					axisTitle = new Title();
					if (null != Ambient)
					{
						UpdateTitleDock(Ambient.ScaleInfo);
						AmbientUtils.SetAmbient(axisTitle, Ambient);
						Repaint(RepaintFlags.Title | repaintFlags);
					}
				}
				return axisTitle;
			}
			set
			{
				axisTitle = value;
				Repaint(RepaintFlags.CalcLabels);
			}
		}


		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[EldevexDescription("Axis.ForceZero")]
		public bool ForceZero
		{
			get
			{
				return HasStyle(AxisStyles.ForceZero);
			}
			set
			{
				SetStyle(AxisStyles.ForceZero, value);
			}
		}



		[NotifyParentProperty(true)]
		[EldevexDescription("Axis.Position")]
		public AxisPosition Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
				Repaint(RepaintFlags.Title | RepaintFlags.CalcLabels | RepaintFlags.IfPS | RepaintFlags.IfPIndependent | RepaintFlags.RePaint);
			}
		}
		#endregion

		/// <summary>
		/// Convert distance on the axis to pixels.
		/// </summary>
		/// <param name="distance">The distance between two values.</param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int DistanceToPixel(double distance)
		{
			// Rounds by adding 0.5 and truncating: 2.4 gives 2 and 2.5 gives 3, but -2.4 gives -1
			// because the cast truncates toward zero.
			double val = TransformValue(distance) * pixelScale;
			return (int)(val + 0.5);
		}

		/// <summary>
		/// Finds related position on the <see cref="Axis"/> of the specified value.
		/// </summary>
		/// <param name="value">A user unit (double) value.</param>
		/// <returns>Pixels from start of axis.</returns>
		public int ValueToPixel(double value)
		{return ValueToPixel(Ambient.ScaleInfo, value);
		}

		/// <summary>
		/// Finds related value on the <see cref="Axis"/> of the specified
		/// position.
		/// </summary>
		/// <param name="pixel">The position, in pixels, from start of axis.</param>
		/// <returns>User unit value.</returns>
		public double PixelToValue(int pixel)
		{
			// Uses the ambient's scale info, so Ambient must be set before calling.
			return PixelToValue(Ambient.ScaleInfo, pixel);
		}

		/// <summary>
		/// Resets auto-scaling and detected(narrowed) data.
		/// </summary>
		public void ResetScale()
		{
			// Leaves the same state Min and Max produce when given a sentinel.
			minimum = double.MaxValue;
			maximum = double.MinValue;
			styles |= AxisStyles.AutoScale;
			Repaint(RepaintFlags.CalcLabels | repaintFlags);
		}
	}
}
