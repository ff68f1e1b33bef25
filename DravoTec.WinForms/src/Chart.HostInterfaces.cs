/*
 * Implements the chart control's side of the host interfaces through which its legend, data, axis,
 * frame, link and extension parts call back into it. Data callbacks expand axes, keep series and
 * conditional attributes in step with the active data, and ask for repaints through RepaintFlags.
 * IDualData switches between the raw dataValues and a cloned activeDataValues, parking the chart's
 * attributes and axis labels in a ChartState snapshot until release. The legend item array is
 * cached in legendItems until ReloadLegendBox clears it. IContainerX supplies palette, frame,
 * persistence objects, pixel and value conversion, and extension license checks.
 */
namespace DravoTec.WinForms  
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Design;
	using System.Collections;
	using System.Globalization;
	using System.IO;
	using System.Windows.Forms;
	using System.Data;
	using System.Resources;
    using System.Runtime.Serialization;
    using DravoTec.WinForms.Adornments;
    using DravoTec.WinForms.Internal;

	#region class Chart

    public partial class Chart : System.Windows.Forms.Control, IDeserializationCallback,
        IFrameClient, IAdornmentHost, IContainerX, IDualData, IDataAmbient, IPaintDCHost, IPersistable, ISerializable,
        ISupportInitialize, IChartHost
    { 
        #region IAmbient
        /// <summary>
        /// Built on first read and then cached. The order is series, conditional attributes if
        /// present, the X axis, the custom grid lines of each axis that has them, legend box custom
        /// items, and the gallery type when it implements ILegendItemCollection. Later changes to
        /// these sources are not seen until ReloadLegendBox clears the cache.
        /// </summary>
        ILegendItemCollection[] IAmbient.LegendBoxItems
        {
            get
            {
				if (legendItems == null) 
				{
					ArrayList all = new ArrayList();
					all.Add(Series);

					if(conditionalAttributes != null) 
						all.Add(conditionalAttributes);

					all.Add(this.AxisX);

					Axis [] axes = GetAllAxes(true);
					foreach(Axis a in axes)
					{
						if(a.ShouldSerializeCustomGridLines()) // Not default - That is, user defined grid lines.
							all.Add(a.CustomGridLines);
					}

					if(legendBox != null && legendBox.ShouldSerializeCustomItems())
						all.Add(legendBox.CustomItems);

					object gt  = globalAttributes.GalleryType;
					if(gt is ILegendItemCollection)
						all.Add(gt as ILegendItemCollection);

					legendItems = new ILegendItemCollection[all.Count];
					all.CopyTo(legendItems);
				}
                return legendItems;
            }
        }

        /// <summary>
        /// Dropping the cache makes the next LegendBoxItems read rebuild the array.
        /// </summary>
        void IAmbient.ReloadLegendBox()
        {
            legendItems = null;
        }

        /// <summary>
        /// An empty rc means the whole chart; otherwise only that region is painted. rc is a
        /// by-value Rectangle, so changes PaintChartRegion makes through ref stay local.
        /// </summary>
        void IAmbient.UpdateScaleInfo(IGraphicsEx ge, bool recalcResultData, Rectangle rc)
        {
            if (recalcResultData)
            {
                if (rc.IsEmpty)
                    this.PaintChart(ge, true);
                else
                    this.PaintChartRegion(ge, true, ref rc);
            }
            else
            {
                this.PaintChart(ge, false);    
            }
        }

        bool IAmbient.RightToLeft
        {
            get { return PaintUtils.IsRightToLeft(Culture); }
        }

        /// <summary>
        /// Does nothing when no series attributes have been created.
        /// </summary>
        void IAmbient.RemoveSeriesAttributes(int nCount)
        {
            if (seriesAttributes != null)
                seriesAttributes.RemoveAndShiftIndexes(nCount);
        }

        void IAmbient.AfterUserChange()
        {
            this.RaiseChangedByUser();
        }

        bool IAmbient.HasEvent
        {
            get { return (stateFlags & ChartStateFlags.HasEvent) != 0; }
        }

        #endregion

        #region IDataAmbient
        /// <summary>
        /// The result only reports whether val widened the axis range. Conditional attributes for
        /// the point at (iSeries, iIndex) of activeDataValues are updated whatever that result is.
        /// </summary>
        bool IDataAmbient.FitNewValue(Axis axis, int iSeries, int iIndex, double val)
        {
            bool modified = axis.ExpandRange(val);

            if (conditionalAttributes != null)
                conditionalAttributes.UpdatePointAttributes(activeDataValues, iSeries, iIndex);

            return modified;
        }

        /// <summary>
        /// Series attributes are synced to activeDataValues, not to the data argument.
        /// </summary>
        void IDataAmbient.DataSizeChanged(IData data)
        {
            if (seriesAttributes != null)
                seriesAttributes.SyncWithData(activeDataValues);                        

            this.ProcessRepaint(RepaintFlags.DataChanged);
        }

        /// <summary>
        /// The extension notice and gallery conversion run only when the raw dataValues changed. A
        /// change to a dual copy skips them.
        /// </summary>
        void IDataAmbient.DataChanged(IData data)
        {
            if (data == dataValues) 
            {
                if (extensions != null)
                    extensions.InvokeTypeMethod(ExtensionIds.e, IDataXMethod.DataChanged, new object[0]);

                if (globalAttributes.GalleryTypeEx != null)
                    globalAttributes.GalleryTypeEx.ConvertData(globalAttributes.GalleryIndex); 
            }
            
            // Only stacked charts, set by attribute or multi flag, request RecalcGraph here; other
            // charts get no repaint from this call.
            if (globalAttributes.Attributes.stacked != 0 || globalAttributes.HasMultiFlag(MultiFlag.Stacked))
                this.ProcessRepaint(RepaintFlags.RecalcGraph);
        }

        /// <summary>
        /// Axes whose AutoScale is off keep their scale.
        /// </summary>
        void IDataAmbient.AdjustAxesScale()
        {
            foreach (Axis axis in GetAllAxes(true)) 
            {
                if (axis.AutoScale)
                    axis.AdjustScale();
            }
        }

        void IDataAmbient.ResetAxesScale()
        {
            foreach (Axis axis in GetAllAxes(true))
            {
                if (axis.AutoScale)
                    axis.ResetScale();
            }
        }

        /// <summary>
        /// Raw data seen while dual mode is on maps to the attributes saved in the snapshot. The
        /// active data maps to the live Series.
        /// </summary>
        SeriesAttributesCollection IDataAmbient.GetSeriesAttributes(IData data) 
        {
            return (data == activeDataValues) ? this.Series : dataSnapshot.SeriesAttributes;
        }

        /// <summary>
        /// keys selects key labels over plain labels. For snapshot data this maps to LegendLabels
        /// and TitleLabels, which hold the axis collections exchanged by SwapLabelCollections.
        /// </summary>
        ILabelCollection IDataAmbient.GetValuesLegend(IData data, bool keys)
        {
            if (data == activeDataValues)
                return keys ? this.AxisX.KeyLabels : this.AxisX.Labels;

            return keys ? dataSnapshot.LegendLabels : dataSnapshot.TitleLabels;
        }

        /// <summary>
        /// The previous source is read before the assignment and handed to
        /// DataSourceSettings.SetDataSource after the new one is set.
        /// </summary>
        void IDataAmbient.ReadFromDataProvider(IDataProvider prov)
        {
            object old = DataSource;
            DataSource = prov;
            DataSourceSettings.SetDataSource(old);
        }

        /// <summary>
        /// Only the active data is replaced; dataValues is left as it was. Reloading the scale info
        /// makes axes follow the new data.
        /// </summary>
        void IDataAmbient.SetData(DataValues data)
        {
            activeDataValues = data;
            scaleInfo.LoadData();
        }

        System.ComponentModel.ISite IDataAmbient.Site
        {
            get { return this.Site; }
        }

        void IDataAmbient.ChangeDataSourceAtDesignTime()
        {
            // Outside design mode this does nothing. Otherwise it clears field mappings and series
            // texts, then asks for a Statistics repaint.
            if (!IsDesignMode) 
                return;

            FieldMapCollection fields = DataSourceSettings.Fields;

            if (fields != null) 
                fields.Clear();

            IDataEx d = this.dataValues;

            if (d != null)
                d.GetSeriesAttributes().ClearText();

            ProcessRepaint(RepaintFlags.Statistics);
        }
        #endregion
 
        #region ILinkHost
        /// <summary>
        /// hostObj must also be an IHitTestElement and return boxed ints for Series and Point.
        /// Otherwise the casts throw.
        /// </summary>
        string ILinkHost.ExpandMacros(string str, IUIObject hostObj)
        {
            int series = (int)hostObj.GetValue(UIValue.Series);
            int index = (int)hostObj.GetValue(UIValue.Point);
            return this.GetInfoString(str, ((IHitTestElement)hostObj).HitType, series, index, GetInfoStringFlag.Url);
        }

        bool ILinkHost.HasUrls
        {
            get
            {
                return (stateFlags & ChartStateFlags.HasUrls) != 0;
            }
            // The state bit and the highlight Url setting are always set together.
            set
            {
                if (value)
                    stateFlags |= ChartStateFlags.HasUrls;
                else
                    stateFlags &= ~ChartStateFlags.HasUrls;

                highlightAttributes.Url = value;
            }
        }

        int ILinkHost.GetExtensionIndex(object ext)
        {
            // Returns -1 when there are no extensions.
            return extensions != null ? extensions.IndexOf(ext) : -1;
        }

        #endregion

        #region IFrameClient

        void IFrameClient.GetAdornmentInfo(ref AdornmentInfo info)
        {
            info.clrBack    = this.BackColor;
            info.adornmentBack = this.frame.Background;
			info.clrExternal= this.PageColor;
            info.host       = this;
            info.dockBorder = 0;
        }

        /// <summary>
        /// Painting of the bar is clipped to r. ResetClip afterwards clears the clip entirely
        /// rather than restoring an earlier one.
        /// </summary>
        void IFrameClient.PaintClient(PaintBar pb, IGraphicsEx g, ref Rectangle r)
        {
            g.Graphics.SetClip(r);
            this.BeginPaintBar(pb, g, ref r);
            g.Graphics.ResetClip();
        }

        #endregion

        #region IDualData

        IDataEx IDualData.Data { get { return activeDataValues; } }

        IDataEx IDualData.RawData { get { return dataValues; } }

        /// <summary>
        /// Dual means the active data is neither the raw data nor the raw data's compacted form. A
        /// compacted view alone does not count.
        /// </summary>
        bool IDualData.DualData
        {
            get
            {
                if (activeDataValues != dataValues)
                {
                    return (((IDataEx)dataValues).CompactedData != activeDataValues);
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // Setting the current state is a no-op, so a snapshot is never created twice or
                // released when there is none.
                if (value == ((IDualData)this).DualData)
                    return;

                if (!value) 
                {
                    // release

                    activeDataValues = dataValues;

                    // Restores the multi mask and attribute collections saved at creation. The
                    // second swap returns the axis label collections.
                    if (dataSnapshot != null)
                    {
                        globalAttributes.MultiMask = dataSnapshot.Flags;
                        this.seriesAttributes = dataSnapshot.SeriesAttributes;
                        this.pointAttributes = dataSnapshot.PointAttributes;

                        this.AxisX.SwapLabelCollections(ref dataSnapshot.TitleLabels, ref dataSnapshot.LegendLabels);
                    }

                    dataSnapshot = null;
                }
                else 
                {
                    // create

                    dataSnapshot = new ChartState(); // backup
                    // The snapshot keeps the multi mask and the current series and point attribute
                    // collections so release can put them back.
                    dataSnapshot.Flags = globalAttributes.MultiMask;
                    dataSnapshot.SeriesAttributes = this.Series;
                    dataSnapshot.PointAttributes = this.Points;

                    // Exchanges the X axis label collections with the snapshot's. Release makes
                    // the same call to exchange them back.
                    this.AxisX.SwapLabelCollections(ref dataSnapshot.TitleLabels, ref dataSnapshot.LegendLabels); 
                    
                    // Detaches the saved collections from the chart while the clone is active, and
                    // the multi mask is cleared with them.
                    this.seriesAttributes = null;
                    this.pointAttributes = null; 

                    globalAttributes.MultiMask = 0;

                    // The clone becomes the active data, so edits never reach dataValues.
                    activeDataValues = dataValues.Clone();
                }

                // Both branches reload scale info and rebind conditional attributes. Conditions
                // are recalculated only on release, and then the legend cache is dropped and
                // layout is redone.
                scaleInfo.LoadData();

                if (conditionalAttributes != null)
                {
                    conditionalAttributes.BindPointAttributes();

                    if (!value)
                        conditionalAttributes.Recalculate();
                }

                ((IAmbient)this).ReloadLegendBox();
                this.ProcessRepaint(RepaintFlags.LegendBoxAllSections | RepaintFlags.ScreenResize | RepaintFlags.RecalcLayout);
            }
        }

        /// <summary>
        /// The pending RecalcGraph bit is cleared before recalculating, so each request is handled
        /// once.
        /// </summary>
        bool IDualData.RecalculateScaleIfNeeded() 
        {
            // returns true iff recalc done 
			if ((scaleInfo.m_pendingUpdates & RepaintFlags.RecalcGraph) != 0)
			{
				scaleInfo.m_pendingUpdates &= ~RepaintFlags.RecalcGraph; 

				activeDataValues.RecalculateScale(); 

				return true;
            }
			else
				return false;
        }

        void IDualData.PrepareRandomDataIfNeeded()
        {
            // Delegates to PrepareData unconditionally.
            PrepareData();
        }

        #endregion

        #region IContainerX

        Font IContainerX.DefaultFont()
        {
            return Font;
        }

        Color[] IContainerX.GetPaletteColors()
        {
            return chartPalette.Colors;
        }

        /// <summary>
        /// Returns false when the gallery has no axes. Horizontal charts swap roles: for pixel
        /// (x=120, y=40), xValue comes from AxisX at 40 and yValue from AxisY at 120.
        /// </summary>
        bool IContainerX.SolveAttach(AttachOperation operation, ref int x, ref int y, ref double xValue, ref double yValue)
        {
            if ((scaleInfo.m_dwTypeProp & GalleryProp.Axis) == 0)
                return false;

            switch (operation)
            {
                case AttachOperation.PhysicalToLogical:
                    if (scaleInfo.m_bHorizontal)
                    {
                        xValue = this.AxisX.PixelToValue(y);
                        yValue = this.AxisY.PixelToValue(x);
                    }
                    else
                    {
                        xValue = this.AxisX.PixelToValue(x);
                        yValue = this.AxisY.PixelToValue(y);
                    }
                    return true;

                case AttachOperation.LogicalToPhysical:
                    if (scaleInfo.m_bHorizontal)
                    {
                        y = this.AxisX.ValueToPixel(xValue);
                        x = this.AxisY.ValueToPixel(yValue);
                    }
                    else
                    {
                        x = this.AxisX.ValueToPixel(xValue);
                        y = this.AxisY.ValueToPixel(yValue);
                    }
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// The visible argument is not used.
        /// </summary>
        void IContainerX.AddBar(IDockableBar bar, bool visible)
        {
            this.AddDockableBar(bar);
        }

        /// <summary>
        /// A null bar is ignored.
        /// </summary>
        void IContainerX.RemoveBar(IDockableBar bar)
        {
            if (bar != null)
                frame.RemoveBar(bar);
        }

        IFrame IContainerX.Frame
        {
            get { return frame; }
        }

        ContainerFlags IContainerX.Flags
        {
            get
            {
                // Designer is the only flag this getter can set.
                ContainerFlags flags = 0;

                if (IsDesignMode)
                    flags |= ContainerFlags.Designer;

                return flags;
            }
        }

        /// <summary>
        /// Reading and writing use different persister classes.
        /// </summary>
        IPersistBase IContainerX.CreateBinaryReader(Stream stream)
        {
            return new BinaryPersistReader(stream);
        }

        IPersistBase IContainerX.CreateBinaryWriter(Stream stream)
        {
            return new CompactPersister(stream);
        }

        ILicense IContainerX.License
        {
            get { return licenseInfo; }
        }

        /// <summary>
        /// The extended gallery object that is resolved alongside is discarded.
        /// </summary>
        IGalleryType IContainerX.GetGalleryObj(Gallery gallery)
        {
            IGalleryType galleryType;
            IGalleryTypeEx galleryTypeEx;
            globalAttributes.ResolveGalleryType(gallery, out galleryType, out galleryTypeEx);
            return galleryType;
        }

        Rectangle IContainerX.PlotArea
        {
            get
            {
                // Grows the plot rectangle up and to the right by the depth offset. For example,
                // (10,20,300,200) with m_zDesp 8 becomes (10,12,308,208).
                Rectangle rc = new Rectangle(scaleInfo.m_rcChart.left, scaleInfo.m_rcChart.top, scaleInfo.m_rcChart.Width, scaleInfo.m_rcChart.Height);
                    
                rc.Width += scaleInfo.m_zDesp;
                rc.Height += scaleInfo.m_zDesp;

                rc.Y -= scaleInfo.m_zDesp;

                return rc;
            }
        }

        /// <summary>
        /// The first character of the license value selects the result. A missing or empty value
        /// gives Invalid with a message. 'I', 'P', 'R' and 'W' return no flags, and 'L' does the
        /// same after refreshing the layout.
        /// </summary>
        LicenseTypes IContainerX.CheckExtension(string name, out string message)
        {
            message = null;

            string value = licenseInfo.GetLicenseValue(name);

            if (value == null || value.Length == 0)
            {
                message = string.Format(Culture, "Invalid {0} License", name);
                return LicenseTypes.Invalid;
            }

            try
            {
                switch (value[0])
                {
                    case 'I':
                    case 'P':
                    case 'R':
                    case 'W':
                        return 0;

                    case 'L':
                        this.RefreshLayout(false, true, true);
                        return 0;

                    case 'B':
                    case 'T':
                    {
                        // The value is read as a letter, a separator, a day count, a comma, then a
                        // duration with an optional further comma. For "T,100,30", days is 100 and
                        // duration is 30, so the license is Trial while today lies from days+37622
                        // to 30 days later.
                        int start = 2;
                        // If there is no comma after index 2, end is -1 and Substring throws
                        // ArgumentOutOfRangeException, which the catch turns into Invalid.
                        int end = value.IndexOf(',', start);
                        int days = int.Parse(value.Substring(start, end - start), CultureInfo.InvariantCulture);

                        start = end + 1;
                        end = value.IndexOf(',', start);
                        if (end == -1)
                            end = value.Length;

                        int duration = int.Parse(value.Substring(start, end - start), CultureInfo.InvariantCulture);

                        double firstDay = days + 37622d;
                        double today = DateTime.Now.ToOADate();

                        if (today >= firstDay && today <= firstDay + duration)
                            return LicenseTypes.Trial;

                        message = string.Format(Culture, "{0} License has expired", name);
                        // Out of range gives Invalid, Trial and Expired with a message. The
                        // default case returns Invalid with message left null.
                        return LicenseTypes.Invalid | LicenseTypes.Trial | LicenseTypes.Expired;
                    }

                    default:
                        return LicenseTypes.Invalid;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return LicenseTypes.Invalid;
            }
            catch (FormatException)
            {
                return LicenseTypes.Invalid;
            }
        }

        #endregion
    }
    #endregion
}
