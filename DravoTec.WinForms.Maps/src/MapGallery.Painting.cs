/*
 * Paints a map gallery and works out where its elements sit on screen. GetElementBounds and
 * UnionGroupBounds union an element's annotation shapes, and optionally its text, in map units,
 * and ToScreenRectangle maps the result into chart pixels using primaryScale, the offsets and the
 * chart rectangle. IGalleryType.Paint loads the map source, converts label data when its links are
 * dirty and computes the scroll layout. It then draws either annotations alone or regions,
 * annotations, a design-time warning and scroll bars. HandleUserZooming turns a mouse drag into
 * zoomRect and sets hasSelection, which Paint reads to decide on clipping and scroll bars.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Annotation;


namespace DravoTec.WinForms.Maps
{
    public partial class MapGallery : IGalleryTypeEx, IPersistable, IScrollBarContainer, IGalleryTypeHitTest
    {
        #region Internal Members

        /// <summary>
        /// Starts from the element's own annotation bounds. When that annotation is exactly an
        /// AnnotationGroup, it adds the direct polygon and text children and recurses into nested
        /// groups. Children of any other type are skipped, and the result is converted to screen
        /// coordinates.
        /// </summary>
        private Rectangle GetElementBounds(MapElement element, bool includeText)
        {
            Rectangle rect = element.AnnotationObject.ObjectBounds;

            // The test is exact type equality, so a subclass of AnnotationGroup is treated as a
            // single shape and its children are not walked.
            if (element.AnnotationObject.GetType() == typeof(AnnotationGroup))
            {
                foreach (AnnotationObject annotationObject in ((AnnotationGroup) element.AnnotationObject).List)
                {
                    if (annotationObject.GetType() == typeof (AnnotationGroup))
                    {
                        rect = Rectangle.Union(rect, this.UnionGroupBounds((AnnotationGroup) annotationObject, element));
                    }
                    else if (annotationObject.GetType() == typeof (AnnotationPolygon))
                    {
                        rect = Rectangle.Union(rect, annotationObject.ObjectBounds);
                    }
                    else if (annotationObject.GetType() == typeof (AnnotationText))
                    {
                        rect = Rectangle.Union(rect, annotationObject.ObjectBounds);
                    }
                }
            }

            // A grouped text contributes only its children and nested groups, not the group's own
            // ObjectBounds. A single text object contributes its bounds directly.
            if (includeText)
            {
                if (element.TextInternal.GetType() == typeof(AnnotationGroup))
                {
                    foreach (AnnotationObject annotationObject in ((AnnotationGroup) element.TextInternal).List)
                    {
                        if (annotationObject.GetType() == typeof (AnnotationGroup))
                        {
                            rect = Rectangle.Union(rect, this.UnionGroupBounds((AnnotationGroup) annotationObject, element));
                        }
                        else if (annotationObject.GetType() == typeof (AnnotationPolygon))
                        {
                            rect = Rectangle.Union(rect, annotationObject.ObjectBounds);
                        }
                        else if (annotationObject.GetType() == typeof (AnnotationText))
                        {
                            rect = Rectangle.Union(rect, annotationObject.ObjectBounds);
                        }
                    }
                }
                else
                {
                    rect = Rectangle.Union(rect, element.TextInternal.ObjectBounds);
                }
            }

            return this.ToScreenRectangle(rect);
        }

        /// <summary>
        /// Example: with primaryScale 2, offsetX 5, chart left 10 and a rect with Left 3 and Width
        /// 4, X becomes 3*2+5+10 = 21 and Width becomes 8. The casts truncate toward zero, so
        /// fractional pixels are dropped.
        /// </summary>
        private Rectangle ToScreenRectangle(Rectangle rect)
        {
            rect.X = (int) (rect.Left*this.primaryScale + this.offsetX + ScaleInfo.m_rcChart.left);
            rect.Y = (int) (rect.Top*this.primaryScale + this.offsetY + ScaleInfo.m_rcChart.top);
            rect.Width = (int) (rect.Width*this.primaryScale);
            rect.Height = (int) (rect.Height*this.primaryScale);

            return rect;
        }

        private Rectangle UnionGroupBounds(AnnotationGroup group, MapElement element)
        {
            // The group's own bounds are replaced straight away, so the returned rectangle always
            // contains the element's annotation bounds plus this group's polygon and text
            // children, recursing into nested groups.
            Rectangle objectBounds = group.ObjectBounds;
            objectBounds = element.AnnotationObject.ObjectBounds;
            foreach (AnnotationObject annotationObject in group.List)
            {
                if (annotationObject.GetType() == typeof (AnnotationGroup))
                {
                    objectBounds = Rectangle.Union(objectBounds, this.UnionGroupBounds((AnnotationGroup) annotationObject, element));
                }
                else if (annotationObject.GetType() == typeof (AnnotationPolygon))
                {
                    objectBounds = Rectangle.Union(objectBounds, annotationObject.ObjectBounds);
                }
                else if (annotationObject.GetType() == typeof (AnnotationText))
                {
                    objectBounds = Rectangle.Union(objectBounds, annotationObject.ObjectBounds);
                }
            }
            return objectBounds;
        }

        internal void UpdateLayout()
        {
            // Does nothing while the gallery is inactive. Labels are rebuilt only below the
            // maximum detail level or when other levels are hidden, and ApplyWinners runs before
            // the repaint is requested.
            if (this.activeFlag)
            {
                if (this.DetailLevel < this.maxLevel || this.hideOtherLevels)
                {
                    this.RebuildLabelsDefault();
                }
                this.ApplyWinners(false, true);
                this.needsRepaint = true;
                this.RequestRepaint(RepaintFlags.REPAINT_GALLERY);
            }
        }

        internal string GetElementKey(MapElement element)
        {
            // Example: an element named Ohio gives "E,Ohio". Elements with the same name share a
            // key.
            return string.Format(CultureInfo.InvariantCulture, "E,{0}", element.Name);
        }



        private void HandleUserZooming(object sender, UserZoomingEventArgs e)
        {
            // Normalizes the drag so that width and height are never negative. For example, X1=50
            // and X2=20 give X=20 and Width=30.
            Rectangle drag = new Rectangle(Math.Min(e.X1, e.X2), Math.Min(e.Y1, e.Y2), Math.Abs(e.X1 - e.X2), Math.Abs(e.Y1 - e.Y2));
            // At base scale the drag is used as it is, grown by 2 pixels on every side: a 30x10
            // drag at X=20 becomes 34x14 at X=18.
            if (this.baseScale == 1.0)
            {
                this.zoomRect = drag;
                this.zoomRect.Inflate(2, 2);
            }
            else
            {
                // Otherwise the drag is rescaled by primaryScale/baseScale about the origin.
                // Example: ratio 2, drag.X 110, chart left 10 and originX 20 give an offset of 80,
                // scaled to 160, then left = 160 + 10 + offsetX.
                double ratio = this.primaryScale/this.baseScale;
                Size size = new Size((int) (drag.Width*ratio), (int) (drag.Height*ratio));
                double offset = drag.X - ScaleInfo.m_rcChart.left - this.originX;
                double scaledOffset = offset*ratio;
                int left = (int)
                           (scaledOffset + (ScaleInfo.m_rcChart.left + this.offsetX));
                offset = drag.Y - ScaleInfo.m_rcChart.top - this.originY;
                scaledOffset = offset*ratio;
                int top = (int)
                          (scaledOffset + ScaleInfo.m_rcChart.top + this.offsetY);
                // A drag that scales to zero width or height keeps the previous zoomRect, yet
                // hasSelection is still set below.
                if ((size.Width > 0) && (size.Height > 0))
                {
                    this.zoomRect = new Rectangle(left, top, size.Width, size.Height);
                }
            }
            // hasSelection is set before the repaint request, so the next Paint applies clip and
            // origin and draws scroll bars.
            this.hasSelection = true;
            this.ResetDrillState();
            this.RequestRepaint(RepaintFlags.REPAINT_GALLERY);
            this.ResetZoom();
            e.Handled = true;
        }

        void ResetZoom()
        {
        }

        #endregion

        #region IGalleryTypeEx

        /// <summary>
        /// Each index reports exactly one series.
        /// </summary>
        int IGalleryType.GetNumSeries(int index)
        {
            return 1;
        }

        GalleryProp IGalleryType.GetProperties(int index)
        {
            return (GalleryProp) 0x0A0B2008;
        }

        /// <summary>
        /// Unlisted attributes fall through to null.
        /// </summary>
        object IGalleryType.GetAttr(int index, GalleryAttribute attribute, object value, PaintMarkBase paintMark)
        {
            switch (attribute)
            {
                case GalleryAttribute.ATTR_LINKEX_NAME:
                    // The map source is loaded before the design object is built on this gallery.
                    this.LoadDefaultMapSource();
                    return new MapGalleryDesign(this);
                case GalleryAttribute.ATTR_TOOLBOX_IMAGE:
                    Bitmap bmp = this.LoadBitmap("res.MapGallery.png");
                    bmp.Tag = (string) "MapGallery";
                    return bmp;
                case GalleryAttribute.ATTR_PROPERTIES_ALWAYS:
                    return 1;
                case GalleryAttribute.ATTR_OPENGL_SUPPORT:
                    // Only the low 8 bits of the flag value select the hit type, and every hit
                    // type other than UserGroupLabel yields null.
                    HitType hitType = (HitType) ((int) (GalleryAttrFlag) value & 255);	// flag type
                    if (hitType != HitType.UserGroupLabel)
                    {
                        return null;
                    }
                    // return the "tip mask" as specified by the user (the content of the tip, not if it's enabled)
                    if (map.TipMask != null)
                        return map.TipMask;
                    // Used when no tip mask has been set on the map.
                    return "%l";
                case GalleryAttribute.ATTR_EXTENSION_NAMES:
                    string[] extensionNames = new string[1] {"Map Extension"};
                    return extensionNames;
                case GalleryAttribute.ATTR_HIGHLIGHT_ATTRIBUTES:
                    return DefaultHighlightAttributes;
            }
            return null;
        }

        /// <summary>
        /// Outside design mode, without a chart or without a data source, the data is accepted.
        /// Otherwise the data source columns are counted by type.
        /// </summary>
        private bool IsGoodDesignTimeData
        {
            get
            {
                if (!map.IsDesignMode)
                {
                    return true;
                }
                Chart chart = map.Chart;
                if (chart == null)
                {
                    return true;
                }
                if (chart.DataSource == null)
                {
                    return true;
                }

                IDataAmbient dataAmbient = chart;
                PropertyDescriptorCollection propertyDescriptorCollection = dataAmbient.GetCurrentDataSourceColumns();
                int stringColumns = 0;
                int dateColumns = 0;
                int numericColumns = 0;
                bool hasLabelField = false;
                // A null or empty column collection leaves every count at zero, so the property
                // returns false.
                if (propertyDescriptorCollection != null && propertyDescriptorCollection.Count > 0)
                {
                    FieldMapCollection fields = chart.DataSourceSettings.Fields;
                    // With no field mappings, every column is classified. String and DateTime are
                    // counted separately, and any other type, bool included, counts as numeric.
                    if (FieldMapCollection.IsNullOrEmpty(fields))
                    {
                        foreach (PropertyDescriptor propertyDescriptor in propertyDescriptorCollection)
                        {
                            if (propertyDescriptor.PropertyType.Equals(typeof (string)))
                                stringColumns++;
                            else if (propertyDescriptor.PropertyType.Equals(typeof (DateTime)))
                                dateColumns++;
                            else
                                numericColumns++;
                        }
                    }
                    else
                    {
                        // With mappings, only columns whose name matches a field map are counted,
                        // first match only. A Label usage sets hasLabelField even if no column
                        // matches.
                        foreach (FieldMap fieldMap in fields)
                        {
                            if (fieldMap.Usage == FieldUsage.Label)
                            {
                                hasLabelField = true;
                            }
                            foreach (PropertyDescriptor propertyDescriptor in propertyDescriptorCollection)
                            {
                                if (propertyDescriptor.Name != fieldMap.Name)
                                    continue;
                                if (propertyDescriptor.PropertyType.Equals(typeof (string)))
                                    stringColumns++;
                                else if (propertyDescriptor.PropertyType.Equals(typeof (DateTime)))
                                    dateColumns++;
                                else
                                    numericColumns++;
                                break;
                            }
                        }
                    }
                }

                // Example: one string and one double column give true. Two strings with no label
                // field, or any mapped DateTime column, give false.
                if (numericColumns <= 0)
                {
                    return false;
                }
                if (stringColumns == 1 || hasLabelField)
                {
                    return dateColumns == 0;
                }
                return false;
            }
        }

        void IGalleryType.Paint(int index, PaintMarkBase paintMark, out int paintFlags, out int extraFlags)
        {
            // The out flags are set first so that every early return leaves them assigned.
            extraFlags = 0;
            paintFlags = 1;
            MapGalleryLayout layout = new MapGalleryLayout(paintMark.m_scaleInfo);
            LoadDefaultMapSource();
            // Dirty label links are converted before the scroll layout is computed from them.
            if (labelLinks.IsDirty)
            {
                this.TryConvertData(false);
            }
            this.ComputeScrollLayout(layout, paintMark.m_gx.Graphics.DpiX);
            // With no map size, only annotations are drawn, using the control rectangle and the
            // logical extents.
            if (this.mapSvgSize.IsEmpty)
            {
                this.PaintAnnotations(paintMark, (Rectangle) layout.GetScaleInfo().m_rcControl, (int) layout.GetScaleInfo().m_nLogX, (int) layout.GetScaleInfo().m_nLogY);
                return;
            }
            // A level of zero or less paints nothing further.
            if (layout.GetLevel() <= 0)
            {
                return;
            }
            this.PaintElements(paintMark);
            if (hasSelection)
            {
                // Clip and origin are applied only for a zoom selection, after regions and before
                // annotations.
                this.ApplyClipAndOrigin(layout, paintMark);
            }
            this.PaintAnnotations(paintMark, layout.GetBounds(), layout.GetLevel(), layout.GetLevel());
            // The warning is drawn last, after annotations, so it sits on top of them.
            if (!IsGoodDesignTimeData)
            {
                this.DrawMessageBox(paintMark, this.GetLocalizedString("IncompleteLink"));
            }
            if (hasSelection)
            {
                this.PaintScrollBars(layout, paintMark);
            }
        }

        private void PaintElements(PaintMarkBase paintMark)
        {
            // With bad design-time data, root regions are hidden instead of painted.
            // ApplyLayout(true) runs only when labels are neither dirty nor loaded, because of
            // short-circuiting. dataChanged is cleared only when regions are painted after labels
            // were dirty or loaded or ApplyLayout returned true.
            bool isGood = this.IsGoodDesignTimeData;
            bool loaded = labelLinks.IsDirty || isLoaded;
            if (!isGood)
            {
                elements.HideRootRegions();
                elements.RefreshRegions();
            }
            else if (loaded || this.ApplyLayout(true))
            {
                this.PaintRegions(paintMark);
                this.dataChanged = false;
            }
            else
            {
                this.PaintRegions(paintMark);
            }
        }

        private void DrawMessageBox(PaintMarkBase paintMark, string message)
        {
            SizeF textSize = paintMark.m_gx.MeasureString(message, Ambient.AmbientFont);
            Rectangle area = (Rectangle)paintMark.m_scaleInfo.m_rcControl;
            // Shrinks the width by 20 and grows the height by 20. Example: a 200x100 control at
            // 0,0 becomes 180x120 at 10,-10, and 60x20 text gives a 62x22 box at 69,39.
            area.Inflate(-10, 10);
            Rectangle rect = new Rectangle(area.Width/2 - ((int) textSize.Width)/2 + area.X - 1,
                                           area.Height/2 - ((int) textSize.Height)/2 + area.Y - 1,
                                           (int) textSize.Width + 2, (int) textSize.Height + 2);
            Pen pen = new Pen(Ambient.GetElementColor(ElementColor.Axis));
            paintMark.m_gx.DrawRectangle(pen, rect);
            Brush brush = new SolidBrush(Ambient.GetElementColor(ElementColor.CONTROL));
            paintMark.m_gx.FillRectangle(brush, rect);
            pen.Dispose();
            brush.Dispose();
            DrawText drawText =
                new DrawText(Ambient.GetElementColor(ElementColor.Text), StringAlignment.Center, StringAlignment.Center,
                             DrawTextStyles.WORDWRAP);
            // The text is centered and word-wrapped within the inflated area, not within the box.
            drawText.DrawString(paintMark.m_gx, Ambient.AmbientFont, message, ref area);
            drawText.Dispose();
        }

        /// <summary>
        /// Annotations are told whether the print flag is set, and they receive the bounds and
        /// logical extents supplied by the caller.
        /// </summary>
        private void PaintAnnotations(PaintMarkBase paintMark, Rectangle bounds, int logX, int logY)
        {
            ((IPaintX) annotations).PaintAfter(paintMark.m_gx, bounds, (paintMark.m_scaleInfo.m_flags & ScaleFlags.Print) != 0, logX, logY);
        }

        #endregion
    }
}
