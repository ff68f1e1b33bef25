using System.Drawing;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// An extension of a chart (annotations, maps). ExtensionCollection calls the methods of
	/// IPaintX, IMouseX, IKeyboardX and IDataX by name, so those names must stay as they are.
	/// </summary>
	public interface IExtensionX
	{
		ExtensionInfo ExtensionInfo { get; }
		bool Attach(IContainerX container);
		IUIObject GetUIObjectFromString(string[] parts);
		bool InitializeCommands(CommandCollection commands);
	}

	public interface IPaintX
	{
		bool PaintAfter(IGraphicsEx gx, Rectangle plotRect, bool printing, int logX, int logY);
		bool PaintBackground(IGraphicsEx gx, Rectangle plotRect, bool printing, int logX, int logY);
		bool PaintBefore(IGraphicsEx gx, Rectangle plotRect, bool printing, int logX, int logY);
		bool PaintRecalc(IGraphicsEx gx, Rectangle plotRect, bool printing);
	}

	public interface IMouseX
	{
		bool MouseDown(MouseEventArgs e);
		bool MouseMove(MouseEventArgs e);
		bool MouseUp(MouseEventArgs e);
	}

	public interface IKeyboardX
	{
		bool KeyDown(KeyEventArgs e);
		bool KeyUp(KeyEventArgs e);
		bool SetFocus(bool focus);
	}

	public interface IDataX
	{
		bool DataChanged();
	}
}
