/*
 * Paints an area chart one point at a time. Paint is called for each point, and a Cell remembers
 * the previously recorded point so that DrawMountain can fill the band between that point, the
 * current point and their zero baselines. Cells are kept per series when the chart is stacked or
 * multi-stacked, and as one shared cell otherwise. A cell is reset at m_firstPoint, so the code
 * relies on calls arriving in point order. DrawMountain splits a segment that crosses the zero
 * line into two trapezoids when the axis uses BreakZero, and then has Line paint the point
 * markers.
 */
namespace DravoTec.WinForms.Galleries
{
    using DravoTec.WinForms.Internal;
    using System.Drawing;
    
    public sealed class Area : IGalleryType
    {
        /// <summary>
        /// Holds one Cell per series, or a single Cell when not stacked. It is null until the first
        /// Paint and is replaced, losing every stored point, whenever the needed count changes.
        /// </summary>
        private Cell[] cells = null;

        void IGalleryType.Reset()
        {
        }

        /// <summary>
        /// Returns 1 whatever numSeries is passed.
        /// </summary>
        int IGalleryType.GetNumSeries(int numSeries)
        {
            return 1;
        }

        GalleryProp IGalleryType.GetProperties(int numSeries)
        {
            return ((((((GalleryProp.Connected | GalleryProp.MustCluster) | GalleryProp.Stacked) | GalleryProp.XY) | GalleryProp.Centered) | GalleryProp.Axis) | GalleryProp.UseIniValues);
        }

        /// <summary>
        /// Only the Highlight attribute is answered, by resolving the value as for the Lines
        /// gallery; any other attribute yields null.
        /// </summary>
        object IGalleryType.GetAttr(int numSeries, GalleryAttribute attr, object value, PaintMarkBase pmi)
        {
            if (attr != GalleryAttribute.Highlight)
            {
                return null;
            }
            return Chart.ResolvePointAttributes(Gallery.Lines, value);
        }

        private void SetMaxSeries(int MaxSeries)
        {
            // A fresh array discards all stored points, so Paint calls this only when the cell
            // count no longer matches.
            this.cells = new Cell[MaxSeries];
            for (int i = 0; i < MaxSeries; i++)
            {
                this.cells[i] = new Cell();
            }
        }

        void IGalleryType.Paint(int numSeries, PaintMarkBase pmi, out int marksPainted, out int seriesPainted)
        {
            Cell cell;
            Face startFace;
            Face endFace;
            Stacked stacked = pmi.m_attributesThis.stacked;
            Face borderEffect = (Face) pmi.m_attributesThis.borderEffect;
            // When true, each series keeps its own previous point in cells[m_currentSeries];
            // otherwise every series shares cells[0].
            bool perSeries = (stacked != Stacked.No) || pmi.m_scaleInfo.m_multiStacked;
            if (perSeries)
            {
                if ((this.cells == null) || (this.cells.Length != pmi.m_scaleInfo.m_seriesCount))
                {
                    this.SetMaxSeries(pmi.m_scaleInfo.m_seriesCount);
                }
                cell = this.cells[pmi.m_currentSeries];
            }
            else
            {
                if ((this.cells == null) || (this.cells.Length != 1))
                {
                    this.SetMaxSeries(1);
                }
                cell = this.cells[0];
            }
            int x = pmi.m_p3DMarker.x;
            int y = pmi.m_p3DMarker.y;
            int xyZero = pmi.m_xyZero;
            // The point order decides which side is the start edge and which is the end edge.
            // startFace closes the first segment and endFace closes the last.
            if (pmi.m_pointSign > 0)
            {
                startFace = Face.Left | Face.LeftBorder;
                endFace = Face.Right | Face.RightBorder;
            }
            else
            {
                startFace = Face.Right | Face.RightBorder;
                endFace = Face.Left | Face.LeftBorder;
            }
            // At the first point there is nothing to join yet, so painting is turned off and the
            // cell forgets the previous pass.
            if (pmi.m_currentPoint == pmi.m_firstPoint)
            {
                pmi.m_bPaint = false;
                cell.Filled = false;
                cell.Marked = false;
                cell.Hidden = false;
                cell.WasHidden = false;
            }
            bool interpolateHidden = pmi.m_scaleInfo.m_data.InterpolateHidden;
            // After a hidden point, and without interpolation, no segment is drawn into the
            // current point, which leaves a gap.
            if (cell.Hidden && !interpolateHidden)
            {
                pmi.m_bPaint = false;
            }
            // Marked means a hidden point followed the recorded one. The run is then closed by a
            // zero-width cap at the recorded point, with x0 equal to x1 and carrying endFace. The
            // cap is drawn either when a visible point arrives without interpolation or at the
            // last point.
            if (cell.Filled && (cell.Marked || (pmi.m_hidden && (pmi.m_currentPoint == pmi.m_lastPoint))))
            {
                if ((!pmi.m_hidden && !interpolateHidden) || (pmi.m_currentPoint == pmi.m_lastPoint))
                {
                    this.DrawMountain(pmi, cell.X, cell.Y, cell.X, cell.Y, cell.XyZero, cell.XyZero, endFace | borderEffect);
                }
            }
            // A segment needs a recorded previous point and painting enabled. A point on the same
            // pixel as the previous one is skipped in 2D but still drawn in 3D.
            if ((cell.Filled && pmi.m_bPaint) && (((x != cell.X) || (y != cell.Y)) || pmi.IsFlag(AttributesFlags.Show3D)))
            {
                if (pmi.m_currentPoint == pmi.m_firstPoint)
                {
                    if (pmi.m_firstPoint == pmi.m_lastPoint)
                    {
                        this.DrawMountain(pmi, x, y, x + 1, y, xyZero, xyZero, Face.All);
                    }
                }
                else
                {
                    Face top = (Face.Front | Face.Back) | borderEffect;
                    if (pmi.IsFlag(AttributesFlags.InternalBorder))
                    {
                        // A current value of double.MaxValue adds only a left border. A previous
                        // value of double.MaxValue removes the side borders from the start edge.
                        if (pmi.m_dValue == double.MaxValue)
                        {
                            top |= Face.NoSideBorders | Face.LeftBorder;
                        }
                        else if (cell.Value == double.MaxValue)
                        {
                            top |= Face.NoSideBorders;
                            startFace &= ~(Face.LeftBorder | Face.RightBorder);
                        }
                    }
                    else
                    {
                        top |= Face.NoSideBorders;
                    }
                    // The start edge is closed on the run's second point (m_firstPoint +
                    // m_pointSign), or on the first segment after a hidden gap when hidden points
                    // are not interpolated.
                    if ((pmi.m_currentPoint == (pmi.m_firstPoint + pmi.m_pointSign)) || (cell.WasHidden && !interpolateHidden))
                    {
                        top |= startFace;
                    }
                    if (pmi.m_currentPoint == pmi.m_lastPoint)
                    {
                        top |= endFace;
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
                    this.DrawMountain(pmi, cell.X, cell.Y, x, y, cell.XyZero, xyZero, top);
                }
            }
            // A value of double.MaxValue leaves the cell untouched, so the next segment starts
            // from the last stored point.
            if (pmi.m_dValue != double.MaxValue)
            {
                // A hidden point keeps the previous coordinates and only sets Marked, which
                // triggers the closing cap on a later call.
                if (pmi.m_hidden)
                {
                    cell.Marked = true;
                }
                else
                {
                    cell.X = x;
                    cell.Y = y;
                    cell.XyZero = xyZero;
                    cell.Value = pmi.m_dValue;
                    cell.Filled = true;
                    cell.Marked = false;
                }
                // WasHidden holds the hidden state of the point before this one, which the
                // start-edge check reads.
                cell.WasHidden = cell.Hidden;
                cell.Hidden = pmi.m_hidden;
            }
            // Stacked painting reports one mark per call and clears the clipped flags; otherwise
            // one series is reported.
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
            Point3D endPoint = new Point3D();
            Brush brushClipped;
            int crossX;
            int zeroPixel;
            double slope;
            double offset;
            // Ordering the endpoints left to right keeps x1 - x0 non-negative for the slope and
            // the trapezoid; each baseline swaps along with its point.
            if (x0 > x1)
            {
                int swapX = x0;
                x0 = x1;
                x1 = swapX;
                int swapY = y0;
                y0 = y1;
                y1 = swapY;
                int swapZero = zeroL;
                zeroL = zeroR;
                zeroR = swapZero;
            }
            marker.z = pmi.m_p3DMarker.z;
            endPoint.z = pmi.m_p3DMarker.z + pmi.m_zWidth;
            // The clipped brush is passed only when clipping flags are set.
            if (pmi.m_clippedFlags == Outside.None)
            {
                brushClipped = null;
            }
            else
            {
                brushClipped = pmi.m_brushClipped;
            }
            zeroPixel = pmi.m_axisY.ValueToPixel(pmi.m_scaleInfo, pmi.m_fZero);
            // A split happens only when all of these hold: BreakZero is set, zero lies inside
            // [m_minY, m_maxY], the segment is not vertical (so the slope divisor is non-zero),
            // YFrom has no data, and the two y pixels lie strictly on opposite sides of zeroPixel.
            if ((((pmi.m_axisY.Style & AxisStyles.BreakZero) != 0) && (pmi.m_minY <= 0.0)) && (((pmi.m_maxY >= 0.0) && (x0 != x1)) && !pmi.m_scaleInfo.m_data.YFrom.HasData) && (((y0 > zeroPixel) && (y1 < zeroPixel)) || ((y0 < zeroPixel) && (y1 > zeroPixel))))
            {
                // If the baselines themselves cross zeroPixel, the crossing is found on the
                // baseline line; otherwise it is found on the data line. Example: x0=10, y0=40,
                // x1=30, y1=80, with flat baselines at zeroPixel=60, give slope=2, offset=20 and
                // crossX=(60-20)/2=20.
                if (((zeroL > zeroPixel) && (zeroR < zeroPixel)) || ((zeroL < zeroPixel) && (zeroR > zeroPixel)))
                {
                    slope = ((double) (zeroR - zeroL)) / ((double) (x1 - x0));
                    offset = ((double) zeroL) - (slope * x0);
                }
                else
                {
                    slope = ((double) (y1 - y0)) / ((double) (x1 - x0));
                    offset = ((double) y0) - (slope * x0);
                }
                crossX = (int) ((zeroPixel - offset) / slope);
                marker.x = x0;
                marker.y = y0;
                endPoint.x = crossX;
                endPoint.y = zeroPixel;
                // The left piece runs from the start point to (crossX, zeroPixel). When y0 is at
                // or past the zero pixel, its baseline difference is clamped to 0 unless zeroL is
                // greater than zeroPixel.
                if (y0 >= zeroPixel)
                {
                    pmi.m_engine3D.Trapezoid(pmi.m_gx, marker, endPoint, pmi.m_brushFill, pmi.m_penBorder, brushClipped, borderStyle, Flag3D.None, (zeroL > zeroPixel) ? (zeroL - zeroPixel) : 0, zeroPixel - y0);
                }
                else
                {
                    pmi.m_engine3D.Trapezoid(pmi.m_gx, marker, endPoint, pmi.m_brushFill, pmi.m_penBorder, brushClipped, borderStyle, Flag3D.None, zeroL - zeroPixel, zeroPixel - y0);
                }
                // The right piece runs from the crossing to the end point and is clamped the same
                // way on zeroR.
                marker.x = crossX;
                marker.y = zeroPixel;
                endPoint.x = x1;
                endPoint.y = y1;
                if (y1 <= zeroPixel)
                {
                    pmi.m_engine3D.Trapezoid(pmi.m_gx, marker, endPoint, pmi.m_brushFill, pmi.m_penBorder, brushClipped, borderStyle, Flag3D.None, zeroPixel - y1, zeroR - zeroPixel);
                }
                else
                {
                    pmi.m_engine3D.Trapezoid(pmi.m_gx, marker, endPoint, pmi.m_brushFill, pmi.m_penBorder, brushClipped, borderStyle, Flag3D.None, zeroPixel - y1, (zeroR > zeroPixel) ? (zeroR - zeroPixel) : 0);
                }
            }
            else
            {
                // Without a split, the whole segment is one trapezoid, with zeroL - zeroR and y1 -
                // y0 as its last arguments.
                marker.x = x0;
                marker.y = y0;
                endPoint.x = x1;
                endPoint.y = zeroR;
                pmi.m_engine3D.Trapezoid(pmi.m_gx, marker, endPoint, pmi.m_brushFill, pmi.m_penBorder, brushClipped, borderStyle, Flag3D.CubeExactBorder, zeroL - zeroR, y1 - y0);
            }
            // Markers are painted from the ordered endpoints after the fill.
            Line.PaintPointMarker(pmi, x0, y0, x1, y1, false);
        }

        public override string ToString()
        {
            return "Area";
        }

        /// <summary>
        /// Per-series state kept between Paint calls: the last recorded pixel, baseline and value;
        /// whether a point is recorded (Filled); whether a hidden point followed it (Marked); and
        /// the hidden state of the current and previous points.
        /// </summary>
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
