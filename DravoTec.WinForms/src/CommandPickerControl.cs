/*
 * A control drawn as a drop-down combo that shows one command's current choice through the
 * collection's painter. A mouse down asks the collection to open the command's choices below the
 * control, and the pick returns through OnCommandSelected, which stores the id, repaints and
 * raises the selection-changed event. SetSelectedId sets the choice from code; selectedId starts
 * at -1 when nothing is chosen.
 */
using DravoTec.WinForms.Internal;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
namespace DravoTec.WinForms
{
	internal sealed class CommandPickerControl : Control
	{
		private ICommandCollection commands;
		private ICommand command;
		private int commandIndex;
		private bool isDroppedDown;
		private int selectedId;
		private int controlId;
		private EventHandler selectionChanged;
		public CommandPickerControl(ICommandCollection commands, int commandIndex, int controlId)
		{
			this.commands = commands;
			this.command = commands.GetCommandFromIndex(commandIndex);
			this.commandIndex = commandIndex;
			this.selectedId = -1;
			this.controlId = controlId;
		}
		private void PaintControl(Graphics graphics, bool fromPaint)
		{
			Rectangle clientRectangle = base.ClientRectangle;
			// The painter draws the selection into the rectangle returned after the drop-down
			// button, narrowed by one pixel and inset by one on each side.
			Rectangle rectangle = PaintUtils.DrawComboDropDownButton(graphics, clientRectangle, this.Enabled);
			HiliteFlags hiliteFlags;
			bool focused = base.Focused;
			if (focused)
			{
				hiliteFlags = HiliteFlags.On;
			}
			else
			{
				hiliteFlags = HiliteFlags.Off;
			}
			CommandPaint commandPaint = default(CommandPaint);
			commandPaint.brushBack = (this.Enabled ? SystemBrushes.Window : SystemBrushes.Control);
			Rectangle rect = rectangle;
			rect.Width--;
			rect.Inflate(-1, -1);
			IGraphicsEx graphicsEx = new GraphicsEx(graphics);
			this.commands.Painter.Paint(this.commands, graphicsEx, ref rect, CommandPaintFlags.NoSelector | CommandPaintFlags.NoListSel | CommandPaintFlags.ComboEdit | CommandPaintFlags.Combo, this.command, hiliteFlags, ref commandPaint, this.selectedId, this.controlId);
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			this.PaintControl(e.Graphics, true);
		}
		private void OnCommandSelected(object sender, CommandsEventArgs e)
		{
			this.selectedId = e.nID;
			this.isDroppedDown = false;
			base.Refresh();
			this.RaiseSelectionChanged(EventArgs.Empty);
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// The flag flips on every mouse down; only a press that sets it opens the list, and
			// OnCommandSelected clears it after a pick.
			this.isDroppedDown = !this.isDroppedDown;
			bool checked1 = this.isDroppedDown;
			if (checked1)
			{
				try
				{
					// A SecurityException from Focus is ignored so the list still opens.
					base.Focus();
				}
				catch (SecurityException)
				{
				}
				// The list is placed at the control's bottom-left corner, with OnCommandSelected
				// as the callback for the chosen id.
				this.commands.PushCommand(this, this.commandIndex, this.command, new Point(0, base.ClientSize.Height), this.OnCommandSelected, 0);
			}
		}
		private void Redraw()
		{
			// Painting straight away with a temporary Graphics shows focus and selection changes
			// at once; the Graphics is disposed after the paint.
			Graphics graphics = base.CreateGraphics();
			this.PaintControl(graphics, false);
			graphics.Dispose();
		}
		protected override void OnLostFocus(EventArgs e)
		{
			this.Redraw();
		}
		protected override void OnGotFocus(EventArgs e)
		{
			this.Redraw();
		}
		public int GetSelectedId()
		{
			return this.selectedId;
		}
		public void SetSelectedId(int id)
		{
			this.selectedId = id;
			this.Redraw();
		}
		public int GetControlId()
		{
			return this.controlId;
		}
		/// <summary>
		/// Synchronized locks the instance so adding and removing handlers cannot interleave.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void AddSelectionChanged(EventHandler handler)
		{
			this.selectionChanged = (EventHandler)Delegate.Combine(this.selectionChanged, handler);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void RemoveSelectionChanged(EventHandler handler)
		{
			this.selectionChanged = (EventHandler)Delegate.Remove(this.selectionChanged, handler);
		}
		internal void RaiseSelectionChanged(EventArgs e)
		{
			bool checked1 = this.selectionChanged != null;
			if (checked1)
			{
				this.selectionChanged(this, e);
			}
		}
	}
}
