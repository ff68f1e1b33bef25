/*
 * Saves and restores parts of the chart through an IPersistBase archive: the palette, extensions,
 * command collection, toolbars, legend, data grid and frame adornments. Each routine uses the
 * saving flag for direction, and the store flag chooses between two paths: writing whole objects,
 * or a lighter path that writes names or fills objects that already exist. When loading, bars are
 * attached or refreshed only after the frame's Border and Background are back, and both toolbars
 * are rebuilt from the commands last. Helpers to clear an attribute and to gather axes sit
 * alongside.
 */
using DravoTec.WinForms.Internal;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace DravoTec.WinForms {
	/// <summary>
	/// Enables the creation of graphical chart.
	/// </summary>
	public partial class Chart : System.Windows.Forms.Control, 
        ISerializable,
		IDeserializationCallback,
		ISupportInitialize, IFrameClient, IAdornmentHost, IContainerX, IDualData, IDataAmbient, IPaintDCHost, IPersistable, IChartHost
	{
		#region Palette
		private void SerializePalette(bool saving, Internal.IPersistBase archive, bool store)
		{
			// Without store, the whole palette object goes through the archive. On load, a fresh
			// Palette is created first so the archive fills a new object instead of the current
			// one.
			if ( store==false )
			{
				if ( !saving )
					chartPalette = new Internal.Palette ();
				chartPalette = (Internal.Palette)archive.Serialize( "Palette", chartPalette, null, ObjFlags.Default );
				return;
			}
			string paletteName = chartPalette.Name;
			// With store, only the name is written, and the "Default" palette writes nothing. On
			// load, a missing (null) name falls back to "Default", so such an archive restores
			// Palette("Default").
			if ( saving && paletteName == "Default" )
				return;
			archive.Serialize( "Palette", ref paletteName);
			if ( saving )
				return;
			if ( paletteName == null )
				paletteName = "Default";
			chartPalette = new Internal.Palette(paletteName);
		}
		#endregion

		#region ExtensionCollection

		private void SerializeExtensions(bool saving, Internal.IPersistBase archive, bool store)
		{
			if ( saving )
			{
				archive.Serialize( "Extensions", extensions, typeof( ExtensionCollection ).Name, ObjFlags.Default);
				return;
			}

			EventHandler oldCreateObject = null;
			bool cleanUpCreateObject = false;
			// When storing into an existing collection, the archive's object-creation delegate is
			// routed to the collection's OnCreateObject, and the previous delegate is handed to
			// the collection. It is put back after reading.
			if ( store && extensions != null )
			{
				oldCreateObject = archive.CreateObjectDelegate;
				cleanUpCreateObject = true;
				extensions.CreateObjectDelegate = oldCreateObject;
				archive.CreateObjectDelegate = new EventHandler(extensions.OnCreateObject);
			}
			else
				ApplyUpdateFlags( UpdateFlags.Extensions );

			extensions = (ExtensionCollection)archive.Serialize( "Extensions", extensions, typeof( ExtensionCollection ).Name, ObjFlags.Default );
			if ( cleanUpCreateObject )
				archive.CreateObjectDelegate = oldCreateObject;
		}

		#endregion
		#region UI (Camera,tools,...)	

		private void SerializeLayout(bool saving, Internal.IPersistBase archive, bool store)
		{
			if ( !store )
			{
				// Keeps the old reference so UpdateCommands can be told whether loading replaced
				// the collection.
				CommandCollection oldCommands = commands;
				commands = (CommandCollection)archive.Serialize( null, commands, typeof( CommandCollection ).Name, ObjFlags.Default );
				if ( !saving && commands != null )
					UpdateCommands(true, oldCommands != commands, true);
			}

			toolBar = (ToolBar)archive.Serialize( "ToolBar", toolBar, typeof(ToolBar).Name, ObjFlags.Default);
			bottomToolBar = (ToolBar)archive.Serialize( "MenuBar", bottomToolBar, typeof(ToolBar).Name, ObjFlags.Default);
			legendBox = (LegendBox)archive.Serialize( "LegendBox", legendBox, typeof(LegendBox).Name, ObjFlags.Default);
			dataGrid = (DataGrid)archive.Serialize( "DataGrid", dataGrid, typeof(DataGrid).Name, ObjFlags.Default);

			if ( store )
			{
				if ( saving )
				{
					archive.Serialize("Border", frame.Border, null, ObjFlags.Expanded );
					archive.Serialize("Background", frame.Background, null, ObjFlags.Expanded );
				}
				else
				{
					Internal.IAdornment adornment = (Internal.IAdornment)archive.Serialize("Border", frame.Border, null, ObjFlags.Expanded );
					// A null adornment replaces the frame's current one only when the archive
					// lacks IsPersistable. With that flag set, a missing entry keeps the existing
					// Border or Background.
					if ( adornment != null || (archive.Flags & PersFlags.IsPersistable) == 0 )
						frame.Border = adornment;
					adornment = (Internal.IAdornment)archive.Serialize("Background", frame.Background, null, ObjFlags.Expanded );
					if ( adornment != null || (archive.Flags & PersFlags.IsPersistable) == 0 )
						frame.Background = adornment;

					// bar visibility cannot be restored unless all the bars are 
					// known and the Frame properties Border and Background are
					// restored
					RefreshBar( toolBar );
					RefreshBar( bottomToolBar );
					RefreshBar( legendBox );
					RefreshBar( dataGrid );
				}
			}
			else
			{
				// Without store, the whole frame is read next, so the plot surface host is updated
				// with false first.
				if ( !saving )
					UpdatePlotSurfaceHost(false);
				frame = (Internal.DockableFrame)archive.Serialize( null, frame, null, ObjFlags.Default);
			}

			if ( saving )
				return;
			// After loading, both toolbars are rebuilt from the commands; the bottom bar passes
			// true.
			CommandBuilder.BuildToolBar( commands, toolBar, false, InteractiveImage );
			CommandBuilder.BuildToolBar( commands, bottomToolBar, true, InteractiveImage );
		}

		void RefreshBar( Internal.IDockableBar bar )
		{
			if ( bar != null )
			{
				// A bar with no frame is added as a dockable bar. Otherwise, assigning Visible to
				// itself reapplies its visibility against the restored frame.
				if ( bar.Frame == null )
				{
					AddDockableBar(bar);
					return;
				}
				bar.Visible = bar.Visible;
			}
		}
		#endregion

		#region Attribute manipulation
		/// <summary>
		/// Removes the given attribute from the series and point attributes and from the global mask.
		/// </summary>
		/// <param name="attribute">An AttributeCode value</param>
		/// <returns>True if no series, point or conditional attributes remain.</returns>
		internal bool ClearAttribute( AttributeCode attribute )
		{
			if ( seriesAttributes != null )
				seriesAttributes.RemoveAttributeFromAll( attribute );
			if ( pointAttributes != null )
				pointAttributes.RemoveAttribute( attribute );
			// The global mask bit is always cleared, whatever the collections hold.
			globalAttributes.MultiMask &= ~AttributesBase.AttributeCodeToMultiFlag( attribute );
			// Returns false whenever a series or point collection exists, even if it is empty
			// after removal.
			if ( pointAttributes != null || seriesAttributes != null )
				return false;
			if ( conditionalAttributes == null )
				return true;
			return conditionalAttributes.Count == 0;
		}
		#endregion
		#region Rest

		internal Axis[] GetAllAxes( bool includeLeftoutAxes )
		{
			ArrayList list = new ArrayList();
			// Axes are gathered pane by pane in pane order, and xAxes are appended last without
			// removing duplicates.
			foreach( Pane pane in panes )
				list.AddRange( pane.Axes );
			if ( includeLeftoutAxes )
				list.AddRange( xAxes );
			Axis[] axesarr = new Axis[list.Count];
			list.CopyTo(axesarr);
			return axesarr;
		}
		#endregion
	}
}
