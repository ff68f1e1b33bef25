#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Resources;

using DravoTec.WinForms.Internal;

#endregion

namespace DravoTec.WinForms
{
	/// <summary>
	/// The resource set a command collection reads its command table from, and the reader open on
	/// the table. Resource commands are created lazily, so the reader stays open until Dispose.
	/// </summary>
	internal struct CommandResourceData
	{
		internal ResourceSet resources;
		internal MemoryStream memoryStream;
		internal BinaryReader binaryReader;
	}

	// Command
	/// <summary>
	/// A command of the toolbar and the menus.
	/// </summary>
	/// <remarks>
	/// The command table (the "Commands" entry of the resource set given to
	/// CommandCollection.Init or Merge, a byte[] or its base64 string) is little-endian Int32s:
	/// <code>
	/// count                          number of records; Init reads it, Merge is told it
	/// record[count], back to back:
	///   style                        CommandStyles
	///   state                        CommandStates
	///   image                        glyph index in the resource set's "Image" strip, -1 for none
	///   subCount                     number of sub-commands, 0 for none
	///   sub[subCount]                record index of each sub-command, -1 for a separator; for a
	///                                VirtualList command the item positions 0, 1, ... instead
	/// </code>
	/// Record i is the command whose ID is the collection's first ID plus i (29440 + i for the
	/// chart's own table, the first reserved ID for a merged table); its text is the string entry
	/// named i (invariant digits) of the same resource set. Sub-command record indexes become IDs
	/// the same way (a virtual list's positions stay as they are), and glyph indexes of a merged
	/// table are moved past the glyphs already loaded.
	/// </remarks>
	public sealed class Command : ICommand, IPersistable
	{
		public Command(int id)
		{
			mID = id;
			mImageIndex = -1;
		}

		internal Command(CommandCollection commands)
		{
			mCommands = commands;
			mImageIndex = -1;
		}

		internal Command(CommandCollection commands, int position, int id)
		{
			mCommands = commands;
			mPosition = position;
			mID = id;
			mImageIndex = -1;
		}

		/// <summary>
		/// Reads record <paramref name="record"/> of the command table; the command takes slot
		/// <paramref name="position"/>, ID <paramref name="idBase"/> + record and its glyph is moved
		/// by <paramref name="imageBase"/>.
		/// </summary>
		internal Command(CommandCollection commands, ref CommandResourceData resData, int position, int record, int idBase, int imageBase)
		{
			mCommands = commands;
			mPosition = position;
			mID = idBase + record;

			// Records differ in length, so the ones before this record are skipped from the start.
			BinaryReader reader = resData.binaryReader;
			reader.BaseStream.Position = 4;
			for (int i = 0; i < record; i++)
			{
				reader.BaseStream.Seek(12, SeekOrigin.Current);
				int skip = reader.ReadInt32();
				reader.BaseStream.Seek(skip * 4, SeekOrigin.Current);
			}

			mStyle = (CommandStyles)reader.ReadInt32();
			mState = (CommandStates)reader.ReadInt32();
			mImageIndex = reader.ReadInt32();
			if (mImageIndex != -1)
				mImageIndex += imageBase;
			int count = reader.ReadInt32();
			if (count != 0)
			{
				mSubCommands = new SubCommandCollection(this);
				for (int i = 0; i < count; i++)
				{
					int sub = reader.ReadInt32();
					// A virtual list's entries are item positions, kept as they are.
					mSubCommands.List.Add(sub == -1 || (mStyle & CommandStyles.VirtualList) != 0 ? sub : idBase + sub);
				}
			}
			mText = resData.resources.GetString(record.ToString(commands.Culture));
		}

		/// <summary>
		/// Joins the command to a collection at the given slot.
		/// </summary>
		internal void Configure(CommandCollection commands, int position)
		{
			mCommands = commands;
			mPosition = position;
			MarkChanged();
		}

		/// <summary>
		/// Marks the command to be saved with the collection, unless the collection ignores
		/// changes.
		/// </summary>
		internal void MarkChanged()
		{
			if (mCommands != null && mCommands.IsCommandActive(mID))
				mState |= CommandStates.Checked;
		}

		public int ID
		{
			get { return mID; }
		}

		public string Text
		{
			get { return mText; }
			set { mText = value; }
		}

		public CommandStyles Style
		{
			get { return mStyle; }
			set
			{
				mStyle = value;
				MarkChanged();
			}
		}

		public CommandStates State
		{
			get { return mState; }
			set { mState = value; }
		}

		public bool Enabled
		{
			get { return (mState & CommandStates.Unavailable) == 0; }
			set
			{
				if (value) mState &= ~CommandStates.Unavailable;
				else mState |= CommandStates.Unavailable;
			}
		}

		public bool Checked
		{
			get { return (mState & CommandStates.Selected) != 0; }
			set
			{
				if (value) mState |= CommandStates.Selected;
				else mState &= ~CommandStates.Selected;
			}
		}

		public int ImageIndex
		{
			get { return mImageIndex; }
			set
			{
				mImageIndex = value;
				MarkChanged();
			}
		}

		/// <summary>
		/// The IDs of the commands this command offers as a menu or list; -1 is a separator.
		/// </summary>
		public SubCommandCollection SubCommands
		{
			get
			{
				if (mSubCommands == null)
					mSubCommands = new SubCommandCollection(this);
				return mSubCommands;
			}
		}

		internal int Position
		{
			get { return mPosition; }
		}

		// ICommand implementation
		ICommandCollection ICommand.Commands { get { return mCommands; } }
		int ICommand.ParentIndex { get { return mParentIndex; } }
		int ICommand.Position { get { return mPosition; } }
		ISubCommandList ICommand.SubCommands { get { return SubCommands; } }

		// IPersistable implementation
		void IPersistable.Serialize(bool isWriting, IPersistBase persistence)
		{
			persistence.Serialize("Position", ref mPosition, 0);
			persistence.Serialize("ID", ref mID, 0);
			persistence.Serialize("Text", ref mText);
			mStyle = (CommandStyles)persistence.Serialize("Style", mStyle, CommandStyles.None);
			mState = (CommandStates)persistence.Serialize("State", mState, (CommandStates)0);
			persistence.Serialize("ImageIndex", ref mImageIndex, -1);
			persistence.Serialize("ParentIndex", ref mParentIndex, 0);
			int[] subCommands = (isWriting && mSubCommands != null) ? mSubCommands.List.ToArray() : null;
			subCommands = (int[])persistence.Serialize("SubCommands", subCommands, null, ObjFlags.Array);
			if (!isWriting)
				mSubCommands = (subCommands == null) ? null : new SubCommandCollection(this, subCommands);
		}

		internal void SetParentIndex(int parentIndex)
		{
			mParentIndex = parentIndex;
		}

		internal CommandCollection Collection
		{
			get { return mCommands; }
		}

		// private
		private CommandCollection mCommands;
		private int mPosition;
		private int mParentIndex;
		private int mID;
		private string mText;
		private CommandStyles mStyle;
		private CommandStates mState;
		private int mImageIndex;
		private SubCommandCollection mSubCommands;
	}

	// SubCommandCollection
	/// <summary>
	/// The IDs of the commands a command offers as a menu, selector or list; -1 is a separator.
	/// </summary>
	public sealed class SubCommandCollection : ISubCommandList
	{
		internal SubCommandCollection(Command owner)
		{
			mOwner = owner;
			mList = new List<int>();
		}

		internal SubCommandCollection(Command owner, int[] ids)
		{
			mOwner = owner;
			mList = new List<int>(ids);
		}

		internal List<int> List
		{
			get { return mList; }
		}

		public int Count
		{
			get { return mList.Count; }
		}

		public int this[int index]
		{
			get { return mList[index]; }
		}

		/// <summary>
		/// The position of the chosen entry; a virtual list keeps the negated item here.
		/// </summary>
		public int SelectedIndex
		{
			get { return mSelectedIndex; }
			set { mSelectedIndex = value; }
		}

		public int IndexOf(int id)
		{
			return mList.IndexOf(id);
		}

		public void Add(int id)
		{
			mList.Add(id);
			mOwner.MarkChanged();
		}

		public void AddRange(int[] ids)
		{
			mList.AddRange(ids);
			mOwner.MarkChanged();
		}

		public void Insert(int index, int id)
		{
			mList.Insert(index, id);
			mOwner.MarkChanged();
		}

		public void RemoveAt(int index)
		{
			mList.RemoveAt(index);
			mOwner.MarkChanged();
		}

		/// <summary>
		/// Makes the slot <paramref name="index"/> the parent of every listed command of the
		/// owner's collection.
		/// </summary>
		public void SetParentIndex(int index)
		{
			ICommandCollection commands = mOwner.Collection;
			foreach (int id in mList)
			{
				if (id == -1) continue;
				int position = commands.GetCommandIndexFromID(id);
				if (position != -1)
					commands.GetCommandFromIndex(position).SetParentIndex(index);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return mList.GetEnumerator();
		}

		// private
		private Command mOwner;
		private List<int> mList;
		private int mSelectedIndex;
	}

	// CommandEnumerator
	/// <summary>
	/// Enumerates the commands of a collection by slot, creating resource commands on the way.
	/// </summary>
	internal sealed class CommandEnumerator : IEnumerator
	{
		internal CommandEnumerator(CommandCollection commands)
		{
			mCommands = commands;
			mIndex = -1;
		}

		public object Current
		{
			get { return mCommands.GetCommand(mIndex); }
		}

		public bool MoveNext()
		{
			return ++mIndex < mCommands.Count;
		}

		public void Reset()
		{
			mIndex = -1;
		}

		// private
		private CommandCollection mCommands;
		private int mIndex;
	}
}
