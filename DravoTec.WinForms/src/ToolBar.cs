/*
 * Implements a dockable bar that lays out a row or column of command buttons, paints them through
 * the command collection's painter, and turns mouse input into command pushes. RecalcLayout
 * recomputes the item bounds whenever the items, the docking or the client area change, and
 * painting and hit testing only read those bounds. The mouse handlers share hotIndex, pushedIndex
 * and hilite: a press records the hot item, moves keep tracking it, and a release over the pushed
 * item calls PushCommand. The command collection must be assigned before layout or painting,
 * because both read its painter and font. Change notifications from the collection repaint only
 * the items they affect.
 */
namespace DravoTec.WinForms
{
    using DravoTec.WinForms.Adornments;
    using DravoTec.WinForms.Internal;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    [TypeConverter(typeof(ExpandableObjectConverter)), ToolboxItem(false)]
    public sealed class ToolBar : DockableBar, IDockableBarMouse, IToolBar, IPersistable, IHitTest, IEnumerable, IPainter, IToolTipProvider
    {
        /// <summary>
        /// Thickness of 28 pixels, returned to the dock host on BarEvent.ChangeDock.
        /// </summary>
        private const int DefaultThickness = 0x1c;
        /// <summary>
        /// Source of the commands, the painter, the font and change events; layout, painting and
        /// FindItem all dereference it, so it must be set through IToolBar.Commands or Serialize
        /// before any of them run.
        /// </summary>
        private ICommandCollection commands;
        /// <summary>
        /// Buttons in display order, or null until Init, Insert or a load supplies them; Length,
        /// RemoveAt and the indexer need it non-null.
        /// </summary>
        private ToolBarItem[] items;
        /// <summary>
        /// Bit state: Freeze sets a, b is set while ShowImages is false, c is set when items change
        /// and decides whether Serialize writes them, d is set while the bar is docked
        /// non-horizontally, e hides the bar at Init, and f is held while PushCommand runs.
        /// </summary>
        private ToolBarFlags flags;
        /// <summary>
        /// Item under the pointer that is drawn highlighted, or -1; OnMouseMove clears it over
        /// disabled commands.
        /// </summary>
        private int hotIndex;
        /// <summary>
        /// Item whose command text GetToolTip returns; unlike hotIndex, it keeps disabled items.
        /// </summary>
        private int toolTipIndex;
        /// <summary>
        /// Item pressed with the left button and not yet released, or -1; while it is set, mouse
        /// moves stay bound to it.
        /// </summary>
        private int pushedIndex;
        /// <summary>
        /// Highlight state of hotIndex; Pushed is added only while the pointer is over the pushed
        /// item.
        /// </summary>
        private HiliteFlags hilite;
        /// <summary>
        /// Strip that holds the items, taken from DisplayRectangle and narrowed by
        /// PositionItemsRect; OnMouseMove tests the pointer against its thickness band.
        /// </summary>
        private Rectangle itemsRect;
        /// <summary>
        /// Measured size of a space in the bar font; InitCommandPaint uses half its width as the
        /// text gap, and it keeps its last value, zero at first, until RecalcLayout measures a text
        /// item.
        /// </summary>
        private Size spaceSize;

        public ToolBar() : base(ElementColor.Base)
        {
            // All three indices start at -1, the no-item marker that every hit test and paint
            // check compares against.
            this.hotIndex = -1;
            this.toolTipIndex = -1;
            this.pushedIndex = -1;
            base.Flags |= BarFlags.AdornmentGrabber | BarFlags.PaintBackground | BarFlags.InteractiveOnly;
            base.Border = DockBorder.None;
            base.ZOrder = 10;
            base.AutoSize = true;
        }

        /// <summary>
        /// Binds the given frame ambient through IRequiresFrameAmbient after the default setup.
        /// </summary>
        internal ToolBar(IFrameAmbient ambient) : this()
        {
            ((IRequiresFrameAmbient) this).SetAmbient(ambient);
        }

        /// <summary>
        /// Called on BarEvent.Init; hides the bar when flag e is set.
        /// </summary>
        private void ApplyHiddenState()
        {
            if ((this.flags & ToolBarFlags.e) != 0)
            {
                base.Visible = false;
            }
        }

        /// <summary>
        /// Handles CommandChange from the collection; nothing happens while base.IgnoreLayout is
        /// non-zero, and an nID of -1 repaints the whole bar.
        /// </summary>
        private void OnCommandChange(object sender, CommandsEventArgs e)
        {
            if (base.IgnoreLayout != 0)
            {
                return;
            }
            if (e.nID == -1)
            {
                this.Repaint();
                return;
            }
            // The first command is looked up when the change came from another control, or in
            // every case once Freeze has set flag a.
            bool frozen = (this.flags & ToolBarFlags.a) != 0;
            if (((object) this != (object) e.control) || frozen)
            {
                int subIndex;
                int index = this.FindItem(e.nPos, e.nID, true, out subIndex);
                if (index != -1)
                {
                    // With flag a set, a match on a selector's sub-command (subIndex >= 0) syncs
                    // the selector's selection and image before the redraw; any other match raised
                    // by this bar itself returns early, which also skips the nID2 step.
                    if (frozen)
                    {
                        ICommand command = this.items[index].Command;
                        if (((command.Style & CommandStyles.Selector) != CommandStyles.None) && (subIndex >= 0))
                        {
                            this.SyncCommandImage(command, subIndex);
                        }
                        else if ((object) this == (object) e.control)
                        {
                            return;
                        }
                    }
                    this.InvalidateItem(index);
                }
            }
            // A second command in the same event, when nID2 is not -1, is found and redrawn as
            // well.
            if (e.nID2 != -1)
            {
                int subIndex2;
                int index2 = this.FindItem(e.nPos2, e.nID2, false, out subIndex2);
                if (index2 != -1)
                {
                    this.InvalidateItem(index2);
                }
            }
        }

        /// <summary>
        /// Replaces the whole item array and sets flag c so Serialize saves it, then lays out and
        /// repaints; null is accepted and leaves RecalcLayout with nothing to do.
        /// </summary>
        private void SetItems(ToolBarItem[] newItems)
        {
            this.flags |= ToolBarFlags.c;
            this.items = newItems;
            this.RecalcLayout();
            this.Repaint();
        }

        /// <summary>
        /// Repaints one item's bounds grown by one pixel on each side, which reaches into the
        /// one-pixel gaps that RecalcLayout leaves between items.
        /// </summary>
        private void InvalidateItem(int index)
        {
            ToolBarItem item = this.items[index];
            Rectangle r = item.bounds;
            r.Inflate(1, 1);
            this.Repaint(r);
        }

        /// <summary>
        /// Repaints only when the hot item or its highlight changed; the old hot item and the new
        /// one are each invalidated.
        /// </summary>
        private void UpdateHilite(int previousIndex, HiliteFlags previousHilite)
        {
            if ((this.hotIndex == previousIndex) && (this.hilite == previousHilite))
            {
                return;
            }
            if (previousIndex != -1)
            {
                this.InvalidateItem(previousIndex);
            }
            if (this.hotIndex != -1)
            {
                this.InvalidateItem(this.hotIndex);
            }
        }

        /// <summary>
        /// InitCommandPaint hands this bar to the painter as painterBack; painting through this
        /// interface draws only the background.
        /// </summary>
        void IPainter.Paint(IGraphicsEx gx, Rectangle rect)
        {
            this.PaintBackground(gx, rect);
        }

        protected override bool PaintClient(PaintBar paint, ref PaintInfo paintInfo)
        {
            this.PaintItems(paintInfo.gx, paintInfo.r);
            return true;
        }

        /// <summary>
        /// ChangeDock records the orientation in flag d, which layout, painting and hit testing
        /// read, and returns DefaultThickness; ChangeClient lays out again; VisibleChanged asks the
        /// ambient, when it is an IAmbient, for a layout repaint.
        /// </summary>
        protected override int OnBarEvent(BarEvent barEvent, object param)
        {
            switch (barEvent)
            {
                case BarEvent.Init:
                    this.ApplyHiddenState();
                    return 0;
                case BarEvent.ChangeDock:
                    if (!base.IsHorizontal)
                    {
                        this.flags |= ToolBarFlags.d;
                    }
                    else
                    {
                        this.flags &= ~ToolBarFlags.d;
                    }
                    return DefaultThickness;
                case BarEvent.ChangeClient:
                    this.RecalcLayout();
                    return 0;
            }
            if (barEvent == BarEvent.VisibleChanged)
            {
                IAmbient ambient = base.Ambient as IAmbient;
                if (ambient != null)
                {
                    ambient.Repaint(RepaintFlags.Layout);
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns true only while images are shown, that is while flag b is clear.
        /// </summary>
        bool IToolTipProvider.PopToolTip()
        {
            return (this.flags & ToolBarFlags.b) == 0;
        }

        /// <summary>
        /// Reads toolTipIndex from the last mouse move, so disabled items still report their text;
        /// items without a command return null.
        /// </summary>
        string IToolTipProvider.GetToolTip(Point point)
        {
            if (this.toolTipIndex < 0)
            {
                return null;
            }
            ICommand command = this.items[this.toolTipIndex].Command;
            if (command == null)
            {
                return null;
            }
            return command.Text;
        }

        /// <summary>
        /// Sets flag a; from then on FindItem also matches selector sub-commands by ID, and
        /// OnCommandChange also handles changes raised by this bar itself.
        /// </summary>
        internal void Freeze()
        {
            this.flags |= ToolBarFlags.a;
        }

        /// <summary>
        /// Makes subIndex the selected sub-command of a selector; with ChildImage, the selector
        /// also takes the image of the command found in this.commands by the value at subIndex.
        /// Virtual-list commands are left untouched.
        /// </summary>
        internal void SyncCommandImage(ICommand command, int subIndex)
        {
            if ((command.Style & CommandStyles.VirtualList) != CommandStyles.None)
            {
                return;
            }
            ISubCommandList subCommands = command.SubCommands;
            subCommands.SelectedIndex = subIndex;
            if ((command.Style & CommandStyles.ChildImage) != CommandStyles.None)
            {
                command.ImageIndex = this.commands[subCommands[subIndex]].ImageIndex;
            }
        }

        /// <summary>
        /// Returns the item that contains (x, y), or -1. With no hot item it scans every item;
        /// otherwise it starts at hotIndex and walks toward the pointer along the bar axis.
        /// </summary>
        private int HitTestItem(int x, int y)
        {
            bool vertical = (this.flags & ToolBarFlags.d) != 0;
            int length = this.items.Length;
            int coord = vertical ? y : x;
            int index;
            ToolBarItem item;
            if (this.hotIndex == -1)
            {
                for (index = 0; index < length; index++)
                {
                    if (this.items[index].bounds.Contains(x, y))
                    {
                        return index;
                    }
                }
                return -1;
            }
            index = this.hotIndex;
            item = this.items[index];
            if (item.bounds.Contains(x, y))
            {
                return index;
            }
            // The direction depends on whether the pointer lies before or after the hot item on
            // the axis. Example with horizontal items at x 0-23, 25-48 and 50-73 and item 0 hot: x
            // 60 moves forward and returns 2, while x 49, the gap pixel, stops at item 2 because
            // its Left exceeds 49 and returns -1.
            bool backward = vertical ? (coord < item.bounds.Top) : (coord < item.bounds.Left);
            while (true)
            {
                if (backward)
                {
                    index--;
                    if (index < 0)
                    {
                        return -1;
                    }
                }
                else
                {
                    index++;
                    if (index >= length)
                    {
                        return -1;
                    }
                }
                item = this.items[index];
                if (item.bounds.Contains(x, y))
                {
                    return index;
                }
                // Items are laid out in order, so once a scanned item lies wholly on the far side
                // of the pointer, no later item can contain it.
                if (backward)
                {
                    if (coord >= (vertical ? item.bounds.Bottom : item.bounds.Right))
                    {
                        return -1;
                    }
                }
                else if (coord < (vertical ? item.bounds.Top : item.bounds.Left))
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Returns the index of the item whose CommandIndex equals commandIndex, or -1 when items
        /// is null or nothing matches. Without flag a the id is ignored; with it, a Selector item
        /// whose SubCommands contain id also matches, and the sub-command's position goes to
        /// subIndex.
        /// </summary>
        private int FindItem(int commandIndex, int id, bool primary, out int subIndex)
        {
            subIndex = -1;
            if (this.items == null)
            {
                return -1;
            }
            int length = this.items.Length;
            bool frozen = (this.flags & ToolBarFlags.a) != 0;
            if (!frozen)
            {
                id = -1;
            }
            for (int index = 0; index < length; index++)
            {
                int itemCommandIndex = this.items[index].CommandIndex;
                // Items with CommandIndex -1 never match.
                if (itemCommandIndex == -1)
                {
                    continue;
                }
                if (itemCommandIndex == commandIndex)
                {
                    return index;
                }
                if (!frozen)
                {
                    continue;
                }
                ICommand command = this.commands.GetCommandFromIndex(itemCommandIndex);
                if ((command.Style & CommandStyles.Selector) == CommandStyles.None)
                {
                    continue;
                }
                // The first match wins, so a commandIndex hit on an earlier item beats a
                // sub-command hit on a later selector, and the reverse also holds.
                int found = command.SubCommands.IndexOf(id);
                if (found != -1)
                {
                    subIndex = found;
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// A left press inside DisplayRectangle over a hot item starts a push: the item becomes
        /// pushedIndex and is drawn pushed. Since OnMouseMove leaves hotIndex at -1 over disabled
        /// commands, those cannot be pushed.
        /// </summary>
        bool IDockableBarMouse.OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return false;
            }
            Rectangle displayRectangle = this.DisplayRectangle;
            if (!displayRectangle.Contains(e.X, e.Y))
            {
                return false;
            }
            if (this.hotIndex == -1)
            {
                return false;
            }
            this.pushedIndex = this.hotIndex;
            this.hilite = HiliteFlags.On | HiliteFlags.Pushed;
            this.InvalidateItem(this.hotIndex);
            return true;
        }

        void IDockableBarMouse.OnMouseEnter()
        {
        }

        void IDockableBarMouse.OnMouseHover()
        {
        }

        /// <summary>
        /// Clears the hot item when the pointer leaves, except while flag f is held during
        /// PushCommand, so the item being pushed keeps its highlight.
        /// </summary>
        void IDockableBarMouse.OnMouseLeave()
        {
            if ((this.flags & ToolBarFlags.f) != 0)
            {
                return;
            }
            if (this.hotIndex != -1)
            {
                this.InvalidateItem(this.hotIndex);
                this.hotIndex = -1;
            }
        }

        void IDockableBarMouse.OnCancel()
        {
        }

        /// <summary>
        /// Tracks the hot item. While nothing is pressed, moves outside DisplayRectangle are
        /// ignored; while an item is pressed, every move is handled, wherever the pointer is.
        /// </summary>
        bool IDockableBarMouse.OnMouseMove(MouseEventArgs e)
        {
            bool insideItems;
            int x = e.X;
            int y = e.Y;
            Rectangle displayRectangle = this.DisplayRectangle;
            if ((this.pushedIndex == -1) && !displayRectangle.Contains(x, y))
            {
                return false;
            }
            if (this.items == null)
            {
                return false;
            }
            // insideItems is true when the pointer lies inside the item strip across its thickness;
            // outside that band no new item becomes hot.
            if ((this.flags & ToolBarFlags.d) != 0)
            {
                insideItems = (x >= this.itemsRect.Left) && (x < this.itemsRect.Right);
            }
            else
            {
                insideItems = (y >= this.itemsRect.Top) && (y < this.itemsRect.Bottom);
            }
            int previousIndex = this.hotIndex;
            HiliteFlags previousHilite = this.hilite;
            this.hilite = HiliteFlags.On;
            // Outside the band, the pushed item (or -1 when none) stays hot. Inside it, a pressed
            // item stays hot and gets Pushed only while the pointer is over it; otherwise the item
            // under the pointer is hit-tested.
            if (!insideItems)
            {
                this.hotIndex = this.pushedIndex;
            }
            else if (this.pushedIndex != -1)
            {
                ToolBarItem item = this.items[this.pushedIndex];
                if (item.bounds.Contains(x, y))
                {
                    this.hilite |= HiliteFlags.Pushed;
                }
                this.hotIndex = this.pushedIndex;
            }
            else
            {
                this.hotIndex = this.HitTestItem(x, y);
            }
            // The tooltip index is taken before the enabled check, so disabled items still show
            // tooltips but never draw as hot; the pushed item is exempt from the check.
            this.toolTipIndex = this.hotIndex;
            if ((this.hotIndex != -1) && (this.hotIndex != this.pushedIndex))
            {
                ICommand command = this.items[this.hotIndex].Command;
                if ((command != null) && !command.Enabled)
                {
                    this.hotIndex = -1;
                }
            }
            this.UpdateHilite(previousIndex, previousHilite);
            return true;
        }

        /// <summary>
        /// Completes a press: the command is pushed only when the release lands on the pushed item,
        /// with Pushed still in hilite and a hot index set; otherwise the item is only redrawn.
        /// Both indices are reset in either case.
        /// </summary>
        bool IDockableBarMouse.OnMouseUp(MouseEventArgs e)
        {
            if ((this.flags & ToolBarFlags.f) != 0)
            {
                return false;
            }
            if (this.pushedIndex == -1)
            {
                return false;
            }
            if (((this.hilite & HiliteFlags.Pushed) != HiliteFlags.None) && (this.hotIndex != -1))
            {
                CommandMenuFlags topLeft = CommandMenuFlags.None;
                ToolBarItem item = this.items[this.hotIndex];
                // Flag f is held across PushCommand so that OnMouseUp and OnMouseLeave calls
                // arriving while it runs return early instead of resetting state; it is cleared
                // afterwards, and Serialize also clears it on load.
                this.flags |= ToolBarFlags.f;
                if ((this.flags & ToolBarFlags.b) != 0)
                {
                    topLeft |= CommandMenuFlags.TopMenu;
                }
                // Text-only bars (flag b) add TopMenu; the point passed is the item's bottom-left
                // corner.
                this.commands.PushCommand(base.Control, item.CommandIndex, item.Command, new Point(item.bounds.Left, item.bounds.Bottom), null, topLeft);
                this.InvalidateItem(this.hotIndex);
                this.flags &= ~ToolBarFlags.f;
            }
            else if (this.hotIndex != -1)
            {
                this.InvalidateItem(this.hotIndex);
            }
            this.pushedIndex = -1;
            this.hotIndex = -1;
            return true;
        }

        /// <summary>
        /// Persists the base state, then, unless PersFlags.Structure is set, the flags, the command
        /// collection and, when flag c is set, the items.
        /// </summary>
        void IPersistable.Serialize(bool saving, IPersistBase persist)
        {
            base.Serialize(saving, persist);
            if ((persist.Flags & PersFlags.Structure) == PersFlags.None)
            {
                this.flags = (ToolBarFlags) persist.Serialize("Flags", (Enum) this.flags, (Enum) default(ToolBarFlags));
                this.commands = persist.Serialize("Commands", this.commands, null, ObjFlags.None) as ICommandCollection;
                if ((this.flags & ToolBarFlags.c) != 0)
                {
                    this.items = persist.Serialize("Items", this.items, null, ObjFlags.UserType) as ToolBarItem[];
                    // Loaded items are bound back to this bar through their ToolBar property.
                    if (!saving && (this.items != null))
                    {
                        foreach (ToolBarItem item in this.items)
                        {
                            item.ToolBar = this;
                        }
                    }
                }
                // After a load, f is cleared so OnMouseUp is not blocked, the change handler is
                // attached and layout is rebuilt; the collection has to be loaded first because
                // RecalcLayout reads its painter.
                if (!saving)
                {
                    this.flags &= ~ToolBarFlags.f;
                    this.commands.CommandChange += new CommandEventHandler(this.OnCommandChange);
                    this.RecalcLayout();
                }
            }
        }

        /// <summary>
        /// Items expose no hit-test elements here; mouse handling uses HitTestItem instead.
        /// </summary>
        IHitTestElement IHitTest.HitTest(int x, int y)
        {
            return null;
        }

        /// <summary>
        /// Enumerates the items, yielding nothing when items is null.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            if (this.items == null)
            {
                return new ToolBarItem[0].GetEnumerator();
            }
            return this.items.GetEnumerator();
        }

        /// <summary>
        /// Paints each item through the command painter and skips items whose bounds are empty. The
        /// highlight comes from comparing each position with hotIndex and pushedIndex, so the
        /// pushed item always gets Pushed while it stays pressed.
        /// </summary>
        private void PaintItems(IGraphicsEx gx, Rectangle rect)
        {
            int index;
            Rectangle r;
            if (this.items != null)
            {
                HiliteFlags on;
                CommandPaint data;
                CommandPaintFlags paintFlags = this.InitCommandPaint(out data);
                ICommandPaint painter = this.commands.Painter;
                painter.SyncSystem(false, CommandStyles.None);
                index = 0;
                foreach (ToolBarItem item in this.items)
                {
                    r = item.bounds;
                    if (!r.IsEmpty)
                    {
                        on = HiliteFlags.None;
                        if (index == this.hotIndex)
                        {
                            on |= HiliteFlags.On;
                        }
                        if (index == this.pushedIndex)
                        {
                            on |= HiliteFlags.Pushed;
                        }
                        // Stored bounds are shifted by the paint rectangle's location before
                        // drawing.
                        r.Offset(rect.Location);
                        painter.Paint(this.commands, gx, ref r, paintFlags, item.Command, on, ref data, item.CommandIndex, 0);
                    }
                    index++;
                }
                // data holds the brushes and pens that InitCommandPaint created, and it is
                // disposed once after all items are drawn.
                data.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds every item's bounds along the bar axis, starting at the positioned itemsRect
        /// with one pixel between items. Existing bounds are kept when items is null or when
        /// DisplayRectangle has a zero width or height.
        /// </summary>
        private void RecalcLayout()
        {
            if (this.items == null)
            {
                return;
            }
            this.itemsRect = this.DisplayRectangle;
            if (this.itemsRect.Width == 0)
            {
                return;
            }
            if (this.itemsRect.Height == 0)
            {
                return;
            }
            this.PositionItemsRect(ref this.itemsRect);
            Rectangle rect = this.itemsRect;
            Size size = new Size(0, 0);
            Graphics graphics = null;
            int separatorGap = this.commands.Painter.SeparatorGap;
            int selectorBox = this.commands.Painter.SelectorBox;
            bool textOnly = (this.flags & ToolBarFlags.b) != 0;
            bool vertical;
            Font font = null;
            int xGapText = 0;
            foreach (ToolBarItem item in this.items)
            {
                ICommand command = item.Command;
                int length;
                vertical = (this.flags & ToolBarFlags.d) != 0;
                if (command == null)
                {
                    length = separatorGap;
                }
                else
                {
                    int imageIndex = command.ImageIndex;
                    if (textOnly)
                    {
                        imageIndex = -1;
                    }
                    // Items with an image, or with PreferImage, take the SizeFull extent along the
                    // axis, because PositionItemsRect set the strip to SizeFull; text-only mode
                    // drops images, so only PreferImage keeps a button image-sized there.
                    if ((imageIndex != -1) || ((command.Style & CommandStyles.PreferImage) != CommandStyles.None))
                    {
                        length = vertical ? rect.Height : rect.Width;
                    }
                    else
                    {
                        // The Graphics and the font are obtained once per layout, and only when
                        // some item needs its text measured.
                        if (graphics == null)
                        {
                            graphics = base.CreateGraphics().Graphics;
                            font = this.Font;
                            // The space width feeds InitCommandPaint's text gap, and the padding
                            // after text is the width of "W" in text-only mode or half of it
                            // otherwise.
                            this.spaceSize = graphics.MeasureString(" ", font).ToSize();
                            xGapText = graphics.MeasureString("W", font).ToSize().Width;
                            if (!textOnly)
                            {
                                xGapText /= 2;
                            }
                        }
                        // Example with images shown on a horizontal bar: text measuring 30 pixels
                        // and a "W" of 12 give 30 + 6 = 36, and a Selector then adds SelectorBox.
                        if ((command.Style & CommandStyles.OwnerDraw) == CommandStyles.None)
                        {
                            SizeF ef = graphics.MeasureString(command.Text, font);
                            size = ef.ToSize();
                            length = size.Width + xGapText;
                        }
                        else
                        {
                            // Owner-drawn commands are measured by the collection's OnMeasureItem;
                            // for ChildImage commands, the value at the selected sub-command index
                            // is passed instead of the command ID.
                            int commandId = command.ID;
                            if ((command.Style & CommandStyles.ChildImage) != CommandStyles.None)
                            {
                                commandId = command.SubCommands[command.SubCommands.SelectedIndex];
                            }
                            MeasureItemCmdEventArgs e = new MeasureItemCmdEventArgs(graphics, font, commandId, 0);
                            this.commands.OnMeasureItem(e);
                            if (vertical)
                            {
                                length = e.ItemHeight;
                            }
                            else
                            {
                                length = e.ItemWidth;
                            }
                        }
                    }
                    if (((command.Style & CommandStyles.Selector) != CommandStyles.None) && !textOnly)
                    {
                        length += selectorBox;
                    }
                }
                // Each item spans the strip's thickness, and the next item starts one pixel past
                // this one's end. Example: Left 2 with length 36 covers x 2-37, and the next item
                // starts at 39.
                if (vertical)
                {
                    item.bounds = new Rectangle(rect.X, rect.Y, rect.Width, length);
                    rect.Y = item.bounds.Bottom + 1;
                }
                else
                {
                    item.bounds = new Rectangle(rect.X, rect.Y, length, rect.Height);
                    rect.X = item.bounds.Right + 1;
                }
            }
            if (graphics != null)
            {
                graphics.Dispose();
            }
        }

        /// <summary>
        /// Builds the drawing state for one paint pass and returns ComboEdit and Toolbar, plus Horz
        /// unless flag d is set; text-only mode adds ShowTextOnly to the style. The brushes and
        /// pens created with new here are released through paint by the caller.
        /// </summary>
        private CommandPaintFlags InitCommandPaint(out CommandPaint paint)
        {
            Color darkColor;
            Color lightColor;
            CommandPaintFlags paintFlags;
            Color backColor = this.BackColor;
            PaintUtils.GetDarkerShades(backColor, out darkColor, out lightColor);
            paint.painterBack = this;
            paint.brushBack = new SolidBrush(backColor);
            paint.penSeparatorDark = new Pen(darkColor);
            paint.penSeparatorLight = new Pen(lightColor);
            paint.fontText = this.Font;
            paint.xGapText = this.spaceSize.Width / 2;
            paint.brushText = SystemBrushes.ControlText;
            paint.brushTextDisabled = new SolidBrush(SystemColors.GrayText);
            paint.cmdStyle = CommandStyles.None;
            paint.imageGap = 0;
            if ((this.flags & ToolBarFlags.b) != 0)
            {
                paint.cmdStyle |= CommandStyles.ShowTextOnly;
            }
            paintFlags = CommandPaintFlags.ComboEdit | CommandPaintFlags.Toolbar;
            if ((this.flags & ToolBarFlags.d) == 0)
            {
                paintFlags |= CommandPaintFlags.Horz;
            }
            return paintFlags;
        }

        /// <summary>
        /// Centers the item strip across the bar's thickness, indents it along the axis by the
        /// painter's gap, then sets its size to SizeFull. Example, horizontal: a height of 28 and a
        /// SizeFull height of 22 move the strip down 3 and right by SizeGap.Width.
        /// </summary>
        private void PositionItemsRect(ref Rectangle rect)
        {
            Size sizeFull = this.commands.Painter.SizeFull;
            Size sizeGap = this.commands.Painter.SizeGap;
            if ((this.flags & ToolBarFlags.d) != 0)
            {
                int xOffset = (rect.Width - sizeFull.Width) / 2;
                rect.X += xOffset;
                rect.Y += sizeGap.Height;
            }
            else
            {
                int yOffset = (rect.Height - sizeFull.Height) / 2;
                rect.X += sizeGap.Width;
                rect.Y += yOffset;
            }
            rect.Size = sizeFull;
        }

        /// <summary>
        /// Writes count new placeholder items built with -1, starting at start; target must be
        /// large enough to hold them.
        /// </summary>
        private void FillEmptyItems(ToolBarItem[] target, int start, int count)
        {
            for (int i = 0; i < count; i++)
            {
                target[start] = new ToolBarItem(this, -1);
                start++;
            }
        }

        /// <summary>
        /// Replaces the items with one per entry of commandIds, in order, and lays them out; unlike
        /// SetItems, it neither sets flag c nor repaints.
        /// </summary>
        void IToolBar.Init(int[] commandIds)
        {
            int length = commandIds.Length;
            this.items = new ToolBarItem[length];
            for (int i = 0; i < length; i++)
            {
                this.items[i] = new ToolBarItem(this, commandIds[i]);
            }
            this.RecalcLayout();
        }

        bool IToolBar.HasItems =>
            (this.items != null);

        /// <summary>
        /// Setting the collection attaches OnCommandChange to its CommandChange event.
        /// </summary>
        ICommandCollection IToolBar.Commands
        {
            get => 
                this.commands;
            set
            {
                this.commands = value;
                this.commands.CommandChange += new CommandEventHandler(this.OnCommandChange);
            }
        }

        /// <summary>
        /// Reflects flag c, which SetItems and the indexer also set, and which decides whether
        /// Serialize writes the items.
        /// </summary>
        bool IToolBar.Dirty
        {
            get => 
                ((this.flags & ToolBarFlags.c) != 0);
            set
            {
                if (value)
                {
                    this.flags |= ToolBarFlags.c;
                }
                else
                {
                    this.flags &= ~ToolBarFlags.c;
                }
            }
        }

        ICollection IToolBar.Items =>
            this.items;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Length =>
            this.items.Length;

        /// <summary>
        /// The collection's font when it has one, otherwise the ambient font; RecalcLayout measures
        /// text with it, so item widths follow it only after the next layout.
        /// </summary>
        private Font Font
        {
            get
            {
                Font font = this.commands.Font;
                if (font != null)
                {
                    return font;
                }
                return base.Ambient.AmbientFont;
            }
        }

        /// <summary>
        /// Stored inverted in flag b; the setter neither lays out nor repaints.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowImages
        {
            get => 
                ((this.flags & ToolBarFlags.b) == 0);
            set
            {
                if (value)
                {
                    this.flags &= ~ToolBarFlags.b;
                }
                else
                {
                    this.flags |= ToolBarFlags.b;
                }
            }
        }

        /// <summary>
        /// Setting an item binds it to this bar, lays out again and sets flag c for Serialize; it
        /// does not repaint.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public ToolBarItem this[int n]
        {
            get => 
                this.items[n];
            set
            {
                this.items[n] = value;
                value.ToolBar = this;
                this.RecalcLayout();
                this.flags |= ToolBarFlags.c;
            }
        }

        protected override DockBorder DefaultDockBorder
        {
            get
            {
                return DockBorder.None;
            }
        }

        protected override DockArea DefaultDock
        {
            get
            {
                return DockArea.Top;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CommandCollection Commands =>
            (this.commands as CommandCollection);

        public override string ToString()
        {
            return "ToolBar";
        }

        /// <summary>
        /// Drops all items through SetItems(null), leaving items null.
        /// </summary>
        public void Clear()
        {
            this.SetItems(null);
        }

        /// <summary>
        /// Removes up to count items starting at position; a range past the end is clipped, and a
        /// position at or past the end does nothing. Example: with 5 items, RemoveAt(3, 4) keeps
        /// items 0-2.
        /// </summary>
        public void RemoveAt(int position, int count)
        {
            int length = this.items.Length;
            if (position >= length)
            {
                return;
            }
            int end;
            if ((position + count) > length)
            {
                end = length;
            }
            else
            {
                end = position + count;
            }
            count = end - position;
            ToolBarItem[] itemArray = new ToolBarItem[length - count];
            Array.Copy(this.items, 0, itemArray, 0, position);
            Array.Copy(this.items, end, itemArray, position, length - end);
            this.SetItems(itemArray);
        }

        public void RemoveAt(int position)
        {
            this.RemoveAt(position, 1);
        }

        /// <summary>
        /// Inserts item at position, clamped to the end, so Insert(7, item) on 2 items appends it.
        /// On a null array it builds position + 1 placeholders, puts item last and returns without
        /// layout, repaint or flag c.
        /// </summary>
        public void Insert(int position, ToolBarItem item)
        {
            item.ToolBar = this;
            if (this.items == null)
            {
                this.items = new ToolBarItem[position + 1];
                this.FillEmptyItems(this.items, 0, position + 1);
                this.items[position] = item;
                return;
            }
            int length = this.items.Length;
            position = Math.Min(position, length);
            ToolBarItem[] newItems = new ToolBarItem[length + 1];
            Array.Copy(this.items, 0, newItems, 0, position);
            if (position < length)
            {
                Array.Copy(this.items, position, newItems, position + 1, length - position);
            }
            newItems[position] = item;
            item.ToolBar = this;
            this.SetItems(newItems);
        }

        public int FindCommand(CommandId id)
        {
            return this.FindCommand((int) id);
        }

        /// <summary>
        /// Returns the position of the first item whose CommandId equals id, or -1 when there is
        /// none or items is null.
        /// </summary>
        public int FindCommand(int id)
        {
            if (this.items == null)
            {
                return -1;
            }
            int index = 0;
            ToolBarItem[] items = this.items;
            int i = 0;
            while (i < items.Length)
            {
                ToolBarItem item = items[i];
                if (item.CommandId == id)
                {
                    return index;
                }
                index++;
                i++;
            }
            return -1;
        }
    }
}
