namespace DravoTec.WinForms.Galleries
{
    using DravoTec.WinForms.Internal;
    using System.Drawing;
    
    public sealed class Area : IGalleryType
    {
        private Cell[] gl = null;

        void IGalleryType.Reset()
        {
        }

        int IGalleryType.GetNumSeries(int numSeries)
        {
            return 1;
        }

        GalleryProp IGalleryType.GetProperties(int numSeries)
        {
            return ((((((GalleryProp.Connected | GalleryProp.MustCluster) | GalleryProp.Stacked) | GalleryProp.XY) | GalleryProp.Centered) | GalleryProp.Axis) | GalleryProp.UseIniValues);
        }

        object IGalleryType.GetAttr(int numSeries, GalleryAttribute attr, object value, PaintMarkBase pmi)
        {
            GalleryAttribute attribute = attr;
            if (attribute != GalleryAttribute.Highlight)
            {
                return null;
            }
            return Chart.ResolvePointAttributes(Gallery.Lines, value);
        }

        private void SetMaxSeries(int MaxSeries)
        {
            this.gl = new Cell[MaxSeries];
            for (int i = 0; i < MaxSeries; i++)
            {
                this.gl[i] = new Cell();
            }
        }

        void IGalleryType.Paint(int numSeries, PaintMarkBase pmi, out int marksPainted, out int seriesPainted)
        {
            Cell cell;
            Face face5;
            Face face6;
            Stacked stacked = pmi.m_attributesThis.stacked;
            Face borderEffect = (Face) pmi.m_attributesThis.borderEffect;
            // Stacked or multi-stacked charts keep one Cell per series, because each series'
            // previous point is needed separately. Otherwise a single Cell is shared.
            bool perSeries = (stacked != Stacked.No) || pmi.m_scaleInfo.m_multiStacked;
            if (perSeries)
            {
                // The Cell array is rebuilt whenever the series count changes, which also discards
                // any stored state.
                if ((this.gl == null) || (this.gl.Length != pmi.m_scaleInfo.m_seriesCount))
                {
                    this.SetMaxSeries(pmi.m_scaleInfo.m_seriesCount);
                }
                cell = this.gl[pmi.m_currentSeries];
            }
            else
            {
                if ((this.gl == null) || (this.gl.Length != 1))
                {
                    this.SetMaxSeries(1);
                }
                cell = this.gl[0];
            }
            int num = pmi.m_p3DMarker.x;
            int num2 = pmi.m_p3DMarker.y;
            int num3 = pmi.m_xyZero;
            // The point order decides which side is the start edge and which is the end edge.
            // face5 closes the first segment and face6 closes the last.
            if (pmi.m_pointSign > 0)
            {
                face5 = Face.Left | Face.LeftBorder;
                face6 = Face.Right | Face.RightBorder;
            }
            else
            {
                face5 = Face.Right | Face.RightBorder;
                face6 = Face.Left | Face.LeftBorder;
            }
            // The first point resets the series state and draws nothing yet, because a segment
            // needs a previous point.
            if (pmi.m_currentPoint == pmi.m_firstPoint)
            {
                pmi.m_bPaint = false;
                cell.Filled = false;
                cell.Marked = false;
                cell.Hidden = false;
                cell.WasHidden = false;
            }
            bool flag4 = pmi.m_scaleInfo.m_data.InterpolateHidden;
            if (cell.Hidden && !flag4)
            {
                pmi.m_bPaint = false;
            }
            // A segment that stopped at a hidden point, or that reaches a hidden last point, gets
            // a closing end face drawn at the last stored position.
            if (cell.Filled && (cell.Marked || (pmi.m_hidden && (pmi.m_currentPoint == pmi.m_lastPoint))))
            {
                if ((!pmi.m_hidden && !flag4) || (pmi.m_currentPoint == pmi.m_lastPoint))
                {
                    this.DrawMountain(pmi, cell.X, cell.Y, cell.X, cell.Y, cell.XyZero, cell.XyZero, face6 | borderEffect);
                }
            }
            // A segment is drawn only when the position moved, or when in 3D, so zero-width flat
            // segments are skipped in 2D.
            if ((cell.Filled && pmi.m_bPaint) && (((num != cell.X) || (num2 != cell.Y)) || pmi.IsFlag(AttributesFlags.Show3D)))
            {
                if (pmi.m_currentPoint == pmi.m_firstPoint)
                {
                    // A series with a single point is drawn as a one-pixel-wide block with all
                    // faces.
                    if (pmi.m_firstPoint == pmi.m_lastPoint)
                    {
                        this.DrawMountain(pmi, num, num2, num + 1, num2, num3, num3, Face.All);
                    }
                }
                else
                {
                    Face top = (Face.Front | Face.Back) | borderEffect;
                    if (pmi.IsFlag(AttributesFlags.InternalBorder))
                    {
                        // double.MaxValue marks a missing value. Side borders are suppressed next
                        // to a gap, and the start border is kept after it.
                        if (pmi.m_dValue == double.MaxValue)
                        {
                            top |= Face.NoSideBorders | Face.LeftBorder;
                        }
                        else if (cell.Value == double.MaxValue)
                        {
                            top |= Face.NoSideBorders;
                            face5 &= ~(Face.LeftBorder | Face.RightBorder);
                        }
                    }
                    else
                    {
                        top |= Face.NoSideBorders;
                    }
                    // The start face is added on the second point, or after a hidden point when
                    // hidden points are not interpolated.
                    if ((pmi.m_currentPoint == (pmi.m_firstPoint + pmi.m_pointSign)) || (cell.WasHidden && !flag4))
                    {
                        top |= face5;
                    }
                    if (pmi.m_currentPoint == pmi.m_lastPoint)
                    {
                        top |= face6;
                    }
                    if (stacked == Stacked.No)
                    {
                        top |= Face.Top | Face.Bottom;
                    }
                    else if (!pmi.m_bDetecting || (pmi.m_currentSeries == pmi.m_lastSeries))
                    {
                        if (pmi.m_currentSeries == pmi.m_firstSeries)
                        {
                            top |= Face.Top | Face.Bottom;
                        }
                        else if ((pmi.m_dValue * pmi.m_axisY.PixelsPerUnit) >= 0.0)
                        {
                            top |= Face.Top;
                        }
                        else
                        {
                            top |= Face.Bottom;
                        }
                    }
                    this.DrawMountain(pmi, cell.X, cell.Y, num, num2, cell.XyZero, num3, top);
                }
            }
            // Missing values leave the stored point unchanged, so the next segment joins the last
            // valid point. A hidden point is only flagged, which keeps its position out of the
            // segment.
            if (pmi.m_dValue != double.MaxValue)
            {
                if (pmi.m_hidden)
                {
                    cell.Marked = true;
                }
                else
                {
                    cell.X = num;
                    cell.Y = num2;
                    cell.XyZero = num3;
                    cell.Value = pmi.m_dValue;
                    cell.Filled = true;
                    cell.Marked = false;
                }
                cell.WasHidden = cell.Hidden;
                cell.Hidden = pmi.m_hidden;
            }
            // Per-series mode reports one mark painted; otherwise the whole series is reported as
            // painted.
            if (perSeries)
            {
                pmi.m_clippedFlags = Outside.None;
                marksPainted = 1;
                seriesPainted = 0;
                return;
            }
            marksPainted = 0;
            seriesPainted = 1;
        }

        private void DrawMountain(PaintMarkBase pmi, int x0, int y0, int x1, int y1, int zeroL, int zeroR, Face borderStyle)
        {
            Point3D marker = new Point3D();
            Point3D point2 = new Point3D();
            Brush brushClipped;
            int num;
            int num2;
            double num3;
            double num4;
            // Both ends and their baselines are swapped together so that x0 is never greater than
            // x1. This keeps the slope and trapezoid orientation the same when points run right to
            // left.
            if (x0 > x1)
            {
                int num6 = x0;
                x0 = x1;
                x1 = num6;
                int num7 = y0;
                y0 = y1;
                y1 = num7;
                int num8 = zeroL;
                zeroL = zeroR;
                zeroR = num8;
            }
            marker.z = pmi.m_p3DMarker.z;
            point2.z = pmi.m_p3DMarker.z + pmi.m_zWidth;
            if (pmi.m_clippedFlags == Outside.None)
            {
                brushClipped = null;
            }
            else
            {
                brushClipped = pmi.m_brushClipped;
            }
            num2 = pmi.m_axisY.ValueToPixel(pmi.m_scaleInfo, pmi.m_fZero);
            // Split at the zero line only when the axis breaks at zero, zero lies within the Y
            // range, the segment has width, no YFrom data is present, and the two ends lie on
            // opposite sides of the zero pixel.
            if ((((pmi.m_axisY.Style & AxisStyles.BreakZero) != 0) && (pmi.m_minY <= 0.0)) && (((pmi.m_maxY >= 0.0) && (x0 != x1)) && !pmi.m_scaleInfo.m_data.YFrom.HasData) && (((y0 > num2) && (y1 < num2)) || ((y0 < num2) && (y1 > num2))))
            {
                // When the baseline itself crosses the zero pixel, the crossing point is taken
                // from the baseline; otherwise it is taken from the value line.
                if (((zeroL > num2) && (zeroR < num2)) || ((zeroL < num2) && (zeroR > num2)))
                {
                    num3 = ((double) (zeroR - zeroL)) / ((double) (x1 - x0));
                    num4 = ((double) zeroL) - (num3 * x0);
                }
                else
                {
                    num3 = ((double) (y1 - y0)) / ((double) (x1 - x0));
                    num4 = ((double) y0) - (num3 * x0);
                }
                // X of the crossing, solved from y = slope*x + offset. For example, from (10,50)
                // to (30,150) with zero at 100, the slope is 5, the offset is 0, and the crossing
                // is at x = 20.
                num = (int) ((num2 - num4) / num3);
                marker.x = x0;
                marker.y = y0;
                point2.x = num;
                point2.y = num2;
                if (y0 >= num2)
                {
                    // The first half runs from the left end to the crossing. The baseline height
                    // is clamped to 0 when the left baseline is not below the zero pixel.
                    pmi.m_engine3D.Trapezoid(pmi.m_gx, marker, point2, pmi.m_brushFill, pmi.m_penBorder, brushClipped, borderStyle, Flag3D.None, (zeroL > num2) ? (zeroL - num2) : 0, num2 - y0);
                }
                else
                {
                    pmi.m_engine3D.Trapezoid(pmi.m_gx, marker, point2, pmi.m_brushFill, pmi.m_penBorder, brushClipped, borderStyle, Flag3D.None, zeroL - num2, num2 - y0);
                }
                marker.x = num;
                marker.y = num2;
                point2.x = x1;
                point2.y = y1;
                // The second half runs from the crossing to the right end, with the right baseline
                // clamped the same way.
                if (y1 <= num2)
                {
                    pmi.m_engine3D.Trapezoid(pmi.m_gx, marker, point2, pmi.m_brushFill, pmi.m_penBorder, brushClipped, borderStyle, Flag3D.None, num2 - y1, zeroR - num2);
                }
                else
                {
                    pmi.m_engine3D.Trapezoid(pmi.m_gx, marker, point2, pmi.m_brushFill, pmi.m_penBorder, brushClipped, borderStyle, Flag3D.None, num2 - y1, (zeroR > num2) ? (zeroR - num2) : 0);
                }
            }
            else
            {
                // Without a split, one trapezoid spans the whole segment, from the left value to
                // the right baseline. The heights carry the baseline and value differences between
                // the two ends.
                marker.x = x0;
                marker.y = y0;
                point2.x = x1;
                point2.y = zeroR;
                pmi.m_engine3D.Trapezoid(pmi.m_gx, marker, point2, pmi.m_brushFill, pmi.m_penBorder, brushClipped, borderStyle, Flag3D.CubeExactBorder, zeroL - zeroR, y1 - y0);
            }
            Line.PaintPointMarker(pmi, x0, y0, x1, y1, false);
        }

        public override string ToString()
        {
            return "Area";
        }

        private class Cell
        {
            public int X;
            public int Y;
            public int XyZero;
            public bool Hidden;
            public bool WasHidden;
            public double Value;
            public bool Filled;
            public bool Marked;
        }
    }
}
