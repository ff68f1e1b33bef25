/*
 * Keeps an array of Command objects: the first mResCount are built lazily from the serialized
 * "Commands" blob of a resource set, and later ones are appended by Add, AddRange or Merge.
 * Command IDs map to positions in two ways: IDs in the resource range are an offset from mCmdBase,
 * and any other ID is found by scanning the appended slots. One horizontal image strip, mCmdW
 * pixels per glyph, is shared with the painter and is loaded either in Init or later by
 * DelayedInit. Pushing a command updates selection state for two-state, group and list-item
 * commands and raises CommandChange and CommandEvent. Init has to run before lookups, because it
 * sets the base ID, the counts and the reader that lazy construction depends on.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Collections.Generic;

using DravoTec.WinForms.Internal;

using Marshal = System.Runtime.InteropServices.Marshal;

#endregion

namespace DravoTec.WinForms
{
	// CommandCollection
	public sealed class CommandCollection : MarshalByRefObject,
		System.Collections.ICollection, ICommandCollection, IDisposable, IPersistable
	{
		/// <summary>
		/// Gets and sets the static command UI manager.
		/// This is being used when a command menu is shown.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static ICommandUI CmdUI
		{
			get { return sCmdUI; }
			set
			{
				sCmdUI = value;
				// The value must be non-null, since IsClient is read from it; sIsClient is shared
				// by every collection and decides whether Init loads the image at once and whether
				// CommandChange is raised.
				sIsClient = sCmdUI.IsClient;
				PaintXP.CommandUi = value;
			}
		}

		// public
		public CommandCollection()
		{
			mPainter = new PaintXP();
			mCulture = CultureInfo.InvariantCulture;
			mFlags = CommandFlags.Interactive;
		}

		// IDisposable implementation
		public void Dispose()
		{
			// Releases the painter and the image strip, then closes the reader and the stream left
			// open by the last Init.
			if (mPainter != null)
			{
				mPainter.Dispose();
				mPainter = null;
			}
			if (mImage != null)
			{
				mImage.Dispose();
				mImage = null;
			}
			if (mResSet.binaryReader != null)
			{
				mResSet.binaryReader.Close();
				mResSet.memoryStream.Close();
			}
		}

		// IPersistable implementation
		void IPersistable.Serialize(bool isWriting, IPersistBase persistence)
		{
			// Designer persistence skips everything here, including the flags, the commands and
			// the picture.
			if ((persistence.Flags & PersFlags.Designer) != 0)
				return;

			mFlags = (CommandFlags)persistence.Serialize("Flags", mFlags, CommandFlags.Interactive);
			// Commands are persisted only after IsCommandActive has marked something dirty.
			if ((mFlags & (CommandFlags.Modified | CommandFlags.Pending)) != 0)
			{
				if (isWriting)
				{
					int count = mCount;
					// Modified means a command in the resource range changed, so writing starts at
					// 0; Pending alone starts at mResCount. For example, with mResCount 40 and
					// mCount 45, only slots 40 to 44 are written.
					int start = ((mFlags & CommandFlags.Modified) != 0) ? 0 : mResCount;
					persistence.Serialize("CommandCount", ref mCount, 0);

					for (int i = start; i < count; i++)
					{
						Command command = mCommands[i];
						if (command == null) continue;
						// Only commands whose state includes Checked are written; null slots left
						// by Remove are skipped.
						if ((command.State & CommandStates.Checked) != 0)
							persistence.Serialize("Command", command, null, ObjFlags.None);
					}

					// A trailing Command created with -1 ends the list, because the read loop
					// stops at a command whose Position is -1.
					persistence.Serialize("Command", new Command(this, -1, 0), null, ObjFlags.None);
				}
				else
				{
					int count = 0;
					persistence.Serialize("CommandCount", ref count, 0);
					// The array grows to the stored count, but mCount takes that count even when
					// it is smaller than the current one.
					if (count > mCount)
						ResizeCommands(count);
					mCount = count;

					for (;;)
					{
						Command command = new Command(this);
						persistence.Serialize("Command", command, "Command", ObjFlags.None);
						if (command.Position == -1) break;
						// Each read command goes into the slot named by its own Position and
						// overwrites whatever is there.
						mCommands[command.Position] = command;
					}
				}
			}

			// The picture is stored only once ReplaceImage or AppendImage has set ImageChanged.
			if ((mFlags & CommandFlags.ImageChanged) != 0)
				persistence.Serialize("Picture", ref mImage);
		}

		// protected & private
		private Image LoadImage(string id)
		{
			// Reads from whichever resource set Init or Merge installed last.
			return (Image)mResSet.resources.GetObject(id);
		}

		private void ApplyImage()
		{
			// The strip is loaded only once; the cell height comes from the image height, and the
			// width comes from mCmdW as set by Init.
			if (mImage == null) mImage = LoadImage("Image");
			Size size = mImage.Size;
			mCmdH = size.Height;
			mPainter.SetImage(mImage, mCmdW, mCmdH);
		}

		/// <summary>
		/// Copies the first mCount entries into a fresh array, so count must be at least mCount.
		/// </summary>
		private void ResizeCommands(int count)
		{
			Command[] commands = new Command[count];
			if (mCommands != null)
				System.Array.Copy(mCommands, 0, commands, 0, mCount);
			mCommands = commands;
		}

		internal bool IsIndexInRange(int id)
		{
			// Both ends are inclusive.
			return (id >= mCmdBase) && (id <= mCmdLast);
		}

		/// <summary>
		/// Returns false and marks nothing while SuppressDirty is set. Otherwise it sets Modified
		/// for IDs in the resource range and Pending for other IDs, and Serialize uses these flags
		/// to choose where writing starts.
		/// </summary>
		internal bool IsCommandActive(int id)
		{
			if ((mFlags & CommandFlags.SuppressDirty) != 0) return false;
			if (IsIndexInRange(id))
				mFlags |= CommandFlags.Modified;
			else
				mFlags |= CommandFlags.Pending;
			return true;
		}

		internal CultureInfo Culture { get { return mCulture; } }

		// ICommandCollection implementation
		ICommandPaint ICommandCollection.Painter
		{
			get { return mPainter; }
			set { mPainter = value; }
		}

		/// <summary>
		/// Returns true only when this call loaded the image. A non-client caller that does not
		/// pass format leaves the image unloaded.
		/// </summary>
		bool ICommandCollection.DelayedInit(bool format)
		{
			if (mImage != null) return false;
			if (sIsClient || format)
			{
				ApplyImage();
				return true;
			}
			return false;
		}

		void ICommandCollection.Init(ResourceSet resSet, int cmdW, int idStart, int idEnd, int reservedStart, ILinkHost linkHost)
		{
			ResourceSet lastSet = mResSet.resources;
			mResSet.resources = resSet;
			// The blob may be stored as a base64 string or as a raw byte array; both are decoded
			// to the same bytes.
			object obj = mResSet.resources.GetObject("Commands");
			// unit
			string text = obj as string;
			byte[] serialized;
			if (text != null)
				serialized = Convert.FromBase64String(text);
			else
				serialized = (byte[])obj;
			// /unit

			mResSet.memoryStream = new MemoryStream(serialized, false);
			// The reader stays in mResSet so that GetCommand can build resource commands from it
			// later.
			mResSet.binaryReader = new BinaryReader(mResSet.memoryStream);

			// A second Init with idStart -1 only refreshes texts; each is looked up by its index
			// formatted in mCulture, such as "0", "1" and so on.
			if (lastSet != null && idStart == -1)
			{
				// only the texts are reloaded
				for (int i = 0; i < mResCount; i++)
				{
					Command command = mCommands[i];
					if (command != null)
						command.Text = resSet.GetString(i.ToString(mCulture));
				}
				return;
			}

			// The first Int32 of the blob is the number of resource commands.
			mResCount = mResSet.binaryReader.ReadInt32();
			// A count already set by Add or by deserialization is kept.
			if (mCount == 0)
				mCount = mResCount;

			// fast commands
			mCmdBase = idStart;
			// An idEnd of -1 makes mResCount the upper bound of the range.
			mCmdLast = (idEnd == -1) ? mResCount : idEnd;
			// The reserved range starts empty at reservedStart and is extended by ReserveCommands.
			mCmdReservedBase = mCmdReservedLast = reservedStart;

			if (mCommands == null)
				mCommands = new Command[mCount];

			mCmdW = cmdW;
			// Clients load the image now; other callers defer it to DelayedInit.
			if (sIsClient) ApplyImage();

			mLinkHost = linkHost;
		}

		/// <summary>
		/// Swaps in another resource set and appends its image strip, then builds count commands
		/// from its blob and restores the previous resource state. The image must already exist,
		/// which DelayedInit(true) ensures.
		/// </summary>
		int ICommandCollection.Merge(ResourceSet resourceSet, int count)
		{
			// suck all commands and images into this collection
			((ICommandCollection)this).DelayedInit(true);
			ResourceSet lastSet = mResSet.resources;
			MemoryStream lastStream = mResSet.memoryStream;
			BinaryReader lastReader = mResSet.binaryReader;

			mResSet.resources = resourceSet;
			object obj = mResSet.resources.GetObject("Commands");

			// unit
			byte[] serialized;
			if (obj is string)
				serialized = Convert.FromBase64String((string)obj);
			else
				serialized = (byte[])obj;
			// /unit

			mResSet.memoryStream = new MemoryStream(serialized, false);
			mResSet.binaryReader = new BinaryReader(mResSet.memoryStream);

			int imageIndex;
			using (Image image = LoadImage("Image"))
			{
				// The result is the glyph offset of the merged strip; for example, an existing
				// width of 320 with mCmdW 16 gives 20.
				imageIndex = AppendImage(image);
			}

			int cmdX = ((ICommandCollection)this).ReserveCommands(count);
			int lastCount = mCount;
			ResizeCommands(mCount + count);
			int delta;
			for (delta = 0; delta < count; delta++)
			{
				// Commands are constructed while the merged reader is active, because they read
				// through mResSet.
				Command command = new Command(this, ref mResSet, mCount, delta, cmdX, imageIndex);
				mCommands[mCount++] = command;
			}

			mResSet.memoryStream.Close();
			mResSet.binaryReader.Close();
			mResSet.resources = lastSet;
			mResSet.memoryStream = lastStream;
			mResSet.binaryReader = lastReader;

			// Selector parent indices are set in a second pass, once all merged commands are in
			// place.
			for (delta = 0; delta < count; delta++)
			{
				Command command = mCommands[lastCount + delta];
				if ((command.Style & CommandStyles.Selector) != 0)
					command.SubCommands.SetParentIndex(lastCount + delta);
			}
			return cmdX;
		}

		void ICommandCollection.Remove(int index)
		{
			// The argument is treated as an ID, not a position.
			int pos = GetCommandIndex(index);
			if (pos != -1)
			{
				mCommands[pos] = null;
				// The count shrinks only when the last slot is removed; earlier removals leave
				// null holes, which the scans skip.
				if (pos == mCount - 1)
					mCount--;
			}
		}

		ILinkHost ICommandCollection.LinkHost {get { return mLinkHost; }}

		int ICommandCollection.GetCommandIndexFromID(int id)
		{
			return GetCommandIndex(id);
		}
		/// <summary>
		/// For example, with mCmdBase 1000 and mResCount 50, ID 1010 gives position 10. ID 2000,
		/// and any ID below 1000, falls through to a scan of slots 50 to mCount-1 that compares
		/// each ID. Returns -1 if nothing matches.
		/// </summary>
		private int GetCommandIndex(int id)
		{
			int i, j;
			if (id >= mCmdBase)
			{
				i = id - mCmdBase;
				if (i < mResCount) return i;
			}
			for (j = mResCount; j < mCount; j++)
			{
				Command command = mCommands[j];
				if (command == null || command.ID != id)
					continue;
				return j;
			}
			return -1;
		}

		Command ICommandCollection.GetCommandFromIndex(int index)
		{
			return GetCommand(index);
		}
		internal Command GetCommand(int index)
		{
			Command command = mCommands[index];
			// The first access to an empty slot builds the command from the current reader and
			// caches it.
			if (command == null)
				mCommands[index] = command = new Command(this, ref mResSet, index, index, mCmdBase, 0);
			return command;
		}

		int ICommandCollection.ProcessPush(object wparam, int level, ICommand parentCommand, out int rootDepth)
		{
			return PushCommandInternal(wparam, level, parentCommand, out rootDepth);
		}
		/// <summary>
		/// For a virtual list, the item is selected as -level and -level is returned. For two-state
		/// or group commands, the previously selected peer is cleared and recorded in stackN and
		/// stackId, which stay -1 if there is none. The parent is then selected, and the returned
		/// ID depends on the case.
		/// </summary>
		internal int PushCommandInternal(
			object wparam, int level, ICommand parentCommand, out int rootDepth)
		{
			int id = parentCommand.ID;
			bool changed = false;
			int stackN = -1;
			int stackId = -1;
			int IDToReturn;
			rootDepth = 0;
			if ((parentCommand.Style & CommandStyles.VirtualList) != 0)
			{
				// set as selecting virtual
				parentCommand.SubCommands.SelectedIndex = -level;
				changed = true;
				IDToReturn = -level;
			}
			else
			{
				IDToReturn = id;
				if ((parentCommand.Style & (CommandStyles.TwoState | CommandStyles.Group)) != 0)
				{
					bool isGroup = (parentCommand.Style & CommandStyles.Group) != 0;
					ICommand listHead = (parentCommand.ParentIndex != 0) ? GetCommand(parentCommand.ParentIndex) : null;

					// A list item needs a non-zero ParentIndex, since listHead is enumerated here.
					// Its sibling IDs are resolved to positions, and the list head's ID is
					// returned.
					if ((parentCommand.State & CommandStates.ListItem) != 0)
					{
						foreach (object currentID in listHead.SubCommands)
						{
							int subID = (int)currentID;
							int index = GetCommandIndex(subID);
							ICommand command = GetCommand(index);
							if ((command.State & CommandStates.Selected) != 0)
							{
								stackN = index;
								stackId = subID;
								command.State &= ~CommandStates.Selected;
								break;
							}
						}
						parentCommand.State |= CommandStates.Selected;
						rootDepth = id;
						IDToReturn = listHead.ID;
					}
					else if ((parentCommand.State & CommandStates.Selected) != 0 && !isGroup)
					{
						parentCommand.State &= ~CommandStates.Selected;
					}
					else
					{
						// Level serves as the array position here. The walk goes backward to the
						// nearest GroupHead; for example, with level 7 and the head at 4,
						// rootDepth is 3.
						if (isGroup)
						{
							int i;
							for (i = level; i >= 0; i--)
							{
								ICommand command = GetCommand(i);
								if ((command.State & CommandStates.Selected) != 0)
								{
									command.State &= ~CommandStates.Selected;
									stackN = i;
									stackId = command.ID;
								}
								if ((command.Style & CommandStyles.GroupHead) == CommandStyles.GroupHead)
								{
									rootDepth = level - i;
									break;
								}
							}

							// If no selected peer lies before this command, the scan continues
							// forward until the next GroupHead or the first non-group command.
							if (stackN == -1)
							{
								for (i = level + 1; i < mCount; i++)
								{
									ICommand command = GetCommand(i);
									if ((command.Style & CommandStyles.GroupHead) == CommandStyles.GroupHead
										|| (command.Style & CommandStyles.Group) == 0)
										break;
									if ((command.State & CommandStates.Selected) != 0)
									{
										command.State &= ~CommandStates.Selected;
										stackN = i;
										stackId = command.ID;
										break;
									}
								}
							}
						}
						parentCommand.State |= CommandStates.Selected;
						// Position minus rootDepth is the group head, so its ID is returned; for a
						// lone two-state command, rootDepth is 0 and the command's own ID is
						// returned.
						IDToReturn = mCommands[parentCommand.Position - rootDepth].ID;
					}

					changed = true;
					// A selector list head mirrors the choice in its SelectedIndex, and it also
					// copies the glyph when it shows the child image.
					if (listHead != null && (listHead.Style & CommandStyles.Selector) != 0)
					{
						listHead.SubCommands.SelectedIndex = listHead.SubCommands.IndexOf(id);
						if ((listHead.Style & CommandStyles.ChildImage) != 0)
							listHead.ImageIndex = parentCommand.ImageIndex;
					}
				}
			}

			// CommandChange is raised only in client processes that have a subscriber.
			if (changed && sIsClient && CommandChange != null)
				OnCommandChange(wparam, parentCommand.Position, id, stackN, stackId);
			return IDToReturn;
		}

		/// <summary>
		/// Returns true only when the command has subcommands and no menu request was asked for,
		/// which tells the caller to show the menu itself. In every other case, CommandEvent is
		/// raised and false is returned.
		/// </summary>
		bool ICommandCollection.PushCommand(
			object wparam, int level, ICommand command, bool sendMenuRequest, IUIObject uiObject)
		{
			if (command == null) return false;
			int rootDepth;
			int newID = PushCommandInternal(wparam, level, command, out rootDepth);
			ISubCommandList list = command.SubCommands;

			if (list != null && list.Count != 0)
			{
				if (!sendMenuRequest)
					return true;
				OnCommandEvent(command.ID, newID, uiObject);
				return false;
			}

			OnCommandEvent(newID, rootDepth, uiObject);
			return false;
		}

		void ICommandCollection.PushCommand(object wparam, int level, ICommand command, Point p, CommandEventHandler handler, CommandMenuFlags flags)
		{
			if (((ICommandCollection)this).PushCommand(wparam, level, command, false, null))
			{
				((ICommandCollection)this).ShowCommandMenu(command, level, wparam, p, handler, flags, null);
			}
		}

		void ICommandCollection.ShowCommandMenu(ICommand cmd, int level, object source,
			Point p, CommandEventHandler handler, CommandMenuFlags flags, IUIObject uiObject)
		{
			// A null command means the one at position level; the static sCmdUI must already be
			// set.
			if (cmd == null)
				cmd = GetCommand(level);

			sCmdUI.ShowMenu(source, p, this, cmd, handler, flags, CommandEvent, uiObject);
		}

		/// <summary>
		/// Hands out blocks one after another; for example, with mCmdReservedLast at 500, a request
		/// for 10 returns 500 and moves the end to 510.
		/// </summary>
		int ICommandCollection.ReserveCommands(int count)
		{
			int result = mCmdReservedLast;
			mCmdReservedLast += count;
			return result;
		}

		void ICommandCollection.ResetReserved()
		{
			mCmdReservedLast = mCmdReservedBase;
		}

		/// <summary>
		/// Maps to SuppressDirty, which blocks both the dirty marking in IsCommandActive and the
		/// ImageChanged flag.
		/// </summary>
		bool ICommandCollection.IgnoreDirty
		{
			get 
			{
				return ((mFlags & CommandFlags.SuppressDirty) != 0); 
			}
			set
			{
			    if (value) mFlags |= CommandFlags.SuppressDirty;
				else mFlags &= ~CommandFlags.SuppressDirty;
			}
		}

		void ICommandCollection.OnCommandEvent(CommandsEventArgs args)
		{
			RaiseCommand(args);
		}
		internal void RaiseCommand(CommandsEventArgs args)
		{
			if (CommandEvent != null) CommandEvent(this, args);
		}

		/// <summary>
		/// The arguments are built only when someone is subscribed.
		/// </summary>
		private void OnCommandEvent(int newID, int rootDepth, IUIObject uiObject)
		{
			if (CommandEvent != null)
			{
				CommandsEventArgs args = new CommandsEventArgs(newID, rootDepth);
				args.uiObject = uiObject;
				CommandEvent(this, args);
			}
		}

		void ICommandCollection.OnCommandChange(
			object wparam, int parentID, int childID, int level, int origLevel)
		{
			OnCommandChange(wparam, parentID, childID, level, origLevel);
		}

		private void OnCommandChange(
			object wparam, int parentID, int childID, int level, int origLevel)
		{
			if (CommandChange != null)
				CommandChange(this, new CommandsEventArgs(wparam, parentID, childID, level, origLevel));
		}
	
		void ICommandCollection.OnDrawItem(Graphics gr, Font font, int id, int level,
			int l, int t, int w, int h, DrawItemCmdState cutoff, int count)
		{
			if (DrawItem != null)
				DrawItem(this, new DrawItemCmdEventArgs(gr, font, new Rectangle(
					l, t, w, h), id, cutoff, level, count));
		}

		void ICommandCollection.OnMeasureItem(MeasureItemCmdEventArgs e)
		{
			// Defaults of 18 by 18 are set first, so handlers can override them.
			e.ItemWidth = 18;
			e.ItemHeight = 18;
			if (MeasureItem != null)
				MeasureItem(this, e);
		}

		void ICommandCollection.OnRederItem(RenderItemCmdEventArgs e)
		{
			if (RenderItem != null)
				RenderItem(this, e);
		}

		Image ICommandCollection.LoadImage(string id)
		{
			return LoadImage(id);
		}

		bool ICommandCollection.IsReserved(int index)
		{
			// Both bounds are inclusive, so after reserving 500 to 509 the end value 510 also
			// counts as reserved.
			return (index >= mCmdReservedBase && index <= mCmdReservedLast);
		}

		// events
		private event CommandEventHandler CommandEvent;
		private event CommandEventHandler CommandChange;
		private event DrawItemCmdEventHandler DrawItem;
		private event MeasureItemCmdEventHandler MeasureItem;
		private event RenderItemCmdEventHandler RenderItem;

		event CommandEventHandler ICommandCollection.CommandEvent { add { CommandEvent += value; } remove { CommandEvent -= value; } }
		event CommandEventHandler ICommandCollection.CommandChange { add { CommandChange += value; } remove { CommandChange -= value; } }
		event DrawItemCmdEventHandler ICommandCollection.DrawItem { add { DrawItem += value; } remove { DrawItem -= value; } }
		event MeasureItemCmdEventHandler ICommandCollection.MeasureItem { add { MeasureItem += value; } remove { MeasureItem -= value; } }
		event RenderItemCmdEventHandler ICommandCollection.RenderItem { add { RenderItem += value; } remove { RenderItem -= value; } }

		// collection
		public Font Font
		{
			get { return mPainter.Font; }
			set { mPainter.Font = value; }
		}
		
		public Command this[CommandId commandID]
		{
			get { return this[(int)commandID]; }
		}
		
		/// <summary>
		/// Resource-range IDs are created on demand through GetCommand. Appended ones are returned
		/// as stored, and unknown IDs give null.
		/// </summary>
		public Command this[int commandID]
		{
			get
			{
				int pos;
				if (commandID >= mCmdBase)
				{
					pos = commandID - mCmdBase;
					if (pos < mResCount)
						return GetCommand(pos);
				}

				pos = GetCommandIndex(commandID);
				if (pos != -1) return mCommands[pos];
				return null;
			}
		}

		/// <summary>
		/// Replaces an image at a given index with the provided image.
		/// </summary>
		/// <param name="index">index of command image to replace</param>
		/// <param name="image">image to replace with</param>
		public void ReplaceImage(int index, Image image)
		{
			((ICommandCollection)this).DelayedInit(true);
			// Glyph index times mCmdW gives the x offset, and the strip is changed in place, so
			// the painter keeps the same image.
			if ((mFlags & CommandFlags.SuppressDirty) == 0)
				mFlags |= CommandFlags.ImageChanged;
			Graphics g = Graphics.FromImage(mImage);
			g.DrawImageUnscaled(image, mCmdW * index, 0, image.Width, mImage.Height);
			g.Dispose();
		}

		/// <summary>
		/// Appends an image to the command image strip
		/// and returns the index of its first glyph.
		/// </summary>
		/// <param name="image">the image to append</param>
		/// <returns>the index of the first glyph of the appended image</returns>
		public int AppendImage(Image image)
		{
			((ICommandCollection)this).DelayedInit(true);
			if ((mFlags & CommandFlags.SuppressDirty) == 0)
				mFlags |= CommandFlags.ImageChanged;
			// Builds a wider bitmap holding the old strip followed by the new one, disposes the
			// old strip, and hands the new one to the painter.
			int w0 = mImage.Width, h = mImage.Height, w = image.Width;
			Bitmap img = new Bitmap(w0 + w, h);
			Graphics g = Graphics.FromImage(img);
			g.DrawImageUnscaled(mImage, 0, 0, w0, h);
			g.DrawImageUnscaled(image, w0, 0, w, h);
			g.Dispose();
			mImage.Dispose();
			mImage = img;
			mPainter.SetImage(mImage, mCmdW, mCmdH);
			// Integer division gives the first new glyph; for example, a width of 320 with
			// 16-pixel cells gives index 20.
			return w0 / mCmdW;
		}

		public Image Image
		{
			get { return mImage; }
		}

		/// <summary>
		/// Adds the specified range of commands to this collection.
		/// </summary>
		/// <param name="items">An array of commands that designates items to be added to the collection.
		/// </param>
		public void AddRange(Command[] items)
		{
			// Growing once up front avoids a resize on each Add.
			ResizeCommands(mCount + items.Length);
			foreach (Command command in items) Add(command);
		}

		/// <summary>
		/// Adds the specified command to this collection.
		/// </summary>
		/// <param name="command">The command to be added to this collection.
		/// </param>
		public void Add(Command command)
		{
			// A full array grows by 10 slots; Configure gives the command its owner and position.
			if (mCommands == null || mCount == mCommands.Length)
				ResizeCommands(mCount + 10);
			mCommands[mCount] = command;
			command.Configure(this, mCount++);
		}

		/// <summary>
		/// Same as <see cref="System.Collections.ICollection"/>
		/// </summary>
		public void CopyTo(Command[] items, int index)
		{
			// Copies mCount slots, including null holes.
			System.Array.Copy(mCommands, 0, items, index, mCount);
		}

		/// <summary>
		/// Gets the number of command elements actually contained in this collection.
		/// </summary>
		/// <value>The number of commands in this collection.</value>
		public int Count
		{
			get { return mCount; }
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new CommandEnumerator(this);
		}

		void System.Collections.ICollection.CopyTo(System.Array array, int index)
		{
			System.Array.Copy(mCommands, 0, array, index, mCount);
		}

		bool System.Collections.ICollection.IsSynchronized
		{
			get { return mCommands.IsSynchronized; } 
		}

		object System.Collections.ICollection.SyncRoot
		{
			get { return mCommands.SyncRoot; } 
		}

		bool ICommandCollection.Interactive
		{
			get { return ((mFlags & CommandFlags.Interactive) != 0); }
			set { 
				if (value) mFlags |= CommandFlags.Interactive;
				else mFlags &= ~CommandFlags.Interactive;
			}
		}

		int ICommandCollection.GetGroupHead(ICommand command, out int delta)
		{
			ICommand head = null;

			// Walks backward from the command's position to the nearest GroupHead and reports the
			// distance in delta. If the command or a head is not found, it returns -1 with delta
			// 0.
			int indexOf = GetCommandIndex(command.ID);
			int commandIndex = indexOf;

			while (commandIndex >= 0)
			{
				head = GetCommand(commandIndex);
				if ((head.Style & CommandStyles.GroupHead) == CommandStyles.GroupHead)
				{
					delta = indexOf - commandIndex;
					return head.ID;
				}
				commandIndex--;
			}

			delta = 0;
			return -1;
		}

		#region Inner Types
		/// <summary>
		/// Modified and Pending choose the start index for writing in Serialize; InteractiveAlias
		/// has the same value as Interactive.
		/// </summary>
		[Flags]
		internal enum CommandFlags
		{
			None = 0,
			Modified = 1,
			ImageChanged = 2,
			Pending = 4,
			SuppressDirty = 0x10,
			Interactive = 0x20,
			InteractiveAlias = 0x20
		}
		#endregion
		
		// static 
		private static ICommandUI sCmdUI;
		private static bool sIsClient;

		// private
		private CultureInfo /*IFormatProvider*/ mCulture;
		private ILinkHost	mLinkHost;
		/// <summary>
		/// Holds the resource set, the stream and the reader that command construction reads
		/// through.
		/// </summary>
		private CommandResourceData mResSet;
		private int mCmdBase;
		private int mCmdReservedBase, mCmdReservedLast;
		private Command[] mCommands;
		private int mCount;
		/// <summary>
		/// The number of commands backed by resources, which occupy slots 0 to mResCount-1.
		/// </summary>
		private int mResCount;
		private int mCmdLast;
		private Image mImage;
		private int mCmdW;
		private int mCmdH;
		private CommandFlags mFlags;
		private ICommandPaint mPainter;
	}
}
