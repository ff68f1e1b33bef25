/*
 * Paints or hit-tests one axis and returns AxisPaint flags that tell the caller what was drawn or
 * detected and whether another pass is wanted. After an early exit for a hidden axis or a zero
 * step, PaintAxis builds an AxisPaintInfo from the painter's scale and graphics. It then works in
 * order through the embedded scroll bar, section and area detection, axis line, grid and labels,
 * title and custom grid lines. When painter.m_bDetecting is set, the same path runs as a hit test
 * at m_xDetect/m_yDetect and can return early with the found section. The caller's RepaintFlags
 * decide whether this axis is first in its group and are widened with this axis's own
 * repaintFlags.
 */
using System;
using System.Drawing;
using System.ComponentModel.Design;
using System.Windows.Forms;

using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Adornments;

namespace DravoTec.WinForms {
	public abstract partial class Axis : AxisSectionBase, IPersistable, ILegendItemCollection, IScrollBarContainer, IUIObjPaint, IUIObjectTrack, DravoTec.WinForms.Internal.Highlight.IHighlightObject, IRequiresAmbient, IRequiresIndex, IDisposable {

		internal AxisPaint PaintAxis(SeriesMarkPainter painter, System.Drawing.Rectangle[] rects, ref RepaintFlags flags, AxisPaint paint, out AxisSection section) {
			section = null;
			if (!this.IsVisible()) {
				return AxisPaint.None;
			}
			// A zero step returns None before anything is drawn or hit-tested.
			if(this.stepValue == 0) {
				return AxisPaint.None;
			}			
			// This is cleared on every call that gets past the visibility and step checks.
			autoStepEnabled = false;
			DravoTec.WinForms.Internal.ScaleInfoBase scaleInfo = painter.m_scaleInfo;
			DravoTec.WinForms.Internal.IGraphicsEx g = painter.m_gx;
			bool is3D = painter.IsFlag(AttributesFlags.Show3D);

			AxisPaintInfo paintInfo = this.BuildPaintInfo(scaleInfo, g, is3D, rects);

			if (paintInfo.scrollBarVisible) {
				if(painter.m_bDetecting) {
					// A hit on the scroll bar returns Before at once and skips the section, area
					// and title tests.
					if (embeddedScrollBar.IsHit(painter.m_xDetect, painter.m_yDetect)) {
						return AxisPaint.Before;
					}
				} else {
					g.CurrentObject = this;
					this.PaintEmbeddedScrollBar(painter, rects[5], ref paintInfo);
					g.CurrentObject = null;
				}
			} else {
				// A hidden scroll bar is dropped, so later hit tests see none.
				embeddedScrollBar = null;
			}

			HighlightState axisTextHighlighState = HighlightState.Normal;
			bool areaDetected = false;
			if(painter.m_bDetecting) {
				if(this.sections != null) {
					// Sections are tested only for points inside the chart rectangle; a match
					// returns Detected with useValueResolver turned off.
					if(painter.m_rcChart.Contains(painter.m_xDetect, painter.m_yDetect)) {
						section = this.SectionAt(painter.m_xDetect, painter.m_yDetect);
						if(section != null) {
							section.useValueResolver = false;
							return AxisPaint.Detected;
						}
					}
				}
				// Area detection is skipped in a rotated view; when it runs, areaDetected
				// suppresses the grid and label block.
				if(!painter.m_rotatedView) {
					if ((styles & AxisStyles.DetectArea) != 0) {
						paintInfo.axisPaintRet = this.HitTest(painter, ref section);
						areaDetected = true;
					}
				}
			}
			if (!areaDetected && (paint & (AxisPaint.Grid | AxisPaint.Labels)) != 0) {
				if (paintInfo.bHorz) {
					// Only the Top and Bottom flags are tested for horizontal axes and Left and Right for
					// vertical ones; the side picked depends on whether this is the secondary axis.
					paintInfo.bFirstInGroup = (flags & RepaintFlags.Top) == 0 && paintInfo.bAxis2 || (flags & RepaintFlags.Bottom) == 0 && !paintInfo.bAxis2;
				} else {
					// For example, on a primary vertical axis with Left absent from flags,
					// bFirstInGroup is true.
					paintInfo.bFirstInGroup = (flags & RepaintFlags.Right) == 0 && paintInfo.bAxis2 || (flags & RepaintFlags.Left) == 0 && !paintInfo.bAxis2;
				}
				// With a scroll bar shown, only the first axis in the group draws the axis line.
				if(!paintInfo.scrollBarVisible || paintInfo.bFirstInGroup) {
					this.PaintAxisLine(painter, rects, ref paintInfo);
				}
				System.Drawing.Color axisTextColor = painter.IsStyle(ChartStyles.Monochrome) ? System.Drawing.Color.Black : TextColor;
				System.Drawing.Color tooltipTextColor = axisTextColor;
				System.Drawing.Color axisInterlacedColor = Grids.InterlacedColor;
				axisTextHighlighState = GetHighlightState(painter, ref axisTextColor, ref axisInterlacedColor);
				paintInfo.highlightGridState = axisTextHighlighState;
				// The grid never takes Highlighted, while axisTextHighlighState keeps it for the
				// title.
				if(paintInfo.highlightGridState == HighlightState.Highlighted) {
					paintInfo.highlightGridState = HighlightState.Normal;
				}

				int labelOutLine;
				labelOutLine = this.ComputeLabelRotation(painter, rects, ref paintInfo, out DrawTextStyles textStyles);
				System.Drawing.Size szText = this.AdjustLabelSize(stepValue, paintInfo.clipped, paintInfo.bHorz, paintInfo.useTwoLevels, paintInfo.szLabel);
				paintInfo.rcLabel = AlignLabelRect(paintInfo.alignment, paintInfo.lineAlignment, szText);
				// SingleLine wins over WordBreak; WordBreak is added only for clipped multi-line
				// labels.
				if((styles & AxisStyles.SingleLine) != 0 || !paintInfo.hasLabels || paintInfo.useTwoLevels) {
					textStyles |= DrawTextStyles.SingleLine;
				} else if(paintInfo.clipped) {
					textStyles |= DrawTextStyles.WordBreak;
				}
				if(!paintInfo.clipped) {
					textStyles |= DrawTextStyles.NoClipping;
				}
				if(paintInfo.hasLabels) {
					if ((styles & AxisStyles.FixRightAligned) != 0) {
						textStyles |= DrawTextStyles.RightAlignBug;
					}
				}
				// In the Before pass, GridFront adds Grid and After to the result, marking the
				// grid for the After pass.
				paintInfo.back = !((paint & AxisPaint.Before) == 0);
				if(paintInfo.back) {
					if ((styles & AxisStyles.GridFront) != 0) {
						paintInfo.axisPaintRet |= AxisPaint.Grid | AxisPaint.After;
					}
				}
				this.GetValueRange(out double min, out double max, true);
				SectionAttributes attributes = new SectionAttributes {
					udt = new DrawText(axisTextColor, paintInfo.alignment, paintInfo.lineAlignment, textStyles, labelOutLine, labelOutLine),
					font = ambientFont.Get(Ambient),
					colorInterlaced = axisInterlacedColor,
					interlaced = Grids.Interlaced
				};
				this.PaintAxis(painter, rects, flags, paint, ref attributes, ref paintInfo, min, max);
				section = paintInfo.axisSection;
				// The tooltip uses the color taken before GetHighlightState could change it.
				attributes.udt.Color = tooltipTextColor;
				this.PaintValueTooltip(painter, ref paintInfo, ref attributes, paintInfo.xAct, paintInfo.yAct);
				// The DrawText is disposed only after both the axis and the tooltip have used it.
				attributes.udt.Dispose();
			}
			// A detected hit returns here, before label bounds and the title are computed.
			if(painter.m_bDetecting) {
				if((paintInfo.axisPaintRet & AxisPaint.Detected) != 0) {
					return paintInfo.axisPaintRet;
				}
			}
			this.ComputeLabelBounds(rects, ref paintInfo);

			flags |= this.repaintFlags;

			if ((paint & AxisPaint.Title) != 0) {
				this.PaintTitle(painter, this.bounds, ref paintInfo, axisTextHighlighState);
				if (painter.m_bDetecting) {
					if(painter.DetectCheck()) {
						paintInfo.axisPaintRet |= AxisPaint.After;
						// A title hit asks for After; with DetectArea it also drops Before from
						// the result.
						if((styles & AxisStyles.DetectArea) != 0) {
							paintInfo.axisPaintRet &= ~AxisPaint.Before;
						}
					}
				}
			}
			g.CurrentObject = null;
			if (!painter.m_bDetecting) {
				// Custom grid lines are applied only when painting, never during detection.
				if(this.customGridLines != null) {
					if((paint & AxisPaint.CustomGrid) != 0) {
						this.customGridLines.ApplyToItems(painter, this, (paint & AxisPaint.Before) != 0);
						paintInfo.axisPaintRet |= AxisPaint.CustomGrid | AxisPaint.After;
					}
				}
			}
			return paintInfo.axisPaintRet;
		}
	}
}
