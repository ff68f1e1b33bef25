/*
 * Saves and restores a map gallery's state through an IPersistBase serializer, and also handles
 * wizard validation, attaching to a map and arrow-key scrolling. IPersistable.Serialize runs one
 * symmetric pass: the same sequence of Serialize calls writes live fields when saving and reads
 * into fresh objects when loading. Helpers handle annotations, command backups, the drill-down
 * stack and string arrays. The serializer's FileVersion is swapped during the pass and put back at
 * the end. A load sets isDirty, which the next AttachToMap consumes to relink the default
 * attributes to this gallery.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Maps
{
	public partial class MapGallery : IGalleryTypeEx, IPersistable, IScrollBarContainer, IGalleryTypeHitTest
	{
		/// <summary>
		/// Flags handed to the serializer: plain for single objects, Polymorphic for items,
		/// Polymorphic plus Collection for collections; the repaint flag is used only by keyboard
		/// scrolling.
		/// </summary>
		private const ObjFlags		SerializeObjectFlags = ObjFlags.None;
		private const ObjFlags		SerializeItemFlags = ObjFlags.Polymorphic;
		private const ObjFlags		SerializeCollectionFlags = ObjFlags.Polymorphic | ObjFlags.Collection;
		private const RepaintFlags	KeyScrollRepaintFlags = RepaintFlags.Repaint;

		/// <summary>
		/// The rules are tested in order and only the first match applies; for example 0 strings, 1
		/// integral and 1 numeric gives NotEnoughNumerics, not MissingLabel, because that branch
		/// comes first.
		/// </summary>
		void IGalleryTypeEx.OverrideWizardValidation(ValidationInfo i_info)
		{
			if(i_info.Columns.Dates > 0)
			{
				i_info.IsStillValid = false;
				i_info.ErrorMessageProblem = this.GetLocalizedString("NoDates");
				i_info.ErrorMessageSolution = this.GetLocalizedString("RemoveAllDates");
			}
			else if(i_info.Columns.Strings == 0 && i_info.Columns.Integrals == 1 && i_info.Columns.Numerics == 1)
			{
				i_info.IsStillValid = false;
				i_info.ErrorMessageProblem = this.GetLocalizedString("NotEnoughNumerics");
				i_info.ErrorMessageSolution = this.GetLocalizedString("PleaseAddOneNumeric");
			}
			else if(i_info.Columns.Strings == 0 && i_info.Columns.Integrals == 0)
			{
				i_info.IsStillValid = false;
				i_info.ErrorMessageProblem = this.GetLocalizedString("MissingLabel");
				i_info.ErrorMessageSolution = this.GetLocalizedString("PleaseAddLabel");
			}
			else if((i_info.Styles & 3) != 0)
			{
				i_info.IsStillValid = false;
				i_info.ErrorMessageProblem = this.GetLocalizedString("NoXFromValues");
			}
			else
			{
				// Reached only when no rule rejected the columns; crosstab is turned off and the
				// "Simple" series configuration is chosen.
				i_info.TryCrosstab = false;
				i_info.SeriesConfigPath = "Simple";
			}
		}

		/// <summary>
		/// Passes the ambient to each attribute object that exists and skips any that is null.
		/// </summary>
		internal void ApplyAmbient(IAmbient i_ambient)
		{
			if(this.defaultAttributes != null)
				((IRequiresAmbient) this.defaultAttributes).SetAmbient(i_ambient);
			if(this.highlightAttributes != null)
				((IRequiresAmbient) this.highlightAttributes).SetAmbient(i_ambient);
		}
		
		//---------------------------------------------------------------------------------------------------
		internal bool AttachToMap(Map i_chartMap)
		{	
			// A null map detaches annotations and toolbar commands and reports false instead of
			// attaching.
			if(i_chartMap == null)
			{
				this.Detach();
				return false;
			}

			//set the new map
			this.map = i_chartMap;

			if(isDirty)
				this.defaultAttributes.MapGallery = this;

			// A new snapshot is built from the chart of whichever map is attached, on every
			// successful attach.
			this.changeTracker = new PointStyleSnapshot(this.map.Chart);
			//attach the chart parts.
			((IExtensionX) this.annotations).Attach((IContainerX) this.map.Chart);

			isDirty = false;
			return true;
		}
		//---------------------------------------------------------------------------------------------------
		private void Detach()
		{
			// Undoes AttachToMap: the annotations are attached to a null container and the toolbar
			// commands are removed.
			dataDirty = false;
			((IExtensionX) this.annotations).Attach((IContainerX) null);
			this.RemoveToolBarCommands();
		}
		//---------------------------------------------------------------------------------------------------
		internal bool ProcessCommands(CommandCollection i_commands)
		{
			// Initializes the commands and always reports false.
			this.InitializeCommands(i_commands);
			return false;
		}

		internal bool HandleKeyDown(KeyEventArgs e)
		{
			// An inactive gallery returns false. Control-modified keys and a gallery without a
			// selection return true without scrolling.
			if(!this.activeFlag)
			{
				return false;
			}

			if((e.KeyData & Keys.Control) != 0)
				return true;

			if(!this.hasSelection)
				return true;

			// The scroll step is the visible chart extent minus (ScrollBarSize + 50); for example
			// a 400-pixel-wide chart with a ScrollBarSize of 16 moves 400 − 66 = 334 pixels per
			// key press.
			int scrollingInput = -(ScrollBarSize + 50);

			if(!this.isKeyNavigable && !this.hasScrollBars)
				return false;

			switch(e.KeyCode)
			{
				case Keys.Left:
					scrollingInput += ScaleInfo.m_rcChart.Width;

					// Clamps the horizontal offset at 0 so scrolling left never goes negative.
					if(this.horizontalOffset - scrollingInput <= 0)
						this.horizontalOffset = 0;
					else
						this.horizontalOffset -= scrollingInput;
					break;
				case Keys.Right:
					scrollingInput += ScaleInfo.m_rcChart.Width;

					// Clamps at cachedWidth so scrolling right stops at the cached content width.
					if(this.horizontalOffset + scrollingInput >= this.cachedWidth)
						this.horizontalOffset = this.cachedWidth;
					else
						this.horizontalOffset += scrollingInput;
					break;
				case Keys.Up:
					scrollingInput += this.ScaleInfo.m_rcChart.Height;

					// Here lastTitleLevel acts as the vertical offset and is clamped to the range
					// 0 to cachedHeight, just as the horizontal case is.
					if(this.lastTitleLevel - scrollingInput <= 0)
						this.lastTitleLevel = 0;
					else
						this.lastTitleLevel -= scrollingInput;
					break;
				case Keys.Down:
					scrollingInput += this.ScaleInfo.m_rcChart.Height;

					if (this.lastTitleLevel + scrollingInput >= this.cachedHeight)
						this.lastTitleLevel = this.cachedHeight;
					else
						this.lastTitleLevel += scrollingInput;
					break;
				default:
					return false;
			}

			// Any arrow key that scrolled requests a repaint, yet the method still returns false.
			this.RequestRepaint(KeyScrollRepaintFlags);
			return false;
		}
		
		internal bool HandleKeyUp(KeyEventArgs i_args)
		{	
			return false;
		}

		internal bool ApplyInteractivity(bool i_shouldEnter)
		{
			return false;
		}

		//--------------------------------------------
		private AnnotationList SerializeAnnotations(IPersistBase i_serializer, AnnotationList i_list)
		{
			FileContents	l_fileContents = (FileContents) i_serializer.FileContents;
			IExtensionX		l_myExtension = this.annotations;
			int				l_fileVersion = i_serializer.FileVersion;

			i_serializer.FileVersion = (int) l_myExtension.ExtensionInfo.Version;

			// We should ignore the backup stream if we are not saving or loading a form...
			if(((l_fileContents & FileContents.ExtensionsContents) != 0) && (((int) i_serializer.Flags & 2) == 0))
				i_list = (AnnotationList) i_serializer.Serialize("AnnotationList", i_list, null,
					SerializeCollectionFlags);

			i_serializer.FileVersion = l_fileVersion;

			return i_list;
		}
		//--------------------------------------------

		//---------------------------------------------------------------------------------------------------
		void IPersistable.Serialize(bool i_isSaving, IPersistBase i_serializer)
		{
			int				l_width, l_height;
			FileContents	l_fileContents;
			AnnotationList	l_annotations;
			DefaultAttributes l_defaultAttributes;
			PointAttributes	l_pointAttributes;
			bool			l_isTempStream;

			// Saving needs a base map; LoadDefaultMapSource loads the default one or throws if it
			// cannot.
			if(i_isSaving)
				this.LoadDefaultMapSource();

			//Store the MapSvgSize
			l_width	 = mapSvgSize.Width;
			l_height = mapSvgSize.Height;
			l_fileContents = (FileContents) i_serializer.FileContents;
			
			l_isTempStream = ((int) i_serializer.Flags & 2) != 0;

			//Store the version that created this file.
			int version = 0x1;
			int ver = i_serializer.FileVersion;
			i_serializer.Serialize("_Build", ref version, version);
			i_serializer.FileVersion = version;

			if(i_isSaving)
			{
				l_annotations		= annotations.List;
				l_defaultAttributes	= this.defaultAttributes;
				l_pointAttributes	= this.highlightAttributes;
			}
			else
			{
				l_annotations		= new AnnotationList();
				l_defaultAttributes	= new DefaultAttributes();
				l_pointAttributes	= new PointAttributes();
			}

			if(((l_fileContents & FileContents.ExtensionsContents) != 0) && !l_isTempStream)
				l_annotations = this.SerializeAnnotations(i_serializer, l_annotations);

			// Entries written later with null names depend purely on position, so the save and
			// load sequences must stay identical.
			l_defaultAttributes	= (DefaultAttributes)	i_serializer.Serialize("DefaultAttributes",
				l_defaultAttributes, null, SerializeItemFlags);
			l_pointAttributes	= (PointAttributes)		i_serializer.Serialize("PointAttributes", 
				l_pointAttributes, null, SerializeObjectFlags);
			elements = (MapElementCollection)	i_serializer.Serialize("MapElementCollection", 
				elements, null, SerializeCollectionFlags);
			labelLinks = (LabelLinkCollection)		i_serializer.Serialize("LabelLinkCollection",
				labelLinks, null, SerializeCollectionFlags);
			labelStyles = (LabelStyles)			i_serializer.Serialize("LabelStyles",
				labelStyles, DravoTec.WinForms.Maps.LabelStyles.ShowRegionBorders);
			// The current detail level defaults to 0 and the maximum detail level defaults to -1.
			i_serializer.Serialize("DetailLevel", ref currentLevel, 0);
			i_serializer.Serialize("MaxDetailLevel", ref maxLevel, -1);
			i_serializer.Serialize("BaseMap", ref baseMap);

			// The label backups follow the same ExtensionsContents-and-not-temporary rule as the annotations.
			if(((l_fileContents & FileContents.ExtensionsContents) != 0) && !l_isTempStream)
			{
				this.SerializeStringArray(i_isSaving, i_serializer, "OrigLabels", ref cachedLabels);
				this.SerializeStringArray(i_isSaving, i_serializer, "OrigLabelsBackup", ref cachedNames);
			}

			i_serializer.Serialize("CurrentTitle", ref titleIndex, -1);
			i_serializer.Serialize("TitleAdded", ref titleAdded, 0);
			i_serializer.Serialize("TitleSeparator", ref titleSeparator);
			i_serializer.Serialize("TitleFont", ref titleFont);
			i_serializer.Serialize("MapSvgSizeWidth", ref l_width, 0);
			i_serializer.Serialize("MapSvgSizeHeight", ref l_height, 0);
			drillDownMode = (DrillDownMode)i_serializer.Serialize("DrillDownMode", drillDownMode, DravoTec.WinForms.Maps.DrillDownMode.ShowDefault);
			winnerMode = (WinnerSeriesType)i_serializer.Serialize("WinnerSeriesType", winnerMode, DravoTec.WinForms.Maps.WinnerSeriesType.Max);

			this.SerializeCommands(i_isSaving, i_serializer);
			this.SerializeDrillDown(i_isSaving, i_serializer);

			// On load a fresh TitleDockable acts as the target to be filled.
			if(!i_isSaving)
				titleDockable = new TitleDockable();

			titleDockable = (TitleDockable) i_serializer.Serialize("TitleDockableSaved", titleDockable, null, SerializeObjectFlags);
			winnerMode = (WinnerSeriesType)i_serializer.Serialize("WinnerSeriesType", winnerMode, DravoTec.WinForms.Maps.WinnerSeriesType.Max);

			// Selection and scroll state are written only when content flag ScrollZoomInfo is set.
			if((l_fileContents & FileContents.ScrollZoomInfo) != 0)
			{
				selectedElement = (MapElement) i_serializer.Serialize(null, selectedElement, null, SerializeObjectFlags);
				i_serializer.Serialize(null, ref hasSelection, false);

				// Offsets and the zoom rectangle are stored only when there is a selection; on
				// load, a selection also turns on key navigation and scroll bars.
				if(hasSelection)
				{
					if(!i_isSaving)
						isKeyNavigable = hasScrollBars = hasSelection;

					i_serializer.Serialize(null, ref horizontalOffset, 0);
					i_serializer.Serialize(null, ref lastTitleLevel, 0);

					// The zoom rectangle is stored only when no element is selected; its parts are
					// copied into ints because Rectangle properties cannot be passed by ref.
					if(selectedElement == null)
					{
						int tempX, tempY, tempW, tempH;

						tempX = zoomRect.X;
						tempY = zoomRect.Y;
						tempW = zoomRect.Width;
						tempH = zoomRect.Height;
						i_serializer.Serialize(null, ref tempX, 0);
						i_serializer.Serialize(null, ref tempY, 0);
						i_serializer.Serialize(null , ref tempW, 0);
						i_serializer.Serialize(null , ref tempH, 0);

						if(!i_isSaving)
							zoomRect = new Rectangle(tempX, tempY, tempW, tempH);
					}
				}
			}

			if(!i_isSaving)
			{
				this.mapSvgSize.Width		= l_width;
				this.mapSvgSize.Height	= l_height;

				if(((l_fileContents & FileContents.ExtensionsContents) != 0) && !l_isTempStream)
				{
					// The existing list is cleared and refilled, so the same list instance is
					// kept.
					this.annotations.List.Clear();
				
					foreach(AnnotationObject l_agent in l_annotations)
					{
						this.annotations.List.Add(l_agent);
					}
				}

				// The deserialized collections get their back-reference to this gallery.
				elements.MapGallery = this;
				labelLinks.MapGallery = this;

				this.defaultAttributes = l_defaultAttributes;
				this.highlightAttributes = l_pointAttributes;
				this.isLoaded = true;
				this.isDirty = true;

				if(hasSelection)
				{
					// When the file held no selected element, it is derived: the zoomed element
					// normally, or the top drill-down entry while other levels are hidden.
					hasPendingSelection = true;

					// Recalculate what the current map element should be
					if(selectedElement == null)
					{
						if(!hideOtherLevels)
							selectedElement = elements.FindZoomedElement();
						else if(drillDownStack.Count > 0)
							selectedElement = ((DrillDownElement) drillDownStack.Peek()).MapElement;
					}
				}
			}

			i_serializer.FileVersion = ver;
		}
		//--------------------------------------------
		private void SerializeDrillDown(bool i_isSaving, IPersistBase i_serializer)
		{
			int itemsCount = 0;
			object[] items = null;
			DrillDownElement item = null;

			// The hideOtherLevels flag, stored as "WithinDownload", decides whether the drill-down
			// stack is written at all.
			i_serializer.Serialize("WithinDownload", ref this.hideOtherLevels, false);

			if(!this.hideOtherLevels)
				return;

			if(i_isSaving)
			{
				if(drillDownStack != null)
					itemsCount = drillDownStack.Count;
				i_serializer.Serialize("DrillDownStack", ref itemsCount, 0);
				if(drillDownStack != null)
					items = drillDownStack.ToArray();
			}
			else
			{
				i_serializer.Serialize("DrillDownStack", ref itemsCount, 0);
				drillDownStack.Clear();
			}

			// The loop runs from index count−1 down to 0 and writes each entry under "DrillDown"
			// plus its index; on load entries are pushed in that same order, so the entry under
			// DrillDown0 (items[0]) ends up on top.
			while(itemsCount > 0)
			{
				itemsCount--;
				item = null;

				if(i_isSaving && items != null)
					item = (DrillDownElement) items[itemsCount];
				else
					item = new DrillDownElement();

				item = (DrillDownElement) i_serializer.Serialize("DrillDown" + itemsCount, item, null, 
					SerializeItemFlags);

				if(!i_isSaving && item != null)
					drillDownStack.Push(item);
			}

			// After loading, the selected element is the map element of the top drill-down entry.
			if(!i_isSaving && drillDownStack.Count > 0)
				selectedElement = ((DrillDownElement) drillDownStack.Peek()).MapElement;
		}
		//----------------------------------
		private void SerializeCommands(bool i_isSaving, IPersistBase i_serializer)
		{
			int commandSize = 0;
			Command temp = null;
		
			if(i_isSaving)
				commandSize = backupCommands.Length;

			// The count defaults to 7 when absent.
			i_serializer.Serialize("BackupCommandsSize", ref commandSize, 7);

			// On load the count is capped to the array length; for example a stored count of 10
			// with 7 slots reads only 7 commands.
			if(!i_isSaving && commandSize > backupCommands.Length)
				commandSize = backupCommands.Length;

			for(int i = 0; i < commandSize; i++)
			{
				temp = backupCommands[i];
				// When loading, a new Command built with its index is the target instead of the
				// existing slot.
				if(!i_isSaving)
					temp = new Command(i);
				temp = (Command) i_serializer.Serialize(null, temp, 
					"Command", SerializeObjectFlags);
				if(!i_isSaving)
					backupCommands[i] = temp;
			}
		}
		//--------------------------------------------
		internal bool LoadDefaultMapSource()
		{
			// Returns false when a base map already exists and true after loading the default map;
			// if the default also fails, it throws.
			if(baseMap != null)
				return false;

			this.LoadMap("US\\Continental-USA-StatesAbrev.svg", true);

			if(baseMap != null)
				return true;

			throw new Exception("The MapSource file cannot be not found!");
		}
		//--------------------------------------------
		private void SerializeStringArray(bool i_isSaving, IPersistBase i_serializer, string i_name, ref string[] i_array)
		{
			// Writes a length entry followed by one entry per element; for example "OrigLabels"
			// holding two strings gives OrigLabelsLen=2, OrigLabels0 and OrigLabels1.
			int l_length = 0;

			if(i_isSaving)
			{
				if(i_array != null)
					l_length = i_array.Length;
				i_serializer.Serialize(i_name + "Len", ref l_length, 0);
			}
			else
			{
				i_serializer.Serialize(i_name + "Len", ref l_length, 0);
				// A stored length of 0 leaves the array as it was instead of allocating one.
				if(l_length > 0)
					i_array = new string[l_length];
			}

			for(int i = 0; i < l_length; i++)
				i_serializer.Serialize(i_name + i, ref i_array[i]);
		}
		//---------------------------------------------------------------------------------------------------
	} // class MapGallery

} // ns
