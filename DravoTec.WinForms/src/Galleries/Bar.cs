/*
 * Implements the bar chart gallery: it reports its series count and property flags to the chart
 * and paints each data point as a 3D solid. Paint finds the bar's slot along the category axis,
 * splits it among side-by-side series and, for stacked 3D bars, picks which faces to draw. It then
 * hands the geometry to DrawBar, which turns it into two opposite box corners and dispatches on
 * the bar shape to the 3D engine. The overlap flag is persisted by Serialize and decides whether
 * SideBySide is reported. Changing Overlap recomputes the ambient's global gallery properties and
 * repaints, but only after SetAmbient has supplied an ambient.
 */
namespace DravoTec.WinForms.Galleries
{
    using DravoTec.WinForms;
    using DravoTec.WinForms.Internal;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    [DesignerSerializer("DravoTec.Designer.GalleryObjSerializer,DravoTec.Designer, Version=7.0.1500.0", typeof(CodeDomSerializer))]
    public sealed class Bar : IGalleryType, IRequiresAmbient, IPersistable
    {
        /// <summary>
        /// Null until IRequiresAmbient.SetAmbient runs; while it is null, the Overlap setter stores
        /// the value but triggers no refresh.
        /// </summary>
        private IAmbient ambient;
        /// <summary>
        /// Set from the context of a DesignString attribute request; when non-null, ToString
        /// returns it instead of "Bar".
        /// </summary>
        private string designString;
        /// <summary>
        /// When false, GetProperties adds SideBySide to every gallery index it is asked about.
        /// </summary>
        private bool overlap;

        public Bar()
        {
        }

        void IRequiresAmbient.SetAmbient(IAmbient ambient)
        {
            this.ambient = ambient;
        }

        void IPersistable.Serialize(bool bSerialize, IPersistBase pb)
        {
            // The same ref call serves both reading and writing, with false as the default value.
            pb.Serialize("Overlap", ref this.overlap, false);
        }

        void IGalleryType.Reset()
        {
        }

        int IGalleryType.GetNumSeries(int side)
        {
            return 1;
        }

        GalleryProp IGalleryType.GetProperties(int galleryIndex)
        {
            // An index other than Bar, Cube or Gantt falls through with no flags, so it can end up
            // with SideBySide alone.
            GalleryProp prop = 0;

            switch (galleryIndex)
            {
                case (int)Gallery.Bar:
                    prop = GalleryProp.Stacked | GalleryProp.Horz | GalleryProp.Cylinder | GalleryProp.Axis | GalleryProp.UseIniValues;
                    break;

                case (int)Gallery.Cube:
                    prop = GalleryProp.Horz | GalleryProp.Cylinder | GalleryProp.Axis;
                    break;

                case (int)Gallery.Gantt:
                    prop = GalleryProp.Stacked | GalleryProp.Horz | GalleryProp.Cylinder | GalleryProp.Axis | GalleryProp.UseIniValues | GalleryProp.AlwaysHorz;
                    break;

                default:
                    break;
            }
            if (!this.overlap)
            {
                prop |= GalleryProp.SideBySide;
            }
            return prop;
        }

        object IGalleryType.GetAttr(int series, GalleryAttribute attribute, object context, PaintMarkBase pmb)
        {
            switch (attribute)
            {
                case GalleryAttribute.Highlight:
                    return Chart.ResolvePointAttributes(Gallery.Bar, context);

                case GalleryAttribute.NumSeriesPaint:
                    return null;

                case GalleryAttribute.DesignString:
                    this.designString = context as string;
                    return null;
            }
            return null;
        }

        void IGalleryType.Paint(int series, PaintMarkBase pmb, out int nReserved, out int nExtreme)
        {
            int width;
            int xyValue = pmb.m_xyValue;
            // Centres the bar inside its category slot; for example, a slot distance of 30 and a
            // bar width of 20 give (30 - 20 + 1) / 2 = 5, and m_xSign sets the direction of the
            // shift.
            int centringOffset = (pmb.m_xyDist - pmb.m_xyWidth + 1) / 2;
            int xyIndex = pmb.m_xyIndex + (pmb.m_scaleInfo.m_xSign * centringOffset);
            // Both edges of this series' share come from the same MultiplyDivide formula,
            // evaluated at side n and n + 1. Neighbouring sides therefore share an edge, and the
            // width is their difference.
            if (pmb.m_nSideBySide > 1)
            {
                int other = xyIndex + (pmb.m_scaleInfo.m_xSign * PaintUtils.MultiplyDivide(pmb.m_nSide + 1, pmb.m_xyWidth, pmb.m_nSideBySide));
                xyIndex += pmb.m_scaleInfo.m_xSign * PaintUtils.MultiplyDivide(pmb.m_nSide, pmb.m_xyWidth, pmb.m_nSideBySide);
                width = Math.Abs(other - xyIndex);
            }
            else
            {
                // A single series takes the full width, clamped to at least one pixel.
                width = Math.Max(pmb.m_xyWidth / pmb.m_nSideBySide, 1);
            }
            if (pmb.m_bPaint)
            {
                Face frontFace;
                // Stacked 3D segments always get the four side faces. The top and bottom are
                // settled only when painting, or when hit-testing the last series.
                if ((pmb.m_attributesThis.stacked != Stacked.None) && pmb.IsFlag(AttributesFlags.Show3D))
                {
                    frontFace = Face.Front | Face.Back | Face.Right | Face.Left;
                    if (!pmb.m_bDetecting || (pmb.m_currentSeries == pmb.m_lastSeries))
                    {
                        // In multi-stacked mode, a segment is the base when its marker value
                        // equals its value; otherwise the base is the first series.
                        bool isBase = pmb.m_scaleInfo.m_multiStacked ? (pmb.m_dMarkerValue == pmb.m_dValue) : (pmb.m_currentSeries == pmb.m_firstSeries);
                        if (isBase)
                        {
                            frontFace |= Face.Top | Face.Bottom;
                        }
                        else
                        {
                            // Non-base segments leave open the end that meets the next segment,
                            // chosen by the sign of the value in pixels.
                            frontFace |= (pmb.m_dValue * pmb.m_axisY.PixelsPerUnit) > 0.0 ? Face.OpenTop : Face.OpenBottom;
                        }
                    }
                }
                else
                {
                    frontFace = Face.All;
                }
                if (!pmb.m_bDetecting)
                {
                    // Border effect faces are added only for real drawing, not during hit
                    // detection.
                    frontFace |= (Face) pmb.m_attributesThis.borderEffect;
                }
                DrawBar(pmb, xyIndex, xyValue, width, pmb.m_xyZero, pmb.m_p3DMarker.z, pmb.m_zWidth, frontFace, pmb.m_dValue);
            }
            // Moves m_xyIndex from the bar's start edge to its centre before GetPointPos runs; for
            // example, start 100, width 20 and xSign -1 give 90.
            pmb.m_xyIndex = xyIndex + (pmb.m_scaleInfo.m_xSign * width / 2);
            pmb.GetPointPos();
            // Unclustered 3D, stacked or multi-stacked bars report one reserved and no extreme;
            // every other case reports the reverse.
            if ((!pmb.IsFlag(AttributesFlags.Cluster) && pmb.IsFlag(AttributesFlags.Show3D)) || (pmb.m_attributesThis.stacked != Stacked.None) || pmb.m_scaleInfo.m_multiStacked)
            {
                nReserved = 1;
                nExtreme = 0;
            }
            else
            {
                nReserved = 0;
                nExtreme = 1;
            }
        }

        /// <summary>
        /// Takes xy1 as the bar's start along the category axis, xy2 as the value pixel, xyZero as
        /// the baseline pixel, and z and zWidth as the depth range, then draws one box between two
        /// Point3D corners.
        /// </summary>
        internal static void DrawBar(PaintMarkBase pmb, int xy1, int xy2, int xyWidth, int xyZero, int z, int zWidth, Face face, double dValue)
        {
            z = Math.Max(z, 0);
            xyWidth = Math.Max(xyWidth, 1);
            // A flat, borderless bar whose value lies on the baseline gets its baseline moved by
            // one pixel, so the box keeps some height.
            if ((xy2 == xyZero) && !pmb.IsFlag(AttributesFlags.Show3D) && !pmb.m_bBorders)
            {
                xyZero++;
            }
            bool isCube = pmb.m_attributesThis.gallery == Gallery.Cube;
            int widthStep;
            // widthStep points from the value toward the baseline; Cube uses it to offset the
            // previous point's value pixel by one bar width.
            if (xyZero < xy2)
            {
                widthStep = -xyWidth;
            }
            else
            {
                widthStep = xyWidth;
            }
            int cubeStart = pmb.m_xyLastValue + widthStep;
            if (pmb.m_scaleInfo.m_bHorizontal)
            {
                if (isCube)
                {
                    // For Cube, the base is that offset previous value, clamped between m_maxYPix
                    // and m_minYPix. If it coincides with the value pixel, nothing is drawn.
                    xyZero = Math.Min(cubeStart, pmb.m_minYPix);
                    xyZero = Math.Max(xyZero, pmb.m_maxYPix);
                    if (xyZero == xy2)
                    {
                        return;
                    }
                }
                // Horizontal bars swap roles so that x carries the value. For example, xy1 = 50,
                // xy2 = 200, width 10, baseline 100 and xSign 1 give corners (100, 58) and (200,
                // 49).
                int lastPixel = xyWidth - 1;
                xyWidth = xy2 - xyZero;
                xy2 = xy1 + (pmb.m_scaleInfo.m_xSign * lastPixel);
                PaintUtils.SwapInts(ref xy1, ref xyZero);
                xy2--;
                xyZero--;
            }
            else if (isCube)
            {
                xyZero = Math.Min(cubeStart, pmb.m_minYPix);
                xyZero = Math.Max(xyZero, pmb.m_maxYPix);
                if (xyZero == xy2)
                {
                    return;
                }
            }
            // pT1 and pT2 are opposite corners: x spans xy1 to xy1 + xyWidth, y spans value to
            // baseline, and z spans z to z + zWidth.
            Point3D pT1 = new Point3D {
                x = xy1,
                y = xy2,
                z = z
            };
            Point3D pT2 = new Point3D {
                x = xy1 + xyWidth,
                y = xyZero,
                z = z + zWidth
            };
            System.Drawing.Brush brushClipped = null;
            // The clipped brush is passed only when the point has clipping flags set.
            if (pmb.m_clippedFlags != 0)
            {
                brushClipped = pmb.m_brushClipped;
            }
            Flag3D flags3D = Flag3D.None;
            if (pmb.m_scaleInfo.m_bHorizontal)
            {
                flags3D |= Flag3D.Horizontal;
            }
            if (pmb.IsFlag(AttributesFlags.InternalBorder))
            {
                flags3D |= Flag3D.InternalBorder;
            }
            // A bar shape outside the listed cases draws nothing.
            switch (pmb.m_attributesThis.barShape)
            {
                case BarShape.Rectangle:
                    pmb.m_engine3D.Cuboid(pmb.m_gx, pT1, pT2, pmb.m_brushFill, pmb.m_penBorder, brushClipped, face, flags3D);
                    return;

                case BarShape.Cylinder:
                    pmb.m_engine3D.Cylinder(pmb.m_gx, pT1, pT2, pmb.m_brushFill, pmb.m_penBorder, brushClipped, face, flags3D);
                    return;

                case BarShape.Cone:
                case BarShape.Pyramid:
                {
                    // Cones and pyramids in a stack taper over the whole stack. stackHeight is the
                    // pixel size of the total: 100 or 1.0 for Stacked100, otherwise the negative
                    // or positive total matching the value's sign. stackOffset is the pixel
                    // distance of dValue - dMarkerValue; both stay 0 when unstacked.
                    int stackHeight = 0;
                    int stackOffset = 0;
                    if (pmb.m_attributesThis.stacked != Stacked.None)
                    {
                        double stackTotal;
                        if (pmb.m_attributesThis.stacked == Stacked.Stacked100)
                        {
                            stackTotal = pmb.m_axisY.LabelsFormat.IsPercentage ? 1.0 : 100.0;
                        }
                        else
                        {
                            stackTotal = pmb.m_dValue < 0.0 ? pmb.m_dTotalValueN : pmb.m_dTotalValueP;
                        }
                        stackHeight = pmb.m_axisY.DistanceToPixel(stackTotal);
                        stackOffset = pmb.m_axisY.DistanceToPixel(pmb.m_dValue - pmb.m_dMarkerValue);
                    }
                    if (pmb.m_attributesThis.barShape == BarShape.Cone)
                    {
                        pmb.m_engine3D.Cone(pmb.m_gx, pT1, pT2, pmb.m_brushFill, pmb.m_penBorder, brushClipped, face, flags3D, stackHeight, stackOffset);
                        return;
                    }
                    pmb.m_engine3D.Pyramid(pmb.m_gx, pT1, pT2, pmb.m_brushFill, pmb.m_penBorder, brushClipped, face, flags3D, stackHeight, stackOffset, 4);
                    return;
                }
            }
        }

        public override string ToString()
        {
            if (this.designString != null)
            {
                return this.designString;
            }
            return "Bar";
        }

        [EldevexDescription("Bar.Overlap"), NotifyParentProperty(true), DefaultValue(false)]
        public bool Overlap
        {
            get
            {
                return this.overlap;
            }
            set
            {
                // The global typeProp is recomputed through the current gallery type, so a changed
                // SideBySide flag reaches layout before the repaint of markers, axes and layout.
                this.overlap = value;
                if (this.ambient != null)
                {
                    AttributesBase globalAttributes = this.ambient.GlobalAttributes;
                    globalAttributes.typeProp = globalAttributes.galleryType.GetProperties((int) globalAttributes.gallery);
                    this.ambient.Repaint(RepaintFlags.UpdateMarkers | RepaintFlags.RecalcAxes | RepaintFlags.Layout);
                }
            }
        }
    }
}
