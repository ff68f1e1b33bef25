/*
 * Connects a map gallery to its host chart's command system and toolbar, and loads the localized
 * strings and images it needs. InitializeCommands reserves a block of seven command IDs and builds
 * the zoom, drill and detail-level commands, reusing any already kept in backupCommands.
 * AddToolBarItems then appends the less/more-detail buttons and listens for chart commands, while
 * RemoveToolBarCommands and DetachCommandHandling undo that work. ApplyLayout combines several
 * change flags to decide whether the map must be rebuilt or only repainted.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	 public partial class MapGallery : IGalleryTypeEx, IPersistable, IScrollBarContainer, IGalleryTypeHitTest
	 {
		#region Region Members 
		/// <summary>
		/// When no color has been set, the getter fills it from the ambient display's map-region
		/// alternate-text color and caches it; with no Ambient it returns Color.Empty. The setter
		/// marks the map for repaint and requests a data repaint.
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal Color RegionAlternateTextColor
		{
			get
			{
				if(alternateTextColor.IsEmpty)
				{
					if(Ambient != null)
					{
						alternateTextColor = ((IAmbientDisplay)Ambient).GetElementColor(ElementColor.MapRegionAlternateText);
					}
				}
				return alternateTextColor;
			}
			set
			{
				alternateTextColor = value;
				needsRepaint = true;
				RequestRepaint(RepaintFlags.Data);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeRegionAlternateTextColor()
		{
			// Serializes the color only when one is stored and it differs from the ambient
			// default, so a value equal to the theme color is not written out.
			return !alternateTextColor.IsEmpty && !alternateTextColor.Equals(((IAmbientDisplay)Ambient).GetElementColor(ElementColor.MapRegionAlternateText));
		}
		#endregion Region Members

		private CultureInfo CultureResource
		{
			get { return CultureInfo.CurrentUICulture; }
		}

		/// <summary>
		/// Prefixes the name with the namespace of the Map type, e.g. "StringTable" becomes
		/// "&lt;Map namespace&gt;.StringTable".
		/// </summary>
		private static string GetResourceName(string name)
		{
			return typeof(Map).Namespace + "." + name;
		}

		private static ResourceManager CreateResourceManager(string name, Type usingResourceSet)
		{
			return new ResourceManager(GetResourceName(name), Assembly.GetExecutingAssembly(), usingResourceSet);
		}
		private ResourceSet LoadResourceSet(string name, Type usingResourceSet)
		{
			ResourceManager manager = CreateResourceManager(name, usingResourceSet);
			// The true arguments create the set if it is not loaded yet and fall back to parent
			// cultures when the current UI culture has no resources.
			return manager.GetResourceSet(CultureResource, true, true);
		}
		/// <summary>
		/// Loads the string table once and caches it in resourceSet for all later lookups.
		/// </summary>
		private void EnsureStringTable()
		{
			if(resourceSet == null)
				resourceSet = LoadResourceSet("StringTable", null);
		}
		internal string GetLocalizedString(string key)
		{
			if(resourceSet == null)
				EnsureStringTable();
			// ResourceSet.GetString returns null for a key that is not in the table.
			return resourceSet.GetString(key);
		}
		private Bitmap LoadBitmap(string resource)
		{
			// Bitmap(Type, string) reads a manifest resource scoped to the namespace of the
			// runtime type of this instance.
			return new Bitmap(GetType(), resource);
		}

		#region Commands
		/// <summary>
		/// commandIdBase of 0 means no ID block is reserved, for example after
		/// RemoveToolBarCommands, so -1 is returned; otherwise, with base 5000 and an enum value of
		/// 4, the result is 5004.
		/// </summary>
		internal int GetCommandId(MapCommandId id)
		{
			if(commandIdBase == 0)
				return -1;
			return commandIdBase + (int)id;
		}
		/// <summary>
		/// The final value of created comes from AddCommandWithEnabled; commands added through this
		/// helper start enabled.
		/// </summary>
		private Command AddCommand(ICommandCollection collection, out bool created, int id, string text, CommandStyles style, int imageIndex, bool isChecked)
		{
			created = true;
			return AddCommandWithEnabled(collection, out created, id, text, style, imageIndex, isChecked, true);
		}
		/// <summary>
		/// Reuses the first command in backupCommands with the same ID, and a reused command keeps
		/// its earlier text, style, image and state. Otherwise it builds a new command and stores
		/// it at slot id - commandIdBase, so base+4 goes into slot 4. Either way the command is
		/// added to the commands field.
		/// </summary>
		private Command AddCommandWithEnabled(ICommandCollection collection, out bool created, int id, string text, CommandStyles style, int imageIndex, bool isChecked, bool enabled)
		{
			created = false;
			Command result = null;
			for(int i = 0; i < backupCommands.Length; i++)
			{
				Command command = backupCommands[i];
				if(command != null && command.ID == id)
					result = command;
				if(result != null)
					break;
			}
			if(result == null)
			{
				created = true;
				result = new Command(id);
				result.Text = text;
				result.Style = style;
				result.ImageIndex = imageIndex;
				result.Checked = isChecked;
				result.Enabled = enabled;
				backupCommands[id - commandIdBase] = result;
			}
			commands.Add(result);
			return result;
		}
		#endregion Commands
		/// <summary>
		/// Returns false for a null collection or in design mode. The seven reserved IDs run from
		/// base (zoom) to base+6 (the unnamed parent menu), and the IgnoreDirty flag read at the
		/// start is restored at the end.
		/// </summary>
		internal bool InitializeCommands(CommandCollection commandCollection)
		{
			if (commandCollection == null) return false;
			if (map != null && map.IsDesignMode) return false;
			ICommandCollection coll = commandCollection;
			bool initialIgnoreDirty = coll.IgnoreDirty;
			commandIdBase = coll.ReserveCommands(7);
			commands = commandCollection;
			bool created = false;
			AddCommand(coll, out created, commandIdBase + 1, GetLocalizedString("drill_down"),
				CommandStyles.ExecuteOnSelect | CommandStyles.NoButtonDropDown, -1, false);
			AddCommand(coll, out created, commandIdBase + 2, GetLocalizedString("cancel_drill_down"),
				CommandStyles.ExecuteOnSelect | CommandStyles.NoButtonDropDown, -1, false);
			AddCommand(coll, out created, commandIdBase, GetLocalizedString("zoom"),
				CommandStyles.ExecuteOnSelect | CommandStyles.NoButtonDropDown, -1, false);
			Command parentCommand = AddCommand(coll, out created, commandIdBase + 3, GetLocalizedString("det_level"),
				CommandStyles.Normal, -1, false);
			// The image is appended to the collection's image list, and its returned index is
			// passed to the detail command that follows.
			int imageIndex = commands.AppendImage(this.LoadBitmap("res.cfxmapsup_vs.png"));
			AddCommand(coll, out created, commandIdBase + 4, GetLocalizedString("less_det"),
				CommandStyles.ExecuteOnSelect | CommandStyles.NoButtonDropDown, imageIndex, false);
			imageIndex = commands.AppendImage(this.LoadBitmap("res.cfxmapsdown_vs.png"));
			AddCommand(coll, out created, commandIdBase + 5, GetLocalizedString("more_det"),
				CommandStyles.ExecuteOnSelect | CommandStyles.NoButtonDropDown, imageIndex, false);
			// created here reflects only the more-detail command (base+5), so sub-entries are
			// added only when that command was newly built; a reused parent keeps the list it
			// already has.
			if (parentCommand != null && created)
			{
				parentCommand.SubCommands.Add(commandIdBase + 4);
				parentCommand.SubCommands.Add(commandIdBase + 5);
			}
			parentCommand = AddCommand(coll, out created, commandIdBase + 6, null,
				CommandStyles.Normal, -1, false);
			// Here created refers to the base+6 parent itself; -1 entries are the same value the
			// toolbar uses for separators.
			if (parentCommand != null && created)
			{
				parentCommand.SubCommands.Add(commandIdBase + 1);
				parentCommand.SubCommands.Add(commandIdBase + 2);
				parentCommand.SubCommands.Add(commandIdBase);
				parentCommand.SubCommands.Add(-1);
				parentCommand.SubCommands.Add(commandIdBase + 3);
				parentCommand.SubCommands.Add(-1);
				parentCommand.SubCommands.Add((int)CommandId.PointLabels);
				parentCommand.SubCommands.Add((int)CommandId.Font);
				parentCommand.SubCommands.Add((int)CommandId.Color);
				parentCommand.SubCommands.Add((int)CommandId.TextColor);
			}
			coll.IgnoreDirty = initialIgnoreDirty;
			return true;
		}
		/// <summary>
		/// Removes only the first entry with the command's ID and does nothing for a null command
		/// or a missing ID.
		/// </summary>
		private void RemoveSubCommand(SubCommandCollection subCommands, Command command)
		{
			if(command == null)
				return;

			int index = subCommands.IndexOf(command.ID);
			if(index == -1)
				return;
			subCommands.RemoveAt(index);
		}
		/// <summary>
		/// Removes all seven reserved commands, then the less/more toolbar buttons and the
		/// separator before them, and restores the toolbar's Dirty flag. For example, with [A, sep,
		/// less, more], index 3 is removed, then 2, then 1, leaving [A]. Resetting commandIdBase to
		/// 0 makes GetCommandId return -1 afterwards.
		/// </summary>
		private void RemoveToolBarCommands()
		{
			if (commands == null) return;
			if (map.IsDesignMode) return;
			ICommandCollection coll = commands;
			coll.Remove(commandIdBase + 1);
			coll.Remove(commandIdBase + 2);
			coll.Remove(commandIdBase + 3);
			coll.Remove(commandIdBase + 4);
			coll.Remove(commandIdBase + 5);
			coll.Remove(commandIdBase);
			coll.Remove(commandIdBase + 6);
			coll.IgnoreDirty = false;
			ToolBar toolBar = map.Chart.ToolBar;
			bool dirty = ((IToolBar)toolBar).Dirty;
			int lessIndex = -1;
			int moreIndex = -1;
			int itemCount = toolBar.Length;
			for (int i = 0; i < itemCount; i++)
			{
				if (toolBar[i].CommandId == commandIdBase + 4)
					lessIndex = i;
				if (toolBar[i].CommandId == commandIdBase + 5)
					moreIndex = i;
				if (moreIndex != -1 && lessIndex != -1)
					break;
			}
			if (moreIndex > 0)
			{
				toolBar.RemoveAt(moreIndex);
				// Removing the more item first shifts the less item down by one when the less item
				// came after it.
				if (moreIndex < lessIndex)
					lessIndex--;
			}
			if (lessIndex > 0)
			{
				// The separator inserted before the "less" item is removed with it; the
				// post-decrement leaves lessIndex on the "less" item, which slides into the freed
				// slot.
				if (toolBar[lessIndex - 1].CommandId == -1)
					toolBar.RemoveAt(lessIndex--);
				toolBar.RemoveAt(lessIndex);
			}
			((IToolBar)toolBar).Dirty = dirty;
			commandIdBase = 0;
		}
		/// <summary>
		/// The handler is attached before the Dirty check, so commands are handled even when a
		/// dirty toolbar gets no new buttons. For a clean toolbar of length 8, the separator, less
		/// and more items land at indexes 8, 9 and 10, and Dirty is put back to false.
		/// </summary>
		private void AddToolBarItems()
		{
			if (map == null) return;
			if (map.Chart == null) return;
			if (map.IsDesignMode) return;
			map.Chart.InternalCommand += OnInternalCommand;
			ToolBar toolBar = map.Chart.ToolBar;
			bool dirty = ((IToolBar)toolBar).Dirty;
			if (dirty) return;
			int index = toolBar.Length;
			toolBar.Insert(index, new ToolBarItem(-1));
			toolBar.Insert(index + 1, new ToolBarItem(commandIdBase + 4));
			toolBar.Insert(index + 2, new ToolBarItem(commandIdBase + 5));
			((IToolBar)toolBar).Dirty = dirty;
			UpdateCommandStates();
		}
		/// <summary>
		/// base+4 zooms out and base+5 zooms in. A Zoom command resets elements and selection only
		/// while the chart's Zoom property is true. With hideOtherLevels set, it keeps the hit
		/// rectangle as the zoom area; otherwise it returns to scale 1 with no zoom rectangle.
		/// </summary>
		private void OnInternalCommand(object sender, CommandUIEventArgs e)
		{
			if(e.CommandId == commandIdBase + 4)
			{
				ZoomOut();
			}
			else if(e.CommandId == commandIdBase + 5)
			{
				ZoomIn();
			}
			else if(e.CommandId == (int)CommandId.Zoom100)
			{
				hasSelection = false;
			}
			else if(e.CommandId == (int)CommandId.Zoom)
			{
				if(map.Chart.Zoom)
				{
					elements.ResetElements();
					selectedElement = null;
					if(hideOtherLevels)
					{
						zoomRect = hitRect;
						ResetDrillState();
					}
					else
					{
						hasSelection = false;
						baseScale = 1.0;
						zoomRect = Rectangle.Empty;
					}
				}
			}
		}
		/// <summary>
		/// Less detail is enabled above level 0, and more detail below maxLevel; with maxLevel 3
		/// and currentLevel 0, only more detail is enabled.
		/// </summary>
		private void UpdateCommandStates()
		{
			if (map == null) return;
			if (map.IsDesignMode) return;
			ICommandCollection coll = commands;
			if (coll == null) return;
			Command command;
			int index;
			index = coll.GetCommandIndexFromID(commandIdBase + 4);
			if (index >= 0)
			{
				command = coll.GetCommandFromIndex(index);
				if (command != null)
				{
					command.Enabled = currentLevel > 0;
				}
			}
			index = coll.GetCommandIndexFromID(commandIdBase + 5);
			if (index < 0) return;
			command = coll.GetCommandFromIndex(index);
			if (command != null)
			{
				command.Enabled = currentLevel < maxLevel;
			}
		}
		/// <summary>
		/// Unsubscribes and removes the separator, the less item and the item right after it. This
		/// relies on more directly following less, as AddToolBarItems inserts them, so [A, sep,
		/// less, more] becomes [A]. commandIdBase is left unchanged.
		/// </summary>
		private void DetachCommandHandling()
		{
			if (map == null) return;
			if (map.Chart == null) return;
			if (map.IsDesignMode) return;
			map.Chart.InternalCommand -= OnInternalCommand;
			ToolBar toolBar = map.Chart.ToolBar;
			bool dirty = ((IToolBar)toolBar).Dirty;
			int lessIndex = -1;
			int itemCount = toolBar.Length;
			for (int i = 0; i < itemCount; i++)
			{
				ToolBarItem item = toolBar[i];
				if (item.CommandId == commandIdBase + 4)
				{
					lessIndex = i;
					break;
				}
			}
			if (lessIndex > 0)
			{
				if (toolBar[lessIndex - 1].CommandId == -1)
				{
					lessIndex--;
					toolBar.RemoveAt(lessIndex);
				}
				toolBar.RemoveAt(lessIndex);
				toolBar.RemoveAt(lessIndex);
			}
			((IToolBar)toolBar).Dirty = dirty;
		}
		internal void RequestRepaint(RepaintFlags flags)
		{
			if (Ambient != null)
				Ambient.Repaint(flags);
		}
		private bool RefreshLayout()
		{
			return ApplyLayout(false);
		}


		#region Zoom
		/// <summary>
		/// Returns true when either a rebuild or a repaint is needed. labelStylesChanged is cleared
		/// once it has been read. When data has changed, labels are not rebuilt here; otherwise any
		/// change below maxLevel, or with hideOtherLevels, rebuilds the labels unless skipLabels is
		/// set and counts as a rebuild. For example, a repaint only at level 1 of 2 rebuilds the
		/// labels.
		/// </summary>
		private bool ApplyLayout(bool skipLabels)
		{
			bool rebuild = changeTracker.SyncFromChart();
			if(labelStylesChanged)
			{
				rebuild = true;
				labelStylesChanged = false;
			}
			bool repaint = needsRepaint;
			if(defaultAttributes.isDirty)
			{
				repaint = true;
				elements.ForceApplyDefaultAttributes = true;
			}
			if(dataChanged)
			{
				rebuild = true;
			}
			else if(rebuild || repaint)
			{
				if(currentLevel < maxLevel || hideOtherLevels)
				{
					if(!skipLabels)
						RebuildLabelsDefault();
					rebuild = true;
				}
			}
			if(!autoLabelsEnabled && map.IsDesignMode)
			{
				autoLabelsEnabled = true;
				rebuild = true;
			}
			if(rebuild)
				return true;
			return repaint;
		}
		/// <summary>
		/// A null list leaves the elements untouched. ArrayList.ToArray(Type) throws
		/// InvalidCastException if any item is not a MapElement.
		/// </summary>
		private void SetElements(System.Collections.ArrayList list)
		{
			if(list == null)
				return;
			elements.Clear();
			elements.AddRange((MapElement[])list.ToArray(typeof(MapElement)));
		}
		/// <summary>
		/// Refreshes the default attributes from the ambient display before the chart resolves them
		/// into the attribute set that is applied to the element's annotations.
		/// </summary>
		internal void ApplyElementAttributes(MapElement element)
		{
			if(element == null)
				return;
			defaultAttributes.RefreshAmbient();
			AttributesBase attr = ((IContainerX)map.Chart).GetAttributesBase(-1, -1, defaultAttributes);
			ApplyElementAnnotations(element, attr);
		}
		/// <summary>
		/// Forwards to ApplyAnnotationTree, passing false for its final flag.
		/// </summary>
		private void ApplyAnnotationAttributes(MapElement element, AnnotationObject annotation, AttributesBase attributes, bool force, int level)
		{
			ApplyAnnotationTree(element, annotation, attributes, force, level, false);
		}
		#endregion Zoom
	 }
}
