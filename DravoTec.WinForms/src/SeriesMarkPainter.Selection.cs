/*
 * Selects the attributes the chart painter uses for each series and each point, then rebuilds the
 * drawing objects that depend on them. SelectSeries applies a series style and may switch to a
 * dynamic series named by the gallery. It then sets axis ranges, the baseline, the marker shape
 * and depth spacing, and resets the accumulators. SelectPoint decides whether the point needs its
 * own attribute set and records the affected multi-flags in m_changedMask. CreateGDIObjects reads
 * that mask to rebuild only the brushes, pens and marker font that the changes touch.
 * m_attributesThis is the shared current set: either m_seriesAttributes itself, a clone of it, or
 * an axis override.
 */
namespace DravoTec.WinForms
{
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Adornments;

internal sealed partial class SeriesMarkPainter : PaintMarkBase
{
    /// <summary>
    /// Caches the axis value ranges and picks the baseline m_fZero. With BreakZero, a Y range of
    /// 5..20 puts the baseline at 5, -20..-5 puts it at -5, and -3..8 puts it at 0. Without
    /// BreakZero the baseline is the minimum.
    /// </summary>
    private void InitializeMarkerLayout(int series)
    {
        if (m_bAxis)
        {
            m_axisY.GetValueRange(out m_minY, out m_maxY, true);
            m_axisX.GetValueRange(out m_minX, out m_maxX, true);
            if ((m_axisY.Style & AxisStyles.BreakZero) != 0)
            {
                if (m_minY <= 0.0 && m_maxY >= 0.0)
                    m_fZero = 0.0;
                else if (m_maxY < 0.0)
                    m_fZero = m_maxY;
                else
                    m_fZero = m_minY;
            }
            else
                m_fZero = m_minY;
        }
        // The series marker shape is copied only when the gallery draws markers and the shape is
        // not set per point; galleries without markers get None.
        if ((m_dwTypeProp & DravoTec.WinForms.Internal.GalleryProp.Marker) != 0)
        {
            if (!this.IsMulti(DravoTec.WinForms.Internal.MultiFlag.MarkerShape))
                m_attributesThis.markerShape = m_seriesAttributes.markerShape;
        }
        else
            m_attributesThis.markerShape = MarkerShape.None;
        if (this.IsMulti(DravoTec.WinForms.Internal.MultiFlag.Gallery))
            m_bFirst = true;
        // Splits the depth among m_nDepth slots: a z maximum of 60 with 3 slots gives 20 each, and
        // a volume of 50 gives a width of 10. A single slot takes the whole depth and ignores
        // volume.
        m_zDist = m_scaleInfo.m_zMax / m_nDepth;
        if (m_nDepth > 1)
            m_zWidth = m_zDist * m_attributesThis.volume / 100;
        else
            m_zWidth = m_zDist;
        // Without per-point data, SelectPoint refreshes labels only when a point changes the
        // attributes, so label resources are refreshed here once per series.
        if (!m_chart.ShouldSerializePoint())
            this.UpdatePointLabels(false);
    }

    /// <summary>
    /// Returns the series actually selected, which can differ from the argument when the gallery
    /// redirects to a dynamic series.
    /// </summary>
    public override int SelectSeries(int series)
    {
        this.ApplySeriesStyle(series);
        // The dynamic-series lookup happens only while a current point is set.
        if (m_currentPoint != -1)
        {
            object objValue = this.m_attributesThis.galleryType.GetAttr(this.m_attributesThis.galleryIndex, GalleryAttribute.DynamicSeries, 0, this);
            // Falls back to the main gallery's attribute only when both the gallery type and the
            // gallery index differ from the series' own.
            if (objValue == null && this.m_attributesThis.galleryType != this.m_seriesAttributes.galleryType && this.m_attributesThis.galleryIndex != this.m_seriesAttributes.galleryIndex)
                objValue = this.m_seriesAttributes.galleryType.GetAttr(this.m_seriesAttributes.galleryIndex, GalleryAttribute.DynamicSeriesOnMainGallery, 0, this);
            // The style is reapplied only for a different series, so the caller must use the
            // returned value.
            if (objValue != null && (int)objValue != series)
            {
                series = (int)objValue;
                this.ApplySeriesStyle(series);
            }
        }
        // Runs after any redirect so the layout reflects the final series' style.
        this.InitializeMarkerLayout(series);
        this.ResetAccumulators();
        return series;
    }

    /// <summary>
    /// Returns the result of DimOrHighlight, or false when the point is not highlighted.
    /// </summary>
    public override bool SelectPoint(int series, int point, bool highlight)
    {
        bool bRetColor = false;
        DravoTec.WinForms.Internal.MultiFlag dwOldMultiMask;
        // Keeps the previous point's multi-mask before m_attributesThis is replaced. Those flags
        // are marked changed as well, so objects altered for the previous point get rebuilt.
        if (m_attributesThis == m_seriesAttributes)
            dwOldMultiMask = 0;
        else
            dwOldMultiMask = m_attributesThis.multiMask;
        // Maps the caller's point number through the data's point index before it is used.
        point = m_scaleInfo.m_data.GetPointIndex(point);
        bool bEachPoint;
        if ((m_dwTypeProp & DravoTec.WinForms.Internal.GalleryProp.OneSeries) != 0)
            bEachPoint = true;
        else
            bEachPoint = this.IsFlag(AttributesFlags.EachBar);
        bool bHighLighting = false;
        // Drops an axis override left by the previous point before deciding this point's
        // attributes.
        if (m_axisAttributesActive)
            this.m_attributesThis = m_seriesAttributes;
        if (bEachPoint)
        {
            // Each point gets a fresh clone filled with the default colour and pattern for an
            // index.
            this.m_attributesThis = this.m_seriesAttributes.GetClone();
            this.ApplySeriesDefaults(m_attributesThis, m_currentPoint);
        }
        bool bChanged = false;
        // With per-point data a clone is always used, reusing the one just made if any, so
        // ApplyPointAttributes writes into a copy and not into the series set.
        if (m_chart.ShouldSerializePoint())
        {
            if (!bEachPoint)
                this.m_attributesThis = this.m_seriesAttributes.GetClone();
            m_chart.Points.ApplyPointAttributes(series, point, this.m_attributesThis);
            bChanged = true;
            if (m_modeHighlight != Internal.Highlight.HighlightModes.None)
                bHighLighting = true;
        }
        else
        {
            // Without per-point data, highlighting needs a clone only when a highlight flag is set
            // or each point has its own attributes.
            if (m_modeHighlight != Internal.Highlight.HighlightModes.None)
                bHighLighting = (m_flags & (PaintMarkFlags.HighlightMarker | PaintMarkFlags.HighlightPoint)) != 0 || bEachPoint;
            if (bHighLighting)
            {
                if (!bEachPoint)
                    this.m_attributesThis = this.m_seriesAttributes.GetClone();
                bChanged = true;
            }
        }
        // Written to whichever set is current; this is m_seriesAttributes itself when no clone was
        // made.
        this.m_attributesThis.pointIndex = point;
        this.m_axisAttributesActive = false;
        if (m_hasAxisAttributes)
        {
            // The X axis may return an override set for this point, which then replaces the
            // current one.
            AttributesBase axisAttributes = m_axisX.ApplyAttributes(m_attributesThis);
            if (axisAttributes != null)
            {
                m_axisAttributesActive = true;
                this.m_attributesThis = axisAttributes;
                bChanged = true;
            }
        }
        if (bHighLighting)
            bRetColor = DimOrHighlight(series, point, highlight);
        // Monochrome is applied after point and axis attributes so it overrides their colours.
        this.ApplyMonochromeStyle(m_attributesThis);
        // The changed mask grows only while a set other than the series attributes is current.
        if (m_attributesThis != m_seriesAttributes)
            this.m_changedMask |= dwOldMultiMask | m_attributesThis.multiMask;
        if (bChanged)
            this.UpdatePointLabels(false);

        return bRetColor;
    }

    /// <summary>
    /// Skipped while detecting unless forced. It also returns early when labels are hidden and the
    /// gallery does not force them.
    /// </summary>
    private void UpdatePointLabels(bool force)
    {
        if (this.m_bDetecting && !force)
            return;
        if (!force && !this.m_attributesThis.pointLabels.visible && (this.m_dwTypeProp & DravoTec.WinForms.Internal.GalleryProp.ForcePointLabel) == 0)
            return;
        // Font, alignment and offset are recomputed only when no font is cached yet or a flag that
        // affects them changed.
        if (this.m_labelFont == null || (this.m_changedMask & (MultiFlag.PointLabelAlignment | MultiFlag.PointLabelAngle | MultiFlag.AxisY | MultiFlag.PointLabelTextColor | MultiFlag.PointLabelFont)) != 0)
        {
            System.Drawing.Font fontCopy;
            if(this.m_attributesThis.pointLabels.font == null)
                fontCopy = ((IAmbientDisplay)this.m_chartHost).AmbientFont;
            else
                fontCopy = this.m_attributesThis.pointLabels.font;
            this.m_labelFont = fontCopy;
            this.m_labelsAlignment = this.m_attributesThis.pointLabels.alignment;
            this.m_labelsLineAlignment = this.m_attributesThis.pointLabels.lineAlignment;
            // An inverted Y axis flips both alignments.
            if (this.m_axisY.Inverted)
            {
                this.m_labelsAlignment = this.FlipAlignment(this.m_labelsAlignment);
                this.m_labelsLineAlignment = this.FlipAlignment(this.m_labelsLineAlignment);
            }
            int cyLabel = (int)this.m_gx.GetFontHeight(this.m_labelFont);
            this.m_cyLabel = cyLabel;
            // Stacked series flip the line alignment and negate the label height, which reverses
            // the direction of the label offset.
            if (this.m_seriesAttributes.stacked != Stacked.No)
            {
                this.m_labelsLineAlignment = this.FlipAlignment(this.m_labelsLineAlignment);
                this.m_cyLabel = -this.m_cyLabel;
            }
            // Horizontal charts swap the axes: a user offset of (4, 2) becomes (2, -4). Vertical
            // charts give (4, -2), with Y negated because screen Y grows downward.
            if (this.m_scaleInfo.m_bHorizontal)
            {
                StringAlignment alignment = this.m_labelsAlignment;
                this.m_labelsAlignment = this.FlipAlignment(this.m_labelsLineAlignment);
                this.m_labelsLineAlignment = this.FlipAlignment(alignment);
                this.m_labelOffsetUser.X = this.m_attributesThis.pointLabels.offset.Y;
                this.m_labelOffsetUser.Y = -this.m_attributesThis.pointLabels.offset.X;
            }
            else
            {
                this.m_labelOffsetUser.X = this.m_attributesThis.pointLabels.offset.X;
                this.m_labelOffsetUser.Y = -this.m_attributesThis.pointLabels.offset.Y;
            }
            // Cached label objects are disposed so they are rebuilt with the new font and
            // alignment.
            if (this.m_udtLabels != null)
            {
                this.m_udtLabels.Dispose();
                this.m_udtLabels = null;
            }
            if (this.m_udtLabelsInvert != null)
            {
                this.m_udtLabelsInvert.Dispose();
                this.m_udtLabelsInvert = null;
            }
        }
        // Rebuilds the back brush when it is missing but a colour is set, or when the back colour
        // changed. The old brush is disposed only when no label organizer exists, and an empty
        // colour creates no new brush.
        if ((this.m_labelBackBrush == null && !this.m_attributesThis.pointLabels.backColor.IsEmpty) || (this.m_changedMask & MultiFlag.PointLabelBackColor) != 0)
        {
            if (this.m_labelBackBrush != null && this.m_labelOrganizer == null)
            {
                this.m_labelBackBrush.Dispose();
                this.m_labelBackBrush = null;
            }
            if (!this.m_attributesThis.pointLabels.backColor.IsEmpty)
                this.m_labelBackBrush = new System.Drawing.SolidBrush(this.m_attributesThis.pointLabels.backColor);
        }
        // Same rule as the back brush, applied to the border pen and triggered by changes to
        // border colour or width.
        if ((this.m_labelBorderPen == null && !this.m_attributesThis.pointLabels.borderColor.IsEmpty) || (this.m_changedMask & (MultiFlag.PointLabelBorderColor | MultiFlag.PointLabelBorderWidth)) != 0)
        {
            if (this.m_labelBorderPen != null && this.m_labelOrganizer == null)
            {
                this.m_labelBorderPen.Dispose();
                this.m_labelBorderPen = null;
            }
            if (!this.m_attributesThis.pointLabels.borderColor.IsEmpty)
                this.m_labelBorderPen = PaintUtils.CreatePen(this.m_attributesThis.pointLabels.borderColor, this.m_attributesThis.pointLabels.borderWidth);
        }
    }

    private void ApplySeriesDefaults(DravoTec.WinForms.Internal.AttributesBase attributes, int index)
    {
        // A pattern of -1 means automatic, so the point index is cast straight to a hatch style.
        // The chart-wide settings are read, not m_seriesAttributes, which may be the very object
        // being filled and would keep the first series' colour for every series.
        AttributesBase all = m_chartHost.GlobalAttributes;
        attributes.pattern = (int)all.pattern == -1 ? (HatchStyle)index : all.pattern;
        attributes.color = all.color.IsEmpty ? m_chartHost.GetDefaultSeriesColor(index) : all.color;
        // An automatic alternate colour is derived from the chosen main colour through the
        // opposite border effect.
        attributes.alternateColor = all.alternateColor.IsEmpty ? PaintUtils.GetBorderColor(BorderEffect.Opposite, attributes.color) : all.alternateColor;
        // The flags are set on both the painter and the attribute set, so SelectPoint carries them
        // into m_changedMask.
        m_dwMultiMask |= DravoTec.WinForms.Internal.MultiFlag.BorderColor | DravoTec.WinForms.Internal.MultiFlag.Color | DravoTec.WinForms.Internal.MultiFlag.Pattern;
        attributes.multiMask |= DravoTec.WinForms.Internal.MultiFlag.BorderColor | DravoTec.WinForms.Internal.MultiFlag.Color | DravoTec.WinForms.Internal.MultiFlag.Pattern;
    }

    /// <summary>
    /// Monochrome style forces black fill and text on a white alternate colour.
    /// </summary>
    public void ApplyMonochromeStyle(DravoTec.WinForms.Internal.AttributesBase attributes)
    {
        if (this.IsStyle(ChartStyles.Monochrome))
        {
            attributes.fillMode = FillMode.Monochrome;
            attributes.color = Color.Black;
            attributes.alternateColor = Color.White;
            attributes.pointLabels.textColor = Color.Black;
        }
    }

    /// <summary>
    /// When onlyChanged is false everything is rebuilt; otherwise each group is rebuilt only if one
    /// of its flags is in m_changedMask. Nothing is built while detecting.
    /// </summary>
    public override void CreateGDIObjects(bool onlyChanged)
    {
        if (m_bDetecting)
            return;

        // Highlight flags are cleared so that a highlight does not carry over into the next set of
        // objects.
        m_flags &= ~(PaintMarkFlags.HighlightMarker | PaintMarkFlags.HighlightPoint);
        if (!onlyChanged || (m_changedMask & (DravoTec.WinForms.Internal.MultiFlag.Picture | DravoTec.WinForms.Internal.MultiFlag.FillMode | DravoTec.WinForms.Internal.MultiFlag.Color | DravoTec.WinForms.Internal.MultiFlag.BkColor | DravoTec.WinForms.Internal.MultiFlag.Pattern)) != 0)
        {
            Rectangle rc;
            // The fill brush is bounded by the Y axis's pane when pane information exists, and by
            // the whole chart rectangle otherwise.
            if (m_scaleInfo.m_paneInfo != null)
                rc = m_scaleInfo.m_paneInfo[m_axisY.Pane.Index].bounds;
            else
                rc = m_rcChart;
            this.ApplyFillBrush(ref rc, true);
        }
        if (!onlyChanged || (m_changedMask & (DravoTec.WinForms.Internal.MultiFlag.BorderWidth | DravoTec.WinForms.Internal.MultiFlag.BorderStyle | DravoTec.WinForms.Internal.MultiFlag.BorderColor | DravoTec.WinForms.Internal.MultiFlag.BorderEffect | DravoTec.WinForms.Internal.MultiFlag.Color | DravoTec.WinForms.Internal.MultiFlag.LineCap)) != 0)
            this.UpdatePens();
        // A negative marker shape is drawn with the marker font, so only then is a font kept.
        if ((m_dwTypeProp & DravoTec.WinForms.Internal.GalleryProp.Marker) != 0 && m_attributesThis.markerShape < 0)
        {
            if ((m_changedMask & (DravoTec.WinForms.Internal.MultiFlag.MarkerSize | DravoTec.WinForms.Internal.MultiFlag.MarkerFont)) != 0 || m_markerFont == null)
            {
                string sName = m_attributesThis.markerFont.Name;
                FontStyle styles = m_attributesThis.markerFont.Style;
                // The font size grows with the marker size: a marker size of 4 gives a 9-point
                // font.
                int size = m_attributesThis.markerSize*2+1;
                if (m_markerFont != null)
                    m_markerFont.Dispose();
                m_markerFont = new Font(sName, (float)size, styles);
            }
        }
    }
}
}
