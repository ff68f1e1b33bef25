/*
 * Maps one data source property to a chart use: a field name, an optional display name and a
 * FieldUsage, all three read and written by the IPersistable Serialize method.
 */
namespace DravoTec.WinForms
{
	using System.ComponentModel;

	using DravoTec.WinForms.Internal;

	[TypeConverter( typeof( InstanceDescriptorConverter ) )]
	public class FieldMap : IPersistable
	{
		string	m_name;
		string	m_displayName = null;
		FieldUsage m_usage;

		public FieldMap()
		{
		}

		public FieldMap( string fieldName, FieldUsage usage ) 
		{
			m_name = fieldName;
			m_usage = usage;
		}

		#region IPersistable Members

		void IPersistable.Serialize(bool clearAll, IPersistBase s)
		{
			s.Serialize( "Name", ref m_name );
			s.Serialize( "DisplayName", ref m_displayName );
			// The stored usage is replaced by the value Serialize returns, with FieldUsage.Default
			// passed as the default.
			m_usage = (FieldUsage) s.Serialize( "Usage", m_usage, FieldUsage.Default );
		}

		#endregion

		public string Name
		{
			get 
			{
				return m_name; 
			}

			set 
			{
				m_name = value; 
			}
		}

		public string DisplayName
		{
			get 
			{
				// A null display name falls back to Name, so setting null restores that fallback.
				if ( m_displayName == null )
					return m_name;
				return m_displayName;
			}

			set 
			{
				m_displayName = value; 
			}
		}

		public FieldUsage Usage
		{
			get 
			{
				return m_usage; 
			}

			set 
			{
				m_usage = value; 
			}
		}
	}
}
