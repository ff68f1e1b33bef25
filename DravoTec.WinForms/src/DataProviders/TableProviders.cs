using System;
using System.ComponentModel;
using System.Data;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.DataProviders
{
	/// <summary>
	/// Reads the rows of a DataView in view order; its columns are the view's. Changes to the
	/// view's rows are reported as data changes.
	/// </summary>
	internal class DataViewProvider : IDataProvider
	{
		DataView dataView;
		int position;
		event DataChangedEventHandler dataChanged;

		public DataViewProvider(DataView dataView)
		{
			this.dataView = dataView;
			position = -1;
			dataView.ListChanged += new ListChangedEventHandler(OnListChanged);
		}

		PropertyDescriptorCollection IDataProvider.GetItemProperties()
		{
			return ((ITypedList) dataView).GetItemProperties(null);
		}

		object IDataProvider.Current
		{
			get { return (position >= 0 && position < dataView.Count) ? dataView[position] : null; }
		}

		int IDataProvider.Position
		{
			get { return position; }
			set { position = value; }
		}

		int IDataProvider.Count
		{
			get { return dataView.Count; }
		}

		bool IDataProvider.MoveNext()
		{
			if (position + 1 >= dataView.Count)
				return false;
			position++;
			return true;
		}

		DataProviderFlags IDataProvider.Flags
		{
			get { return DataProviderFlags.ColumnNames | DataProviderFlags.ChangedEvent; }
		}

		void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (dataChanged != null)
				dataChanged(this, new DataChangedEventArgs());
		}

		event DataChangedEventHandler IDataProvider.DataChanged
		{
			add { dataChanged += value; }
			remove { dataChanged -= value; }
		}
	}

	/// <summary>
	/// Reads the rows of a DataTable through its default view.
	/// </summary>
	internal sealed class DataTableProvider : DataViewProvider
	{
		public DataTableProvider(DataTable dataTable) : base(dataTable.DefaultView)
		{
		}
	}

	/// <summary>
	/// Sample data for a chart without real data: the given number of rows of random values, with
	/// the columns of the chart's data source when it has one, else one numeric column per series.
	/// </summary>
	internal sealed class DataSourceProvider : IDataProvider
	{
		IDataAmbient ambient;
		PropertyDescriptorCollection columns;
		object[] row;
		int count;
		int position;
		Random random;

		public DataSourceProvider(IDataAmbient ambient, int series, int points, PropertyDescriptorCollection sourceColumns)
		{
			this.ambient = ambient;
			count = points;
			position = -1;
			random = new Random();
			PropertyDescriptor[] descriptors;
			if (sourceColumns == null || sourceColumns.Count == 0)
			{
				descriptors = new PropertyDescriptor[series];
				for (int i = 0; i < series; i++)
					descriptors[i] = new RowValueDescriptor("Series" + (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), typeof(double), i);
			}
			else
			{
				descriptors = new PropertyDescriptor[sourceColumns.Count];
				for (int i = 0; i < sourceColumns.Count; i++)
					descriptors[i] = new RowValueDescriptor(sourceColumns[i].Name, sourceColumns[i].PropertyType, i);
			}
			columns = new PropertyDescriptorCollection(descriptors);
			row = new object[descriptors.Length];
		}

		/// <summary>
		/// Makes the values of the current row: numbers from 0 to 100, labels and dates that
		/// follow the row number, and random booleans.
		/// </summary>
		void FillRow()
		{
			for (int i = 0; i < row.Length; i++)
			{
				Type type = columns[i].PropertyType;
				switch (Type.GetTypeCode(type))
				{
					case TypeCode.String:
						row[i] = (position + 1).ToString(ambient.Culture);
						break;
					case TypeCode.DateTime:
						row[i] = DateTime.Today.AddDays(position);
						break;
					case TypeCode.Boolean:
						row[i] = random.Next(2) == 1;
						break;
					case TypeCode.Object:
					case TypeCode.DBNull:
					case TypeCode.Empty:
					case TypeCode.Char:
						row[i] = null;
						break;
					default:
						row[i] = Convert.ChangeType(random.NextDouble() * 100, type, ambient.Culture);
						break;
				}
			}
		}

		PropertyDescriptorCollection IDataProvider.GetItemProperties()
		{
			return columns;
		}

		object IDataProvider.Current
		{
			get { return this; }
		}

		int IDataProvider.Position
		{
			get { return position; }
			set
			{
				position = value;
				if (position >= 0 && position < count)
					FillRow();
			}
		}

		int IDataProvider.Count
		{
			get { return count; }
		}

		bool IDataProvider.MoveNext()
		{
			if (position + 1 >= count)
				return false;
			position++;
			FillRow();
			return true;
		}

		DataProviderFlags IDataProvider.Flags
		{
			get { return DataProviderFlags.ColumnNames; }
		}

		event DataChangedEventHandler IDataProvider.DataChanged
		{
			add { }
			remove { }
		}

		/// <summary>
		/// Column i of the provider's current row.
		/// </summary>
		sealed class RowValueDescriptor : TypedDescriptor
		{
			int index;

			public RowValueDescriptor(string name, Type type, int index) : base(name, type)
			{
				this.index = index;
			}

			public override object ReadValue(object component)
			{
				return ((DataSourceProvider) component).row[index];
			}
		}
	}
}
