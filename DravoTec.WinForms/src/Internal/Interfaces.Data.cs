using System.ComponentModel;
using System.Drawing;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// The values of a chart: Y, X and YFrom arrays of Series x Points.
	/// </summary>
	public interface IData
	{
		bool InterpolateHidden { get; }
		int Points { get; set; }
		int RealTimeDataOffset { get; }
		int RealTimeHeadPosition { get; }
		int RealTimeLabelOffset { get; }
		int Series { get; set; }
		/// <summary>
		/// Indexed as [series, point]. The one-argument indexer of IDataArray takes only a point.
		/// </summary>
		IDataArray X { get; }
		IDataArray Y { get; }
		IDataArray YFrom { get; }
		int GetPointIndex(int point);
		int GetPointIndexFromOffset(int offset);
		double GetPointTotal(int point, out double positive, out double negative);
		SeriesAttributesCollection GetSeriesAttributes();
		double GetSeriesTotal(int series, out double max, out double min);
		ILabelCollection GetValuesLegend(bool force);
		bool IsHidden(int series, int point);
		void ResumeUpdate();
		void SuspendUpdate();
	}

	public interface IDataEx : IData
	{
		IDataEx CompactedData { get; }
		void AdjustSize(IDataArrayEx array, int series, int point);
		void Clear();
		bool CommitChanges();
		void FitNewValue(int series, int point, bool isX, double value);
		void RandomIfNeeded(RandomFlags flags);
		void RecalculateScale();
		void ReorderSeries(int[] order);
		void ShiftData(int count);
	}

	public interface IDataArrayEx : IDataArray
	{
		CompactFormulaHandler CompactFormula { get; }
		IDataEx Data { get; set; }
		void Clear();
		void RemoveSeries(int index);
		void ReorderSeries(int[] indices);
		void SetSize(int seriesCount, int pointCount, bool allocHidden);
		void ShiftData(int n);
	}

	/// <summary>
	/// A source of rows the chart reads its data from.
	/// </summary>
	public interface IDataProvider
	{
		int Count { get; }
		object Current { get; }
		DataProviderFlags Flags { get; }
		int Position { get; set; }
		event DataChangedEventHandler DataChanged;
		PropertyDescriptorCollection GetItemProperties();
		bool MoveNext();
	}

	public interface IDataProviderEx : IDataProvider
	{
		FieldUsage CurrentFieldUsage { get; set; }
		IDataProvider DataProvider { get; }
		bool DynamicSeriesIndex { get; }
		bool ForceRandomData { get; set; }
		int Points { get; set; }
		int Series { get; set; }
		object GetDataSource(Chart chart);
		PropertyDescriptorCollection PostColumnItems();
		void SetDataSource(object value);
		FieldMapCollection TransformFieldMap(FieldMapCollection map);
	}

	public interface IAssignDataProvider
	{
		/// <summary>
		/// Set-only: a host receives the provider but cannot read it back through this interface.
		/// </summary>
		IDataProvider DataProvider { set; }
	}

	/// <summary>
	/// The labels of a legend or an axis, by index.
	/// </summary>
	public interface ILabelCollection
	{
		int Count { get; }
		int CountNotEmpty { get; }
		bool IsEmpty { get; }
		string this[int index] { get; set; }
		void Clear();
		Size GetTextExtent(IGraphicsEx gx, Font font, bool multiLine, out bool hasText);
	}
}

namespace DravoTec.WinForms
{
	public interface IDataArray
	{
		bool HasData { get; }
		bool Shared { get; set; }
		double this[int series, int point] { get; set; }
		double this[int point] { get; set; }
	}

	/// <summary>
	/// Step and label calculations of an axis scale.
	/// </summary>
	internal interface AxisScaleData
	{
		/// <summary>
		/// range is only read. min and dif are ref, so the caller's values go in and may be
		/// overwritten.
		/// </summary>
		void ComputeTicks(double range, ref double min, ref double dif);
		string FormatValue(double value, ValueFormat valueFormat);
		/// <summary>
		/// xlab is ref, so the caller's flag is read and may be changed.
		/// </summary>
		double GetLabelPosition(double a, double b, double labelStep, ref bool xlab);
		/// <summary>
		/// first and useTailY are out and always assigned by an implementation. fix is ref, so its
		/// value goes in and may come back changed.
		/// </summary>
		double GetLabelValue(double value, double step, out bool first, out bool useTailY, ref double fix);
		bool HasDataSource();
		/// <summary>
		/// a and b are ref, so the range may be adjusted in place.
		/// </summary>
		void ScaleRange(ref double a, ref double b);
	}
}
