/*
 * Holds an ordered list of FieldMap objects in an ArrayList, optionally tied to
 * DataSourceSettings. FillFromSchema needs settings with a DataProvider, gets that provider's item
 * properties and passes them to BuildFieldMaps. BuildFieldMaps discards the current list and adds
 * one map per property, choosing each usage from the property's type and the settings' Style
 * flags. The remaining members pass straight through to the ArrayList.
 */
namespace DravoTec.WinForms
{
	using System;
	using System.ComponentModel;
	using System.Collections;

	public sealed class FieldMapCollection : ICollection
	{
		ArrayList		list;
		DataSourceSettings	dataSourceSettings;

		public FieldMapCollection()
		{
			list = new ArrayList();
		}

		public FieldMapCollection( DataSourceSettings dataSourceSettings ) : this()
		{
			this.dataSourceSettings = dataSourceSettings;
		}

		internal DataSourceSettings DataSourceSettings
		{
			get { return dataSourceSettings; }
			set { dataSourceSettings = value; }
		}

		/// <summary>
		/// Needs dataSourceSettings set, because both this method and PreferredFieldUsage read its
		/// Style.
		/// </summary>
		internal void BuildFieldMaps( PropertyDescriptorCollection properties )
		{
			int n = properties.Count;

			list.Clear();
			list.Capacity = n;

			DataSourceStyles style = dataSourceSettings.Style;

			int numValueFields = 0;
			int numXValueFields = 0;
			int numLabelFields = 0;
			FieldUsage usage;

			for ( int i = 0; i < n; i++ ) 
			{
				PropertyDescriptor prop = properties[i];
				TypeCode code = Type.GetTypeCode( prop.PropertyType );

				usage = PreferredFieldUsage( code );

				// Only the first XValue field and the first Label field keep that usage; each
				// later one becomes NotUsed.
				if ( usage == FieldUsage.XValue ) 
				{
					numXValueFields++;
					if ( numXValueFields > 1 )
						usage = FieldUsage.NotUsed;
				} 
				else if ( usage == FieldUsage.Label ) 
				{
					numLabelFields++;
					if ( numLabelFields > 1 )
						usage = FieldUsage.NotUsed;
				} 
				else if ( usage == FieldUsage.Value ) 
				{
					// ReadXValues is checked first, so it wins over ReadYFromValues. Numeric
					// fields then alternate by their count so far: with numeric columns a, b and
					// c, a and c become XValue and b stays Value.
					if ( (style & DataSourceStyles.ReadXValues) != 0 ) 
					{
						if ( ( numValueFields & 1 ) == 0 )
							usage = FieldUsage.XValue;
					}
					else if ( (style & DataSourceStyles.ReadYFromValues) != 0 ) 
					{
						if ( ( numValueFields & 1 ) == 0 )
							usage = FieldUsage.FromValue;
					}

					// Counts every numeric field, including ones switched to XValue or FromValue,
					// but never adds to numXValueFields.
					numValueFields++;
				}

				FieldMap map = new FieldMap();
				map.Usage = usage;
				map.Name = prop.Name;
				map.DisplayName = prop.DisplayName;
				list.Add( map );
			}

			// Labels or DateTime x values with no numeric field produce no usable fields, so every
			// map becomes NotUsed and the Label pass below is skipped.
			if ( numValueFields == 0 && ( numLabelFields > 0 || numXValueFields > 0 ) ) 
			{
				foreach ( FieldMap map in list )
					map.Usage = FieldUsage.NotUsed;
				return;
			}

			// A DateTime x field outranks the Label field, which becomes NotUsed.
			if ( numLabelFields > 0 && numXValueFields > 0 ) 
			{
				foreach ( FieldMap map in list ) 
				{
					if ( map.Usage == FieldUsage.Label )
						map.Usage = FieldUsage.NotUsed;
				}
			}
		}

		FieldUsage PreferredFieldUsage( TypeCode code )
		{
			switch ( code ) 
			{
				case TypeCode.Boolean :
				case TypeCode.SByte :
				case TypeCode.Byte :
				case TypeCode.Int16 :
				case TypeCode.UInt16 :
				case TypeCode.Int32 :
				case TypeCode.UInt32 :
				case TypeCode.Int64 :
				case TypeCode.UInt64 :
				case TypeCode.Single :
				case TypeCode.Double :
				case TypeCode.Decimal :
					// atomics
					return FieldUsage.Value;

				case TypeCode.Char :
				case TypeCode.String :
					return FieldUsage.Label;

				// The DatesAsLabels flag decides whether dates act as labels or as x values.
				case TypeCode.DateTime :
					if ( ( dataSourceSettings.Style & DataSourceStyles.DatesAsLabels ) != 0 )
						return FieldUsage.Label;	// as label
					else
						return FieldUsage.XValue;	// as x value
			}
			// Any other type code, such as Object or DBNull, is left unused.
			return FieldUsage.NotUsed;
		}

		public FieldMap this[ int n ]
		{
			get 
			{
				return (FieldMap)list[ n ];
			}

			set 
			{
				list[ n ] = value;
			}
		}

		public void FillFromSchema()
		{
			// Fails with a resource message unless both the settings and their DataProvider are
			// set.
			if ( dataSourceSettings == null || 
				dataSourceSettings.DataProvider == null 
				) 
				throw new InvalidOperationException( Chart.GetResourceString( "ErrNoDataSource" ) );
			BuildFieldMaps( dataSourceSettings.DataProvider.GetItemProperties() );
		}

		#region ICollection Members

		public int Count
		{
			get 
			{
				return list.Count;
			}
		}

		public void Clear()
		{
			list.Clear();
		}

		/// <summary>
		/// Treats null the same as an empty collection.
		/// </summary>
		public static bool IsNullOrEmpty ( FieldMapCollection fields ) 
		{
			return (
				fields == null || 
				fields.Count == 0
				);
		}

		#endregion

		#region ICollection Members

		void ICollection.CopyTo(Array array, int index)
		{
			list.CopyTo( array, index );
		}

		object ICollection.SyncRoot
		{
			get { return list.SyncRoot; }
		}

		bool ICollection.IsSynchronized
		{
			get { return list.IsSynchronized; }
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return list.GetEnumerator();
		}

		#endregion

		#region Extensions

		public void RemoveAt(int index)
		{
			list.RemoveAt(index);
		}

		public int IndexOf(FieldMap obj)
		{
			return list.IndexOf(obj);
		}

		public bool Contains(FieldMap item)
		{
			return list.Contains(item);
		}

		public void Remove(FieldMap item)
		{
			list.Remove(item);
		}

		public void AddRange(FieldMap[] items)
		{
			list.AddRange(items);
		}

		public void Add(FieldMap item)
		{
			list.Add(item);
		}

		public void Insert(int index, FieldMap item)
		{
			list.Insert(index, item);
		}

		public void CopyTo(FieldMap[] items, int index)
		{
			list.CopyTo(items, index);
		}

		#endregion
	}
}
