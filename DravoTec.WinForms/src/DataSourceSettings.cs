/*
 * Connects a chart to an arbitrary data object and copies that object's rows into the chart's raw
 * data arrays. Setting DataSource detects an IDataProvider for the object, subscribes to its
 * change event when the provider supports one, and usually reads the data at once. UpdateChart
 * runs ReadData between the chart's BeginUpdate and EndUpdate. ReadData walks the provider's rows
 * and sends each mapped column to labels, legend keys, Y values, X values, from-values or explicit
 * indexes. Change notifications ask the chart to rescale and recalculate, except while a read is
 * in progress, which the Updating flag marks. Serialize persists the separator, the style flags
 * and the field maps, but not the source itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DravoTec.WinForms.Internal;
using DravoTec.WinForms.DataProviders;

namespace DravoTec.WinForms
{
    /// <summary>
    /// Data Source settings.
    /// </summary>
    /// <remarks>
    /// Reference to the DataSourceSettings class provides access to the following properties:
    /// <list type="bullet">
    /// <item><term><see cref="DataSourceSettings.DataSource">DataSource</see></term></item>
    /// <item><term><see cref="DataSourceSettings.Fields">Fields</see></term></item>
    /// <item><term><see cref="DataSourceSettings.Style">Style</see></term></item>
	/// <item><see cref="DataSourceSettings.LabelSeparator">LabelSeparator</see></item>
    /// </list>
    /// </remarks>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public sealed class DataSourceSettings : IPersistable, IAssignDataProvider
	{
		private const string DefaultLabelSeparator = " - ";

		/// <summary>
		/// The object the user assigned. The DataSource setter replaces a DataView with its
		/// DataTable before storing it here.
		/// </summary>
		private object						oSrc;
		/// <summary>
		/// The provider that ReadData reads from. It is either detected from oSrc or assigned
		/// through IAssignDataProvider; while it is null, a read leaves the chart data as it is.
		/// </summary>
		private IDataProvider				dp;
		/// <summary>
		/// The owning chart. It must be set, through the internal constructor or AssignChart,
		/// before data is read or a change is reported, because those paths use it directly.
		/// </summary>
		private Chart						chtRoot;
		/// <summary>
		/// One delegate bound to data_Changed, used both to add the handler to the provider's
		/// DataChanged event and to remove it.
		/// </summary>
		private DataChangedEventHandler		evDataChanged;
		/// <summary>
		/// Holds Updating while UpdateChart is reading, so change events that the provider raises
		/// during the read cause no repaint.
		/// </summary>
		private UpdateFlags					duFlags;
		/// <summary>
		/// Stays null until Fields is read or persistence loads it. ReadData treats a null or empty
		/// collection as a request to build maps from the provider's columns.
		/// </summary>
		private FieldMapCollection			fldFields;
		private DataSourceStyles			dtsFlags;
		/// <summary>
		/// Null means unset, and the LabelSeparator getter then returns " - ".
		/// </summary>
		private string						sLabelSeparator;

		public DataSourceSettings()
		{
			this.evDataChanged = new DataChangedEventHandler(data_Changed);
			// Rewinding before reading is the default, the same default that Serialize uses for
			// Flags.
			this.dtsFlags = DataSourceStyles.RewindBeforeReading;
			this.sLabelSeparator = null;
		}
		/// <summary>
		/// The same method both loads and saves, depending on io, and each value is read or written
		/// under its own name.
		/// </summary>
		void IPersistable.Serialize(bool loading, IPersistBase io)
		{
			io.Serialize("LabelSeparator", ref this.sLabelSeparator);
			this.dtsFlags = (DataSourceStyles)io.Serialize("Flags",
				this.dtsFlags, DataSourceStyles.RewindBeforeReading);
			this.fldFields = (FieldMapCollection)io.Serialize("Fields",
				this.fldFields, "FieldMapCollection", ObjFlags.ClassMerge);
		}
		/// <summary>
		/// Used when a chart creates the settings; the public constructor leaves the chart null
		/// until AssignChart is called.
		/// </summary>
		internal DataSourceSettings(Chart root) : this()
		{
			this.chtRoot = root;
		}
		internal void AssignChart(Chart root)
		{
			this.chtRoot = root;
		}

        /// <summary>
        /// Replaces dp directly, with no detection and no change to the DataChanged subscriptions.
        /// </summary>
        IDataProvider IAssignDataProvider.DataProvider
        {
            set { this.dp = value; }
        }

        internal IDataProvider DataProvider
        {
            get { return this.dp; }
        }
        /// <summary>
        /// Returns currently assigned data provider.
        /// </summary>
        /// <remarks>If no provider has been assigned, one is detected from the current data source. If the
        /// provider wraps another provider, the wrapped provider is returned.
        /// </remarks>
        /// <returns>Returns a data provider associated with the current datasource or <b>null</b> if none
        /// could be found.</returns>
        internal IDataProvider ResolveDataProvider()
        {
            IDataProviderEx dpx;
            IDataProvider dp;

            // A detected provider is not stored in dp, so each call made without an assigned
            // provider runs detection again.
            dp = this.dp;
            if (this.dp == null)
            {
                dp = DetectDataProvider(this.oSrc, this.chtRoot);
            }
            // An extended provider that wraps another provider yields the inner one; if its inner
            // provider is null, the wrapper itself is returned.
            dpx = dp as IDataProviderEx;
            if (dpx != null && dpx.DataProvider != null)
            {
                return dpx.DataProvider;
            }

            return dp;

        }
        internal void RefreshDataProvider()
        {
            // The old provider is unhooked before dp is replaced, so it no longer calls back into
            // this chart. Hooking afterwards subscribes only if the new provider reports
            // ChangedEvent.
            UnhookDataChanged();
            this.dp = DetectDataProvider(this.oSrc, this.chtRoot);
            HookDataChanged();
            // A provider that delays its read to the binding is read at the next layout, as a
            // change it reports is.
            if (this.dp != null && (this.dp.Flags & DataProviderFlags.DelayReadToBind) != 0)
                data_Changed(this.dp, null);
        }
        /// <summary>
        /// Detects without a chart, so no binding manager is consulted and an extended provider is
        /// returned without looking up its underlying source.
        /// </summary>
        internal IDataProvider GetProviderFor(Object dataSource)
        {
            return DetectDataProvider(dataSource, null);
        }
		[EditorBrowsable(EditorBrowsableState.Never)]
		static public IDataProvider DetectDataProvider(Object dataSource, Chart chart)
		{
            IDataProvider dp;
            IDataProviderEx dpx;

            if (dataSource == null)
            {
                return null;
            }
            dp = dataSource as IDataProvider;
            if (dp != null)
            {
                dpx = dp as IDataProviderEx;
                if (dpx != null && chart != null)
                {
                    // Looking up the source's binding manager makes the chart's BindingContext
                    // create one for it; the manager that is returned is not kept.
                    Object oSource = dpx.GetDataSource(chart);
                    FindBindingManager(oSource, chart);
                }
                return dp;
            }
            IDataReader dr = dataSource as IDataReader;
            if (dr != null)
            {
                return new DataReaderProvider(dr);
            }
            if (chart != null)
            {
                BindingManagerBase bm = FindBindingManager(dataSource, chart);
                if (bm != null)
                {
                    return new BindingManagerProvider(bm, dataSource);
                }
            }
            DataTable dt = dataSource as DataTable;
            if (dt != null)
            {
                return new DataTableProvider(dt);
            }
            DataView dv = dataSource as DataView;
            if (dv != null)
            {
                return new DataViewProvider(dv);
            }
            DataSet ds = dataSource as DataSet;
            if (ds != null)
            {
                return new DataTableProvider(ds.Tables[0]);
            }
            return null;
		}
		/// <summary>
		/// Returns null when the control has no BindingContext or there is no source. Otherwise the
		/// context's indexer supplies the manager for the source, creating it if needed.
		/// </summary>
		static BindingManagerBase FindBindingManager(Object dataSource, Control ctl)
		{
            BindingManagerBase bm = null;
            BindingContext bc = ctl.BindingContext;

            if (bc != null && dataSource != null)
            {
                bm = bc[dataSource];
            }
            return bm;
		}
		/// <summary>
		/// Converts a field value to double for the chart arrays. Booleans give 1 or 0, and dates
		/// go through PaintUtils.ToOADateValue. Strings are parsed with the chart's culture, so
		/// "1,5" is 1.5 under a culture whose decimal separator is a comma, and a string that
		/// cannot be parsed throws FormatException. Type codes without a case, Object included,
		/// give 0. tc must match the runtime type of oV, or the unboxing cast throws
		/// InvalidCastException.
		/// </summary>
		private double GetDoubleFrom(TypeCode tc, object oV)
		{
			switch(tc)
			{
				case TypeCode.Boolean:
					switch((bool)oV)
					{
						case true:		return 1.0;
						default:		return 0.0;
					}
				case TypeCode.Char:
					return (char )oV;
				case TypeCode.SByte:
					return (sbyte)oV;
				case TypeCode.Byte:
					return (byte )oV;
				case TypeCode.Int16:
					return (short)oV;
				case TypeCode.UInt16:
					return (ushort)oV;
				case TypeCode.Int32:
					return (int)oV;
				case TypeCode.UInt32:
					return (uint)oV;
				case TypeCode.Int64:
					return (long)oV;
				case TypeCode.UInt64:
					return (ulong)oV;
				case TypeCode.Single:
					return (float)oV;
				case TypeCode.Double:
					return (double)oV;
				case TypeCode.Decimal:
					return decimal.ToDouble((decimal)oV);
				case TypeCode.DateTime:
					return PaintUtils.ToOADateValue((DateTime)oV);
				case TypeCode.String:
					return double.Parse((string)oV, (IFormatProvider)this.chtRoot.Culture );
				default:
					return 0.0;
			}
		}
		/// <summary>
		/// A date follows the X axis label format when that format is at or after AxisFormat.Date
		/// in enum order; otherwise it uses the short date pattern of the current culture. A string
		/// is returned unchanged, and any other value uses ToString.
		/// </summary>
		private static string GetStringFrom(TypeCode tc, object oV, Axis axis)
		{
			switch(tc)
			{
				case TypeCode.DateTime:
					DateTime dt = (DateTime)oV;
					ValueFormat vf = axis.LabelsFormat;
					if(vf.Format >= AxisFormat.Date )
					{
						return vf.FormatDateTime(dt, vf.Culture);
					}
					return dt.ToShortDateString();
				case TypeCode.String:
					return (string)oV;
				default:
					return oV.ToString();
			}
		}
		/// <summary>
		/// Skipped while UpdateChart is reading, because the read itself ends in EndUpdate.
		/// </summary>
		private void data_Changed(object sender, DataChangedEventArgs e)
		{
			if((this.duFlags & UpdateFlags.Updating) == 0)
			{
                this.chtRoot.ProcessRepaint(RepaintFlags.RescaleAxes | RepaintFlags.Calculate);
			}
		}
        /// <summary>
        /// Uses the same ChangedEvent test as HookDataChanged, so only a subscription that was
        /// actually made gets removed.
        /// </summary>
        internal void UnhookDataChanged()
        {
            if (this.dp != null)
            {
                if ((this.dp.Flags & DataProviderFlags.ChangedEvent) != 0)
                {
                    this.dp.DataChanged -= evDataChanged;
                }
            }
        }
        /// <summary>
        /// Each call adds another subscription, so call it only on a provider that is not hooked,
        /// as RefreshDataProvider does after unhooking.
        /// </summary>
        internal void HookDataChanged()
        {
            if (this.dp != null)
            {
                if ((this.dp.Flags & DataProviderFlags.ChangedEvent) != 0)
                {
                    this.dp.DataChanged += evDataChanged;
                }
            }
        }
        internal void UpdateChart()
        {
            // BeginUpdate is called before the try block, so EndUpdate runs only if BeginUpdate
            // did not throw.
            this.chtRoot.BeginUpdate();
            // The Updating flag is cleared and EndUpdate is called even if reading throws.
            this.duFlags |= UpdateFlags.Updating;
            try
            {
                ReadData();
            }
            finally
            {
                this.duFlags &= ~UpdateFlags.Updating;
                this.chtRoot.EndUpdate();
            }
        }
		/// <summary>
		/// Copies the provider's rows into chart data in three stages: count the field usages, size
		/// the arrays, then walk every row and place each field. Without Transpose, each row is a
		/// point and each Value column is a series. With Transpose, each row is a series and each
		/// Value column is a point.
		/// </summary>
		private void ReadData()
		{
			IDataEx							d = ((IDualData)this.chtRoot).RawData;
			IDataAmbient					dt = this.chtRoot;
			FieldMapCollection				fmc;
			IDataProviderEx					dpx;
			PropertyDescriptorCollection	pdc;
			PropertyDescriptor				pd;
			DataProviderFlags				dpf;
			int								index;
			bool							bTranspose, bDynamic, bXDate;
			int								iLabels, iKeyLabels, iValues, iXValues, iFromValues;
			int								iSeries, iPoints;
			IDataArray						daX, daY, daYFrom;
			Axis							axis;
			ILabelCollection				lcLabels, lcLegend, lcColumns;
			TypeCode						tcNull;
			StringBuilder					sbLabel, sbLegend;
			int								series, point, xSeries, xPoint, label;
			object							o;

			if(this.dp == null)
			{
				return;
			}
			fmc = this.fldFields;
			dpx = this.dp as IDataProviderEx;
			if (dpx != null)
			{
				// An extended provider may rewrite the field map. The rewritten map is used for
				// this read only and is not stored in fldFields.
				fmc = dpx.TransformFieldMap(this.fldFields);
			}

			// index records where to put the cursor back after reading. Rewinding sets -1, before
			// the first row, so the first MoveNext lands on row 0.
			if ((this.dtsFlags & DataSourceStyles.RewindBeforeReading) != 0)
			{
				this.dp.Position = -1;
				index = -1;
			}
			else
			{
				index = this.dp.Position;
			}

			// An empty source clears the data. Design mode, or a provider that asks for it, then
			// shows random data instead.
			if (!this.dp.MoveNext())
			{
				d.Clear();
				if (this.chtRoot.IsDesignMode || (dpx != null && dpx.ForceRandomData))
				{
					this.chtRoot.RandomData.Update();
				}
				return;
			}

			pdc = this.dp.GetItemProperties();
			dpf = this.dp.Flags;
			// Maps built here live in a temporary collection, so Fields stays empty and the maps
			// are rebuilt on every read.
			if (fmc == null || fmc.Count == 0)
			{
				fmc = new FieldMapCollection(this);
				fmc.BuildFieldMaps(pdc);
			}

			bTranspose = (this.dtsFlags & DataSourceStyles.Transpose) != 0;
			bDynamic = (dpx != null) ? dpx.DynamicSeriesIndex : true;
			iLabels = iKeyLabels = iValues = iXValues = iFromValues = 0;
			bXDate = false;

			// Counting pass. The counts fix the array sizes and decide whether labels are joined;
			// a single DateTime-typed XValue column is enough to turn on date formatting for the X
			// axis.
			foreach (FieldMap fm in fmc)
			{
				switch (fm.Usage)
				{
					case FieldUsage.Label:
						iLabels++;
						break;
					case FieldUsage.Value:
						iValues++;
						break;
					case FieldUsage.XValue:
						iXValues++;
						pd = pdc.Find(fm.Name, true);
						if (pd != null && Type.GetTypeCode(pd.PropertyType) == TypeCode.DateTime)
						{
							bXDate = true;
						}
						break;
					case FieldUsage.KeyLabel:
						iKeyLabels++;
						break;
					case FieldUsage.FromValue:
						iFromValues++;
						break;
				}
			}

			// With exactly one X column and several Value columns, rows are kept as points and
			// Transpose is ignored.
			if (iXValues == 1 && iValues > 1)
			{
				bTranspose = false;
			}
			if ((this.dtsFlags & DataSourceStyles.KeepScale) == 0)
			{
				dt.ResetAxesScale();
			}

			daY = d.Y;
			axis = dt.GlobalAttributes.axisX;
			lcLabels = null;
			lcLegend = null;
			if ((this.dtsFlags & DataSourceStyles.KeepLabels) == 0)
			{
				// Labels and legends are cleared before d.Clear() and before the rows are read;
				// with KeepLabels set, both stay null and no labels are written.
				lcLabels = bTranspose ? d.GetSeriesAttributes() : d.GetValuesLegend(false);
				lcLabels.Clear();
				lcLegend = bTranspose ? d.GetSeriesAttributes() : d.GetValuesLegend(true);
				lcLegend.Clear();
			}

			d.Clear();
			// Count is -1 when the provider does not know its row count. Example: 10 rows and 3
			// Value columns give 3 series of 10 points, or 10 series of 3 points when transposed.
			// With an unknown count, transposed data starts with 1 series and untransposed data
			// with 0 points.
			iPoints = this.dp.Count;
			iSeries = iValues;
			if (bTranspose)
			{
				iSeries = (iPoints == -1) ? 1 : iPoints;
				iPoints = iValues;
			}
			else if (iPoints == -1)
			{
				iPoints = 0;
			}

			if (this.chtRoot.ShouldSerializeConditionalAttributes())
			{
				this.chtRoot.ConditionalAttributes.SuspendUpdate();
			}

			daX = null;
			if (iXValues > 0)
			{
				daX = d.X;
				// Shared is set only when exactly one XValue column is mapped.
				daX.Shared = iXValues == 1;
				// The X axis format follows the data: it becomes Date when an X column is DateTime
				// and the format is not already date/time, and it returns to None when no X column
				// is DateTime.
				if (bXDate && !axis.LabelsFormat.IsDateTime)
				{
					axis.LabelsFormat.Format = AxisFormat.Date;
				}
			}
			if (!bXDate && axis.LabelsFormat.IsDateTime)
			{
				axis.LabelsFormat.Format = AxisFormat.None;
			}
			daYFrom = (iFromValues > 0) ? d.YFrom : null;

			d.Series = iSeries;
			d.Points = iPoints;
			// Providers that need the dimensions in advance receive them before any row is read.
			if (dpx != null && (this.dp.Flags & DataProviderFlags.RequiredDataSize) != 0)
			{
				dpx.Series = iSeries;
				dpx.Points = iPoints;
			}

			// The type code of DBNull, so database nulls count as missing in the same way as null
			// references.
			tcNull = Type.GetTypeCode(System.DBNull.Value.GetType());
			sbLabel = new StringBuilder(512);
			sbLegend = new StringBuilder(512);
			// series and point address the Y and from-value cells, xSeries and xPoint the X cell,
			// and label the label and legend slot.
			series = xSeries = point = xPoint = label = 0;

			do
			{
				o = this.dp.Current;
				foreach (FieldMap fm in fmc)
				{
					// Retrieve the property descriptor
					pd = pdc.Find(fm.Name, true);
					if (pd == null)
					{
						continue;
					}
					TypeCode tc = Type.GetTypeCode(pd.PropertyType);
					if (dpx != null)
					{
						dpx.CurrentFieldUsage = fm.Usage;
					}
					object oVal = pd.GetValue(o);
					bool bNull = (oVal == null) || (Type.GetTypeCode(oVal.GetType()) == tcNull);
					string sLabel;

					switch (fm.Usage)
					{
						case FieldUsage.Label:
							// A single Label column without Transpose writes straight into slot
							// label. Otherwise the pieces are joined with LabelSeparator and
							// written after the row; for example, Label values Oslo and 2020 give
							// "Oslo - 2020".
							if (bNull || lcLabels == null)
							{
								break;
							}
							sLabel = GetStringFrom(tc, oVal, axis);
							if (iLabels == 1 && !bTranspose)
							{
								lcLabels[label] = sLabel;
							}
							else
							{
								if (sbLabel.Length != 0)
								{
									sbLabel.Append(LabelSeparator);
								}
								sbLabel.Append(sLabel);
							}
							break;
						case FieldUsage.KeyLabel:
							if (bNull || lcLegend == null)
							{
								break;
							}
							sLabel = GetStringFrom(tc, oVal, axis);
							if (iKeyLabels == 1 && !bTranspose)
							{
								lcLegend[label] = sLabel;
							}
							else
							{
								if (sbLegend.Length != 0)
								{
									sbLegend.Append(LabelSeparator);
								}
								sbLegend.Append(sLabel);
							}
							break;
						case FieldUsage.Value:
							// With dynamic indexing, each Value field moves on to the next series,
							// or the next point when transposed, so the k-th Value column of a row
							// fills series k. Example without Transpose: row 4 with two Value
							// columns writes Y[0,4] and Y[1,4].
							daY[series, point] = bNull ? 1e108 : GetDoubleFrom(tc, oVal);
							if (bDynamic)
							{
								if (bTranspose)
								{
									point++;
								}
								else
								{
									series++;
								}
							}
							break;
						case FieldUsage.FromValue:
							// Uses the current cell without advancing, so a FromValue field pairs
							// with the Value field that follows it in the map. A missing value
							// gives 0.
							daYFrom[series, point] = bNull ? 0.0 : GetDoubleFrom(tc, oVal);
							break;
						case FieldUsage.XValue:
							// X values advance independently of Y values, by xSeries, or by xPoint
							// when transposed.
							daX[xSeries, xPoint] = bNull ? 1e108 : GetDoubleFrom(tc, oVal);
							if (bDynamic)
							{
								if (bTranspose)
								{
									xPoint++;
								}
								else
								{
									xSeries++;
								}
							}
							break;
						case FieldUsage.ColumnHeading:
							// ColumnHeading and RowHeading set the indexes from the field's
							// numeric value and override dynamic counting. They act only on fields
							// that come after them in map order. Example: a RowHeading of 7 sends
							// the row's values to point 7 and its labels to slot 7.
							series = xSeries = (int)GetDoubleFrom(tc, oVal);
							break;
						case FieldUsage.RowHeading:
							xPoint = point = label = (int)GetDoubleFrom(tc, oVal);
							break;
					}
				}

				// Series attributes are synchronised with the data after every row.
				CreateData((IData)d);

				// Joined labels are written once per row, and the builder is emptied for the next
				// row.
				if (lcLabels != null && (iLabels > 1 || (iLabels == 1 && bTranspose)))
				{
					lcLabels[label] = sbLabel.ToString();
					sbLabel.Length = 0;
				}
				if (lcLegend != null && (iKeyLabels > 1 || (iKeyLabels == 1 && bTranspose)))
				{
					lcLegend[label] = sbLegend.ToString();
					sbLegend.Length = 0;
				}

				// At the end of a row, transposed data moves to the next series and restarts at
				// point 0; untransposed data moves to the next point and restarts at series 0.
				if (bTranspose)
				{
					series++;
					xSeries++;
					point = xPoint = 0;
				}
				else
				{
					point++;
					xPoint++;
					xSeries = series = 0;
				}
				label++;
			} while (this.dp.MoveNext());

			// Restores the original cursor position, or -1 when rewinding was on.
			this.dp.Position = index;

			// Column names become series legends, or point legends when transposed, unless
			// KeepSeriesLegend is set, and only for providers that report ColumnNames. An extended
			// provider can supply the names through PostColumnItems; otherwise the display names
			// of the Value maps are used in map order.
			if ((this.dtsFlags & DataSourceStyles.KeepSeriesLegend) == 0 &&
				(dpf & DataProviderFlags.ColumnNames) != 0)
			{
				lcColumns = bTranspose ? d.GetValuesLegend(true) : d.GetSeriesAttributes();
				lcColumns.Clear();

				PropertyDescriptorCollection pdcColumns = (dpx != null) ? dpx.PostColumnItems() : null;
				if (pdcColumns != null)
				{
					int i = 0;
					foreach (PropertyDescriptor pdColumn in pdcColumns)
					{
						lcColumns[i++] = pdColumn.DisplayName;
					}
				}
				else
				{
					int i = 0;
					foreach (FieldMap fm in fmc)
					{
						if (fm.Usage == FieldUsage.Value)
						{
							lcColumns[i++] = fm.DisplayName;
						}
					}
				}
			}

			// Conditional attributes were suspended while the rows were written; they resume and
			// recalculate only after the data is committed.
			d.CommitChanges();
			if (this.chtRoot.ShouldSerializeConditionalAttributes())
			{
				this.chtRoot.ConditionalAttributes.ResumeUpdate();
				this.chtRoot.ConditionalAttributes.Recalculate();
			}
		}
		void CreateData(IData d)
        {
			d.GetSeriesAttributes().SyncWithData(d);
		}
        /// <summary>
        /// Finds the DataTable behind a source. That is the object itself if it is a table. For a
        /// BindingSource it is the table of a DataView list, or else a table of a DataSet
        /// DataSource: the one named by DataMember, or the first table when DataMember is empty.
        /// Anything else, a bare DataView included, gives null.
        /// </summary>
        static private DataTable GetDataTable(Object obj)
        {
            BindingSource bs;
            DataView dv;
            DataSet ds;
            DataTable dt;

            dt = obj as DataTable;
            if (dt != null)
            {
                return dt;
            }
            bs = obj as BindingSource;
            if (bs == null)
            {
                return null;
            }
            dv = (bs.List as DataView);
            if (dv != null)
            {
                return dv.Table;
            }
            ds = bs.DataSource as DataSet;
            if (ds == null)
            {
                return null;
            }
            if (String.IsNullOrEmpty(bs.DataMember))
            {
                return ds.Tables[0];
            }
            return ds.Tables[bs.DataMember];
        }

        /// <summary>
        /// Reloads the data from data source, if any.
        /// </summary>
        /// <remarks>
        /// The chart is updated with the data currently provided by the data source.
        /// </remarks>
        public void ReloadData()
        {
            // Re-reads from the current provider. With no provider the chart data is untouched,
            // though BeginUpdate and EndUpdate still run.
            UpdateChart();
        }
		/// <summary>
		/// Column mapping settings.
		/// </summary>
		/// <remarks>
		/// Provides specific mapping for each column. When no mapping is specified, a mapping is built
		/// automatically from the columns of the data source.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public FieldMapCollection Fields
		{
			get
			{
				// Created on first access, so reading Fields yields an empty collection, which
				// ReadData still treats as a request for automatic maps.
				if (this.fldFields == null)
				{
					this.fldFields = new FieldMapCollection(this);
				}
				return this.fldFields;
			}
		}
        /// <summary>
        /// Data source flags defining additional settings
        /// </summary>
        /// <remarks>
        /// This property provides access to various non-mapping settings of the DataSourceSettings.
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataSourceStyles Style
        {
            get { return this.dtsFlags; }
            set { this.dtsFlags = value; }
        }
        /// <summary>
        /// Sets the source and the provider without reading data and without changing DataChanged
        /// subscriptions, unlike the DataSource setter.
        /// </summary>
        internal void SetDataSource(object dSource)
        {
            this.oSrc = dSource;
            dp = DetectDataProvider(this.oSrc, this.chtRoot);
        }
        /// <summary>
        /// Represents the data source
        /// </summary>
        /// <remarks>
        /// This property accepts any object.
        /// <para>If you link to a DataView it will be converted to its DataTable.</para>
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Object DataSource
        {
            get { return this.oSrc; }
            // Reads at once when the source's table has rows, when the provider is not a
            // BindingManagerProvider, or when the provider does not delay reading to binding.
            // Otherwise, in design mode, random data is shown in place of real data.
            set 
            { 
                object oOldSource = this.oSrc;
                bool bRead = false;
                DataTable dt;

                this.duFlags &= ~UpdateFlags.Pending;
                dt = GetDataTable(value);
                if (dt == null)
                {
                    DataView dv = value as DataView;
                    if (dv != null)
                    {
                        dt = dv.Table;
                        // The view is replaced by its table, so the getter then returns the table.
                        value = dt;
                    }
                }
                if (dt != null && dt.Rows.Count != 0)
                {
                    bRead = true;
                }

                this.oSrc = value;
                RefreshDataProvider();

                if (this.dp != null)
                {
                    if (!(this.dp is BindingManagerProvider))
                    {
                        bRead = true;
                    }
                    if ((this.dp.Flags & DataProviderFlags.DelayReadToBind) == 0)
                    {
                        bRead = true;
                    }
                }

                // A table with this name shows random data and skips the read.
                if (dt != null && dt.TableName == "DravoTec.Wizard.DataTable")
                {
                    this.chtRoot.RandomData.Update();
                    return;
                }
                if (bRead)
                {
                    UpdateChart();
                    return;
                }
                if (this.chtRoot.IsDesignMode)
                {
                    // The chart is notified only when an earlier source is being replaced.
                    if (oOldSource != null)
                    {
                        ((IDataAmbient)this.chtRoot).ChangeDataSourceAtDesignTime();
                    }
                    this.chtRoot.RandomData.Update();
                }
            }
        }

        /// <summary>
        /// String separator which separates text labels
        /// </summary>
        /// <remarks>
        /// By default the LabelSeparator is set to " - ". LabelSeparator is used when value labels
        /// or key labels are built from multiple columns.
        /// </remarks>
        [DefaultValue(" - ")]
        public string LabelSeparator
        {
            get 
            {
                if(this.sLabelSeparator!=null)
                    return this.sLabelSeparator;
                return " - ";
            }
            set { this.sLabelSeparator = value; }
        }

        /// <summary>
        /// Bit flags kept in duFlags and combined with bitwise operators.
        /// </summary>
        private enum UpdateFlags
        {
            Updating = 1,
            Pending = 2,
        }
	}
}
