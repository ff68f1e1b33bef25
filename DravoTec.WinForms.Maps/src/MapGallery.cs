/*
 * Holds the state of one map gallery inside a chart: the element collection loaded from an SVG
 * base map, the current and maximum detail level, the drill-down stack, label caches, annotations
 * and two embedded scroll bars. A map can be loaded from a source name through MapSource or
 * LoadMap, or from a binary stream through Load, which reads back what Save writes. Both loading
 * paths, and the DetailLevel and WinnerSeriesType setters, follow the same sequence: drop cached
 * labels and visible regions, update command states, convert data if it is not ready, then request
 * a full repaint. Members that reach map.Chart or map.Ambient need the gallery to have been built
 * with a Map.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
	public partial class MapGallery : IGalleryTypeEx, IPersistable, IScrollBarContainer, IGalleryTypeHitTest
	{
		#region private fields
		private const double pointsPerInch = 72d;
		private const int commandCapacity = 7;
		/// <summary>
		/// Set on both the writer in Save and the reader in Load, so a stream is read back with the
		/// same contents id it was written with.
		/// </summary>
		private const int FileContentsId = 1900543;
		/// <summary>
		/// Every repaint request in this class uses this flag.
		/// </summary>
		private const RepaintFlags FullRepaint = RepaintFlags.Repaint;

		private Map map;
		private Annotations annotations;
		private string baseMap;
		private IDualData dualData;
		private bool dualDataFlag;
		private DefaultAttributes defaultAttributes;
		private MapElementCollection elements;
		private LabelLinkCollection labelLinks;
		private PointAttributes highlightAttributes;
		/// <summary>
		/// Kept within 0..maxLevel by the DetailLevel setter, and clamped down to maxLevel after a
		/// map is loaded.
		/// </summary>
		private int currentLevel;
		/// <summary>
		/// Stays -1 until a map is loaded or read from a stream.
		/// </summary>
		private int maxLevel;
		/// <summary>
		/// Exposed as OrginalLegends and set to null whenever the data is dirty and the map or
		/// winner mode changes.
		/// </summary>
		private string[] cachedLabels;
		private string[] cachedNames;
		private LabelStyles labelStyles;
		private Size mapSvgSize;
		private int titleAdded;
		private bool hasSelection;
		private Rectangle zoomRect;
		private double primaryScale;
		private double baseScale;
		private Rectangle hitRect;
		private double offsetX;
		private double offsetY;
		private double originX;
		private double originY;
		private EmbeddedScrollBar horizontalScrollBar;
		private EmbeddedScrollBar verticalScrollBar;
		private ScrollBarContainer horizontalScrollHost;
		private ScrollBarContainer hitObject;
		private bool isKeyNavigable;
		private bool hasScrollBars;
		private int cachedWidth;
		private int cachedHeight;
		private int horizontalOffset;
		private int lastTitleLevel;
		private bool activeFlag;
		private bool dataDirty;
		/// <summary>
		/// Exposed as WithinDrillDown. While it is set, ClearDrillDown keeps the selection on the
		/// region at the top of drillDownStack.
		/// </summary>
		private bool hideOtherLevels;
		private PointStyleSnapshot changeTracker;
		private int titleIndex;
		private string titleSeparator;
		private Font titleFont;
		/// <summary>
		/// Holds DrillDownElement items. The top item is the region currently drilled into.
		/// </summary>
		private Stack drillDownStack;
		private bool isDirty;
		private MapElement selectedElement;
		private bool hasPendingSelection;
		private bool autoLabelsEnabled;
		private CommandCollection commands;
		private LabelStylesSettings labelStylesSettings;
		private bool labelStylesChanged;
		private VisibleMapRegions visibleRegions;
		/// <summary>
		/// While false, LoadMap, Load, DetailLevel, WinnerSeriesType and the region getters call
		/// TryConvertData(true) before using the data.
		/// </summary>
		private bool isDataReady;
		private bool isDrillingDown;
		private bool dataChanged;
		private DrillDownMode drillDownMode;
		/// <summary>
		/// Exposed as AttributesChanged. It starts true so the first paint applies attributes.
		/// </summary>
		private bool needsRepaint;
		private WinnerSeriesType winnerMode;
		private Color alternateTextColor;
		private TitleDockable titleDockable;
		private int commandIdBase;
		private System.Resources.ResourceSet resourceSet;
		private System.Globalization.CultureInfo culture;
		private bool isLoaded;
		private Command[] backupCommands;
		private bool isCommandsReady;
		#endregion

		#region internals
		/// <summary>
		/// Sets the defaults that the rest of the class relies on: maxLevel and titleIndex at -1,
		/// unit scales, the invariant culture, and collections bound to this gallery. map stays
		/// null here.
		/// </summary>
		public MapGallery()
		{
			annotations = new Annotations();

			maxLevel = -1;

			labelStyles = LabelStyles.ShowRegionBorders;

			mapSvgSize = Size.Empty;

			zoomRect = Rectangle.Empty;

			primaryScale = 1;

			baseScale = 1;

			hitRect = Rectangle.Empty;

			// Each scroll bar gets its own ScrollBarContainer owned by this gallery. Only the
			// first bar is flagged horizontal.
			horizontalScrollHost = new ScrollBarContainer(this);
			hitObject = new ScrollBarContainer(this);

			horizontalScrollBar = new EmbeddedScrollBar( horizontalScrollHost );
			horizontalScrollBar.ScrollFlags |= EmbeddedScrollBar.Flags.Horz;

			verticalScrollBar = new EmbeddedScrollBar( hitObject );

			horizontalScrollHost.AddScrollBar(horizontalScrollBar);

			hitObject.AddScrollBar(verticalScrollBar);

			titleIndex = -1;

			titleSeparator = String.Empty;

			drillDownStack = new Stack();

			drillDownMode = DrillDownMode.ShowDefault;
			needsRepaint = true;
			winnerMode = WinnerSeriesType.Max;
			alternateTextColor = Color.Empty;
			culture = System.Globalization.CultureInfo.InvariantCulture;
			elements = new MapElementCollection(this);
			defaultAttributes = new DefaultAttributes(this);
			labelLinks = new LabelLinkCollection(this);
			// Sized by commandCapacity, which is 7 slots.
			backupCommands = new Command[commandCapacity];
		}

		/// <summary>
		/// Chains to the default constructor so every default is in place before the owning map is
		/// stored.
		/// </summary>
		internal MapGallery (Map map): this()
		{
			this.map = map;
		}

		public override string ToString()
		{
			return "Map Gallery";
		}

		internal Map Map
		{
			get
			{
				return this.map;
			}
		}

		internal MapElementCollection MapElementCollection
		{
			get
			{
				return this.elements;
			}
		}

		internal bool WithinDrillDown
		{
			get
			{
				return this.hideOtherLevels;
			}
		}

		internal int CurrentTitleIndex
		{
			get
			{
				return this.titleIndex;
			}
			set
			{
				this.titleIndex = value;
			}
		}

		/// <summary>
		/// Returns null when the gallery has no map.
		/// </summary>
		internal IAmbient Ambient
		{
			get
			{
				if(map == null)
					return null;
				return map.Ambient;
			}
		}

		internal ScaleInfoBase ScaleInfo
		{
			get
			{
				if(map == null)
					return null;
				return map.Ambient.ScaleInfo;
			}
		}

		internal bool IsActive
		{
			get
			{
				return this.activeFlag;
			}
		}

		internal IDualData MapData
		{
			get
			{
				return dualData;
			}
		}

		internal bool AttributesChanged
		{
			get
			{
				return needsRepaint;
			}
			set
			{
				needsRepaint = value;
			}
		}

		/// <summary>
		/// During a drill-down with a non-empty stack, the selection becomes the region at the
		/// stack top and hasSelection is left as it was. Otherwise both are cleared.
		/// </summary>
		internal void ClearDrillDown()
		{
			if(hideOtherLevels && drillDownStack.Count != 0)
			{
				selectedElement = ((DrillDownElement)drillDownStack.Peek()).MapElement;
				return;
			}

			selectedElement = null;
			hasSelection = false;
		}

		#region internals - drilldown
		internal int FirstCommand
		{
			get
			{
				return commandIdBase;
			}
		}
		#endregion

		/// <summary>
		/// Reads the values legend from dualData.Data cast to IData, so dualData must be set before
		/// this is used.
		/// </summary>
		internal ILabelCollection Labels
		{
			get
			{
				return ((IData)dualData.Data).GetValuesLegend(false);
			}
		}

		internal PointStyleSnapshot UserChangesInfo
		{
			get
			{
				return changeTracker;
			}
		}

		internal string[] OrginalLegends
		{
			get
			{
				return cachedLabels;
			}
		}

		internal Size MapSvgSize
		{
			get
			{
				return mapSvgSize;
			}
			set
			{
				mapSvgSize = value;
			}
		}
		#endregion

		#region Map base file
		[NotifyParentProperty(true), Browsable(false)]
		internal string MapSource
		{
			get
			{
				return baseMap;
			}
			// A null or empty value is ignored and baseMap keeps its old value. Any other value
			// loads with fromInitialization false, so the detail level is clamped to the new
			// maximum.
			set
			{
				if (string.IsNullOrEmpty(value)) return;
				LoadMap(value, false);
			}
		}

		#region CombineWithStartupPath
		/// <summary>
		/// For a relative name such as "world.svg", gives that name under the application's startup
		/// folder. Path.Combine returns a rooted filename unchanged.
		/// </summary>
		internal static string CombineWithStartupPath(string filename)
		{
			return Path.Combine(Application.StartupPath, filename);
		}
		#endregion

		#region LoadMap
		/// <summary>
		/// baseMap is recorded first, so it changes even when the loader returns null. With
		/// fromInitialization true the level is not clamped: currentLevel 3 with a new maxLevel of
		/// 1 stays 3, while otherwise it becomes 1.
		/// </summary>
		internal void LoadMap(string mapSource, bool fromInitialization)
		{
			this.baseMap = mapSource;

			// A running drill-down is cancelled, or a selection invalidated, before the elements
			// they point into are replaced.
			if (hasSelection || hideOtherLevels)
			{
				if (hideOtherLevels)
					CancelDrillDown(null);
				else
					InvalidateSelection();
			}

			SvgMapLoader loader = new SvgMapLoader(this);
			string fullFilename = loader.ResolveFilePath(baseMap);
			MapElementCollection mapElements = loader.Load(fullFilename);
			// A null result from the loader leaves the existing elements in place.
			if (mapElements == null)
				return;

			elements = mapElements;
			maxLevel = loader.MaxLevel;

			// Cleared so the next VisibleMapRegions read recomputes from the new elements.
			visibleRegions = null;

			if (!fromInitialization && currentLevel > maxLevel)
				currentLevel = maxLevel;

			// Label links are marked dirty and both label caches dropped. CopyLabelNames runs
			// after cachedLabels is cleared and before cachedNames is.
			if (dataDirty)
			{
				this.labelLinks.IsDirty = true;
				cachedLabels = null;
				CopyLabelNames();
				cachedNames = null;
				dataChanged = true;
			}

			// An inactive gallery stops here, so command states, random data, data conversion and
			// repaint happen only when it is active.
			if (!activeFlag)
				return;

			UpdateCommandStates();

			if (map.Chart != null)
				this.map.Chart.RandomData.Update();

			if (!isDataReady)
			{
				TryConvertData(true);
				needsRepaint = true;
			}

			// Automatic labels are turned off whenever the map is in design mode.
			if (map.IsDesignMode)
				autoLabelsEnabled = false;

			RequestRepaint(FullRepaint);
		}
		#endregion

		#region Persistence
		/// <summary>
		/// Returns false without writing anything when there is no chart, annotations or elements,
		/// or when no writer is created. Values are written in the order Load reads them: width,
		/// height, MaxDetailLevel, BaseMap, annotations, elements.
		/// </summary>
		internal bool Save(Stream stream)
		{
			IContainerX container = map.Chart;
			if (container == null)
				return false;
			if (annotations == null)
				return false;
			if (elements == null)
				return false;
			IPersistBase writer = container.CreateBinaryWriter( stream );
			if( writer == null ) return false;

			writer.FileContents = FileContentsId;

			// Copied to locals because Size.Width and Size.Height are properties and cannot be
			// passed by ref.
			int width=mapSvgSize.Width;
			int height=mapSvgSize.Height;
			writer.Serialize( "MapSvgSizeWidth", ref width, 0 );
			writer.Serialize( "MapSvgSizeHeight", ref height, 0 );
			writer.Serialize( "MaxDetailLevel", ref maxLevel, -1 );
			writer.Serialize( "BaseMap", ref baseMap );
			AnnotationList list = annotations.List;
			list = SerializeAnnotations( writer, list );
			// The collection returned by Serialize is assigned back to elements.
			elements = (MapElementCollection)writer.Serialize("MapElementCollection", elements, (string)null, ObjFlags.List | ObjFlags.AssumeInterface | ObjFlags.InvokeOwnOnSerialized);
			return true;
		}

		/// <summary>
		/// Reads the values Save writes, in the same order and under the same contents id. Unlike
		/// LoadMap it does not check activeFlag, so commands, random data and repaint are always
		/// updated once a reader exists.
		/// </summary>
		internal void Load(Stream stream)
		{
			IPersistBase reader;
			IContainerX container = map.Chart;

			if (container == null)
				return;

			reader = container.CreateBinaryReader(stream);
			if (reader == null)
				return;

			reader.FileContents = FileContentsId;

			// Existing elements and annotations are cleared, and maxLevel is reset to -1, before
			// reading, so stale content never mixes with the stream's content.
			this.elements.Clear();
			this.elements.RebuildTotals = true;
			this.annotations.List.Clear();
			maxLevel = -1;
			AnnotationList list = new AnnotationList();
			int baseMapNameLength = 0;
			int svgMapHeight = 0;
			reader.Serialize("MapSvgSizeWidth", ref baseMapNameLength, 0);
			reader.Serialize("MapSvgSizeHeight", ref svgMapHeight, 0);
			reader.Serialize("MaxDetailLevel", ref maxLevel, -1);
			reader.Serialize("BaseMap", ref baseMap);
			// The first two values read become the width and height of mapSvgSize.
			this.mapSvgSize.Width = baseMapNameLength;
			this.mapSvgSize.Height = svgMapHeight;
			list = SerializeAnnotations(reader, list);
			// Read annotations are added to the existing list object rather than replacing it, so
			// anything holding annotations.List sees them.
			foreach (AnnotationObject annotationObject in list)
			{
				this.annotations.List.Add(annotationObject);
			}

			MapElementCollection mapElements = new MapElementCollection(this);
			mapElements = (MapElementCollection)reader.Serialize("MapElementCollection", mapElements, (string)null,
				ObjFlags.List | ObjFlags.AssumeInterface | ObjFlags.InvokeOwnOnSerialized);

			// The collection returned by Serialize replaces elements and is bound back to this
			// gallery.
			this.elements = mapElements;
			this.elements.MapGallery = this;

			// Clamped without an initialization exception. If maxLevel was read as -1, a
			// currentLevel of 2 becomes -1.
			if (currentLevel > maxLevel)
				currentLevel = maxLevel;

			if (dataDirty)
			{
				this.labelLinks.IsDirty = true;
				cachedLabels = null;
				cachedNames = null;
				dataChanged = true;
			}

			UpdateCommandStates();
			map.Chart.RandomData.Update();

			if (!isDataReady)
			{
				TryConvertData(true);
				needsRepaint = true;
			}

			if (map.IsDesignMode)
				autoLabelsEnabled = false;

			RequestRepaint(FullRepaint);
		}
		#endregion

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[NotifyParentProperty( true )]
		[Browsable( false )]
		internal int DetailLevel
		{
			get
			{
				return currentLevel;
			}
			set
			{
				int oldDetailLevel=currentLevel;
				if(value>maxLevel && baseMap!=null)
					currentLevel=maxLevel;
				else if(value>=0)
					currentLevel=value;
				else
					currentLevel=0;

				visibleRegions = null;

				if(dataDirty && oldDetailLevel!=currentLevel)
				{
					if(activeFlag)
					{
						// RebuildLabels receives false only when the level rose by exactly one. A
						// change from 1 to 2 passes false; from 2 to 1 or from 0 to 2 passes true.
						RebuildLabels(!(oldDetailLevel + 1 == currentLevel));
						dataChanged = true;
						RequestRepaint(FullRepaint);
						// Outside design mode the chart data grid is editable only at the deepest
						// detail level.
						if(!map.IsDesignMode)
							this.map.Chart.DataGrid.ReadOnly = !(currentLevel == maxLevel);
					}
					else
						RebuildLabels(true);
				}

				UpdateCommandStates();

				if(!isDataReady)
				{
					if(activeFlag)
						TryConvertData(true);
					needsRepaint = true;
					// Makes the elements reapply default attributes on their next use.
					elements.ForceApplyDefaultAttributes = true;
				}

				// Raised after all updates, and only when a handler is attached.
				if(map.DetailLevelChangedAttached)
				{
					map.OnDetailLevelChanged(this, EventArgs.Empty);
				}
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[NotifyParentProperty( true )]
		[Browsable( false )]
		internal int MaxDetailLevel
		{
			get
			{
				return maxLevel;
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[NotifyParentProperty( true )]
		[Browsable( false )]
		internal LabelLinkCollection LabelLinks
		{
			get
			{
				return labelLinks;
			}
		}

		#region LabelStyles
		/// <summary>
		/// Get/Set LabelStyles
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal LabelStyles LabelStyles
		{
			get
			{
				return this.labelStyles;
			}
			set
			{
				// labelStylesChanged records the change for later processing, and a full repaint
				// is requested.
				labelStyles = value;
				labelStylesChanged = true;
				RequestRepaint(FullRepaint);
			}
		}
		#endregion

		#region LabelStylesSettings
		/// <summary>
		/// Get the LabelStylesSettings
		/// </summary>
		[NotifyParentProperty( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		internal LabelStylesSettings LabelStylesSettings
		{
			get
			{
				if(labelStylesSettings == null)
					labelStylesSettings = new LabelStylesSettings(this);
				return labelStylesSettings;
			}
		}
		#endregion
		#endregion

		#region ScrollBarSize
		/// <summary>
		/// Fixed at 8.
		/// </summary>
		internal int ScrollBarSize
		{
			get
			{
				return 8;
			}
		}
		#endregion

		#region Template regions

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[NotifyParentProperty(true)]
		internal string TitleSeparator
		{
			get
			{
				return this.titleSeparator;
			}
			set
			{
				titleSeparator = value;
			}
		}

		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal Font TitleFont
		{
			get
			{
				return this.titleFont;
			}
			// A non-null font is copied into a new Font with the same family, size and style, so
			// the gallery holds its own instance. Null falls back to the chart's font.
			set
			{
				if(value != null)
					this.titleFont = new Font(value.FontFamily, value.Size, value.Style);
				else
					this.titleFont = map.Chart.Font;
			}
		} 

		/// <summary>
		/// Sets and returns the url to the label link file that should be loaded by the map.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[NotifyParentProperty( true )]
		internal string LabelLinkFile
		{
			get
			{
				return LabelLinks.LabelLinkFile;
			}
			// Data conversion is retried only when it is not yet ready and the chart's X axis
			// already has labels.
			set
			{
				LabelLinks.LabelLinkFile = value;
				if (!isDataReady && map.Chart.AxisX.Labels.Count > 0)
					TryConvertData(true);
			}
		}

		internal int TitleAdded
		{
			get
			{
				return titleAdded;
			}
			set
			{
				titleAdded = value;
			}
		}
		#endregion

		#region Culture
		/// <summary>
		/// Gets the culture that should be used by the map algorithms
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		internal CultureInfo Culture
		{
			get
			{
				if(map == null)
					return System.Globalization.CultureInfo.CurrentCulture;
				return map.Culture;
			}
		}
		#endregion

		#region DefaultAttributes
		[NotifyParentProperty( true )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal DefaultAttributes DefaultAttributes
		{
			// The constructor already creates this object. The lazy branch runs only if the field
			// is null, and then it also gets the map's ambient.
			get
			{
				if(defaultAttributes == null)
				{
					defaultAttributes = new DefaultAttributes(this);
					((IRequiresAmbient)defaultAttributes).SetAmbient(map.Ambient);
				}

				return defaultAttributes;
			}
		}
		#endregion

		#region DefaultHighlightAttributes
		/// <summary>
		/// Returns the PointAttributes that will be used on the map data to highlight a region
		/// </summary>
		internal PointAttributes DefaultHighlightAttributes
		{
			// Created on first use with the map's ambient, and with point labels visible so
			// highlighted regions show their labels.
			get
			{
				if(highlightAttributes == null)
				{
					highlightAttributes = new PointAttributes();
					((IRequiresAmbient)highlightAttributes).SetAmbient(map.Ambient);
					highlightAttributes.PointLabels.Visible = true;
				}
				return highlightAttributes;
			}
		}
		#endregion

		#region AnnotationObjectsList
		internal AnnotationList AnnotationObjectsList
		{
			get
			{
				if(annotations != null)
					return annotations.List;
				else
					return null;
			}
		}
		#endregion

		#region VisibleMapRegions
		/// <summary>
		/// Cached until LoadMap or the DetailLevel setter sets it back to null. Data is converted
		/// first when not ready, so the regions reflect current data.
		/// </summary>
		internal VisibleMapRegions VisibleMapRegions
		{
			get
			{
				if(visibleRegions == null && elements != null)
				{
					if(!isDataReady)
						TryConvertData(true);
					visibleRegions = elements.GetCurrentVisibleRegions();
				}
				return visibleRegions;
			}
		}

		/// <summary>
		/// Returns null when there are no maximum-detail regions. Otherwise it builds a label link
		/// XML document from those regions.
		/// </summary>
		internal XmlDocument DummyLabelLinkFile
		{
			get
			{
				VisibleMapRegions visibleMapRegions = this.MaxDetailRegions;
				if (visibleMapRegions == null || visibleMapRegions.Count == 0)
					return null;
				return LabelLinkCollection.BuildXml(visibleMapRegions);
			}
		}

		/// <summary>
		/// Not cached: each read asks the element collection again, after converting data if it is
		/// not ready.
		/// </summary>
		internal VisibleMapRegions MaxDetailRegions
		{
			get
			{
				if(elements == null)
					return null;
				if(!isDataReady)
					TryConvertData(true);
				return elements.MaxDetailRegions;
			}
		}
		#endregion

		#region DrillDownMapRegion
		/// <summary>
		/// Returns null when the drill-down stack is empty. Otherwise it returns the element of the
		/// top entry, which is left on the stack.
		/// </summary>
		internal MapRegion DrillDownMapRegion
		{
			get
			{
				MapRegion mapRegion = null;
				if(drillDownStack != null)
				{
					if(drillDownStack.Count > 0)
					{
						DrillDownElement drillDownElementStackTop = (DrillDownElement)drillDownStack.Peek();
						mapRegion = drillDownElementStackTop.MapElement;
					}
				}
				return mapRegion;
			}
		}
		#endregion

		#region DrillDownMode
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[NotifyParentProperty(true)]
		internal DrillDownMode DrillDownMode
		{
			get
			{
				return this.drillDownMode;
			}
			set
			{
				drillDownMode = value;
			}
		}
		#endregion

		#region WinnerSeriesType
		/// <summary>
		/// Set/Get the WinnerSeriesType. Using this, the user can specify what value
		/// the winner series will take. 
		/// </summary>
		/// <remarks>
		/// This value should be set when multiple value series exist.
		/// </remarks>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal WinnerSeriesType WinnerSeriesType
		{
			get
			{
				return this.winnerMode;
			}
			// Follows the LoadMap invalidation, except that cachedNames is kept. Conversion runs
			// whether or not the gallery is active, and a full repaint is always requested.
			set
			{
				winnerMode = value;
				if(dataDirty)
				{
					this.labelLinks.IsDirty = true;
					cachedLabels = null;
					dataChanged = true;
				}
				UpdateCommandStates();
				if(!isDataReady)
				{
					TryConvertData(true);
					this.needsRepaint = true;
				}
				RequestRepaint(FullRepaint);
			}
		}
		#endregion
	}
}
