using System;
using System.Drawing;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// A gallery type: paints the series of one chart type.
	/// </summary>
	public interface IGalleryType
	{
		object GetAttr(int index, GalleryAttribute attribute, object value, PaintMarkBase paintMark);
		int GetNumSeries(int index);
		GalleryProp GetProperties(int index);
		void Paint(int index, PaintMarkBase paintMark, out int value1, out int value2);
		void Reset();
	}

	public interface IGalleryTypeEx : IGalleryType
	{
		void Activate(int index, bool on, int data, IDualData dualData);
		bool CanActivate(int index, int chooserIndex);
		bool ConvertData(int chooserIndex);
		void OverrideWizardValidation(ValidationInfo info);
		bool ScaleResize(int index, IGraphicsEx gx, ref Rectangle rect, bool recalc);
	}

	public interface IGalleryTypeHitTest
	{
		bool HitTest(int index, PaintMarkBase paintMark, int x, int y, out IUIObject uiObject);
	}

	/// <summary>
	/// Gives the sample data a gallery shows at design time.
	/// </summary>
	public interface IGalleryDesign
	{
		int DesiredPoints { get; }
		int DesiredSeries { get; }
		string GetLabel(int index);
		void GetRandomData(double[] data, Random random, int series, int seriesCount, int point, int pointCount);
		void SetRange(double min, double max);
	}

	/// <summary>
	/// A collection whose items the legend box lists.
	/// </summary>
	public interface ILegendItemCollection : ILegendBoxItemCollection
	{
		bool HasKeyLegends { get; }
		ILabelCollection Labels { get; }
		bool ShowInLegend { get; }
		void AfterLoop(PaintMarkBase paintMark);
		void BeforeLoop(PaintMarkBase paintMark, bool reverse, bool visibleOnly, ref bool done);
		int CountVisible();
		bool DrawLine(PaintMarkBase paintMark);
		bool GetHighlightArgs(Chart chart, int index, HighlightEventArgs args);
		Size GetTextExtent(IGraphicsEx gx, Font font, out bool multiLine, out Size keySize);
		bool NextItem(PaintMarkBase paintMark, bool first, out string key, out string text, out ILegendBoxItem item, out int index);
	}

	public interface ILegendItem : ILegendBoxItem
	{
		PointAttributes Attributes { get; }
	}

	/// <summary>
	/// The key legend label styles are kept under; every legend item collection is one.
	/// </summary>
	public interface ILegendBoxItemCollection
	{
	}
}

namespace DravoTec.WinForms
{
	/// <summary>
	/// Marks an item the legend box draws on its own line.
	/// </summary>
	public interface ILegendBoxItem
	{
	}
}
