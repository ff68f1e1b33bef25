using System;
using System.Collections;
using System.Drawing;
using System.Resources;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// A command of the toolbar and the menus.
	/// </summary>
	public interface ICommand
	{
		bool Checked { get; set; }
		ICommandCollection Commands { get; }
		bool Enabled { get; set; }
		int ID { get; }
		int ImageIndex { get; set; }
		int ParentIndex { get; }
		int Position { get; }
		CommandStates State { get; set; }
		CommandStyles Style { get; }
		ISubCommandList SubCommands { get; }
		string Text { get; }
	}

	/// <summary>
	/// The ids of the commands a selector or list command offers.
	/// </summary>
	public interface ISubCommandList : IEnumerable
	{
		int Count { get; }
		int SelectedIndex { get; set; }
		/// <summary>
		/// Returns the command id at a position, and IndexOf maps an id back to its position.
		/// SelectedIndex is a position, not an id.
		/// </summary>
		int this[int index] { get; }
		int IndexOf(int id);
		void Insert(int index, int id);
		void RemoveAt(int index);
		void SetParentIndex(int index);
	}

	public interface ICommandCollection
	{
		Font Font { get; }
		bool IgnoreDirty { get; set; }
		bool Interactive { get; set; }
		ILinkHost LinkHost { get; }
		ICommandPaint Painter { get; set; }
		/// <summary>
		/// Takes a command id, while GetCommandFromIndex takes a table index. For built-in commands
		/// the id is 0x7300 plus the index, e.g. index 8 is id 0x7308.
		/// </summary>
		Command this[int id] { get; }
		event CommandEventHandler CommandChange;
		event CommandEventHandler CommandEvent;
		event DrawItemCmdEventHandler DrawItem;
		event MeasureItemCmdEventHandler MeasureItem;
		event RenderItemCmdEventHandler RenderItem;
		bool DelayedInit(bool format);
		Command GetCommandFromIndex(int index);
		/// <summary>
		/// Maps an id back to its table index, the inverse of GetCommandFromIndex.
		/// </summary>
		int GetCommandIndexFromID(int id);
		int GetGroupHead(ICommand command, out int delta);
		void Init(ResourceSet resSet, int cmdW, int idStart, int idEnd, int reservedStart, ILinkHost linkHost);
		bool IsReserved(int index);
		Image LoadImage(string id);
		int Merge(ResourceSet resourceSet, int count);
		void OnCommandChange(object wparam, int parentID, int childID, int level, int origLevel);
		void OnCommandEvent(CommandsEventArgs args);
		void OnDrawItem(Graphics gr, Font font, int id, int level, int l, int t, int w, int h, DrawItemCmdState state, int count);
		void OnMeasureItem(MeasureItemCmdEventArgs e);
		void OnRederItem(RenderItemCmdEventArgs e);
		int ProcessPush(object wparam, int level, ICommand parentCommand, out int rootDepth);
		bool PushCommand(object wparam, int level, ICommand command, bool sendMenuRequest, IUIObject uiObject);
		void PushCommand(object wparam, int level, ICommand command, Point p, CommandEventHandler handler, CommandMenuFlags flags);
		void Remove(int index);
		int ReserveCommands(int count);
		void ResetReserved();
		void ShowCommandMenu(ICommand command, int level, object source, Point p, CommandEventHandler handler, CommandMenuFlags flags, IUIObject uiObject);
	}

	/// <summary>
	/// Shows a command menu.
	/// </summary>
	public interface ICommandUI
	{
		bool IsClient { get; }
		Size MenuCheckSize { get; }
		Font MenuFont { get; }
		void ShowMenu(object owner, Point location, ICommandCollection commands, ICommand command, CommandEventHandler clickHandler, CommandMenuFlags flags, CommandEventHandler drawHandler, IUIObject uiObject);
	}

	/// <summary>
	/// Paints the commands of toolbars and menus.
	/// </summary>
	public interface ICommandPaint : IDisposable
	{
		Font Font { get; set; }
		int SelectorBox { get; }
		int SeparatorGap { get; }
		Size SizeFull { get; }
		Size SizeGap { get; }
		CommandPaintStyle Style { get; set; }
		void OnDrawItem(ICommandCollection commands, DrawItemCmdEventArgs e, CommandPaintFlags flags, ICommand command, int nCmd);
		void OnMeasureItem(ICommandCollection commands, MeasureItemCmdEventArgs e, CommandPaintFlags flags, ICommand command, int nCmd);
		/// <summary>
		/// r and cmdPaint are passed by ref, so the painter may change them and the caller sees the
		/// change.
		/// </summary>
		void Paint(ICommandCollection commands, IGraphicsEx gx, ref Rectangle r, CommandPaintFlags flags, ICommand command, HiliteFlags hiliteFlags, ref CommandPaint cmdPaint, int nCmd, int nParam);
		void SetImage(Image image, int width, int height);
		void SyncSystem(bool force, CommandStyles style);
	}

	public interface IUIPaint
	{
		Size CalcSize(int gap);
		/// <summary>
		/// r and cmdPaint are by ref here too and may come back changed.
		/// </summary>
		void PaintImage(IGraphicsEx gx, int image, HiliteFlags flags, CommandStates state, ref Rectangle r, ref CommandPaint cmdPaint);
	}
}
