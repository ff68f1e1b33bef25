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
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal Color RegionAlternateTextColor
		{
			get
			{
				// An empty color is filled lazily from the ambient display and then cached;
				// without an ambient it stays empty.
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
				// Setting the color marks a repaint so the next layout pass reports a change.
				needsRepaint = true;
				RequestRepaint(RepaintFlags.Data);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeRegionAlternateTextColor()
		{
			// Only a color that differs from the ambient default is serialized, so the ambient
			// value keeps following theme changes.
			return !alternateTextColor.IsEmpty && !alternateTextColor.Equals(((IAmbientDisplay)Ambient).GetElementColor(ElementColor.MapRegionAlternateText));
		}
		#endregion Region Members

		private CultureInfo CultureResource
		{
			get { return CultureInfo.CurrentUICulture; }
		}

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
			return manager.GetResourceSet(CultureResource, true, true);
		}
		private void EnsureStringTable()
		{
			if(resourceSet == null)
				resourceSet = LoadResourceSet("StringTable", null);
		}
		internal string GetLocalizedString(string key)
		{
			if(resourceSet == null)
				EnsureStringTable();
			return resourceSet.GetString(key);
		}
		private Bitmap LoadBitmap(string resource)
		{
			return new Bitmap(GetType(), resource);
		}

		#region Commands
		internal int GetCommandId(MapCommandId id)
		{
			// Zero means no commands have been reserved, so -1 is returned instead of an offset
			// from zero.
			if(commandIdBase == 0)
				return -1;
			return commandIdBase + (int)id;
		}
		private Command AddCommand(ICommandCollection collection, out bool created, int id, string text, CommandStyles style, int imageIndex, bool isChecked)
		{
			created = true;
			// The caller's created flag is set only by AddCommandWithEnabled; the assignment above
			// is overwritten there.
			return AddCommandWithEnabled(collection, out created, id, text, style, imageIndex, isChecked, true);
		}
		private Command AddCommandWithEnabled(ICommandCollection collection, out bool created, int id, string text, CommandStyles style, int imageIndex, bool isChecked, bool enabled)
		{
			created = false;
			Command begin = null;
			Command[] coll = backupCommands;
			for(int i = 0; i < coll.Length; i++)
			{
				Command command = coll[i];
				if(command != null && command.ID == id)
					begin = command;
				if(begin != null)
					break;
			}
			if(begin == null)
			{
				created = true;
				begin = new Command(id);
				begin.Text = text;
				begin.Style = style;
				begin.ImageIndex = imageIndex;
				begin.Checked = isChecked;
				begin.Enabled = enabled;
				// The backup slot is the offset from commandIdBase, so ids must stay within the
				// seven reserved by ReserveCommands; a reused backup command keeps its old text
				// and state, and created stays false.
				backupCommands[id - commandIdBase] = begin;
			}
			commands.Add(begin);
			return begin;
		}
		#endregion Commands
		internal bool InitializeCommands(CommandCollection commandCollection)
		{
			if (commandCollection == null) return false;
			if (map != null && map.IsDesignMode) return false;
			ICommandCollection coll = commandCollection;
			bool intialIgnoreDirty = coll.IgnoreDirty;
			// Seven ids are reserved: the base for zoom and base+1 through base+6 for the drill,
			// detail and menu commands.
			commandIdBase = coll.ReserveCommands(7);
			commands = commandCollection;
			bool created = false;
			AddCommand(coll, out created, commandIdBase + 1, GetLocalizedString("drill_down"),
				CommandStyles.ExecuteOnSelect | CommandStyles.NoButtonDropDown, -1, false);
			AddCommand(coll, out created, commandIdBase + 2, GetLocalizedString("cancel_drill_down"),
				CommandStyles.ExecuteOnSelect | CommandStyles.NoButtonDropDown, -1, false);
			AddCommand(coll, out created, commandIdBase, GetLocalizedString("zoom"),
				CommandStyles.ExecuteOnSelect | CommandStyles.NoButtonDropDown, -1, false);
			Command zoomout = AddCommand(coll, out created, commandIdBase + 3, GetLocalizedString("det_level"),
				CommandStyles.Normal, -1, false);
			int imageindex = commands.AppendImage(this.LoadBitmap("res.cfxmapsup_vs.png"));
			AddCommand(coll, out created, commandIdBase + 4, GetLocalizedString("less_det"),
				CommandStyles.ExecuteOnSelect | CommandStyles.NoButtonDropDown, imageindex, false);
			imageindex = commands.AppendImage(this.LoadBitmap("res.cfxmapsdown_vs.png"));
			AddCommand(coll, out created, commandIdBase + 5, GetLocalizedString("more_det"),
				CommandStyles.ExecuteOnSelect | CommandStyles.NoButtonDropDown, imageindex, false);
			// Sub-commands are attached only when the parent is newly built; a reused command
			// already holds them, and adding again would duplicate entries.
			if (zoomout != null && created)
			{
				zoomout.SubCommands.Add(commandIdBase + 4);
				zoomout.SubCommands.Add(commandIdBase + 5);
			}
			// The parent menu command has no text and groups the drill, zoom and detail items; -1
			// entries are separators between the groups.
			zoomout = AddCommand(coll, out created, commandIdBase + 6, null,
				CommandStyles.Normal, -1, false);
			if (zoomout != null && created)
			{
				zoomout.SubCommands.Add(commandIdBase + 1);
				zoomout.SubCommands.Add(commandIdBase + 2);
				zoomout.SubCommands.Add(commandIdBase);
				zoomout.SubCommands.Add(-1);
				zoomout.SubCommands.Add(commandIdBase + 3);
				zoomout.SubCommands.Add(-1);
				zoomout.SubCommands.Add(29466);
				zoomout.SubCommands.Add(29465);
				zoomout.SubCommands.Add(29468);
				zoomout.SubCommands.Add(29469);
			}
			// IgnoreDirty is put back to the value seen on entry.
			coll.IgnoreDirty = intialIgnoreDirty;
			return true;
		}
		private void RemoveSubCommand(SubCommandCollection subCommands, Command command)
		{
			if(command == null)
				return;

			int index = subCommands.IndexOf(command.ID);
			if(index == -1)
				return;
			subCommands.RemoveAt(index);
		}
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
			ToolBar ar_tb = map.Chart.ToolBar;
			bool dirty = ((IToolBar)ar_tb).Dirty;
			int less_index = -1;
			int more_index = -1;
			int commandscount = ar_tb.Length;
			for (int i = 0; i < commandscount; i++)
			{
				if (ar_tb[i].CommandId == commandIdBase + 4)
					less_index = i;
				if (ar_tb[i].CommandId == commandIdBase + 5)
					more_index = i;
				if (more_index != -1 && less_index != -1)
					break;
			}
			// A match at index 0 is treated like not found, so an item in the first toolbar slot
			// is never removed here.
			if (more_index > 0)
			{
				ar_tb.RemoveAt(more_index);
				// Removing the later "more" item first shifts the "less" index down by one when
				// "more" came before it.
				if (more_index < less_index)
					less_index--;
			}
			if (less_index > 0)
			{
				// The separator inserted before the "less" item is removed with it; the
				// post-decrement leaves less_index on the "less" item, which slides into the freed
				// slot.
				if (ar_tb[less_index - 1].CommandId == -1)
					ar_tb.RemoveAt(less_index--);
				ar_tb.RemoveAt(less_index);
			}
			((IToolBar)ar_tb).Dirty = dirty;
			// Resetting the base makes GetCommandId return -1 until commands are reserved again.
			commandIdBase = 0;
		}
		private void AddToolBarItems()
		{
			if (map == null) return;
			if (map.Chart == null) return;
			if (map.IsDesignMode) return;
			map.Chart.InternalCommand += OnInternalCommand;
			ToolBar ar_tb = map.Chart.ToolBar;
			bool dirty = ((IToolBar)ar_tb).Dirty;
			// A toolbar the user has already changed is left alone, so the map buttons are only
			// appended to an untouched toolbar; the event handler is still attached.
			if (dirty) return;
			int index = ar_tb.Length;
			// The separator and the two detail buttons are appended in this order;
			// RemoveToolBarCommands and DetachCommandHandling rely on the separator sitting just
			// before the "less" button.
			ar_tb.Insert(index, new ToolBarItem(-1));
			ar_tb.Insert(index + 1, new ToolBarItem(commandIdBase + 4));
			ar_tb.Insert(index + 2, new ToolBarItem(commandIdBase + 5));
			((IToolBar)ar_tb).Dirty = dirty;
			UpdateCommandStates();
		}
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
			else if(e.CommandId == 29554)
			{
				hasSelection = false;
			}
			else if(e.CommandId == 29448)
			{
				if(map.Chart.Zoom)
				{
					elements.ResetElements();
					selectedElement = null;
					if(hideOtherLevels)
					{
						// With other levels hidden, zooming keeps the hit rectangle and clears the
						// drill state; otherwise selection, scale and zoom rectangle return to
						// their defaults.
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
		private void UpdateCommandStates()
		{
			if (map == null) return;
			if (map.IsDesignMode) return;
			ICommandCollection coll = commands;
			if (coll == null) return;
			Command zoomdet;
			int ab_index;
			ab_index = coll.GetCommandIndexFromID(commandIdBase + 4);
			if (ab_index >= 0)
			{
				zoomdet = coll.GetCommandFromIndex(ab_index);
				if (zoomdet != null)
				{
					// Less detail is possible only above level 0, more detail only below maxLevel.
					zoomdet.Enabled = currentLevel > 0;
				}
			}
			ab_index = coll.GetCommandIndexFromID(commandIdBase + 5);
			if (ab_index < 0) return;
			zoomdet = coll.GetCommandFromIndex(ab_index);
			if (zoomdet != null)
			{
				zoomdet.Enabled = currentLevel < maxLevel;
			}
		}
		private void DetachCommandHandling()
		{
			if (map == null) return;
			if (map.Chart == null) return;
			if (map.IsDesignMode) return;
			map.Chart.InternalCommand -= OnInternalCommand;
			ToolBar ar_tb = map.Chart.ToolBar;
			bool dirty = ((IToolBar)ar_tb).Dirty;
			int add_index = -1;
			int commandscount = ar_tb.Length;
			for (int i = 0; i < commandscount; i++)
			{
				ToolBarItem tbi = ar_tb[i];
				if (tbi.CommandId == commandIdBase + 4)
				{
					add_index = i;
					break;
				}
			}
			// The "more" button is expected to follow "less"; after the optional separator is
			// removed, two removals at the same index drop both buttons.
			if (add_index > 0)
			{
				if (ar_tb[add_index - 1].CommandId == -1)
				{
					add_index--;
					ar_tb.RemoveAt(add_index);
				}
				ar_tb.RemoveAt(add_index);
				ar_tb.RemoveAt(add_index);
			}
			((IToolBar)ar_tb).Dirty = dirty;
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
		/// Returns true when the layout must be rebuilt (chart sync, label styles, data, a
		/// design-mode label switch) or when only a repaint is pending.
		/// </summary>
		private bool ApplyLayout(bool skipLabels)
		{
			bool cell_1 = changeTracker.SyncFromChart();
			if(labelStylesChanged)
			{
				cell_1 = true;
				labelStylesChanged = false;
			}
			bool cell_2 = needsRepaint;
			if(defaultAttributes.isDirty)
			{
				cell_2 = true;
				elements.ForceApplyDefaultAttributes = true;
			}
			// Changed data always forces a rebuild, so labels are not rebuilt here; the later pass
			// handles them.
			if(dataChanged)
			{
				cell_1 = true;
			}
			else if(cell_1 || cell_2)
			{
				// Labels are rebuilt only while deeper levels exist or other levels are hidden.
				if(currentLevel < maxLevel || hideOtherLevels)
				{
					if(!skipLabels)
						RebuildLabelsDefault();
					cell_1 = true;
				}
			}
			if(!autoLabelsEnabled && map.IsDesignMode)
			{
				autoLabelsEnabled = true;
				cell_1 = true;
			}
			if(cell_1)
				return true;
			return cell_2;
		}
		private void SetElements(System.Collections.ArrayList list)
		{
			// A null list keeps the current elements; an empty list clears them.
			if(list == null)
				return;
			elements.Clear();
			elements.AddRange((MapElement[])list.ToArray(typeof(MapElement)));
		}
		internal void ApplyElementAttributes(MapElement element)
		{
			if(element == null)
				return;
			defaultAttributes.RefreshAmbient();
			AttributesBase attr = ((IContainerX)map.Chart).GetAttributesBase(-1, -1, defaultAttributes);
			ApplyElementAnnotations(element, attr);
		}
		private void ApplyAnnotationAttributes(MapElement element, AnnotationObject annotation, AttributesBase attributes, bool force, int level)
		{
			ApplyAnnotationTree(element, annotation, attributes, force, level, false);
		}
		#endregion Zoom
	 }
}
