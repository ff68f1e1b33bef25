/*
 * Holds one drill-down step: the zoom rectangle and the selected map element. Both are persisted
 * through the IPersistable interface. The public constructor leaves the rectangle empty and the
 * element null. The internal one sets both, and so do the internal properties, with no checks.
 */
namespace DravoTec.WinForms.Maps
{
    using DravoTec.WinForms;
    using DravoTec.WinForms.Annotation;
    using DravoTec.WinForms.Internal;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;

    public class DrillDownElement : IPersistable
    {
        private System.Drawing.Rectangle m_RectZoom;
        private MapElement m_MapElement;

        public DrillDownElement()
        {
        }

        internal DrillDownElement(System.Drawing.Rectangle RectZoom, MapElement MapElement)
        {
            this.m_RectZoom = RectZoom;
            this.m_MapElement = MapElement;
        }

        /// <summary>
        /// Rectangle properties can't be passed by ref, so the four parts are copied into locals
        /// and passed to the persist calls with a default of 0. Whatever values those calls leave
        /// in the locals build the rectangle that is returned. Example: a rect of (10, 20, 300,
        /// 200) goes out as X=10, Y=20, W=300, H=200.
        /// </summary>
        private System.Drawing.Rectangle SerializeRectangle(IPersistBase persist, System.Drawing.Rectangle rect)
        {
            int x = rect.X;
            int y = rect.Y;
            int width = rect.Width;
            int height = rect.Height;
            persist.Serialize("X", ref x, 0);
            persist.Serialize("Y", ref y, 0);
            persist.Serialize("W", ref width, 0);
            persist.Serialize("H", ref height, 0);
            return new System.Drawing.Rectangle(x, y, width, height);
        }

        /// <summary>
        /// The rectangle is serialized before the element, and each result is assigned back to its
        /// field. The element is passed with ObjFlags.ReferenceType and cast back to MapElement.
        /// </summary>
        void IPersistable.Serialize(bool bMapAll, IPersistBase xmlWriter)
        {
            this.m_RectZoom = this.SerializeRectangle(xmlWriter, this.m_RectZoom);
            this.m_MapElement = (MapElement) xmlWriter.Serialize("MapElementSelected", this.m_MapElement, "MapElement", ObjFlags.ReferenceType);
        }

        internal System.Drawing.Rectangle RectZoom
        {
            get
            {
                return this.m_RectZoom;
            }
            set
            {
                this.m_RectZoom = value;
            }
        }

        internal MapElement MapElement
        {
            get
            {
                return this.m_MapElement;
            }
            set
            {
                this.m_MapElement = value;
            }
        }
    }
}
