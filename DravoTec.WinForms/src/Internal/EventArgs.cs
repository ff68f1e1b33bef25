using System;
using System.Drawing;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// A command event of a command set: the command (nID) and its sub-item (nID2), what is asked
	/// (nNotify), and the fields a handler fills in.
	/// </summary>
	public class CommandsEventArgs : EventArgs
	{
		public int nID;
		public int nID2;
		public int nPos;
		public int nPos2;
		public CommandEventNotify nNotify;
		public bool bContinue;
		public Size size;
		public object control;
		public IUIObject uiObject;

		public CommandsEventArgs(int nID, int nID2)
		{
			this.nID = nID;
			this.nID2 = nID2;
		}

		/// <summary>
		/// A change of a command: the control that made it, the parent and child ids and the new and old
		/// levels.
		/// </summary>
		public CommandsEventArgs(object control, int nID, int nID2, int nPos, int nPos2)
		{
			this.control = control;
			this.nID = nID;
			this.nID2 = nID2;
			this.nPos = nPos;
			this.nPos2 = nPos2;
		}
	}

	/// <summary>
	/// Owner drawing of a command item.
	/// </summary>
	public class DrawItemCmdEventArgs : EventArgs
	{
		private Graphics graphics;
		private Font font;
		private Rectangle bounds;
		private int index;
		private DrawItemCmdState state;
		private int subIndex;
		private int param;

		public DrawItemCmdEventArgs(Graphics graphics, Font font, Rectangle bounds, int index, DrawItemCmdState state, int subIndex, int param)
		{
			this.graphics = graphics;
			this.font = font;
			this.bounds = bounds;
			this.index = index;
			this.state = state;
			this.subIndex = subIndex;
			this.param = param;
		}

		public Graphics Graphics
		{
			get { return graphics; }
		}

		public Font Font
		{
			get { return font; }
		}

		public Rectangle Bounds
		{
			get { return bounds; }
		}

		public int Index
		{
			get { return index; }
		}

		public DrawItemCmdState State
		{
			get { return state; }
		}

		public int SubIndex
		{
			get { return subIndex; }
		}

		public int Param
		{
			get { return param; }
		}
	}

	/// <summary>
	/// Measuring of an owner-drawn command item; handlers set ItemWidth and ItemHeight.
	/// </summary>
	public class MeasureItemCmdEventArgs : EventArgs
	{
		private Graphics graphics;
		private Font font;
		private int index;
		private int subIndex;
		private int itemWidth;
		private int itemHeight;

		public MeasureItemCmdEventArgs(Graphics graphics, Font font, int index, int subIndex)
		{
			this.graphics = graphics;
			this.font = font;
			this.index = index;
			this.subIndex = subIndex;
		}

		public Graphics Graphics
		{
			get { return graphics; }
		}

		public Font Font
		{
			get { return font; }
			set { font = value; }
		}

		public int Index
		{
			get { return index; }
		}

		public int SubIndex
		{
			get { return subIndex; }
		}

		public int ItemWidth
		{
			get { return itemWidth; }
			set { itemWidth = value; }
		}

		public int ItemHeight
		{
			get { return itemHeight; }
			set { itemHeight = value; }
		}
	}

	/// <summary>
	/// Rendering of a command item by its command set.
	/// </summary>
	public class RenderItemCmdEventArgs : EventArgs
	{
	}

	/// <summary>
	/// A change of the data a data provider reads.
	/// </summary>
	public class DataChangedEventArgs : EventArgs
	{
	}

	public delegate void CommandEventHandler(object sender, CommandsEventArgs e);
	public delegate void DrawItemCmdEventHandler(object sender, DrawItemCmdEventArgs e);
	public delegate void MeasureItemCmdEventHandler(object sender, MeasureItemCmdEventArgs e);
	public delegate void RenderItemCmdEventHandler(object sender, RenderItemCmdEventArgs e);
	public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);
}
