/*
 * Holds chart values in a jagged array indexed by series and then point, growing it on demand and
 * filling new slots with a hidden marker value. Writes go through the owning data object: it maps
 * the point offset, is asked to adjust size, and is told of each stored value. Reads map the point
 * through the same object and return the marker for slots outside the array. A shared array keeps
 * a single row that serves every series, and arrays built for X values start shared.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms {
	/// <summary>
	/// Data array.
	/// </summary>
	public class DataArray : IDataArrayEx, IPersistable {
		//
		// Private
		//
		const double	HiddenValue = 1e108;
		IDataEx			data;
		double[][]		array;
		bool			isXValue;
		CompactFormulaHandler	compactformula = CompactFormulas.Last;
		/// <summary>
		/// seriesCount and pointCount mirror the array's dimensions; SetSize, RemoveSeries, Clear
		/// and deserialization keep them in step.
		/// </summary>
		int				seriesCount;
		int				pointCount;
		bool			shared;
		
		//
		// Public
		//
		/// <summary>
		/// Constructor.
		/// </summary>
		public DataArray() {
		}
		
		//
		// Internal
		//
		protected internal DataArray(IDataEx data, bool isXValue) : this() {
			this.data = data;
			this.isXValue = isXValue;
			this.shared = isXValue;
		}

		//
		// Used by Serializer.
		//
		void IPersistable.Serialize(bool flag, IPersistBase obj) {
			array = (double[][])obj.Serialize("Data", array, null, ObjFlags.Array|ObjFlags.DblArray);
			obj.Serialize("IsXValue", ref isXValue, false);
			
			obj.Serialize("Shared", ref shared, false);
			// When flag is false, the counts are rebuilt from the restored array, with the width
			// taken from the first row.
			if (!flag) {
				if (array != null && array.Length > 0) {
					seriesCount = array.Length;
					pointCount = array[0].Length;
				} else {
					pointCount = seriesCount = 0;
				}
			}
		}

		public void SetSize(int seriesCount, int pointCount, bool allocHidden) {
			if (shared) {
				// A shared array always keeps one row, whatever series count is asked for.
				seriesCount = 1;
			}
			if (pointCount == this.pointCount && this.seriesCount == seriesCount) {
				return;
			}
			double[][] cachearray = array;
			array = new double[seriesCount][];
			int cachepoints = 0, cacheseries = 0;
			if (cachearray != null) {
				cacheseries = Math.Min(seriesCount, this.seriesCount);
				cachepoints = Math.Min(pointCount, this.pointCount);
				// With an unchanged point count, kept rows are reused by reference; otherwise they
				// are copied into rows of the new length. Example: growing 2x3 to 3x5 with
				// allocHidden copies three values into rows 0 and 1, marks points 3 and 4 hidden,
				// and makes row 2 entirely hidden.
				if (pointCount == this.pointCount) {
					for (int i = 0; i < cacheseries; i++) {
						array[i] = cachearray[i];
					}
				} else {
					for (int i = 0; i < cacheseries; i++) {
						array[i] = new double[pointCount];
						for (int j = 0; j < cachepoints; j++) {
							array[i][j] = cachearray[i][j];
						}
						if (allocHidden) {
							for (int j = cachepoints; j < pointCount; j++) {
								array[i][j] = HiddenValue;
							}
						}
					}
				}
			}
			for (int i = cacheseries; i < seriesCount; i++) {
				array[i] = new double[pointCount];
				if (allocHidden) {
					for (int j = 0; j < pointCount; j++) {
						array[i][j] = HiddenValue;
					}
				}
			}
			this.seriesCount = seriesCount;
			this.pointCount = pointCount;
		}

		void IDataArrayEx.ReorderSeries(int[] indices) {
			if (array != null) {
				if (shared) {
					// shared between all series
				} else {
					// not-shared, it owns all series
					double[][] cache = array;
					array = new double[seriesCount][];
					for (int i = 0; i < seriesCount; i++) {
						array[i] = cache[indices[i]];
					}
				}
			}
		} // ReorderSeries

		void IDataArrayEx.RemoveSeries(int index) {
			if (index < seriesCount) {
				double[][] cache = array;
				array = new double[seriesCount - 1][];
				for (int i = 0; i < index; ++i) {
					array[i] = cache[i];
				}
				// Moves the rows after index down by one; removing index 1 of 3 copies cache[2]
				// into array[1].
				for (int i = 0; i < array.Length - index; ++i) {
					array[i + index] = cache[i + index + 1];
				}
				--seriesCount;
			}
		}
		
		IDataEx	IDataArrayEx.Data {
			get {
				return data;
			}
			set {
				data = value;
			}
		}

		void IDataArrayEx.ShiftData(int n) {
			int y = 0, count = this.data.Points;
			
			if (array != null) {
				for (y = 0; y < seriesCount; y++) {
					// Runs backward so that no value is overwritten before it moves; the count
					// comes from the data object, not from pointCount.
					for (int x = (count - 1); x >= n; x--) {
						array[y][x] = array[y][x - n];
					}
				}
			}
		}

		/// <exclude/>
		public double this[int series, int point] {
			get {
				if (array != null) {
					if (shared) {
						series = 0;
					}
					// Reading past the stored size yields HiddenValue, but reading with no array
					// at all throws.
					if (series >= seriesCount || point >= pointCount) {
						return HiddenValue;
					}
					return array[series][data.GetPointIndex(point)];
				}
				throw new System.ArgumentOutOfRangeException("series");
			}
			set {
				// Writing to any series above 0 stops the array being shared.
				if (series > 0) {
					shared = false;
				}
				point = data.GetPointIndexFromOffset(point);
				data.AdjustSize(this, series, point);
				if (array != null) {
					array[series][point] = value;
				}
				data.FitNewValue(series, point, isXValue, value);
			}
		}
		
		/// <exclude/>
		public double this[int point] {
			get {
				return this[0, point];
			}
			set {
				this[0, point] = value;
			}
		}
		/// <summary>
		/// Erase all data.
		/// </summary>
		public void Clear() {
			array = null;
			seriesCount = pointCount = 0;
		}

		/// <summary>
		/// Whether there is at least one value defined for this array.
		/// </summary>
		public bool HasData {
			get {
				return array != null;
			}
		}

		public CompactFormulaHandler CompactFormula {
			get {
				return compactformula;
			}
			set {
				compactformula = value;
			}
		}

		public bool Shared {
			get {
				return shared;
			}
			set {
				// Resizing applies the new mode; turning sharing on with several rows cuts the
				// array down to its first row.
				shared = value;
				if (array != null) {
					SetSize(seriesCount, pointCount, true);
				}
			}
		}
	}
}
