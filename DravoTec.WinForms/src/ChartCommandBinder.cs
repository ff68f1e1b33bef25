/*
 * Connects a chart's command collection to the chart. It turns command events into chart changes
 * and keeps each command's checked and enabled state in step with the chart's settings. Attach
 * must run first: it stores the chart and subscribes DispatchCommand, OnMeasureItem and OnDrawItem
 * to the collection. DispatchCommand sends each event through RouteCommandEvent to the chart's
 * user and internal handlers, then to a hit-tested object's own handler, and last to
 * ExecuteCommand and HandleCommandEventStandard. UpdateCommandStates works the other way, reading
 * chart state back into the commands group by group as chosen by RepaintFlags. Commands are
 * addressed by index, which is the command ID minus CommandIdBase.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Handles basic user commands.
	/// <remarks>
	/// Built-in commands range from ID 0x7300 to ID 0x75FF.
	/// </remarks>
	/// </summary>
	internal class ChartCommandBinder
	{
		/// <summary>
		/// Both values lie between CommandIdBase and LastCommandId, so RouteCommandEvent passes
		/// these commands to OnInternalCommand rather than OnUserCommand.
		/// </summary>
		internal const CommandId FirstCustomCommand=(CommandId)0x74FF;
		internal const CommandId SecondCustomCommand=(CommandId)0x7500;

		/// <summary>
		/// Degrees added to or taken from a 3D angle by each RotateX or RotateY command.
		/// </summary>
		const int RotationStep = 15;
		const int CommandIdBase = 0x7300;
		const int LastCommandId = 0x75FF;
		const int LastBuiltInGallery = 20;
		/// <summary>
		/// Added to a sub-item index for the Line command to form the gallery value passed to
		/// ChangeSeriesGallery.
		/// </summary>
		const int GalleryCommandBase = 0x7329;
		const int AxisCommandFirst = 0x7353;
		/// <summary>
		/// Six IDs above AxisCommandFirst, matching the six consecutive axis commands that
		/// UpdateAxisCommands walks through.
		/// </summary>
		const int AxisXCommandFirst = 0x7359;

		/// <summary>
		/// Both fields hold the same chart after Attach and are null before it, so every other
		/// method needs Attach to have run.
		/// </summary>
		Chart m_chart;
		IAmbient m_oAmbient;
		/// <summary>
		/// When set, the next executed command clears the chart's highlight lock and resets this
		/// flag.
		/// </summary>
		internal bool commandsSuspended;

		/// <summary>
		/// Compaction values selected by a sub-item index. Index 0 undoes compaction, and the same
		/// index offsets the checked command from index 119.
		/// </summary>
		double[] compacts = new double[] { 0, 1.0, 7.0, 30.0, 90.0, 365.0 };

		internal ChartCommandBinder()
		{
		}

		internal void Attach(Chart value)
		{
			// The chart object itself supplies the ambient services such as palette colors,
			// strings and global gallery attributes.
			m_oAmbient = m_chart = value;

#pragma warning disable 0612
			ICommandCollection commands=m_chart.Commands;
#pragma warning restore 0612

			commands.CommandEvent+=new CommandEventHandler(DispatchCommand);
			commands.MeasureItem+=new MeasureItemCmdEventHandler(OnMeasureItem);

			// Custom drawing is hooked up last, after the command and measure handlers.
			SetupDrawMethod(commands);
		}

		/// <summary>
		/// Update all command states to match attribute values.
		/// </summary>
		internal void UpdateAxisCommands(ICommandCollection collection, bool bValueAxis) {

			// Walks six consecutive command IDs, starting at AxisGrid or AxisXGrid, in a fixed
			// order: major grid, interlaced, visible, labels shown, rotated labels and two levels.
			// This order must match the command ID layout. All six are enabled only when the
			// current gallery has the Axis property.
			Axis axis;
			CommandId id;

			if(bValueAxis) {
				axis = m_chart.AxisY;
				id = CommandId.AxisGrid;
			} 
			else {
				axis = m_chart.AxisX;
				id = CommandId.AxisXGrid;
			}

			bool enabled = (m_oAmbient.GlobalAttributes.typeProp & GalleryProp.Axis) != 0;
			Command cmd = collection.GetCommandFromIndex((int)id - CommandIdBase);
			cmd.Checked = axis.Grids.Major.Visible;
			cmd.Enabled = enabled;

			id++;
			cmd = collection.GetCommandFromIndex((int)id - CommandIdBase);
			cmd.Checked = axis.Grids.Interlaced;
			cmd.Enabled = enabled;

			id++;
			cmd = collection.GetCommandFromIndex((int)id - CommandIdBase);
			cmd.Checked = axis.Visible;
			cmd.Enabled = enabled;

			id++;
			cmd = collection.GetCommandFromIndex((int)id - CommandIdBase);
			// Checked means labels are shown, which is the inverse of the HideText style bit.
			cmd.Checked = (axis.Style &AxisStyles.HideText) == 0;
			cmd.Enabled = enabled;
				
			id++;
			cmd = collection.GetCommandFromIndex((int)id - CommandIdBase);
			cmd.Checked = axis.LabelAngle!=0;
			cmd.Enabled = enabled;

			id++;
			cmd = collection.GetCommandFromIndex((int)id - CommandIdBase);
			cmd.Checked = (axis.Style &AxisStyles.Show2Levels) != 0;
			cmd.Enabled = enabled;
		}

		/// <summary>
		/// Updates the state of bar commands (such as ToolBar, MenuBar, LegendBox, and DataGrid)
		/// returns the 'Checked' state of the command.
		/// </summary>
		internal bool UpdateBarCommand(ICommandCollection collection, IDockableBar bar, CommandId id) {
			// Converts the ID to a collection index. For example, an ID of CommandIdBase+10 reads
			// index 10.
			Command cmd = collection.GetCommandFromIndex((int) id - CommandIdBase);
			bool isChecked = CommandBuilder.IsBarVisible(bar);
			cmd.Checked = isChecked;
			return isChecked;
		}

		/// <summary>
		/// Updates the command states selected by the flags from the chart settings.
		/// </summary>
		/// <param name="flags"></param>
		internal void UpdateCommandStates(RepaintFlags flags) {
			// Commands the chart would not serialize are left untouched.
			if(!m_chart.ShouldSerializeCommands())
				return;

#pragma warning disable 0612
			ICommandCollection commands=m_chart.Commands;
#pragma warning restore 0612

			Command cmd;

			// Built-in galleries, with values up to LastBuiltInGallery, map through
			// CommandBuilder. Larger gallery values are looked up as command IDs, and -1 means no
			// such command, so nothing is checked. Only Checked=true is set here, and no other
			// gallery command is unchecked.
			if ((flags&RepaintFlags.ChartOptionsCommands)!=0) {
				Gallery gallery = m_oAmbient.GlobalAttributes.gallery;
				if((int)gallery <= LastBuiltInGallery) {
					cmd = CommandBuilder.GetGalleryCommand(commands, gallery);
				} 
				else {
					int index = commands.GetCommandIndexFromID((int)m_oAmbient.GlobalAttributes.gallery);
					if(index == -1) cmd = null;
					else cmd=commands.GetCommandFromIndex(index);
				}
				if(cmd!=null)
					cmd.Checked=true;
			}

			bool bAxis = (m_oAmbient.GlobalAttributes.typeProp & GalleryProp.Axis) != 0;

			if((flags&RepaintFlags.ChartInteractiveCommands)!=0) {
				commands.GetCommandFromIndex(25).Enabled = 
					m_chart.IsChangeAllowed(AllowChanges.Fonts);
				bool allow=m_chart.IsChangeAllowed(AllowChanges.Clipboard);
				commands.GetCommandFromIndex(17).Enabled = allow;
				allow=m_chart.IsChangeAllowed(AllowChanges.Print);
				commands.GetCommandFromIndex(2).Enabled = allow;
				commands.GetCommandFromIndex(3).Enabled = allow;
				commands.GetCommandFromIndex(104).Enabled = allow;
				commands.GetCommandFromIndex(4).Enabled = allow;
				// These radio-style groups check the command at a base index plus the enum value.
				// For example, a Stacked value of 1 checks index 62. ExecuteCommand casts the same
				// sub-item index back to the enum.
				commands.GetCommandFromIndex(61 + (int)m_chart.AllSeries.Stacked).Checked = true;
				commands.GetCommandFromIndex(64 + (int)m_chart.AxesStyle).Checked = true;
				commands.GetCommandFromIndex(68 + (int)m_oAmbient.GlobalAttributes.fillMode).Checked = true;
				commands.GetCommandFromIndex(77).Checked = 
					m_chart.Antialiasing;
				commands.GetCommandFromIndex(82).Enabled=bAxis;
				commands.GetCommandFromIndex(95).Enabled=bAxis;
				commands.GetCommandFromIndex(26).Checked = 
					m_oAmbient.GlobalAttributes.pointLabels.visible;
				// A bar the chart would not serialize is passed as null, and
				// CommandBuilder.IsBarVisible decides the checked state from that.
				UpdateBarCommand(commands, m_chart.ShouldSerializeToolBar() ? m_chart.ToolBar : null, CommandId.ToolBar);
				UpdateBarCommand(commands, m_chart.ShouldSerializeMenuBar() ? m_chart.MenuBar : null, CommandId.MenuBar);
				UpdateBarCommand(commands, m_chart.ShouldSerializeDataGrid() ? m_chart.DataGrid : null, CommandId.DataGrid);
				UpdateBarCommand(commands, m_chart.ShouldSerializeLegendBox() ? m_chart.LegendBox : null, CommandId.LegendBox);
				commands.GetCommandFromIndex(76).Enabled = m_chart.Personalize.CanRestore;
				commands.GetCommandFromIndex(75).Enabled = 
					m_chart.Personalize.Enabled;
				commands.GetCommandFromIndex(74).Enabled = 
					m_chart.Personalize.Enabled;
				// Title editing requires permission and either no titles or a first title that is
				// not rich text.
				commands.GetCommandFromIndex(10).Enabled = 
					m_chart.IsChangeAllowed(AllowChanges.Titles) &&
					(m_chart.Titles.Count == 0 || !m_chart.Titles[0].RichText);
				((ICommand)commands.GetCommandFromIndex(97)).State = CommandStates.Enabled | CommandStates.Visible;
				((ICommand)commands.GetCommandFromIndex(98)).State = CommandStates.Enabled | CommandStates.Visible;
			}

			if((flags & RepaintFlags.DataOnlyCommands)!=0) {
				UpdateAxisCommands(commands, true);
				UpdateAxisCommands(commands, false);
				// Picks the first compaction value that is at least the data's CompactedBy.
				// CompactedBy 7 gives j=2 and checks index 121, and 10 gives j=3 (30.0) and index
				// 122. A value above 365 finds no entry, so j stays 0 and index 119 is checked.
				if(m_chart.AxisX.LabelsFormat.IsDate) {
					double nCompactVal = m_chart.Data.CompactedBy;
					int j = 0;
					for(int i=0; i<compacts.Length; i++) {
						if(compacts[i]<nCompactVal)
							continue;
						j = i;
						break;
					}
					commands.GetCommandFromIndex(119 + j).Checked = true;
				}
			}

			// The 3D commands form a chain. Rotation (81) needs 3D on, permission, and neither
			// No3D nor No3DView. Commands 80 and 79 need all of that and also a rotated view.
			// Cluster needs 3D and a gallery that neither forces nor forbids clustering.
			if((flags&RepaintFlags.ChartImmediateCommands)!=0) {
				bool bView3D = m_chart.View3D.Enabled;
				cmd = commands.GetCommandFromIndex(5);
				cmd.Checked = bView3D;
				cmd.Enabled =
					((m_oAmbient.GlobalAttributes.typeProp & GalleryProp.No3D) == 0) &&
					m_chart.IsChangeAllowed(AllowChanges.View3D);

				bool enabled = bView3D && m_chart.IsChangeAllowed(AllowChanges.Rotate) &&
					(m_oAmbient.GlobalAttributes.typeProp & (GalleryProp.No3D | GalleryProp.No3DView)) == 0;
				cmd = commands.GetCommandFromIndex(81);
				cmd.Enabled = enabled;
				cmd.Checked = m_chart.View3D.Rotated;
				enabled &= m_chart.View3D.Rotated;
				commands.GetCommandFromIndex(80).Enabled = enabled;
				commands.GetCommandFromIndex(79).Enabled = enabled;
				cmd = commands.GetCommandFromIndex(7);
				cmd.Checked = m_chart.View3D.Cluster;
				cmd.Enabled = bView3D && 
					(m_oAmbient.GlobalAttributes.typeProp & (GalleryProp.MustCluster | GalleryProp.NoCluster)) == 0;
			}

			// Zoom is refreshed for either flag group. It is enabled for axis galleries or
			// ForcesZoom galleries, and only while the 3D view is not rotated.
			if((flags&(RepaintFlags.ChartInteractiveCommands|RepaintFlags.ChartImmediateCommands))!=0) {
				cmd = commands.GetCommandFromIndex(8);
				cmd.Enabled = 
					(bAxis ||
					((m_oAmbient.GlobalAttributes.typeProp & GalleryProp.ForcesZoom)!=0)) && !m_chart.View3D.Rotated;
				cmd.Checked = 
					m_chart.Zoom;
			}
		}

		/// <summary>
		/// Forwards a command to the chart's internal or user command handlers.
		/// </summary>
		/// <param name="repaint">False if the notification is not a command execution.</param>
		internal bool RouteCommandEvent(CommandsEventArgs e, HitType htype, object uiObject, out bool repaint) {
			// Any notification other than Execute returns false with repaint off and skips
			// ApplyPersistence. DispatchCommand still passes it on, which is how the
			// PaletteSelector measure and count queries reach ExecuteCommand.
			repaint=true;
			if(e.nNotify!=CommandEventNotify.Execute) {
				repaint=false;
				return false;
			}
			if(commandsSuspended) {
				m_chart.ClearHighlightLock(false);
				commandsSuspended=false;
			}
			// IDs below CommandIdBase count as handled once OnUserCommand runs. Built-in IDs are
			// handled only if OnInternalCommand sets Handled. IDs above LastCommandId reach
			// neither handler.
			if(e.nID<=LastCommandId) {
				CommandUIEventArgs ae = new CommandUIEventArgs(e.nID, e.nID2, (IHitTestElement)e.uiObject);
				if(e.nID<CommandIdBase) {
					m_chart.OnUserCommand(ae);
					return true;
				}
				m_chart.OnInternalCommand(ae);
				if(ae.Handled)
					return true;
			}
			// Reached only by an unhandled Execute, just before the standard handling runs.
			m_chart.ApplyPersistence();
			return false;
		}

		internal void DispatchCommand(object p, CommandsEventArgs e)
		{
			IUIObject uiObject=e.uiObject;
			HitType htype;
			// An event with no UI object is treated as a background hit.
			if(uiObject!=null)
				htype=((IHitTestElement)uiObject).HitType;
			else
				htype=HitType.Background;
			bool repaint;
			if(RouteCommandEvent(e, htype, uiObject, out repaint))
				return;
			// Events aimed at the chart's draw window, or at nothing, go straight to the standard
			// handling. Any other object handles the event first and must set bContinue to let the
			// standard handling follow.
			if(uiObject==null || (object)uiObject==m_chart.DrawWindow)
				ExecuteCommand(p, e, ref repaint);
			else {
				e.bContinue=false;
				uiObject.OnCommandEvent(p, e, ref repaint);
				if(e.bContinue) // if it is still continuing it is safe to call the standard handling
					ExecuteCommand(p, e, ref repaint);
			}
			// Handlers clear repaint for commands that leave the chart unchanged, such as saving
			// or printing, so ChangedByUser fires only after real edits.
			if(repaint)
				m_chart.RaiseChangedByUser();
		}

		internal void ExecuteCommand(object p, CommandsEventArgs e, ref bool repaint) {
			CommandId id=(CommandId)e.nID;
			// nID2 carries the sub-item index chosen within a multi-item command, such as a
			// gallery, color, palette or compaction entry.
			int nextId=e.nID2;
			int angle;
			string[] paletteNames;
			switch(id) {
				case CommandId.Show3D:
					m_chart.View3D.Enabled=!m_chart.View3D.Enabled;
					break;
				case CommandId.Cluster:
					m_chart.View3D.Cluster=!m_chart.View3D.Cluster;
					break;
				case CommandId.Zoom:
					m_chart.Zoom=!m_chart.Zoom;
					break;
				case CommandId.DataGrid:
					m_chart.DataGrid.Visible = !m_chart.DataGrid.Visible;
					break;
				case CommandId.ToolBar:
					m_chart.ToolBar.Visible = !m_chart.ToolBar.Visible;
					break;
				case CommandId.MenuBar:
					m_chart.MenuBar.Visible = !m_chart.MenuBar.Visible;
					break;
				case CommandId.LegendBox:
					m_chart.LegendBox.Visible = !m_chart.LegendBox.Visible;
					break;
				case CommandId.PointLabels:
					m_chart.AllSeries.PointLabels.Visible=!m_chart.AllSeries.PointLabels.Visible;
					break;
				case CommandId.Gallery:
					if(e.nNotify==CommandEventNotify.Execute)
						m_chart.ChangeSeriesGallery(-1, nextId);
					break;
				case CommandId.Color:
					if(e.nNotify==CommandEventNotify.Execute)
						m_chart.BackColor=m_oAmbient.GetPaletteColor(nextId);
					break;
				case CommandId.Zoom100:
					m_chart.Zoom=false;
					break;
				case CommandId.Zoom150:
					m_chart.ZoomToPercentage(150);
					break;
				case CommandId.Zoom200:
					m_chart.ZoomToPercentage(200);
					break;
				case CommandId.Zoom400:
					m_chart.ZoomToPercentage(400);
					break;
				// nextId must index compacts (0 to 5). For example, nextId 3 compacts by 30.0,
				// while nextId 0 undoes compaction.
				case CommandId.CompactNone:
					if(nextId==0)
						m_chart.Data.UndoCompact();
					else
						m_chart.Data.Compact(compacts[nextId]);
					break;
				case CommandId.StackedNo:
					m_chart.AllSeries.Stacked=(Stacked)nextId;
					break;
				case CommandId.AxesNone:
					m_chart.AxesStyle=(AxesStyle)nextId;
					break;
				case CommandId.FillModeSolid:
					m_chart.AllSeries.FillMode=(FillMode)nextId;
					break;
				case CommandId.LoadPersonalized:
					m_chart.Personalize.Load();
					break;
				case CommandId.SavePersonalized:
					m_chart.Personalize.Save();
					// Saving personalization does not alter the chart, so no change is reported.
					repaint=false;
					break;
				case CommandId.RestoreDefaults:
					m_chart.Personalize.RestoreDefault();
					break;
				case CommandId.Antialiasing:
					m_chart.Antialiasing=!m_chart.Antialiasing;
					break;
				case CommandId.PaletteSelector:
					paletteNames=((IContainerX)m_chart).PaletteNames;
					// One command serves three notifications. Execute applies the palette at
					// nextId. MeasureItem reports a grid the width of the palette count and one
					// row high. GetItemCount returns the palette count in nID2.
					switch(e.nNotify) {
						case CommandEventNotify.Execute:
							m_chart.Palette=paletteNames[nextId];
							break;
						case CommandEventNotify.MeasureItem:
							e.size=new Size(paletteNames.Length, 1);
							break;
						case CommandEventNotify.GetItemCount:
							e.nID2=paletteNames.Length;
							break;
					}
					break;
				case CommandId.RotateY:
					angle = m_chart.View3D.AngleY;
					// Holding Shift while the command runs reverses the direction. The Y angle is
					// stepped with no wrapping here.
					if(Keys_Shift)
						angle -= RotationStep;
					else
						angle += RotationStep;
					m_chart.View3D.AngleY=angle;
					break;
				case CommandId.RotateX:
					angle = m_chart.View3D.AngleX;
					// The X angle skips the range between 90 and 270. Going forward from 75 gives
					// 90, then 270, then 285. Going back from 270 jumps to 90.
					if(Keys_Shift) {
						if(angle==270)
							angle=90;
						else
							angle -= RotationStep;
					} else {
						if(angle==90)
							angle=270;
						else
							angle += RotationStep;
					}
					m_chart.View3D.AngleX = angle;
					break;
				case CommandId.View3D:
					m_chart.View3D.Rotated=!m_chart.View3D.Rotated;
					break;
				case CommandId.AxisGrid:
				case CommandId.AxisInterlaced:
				case CommandId.AxisVisible:
				case CommandId.AxisShowLabels:
				case CommandId.AxisVertical:
				case CommandId.Axis2Levels:
				{
					IUIObject yAxis=(IUIObject)m_chart.AxisY;
					yAxis.OnCommandEvent(p, e, ref repaint);
				}
					break;
				case CommandId.AxisXGrid:
				case CommandId.AxisXInterlaced:
				case CommandId.AxisXVisible:
				case CommandId.AxisXShowLabels:
				case CommandId.AxisXVertical:
				case CommandId.AxisX2Levels:
				{
					// Shifts the X-axis ID down to the same offset from AxisCommandFirst, so
					// AxisXCommandFirst+2 becomes AxisCommandFirst+2, and the X axis receives the
					// Y-range ID. This rewrites e.nID for the rest of the dispatch.
					e.nID=(int)id-AxisXCommandFirst+AxisCommandFirst;
					IUIObject xAxis=(IUIObject)m_chart.AxisX;
					xAxis.OnCommandEvent(p, e, ref repaint);
				}
					break;
				case CommandId.Line:
					// For example, nextId 2 passes GalleryCommandBase+2 as the gallery.
					m_chart.ChangeSeriesGallery(-1, GalleryCommandBase + nextId);
					break;
				default:
					HandleCommandEventStandard(e, ref repaint);
					break;
			}
		}
		
		internal void OnMeasureItem(object p, MeasureItemCmdEventArgs e) {
			CommandId id=(CommandId)e.Index;
			switch(id) {
				case CommandId.PaletteSelector:
					// Palette items get a fixed 90 by 20 pixel size, and every other command keeps
					// the collection's default.
					e.ItemWidth=90;
					e.ItemHeight=20;
					break;
			}
		}

		/// <summary>
		/// Setup the method that repaints any custom command.
		/// </summary>
		/// <param name="commands"></param>
		void SetupDrawMethod(ICommandCollection commands) {
			commands.DrawItem+=new DrawItemCmdEventHandler(OnDrawItem);
		}

		/// <summary>
		/// Reads the keyboard state at the moment the command runs, not when the event was raised.
		/// </summary>
		bool Keys_Shift { get { return (Control.ModifierKeys & Keys.Shift)!=0; } }

		void HandleCommandEventStandard(CommandsEventArgs e, ref bool repaint) {
			CommandId id=(CommandId)e.nID;
			switch(id) {
				case CommandId.FirstPredefined:
					ImportFile();
					break;
				case CommandId.ExportFile:
					repaint = false;
					ExportFile();
					break;
				case CommandId.Print:
					repaint = false;
					// Security and invalid-printer failures are shown to the user instead of
					// propagating, and other exceptions are not caught.
					try {
						m_chart.Printer.Print();
					} catch(System.Security.SecurityException securityEx) {
						ShowNoPermission(securityEx);
					} catch(InvalidPrinterException e1) {
						m_chart.ShowMessage(e1.Message, null);
					}
					break;
				case CommandId.PrintDialog:
					repaint = false;
					try {
						m_chart.Printer.PrintDialog();
					} catch(System.Security.SecurityException securityEx) {
						ShowNoPermission(securityEx);
					}
					break;
				case CommandId.PageSetup:
					// Unlike the other printing commands, page setup leaves repaint on.
					try {
						m_chart.Printer.PageSetup();
					} catch(InvalidPrinterException e0) {
						m_chart.ShowMessage(e0.Message, null);
					}
					break;
				case CommandId.Rotate:
				// Both commands open the properties dialog at page 0.
				case CommandId.Options:
					repaint = false;
					m_oAmbient.ShowPropertiesDialog(null, 0);
					break;
				case CommandId.EditTitle:
					repaint = false;
					// Creates an empty title first, so Titles[0] exists before its default text is
					// set.
					if(m_chart.Titles.Count==0)
						m_chart.Titles.Add(new TitleDockable());
					m_chart.Titles[0].UpdateDefaultText();
					break;
				case CommandId.ExportBitmap:
					repaint = false;
					try {
						m_chart.Export(FileFormat.Bitmap);
					} catch(System.Security.SecurityException securityEx) {
						ShowNoPermission(securityEx);
					}
					break;
				case CommandId.ExportMetafile:
					repaint = false;
					try {
						m_chart.Export(FileFormat.Metafile);
					} catch(System.Security.SecurityException) {
						try {
							m_chart.Export(FileFormat.Bitmap);
						} catch(System.Security.SecurityException securityEx) {
							ShowNoPermission(securityEx);
						}
					}
					break;
				case CommandId.ExportData:
					repaint = false;
					try {
						m_chart.Export(FileFormat.Text);
					} catch(System.Security.SecurityException securityEx) {
						ShowNoPermission(securityEx);
					}
					break;
				case CommandId.Font:
					// The font dialog helper may clear repaint, and its result is assigned to the
					// chart either way.
					m_chart.Font = PaintUtils.ShowFontDialog(m_chart.Font, ref repaint);
					break;
				case CommandId.PrintPreview:
					repaint = false;
					try {
						m_chart.Printer.PrintPreview();
					} catch(InvalidPrinterException e0) {
						m_chart.ShowMessage(e0.Message, null);
					}
					break;
				case CommandId.AxesOptionsDialog:
					// Repaint stays on only when the dialog reports a change.
					if(!m_oAmbient.ShowPropertiesDialog(null, 2))
						repaint = false;
					break;
			}
		}

		internal void ShowNoPermission(System.Exception securityException) {
			// The exception details are ignored, and the user sees only the localized NoPermission
			// text.
			m_chart.ShowMessage(m_oAmbient.GetStringFromTable("NoPermission"), null);
		}

		/// <summary>
		/// Give a custom repaint method for an element.
		/// </summary>
		/// <param name="p"></param>
		/// <param name="e"></param>
		internal void OnDrawItem(object p, DrawItemCmdEventArgs e) {
			CommandId id=(CommandId)e.Index;
			switch(id) {
				case CommandId.ColorCombo:
				case CommandId.Color:
				case CommandId.TextColor:
				case CommandId.ColorSelector:
					DrawColorItem(e, id);
					break;
				case CommandId.PaletteSelector:
					DrawPaletteItem(e, id);
					break;
			}
		}

		internal void DrawColorItem(DrawItemCmdEventArgs e, CommandId id) {
			// Color items are drawn as a square swatch, except in the combo, which uses the full
			// width. The swatch is inset 3 pixels on each side. A negative SubIndex reads palette
			// entry 0 before any override.
			const int BorderSize = 3;
			Rectangle b=e.Bounds;
			int n=e.SubIndex;
			IAmbient ambient=m_oAmbient;
			Color oldC=ambient.GetPaletteColor(n<0 ? 0 : n);
			IUIObject drawWindow=m_chart.DrawWindow.CurrentObject();
			if(id!=CommandId.ColorCombo)
				b.Width=b.Height;
			b.Inflate(-BorderSize, -BorderSize);
			bool disabled=(e.State&DrawItemCmdState.Disabled)!=0;
			if(disabled)
				oldC=Color.Transparent;
			else if((e.State&DrawItemCmdState.ComboBoxEdit)!=0) {
				if(id==CommandId.Color)
					oldC=(Color)drawWindow.GetValue(UIValue.BackColor);
				else if(id==CommandId.TextColor)
					oldC=(Color)drawWindow.GetValue(UIValue.ForeColor);
				else if(n<0)
					oldC=Color.FromArgb(e.Param);
			}
			// The disabled border uses a shared system pen, which must not be disposed, while the
			// enabled border uses a new pen that is disposed after drawing.
			Pen pen=disabled ? SystemPens.ControlDark : new Pen(SystemColors.InactiveBorder);
			using(Brush newC=new SolidBrush(oldC)) {
				e.Graphics.FillRectangle(newC, b);
				e.Graphics.DrawRectangle(pen, b);
			}
			if(!disabled)
				pen.Dispose();
		}

		internal void DrawPaletteItem(DrawItemCmdEventArgs e, CommandId id) {
			// The edit area of the palette combo is not drawn. List items draw the palette name at
			// SubIndex.
			if((e.State & DrawItemCmdState.ComboBoxEdit)!=0)
				return;
			Rectangle b=e.Bounds;
			int n=e.SubIndex;
			bool bSelected=(e.State&DrawItemCmdState.Selected)!=0;
			PaintUtils.DrawLegendItem(e.Graphics, b, ((IContainerX)m_chart).PaletteNames[n], bSelected);
		}

		internal void ImportFile() {
			OpenFileDialog dialog=new OpenFileDialog();
			dialog.Filter=m_oAmbient.GetStringFromTable("ImportFilter");
			if(dialog.ShowDialog()!=DialogResult.OK) return;
			// FilterIndex is 1-based, so entry n of the ImportFilter string maps to
			// fileFormats[n-1], and the first filter gives default(FileFormat). The filter string
			// must list its entries in this order.
			FileFormat[] fileFormats=new FileFormat[3]{default(FileFormat), FileFormat.Text, FileFormat.Xml};
			Stream stream=dialog.OpenFile();
			try {
				m_chart.Import(fileFormats[dialog.FilterIndex-1], stream);
			} catch(Exception ex) {
				// Read errors are shown rather than thrown, so the stream is closed afterwards in
				// both cases.
				m_chart.ShowMessage(m_oAmbient.GetStringFromTable("ErrRead"), ex.Message);
			}
			stream.Close();
		}

		internal void ExportFile() {
			SaveFileDialog dialog=new SaveFileDialog();
			dialog.Filter=m_oAmbient.GetStringFromTable("ExportFilter");
			if(dialog.ShowDialog()!=DialogResult.OK) return;
			// The ExportFilter string is mapped the same way, with its five entries in this
			// array's order.
			FileFormat[] fileFormats=new FileFormat[5]{default(FileFormat), FileFormat.Text, FileFormat.Xml, 
				FileFormat.Bitmap, FileFormat.Metafile};
			Stream stream=dialog.OpenFile();
			try {
				m_chart.Export(fileFormats[dialog.FilterIndex-1], stream);
			} catch(Exception ex) {
				m_chart.ShowMessage(m_oAmbient.GetStringFromTable("ErrWrite"), ex.Message);
			}
			stream.Close();
		}
	}
}
