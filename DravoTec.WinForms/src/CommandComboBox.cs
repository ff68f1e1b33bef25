/*
 * An owner-drawn combo box whose items are command indexes from a shared command collection rather
 * than text. PopulateItems fills the list, the draw and measure overrides hand each stored index
 * to the collection's painter, and PushSelectedCommand sends the chosen index back to the
 * collection. The selection is set while items are added, so any checked command added last
 * decides which entry appears selected.
 */
using DravoTec.WinForms.Internal;
using System;
using System.Windows.Forms;
namespace DravoTec.WinForms
{
	internal sealed class CommandComboBox : ComboBox
	{
		private ICommandCollection commands;
		public CommandComboBox(ICommandCollection commands)
		{
			this.DrawMode = DrawMode.OwnerDrawFixed;
			this.commands = commands;
		}
		/// <summary>
		/// With itemCount of -1 the run reads consecutive commands from startIndex until the
		/// collection returns null or a new group head appears; otherwise exactly itemCount indexes
		/// are visited.
		/// </summary>
		public void PopulateItems(int parentIndex, int startIndex, int itemCount)
		{
			ObjectCollection items = this.Items;
			ISubCommandList subCommandList = null;
			if (parentIndex != -1)
			{
				Command parent = this.commands.GetCommandFromIndex(parentIndex);
				// A selector parent whose state has ListItem set limits the list to the commands
				// named in its sub-command list.
				if ((parent.Style & CommandStyles.Selector) != 0 && (parent.State & CommandStates.ListItem) != 0)
				{
					subCommandList = parent.SubCommands;
				}
			}
			Command command;
			int i = 0;
			// The loop body runs at least once, and since i is 0 on the first pass, a run that
			// starts on a group head keeps that head instead of stopping at once.
			do
			{
				command = this.commands.GetCommandFromIndex(startIndex);
				if (itemCount == -1)
				{
					if (command == null)
					{
						break;
					}
					bool groupStart = (command.Style & CommandStyles.Group) != 0 && (command.Style & CommandStyles.GroupHead) == CommandStyles.GroupHead;
					if (groupStart && i != 0)
					{
						break;
					}
				}
				bool found;
				if (subCommandList == null)
				{
					found = true;
				}
				else
				{
					found = false;
					int id = command.ID;
					// A linear search of the parent's sub-command IDs for the current command's
					// ID.
					foreach (int current in subCommandList)
					{
						if (current == id)
						{
							found = true;
							break;
						}
					}
				}
				if (found)
				{
					int item = items.Add(startIndex);
					if (command.Checked)
					{
						this.SelectedIndex = item;
					}
				}
				startIndex++;
				i++;
			}
			while (itemCount == -1 || i < itemCount);
			// Sub-commands not met in the scanned run are appended by index, so every listed
			// sub-command appears; for example, with a run over indexes 10 to 12 and listed IDs
			// resolving to 11 and 20, 11 is added in the loop and 20 here.
			if (subCommandList != null)
			{
				foreach (int current in subCommandList)
				{
					int commandIndexFromID = this.commands.GetCommandIndexFromID(current);
					bool contained = items.Contains(commandIndexFromID);
					if (!contained)
					{
						command = this.commands.GetCommandFromIndex(commandIndexFromID);
						int item = items.Add(commandIndexFromID);
						if (command.Checked)
						{
							this.SelectedIndex = item;
						}
					}
				}
			}
		}
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			int index = e.Index;
			if (index != -1)
			{
				// The stored item is the boxed command index added by PopulateItems.
				int nCommandID = (int)this.Items[index];
				Command commandFromIndex = this.commands.GetCommandFromIndex(nCommandID);
				CommandPaintFlags style = CommandPaintFlags.List | CommandPaintFlags.NoSelector | CommandPaintFlags.NoCheck | CommandPaintFlags.Text | CommandPaintFlags.Combo;
				bool comboBoxEdit = (e.State & DrawItemState.ComboBoxEdit) != 0;
				// ComboBoxEdit marks drawing of the closed box face rather than a row of the
				// drop-down list.
				if (comboBoxEdit)
				{
					style |= CommandPaintFlags.ComboEdit;
				}
				this.commands.Painter.OnDrawItem(this.commands, PaintUtils.CreateDrawItemArgs(e, null, nCommandID), style, commandFromIndex, nCommandID);
			}
		}
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			int index = e.Index;
			if (index != -1)
			{
				int commandIndex = (int)this.Items[index];
				Command commandFromIndex = this.commands.GetCommandFromIndex(commandIndex);
				this.commands.Painter.OnMeasureItem(this.commands, PaintUtils.CreateMeasureItemArgs(e, null, commandIndex, e.Index), CommandPaintFlags.List | CommandPaintFlags.NoSelector | CommandPaintFlags.NoCheck | CommandPaintFlags.Text, commandFromIndex, commandIndex);
			}
		}
		public void PushSelectedCommand()
		{
			// Requires a selected item, because unboxing a null SelectedItem to int throws.
			int commandIndex = (int)this.SelectedItem;
			Command commandFromIndex = this.commands.GetCommandFromIndex(commandIndex);
			this.commands.PushCommand(this, commandIndex, commandFromIndex, true, null);
		}
	}
}
