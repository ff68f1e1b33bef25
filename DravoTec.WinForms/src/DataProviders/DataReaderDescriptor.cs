/*
 * Property descriptor that reads one column of an IDataReader's current row by ordinal, so the
 * reader itself is the bound component.
 */
using DravoTec.WinForms.Internal;
using System;
using System.Data;

namespace DravoTec.WinForms.DataProviders
{
    internal sealed class DataReaderDescriptor:TypedDescriptor 
    {
		int columnIndex;
		public DataReaderDescriptor(String name, int index, Type type):base(name,type) 
		{
			this.columnIndex=index;
		}

        public override object GetValue(object component)
        {
			IDataReader reader=(IDataReader)component;
			return reader.GetValue(this.columnIndex);
        }
    }
}
