/*
 * Sums chart values into map regions, picks a winning series for each region and prepares the
 * regions for painting. RebuildRegions adds each point's series values to the map element whose
 * name matches the point's label, and passes those values up to every ancestor. ApplyWinners calls
 * it, may replace the chart data with one point per region, then chooses each region's winner
 * through the winner callback or the min/max rule. TryConvertData decides when ApplyWinners runs,
 * and PaintRegions reads each element's winner series to fetch the attributes it draws with. These
 * steps share cachedLabels, the labelLinks dirty flag, dualData and each element's RuleRanYet
 * flag.
 */
using System;
namespace DravoTec.WinForms.Maps
{
    public partial class MapGallery : DravoTec.WinForms.Internal.IGalleryTypeEx, DravoTec.WinForms.Internal.IPersistable, DravoTec.WinForms.Internal.IScrollBarContainer, DravoTec.WinForms.Internal.IGalleryTypeHitTest
    {
        /// <summary>
        /// Runs only while elements.RebuildTotals is set and clears it at the end, so totals are
        /// rebuilt once per invalidation. Dual data is switched off first, before the chart's
        /// points are read.
        /// </summary>
        void RebuildRegions()
        {
            if (!elements.RebuildTotals)
                return;
            if (dualData.DualData)
                this.SetDualData(false);
            elements.RebuildRegionData(Culture);
            for (int point = 0; point < map.Chart.Data.Points; point++)
            {
                // While label links are dirty, or nothing is cached yet, the live label is used;
                // otherwise the cached label is used.
                string label = (labelLinks.IsDirty || cachedLabels == null) ? Labels[point] : cachedLabels[point];
                int index = elements.IndexOfName(label, Culture);
                // A point whose label matches no element adds to no region.
                if (index < 0)
                    continue;
                MapElement element = elements[index];
                element.PointIndex = point;
                // Each matched element gets a new array with one slot per series, replacing any
                // RegionData it had before.
                ValueArray values = new ValueArray(map.Chart.Data.Series);
                element.RegionData = values;
                for (int series = 0; series < map.Chart.Data.Series; series++)
                {
                    // Hidden entries (Chart.Hidden) are skipped, so they add nothing to the region's
                    // total.
                    if (map.Chart.Data.Y[series, point] == DravoTec.WinForms.Chart.Hidden)
                        continue;
                    values.SetValue(series, values.GetValue(series) + map.Chart.Data.Y[series, point]);
                }
                // Walks up the parent chain so that every ancestor merges this leaf's values. A
                // parent's array is created when first needed. Example: a leaf with [3, 5] merges
                // [3, 5] into its parent and then into its grandparent.
                while (element.ParentIndex >= 0)
                {
                    MapElement parent = elements[element.ParentIndex];
                    if (parent.RegionData == null)
                        parent.RegionData = new ValueArray(map.Chart.Data.Series);
                    parent.MergeRegionValues(values);
                    element = parent;
                }
            }
            elements.RebuildTotals = false;
        }
        /// <summary>
        /// The force and changed flags only decide whether an element's rule is marked as done and
        /// whether isDataReady is cleared.
        /// </summary>
        void ApplyWinners(bool force, bool changed)
        {
            if (baseMap == null || !map.Chart.Data.Y.HasData)
                return;
            this.RebuildRegions();
            int regionCount = 0;
            int points = map.Chart.Data.Points;
            bool filled = false;
            DravoTec.WinForms.Internal.IDataEx data = null;
            elements.CountRegionsAtDetail(ref regionCount);
            // When labels exist and the view is below the deepest level, or other levels are
            // hidden, the dual data set is sized to the raw series count with one point per region
            // counted at the current detail.
            if (Labels.Count > 0 && (currentLevel < maxLevel || hideOtherLevels))
            {
                DravoTec.WinForms.Internal.IData rawData = dualData.RawData;
                int seriesCount = rawData.Series;
                if (dualData.DualData)
                {
                    data = dualData.Data;
                    ((DravoTec.WinForms.Internal.IData)data).Series = seriesCount;
                    ((DravoTec.WinForms.Internal.IData)data).Points = regionCount;
                }
                else
                {
                    // The raw series attributes are read before SetDualData(true) and copied into
                    // the cleared collection of the new data, so its series keep the raw series'
                    // attributes.
                    SeriesAttributesCollection rawAttributes = ((DravoTec.WinForms.Internal.IData)dualData.RawData).GetSeriesAttributes();
                    this.SetDualData(true);
                    data = dualData.Data;
                    ((DravoTec.WinForms.Internal.IData)data).Series = rawData.Series;
                    ((DravoTec.WinForms.Internal.IData)data).Points = regionCount;
                    SeriesAttributesCollection attributes = ((DravoTec.WinForms.Internal.IData)dualData.Data).GetSeriesAttributes();
                    ((DravoTec.WinForms.Internal.RequiresAmbientCollection)attributes).Clear();
                    foreach (SeriesAttributes seriesAttributes in rawAttributes)
                        attributes.Add(seriesAttributes);
                }
                DravoTec.WinForms.Internal.ILabelCollection labels = Labels;
                // Labels are cleared and refilled together with the region data. The loop bound
                // then becomes the new data's point count.
                labels.Clear();
                elements.FillDataAndLabels((DravoTec.WinForms.Internal.IData)data, labels, seriesCount);
                filled = true;
                points = ((DravoTec.WinForms.Internal.IData)data).Points;
            }
            // The label cache is rebuilt only when it is missing or its length differs from
            // Labels. cachedNames is copied from it fresh on every call.
            if (cachedLabels == null || cachedLabels.Length != Labels.Count)
            {
                cachedLabels = new string[Labels.Count];
                ((LabelCollection)(object)Labels).CopyTo(cachedLabels, 0);
            }
            cachedNames = new string[cachedLabels.Length];
            cachedLabels.CopyTo(cachedNames, 0);
            for (int point = 0; point < points && Labels.Count > 0; point++)
            {
                string label = labelLinks.IsDirty ? Labels[point] : cachedLabels[point];
                int index = elements.IndexOfName(label, Culture);
                if (index >= 0)
                {
                    MapElement element = elements[index];
                    if (element != null && element.ShowRegion)
                    {
                        this.ResolveElementFont(element);
                        WinnerDelegateEventArgs args = new WinnerDelegateEventArgs(point, label, element.RegionData);
                        // The winner is chosen again on every call until RuleRanYet is set, and
                        // that happens only when force or changed is true.
                        if (!element.RuleRanYet)
                        {
                            if (map.WinnerAttached)
                            {
                                map.OnWinnerCallback(this, args);
                                // A callback result other than -1 is stored. Any negative result
                                // also lets the built-in rule below run.
                                if (args.WinnerSeries != -1)
                                {
                                    element.PointIndex = point;
                                    element.WinnerSeriesInternal = args.WinnerSeries;
                                }
                            }
                            if (!map.WinnerAttached || args.WinnerSeries < 0)
                            {
                                // With a single series, series 0 wins without a comparison.
                                if (element.RegionData.GetLength() == 1)
                                {
                                    element.WinnerSeriesInternal = 0;
                                    element.PointIndex = point;
                                }
                                else
                                {
                                    ValueArray values = element.RegionData;
                                    int count = values.GetLength();
                                    int winner = 0;
                                    if (count > 0)
                                    {
                                        // A winnerMode other than Min or Max leaves the winner at
                                        // series 0.
                                        switch (winnerMode)
                                        {
                                            // The winner moves only when a strictly smaller value
                                            // appears, so ties keep the earlier series. Example:
                                            // [4, 2, 2, 7] gives min 2 at series 1, and series 2
                                            // does not replace it.
                                            case DravoTec.WinForms.Maps.WinnerSeriesType.Min:
                                                double min = values.GetValue(0);
                                                for (int series = 0; series < count; series++)
                                                {
                                                    double previous = min;
                                                    min = System.Math.Min(min, values.GetValue(series));
                                                    if (previous != min)
                                                        winner = series;
                                                }
                                                break;
                                            case DravoTec.WinForms.Maps.WinnerSeriesType.Max:
                                                // Max starts from 0, not from the first value, so
                                                // when every value is 0 or below, series 0 wins.
                                                // Example: [3, 8, 8] gives series 1, and [-1, -5]
                                                // gives series 0.
                                                double max = 0d;
                                                for (int series = 0; series < count; series++)
                                                {
                                                    double previous = max;
                                                    max = System.Math.Max(max, values.GetValue(series));
                                                    if (previous != max)
                                                        winner = series;
                                                }
                                                break;
                                        }
                                    }
                                    element.PointIndex = point;
                                    element.WinnerSeriesInternal = winner;
                                }
                            }
                            if (force || changed)
                            {
                                isDataReady = false;
                                element.RuleRanYet = true;
                            }
                        }
                    }
                }
                // Runs for every point, including points whose label matched no element.
                this.SyncLabelAt(point);
            }
            // Changes are committed only when this call refilled the data.
            if (filled && data != null)
                data.CommitChanges();
        }
        /// <summary>
        /// In dual-data mode the current label is cached before label links may rewrite it, so
        /// cachedLabels keeps the text as it was before resolution. The index must lie within
        /// cachedLabels.
        /// </summary>
        void SyncLabelAt(int index)
        {
            if (dualData.DualData)
                cachedLabels[index] = Labels[index];
            if (((IMapView)labelLinks).Enabled)
                Labels[index] = labelLinks.ResolveDataText(Labels[index]);
        }
        /// <summary>
        /// The non-forcing form of TryConvertData.
        /// </summary>
        internal bool ConvertDataIfNeeded()
        {
            return this.TryConvertData(false);
        }
        /// <summary>
        /// Returns false when the view is not active. Dirty label links, when labels exist, send
        /// the work through a full ConvertData(-1). Otherwise ApplyWinners runs only when
        /// RefreshLayout reports a change, and it is treated as changed if the call is forced, the
        /// default attributes are dirty or the data changed. dataDirty is set on every active call.
        /// </summary>
        internal bool TryConvertData(bool force)
        {
            if (!activeFlag)
                return false;
            bool converted = false;
            if (labelLinks.IsDirty && Labels.Count > 0)
            {
                ((DravoTec.WinForms.Internal.IGalleryTypeEx)this).ConvertData(-1);
                dataChanged = false;
                converted = true;
            }
            else if (this.RefreshLayout())
            {
                this.ApplyWinners(false, force || defaultAttributes.isDirty || dataChanged);
                dataChanged = false;
                converted = true;
            }
            dataDirty = true;
            return converted;
        }
        void PaintRegions(DravoTec.WinForms.Internal.PaintMarkBase paintMark)
        {
            // The point count follows the same rule ApplyWinners uses, so painting walks the same
            // points.
            int points = map.Chart.Data.Points;
            if (Labels.Count > 0 && (currentLevel < maxLevel || hideOtherLevels))
                points = ((DravoTec.WinForms.Internal.IData)dualData.Data).Points;
            if (maxLevel > 0)
                elements.HideRootRegions();
            for (int point = 0; point < points && Labels.Count > 0; point++)
            {
                string label = labelLinks.IsDirty ? Labels[point] : cachedLabels[point];
                int index = elements.IndexOfName(label, Culture);
                if (index < 0)
                    continue;
                MapElement element = elements[index];
                if (element == null || !element.ShowRegion)
                    continue;
                this.ResolveElementFont(element);
                DravoTec.WinForms.Internal.AttributesBase attributes = null;
                // A winner of -1 means no series was chosen. Such an element falls back to its own
                // attributes.
                if (element.WinnerSeriesInternal != -1)
                    attributes = ((DravoTec.WinForms.Internal.IContainerX)map.Chart).GetAttributesBase(element.WinnerSeriesInternal, element.PointIndex, null);
                if ((object)attributes == null)
                {
                    this.ApplyElementAttributes(element);
                }
                else
                {
                    // Bit 1 of the highlight mode turns on dimming and highlighting for this
                    // element's attributes.
                    if (((int)paintMark.m_modeHighlight & 1) != 0)
                    {
                        paintMark.m_attributesThis = attributes;
                        if (!paintMark.DimOrHighlight(element.WinnerSeriesInternal, element.PointIndex, false))
                            paintMark.m_highlightManager.ApplyHighlight(attributes);
                    }
                    // Every ancestor takes on this element's winner. Its text is hidden when only
                    // the detail level should show labels or when parent levels are turned off.
                    MapElement parent = element;
                    while (parent.ParentIndex != -1)
                    {
                        parent = elements[parent.ParentIndex];
                        parent.WinnerSeriesInternal = element.WinnerSeries;
                        if ((parent.Level != DetailLevel && this.LabelStylesSettings.ShowThisLevelOnly) || this.LabelStylesSettings.DontShowParentLevels)
                            parent.VisibleText = false;
                    }
                    this.ApplyElementAnnotations(element, attributes);
                }
                if (defaultAttributes.isDirty && !element.RuleRanYet)
                    element.RuleRanYet = true;
            }
            // Runs once after all points, so the regions are refreshed with every element's state
            // for this paint.
            elements.RefreshRegions();
            // The print flag of the scale decides whether another repaint is needed.
            needsRepaint = (paintMark.m_scaleInfo.m_flags & DravoTec.WinForms.ScaleFlags.Print) != 0;
            // After each paint, ResolveElementFont does nothing until the tracker is marked as
            // applied again.
            changeTracker.SetApplied(false);
        }
        /// <summary>
        /// Does nothing at level 0 or below, for elements with a negative level, or while tracker
        /// changes are not marked as applied. Otherwise it climbs the ancestors, skipping those
        /// whose rule has already run, and gives them the tracker's label visibility and font.
        /// </summary>
        void ResolveElementFont(MapElement element)
        {
            if (currentLevel <= 0 || element.Level < 0 || !changeTracker.GetApplied())
                return;
            MapElement current = element;
            while (current.Level >= 0 && current.ParentIndex != -1)
            {
                current = elements[current.ParentIndex];
                if (current.RuleRanYet)
                    continue;
                if (!hideOtherLevels && (current.Level == DetailLevel || !this.LabelStylesSettings.ShowThisLevelOnly))
                {
                    if (current.VisibleText != changeTracker.GetLabelsVisible())
                        current.VisibleText = changeTracker.GetLabelsVisible();
                }
                // Only ancestors in Tertiary font mode take the tracker's font. The reference
                // check skips assigning the same font object again.
                if (current.ElementFont == DravoTec.WinForms.Maps.ViewMode.Tertiary && (object)current.FontInternal != (object)changeTracker.GetLabelFont())
                    current.FontInternal = changeTracker.GetLabelFont();
            }
        }
        /// <summary>
        /// Scales a map point and moves it into the chart rectangle. It uses the base scale and
        /// origin while a selection is active, and the primary scale and offset otherwise. Example:
        /// X 10, scale 2, offset 5 and left edge 100 give 125. The int cast truncates toward zero.
        /// </summary>
        internal System.Drawing.Point TransformPoint(System.Drawing.Point point)
        {
            int x, y;
            if (hasSelection)
            {
                x = (int)(point.X * baseScale + originX + ScaleInfo.m_rcChart.left);
                y = (int)(point.Y * baseScale + originY + ScaleInfo.m_rcChart.top);
            }
            else
            {
                x = (int)(point.X * primaryScale + offsetX + ScaleInfo.m_rcChart.left);
                y = (int)(point.Y * primaryScale + offsetY + ScaleInfo.m_rcChart.top);
            }
            return new System.Drawing.Point(x, y);
        }
    }
}
