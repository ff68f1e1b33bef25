/*
 * Exposes a forward-only IDataReader as an IDataProvider. MoveNext advances the reader, and
 * Current returns the reader itself, so each DataReaderDescriptor reads from whatever row the
 * reader is on. Columns come from the reader's schema table. Position and Count always report -1,
 * and DataChanged stores no handlers.
 */
using System;
using System.ComponentModel;
using System.Data;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.DataProviders 
{
    public sealed class DataReaderProvider:IDataProvider
    {
		private IDataReader dataReader;
		private int rowIndex;
        public DataReaderProvider()
        {
			this.rowIndex=-1;
        }
		public DataReaderProvider(IDataReader dataReader)
		{
			this.dataReader=dataReader;
        }
		public IDataReader DataReader
		{
			get
			{return this.dataReader;}
			set
			{this.dataReader=value;}
		}
        object IDataProvider.Current
        {
            get
            {
                return dataReader;
            }
        }
		#region IDataProvider Members
		PropertyDescriptorCollection IDataProvider.GetItemProperties()
        {
            int i=0;
            // Each schema row gives one column; its position in the schema table becomes the
            // ordinal that the descriptor passes to GetValue.
            DataTable dataTable=dataReader.GetSchemaTable();
			PropertyDescriptor[] rv=new PropertyDescriptor[dataTable.Rows.Count];
			foreach (DataRow row in dataTable.Rows) 
			{
				rv[i]=new DataReaderDescriptor((string)row["ColumnName"],i,(Type)row["DataType"]);
				i++;
			}
			return new PropertyDescriptorCollection(rv);
        }
		int IDataProvider.Position
        {
            get
            {return -1;}
            set
            {}
        }
		int IDataProvider.Count
        {
            get
            {return -1;}
        }
        bool IDataProvider.MoveNext()
        {
            rowIndex++;
            // Returns false once the reader has no more rows.
            return dataReader.Read();
        }
		DataProviderFlags IDataProvider.Flags
        {
            get
            {
				return DataProviderFlags.ColumnNames;
            }
        }
		event DataChangedEventHandler IDataProvider.DataChanged
		{
			add
			{
			}
			remove
			{
			}
		}
		#endregion
	}
}
