/*
 * Implements the bubble gallery, where each bubble uses two series: one for its position and the
 * next for its size. Paint flips a toggle on every call and draws only on alternate calls, chosen
 * by series order. The size is read from the following series and scaled against that series' axis
 * range and the pane size. Reset clears the toggle, and GetAttr supplies a RandomDataDesign that
 * fills the size slot with design-time sample values.
 */
namespace DravoTec.WinForms.Galleries
{
    using DravoTec.WinForms;
    using DravoTec.WinForms.Internal;
    using System;
    using System.ComponentModel;

    public sealed class Bubble : IGalleryType, IRequiresAmbient, IPersistable
    {
        private const int DefaultBubbleDiameter = 20;
        private IAmbient ambient;
        /// <summary>
        /// Persisted as "MaximumBubbleSize" with default 20; the setter repaints through
        /// Invalidate.
        /// </summary>
        private int maxBubbleSize;
        /// <summary>
        /// Flipped on every Paint call, and read to decide whether that call draws; Reset sets it
        /// back to false.
        /// </summary>
        private bool shadow;

        public Bubble()
        {
            this.maxBubbleSize = 20;
        }

        void IRequiresAmbient.SetAmbient(IAmbient ambient)
        {
            this.ambient = ambient;
        }

        void IPersistable.Serialize(bool bSerialize, IPersistBase pb)
        {
            pb.Serialize("MaximumBubbleSize", ref this.maxBubbleSize, 20);
        }

        void IGalleryType.Reset()
        {
            this.shadow = false;
        }

        int IGalleryType.GetNumSeries(int side)
        {
            // Two series per bubble: position and size.
            return 2;
        }

        GalleryProp IGalleryType.GetProperties(int series)
        {
            return ((((GalleryProp.Horz | GalleryProp.Marker) | GalleryProp.XY) | GalleryProp.Centered) | GalleryProp.Axis);
        }

        object IGalleryType.GetAttr(int series, GalleryAttribute attribute, object context, PaintMarkBase pmb)
        {
            if (attribute != GalleryAttribute.DesignObject)
            {
                return null;
            }
            return new RandomDataDesign();
        }

        void IGalleryType.Paint(int series, PaintMarkBase pmb, out int nReserved, out int nExtreme)
        {
            // With ascending series, the first, third and later odd calls since the toggle was
            // false will draw. A single series draws on every call, and descending order draws on
            // the even calls.
            bool paint;
            if (pmb.m_firstSeries < pmb.m_lastSeries)
            {
                paint = !this.shadow;
            }
            else if (pmb.m_firstSeries == pmb.m_lastSeries)
            {
                paint = true;
            }
            else
            {
                paint = this.shadow;
            }
            // Flipped before the early return, so skipped calls also advance the alternation.
            this.shadow = !this.shadow;
            if (!paint)
            {
                // A skipped call clears m_bPaint but still reports one reserved and no extreme.
                pmb.m_bPaint = false;
                nReserved = 1;
                nExtreme = 0;
                return;
            }
            int x = pmb.m_p3DMarker.x;
            int y = pmb.m_p3DMarker.y;
            AxisX sizeAxisX;
            AxisY sizeAxisY;
            // The size series (current + 1) supplies the axis whose value range scales the
            // diameter.
            this.ambient.GetSeriesAxes(pmb.m_currentSeries + 1, out sizeAxisX, out sizeAxisY);
            double sizeValue = 0.0;
            // When no following series exists, the size stays 0.0.
            if ((pmb.m_currentSeries + 1) < pmb.m_scaleInfo.m_seriesCount)
            {
                sizeValue = DataValues.ZeroIfHidden(pmb.m_scaleInfo.m_data.Y[pmb.m_currentSeries + 1, pmb.m_currentPoint]);
            }
            int paneSide = System.Math.Min(pmb.m_rcThisPane.Width, pmb.m_rcThisPane.Height);
            double min;
            double max;
            sizeAxisY.GetValueRange(out min, out max, true);
            // The size is scaled linearly between the axis minimum and maximum, up to
            // maxBubbleSize percent of half the pane's smaller side. For example, with a pane side
            // of 400 and a size of 20, the top value gives 40 pixels. When max equals min, the
            // default diameter is used.
            int diameter = (max == min) ? DefaultBubbleDiameter : (int) (((sizeValue - min) / (max - min)) * ((this.maxBubbleSize * paneSide) / 200.0));
            // A bubble is drawn only when painting and the point is not clipped; its z sits
            // halfway through the depth slot.
            if (pmb.m_bPaint && (pmb.m_clippedFlags == 0))
            {
                Point3D pd = new Point3D {
                    x = x,
                    y = y,
                    z = pmb.m_p3DMarker.z + (pmb.m_zDist / 2)
                };
                // The clip region applies only around DrawMarker; afterwards the full region is
                // restored.
                if (pmb.m_regionClip != null)
                {
                    pmb.m_gx.Clip = pmb.m_regionClip;
                }
                pmb.DrawMarker(pd.x, pd.y, pd.z, diameter);
                if (pmb.m_regionClip != null)
                {
                    pmb.m_gx.Clip = pmb.m_regionFull;
                }
            }
            nReserved = 1;
            nExtreme = 0;
        }

        /// <summary>
        /// Recalculates axes and layout when an ambient is set, and does nothing otherwise.
        /// </summary>
        private void Invalidate()
        {
            if (this.ambient != null)
            {
                this.ambient.Repaint(RepaintFlags.RecalcAxes | RepaintFlags.Layout);
            }
        }

        public override string ToString()
        {
            return "Bubble";
        }

        [EldevexDescription("Bubble.MaximumBubbleSize"), DefaultValue(20)]
        public int MaximumBubbleSize
        {
            get
            {
                return this.maxBubbleSize;
            }
            set
            {
                this.maxBubbleSize = value;
                this.Invalidate();
            }
        }
    }

    internal sealed class RandomDataDesign : IGalleryDesign
    {
        private double range;
        private double middle;

        public RandomDataDesign()
        {
        }

        void IGalleryDesign.GetRandomData(double[] value, Random rand, int series, int seriesCount, int point, int pointCount)
        {
            // Writes only value[1], the size slot, between middle and range; for example,
            // SetRange(0, 100) gives middle 50 and range 100, so values fall in [50, 100).
            value[1] = this.middle + (rand.NextDouble() * (this.range - this.middle));
        }

        void IGalleryDesign.SetRange(double vMin, double vMax)
        {
            this.middle = vMin + ((vMax - vMin) / 2.0);
            this.range = vMax - vMin;
        }

        int IGalleryDesign.DesiredSeries
        {
            get
            {
                return -1;
            }
        }

        int IGalleryDesign.DesiredPoints
        {
            get
            {
                return -1;
            }
        }

        string IGalleryDesign.GetLabel(int index)
        {
            return null;
        }
    }
}
