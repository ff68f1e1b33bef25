using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;
using RF = DravoTec.WinForms.Internal.RepaintFlags;

namespace DravoTec.WinForms
{
 public partial class Chart
  : Control, IDeserializationCallback, IAdornmentHost, IContainerX, IDualData, IDataAmbient, IFrameClient, IPaintDCHost, IPersistable, ISerializable, ISupportInitialize, IChartHost
 {
  #region API
  #region Properties

   // ------------------------------------------------------------------------
   // AllowChanges property
   // ------------------------------------------------------------------------
   /// <summary>
   /// Specifies which changes to the chart the user is allowed to make.
   /// </summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public AllowChanges AllowChanges { 
    set { 
     // If any bit of All is set, every bit is allowed (int.MaxValue), including flags added later.
     // So a value that mixes All with other bits still means everything.
     if ((value & DravoTec.WinForms.AllowChanges.All) != 0) 
      allowedChanges = (AllowChanges)int.MaxValue; 
     else
      allowedChanges = value;
     // The allowed changes control which tools, points and series the user can act on, so all of
     // these are rebuilt along with the layout.
     ProcessRepaint(RF.AllTools | RF.AllPoints | RF.AllSeries | RF.ClientBounds | RF.Tools | RF.Paint | RF.Arrangement); 
    } 
    get { return allowedChanges; }
   }

   /// <summary>Returns the <c>Attributes3D</c> instance of the chart.</summary>
   [EldevexDescription("Chart.Attributes3D")]
   [Category("Attributes")]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]

   public Attributes3D View3D { get { return attributes3D; } }

   [EldevexDescription("Chart.PlotAreaMargin")]
   [Category("Layout")]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public Margins PlotAreaMargin { get { return margins; } }

   /// <summary>
   /// The value is stored both in the base control and in the ambient holder. The getter reads from
   /// the ambient holder, which can resolve an inherited value.
   /// </summary>
   [Browsable(false)]
   override public Color BackColor { set { base.BackColor = value; backColorAmbient.Set(value); ProcessRepaint(RF.AllTools | RF.Colors | RF.Border | RF.Background | RF.Paint); } get { return backColorAmbient.Get(this); } }
   [EldevexDescription("Chart.ForeColor")]
   [Category("Appearance")]
   override public Color ForeColor { set { base.ForeColor = value; foreColorAmbient.Set(value); ProcessRepaint(RF.AllTools | RF.Colors | RF.Border | RF.Background | RF.Paint); } get { return foreColorAmbient.Get(this); } }
   /// <summary>
   /// The plot area colour only affects painting, so no tool or layout refresh is needed.
   /// </summary>
   [Category("Appearance")]
   [EldevexDescription("Chart.PlotAreaColor")]
   public Color PlotAreaColor { set { plotAreaColorAmbient.Set(value); ProcessRepaint(RF.Paint); } get { return plotAreaColorAmbient.Get(this); } }
   /// <summary>Specifies which palette the chart uses for automatic coloring.</summary>
   [Editor("DravoTec.Designer.ExternalEditor,DravoTec.Designer, Version=7.0.1500.0", typeof(System.Drawing.Design.UITypeEditor))]
   [EldevexDescription("Chart.Palette")]
   [Category("Appearance")]
   public string Palette { 
    set { 
     // A new Palette is built from its name on every assignment. The getter returns
     // chartPalette.Name, which may not be exactly the string that was assigned.
     chartPalette = new Palette(value); 
     ProcessRepaint(RF.AllTools | RF.Colors | RF.Border | RF.Background | RF.Paint); 
     // Toolbars hosted in the frame are told about the colour change so their colour pickers
     // match. Before the frame exists, only the repaint is done.
     if (frame != null) 
      frame.SendBarEvent(BarEvent.ChangeColors, null); 
    } 
    get { return chartPalette.Name; } 
   }

   /// <summary>Indicates whether this chart has unsaved changes.</summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public bool Dirty { set { if (value) stateFlags |= ChartStateFlags.Dirty; else stateFlags &= ~ChartStateFlags.Dirty; } get { return (stateFlags & ChartStateFlags.Dirty) != 0; } }

   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public FileContents FileContents { set { defaultContents = value; } get { return defaultContents; } }
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public FileContents TemplateContents { set { templateFileContents = value; } get { return templateFileContents; } }

   /// <summary>Returns the <c>DataSourceSettings</c> object of the chart, creating it on first use.</summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public DataSourceSettings DataSourceSettings { get { if (dataSourceSettings == null) dataSourceSettings = new DataSourceSettings(this); return dataSourceSettings; } }

   /// <summary>
   /// Specifies where the <c>Chart</c> gathers its data from.
   /// </summary>
   [EldevexDescription("Chart.DataSource")]
   [DefaultValue(null)]
   [AttributeProvider(typeof(IListSource))]
   [TypeConverter("System.Windows.Forms.Design.DataSourceConverter")]
   [RefreshProperties(RefreshProperties.Repaint)]
   [Category("Data")]
   public object DataSource { 
    // Going through the DataSourceSettings property creates the settings object on first
    // assignment. The getter returns null without creating anything.
    set { DataSourceSettings.DataSource = value; } 
    get { return dataSourceSettings == null ? null : dataSourceSettings.DataSource; } 
   }

   [Category("Data")]
   [EldevexDescription("Chart.RandomData")]
   [EditorBrowsable(EditorBrowsableState.Never)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public RandomData RandomData { 
    // RandomData is created lazily around the same dataValues instance, so the random values it
    // generates end up in Data.
    get { 
     if (randomData == null) 
      randomData = new RandomData(dataValues); 
     return randomData; 
    } 
   }

   // ------------------------------------------------------------------------
   // Data property
   // ------------------------------------------------------------------------
   /// <summary>
   /// Returns the <c>DataValues</c> holding the chart's data.
   /// </summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public DataValues Data { get { return dataValues; } }

   /// <summary>
   /// Returns the attributes applied to all series.
   /// </summary>
   [Category("Attributes")]
   [EldevexDescription("Chart.AllSeries")]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public GlobalAttributes AllSeries { get { return globalAttributes; } }
   /// <summary>Returns the collection of <b>series</b> attributes.</summary>
   [Category("Attributes")]
   [EldevexDescription("Chart.Series")]
   [Editor("DravoTec.Designer.CfxCollectionEditor,DravoTec.Designer, Version=7.0.1500.0", typeof(System.Drawing.Design.UITypeEditor))]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public SeriesAttributesCollection Series { get { if (seriesAttributes == null) seriesAttributes = new SeriesAttributesCollection(this); PrepareData(); return seriesAttributes; } }

   /// <summary>
   /// Returns the collection of per-point attributes.
   /// </summary>

   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public PointAttributesCollection Points { get { if (pointAttributes == null) pointAttributes = new PointAttributesCollection(this); return pointAttributes; } }

   // ------------------------------------------------------------------------
   // Titles
   // ------------------------------------------------------------------------
   /// <summary>Returns the collection of titles.</summary>

   [Editor("DravoTec.Designer.CfxCollectionEditor,DravoTec.Designer, Version=7.0.1500.0", typeof(System.Drawing.Design.UITypeEditor))]
    [EldevexDescription("Chart.Titles")]
    [Category("Axes And Titles")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TitleCollection Titles
    {
        // Reading Series (above) also calls PrepareData, so data preparation happens on every
        // access, not just the first.
        get
        {
            if (titles == null)
            {
                titles = new TitleCollection();
                // The ambient properties are attached when the collection is created, so titles
                // inherit chart-level defaults such as colours and fonts.
                AmbientUtils.SetAmbient(titles, this);
            }
            return titles;
        }
    }

   /// <summary>Returns the collection of conditional attributes.</summary>
   [Category("Attributes")]
   [EldevexDescription("Chart.ConditionalAttributes")]
   [Editor("DravoTec.Designer.CfxCollectionEditor,DravoTec.Designer, Version=7.0.1500.0", typeof(System.Drawing.Design.UITypeEditor))]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public ConditionalAttributesCollection ConditionalAttributes { get { if (conditionalAttributes == null) conditionalAttributes = new ConditionalAttributesCollection(this, Points); return conditionalAttributes; } }

   /// <summary>Returns the collection of chart panes.</summary>
   [EldevexDescription("Chart.Panes")]
   [Category("Axes And Titles")]
   [Editor("DravoTec.Designer.CfxCollectionEditor,DravoTec.Designer, Version=7.0.1500.0", typeof(System.Drawing.Design.UITypeEditor))]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public PaneCollection Panes { get { return panes; } }

   /// <summary>Returns the main (first) pane of the chart.</summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public Pane MainPane { get { return panes[0]; } }

   /// <summary>Returns the Y axes of the main pane.</summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public AxisYCollection AxesY { get { return panes[0].Axes; } }
   /// <summary>Returns the collection of X axes.</summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public AxisXCollection AxesX { get {  return xAxes; } }
   /// <summary>Returns the main X axis.</summary>
   [Category("Axes And Titles")]
   [EldevexDescription("Chart.AxisX")]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public AxisX AxisX { get { return xAxes[0]; } }
   /// <summary>Returns the main Y axis.</summary>
   [EldevexDescription("Chart.AxisY")]
   [Category("Axes And Titles")]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public AxisY AxisY { get { return AxesY[0]; } }
   /// <summary>Returns the secondary Y axis, creating it if needed.</summary>
   [Category("Axes And Titles")]
   [EldevexDescription("Chart.AxisY2")]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public AxisY AxisY2 {
    get {
     // Reading AxisY2 adds a second Y axis to the main pane if it has fewer than two. Just reading
     // the property therefore changes the chart.
     if (AxesY.Count < 2) {
      // Only one axis is added here, so when the main pane already has one or more Y axes, index 1
      // is valid afterwards.
      AxesY.Add(new AxisY());
     }
     return AxesY[1];
    }
   }

   // ------------------------------------------------------------------------
   // AxesStyle property
   // ------------------------------------------------------------------------
   /// <summary>
   /// Specifies the bounding box style of the chart axis. 
   /// </summary>
   [EldevexDescription("Chart.AxesStyle")]
   [Category("Axes And Titles")]
   [DefaultValue(AxesStyle.FlatFrame)]
   public AxesStyle AxesStyle { set { axesStyle = value; ProcessRepaint(RF.Paint); } get { return axesStyle; } }
   /// <summary>Returns the collection of commands used by the toolbars and menus.</summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   [NoDocCollection]
   public CommandCollection Commands { get { UpdateCommands(false, false, false); return commands; } }


  #region Flags

   // ------------------------------------------------------------------------
   // AllowDrag property
   // ------------------------------------------------------------------------
   /// <summary>
   /// Enables or disables drag operations on the chart.
   /// </summary>
   [EldevexDescription("Chart.AllowDrag")]
   [DefaultValue(false)]
   [Category("User Interaction")]
   public bool AllowDrag {
    set {
     if (value)
      allowedChanges|= AllowChanges.AllowDrag;
     else
      allowedChanges&= ~AllowChanges.AllowDrag;
     // Copy the updated mask into the shared state object here. Unlike the AllowChanges setter,
     // this one issues no repaint.
     scaleInfo.m_chartAllowChanges = allowedChanges;
    }
    get { return (allowedChanges & AllowChanges.AllowDrag) != 0; }
   }

   // ------------------------------------------------------------------------
   // Crosshairs property
   // ------------------------------------------------------------------------
   /// <summary>
   /// Activates or deactivates crosshair mode.
   /// </summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public bool Crosshairs { set { ToggleChartStyles(ChartStyles.Crosshairs, value); } get { return (chartStyles & ChartStyles.Crosshairs) != 0; } }
   // ------------------------------------------------------------------------
   // ShowToolTips property
   // ------------------------------------------------------------------------
   /// <summary>
   /// Specifies whether or not tooltips are shown.
   /// </summary>
   [EldevexDescription("Chart.ToolTips")]
   [Category("User Interaction")]
   [DefaultValue(true)]
   public bool ToolTips { set { ToggleChartStyles(ChartStyles.ToolTips, value); } get { return (chartStyles & ChartStyles.ToolTips) != 0; } }
   /// <summary>
   /// Specifies the tooltip format.
   /// </summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public string ToolTipFormat { set { fileName = value; } get { return fileName; } }
   /// <summary>
   /// Specifies whether or not the chart will allow run-time context menus.
   /// </summary>
   [EldevexDescription("Chart.ContextMenus")]
   [Category("User Interaction")]
   [DefaultValue(true)]
   public bool ContextMenus { set { ToggleChartStyles(ChartStyles.MenusOnDemand, value); } get { return (chartStyles & ChartStyles.MenusOnDemand) != 0; } }
   /// <summary>Returns the highlight attributes of the chart.</summary>
   [EldevexDescription("Chart.Highlight")]
   [Category("User Interaction")]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public HighlightAttributes Highlight { get { return highlightAttributes; } }
   /// <summary>Returns the personalize attributes of the chart.</summary>
   [EldevexDescription("Chart.Personalize")]
   [Category("User Interaction")]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public PersonalizeAttributes Personalize { get { return personalizeAttributes; } }

   // ------------------------------------------------------------------------
   // Toolbar attributes
   // ------------------------------------------------------------------------
   /// <summary>Returns the toolbar of the chart, creating it on first use.</summary>

   [EldevexDescription("Chart.ToolBar")]
   [Category("User Interaction")]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public ToolBar ToolBar { get { if (toolBar == null) { toolBar = new ToolBar(this); AddDockableBar(toolBar); CommandBuilder.FillToolBar(Commands, toolBar, false, InteractiveImage); } return toolBar; } }
   /// <summary>Returns the menu bar of the chart, creating it on first use.</summary>

   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public ToolBar MenuBar { get { if (bottomToolBar == null) { bottomToolBar = new ToolBar(this); bottomToolBar.ShowImages = false; AddDockableBar(bottomToolBar); CommandBuilder.FillToolBar(Commands, bottomToolBar, true, InteractiveImage); } return bottomToolBar; } }

   // ------------------------------------------------------------------------
   // Legend & DataGrid support
   // ------------------------------------------------------------------------
   /// <summary>Returns the <c>LegendBox</c> of the chart, creating it on first use.</summary>

   [Category("Attributes")]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   [EldevexDescription("Chart.LegendBox")]
   public LegendBox LegendBox {
    // The legend is created and docked on first access, so just reading this property makes the
    // bar part of the layout.
    get {
     if (legendBox == null) {
      legendBox = new LegendBox(this);
      AddDockableBar(legendBox);
     }
     return legendBox;
    }
   }

   /// <summary>Returns the <c>DataGrid</c> of the chart, creating it on first use.</summary>
   [EldevexDescription("Chart.DataEditor")]
   [Category("Attributes")]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
   public DataGrid DataGrid {
    // Like LegendBox, the data grid is created and docked the first time it is read.
    get {
     if (dataGrid == null) {
      dataGrid = new DataGrid(this);
      AddDockableBar(dataGrid);
     }
     return dataGrid;
    }
   }

   /// <summary>Returns the collection of chart extensions.</summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public ExtensionCollection Extensions { 
    // The extensions collection is created on first use and is tied to this chart.
    get { 
     if (extensions == null)
      extensions = new ExtensionCollection(this);
     return extensions;
    }
   }

   /// <summary>Sets/Returns the border adornment of the chart.</summary>

   [EldevexDescription("Chart.Border")]
   [TypeConverter(typeof(ExpandableObjectConverter))]
   [Editor("DravoTec.Designer.ExternalEditor,DravoTec.Designer, Version=7.0.1500.0", typeof(System.Drawing.Design.UITypeEditor))]
   [Category("Appearance")]
   public DravoTec.WinForms.Adornments.IBorderAdornment Border {
    get { return frame.Border as DravoTec.WinForms.Adornments.IBorderAdornment; }
    set { SetBorder(value as IAdornment, true); }
   }

   /// <summary>Sets/Returns the background adornment of the chart.</summary>
   [EldevexDescription("Chart.Background")]
   [TypeConverter(typeof(ExpandableObjectConverter))]
   [Editor("DravoTec.Designer.ExternalEditor,DravoTec.Designer, Version=7.0.1500.0", typeof(System.Drawing.Design.UITypeEditor))]
   [Category("Appearance")]
   public DravoTec.WinForms.Adornments.IBackgroundAdornment Background {
    get { return frame.Background as DravoTec.WinForms.Adornments.IBackgroundAdornment; }
    set { SetBackground(value as IAdornment, true); }
   }

   /// <summary>Sets/Returns the adornment used for the plot area background.</summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   [EldevexDescription("Chart.PlotAreaBackground")]
   public IAdornment PlotAreaBackground {
    // Register the chart as the host of the new adornment before repainting so that it can reach
    // ambient values. A null value clears the plot area background.
    set {
     adornment = value;
     SetAdornmentHost(adornment);
     ProcessRepaint(RF.Paint);
    }
    get { return adornment; }
   }

   // ------------------------------------------------------------------------
   // Zoom property
   // ------------------------------------------------------------------------
   /// <summary>
   /// Turns zoom mode on, or turns it off and resets the zoom of all axes. 
   /// </summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public bool Zoom {
    set {
     if (value) {
      // While zoom mode is on, isUpdating is the state the Zoom getter reports. Turning it on only
      // refreshes the tools; the axes are left alone.
      isUpdating = true;
      ProcessRepaint(RF.Tools);
     } else {
      // Turning zoom off resets the zoom on every axis that GetAllAxes(true) returns, then clears
      // the tracking state of the host surface so no zoom rectangle is left half drawn.
      Axis[] axes = GetAllAxes(true);
      for (int i = 0; i < axes.Length; ++i) {
       Axis ax = axes[i];
       ax.ZoomOff();
      }
      isUpdating = false;
      hostSurface.ResetTracking();
      // The axis ranges change when zoom is reset, so the arrangement has to be recomputed as well
      // as repainted.
      ProcessRepaint(RF.Tools | RF.Paint | RF.Arrangement);
     }
    }
    get {
     return isUpdating;
    }
   }

   /// <summary>Returns the Printer instance of the chart, creating it on first use.</summary>
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   [Browsable(false)]
   public Printer Printer { 
    get { 
     if (printer == null) 
      printer = new Printer(this); 
     return printer; 
    } 
   }

   /// <summary>
   /// Sets/Returns the culture used by the chart for its messages and commands.
   /// </summary>
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   [Browsable(false)]
   public CultureInfo Culture {
    get { return cultureAmbient.Get(null); }
    set {
     cultureAmbient.Set(value);
     // Dispose of the cached resource set so that strings are loaded again for the new culture.
     if (stringResourceSet != null) {
      stringResourceSet.Dispose();
      stringResourceSet = null;
     }
     // Commands that already exist are re-initialised from the newly loaded resources. If the
     // commands have not been created yet, nothing is done here, because they will pick up the
     // culture when they are first built.
     if (commands != null) {
      ResourceSet language = LoadResourceSet("Tools.Commands", null);
      ((ICommandCollection)commands).Init(language, -1, -1, -1, -1, this);
     }
     ProcessRepaint(RF.AllTools | RF.Paint);
    }
   }

   /// <summary>Returns the real-time settings of the chart data.</summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public RealTimeSettings RealTime { get { return dataValues.RealTime; } }

   /// <summary>Returns the rectangle of the chart area.</summary>
   [Browsable(false)]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public Rectangle ChartAreaRectangle { get { UpdateSizeNow(); return (Rectangle) scaleInfo.m_rcControl; } }

   /// <summary>
   /// Specifies the page color; when empty, the default page color is used.
   /// </summary>
   [EldevexDescription("Chart.PageColor")]
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   [Browsable(false)]
   public Color PageColor { 
    set { 
     pageColor = value; 
     ProcessRepaint(RF.Paint); 
    } 
    get {
     // An empty colour means no page colour has been set, so the default page colour is used.
     if (!pageColor.IsEmpty)
      return pageColor;
     return this.DefaultPageColor;
    } 
   }
  #endregion
  #endregion

  #region Methods

   /// <summary>Recalculates the axes scale and repaints the chart.
   /// </summary>
   public void RecalculateScale() {
    // Clear the pending axis-scale flag first, because the scale is recalculated right below;
    // otherwise a later EndUpdate would replay that recalculation a second time.
    scaleInfo.m_pendingUpdates &= ~RF.AllAxes; // remove this flag
    // Recalculate the active data's scale now, not lazily, so that the Paint and Arrangement
    // repaint that follows lays out against the new axis ranges.
    activeDataValues.RecalculateScale(); // force calculation now
    ProcessRepaint(RF.Paint | RF.Arrangement);
   }

   /// <summary>Marks the beginning of a complex update.
   ///</summary>
   [EditorBrowsable(EditorBrowsableState.Never)]
   public void BeginUpdate() {
    // Mark layout as pending and raise the ignore counter, so that ProcessRepaint calls made
    // during the batch add to the pending updates instead of laying out straight away.
    stateFlags |= ChartStateFlags.LayoutPending;
    ++frame.IgnoreLayout;
   }
   /// <summary>Marks the end of a complex update and applies the pending updates.
   ///</summary>
   [EditorBrowsable(EditorBrowsableState.Never)]
   public void EndUpdate() {
    // Decrement before clearing LayoutPending and replaying, so the replayed repaint runs with
    // layout enabled again. An EndUpdate without a matching BeginUpdate leaves the counter below
    // its starting value.
    --frame.IgnoreLayout;
    stateFlags &= ~ChartStateFlags.LayoutPending;
    // Replay every repaint flag that gathered while the update was open, so a batch of changes
    // costs one repaint. IgnoreLayout is a counter, so nested BeginUpdate calls only take effect
    // once each has its matching End or Cancel.
    ProcessRepaint(scaleInfo.m_pendingUpdates);
   }
   /// <summary>Cancels a complex update, discarding the pending updates.
   ///</summary>
   [EditorBrowsable(EditorBrowsableState.Never)]
   public void CancelUpdate() {
    // This unwinds the same counter as EndUpdate, but the pending flags are dropped rather than
    // replayed. Changes already made to the chart's state stay in place; only their repaint is
    // skipped.
    --frame.IgnoreLayout;
    stateFlags &= ~ChartStateFlags.LayoutPending;
    scaleInfo.m_pendingUpdates = 0;
   }
   /// <summary>
   /// Sets a message in the chart at a specified key; a null message removes it.
   /// </summary>
   /// <param name="key">
   /// A string that contains the key of the message
   /// </param>
   /// <param name="message">
   /// A string that specifies the message
   /// </param>
   public void SetMessageText(string key, string message) {
    // The message table is created on first use. Removing a key that is not present does nothing,
    // but it still triggers a repaint.
    if (messageTable == null)
     messageTable = new Hashtable();
    if (message == null) {
     messageTable.Remove(key);
    } else {
     messageTable[key] = message;
    }
    ProcessRepaint(RF.Paint);
   }

  #endregion
  #endregion
 }
}
