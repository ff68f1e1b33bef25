/*
 * Owner-drawn menu items, each bound to one command of a shared command collection. BuildMenuItems
 * lays out a parent's sub-commands as a grid of items, and each item's constructor resolves its
 * command and recursively builds its own submenu from that command's sub-commands. Drawing and
 * measuring pass the item to the collection's painter with the entry's paint flags, and OnClick
 * either pushes the command to the collection or calls the entry's click handler. All items made
 * by one BuildMenuItems call share one CommandEntry holding the parent, handlers and UI object.
 */
using DravoTec.WinForms.Internal;
using System;
using System.Windows.Forms;
namespace DravoTec.WinForms
{
	internal sealed class CommandMenuItem : MenuItem
	{
		private ICommand command;
		private int commandIndex;
		private CommandEntry entry;
		private int indentLevel;
		internal CommandMenuItem(ICommandCollection commands, CommandEntry entry, ICommand command, int id)
		{
			this.entry = entry;
			base.OwnerDraw = true;
			// An id of -1 marks an empty grid cell from BuildMenuItems; it becomes a disabled item
			// with no command.
			if (id == -1)
			{
				this.commandIndex = -1;
				this.Enabled = false;
				return;
			}
			// In a virtual list, id is kept as the item's index, the entry's parent command serves
			// every item, and no submenu is built.
			if ((entry.Style & CommandStyles.VirtualList) != 0)
			{
				this.commandIndex = id;
				this.command = entry.Command;
				return;
			}
			if (command != null)
			{
				this.commandIndex = id;
				this.command = command;
			}
			else
			{
				// Here id is a command ID and is converted to an index; when a command is passed
				// in, id is already that index.
				this.commandIndex = commands.GetCommandIndexFromID(id);
				this.command = commands.GetCommandFromIndex(this.commandIndex);
			}
			this.Enabled = this.command.Enabled;
			ISubCommandList subCommands = this.command.SubCommands;
			if (subCommands != null && subCommands.Count != 0)
			{
				CommandMenuItem.BuildMenuItems(commands, this.command, this, entry.ClickHandler, entry.HasExternalHandler, entry.DrawHandler, entry.UiObject);
			}
		}
		/// <summary>
		/// Builds one CommandEntry for the parent and adds one item per grid cell to menu, filling
		/// cells column by column.
		/// </summary>
		internal static void BuildMenuItems(ICommandCollection commands, ICommand parent, Menu menu, CommandEventHandler clickHandler, bool hasExternalHandler, CommandEventHandler drawHandler, IUIObject uiObject)
		{
			MenuItem.MenuItemCollection menuItemCollection = menu.MenuItems;
			CommandEntry entry = new CommandEntry(commands, parent, clickHandler, hasExternalHandler, drawHandler, uiObject);
			int level = 0;
			ISubCommandList subCommands = entry.Command.SubCommands;
			int count = subCommands.Count;
			bool transposed = (entry.Style & CommandStyles.Transposed) != 0;
			int rows;
			int columns;
			bool breakColumns;
			// Without PreferImage the layout is one column of count rows; with it, the draw
			// handler may supply the size through an EnumCommands notification, whose Width is
			// taken as rows and Height as columns, or else GeometryUtils derives near-square
			// dimensions from count.
			if ((entry.Style & CommandStyles.PreferImage) == 0)
			{
				breakColumns = false;
				rows = count;
				columns = 1;
			}
			else
			{
				CommandsEventArgs commandsEventArgs = new CommandsEventArgs(entry.Command.ID, -1);
				commandsEventArgs.nNotify = CommandEventNotify.EnumCommands;
				if (drawHandler != null)
				{
					drawHandler(null, commandsEventArgs);
				}
				if (!commandsEventArgs.size.IsEmpty)
				{
					rows = commandsEventArgs.size.Width;
					columns = commandsEventArgs.size.Height;
				}
				else
				{
					GeometryUtils.GetFloorCeilingSqrt(count, out rows, out columns);
				}
				breakColumns = true;
			}
			int row = 0;
			int column = 0;
			// The grid can hold more cells than there are sub-commands: with a supplied 3 by 3
			// size and 7 sub-commands, positions 7 and 8 get id -1 and become disabled
			// placeholders.
			int total = rows * columns;
			for (int position = 0; position < total; position++)
			{
				// Cells are filled down each column, but a transposed menu reads the sub-commands
				// row by row; with 2 rows and 3 columns, position 1 is row 1, column 0, and shows
				// sub-command 1*3+0 = 3.
				int index = transposed ? row * columns + column : position;
				int id = index < count ? subCommands[index] : -1;
				Command command = null;
				int itemId = id;
				if (id != -1 && (entry.Style & CommandStyles.VirtualList) == 0)
				{
					itemId = commands.GetCommandIndexFromID(id);
					command = commands.GetCommandFromIndex(itemId);
					// A SmartList command with exactly one sub-command is replaced by that
					// sub-command; command is cleared so the constructor resolves the new ID
					// itself.
					if ((command.Style & CommandStyles.SmartList) != 0 && command.SubCommands.Count == 1)
					{
						itemId = command.SubCommands[0];
						command = null;
					}
				}
				CommandMenuItem menuItem = new CommandMenuItem(commands, entry, command, itemId);
				menuItem.indentLevel = level;
				// Break on the first row of every column starts a new menu column, including the
				// first cell.
				if (breakColumns && row == 0)
				{
					menuItem.Break = true;
				}
				menuItemCollection.Add(menuItem);
				row++;
				if (row == rows)
				{
					row = 0;
					column++;
				}
			}
		}
		internal static void SyncPainterStyle(ICommandCollection commands, CommandStyles style)
		{
			commands.Painter.SyncSystem(true, style);
		}
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			CommandPaintFlags commandPaintFlags = this.entry.PaintFlags;
			bool checked1 = this.indentLevel != 0;
			if (checked1)
			{
				commandPaintFlags |= CommandPaintFlags.IndentText;
			}
			this.entry.Commands.Painter.OnDrawItem(this.entry.Commands, PaintUtils.CreateDrawItemArgs(e, null, this.commandIndex), commandPaintFlags, this.command, this.commandIndex);
		}
		private void GetCommandInfo(out ICommand itemCommand, out int itemIndex)
		{
			// Owner-draw entries are measured with the entry's parent command and its id instead
			// of the item's own command.
			bool isOwnerDraw = this.entry.IsOwnerDraw;
			if (isOwnerDraw)
			{
				itemCommand = this.entry.Command;
				itemIndex = this.entry.CommandId;
			}
			else
			{
				itemCommand = this.command;
				itemIndex = this.commandIndex;
			}
		}
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			ICommand itemCommand;
			int num;
			this.GetCommandInfo(out itemCommand, out num);
			MeasureItemCmdEventArgs measureItemCmdEventArgs = PaintUtils.CreateMeasureItemArgs(e, null, num, e.Index);
			CommandPaintFlags commandPaintFlags = this.entry.PaintFlags;
			bool checked1 = this.indentLevel != 0;
			if (checked1)
			{
				commandPaintFlags |= CommandPaintFlags.IndentText;
			}
			this.entry.Commands.Painter.OnMeasureItem(this.entry.Commands, measureItemCmdEventArgs, commandPaintFlags, itemCommand, num);
			e.ItemWidth = measureItemCmdEventArgs.ItemWidth;
			e.ItemHeight = measureItemCmdEventArgs.ItemHeight;
		}
		protected override void OnClick(EventArgs e)
		{
			// Virtual-list items send their negated index, so index 5 goes out as -5; other items
			// send the index unchanged.
			int num = -this.commandIndex;
			bool checked1 = (this.entry.Style & CommandStyles.VirtualList) == 0;
			if (checked1)
			{
				num = this.commandIndex;
			}
			// Without a click handler the command is pushed to the collection directly.
			bool checked2 = this.entry.ClickHandler == null;
			if (checked2)
			{
				this.entry.Commands.PushCommand(null, num, this.command, true, this.entry.UiObject);
			}
			else
			{
				CommandsEventArgs commandsEventArgs;
				object sender;
				if (!this.entry.HasExternalHandler)
				{
					commandsEventArgs = new CommandsEventArgs(null, this.command.ID, this.commandIndex, -1, -1);
					sender = null;
				}
				else
				{
					int pushData;
					// With an external handler the push is processed first, and its result and
					// data go into the event arguments; commands with sub-commands report their
					// own ID with the result instead.
					int pushResult = this.entry.Commands.ProcessPush(this, num, this.command, out pushData);
					ISubCommandList subCommands = this.command.SubCommands;
					if (subCommands != null && subCommands.Count != 0)
					{
						commandsEventArgs = new CommandsEventArgs(this.command.ID, pushResult);
					}
					else
					{
						commandsEventArgs = new CommandsEventArgs(pushResult, pushData);
					}
					sender = this.GetContextMenu().SourceControl;
				}
				commandsEventArgs.uiObject = this.entry.UiObject;
				this.entry.ClickHandler(sender, commandsEventArgs);
			}
		}
	}
}
