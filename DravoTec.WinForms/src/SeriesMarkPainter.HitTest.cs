/*
 * Finds which chart element lies under a pixel position. Pane and axis objects are checked first,
 * then an optional hit-test hook on the gallery type, then a scan over every series point, and
 * titles last. HitTestMarker runs the scan by wrapping each PaintPoints pass in BeginLoop/EndLoop.
 * ComputeDetectRect limits each point to its own band, and a hit becomes a PointTrackElement with
 * a marker rectangle. CreateDetectGraphics sets up a one-pixel drawing surface at the tested
 * position. PaneEnumerator walks the panes and yields each inner rectangle.
 */
using System;
using System.Drawing;

namespace DravoTec.WinForms
{
    internal sealed partial class SeriesMarkPainter : DravoTec.WinForms.Internal.PaintMarkBase
    {
        private DravoTec.WinForms.Internal.IUIObject GetChartElement(bool skipTitles, int x, int y, bool includeAxes)
        {
            DravoTec.WinForms.Internal.IUIObject uiobject = null;
            Rectangle[] scaleinfoModifiedChartAndAxisRectangles = this.m_scaleInfo.GetMarginsArray();
            // Axes and panes are tested only when the caller asks for them and the style is not
            // OnlyChart. A non-null result returns at once, so titles are reached only when
            // nothing else matched.
            if (includeAxes && !this.IsStyle(ChartStyles.OnlyChart))
            {
                if ((uiobject = this.m_chart.AxesX.HitTestAxes(this, scaleinfoModifiedChartAndAxisRectangles, x, y, false)) != null)
                    return uiobject;
                if ((uiobject = this.m_chart.Panes.FindUIObject(this, scaleinfoModifiedChartAndAxisRectangles, x, y, false)) != null)
                    return uiobject;
            }
            // HitTestMarker passes its detect flag here, so titles are tested only when point
            // detection was off or was turned off by the gallery type.
            if (skipTitles)
                return null;
            // With no titles to serialize the result stays null, because any non-null axis or pane
            // result has already returned.
            if (this.m_chart.ShouldSerializeTitles())
                uiobject = this.m_chart.Titles.HitTest(this, scaleinfoModifiedChartAndAxisRectangles);
            return uiobject;
        }


        private DravoTec.WinForms.Internal.IUIObject GetPaneOrAxisObject(bool detect, int x, int y, bool includeAxes)
        {
            DravoTec.WinForms.Internal.IUIObject result = null;
            Rectangle[] scaleinfoModifiedChartAndAxisRectangles = this.m_scaleInfo.GetMarginsArray();
            // Same order as GetChartElement, axes before panes, but with the last argument set to
            // true.
            if (includeAxes && !this.IsStyle(ChartStyles.OnlyChart))
            {
                if ((result = this.m_chart.AxesX.HitTestAxes(this, scaleinfoModifiedChartAndAxisRectangles, x, y, true)) == null)
                    result = this.m_chart.Panes.FindUIObject(this, scaleinfoModifiedChartAndAxisRectangles, x, y, true);
            }
            return result;
        }


        private DravoTec.WinForms.Internal.IUIObject HitTestMarker(bool detect, int x, int y, ref Point location)
        {
            // Pane and axis objects take priority over data points.
            DravoTec.WinForms.Internal.IUIObject uiobject = this.GetPaneOrAxisObject(detect, x, y, true);
            if (uiobject != null)
                return uiobject;

            GlobalAttributes galleryTypeAttributes = this.m_chart.AllSeries;
            var htGalleryType = galleryTypeAttributes.GalleryType as DravoTec.WinForms.Internal.IGalleryTypeHitTest;
            if (htGalleryType != null)
            {
                // A false return from the gallery hook turns off the point scan. A true return
                // with an object ends the search. A true return with null falls through to the
                // scan.
                if (!htGalleryType.HitTest(galleryTypeAttributes.GalleryIndex, this, x, y, out uiobject))
                    detect = false;
                else if (uiobject != null)
                    return uiobject;
            }

            // Stacking changes how hits are collected: the scan keeps going instead of stopping at
            // the first hit.
            this.m_stackedDetect = this.m_defaultAttributes.stacked != 0 || this.m_scaleInfo.m_multiStacked;
            int series = -1, index = -1;
            bool stackedHit = false;
            bool showpoint = false;
            if (detect)
            {
                bool markerFound = false;
                // Zeroing m_nValues keeps the scan loop from running at all for NoDetect
                // galleries.
                if ((this.m_dwTypeProp & DravoTec.WinForms.Internal.GalleryProp.NoDetect) != 0)
                    this.m_nValues = 0;
                while (this.m_nValues != 0)
                {
                    this.BeginLoop();
                    int dxy;
                    // Tolerance in pixels. Centered marker galleries with a shape use the marker
                    // size, connected galleries use 2, and the rest use 0. For example, markerSize
                    // 4 accepts clicks from X-4 to X+4 around the projected marker.
                    if ((this.m_dwTypeProp & (DravoTec.WinForms.Internal.GalleryProp.Marker | DravoTec.WinForms.Internal.GalleryProp.Centered)) == (DravoTec.WinForms.Internal.GalleryProp.Marker | DravoTec.WinForms.Internal.GalleryProp.Centered) && this.m_attributesThis.markerShape != 0)
                        dxy = this.m_attributesThis.markerSize;
                    else
                        dxy = this.m_bConnected ? 2 : 0;
                    this.m_bHitMarker = showpoint = false;
                    // With no tolerance, or on a hidden point, no marker hit is possible. Only
                    // non-connected galleries then report the point itself.
                    if (dxy == 0 || this.m_scaleInfo.m_data.IsHidden(this.m_currentSeries, this.m_currentPoint))
                        showpoint = !this.m_bConnected;
                    else
                    {
                        this.GetPointPos();
                        Point pntMarker = this.m_engine3D.Project(ref this.m_p3DMarker);
                        if (x > pntMarker.X + dxy || x < pntMarker.X - dxy || y > pntMarker.Y + dxy || y < pntMarker.Y - dxy)
                        {
                            // Outside the marker box, a non-connected point is dropped from this
                            // pass, while a connected one still gets the band test below.
                            if (!this.m_bConnected)
                                this.m_bPaint = false;
                        }
                        else
                            this.m_bHitMarker = showpoint = true;
                    }
                    // The band test is used only when positions do not come from X data.
                    if (this.m_bPaint && !this.m_scaleInfo.m_bUseXData)
                    {
                        Rectangle rcWork;
                        this.m_bPaint = this.ComputeDetectRect(location, false, out rcWork, false);
                    }
                    int loopSeries, loopPoint;
                    this.PaintPoints(out loopSeries, out loopPoint);
                    if (this.m_bHitMarker || this.DetectCheck())
                    {
                        // Without stacking, the first hit wins and ends the scan.
                        if (!this.m_stackedDetect)
                        {
                            series = this.m_currentSeriesAttributes;
                            index = this.m_currentPoint;
                            break;
                        }
                        // With stacking, the index is updated when the series changes, on a marker
                        // hit, or while no marker hit has been found yet. Once a marker is found,
                        // later band-only hits in the same series no longer replace its index. The
                        // series always takes the latest hit.
                        if (series != this.m_currentSeries || this.m_bHitMarker || !markerFound)
                        {
                            index = this.m_currentPoint;
                            stackedHit = showpoint;
                        }
                        series = this.m_currentSeriesAttributes;
                        this.ResetDetect();
                        if (this.m_bHitMarker)
                            markerFound = true;
                    }
                    this.EndLoop(loopSeries, loopPoint);
                }
            }

            // No point was hit, so the search falls back to axes, panes and titles.
            if (series < 0 || index < 0)
                return this.GetChartElement(detect, x, y, true);

            if (this.m_stackedDetect)
                showpoint = stackedHit;
            this.m_attributesThis.galleryType.Reset();
            // For connected galleries the first point always shows as a point. Otherwise, with a
            // positive pointSign the hit belongs to the segment's previous point: current point 5
            // reports index 4.
            if (this.m_bConnected)
            {
                showpoint = showpoint || this.m_currentPoint == this.m_firstPoint;
                if (!showpoint && this.m_pointSign > 0)
                    index = this.m_currentPoint - 1;
            }

            PointTrackElement element = new PointTrackElement(this.m_chart, series, index, showpoint, this.m_hitContext);
            Rectangle rcMarker = Rectangle.Empty;
            if (showpoint)
            {
                Point pntMarker = this.m_engine3D.Project(ref this.m_p3DMarker);
                int cx, cy;
                // Non-marker galleries use half a side-by-side slot wide and 3 pixels tall,
                // swapped for horizontal charts. For example, xyWidth 40 and nSideBySide 2 give cx
                // 10, so the rectangle is 20x6.
                if ((this.m_dwTypeProp & (DravoTec.WinForms.Internal.GalleryProp.Marker | DravoTec.WinForms.Internal.GalleryProp.Centered)) != (DravoTec.WinForms.Internal.GalleryProp.Marker | DravoTec.WinForms.Internal.GalleryProp.Centered))
                {
                    cx = this.m_xyWidth / (this.m_scaleInfo.m_nSideBySide * 2);
                    cy = 3;
                    if (this.m_scaleInfo.m_bHorizontal)
                        PaintUtils.SwapInts(ref cx, ref cy);
                }
                else
                {
                    int size = this.m_attributesThis.markerSize;
                    cy = size; cx = size;
                }
                rcMarker = new Rectangle(pntMarker.X - cx, pntMarker.Y - cy, cx * 2, cy * 2);
            }
            // rcMarker stays empty when no point marker is shown.
            element.SetTrackState(rcMarker, this.m_dwTypeProp, this.m_attributesThis.markerSize);
            return element;
        }


        public bool ComputeDetectRect(Point point, bool returnRect, out Rectangle rect, bool useControlRect)
        {
            // dx is the pixel spacing between points. With non-uniform spacing the axis gives the
            // distance for the current point.
            int dx = this.m_scaleInfo.m_xyDist;
            if (!this.m_uniformSpacing)
                dx = this.m_axisX.GetDistance(dx, this.m_currentPoint);

            int width;
            // The last visible point of a connected gallery has no segment after it, so its band
            // is 1 pixel wide. For example, nScrollPos 10 and nNumMark 5 make point 14 the last.
            if (this.m_currentPoint == this.m_scaleInfo.m_nScrollPos + this.m_scaleInfo.m_nNumMark - 1 && (this.m_dwTypeProp & DravoTec.WinForms.Internal.GalleryProp.Connected) != 0)
                width = 1;
            else
                width = dx + 1;

            if ((this.m_dwTypeProp & DravoTec.WinForms.Internal.GalleryProp.Connected) != 0)
            {
                // The band is reversed when pointSign is positive while detecting, or negative
                // while not detecting. A negative width makes the band reach toward smaller
                // coordinates.
                bool reverse = this.m_pointSign > 0 ? this.m_bDetecting : this.m_pointSign < 0 && !this.m_bDetecting;
                if (reverse)
                    width = -width;
            }

            DravoTec.WinForms.Internal.RECT rcWork = useControlRect ? this.m_scaleInfo.m_rcControl : this.m_scaleInfo.m_rcChart;
            // In rect mode the marker position and depth are recomputed here. In detect mode the
            // m_xyIndex already set by the scan loop is used.
            if (returnRect)
            {
                this.m_xyIndex = this.GetMarkerPos(this.m_currentSeries, this.m_currentPoint, out this.m_dXValue);
                this.m_p3DMarker.z = 0;
                this.m_zWidth = this.m_scaleInfo.m_zMax;
            }

            int pos = this.m_xyIndex;
            // Centered, non-connected bands are shifted back by half a spacing so they sit around
            // the point. For example, pos 100, dx 20 and xSign 1 give a band from 90 to 111.
            if ((this.m_dwTypeProp & DravoTec.WinForms.Internal.GalleryProp.Centered) != 0 && (this.m_dwTypeProp & DravoTec.WinForms.Internal.GalleryProp.Connected) == 0)
                pos -= this.m_scaleInfo.m_xSign * dx / 2;

            DravoTec.WinForms.Internal.RECT rcMarker = new DravoTec.WinForms.Internal.RECT();
            if (this.IsFlag(DravoTec.WinForms.Internal.AttributesFlags.Show3D))
            {
                DravoTec.WinForms.Internal.Point3D[] corners = new DravoTec.WinForms.Internal.Point3D[8];
                // These start values are sentinels for the min/max scan over the projected
                // corners.
                rcMarker.left = 20000;
                rcMarker.top = 20000;
                rcMarker.right = 0;
                rcMarker.bottom = 0;
                for (int i = 0; i < 8; i++)
                {
                    // The corner index bits choose the far edge of the work rectangle (i >= 4),
                    // the second edge of the band (bit 0) and the back face at depth m_zWidth (bit
                    // 1).
                    bool far = i >= 4;
                    bool second = (i & 1) != 0;
                    bool back = (i & 2) != 0;
                    if (this.m_scaleInfo.m_bHorizontal)
                    {
                        corners[i].x = far ? rcWork.right : rcWork.left;
                        corners[i].y = second ? pos - width : pos;
                    }
                    else
                    {
                        corners[i].x = second ? pos + width : pos;
                        corners[i].y = far ? rcWork.bottom : rcWork.top;
                    }
                    corners[i].z = back ? this.m_p3DMarker.z + this.m_zWidth : this.m_p3DMarker.z;
                }
                // The 2D rectangle is the bounding box of the eight projected corners of the 3D
                // band.
                for (int i = 0; i < 8; i++)
                {
                    Point projected = this.m_engine3D.Project(ref corners[i]);
                    if (projected.X > rcMarker.right)
                        rcMarker.right = projected.X;
                    if (projected.X < rcMarker.left)
                        rcMarker.left = projected.X;
                    if (projected.Y > rcMarker.bottom)
                        rcMarker.bottom = projected.Y;
                    if (projected.Y < rcMarker.top)
                        rcMarker.top = projected.Y;
                }
            }
            else if (!this.m_scaleInfo.m_bHorizontal)
            {
                rcMarker.left = pos;
                rcMarker.right = pos + width;
                rcMarker.top = rcWork.top;
                rcMarker.bottom = rcWork.bottom;
            }
            else
            {
                // On horizontal charts the band covers the rows from pos - width to pos, across
                // the full width of the work rectangle.
                rcMarker.left = rcWork.left;
                rcMarker.right = rcWork.right;
                rcMarker.bottom = pos;
                rcMarker.top = rcMarker.bottom - width;
            }

            // In rect mode the method always returns false and only the rectangle is meaningful.
            // In detect mode the rectangle is empty and the result is whether the point lies in
            // the band.
            if (returnRect)
            {
                rect = (Rectangle)rcMarker;
                return false;
            }
            rect = Rectangle.Empty;
            return rcMarker.Contains(point);
        }


        private DravoTec.WinForms.Internal.IGraphicsEx CreateDetectGraphics(int x, int y)
        {
            // Only one pixel is kept. The translation moves the tested position (x, y) onto it, so
            // drawing touches that pixel only if it covers the position.
            m_bitmapDetect = new Bitmap(1, 1);
            m_bitmapDetect.SetPixel(0, 0, Color.White);
            Graphics gr = Graphics.FromImage(this.m_bitmapDetect);
            gr.TranslateTransform(-x, -y);
            DravoTec.WinForms.Internal.GraphicsEx gx = new DravoTec.WinForms.Internal.GraphicsEx(gr);
            this.m_gx = this.m_gxUtil = gx;
            // Smoothing is turned off for drawing on this surface.
            this.m_gx.Smooth = DravoTec.WinForms.Internal.SmoothFlags.None;
            this.m_xDetect = x;
            this.m_yDetect = y;
            return gx;
        }

        /// <summary>
        /// Acts as both the enumerable and its own enumerator, so GetEnumerator shares this
        /// object's position. Current yields the pane's inner rectangle, and before the first pane
        /// it is the chart rectangle.
        /// </summary>
        private class PaneEnumerator : System.Collections.IEnumerator, System.Collections.IEnumerable
        {
            private PaneCollection m_panes;
            private int m_count;
            private Rectangle m_rect;
            private DravoTec.WinForms.Internal.ScaleInfoBase m_scale;
            private int m_index;
            private Pane m_pane;

            public PaneEnumerator(PaneCollection panes, DravoTec.WinForms.Internal.ScaleInfoBase scaleInfo)
            {
                this.m_panes = panes;
                // A null collection is treated as empty.
                this.m_count = panes == null ? 0 : panes.Count;
                this.m_rect = (Rectangle)scaleInfo.m_rcChart;
                this.m_scale = scaleInfo;
                this.Reset();
            }


            public Pane CurrentPane()
            {
                return this.m_pane;
            }


            public int CurrentIndex()
            {
                return this.m_index;
            }

            public System.Collections.IEnumerator GetEnumerator()
            {
                return this;
            }
            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return this.m_rect;
                }
            }
            public bool MoveNext()
            {
                // Panes with zero Proportion are skipped. m_pane and m_rect are still updated for
                // them, so after the walk ends CurrentPane holds the last pane visited.
                while (++this.m_index < this.m_count)
                {
                    if (this.m_count <= 0)
                        return true;
                    this.m_pane = this.m_panes[this.m_index];
                    this.m_rect = this.m_pane.GetInnerRectangle(this.m_scale);
                    if (this.m_pane.Proportion == 0d)
                        continue;
                    return true;
                }
                return false;
            }
            public void Reset()
            {
                // With no panes MoveNext returns false at once, and CurrentIndex reports -2
                // instead of -1.
                this.m_index = this.m_count == 0 ? -2 : -1;
            }
        }
    }
}
