/*
 * Paints the parts of an axis: a boxed tooltip for a highlighted axis value with its tick marks,
 * single tick labels, and the axis line. It also works out the label band, the label rotation and
 * alignment, and the axis highlight state. The methods share an Internal.AxisPaintInfo passed by
 * reference and write state back into it, such as alignment, lineAlignment, useTwoLevels,
 * lastLabelIndex and axisPaintRet. PaintTickLabel reads the alignment and two-level flag that
 * ComputeLabelRotation writes into that same info. ComputeLabelBounds cuts the label band out of
 * the shared layout rectangles and stores it in this.bounds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;

using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
    abstract public partial class Axis : AxisSectionBase, Internal.IPersistable, Internal.ILegendItemCollection, Internal.IScrollBarContainer, Internal.IUIObjPaint, Internal.IUIObjectTrack,
        Internal.Highlight.IHighlightObject, Internal.IRequiresAmbient, Internal.IRequiresIndex, IDisposable
    {
        #region Implementation

        /// <summary>
        /// Draws nothing unless the painter's highlight mode has the On bit, the axis is
        /// Highlighted and its value is highlightable. In the back pass it draws only the tick
        /// marks and sets flags in axisPaintRet. Otherwise it also draws the formatted value in a
        /// filled, bordered box beside the tick.
        /// </summary>
        private void PaintValueTooltip(SeriesMarkPainter painter, ref Internal.AxisPaintInfo info,
          ref Internal.SectionAttributes attributes, int x, int y)
        {
            if ((painter.m_modeHighlight & HighlightModes.On) == 0)
            {
                return;
            }

            Internal.IGraphicsEx graphics = painter.m_gx;
            AxisValue axisValue = new AxisValue(this);
            IHighlightResolver resolver = painter.m_highlightManager.Resolver;
            bool canHighlight = false;
            if (resolver.GetState(HighlightType.Axis, axisValue) == HighlightState.Highlighted)
            {
                // canHighlight stays false unless the axis state is Highlighted; then it only
                // needs the value's answer to be anything other than Highlightable.No.
                canHighlight = !(resolver.CanHighlight(HighlightType.AxisValue, axisValue) == Highlightable.No);
            }
            if (!canHighlight)
            {
                return;
            }

            // Takes the line style from the major grid's tick mark, with HighlightState.Always, so
            // the marker follows the major ticks.
            attributes.ReadLineInfo(painter, this.Grids.Major, this.Grids.Major.TickMark, true, HighlightState.Always);
            double value = axisValue.Value;
            int pixel = this.ValueToPixel(value + info.gridOffset);
            // Smoothing is switched off only for dashed lines and is restored right after the tick
            // marks, so later drawing keeps the caller's setting.
            Internal.SmoothFlags smooth = graphics.Smooth;
            if (attributes.dashLine)
            {
                graphics.Smooth = Internal.SmoothFlags.None;
            }

            // A horizontal axis places the value at x and uses mirrored tick marks; a vertical
            // axis places it at y and uses the plain ones.
            if (info.bHorz)
            {
                x = pixel;
                this.PaintMirroredTickMarks(painter, ref info, x, ref attributes, info.nTick);
            }
            else
            {
                y = pixel;
                this.PaintTickMarks(painter, ref info, y, ref attributes, info.nTick);
            }

            if (attributes.dashLine)
            {
                graphics.Smooth = smooth;
            }

            // In the back pass no label is drawn; Grid and After are ORed into axisPaintRet for
            // the caller to act on.
            if (info.back)
            {
                info.axisPaintRet |= (Internal.AxisPaint.Grid | Internal.AxisPaint.After);
                return;
            }

            // The position used gridOffset, but the label text adds labelOffset and dataOffset
            // instead.
            double labelValue = value + info.labelOffset + info.dataOffset;
            string labelText = this.autoLayout.FormatValue(labelValue, this.GetActiveFormat());
            Size size = info.gx.MeasureString(labelText, Font).ToSize();

            // The box sits 6 px from the tick on the side away from the secondary axis. For
            // example, with a 40x12 label on a primary horizontal axis, x moves right by 6 and y
            // moves up by 18.
            if (info.bHorz)
            {
                if (info.bAxis2)
                {
                    x -= size.Width + 6;
                    y += 6;
                }
                else
                {
                    x += 6;
                    y -= size.Height + 6;
                }
            }
            else
            {
                if (info.bAxis2)
                {
                    x -= size.Width + 6;
                }
                else
                {
                    x += 6;
                }
                y += 4;
            }

            Rectangle rect = new Rectangle(new Point(x, y), size);
            // The box is padded 2 px left and right and 1 px top and bottom for the fill and
            // border, then shrunk back so the text starts at the unpadded corner.
            rect.Inflate(2, 1);
            info.gx.FillRectangle(SystemBrushes.Info, rect);
            info.gx.DrawRectangle(Pens.Black, rect);
            rect.Inflate(-2, -1);
            info.gx.DrawString(labelText, Font, Brushes.Black, (float)rect.X, (float)rect.Y, StringFormat.GenericDefault);
        }

        /// <summary>
        /// Draws one tick label and, when not detecting, may leave it blank to avoid repeats or
        /// overlap. lastPosition and lastPositionSecondLevel carry the positions of the last drawn
        /// labels across calls, one for each level.
        /// </summary>
        private void PaintTickLabel(SeriesMarkPainter painter, ref Internal.AxisPaintInfo info, int x, int y,
          ref Internal.SectionAttributes attributes, double value, int tickIndex, int tickPosition, ref int lastPosition,
          ref int lastPositionSecondLevel, bool checkOverlap, double offset, double labelValue, bool checkUnclippedOverlap)
        {
            int pixel;
            Point point;
            Internal.Point3D point3D;
            Internal.ScaleInfoBase scaleInfo;
            bool secondLevel;
            string labelText;
            int labelIndex;
            int space;
            Size size;
            Rectangle rect;

            // The coordinate along the axis is recomputed only when the label offset differs from
            // the grid offset; otherwise the caller's x or y is kept.
            if (offset != info.gridOffset)
            {
                pixel = this.ValueToPixel(value + offset);
                if (info.bHorz)
                {
                    x = pixel;
                }
                else
                {
                    y = pixel;
                }
            }

            x -= info.xGap;
            y += info.yGap;

            if (!info.is3D)
            {
                point = new Point(x, y);
            }
            else
            {
                point3D = new Internal.Point3D();
                point3D.x = x;
                point3D.y = y;
                point3D.z = info.zAxis;
                scaleInfo = painter.m_scaleInfo;
                // A label lying on the wall plane is pushed nWall further along z, in the
                // direction of m_zSig.
                if (info.zAxis == scaleInfo.m_zWall)
                {
                    point3D.z += scaleInfo.m_zSig * info.nWall;
                }
                point = painter.m_engine3D.Project(ref point3D);
            }

            // With two levels, ticks alternate by parity. With labelOffset 0, even tick indexes go
            // to the second level.
            secondLevel = info.useTwoLevels && ((tickIndex & 1) == (info.labelOffset & 1));
            if (secondLevel)
            {
                if (info.bHorz)
                {
                    // The second level is shifted by one label height on horizontal axes, or one
                    // label width on vertical axes, in the iDir direction.
                    point.Y += (info.iDir * info.szLabel.Height);
                }
                else
                {
                    point.X -= (info.iDir * info.szLabel.Width);
                }
            }

            // Far-aligned text in a right-aligned layout is anchored at the right edge of the
            // label size.
            if (info.rightAligned && info.alignment == StringAlignment.Far)
            {
                point.X += info.szLabel.Width;
            }

            labelText = string.Empty;
            this.currentLabelIndex = -1;
            // Counts the formatScale steps from paintMin, shifted by dataOffset. The added 0.1
            // guards against slightly low floating results; for value 3, paintMin 0, dataOffset 0
            // and formatScale 1 the argument is 3.1.
            labelIndex = (int)GeometryUtils.FloorWithTolerance((value - info.paintMin + info.dataOffset) / this.formatScale + 0.1);

            if (info.hasLabels)
            {
                // A tick that maps to the same label index as the previous one gets empty text, so
                // a label list entry is not drawn twice; currentLabelIndex stays -1 then.
                if (labelIndex != info.lastLabelIndex)
                {
                    info.lastLabelIndex = this.currentLabelIndex = labelIndex;
                    labelText = info.pLabel[labelIndex];
                }
            }
            else
            {
                labelText = this.autoLayout.FormatValue(labelValue, this.valueFormat);
                // Overlap is tested when an unclipped label allows it, or when checkOverlap forces
                // it.
                if ((!info.clipped && checkUnclippedOverlap) || checkOverlap)
                {
                    // space is the distance from this tick to the last label drawn on the same
                    // level.
                    space = Math.Abs(tickPosition - (secondLevel ? lastPositionSecondLevel : lastPosition));
                    size = info.gx.MeasureString(labelText, attributes.font).ToSize();
                    if (this.labelAngleValue != 0)
                    {
                        ApplyRotation(info.bHorz, ref size, this.labelAngleValue);
                    }

                    // The test uses width for horizontal axes and height for vertical ones, after
                    // rotation. With space 30 and a width of 42 the label is dropped and the last
                    // position is kept, so the next label is measured against the older one.
                    if ((info.bHorz ? size.Width : size.Height) > space)
                    {
                        labelText = string.Empty;
                    }
                    else if (secondLevel)
                    {
                        lastPositionSecondLevel = tickPosition;
                    }
                    else
                    {
                        lastPosition = tickPosition;
                    }
                }
            }

            rect = new Rectangle((info.rcLabel.Left + point.X), (info.rcLabel.Top + point.Y), info.rcLabel.Width, info.rcLabel.Height);
            // In detection mode only the label rectangle is filled, in solid black, and no text is
            // drawn.
            if (painter.m_bDetecting)
            {
                info.gx.FillRectangle(Brushes.Black, rect);
                return;
            }

            // The label event may replace the text after the overlap test, so the replaced text is
            // not measured.
            labelText = painter.GetAxisLabelFromEvent(this, labelText);
            if (info.clipped)
            {
                attributes.udt.DrawString(info.gx, attributes.font, labelText, ref rect);
            }
            else
            {
                attributes.udt.DrawString(info.gx, attributes.font, labelText, point);
            }
        }

        /// <summary>
        /// Splits the label band off rects[nRectangleIndex] and stores it in this.bounds. The band
        /// is at most the rectangle's size, on the side set by bAxis2, and moved 8 px inward when
        /// the scroll bar is visible. The shrunk rectangle is written back to the array.
        /// </summary>
        private void ComputeLabelBounds(Rectangle[] rects, ref Internal.AxisPaintInfo info)
        {
            Rectangle rect = rects[info.nRectangleIndex];
            int scrollGap = info.scrollBarVisible ? 8 : 0;
            int width;
            int height;

            if (info.bHorz)
            {
                height = Math.Min(GetAdjustedSize(info.szLabel.Height, ref info, false), rect.Height);
                if (!info.bAxis2)
                {
                    this.bounds = new Rectangle(rect.Left, rect.Top + scrollGap, rect.Width, height);
                    rect.Y += height;
                }
                else
                {
                    this.bounds = new Rectangle(rect.Left, rect.Bottom - height - scrollGap, rect.Width, height);
                }
                rect.Height -= height;
                // The band is trimmed by bottomPadding at its start and endMargin at its end,
                // matching the span the axis line uses.
                this.bounds.X += this.bottomPadding;
                this.bounds.Width -= this.bottomPadding + this.endMargin;
            }
            else
            {
                width = Math.Min(GetAdjustedSize(info.szLabel.Width, ref info, false), rect.Width);
                if (!info.bAxis2)
                {
                    this.bounds = new Rectangle(rect.Right - width - scrollGap, rect.Top, width, rect.Height);
                }
                else
                {
                    this.bounds = new Rectangle(rect.Left + scrollGap, rect.Top, width, rect.Height);
                    rect.X += width;
                }
                rect.Width -= width;
                this.bounds.Y += this.endMargin;
                this.bounds.Height -= this.bottomPadding + this.endMargin;
            }

            // Rectangle is a struct, so the shrunk copy must be stored back for later layout to
            // see it.
            rects[info.nRectangleIndex] = rect;
        }

        /// <summary>
        /// Returns Never when highlighting is off, and Normal when the axis cannot be highlighted.
        /// Otherwise it returns the resolver's state, and a Dimmed state also dims both colors
        /// through the painter.
        /// </summary>
        private HighlightState GetHighlightState(SeriesMarkPainter painter, ref Color color, ref Color secondColor)
        {
            HighlightState state = HighlightState.Never;
            if (painter.m_modeHighlight == 0)
            {
                return state;
            }

            bool dimmed = false;
            AxisValue axisValue = new AxisValue(this);
            IHighlightResolver resolver = painter.m_highlightManager.Resolver;
            if (resolver.CanHighlight(HighlightType.Axis, axisValue) == Highlightable.No)
            {
                state = HighlightState.Normal;
            }
            else
            {
                axisValue.Axis = this;
                state = resolver.GetState(HighlightType.Axis, axisValue);
                if (state == HighlightState.Dimmed)
                {
                    dimmed = true;
                }
            }

            if (dimmed)
            {
                secondColor = painter.DimmedColor(secondColor);
                color = painter.DimmedColor(color);
            }
            return state;
        }

        /// <summary>
        /// Returns the label angle in tenths of a degree; a labelAngleValue of 45 gives 450. For a
        /// horizontal axis in a rotated view with RotateText, it adds the screen angle of the line
        /// from the center of rects[5] to its right edge, after the 3D transform. The sign of that
        /// vector is reversed when AngleY is between 90 and 270. Other rotated views turn off
        /// centering and keep two levels only on vertical axes.
        /// </summary>
        private int ComputeLabelRotation(SeriesMarkPainter painter, Rectangle[] rects, ref Internal.AxisPaintInfo info, out Internal.DrawTextStyles textStyles)
        {
            int angle = this.labelAngleValue * 10;
            bool centered = info.bHorz;

            if (painter.m_rotatedView && info.bHorz && (this.styles & AxisStyles.RotateText) != 0)
            {
                Internal.Point3D center = new Internal.Point3D();
                int centerX = (rects[5].Right + rects[5].Left) / 2;
                int centerY = (rects[5].Bottom + rects[5].Top) / 2;
                center.x = centerX;
                center.y = centerY;
                center.z = 0;
                painter.m_engine3D.Transform(ref center);

                Internal.Point3D edge = new Internal.Point3D();
                edge.x = rects[5].Right;
                edge.y = centerY;
                edge.z = 0;
                painter.m_engine3D.Transform(ref edge);

                if (painter.m_engine3D.AngleY < 270 && painter.m_engine3D.AngleY > 90)
                {
                    angle += (int)(GeometryUtils.ToDegrees(Math.Atan2((double)edge.y - (double)center.y, (double)center.x - (double)edge.x)) * 10d);
                }
                else
                {
                    angle += (int)(GeometryUtils.ToDegrees(Math.Atan2((double)center.y - (double)edge.y, (double)edge.x - (double)center.x)) * 10d);
                }
            }
            else if (painter.m_rotatedView)
            {
                centered = false;
                info.useTwoLevels = info.useTwoLevels && !info.bHorz;
            }

            StringAlignment nearAlignment = StringAlignment.Near;
            StringAlignment farAlignment = StringAlignment.Far;
            StringAlignment nearLineAlignment = StringAlignment.Near;
            StringAlignment farLineAlignment = StringAlignment.Far;
            StringAlignment verticalLineAlignment = StringAlignment.Center;

            // A rotated label is upward up to 1800 and vertical at exactly 900 or 2700. Vertical
            // text on a vertical axis is centered, and its line alignment is Near when bAxis2
            // equals upward. Downward text on a horizontal axis swaps near and far.
            if (angle != 0 && !painter.m_bDetecting)
            {
                bool upward = angle <= 1800;
                bool vertical = angle == 900 || angle == 2700;
                centered = false;
                nearLineAlignment = farLineAlignment = StringAlignment.Center;

                if (vertical && !info.bHorz)
                {
                    nearAlignment = farAlignment = StringAlignment.Center;
                    verticalLineAlignment = (info.bAxis2 == upward) ? StringAlignment.Near : StringAlignment.Far;
                }
                else if (!upward && info.bHorz)
                {
                    farAlignment = StringAlignment.Near;
                    nearAlignment = StringAlignment.Far;
                }
            }

            textStyles = Internal.DrawTextStyles.None;
            if (info.bHorz)
            {
                info.lineAlignment = info.bAxis2 ? farLineAlignment : nearLineAlignment;
                if (centered)
                {
                    info.alignment = StringAlignment.Center;
                }
                else
                {
                    // flipped is true when the z and x 3D signs match, and is inverted when there
                    // is no floor. Alignment is far when bAxis2 equals flipped.
                    bool flipped = painter.m_scaleInfo.m_zSig == painter.m_scaleInfo.m_x3DSig;
                    if (!painter.m_scaleInfo.HasFloor)
                    {
                        flipped = !flipped;
                    }
                    info.alignment = (info.bAxis2 == flipped) ? farAlignment : nearAlignment;
                    textStyles |= Internal.DrawTextStyles.SingleLine;
                }
            }
            else
            {
                info.lineAlignment = verticalLineAlignment;
                if (angle == 0)
                {
                    // Unrotated labels on a vertical axis hug the axis unless the LeftAligned
                    // style is set.
                    info.alignment = (this.styles & AxisStyles.LeftAligned) != 0 ? nearAlignment : farAlignment;
                }
                else
                {
                    info.alignment = info.bAxis2 ? nearAlignment : farAlignment;
                }
            }

            return angle;
        }

        /// <summary>
        /// Draws the axis line through the 3D engine at xyAxis, offset one step by iDir, at depth
        /// zAxis. It spans the current rectangle without bottomPadding at one end and endMargin at
        /// the other. The pen is disposed when drawing ends.
        /// </summary>
        private void PaintAxisLine(SeriesMarkPainter painter, Rectangle[] rects, ref Internal.AxisPaintInfo info)
        {
            using (Pen pen = painter.CreatePen(this.axisLine, Internal.ElementColor.Axis))
            {
                Rectangle rect = rects[info.nRectangleIndex];
                if (info.bHorz)
                {
                    painter.m_engine3D.DrawLine(painter.m_gx, pen, rect.Left + this.bottomPadding, info.xyAxis - info.iDir, info.zAxis,
                        rect.Right - this.endMargin - 1, info.xyAxis - info.iDir, info.zAxis);
                }
                else
                {
                    painter.m_engine3D.DrawLine(painter.m_gx, pen, info.xyAxis + info.iDir, rect.Top + this.endMargin + 1, info.zAxis,
                        info.xyAxis + info.iDir, rect.Bottom - this.bottomPadding, info.zAxis);
                }
            }
        }

        #endregion
    }
}
