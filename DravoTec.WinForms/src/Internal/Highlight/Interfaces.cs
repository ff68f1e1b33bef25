using System.Drawing;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal.Highlight
{
	/// <summary>
	/// Decides what is highlighted when the mouse moves over the chart, its legend or its data grid.
	/// </summary>
	public interface IHighlightManager
	{
		HighlightModes Mode { get; }
		IHighlightResolver Resolver { get; }
		event HighlightEventHandler Highlighted;
		void ApplyHighlight(AttributesBase attributes);
		Highlightable CanHighlight(HighlightType type, object data);
		void ClearHighlight(object sender);
		void GenerateEvent(HighlightEvent ev, IUIObject obj);
		HighlightState GetState(HighlightType type, object data);
		IUIObject GetUIObject(HighlightEventArgs e);
		void HighlightItem(object sender, HighlightEventArgs e);
		void Ignore(IHighlightSource source);
		int Lock(int n);
		void OnMouseEnter(IHighlightSource source);
		void OnMouseHover(object sender, IHighlightSource source);
		void OnMouseLeave(IHighlightSource source);
		void OnMouseMove(int x, int y, IHighlightSource source);
		void ShowHighlightedObject(IHitTestElement element, MouseButtons mouseButtons);
	}

	/// <summary>
	/// Tells, for the item under the mouse, which items are highlighted with it.
	/// </summary>
	public interface IHighlightResolver
	{
		Highlightable CanHighlight(HighlightType type, object item);
		HighlightingEventArgs GetHighlightingEventArgs();
		HighlightState GetState(HighlightType type, object item);
		bool OnKey(bool pressed, KeyEventArgs e);
	}

	public interface IHighlightObject
	{
		bool IsHighlight(Chart chart, object context, HighlightEventArgs e);
	}

	public interface IHighlightSource
	{
		bool IsHighlight(Chart chart, Point point, HighlightEventArgs e);
		void ResetMouse();
	}
}
