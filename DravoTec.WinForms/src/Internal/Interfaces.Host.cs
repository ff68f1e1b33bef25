using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// Colors, font and layout services a chart gives the objects it displays.
	/// </summary>
	public interface IAmbientDisplay
	{
		Font AmbientFont { get; }
		Color GetElementColor(ElementColor element);
		int LogicalToPhysical(int value);
		void RecalcLayout();
		void Repaint();
		void ShowContextMenu(Point point, IUIObject uiObject, bool popup);
	}

	/// <summary>
	/// Adds what frame code needs on top of the display services: whether serialization is running,
	/// and margins.
	/// </summary>
	public interface IFrameAmbient : IAmbientDisplay
	{
		bool IsSerializing { get; }
		void GetMargins(ref Size topLeft, ref Size bottomRight);
		void UpdateMargin(RepaintFlags flags);
	}

	/// <summary>
	/// The owner of a frame: the frame lays out and paints its client through it.
	/// </summary>
	public interface IFrameClient : IFrameAmbient
	{
		void GetAdornmentInfo(ref AdornmentInfo info);
		void LayoutClient(BarLayoutEventArgs args, LayoutClientState state);
		void PaintClient(PaintBar paintBar, IGraphicsEx gx, ref Rectangle r);
	}

	/// <summary>
	/// The chart as seen by its axes, series, titles and other parts.
	/// </summary>
	public interface IAmbient : IFrameAmbient, ILinkHost
	{
		AttributesBase GlobalAttributes { get; }
		bool DesignMode { get; }
		bool HasEvent { get; }
		bool RightToLeft { get; }
		CultureInfo Culture { get; }
		IHighlightManager HighlightManager { get; }
		ILegendItemCollection[] LegendBoxItems { get; }
		ScaleInfoBase ScaleInfo { get; }
		bool IsSeriesStacked(int index);
		bool IsSeriesVisible(int index);
		Color GetDefaultSeriesColor(int index);
		/// <summary>
		/// The options page passes the id picked in a color picker and uses the result as the
		/// chart's back or plot-area color.
		/// </summary>
		Color GetPaletteColor(int index);
		ICommand GetCommand(CommandId id);
		/// <summary>
		/// Looked up by key; the options page takes its tab caption from the "General" entry.
		/// </summary>
		string GetStringFromTable(string key);
		void AfterUserChange();
		void GetSeriesAxes(int index, out AxisX axisX, out AxisY axisY);
		void PrepareGraphics(IGraphicsEx gx);
		void ReloadLegendBox();
		void RemoveSeriesAttributes(int count);
		void Repaint(RepaintFlags flags);
		void ReplaceAxis(Axis oldAxis, Axis newAxis);
		void SetFocus();
		bool ShowPropertiesDialog(object context, int pageNumber);
		void UpdateScaleInfo(IGraphicsEx gx, bool recalcResultData, Rectangle rc);
	}

	public interface IDataAmbient : IAmbient
	{
		ISite Site { get; }
		bool FitNewValue(Axis axis, int series, int index, double value);
		ILabelCollection GetValuesLegend(IData data, bool keys);
		PropertyDescriptorCollection GetDataSourceColumns(object dataSource);
		PropertyDescriptorCollection GetCurrentDataSourceColumns();
		SeriesAttributesCollection GetSeriesAttributes(IData data);
		void AdjustAxesScale();
		void ChangeDataSourceAtDesignTime();
		void DataChanged(IData data);
		void DataSizeChanged(IData data);
		void InvalidatePoint(int index, GalleryProp prop, bool doInvalidate, bool doLayout, int layoutFlags);
		void ReadFromDataProvider(IDataProvider provider);
		void ResetAxesScale();
		void ScrollPlotArea(int delta, bool horz, bool doRepaint);
		void SetData(DataValues data);
	}

	/// <summary>
	/// Resolves the hyperlinks and macros of the objects a chart shows.
	/// </summary>
	public interface ILinkHost
	{
		bool HasUrls { get; set; }
		int GetExtensionIndex(object extension);
		string ExpandMacros(string text, IUIObject hostObject);
		string GetCrossPostUrl(string url, string argument);
		string GetPostBackUrl(string argument, bool validate);
		string ResolveUrl(string url);
	}

	/// <summary>
	/// The chart as seen by its extensions.
	/// </summary>
	public interface IContainerX
	{
		CommandCollection Commands { get; }
		ContainerFlags Flags { get; }
		IFrame Frame { get; }
		ILicense License { get; }
		/// <summary>
		/// May be null, and the options page then disables its palette list. Otherwise the page
		/// lists the entries by position and maps the selected position back to this array, so the
		/// order must not change while the page is open.
		/// </summary>
		string[] PaletteNames { get; set; }
		Rectangle PlotArea { get; }
		bool ValidateSeriesGallery { get; set; }
		object Window { get; }
		void AddBar(IDockableBar bar, bool visible);
		LicenseTypes CheckExtension(string name, out string message);
		IPersistBase CreateBinaryReader(Stream stream);
		IPersistBase CreateBinaryWriter(Stream stream);
		Graphics CreateGraphics();
		Font DefaultFont();
		AttributesBase GetAttributesBase(int series, int point, object pointAttributes);
		IGalleryType GetGalleryObj(Gallery gallery);
		Color[] GetPaletteColors();
		void Invalidate(Rectangle area);
		void NavigateToHyperlink(ILink link, bool newWindow);
		void RemoveBar(IDockableBar bar);
		void SetDirty();
		bool SolveAttach(AttachOperation operation, ref int x, ref int y, ref double xValue, ref double yValue);
	}

	public interface IDualData
	{
		IDataEx Data { get; }
		bool DualData { get; set; }
		IDataEx RawData { get; }
		void PrepareRandomDataIfNeeded();
		bool RecalculateScaleIfNeeded();
	}

	public interface IPaintDCHost
	{
		IUIObject BuildUIObject(object obj);
	}

	public interface IRequiresAmbient
	{
		void SetAmbient(IAmbient ambient);
	}

	public interface IRequiresFrameAmbient
	{
		void SetAmbient(IFrameAmbient ambient);
	}

	public interface IRequiresIndex
	{
		void SetIndex(int index);
	}

	public interface ILink
	{
		string FinalUrl { get; }
	}

	public interface ILicense
	{
		int DaysRemaining { get; }
		bool Expired { get; }
		/// <summary>
		/// License checks look in Extra for a "caller=" marker; a null Extra counts as having no
		/// marker.
		/// </summary>
		string Extra { get; }
		string Message { get; }
		string Serial { get; }
		bool Trial { get; }
	}

	public interface ILicenseProvider
	{
		/// <summary>
		/// Called with a null second argument for the licensed type's own key, and with a caller's
		/// public key token for a key held for that caller. Return null when there is no key.
		/// Otherwise return license text, then CRLF, then the signature, which is parsed and
		/// verified afterwards.
		/// </summary>
		string GetLicenseKey(Type type, string version, ref LicenseFlags flags);
	}
}

namespace DravoTec.WinForms
{
	public interface IChartHost
	{
		void RaiseMouseClick(HitTestEventArgs e);
		void RaiseMouseDoubleClick(HitTestEventArgs e);
		void RaiseMouseDown(HitTestEventArgs e);
		void RaiseMouseMove(HitTestEventArgs e);
		void RaiseMouseUp(HitTestEventArgs e);
	}

	public interface IRepaintable
	{
		void Repaint();
	}
}
