/*
 * Pivots the rows of an inner data provider, detected from DataSource, into a crosstab grid. In
 * each source row, the ColumnHeading field picks a series, the RowHeading field or fields pick a
 * point, and the Value field, plus an optional FromValue field, gives the numbers. The calls must
 * come in order. Setting DataSource detects the inner provider, and TransformFieldMap then
 * validates the caller's map, reads the field types and returns a substitute map. Position = -1
 * restarts the scan, and MoveNext and Current walk it. Finally PostColumnItems yields one series
 * name per distinct column heading and clears the series table for the next scan.
 */
namespace DravoTec.WinForms.DataProviders {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using DravoTec.WinForms.Internal;
	using System.Reflection;
	using System.Text;
	using System.Globalization;

	/// <summary>
	/// Current returns the provider itself, and the internal fields below hold the results for the
	/// row just read.
	/// </summary>
	[System.ComponentModel.TypeConverterAttribute(typeof(InstanceDescriptorConverter))]
	public class CrosstabDataProvider : IDataProviderEx
	{
		// Fields
		CultureInfo culture;
		/// <summary>
		/// Format passed to DateTime.ToString when a date becomes part of a joined row label; null
		/// uses the culture's default format.
		/// </summary>
		string dateFormat;
		object dataSource;
		/// <summary>
		/// Inner provider found by DataSourceSettings.DetectDataProvider; it stays null until a
		/// non-null source is set.
		/// </summary>
		IDataProvider dp;
		/// <summary>
		/// Placed between the parts of a multi-field row heading; null or empty joins the parts
		/// with nothing between them.
		/// </summary>
		internal string separator;
		/// <summary>
		/// The current row's Value as a double; on a null value it keeps the previous row's number
		/// and hasNullValues is set instead.
		/// </summary>
		internal double lowValue;
		internal double highValue;
		/// <summary>
		/// Row key of the current row, as handed to SetPoint.
		/// </summary>
		internal object lastKey;
		string label;
		/// <summary>
		/// Point index of the current row; -1 before the first row is read.
		/// </summary>
		internal int pointIndex;
		internal int seriesIndex;
		/// <summary>
		/// Maps each column-heading key to its series index in first-seen order; a null heading is
		/// stored under DBNull.Value.
		/// </summary>
		Hashtable columns;
		/// <summary>
		/// Maps each row key to a point index shared by all series, so one heading lands on the
		/// same point in every series.
		/// </summary>
		Hashtable rows;
		/// <summary>
		/// For CompressedXValues, maps each column key to the last point index given out for that
		/// series.
		/// </summary>
		Hashtable colRow;
		TypeCode valueTypeCode;
		TypeCode fromTypeCode;
		/// <summary>
		/// Set by Init when more than one RowHeading field is found on the inner provider; the
		/// headings are then joined into one string label.
		/// </summary>
		bool multipleRowHeadings;
		/// <summary>
		/// Type of the first RowHeading field found; it becomes the type of the Label or XValue
		/// field.
		/// </summary>
		Type rowHeadingType;
		FieldMapCollection fieldMap;
		/// <summary>
		/// Series name used for the DBNull column key in PostColumnItems.
		/// </summary>
		string nullColumnHeading;
		internal bool hasNullValues;
		internal bool hasNullXValues;
		bool hasFromValue;
		/// <summary>
		/// Created once, so that UnhookDataChanged removes the same delegate instance that
		/// HookDataChanged added.
		/// </summary>
		DataChangedEventHandler dataChanged;
		RowHeadingSettings rowHeadingSettings;
		bool forceRandom;
		/// <summary>
		/// Subscribers to this provider's DataChanged; OnDataChanged forwards inner events to them.
		/// </summary>
		DataChangedEventHandler dataChangedEvent;

		public CrosstabDataProvider()
		{
			// A fixed culture makes string parsing and label formatting the same on every machine
			// unless Culture is changed.
			culture = new CultureInfo("en-US");
			dateFormat = null;
			rowHeadingSettings = RowHeadingSettings.Auto;
			dp = null;
			fieldMap = null;
			separator = null;
			lowValue = 0;
			highValue = 0;
			lastKey = null;
			label = null;
			pointIndex = -1;
			seriesIndex = -1;
			columns = new Hashtable();
			rows = new Hashtable();
			colRow = new Hashtable();
			multipleRowHeadings = false;
			nullColumnHeading = ResourceStrings.GetString("Other");
			hasNullValues = false;
			hasNullXValues = false;
			hasFromValue = false;
			dataChanged = new DataChangedEventHandler(this.OnDataChanged);
		}

		public CrosstabDataProvider(object dataSource)
			: this()
		{
			DataSource = dataSource;
		}

		[DefaultValue(null)]
		public string DateFormat
		{
			get { return dateFormat; }
			set { dateFormat = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CultureInfo Culture
		{
			get { return culture; }
			set { this.culture = value; }
		}

		[DefaultValue(RowHeadingSettings.Auto)]
		public RowHeadingSettings RowHeadingSettings
		{
			get { return rowHeadingSettings; }
			set { rowHeadingSettings = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string NullColumnHeading
		{
			get { return nullColumnHeading; }
			set { nullColumnHeading = value; }
		}

		public object DataSource
		{
			// Reading retries detection while dp is still null.
			get
			{
				SetDataProvider(dataSource);
				return dataSource;
			}
			set
			{
				// A new source is detected again, so the provider of the old one is let go.
				UnhookDataChanged();
				dp = null;
				dataSource = value;
				SetDataProvider(dataSource);
			}
		}

		/// <summary>
		/// Only providers that report DataProviderFlags.DataChanged are subscribed, so the same
		/// check controls removal.
		/// </summary>
		internal void UnhookDataChanged()
		{
			if (dp != null)
			{
				if ((dp.Flags & DataProviderFlags.DataChanged) != 0)
					dp.DataChanged -= dataChanged;
			}
		}

		internal void HookDataChanged()
		{
			if (dp != null)
			{
				if ((dp.Flags & DataProviderFlags.DataChanged) != 0)
					dp.DataChanged += dataChanged;
			}
		}

		[DefaultValue(null)]
		public string Separator
		{
			get { return separator; }
			set { separator = value; }
		}

		void SetDataProvider(object source)
		{
			SetDataProvider(source, null);
		}

		/// <summary>
		/// chart is only supplied through IDataProviderEx.GetDataSource and is passed on to
		/// detection.
		/// </summary>
		void SetDataProvider(object source, Chart chart)
		{
			if (source == null)
				return;
			// The provider is detected once for each DataSource; the DataSource setter clears it.
			if (dp != null)
				return;
			UnhookDataChanged();
			this.dp = DataSourceSettings.DetectDataProvider(source, chart);
			HookDataChanged();
		}

		/// <summary>
		/// Example: the rows (East, 2020, 5), (West, 2020, 7), (East, 2021, 3), with Region as row
		/// heading, Year as column heading and Sales as value, give East point 0 and West point 1,
		/// with 2020 as series 0 and 2021 as series 1. The third row is therefore point 0, series
		/// 1, value 3.
		/// </summary>
		object IDataProvider.Current
		{
			get
			{
				object current;
				object localValue;
				object valueObject;
				object fromObject;
				object columnKey;
				object rowKey;
				TypeCode localTypeCode;
				StringBuilder text;
				PropertyDescriptor localProp;
				FieldUsage localUsage;
				if (dp == null)
					return null;
				text = new StringBuilder(256);
				text.Length = 0;
				rowKey = null;
				fromObject = null;
				valueObject = null;
				columnKey = null;
				// The null flags describe only the current row, so they are cleared before each
				// read.
				hasNullValues = false;
				hasNullXValues = false;
				current = dp.Current;
				PropertyDescriptorCollection props = dp.GetItemProperties();
				// fieldMap is the caller's original map stored by TransformFieldMap; a field that
				// the inner provider lacks is ignored.
				foreach (FieldMap localMap in this.fieldMap)
				{
					localProp = props.Find(localMap.Name, true);
					if (localProp == null)
						continue;
					localTypeCode = Type.GetTypeCode(localProp.PropertyType);
					localValue = localProp.GetValue(current);
					localUsage = localMap.Usage;
					switch (localUsage)
					{
						case FieldUsage.Value:
							valueObject = localValue;
							break;
						case FieldUsage.FromValue:
							fromObject = localValue;
							break;
						case FieldUsage.ColumnHeading:
							// A null heading becomes DBNull.Value because a Hashtable rejects null
							// keys; it is later named with nullColumnHeading.
							columnKey = (localValue != null) ? localValue : DBNull.Value;
							break;
						case FieldUsage.RowHeading:
							if (!multipleRowHeadings)
							{
								// A single heading keeps its raw value, so a date or number can
								// still serve as an X value.
								rowKey = localValue;
							}
							else if (localValue != null && localValue != DBNull.Value)
							{
								// With several row-heading fields their text forms are joined into
								// one label; null and database null parts are skipped, and the
								// separator is placed only between non-empty parts.
								if ((text.Length > 0) && (separator != null) && (separator != ""))
								{
									text.Append(separator);
								}
								text.Append(Conv(localValue, localTypeCode));
							}
							break;
					}
				}
				// With several headings that are all null, text stays empty and rowKey null, so
				// the row fails with RowHeadingRequired.
				if (text.Length == 0)
				{
					if (rowKey == null)
					{
						throw new Exception(ResourceStrings.GetString("RowHeadingRequired"));
					}
					if (rowKey == DBNull.Value)
					{
						throw new Exception(ResourceStrings.GetString("NoNullValues"));
					}
				}
				if (multipleRowHeadings)
				{
					string s;
					s = text.ToString();
					this.SetPoint(s);
				}
				else if (rowHeadingSettings == RowHeadingSettings.CompressedXValues)
				{
					// In compressed mode, points are numbered by their order inside each series,
					// not by the row key.
					this.SetPoint(rowKey, columnKey);
				}
				else
				{
					this.SetPoint(rowKey);
				}
				this.SetSeries(columnKey);
				// Null values leave lowValue unchanged, and readers must check hasNullValues.
				if ((valueObject == null) || (valueObject == DBNull.Value))
					hasNullValues = true;
				else
					lowValue = Conv(valueTypeCode, valueObject);
				if (hasFromValue && ((fromObject == null) || (fromObject == DBNull.Value)))
					hasNullXValues = true;
				else
					highValue = Conv(fromTypeCode, fromObject);
				return this;
			}
		}

		FieldUsage IDataProviderEx.CurrentFieldUsage
		{
			get { return 0; }
			set { }
		}

		IDataProvider IDataProviderEx.DataProvider
		{
			get { return this.dp; }
		}

		bool IDataProviderEx.ForceRandomData
		{
			get { return forceRandom; }
			set { forceRandom = value; }
		}

		object IDataProviderEx.GetDataSource(Chart chart)
		{
			SetDataProvider(dataSource, chart);
			return dataSource;
		}

		void IDataProviderEx.SetDataSource(object value)
		{
			this.DataSource = value;
		}

		/// <summary>
		/// Mirrors the map from TransformFieldMap. The fourth field is String for joined headings,
		/// otherwise it has the row heading's own type.
		/// </summary>
		PropertyDescriptorCollection IDataProvider.GetItemProperties()
		{
			if (hasFromValue)
				return new PropertyDescriptorCollection(new PropertyDescriptor[] {
					new CrosstabFieldDescriptor( "Series", typeof(Int32) ),  
					new CrosstabFieldDescriptor( "Point", typeof(Int32) ),
					new CrosstabFieldDescriptor( "Value", typeof(Double) ),
					new CrosstabFieldDescriptor( this.UseXValues ? "XValue" : "Label", this.multipleRowHeadings ? typeof(String) : this.rowHeadingType ),
					new CrosstabFieldDescriptor( "FromValue", typeof(Double))
				});
			else
				return new PropertyDescriptorCollection(new PropertyDescriptor[] {
					new CrosstabFieldDescriptor( "Series", typeof(Int32) ),  
					new CrosstabFieldDescriptor( "Point", typeof(Int32) ),
					new CrosstabFieldDescriptor( "Value", typeof(Double) ),
					new CrosstabFieldDescriptor( this.UseXValues ? "XValue" : "Label" , this.multipleRowHeadings ? typeof(String) : this.rowHeadingType )
				});
		}

		int IDataProvider.Position
		{
			get { return -1; }
			// Any other value is ignored.
			set
			{
				// Only -1 is honoured and it restarts the scan. Rows and colRow are cleared, so
				// points are numbered from 0 again; columns is emptied by PostColumnItems.
				if (value == -1)
				{
					if (this.dp != null)
					{
						// The inner provider is rewound first, so the next MoveNext starts at its
						// first row.
						this.dp.Position = -1;
						lowValue = highValue = 0;
						lastKey = null;
						label = null;
						pointIndex = -1;
						seriesIndex = -1;
						rows = new Hashtable();
						colRow = new Hashtable();
						hasNullValues = false;
						hasNullXValues = false;
					}
				}
			}
		}

		int IDataProvider.Count
		{
			// -1 matches the CountNotSupported flag, since the point count is only known after the
			// whole scan.
			get { return -1; }
		}

		/// <summary>
		/// Any exception from the inner provider ends the scan as if no rows were left.
		/// </summary>
		bool IDataProvider.MoveNext()
		{
			if (dp == null)
				return false;
			try
			{
				return dp.MoveNext();
			}
			catch
			{
				return false;
			}
		}

		DataProviderFlags IDataProvider.Flags
		{
			// Count is reported as unsupported because the number of points is only known after
			// every row has been read. ColumnNames makes the chart name the series from
			// PostColumnItems.
			get { return DataProviderFlags.Indefinite | DataProviderFlags.CountNotSupported | DataProviderFlags.DataChanged | DataProviderFlags.ColumnNames; }
		}

		// Events
      private event DataChangedEventHandler DataChanged
      {
         // Synchronized locks on the instance, so concurrent add and remove calls do not lose
         // handlers.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add
         {
            this.dataChangedEvent += value;
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove
         {
            this.dataChangedEvent -= value;
         }
      }

		/// <summary>
		/// Passes the inner provider's change on, with this provider as sender.
		/// </summary>
		protected void OnDataChanged(object sender, DataChangedEventArgs e)
		{
			if (dataChangedEvent != null)
				dataChangedEvent(this, e);
		}

		event DataChangedEventHandler IDataProvider.DataChanged
		{
			add { this.dataChangedEvent += value; }
			remove { this.dataChangedEvent -= value; }
		}

		/// <summary>
		/// Examples: a single DateTime heading with Auto gives X values, while DatesAsLabels gives
		/// labels. Joined headings are strings and therefore always labels.
		/// </summary>
		bool UseXValues
		{
			get
			{
				if (multipleRowHeadings)
				{
					return false;
				}
				if ((rowHeadingSettings == RowHeadingSettings.XValues) || (rowHeadingSettings == RowHeadingSettings.CompressedXValues))
				{
					return true;
				}
				if ((rowHeadingType == typeof(DateTime)) && (rowHeadingSettings != RowHeadingSettings.DatesAsLabels))
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// The map is stored even when null is returned, which happens for an empty map, no inner
		/// provider or no source. Init can throw on a map that lacks a row heading, a column
		/// heading or a value.
		/// </summary>
		FieldMapCollection IDataProviderEx.TransformFieldMap(FieldMapCollection map)
		{
			fieldMap = map;
			if (FieldMapCollection.IsNullOrEmpty(fieldMap))
				return null;
			if (dp == null)
				return null;
			if (dataSource == null)
				return null;
			Init();
			FieldMapCollection collection;
			collection = new FieldMapCollection();
			collection.Add(new FieldMap("Series", FieldUsage.ColumnHeading));
			collection.Add(new FieldMap("Point", FieldUsage.RowHeading));
			collection.Add(new FieldMap("Value", FieldUsage.Value));
			if (UseXValues == false)
			{
				collection.Add(new FieldMap("Label", FieldUsage.Label));
			}
			else
			{
				collection.Add(new FieldMap("XValue", FieldUsage.XValue));
			}
			if (hasFromValue)
			{
				collection.Add(new FieldMap("FromValue", FieldUsage.FromValue));
			}
			return collection;
		}

		/// <summary>
		/// Names are placed at their series index, so they come out in first-seen order; in the
		/// example above, 2020 comes before 2021.
		/// </summary>
		PropertyDescriptorCollection IDataProviderEx.PostColumnItems()
		{
			int localI;
			object localValue;
			PropertyDescriptor[] localProps;
			localProps = new PropertyDescriptor[columns.Count];
			IEnumerator localEnum;
			localEnum = columns.Keys.GetEnumerator();
			while (localEnum.MoveNext())
			{
				localValue = localEnum.Current;
				localI = ((Int32)(columns[localValue]));
				// A DBNull key gets nullColumnHeading, and every other key is named by its
				// ToString.
				localProps[localI] = new CrosstabFieldDescriptor(localValue != DBNull.Value ? localValue.ToString() : nullColumnHeading, typeof(String));
			}
			// Clearing the table lets the next scan number series from 0 again.
			this.columns = new Hashtable();
			return new PropertyDescriptorCollection(localProps);
		}

		bool IDataProviderEx.DynamicSeriesIndex
		{
			get { return false; }
		}

		int IDataProviderEx.Series
		{
			get { return seriesIndex; }
			// Both setters throw because the flags do not include RequiredDataSize.
			set { throw new NotSupportedException("Needs DataProviderFlags.RequiredDataSize in IDataProvider.Flags"); }
		}

		int IDataProviderEx.Points
		{
			get { return pointIndex; }
			set { throw new NotSupportedException("Needs DataProviderFlags.RequiredDataSize in IDataProvider.Flags"); }
		}

		/// <summary>
		/// Example: series 2020 with rows East then West gets points 0 and 1, and series 2021 with
		/// East gets point 0. A repeated row key in one series gets a new point.
		/// </summary>
		void SetPoint(object rowKey, object columnKey)
		{
			if (colRow.ContainsKey(columnKey))
			{
				int index;
				index = (Int32)colRow[columnKey] + 1;
				pointIndex = index;
				colRow[columnKey] = index;
			}
			else
			{
				colRow.Add(columnKey, 0);
				pointIndex = 0;
			}
			label = rowKey.ToString();
			lastKey = rowKey;
		}

		/// <summary>
		/// A new key gets rows.Count as its index before it is added, so points are numbered 0, 1,
		/// 2 in first-seen order.
		/// </summary>
		void SetPoint(object key)
		{
			if (rows.ContainsKey(key))
			{
				pointIndex = (Int32)rows[key];
			}
			else
			{
				pointIndex = rows.Count;
				rows.Add(key, pointIndex);
			}
			label = key.ToString();
			lastKey = key;
		}

		/// <summary>
		/// Same first-seen numbering as SetPoint, but over column keys, so each distinct heading is
		/// one series.
		/// </summary>
		void SetSeries(object key)
		{
			if (columns.ContainsKey(key))
			{
				seriesIndex = ((Int32)(columns[key]));
			}
			else
			{
				seriesIndex = columns.Count;
				columns.Add(key, seriesIndex);
			}
		}

		/// <summary>
		/// Requires at least one row heading, one column heading and one value field; it also sets
		/// hasFromValue to whether a FromValue field is present.
		/// </summary>
		void ValidateFieldMap()
		{
			bool rowHeading;
			bool columnHeading;
			bool value;
			rowHeading = false;
			columnHeading = false;
			value = false;
			hasFromValue = false;
			foreach (FieldMap localMap in this.fieldMap)
			{
				if (localMap.Usage == FieldUsage.RowHeading)
					rowHeading = true;
				else if (localMap.Usage == FieldUsage.ColumnHeading)
					columnHeading = true;
				else if (localMap.Usage == FieldUsage.Value)
					value = true;
				else if (localMap.Usage == FieldUsage.FromValue)
					hasFromValue = true;
			}
			if (!rowHeading)
				throw new Exception(ResourceStrings.GetString("RowHeadingNotFound"));
			if (!columnHeading)
				throw new Exception(ResourceStrings.GetString("ColumnHeadingNotFound"));
			if (!value)
				throw new Exception(ResourceStrings.GetString("ValueHeadingNotFound"));
		}

		/// <summary>
		/// Must run after fieldMap and dp are set. ValidateFieldMap counts map entries, but types
		/// are only taken from fields the inner provider actually has.
		/// </summary>
		void Init()
		{
			ValidateFieldMap();
			bool found;
			found = false;
			multipleRowHeadings = false;
			PropertyDescriptorCollection props = dp.GetItemProperties();
			foreach (FieldMap localMap in this.fieldMap)
			{
				PropertyDescriptor localProp;
				localProp = props.Find(localMap.Name, true);
				if (localProp == null)
					continue;
				TypeCode localTypeCode;
				localTypeCode = Type.GetTypeCode(localProp.PropertyType);
				switch (localMap.Usage)
				{
					case FieldUsage.Value:
						valueTypeCode = localTypeCode;
						break;
					case FieldUsage.FromValue:
						fromTypeCode = localTypeCode;
						break;
					case FieldUsage.RowHeading:
						if (!found)
						{
							rowHeadingType = localProp.PropertyType;
							found = true;
						}
						else
						{
							multipleRowHeadings = true;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Unboxes by exact type, so the value must match typeCode. A DateTime becomes an OLE
		/// Automation date, e.g. 1900-01-01 gives 2.0. Strings are parsed with culture, e.g.
		/// "1,234.5" gives 1234.5 under en-US. Types without a case give 0.
		/// </summary>
		double Conv(TypeCode typeCode, object value)
		{
			switch (typeCode)
			{
				case TypeCode.Boolean:
					bool boo;
					boo = (bool)value;
					return boo ? 1 : 0;
				case TypeCode.Byte:
					byte b;
					b = (byte)value;
					return b;
				case TypeCode.SByte:
					sbyte sb;
					sb = (sbyte)value;
					return sb;
				case TypeCode.Int16:
					short s;
					s = (short)value;
					return s;
				case TypeCode.UInt16:
					ushort us;
					us = (ushort)value;
					return us;
				case TypeCode.Int32:
					int i;
					i = (int)value;
					return i;
				case TypeCode.UInt32:
					uint ui;
					ui = (uint)value;
					return ui;
				case TypeCode.Int64:
					long l;
					l = (long)value;
					return l;
				case TypeCode.UInt64:
					ulong ul;
					ul = (ulong)value;
					return ul;
				case TypeCode.Single:
					float f;
					f = (float)value;
					return f;
				case TypeCode.Double:
					double d;
					d = (double)value;
					return d;
				case TypeCode.Decimal:
					return decimal.ToDouble((decimal)value);
				case TypeCode.DateTime:
					DateTime dt;
					dt = (DateTime)value;
					return dt.ToOADate();
				case TypeCode.Char:
					char c;
					c = (char)value;
					return c;
				case TypeCode.String:
					string str;
					str = (string)value;
					return double.Parse(str, culture);
				default:
					return 0;
			}
		}

		/// <summary>
		/// Builds the text of one part of a joined row heading. Dates use dateFormat, and types
		/// without a case fall back to ToString without the culture.
		/// </summary>
		string Conv(object value, TypeCode typeCode)
		{
			switch (typeCode)
			{
				case TypeCode.Boolean:
					bool boo;
					boo = (bool)value;
					return boo.ToString(culture);
				case TypeCode.Byte:
					byte b;
					b = (byte)value;
					return b.ToString(culture);
				case TypeCode.DateTime:
					DateTime dt;
					dt = (DateTime)value;
					return dt.ToString(dateFormat, culture);
				case TypeCode.Double:
					double d;
					d = (double)value;
					return d.ToString(culture);
				case TypeCode.Int16:
					short s;
					s = (short)value;
					return s.ToString(culture);
				case TypeCode.Int32:
					int i;
					i = (int)value;
					return i.ToString(culture);
				case TypeCode.Single:
					float f;
					f = (float)value;
					return f.ToString(culture);
				case TypeCode.String:
					string str;
					str = value.ToString();
					return str;
				default:
					return value.ToString();
			}
		}

		// Nested Types
		public class CrossTabConverter : System.ComponentModel.TypeConverter
		{
			/// <summary>
			/// Lets the designer serialize the provider as a call to its parameterless constructor;
			/// the descriptor is marked incomplete, so property values are written separately.
			/// </summary>
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					return true;
				}
				return base.CanConvertTo(context, destinationType);
			}

			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					ConstructorInfo info = typeof(CrosstabDataProvider).GetConstructor(new Type[0]);
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(info, new object[0], false);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}

			/// <summary>
			/// Exposes the provider's own properties, so they can be expanded in a property grid.
			/// </summary>
			public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, System.Attribute[] attributes)
			{
				return TypeDescriptor.GetProperties(value, attributes);
			}

			public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
			{
				return true;
			}
		}
	}

}
