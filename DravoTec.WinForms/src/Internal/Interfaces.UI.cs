using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DravoTec.WinForms.Internal.Highlight;
using DravoTec.WinForms.Internal.UI;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// What a hit test finds at a point.
	/// </summary>
	public interface IHitTestElement
	{
		object ContextData { get; }
		HitType HitType { get; }
	}

	/// <summary>
	/// A part of the chart the user can point at: it gives tooltips, values and a context menu.
	/// </summary>
	public interface IUIObject : IHitTestElement
	{
		int GetCommandMenu();
		string GetString(UIString uiString);
		object GetValue(UIValue uiValue);
		bool MouseTrack(int x, int y);
		void OnCommandEvent(object sender, CommandsEventArgs e, ref bool handled);
	}

	/// <summary>
	/// A UI object that can be dragged with the mouse.
	/// </summary>
	public interface IUIObjectTrack : IUIObject
	{
		UITrackDirection BeginMouseTrack(int x, int y);
		void EndMouseTrack(int x, int y);
		void MouseTracking(int x, int y);
	}

	public interface IHitTest
	{
		IHitTestElement HitTest(int x, int y);
	}

	public interface IUIObjPaint
	{
		void GetPaintLocation(out object target, out Rectangle rectTarget);
	}

	public interface IScrollBarContainer
	{
		void UpdateScrollPosition(EmbeddedScrollBar scrollBar);
	}

	internal interface ISettingsProvider
	{
		BaseTabPage[] GetPropGridCategories(OptionsDialog dialog);
	}

	public interface IToolTipProvider
	{
		string GetToolTip(Point point);
		bool PopToolTip();
	}

	/// <summary>
	/// The frame that docks the bars (toolbar, legend, data grid, titles) around a chart.
	/// </summary>
	public interface IFrame
	{
		IAdornment Background { get; set; }
		IAdornment Border { get; set; }
		bool FullBorder { get; }
		RECT Gaps { get; }
		bool HasSize { get; set; }
		int IgnoreLayout { get; set; }
		Rectangle InsideRectangle { get; }
		Point Origin { get; }
		void Add(IDockableBar bar, bool designMode);
		void AddObjectToShow(object objToShow);
		void BeginPaint(IGraphicsEx gx, ref Rectangle r, PaintBar paintBar, out LayoutFlag layoutPaint, out LayoutFlag layoutReset);
		void DeleteAll(bool disposing, object controlMain);
		void Dispose();
		void DoPaint(IGraphicsEx gx, ref Rectangle r, PaintBar paintBar, LayoutFlag layoutPaint);
		void EndPaint(IGraphicsEx gx, LayoutFlag layoutReset);
		IAdornment GetAdornmentInfo(ref AdornmentInfo info);
		PaintBar Paint(IGraphicsEx gx, ref Rectangle r, PaintBar paintBar);
		PaintBar PaintInClient(IGraphicsEx gx, ref Rectangle r, PaintBar paintBar);
		Bitmap PaintToBitmap(Size size, PaintBar paintBar);
		void PaintToGraphics(IGraphicsEx gx, ref Rectangle r, PaintBar paintBar);
		void PaintToMetafile(Metafile mf, Size size);
		void PostAdd(IDockableBar bar);
		void RecalcLayout(IGraphicsEx gx, LayoutFlag flags);
		void RemoveBar(IDockableBar bar);
		void SendBarEvent(BarEvent barEvent, object param);
	}

	/// <summary>
	/// A bar docked in the frame.
	/// </summary>
	public interface IDockableBar : IHitTest
	{
		object Control { get; }
		DockArea Dock { get; }
		int ExternalGap { get; }
		IFrame Frame { get; }
		bool Visible { get; set; }
		int ZOrder { get; }
		void AddToFrame(IFrame frame);
		int BarEvent(BarEvent barEvent, object param);
		bool Paint(PaintBar paintBar, ref PaintInfo paintInfo);
		bool PaintTest(PaintBar paintBar);
		void RecalcLayout(BarLayoutEventArgs e);
	}

	public interface IDockableBarMouse
	{
		void OnCancel();
		bool OnMouseDown(MouseEventArgs e);
		void OnMouseEnter();
		void OnMouseHover();
		void OnMouseLeave();
		bool OnMouseMove(MouseEventArgs e);
		bool OnMouseUp(MouseEventArgs e);
	}

	public interface IToolBar
	{
		ICommandCollection Commands { get; set; }
		bool Dirty { get; set; }
		bool HasItems { get; }
		ICollection Items { get; }
		void Init(int[] commands);
	}

	public interface IPainter
	{
		void Paint(IGraphicsEx gx, Rectangle r);
	}

	public interface IDataGridPart
	{
		void OnHighlight(object sender, HighlightEventArgs e);
	}

	/// <summary>
	/// A border or background the frame paints.
	/// </summary>
	public interface IAdornment : IDisposable
	{
		Color Color { get; set; }
		AdornmentFlags Flags { get; }
		IAdornmentHost Host { get; set; }
		void Draw(Graphics g, Rectangle rc, Color color);
		AdornmentFlags Draw(AdornmentItem item, IGraphicsEx gx, ref Rectangle r, ref AdornmentInfo info, ref PaintInfo paintInfo);
		void GetInternalOffset(IAdornment adornment, DockArea dock, out int x, out int y);
		void RecalcLayout(AdornmentItem item, ref Rectangle rOuter, ref Rectangle rInner, int param);
	}

	public interface IAdornmentHost
	{
		IFrameAmbient FrameAmbient { get; }
		void DrawElement(IGraphicsEx gx, AdornmentElement element, ref Rectangle r);
		object GetElementInfo(IGraphicsEx gx, AdornmentElement element);
		void OnAdornmentDirty(bool layout, bool rebind);
		void PaintBackground(ref PaintInfo paintInfo, ref Rectangle r, DockBorder mask);
		void RecalcLayout(bool rebind);
		void SetElementInfo(AdornmentElement element, object value);
	}
}

namespace DravoTec.WinForms.Adornments
{
	/// <summary>
	/// Marks an adornment that can be a chart's border.
	/// </summary>
	public interface IBorderAdornment
	{
	}

	/// <summary>
	/// Marks an adornment that can be a chart's background.
	/// </summary>
	public interface IBackgroundAdornment
	{
	}
}
