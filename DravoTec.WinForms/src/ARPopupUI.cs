/*
 * Shows command collections as native WinForms context menus and holds the per-item state those
 * menus use for drawing and click dispatch. ContextMenuCommandUI creates a ContextMenu, has
 * CommandMenuItem align its painter with the command's style, and then has it fill the menu before
 * the menu is shown at the given point. CommandEntry keeps one command's style, handlers and UI
 * object, and turns the style into the paint flags used when the item is drawn. Menu font and
 * check size come straight from the system settings.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
    sealed class ContextMenuCommandUI : ICommandUI
    {
        public ContextMenuCommandUI()
		{
		}

		/// <summary>
		/// The painter style is synced from the command's style before the items are built, so the
		/// items are created against the current style. Only the ExternalHandler bit of the flags
		/// is passed on, as a boolean.
		/// </summary>
		ContextMenu CreateContextMenu(ICommandCollection commands, ICommand command, CommandEventHandler clickHandler, CommandMenuFlags flags, CommandEventHandler drawHandler, IUIObject uiObject)
		{
			ContextMenu l_rslt = new ContextMenu();
			CommandMenuItem.SyncPainterStyle(commands, command.Style);
			CommandMenuItem.BuildMenuItems(commands, command, l_rslt, clickHandler, ((flags & CommandMenuFlags.ExternalHandler) != 0), drawHandler, uiObject);
			return l_rslt;
		}

        /// <summary>
        /// The owner is passed to Show as a Control through an 'as' cast, so an owner that is not a
        /// Control reaches Show as null.
        /// </summary>
        void ICommandUI.ShowMenu(object owner, Point location, ICommandCollection commands, ICommand command, CommandEventHandler clickHandler, CommandMenuFlags flags, CommandEventHandler drawHandler, IUIObject uiObject){
			ContextMenu l_menu = CreateContextMenu(commands, command, clickHandler, flags, drawHandler, uiObject);
			l_menu.Show(owner as Control, location);
		}

		Font ICommandUI.MenuFont 
		{ 
			get{ return SystemInformation.MenuFont; } 
		}
		Size ICommandUI.MenuCheckSize 
		{ 
			get{ return SystemInformation.MenuCheckSize; } 
		}
        /// <summary>
        /// Always reports true for this menu implementation.
        /// </summary>
        bool ICommandUI.IsClient 
        { 
            get { return true; } 
        }
    }

    sealed class CommandEntry
    {
		internal CommandStyles Style;
        internal ICommandCollection Commands;
		internal CommandPaintFlags PaintFlags;
		internal ICommand Command;
		internal CommandEventHandler ClickHandler, DrawHandler;
		internal int CommandId;
        internal bool IsOwnerDraw, HasExternalHandler;
        internal IUIObject UiObject;

		/// <summary>
		/// The style and ID are copied from the command when the entry is built, so later changes
		/// to the command are not seen here. Every entry starts with List, NoSelector, MenuBar and
		/// Text. A VirtualList style adds NoImage and forces owner draw even without the OwnerDraw
		/// style; any other style adds ComboEdit. A click handler adds NoListSel. PreferImage adds
		/// MenuFixes and then clears the bits in the mask, after the earlier flags have been set.
		/// </summary>
		public CommandEntry(ICommandCollection commands, ICommand command, CommandEventHandler clickHandler, bool externalHandler, CommandEventHandler drawHandler, IUIObject uiObject)
		{
            Commands = commands;
            Command = command;
            Style = command.Style;
            ClickHandler = clickHandler;
            DrawHandler = drawHandler;
            CommandId = command.ID;
            IsOwnerDraw = ((Style & CommandStyles.OwnerDraw) != 0);
            HasExternalHandler = externalHandler;
            UiObject = uiObject;
			PaintFlags = CommandPaintFlags.List | CommandPaintFlags.NoSelector | CommandPaintFlags.MenuBar | CommandPaintFlags.Text;

			if ((Style & CommandStyles.VirtualList) != 0){
				PaintFlags |= CommandPaintFlags.NoImage;
				IsOwnerDraw = true;
			}else{
				PaintFlags |= CommandPaintFlags.ComboEdit;
			}
			if (ClickHandler != null){
				PaintFlags |= CommandPaintFlags.NoListSel;
			}
			if ((Style & CommandStyles.PreferImage) != 0){
				PaintFlags |= CommandPaintFlags.MenuFixes;
				PaintFlags &= ~(CommandPaintFlags)0x120;
			}
		}
    }
}
