namespace DravoTec.WinForms.Galleries
{
    using DravoTec.WinForms;
    using DravoTec.WinForms.Internal;
    using System.Drawing;

    /// <summary>
    /// A gallery type drawing each point as a marker at its X and Y values, unconnected.
    /// </summary>
    public sealed class Scatter : IGalleryType
    {
        void IGalleryType.Reset()
        {
        }

        int IGalleryType.GetNumSeries(int index)
        {
            return 1;
        }

        GalleryProp IGalleryType.GetProperties(int index)
        {
            return GalleryProp.Horz | GalleryProp.Marker | GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis;
        }

        object IGalleryType.GetAttr(int index, GalleryAttribute attribute, object value, PaintMarkBase pmb)
        {
            return null;
        }

        /// <summary>
        /// Draws the marker and label of the current point. Hidden and clipped points draw
        /// nothing; hit detection goes by marker size, so nothing is drawn while detecting.
        /// </summary>
        void IGalleryType.Paint(int index, PaintMarkBase pmb, out int nReserved, out int nExtreme)
        {
            nReserved = 0;
            nExtreme = 1;
            if (pmb.m_bDetecting || pmb.m_hidden || pmb.m_clippedFlags != Outside.None)
                return;
            Point3D marker = pmb.m_p3DMarker;
            pmb.SelectSeriesPointUIObject(pmb.m_currentSeries, pmb.m_currentPoint);
            pmb.DrawMarker(marker.x, marker.y, marker.z);
            Point point = pmb.m_engine3D.Project(ref marker);
            pmb.PaintCurrentPointLabel(point, true);
        }
    }
}
