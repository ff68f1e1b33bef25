/*
 * Holds a chart's personalization settings as flag bits and moves the chart's binary template
 * between the chart and per-user isolated storage. The Name property, or the chart and parent
 * names when Name is null, yields the storage file name. Save deletes that file and then recreates
 * it, and Load imports it while keeping the current flags. SetAsDefault takes a snapshot of the
 * chart into an in-memory stream, and RestoreDefault replays that snapshot once and then discards
 * it. A chart must be attached, through the internal constructor or AttachChart, before the
 * storage or default methods run.
 */
namespace DravoTec.WinForms
{
	using System;
	using System.ComponentModel;
    using System.Drawing.Design;
	using System.IO;
	using System.IO.IsolatedStorage;

	using DravoTec.WinForms.Internal;

	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class PersonalizeAttributes : IPersistable, IDisposable
	{
		private Chart	m_chart;
		private string	m_name;
		private PersonalizeOptions m_attributes;
		private Stream	m_defaultConfig = null;
		private string	m_hostLocation;

		const char	s_localPathSep = 'S';
		const char	s_localFilenameSep = 'L';

		public PersonalizeAttributes()
		{
			m_attributes = PersonalizeOptions.Default;
		}

		internal PersonalizeAttributes( Chart chart ) : this()
		{
			m_chart = chart;
		}

		/// <summary>
		/// With a schema, each flag is written or read as its own named boolean with its own
		/// default. Otherwise the whole flag set goes as one value, followed by the host location.
		/// </summary>
		void IPersistable.Serialize( bool isLoading, IPersistBase persist )
		{
			persist.Serialize( "Name", ref m_name );

			if( ( persist.Flags & PersFlags.UseSchema ) != 0 )
			{
				SerializeAttribute( persist, "AutoLoad", PersonalizeOptions.AutoLoad, false );
				SerializeAttribute( persist, "AutoSave", PersonalizeOptions.AutoSave, false );
				SerializeAttribute( persist, "EnableRestore", PersonalizeOptions.EnableRestore, true );
				SerializeAttribute( persist, "Enabled", PersonalizeOptions.Enabled, true );
			}
			else
			{
				this.m_attributes = (PersonalizeOptions)persist.Serialize(null, m_attributes, PersonalizeOptions.Default);
				persist.Serialize(null, ref this.m_hostLocation);
			}
		}

		public void Dispose()
		{
			if (m_defaultConfig != null)
				m_defaultConfig.Close();
		}

		/// <summary>
		/// Reads the current bit into isSet and lets persist write or replace it. It then stores
		/// the result back into the flags, so the same call serves both saving and loading.
		/// </summary>
		private void SerializeAttribute( IPersistBase persist, string name, PersonalizeOptions  which, bool defaultValue )
		{
			bool isSet;
		
			isSet = isSet = ((m_attributes & which) != 0);
			persist.Serialize( name, ref isSet, defaultValue );
			Attribute( which, isSet );
		}

		internal PersonalizeOptions Flags
		{
			get
			{
				return m_attributes;
			}
			set
			{
				m_attributes = value;
			}
		}

		private void Attribute( PersonalizeOptions which, bool state )
		{
			if( state )
				m_attributes |= which;
			else
				m_attributes &= ~which;
		}
		
		// NOTE: the IsolatedStorage api expects a filename without any slashes or path separators. The constructed filename
		// is cleaned of these types of things.
		
		string FileName()
		{
			// For example, a null Name with chart "Sales" on parent "Form1" gives
			// "Form1.Sales.chf". A Name of "/a/b" gives "a.b.chf". A null or empty chart name
			// becomes "Chart1".
			string name = m_name;

			if (name == null)
			{
				name = m_chart.Name;

				if (name == null || name.Length == 0)
					name = "Chart1";

				string parentName = null;

				if( m_chart.Parent != null ) 
					parentName = m_chart.Parent.Name;

				if (parentName != null)
					name = parentName + "." + name;
			}

			// A leading slash is dropped; an empty Name is used as is.
			if (name.Length > 0 && name[0] == '/')
				name = name.Substring(1);
			
			name = name.Replace("/", ".");

			return name + ".chf";
		}
		
		internal void AttachChart(Chart _chart)
		{
			this.m_chart = _chart;
		}
	
		public override string ToString()
		{
			return "Personalization Attributes";
		}

		[
		EldevexDescription("PersonalizeAttributes.Name"),
		DefaultValue(null),
		NotifyParentProperty(true)
		]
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

		[
		EldevexDescription("PersonalizeAttributes.AutoLoad"),
		DefaultValue(false),
		NotifyParentProperty(true)
		]
		public bool AutoLoad
		{
			get		{	return (m_attributes & PersonalizeOptions.AutoLoad) != 0;}
			set		{	Attribute(PersonalizeOptions.AutoLoad, value); }
		}

		[
		EldevexDescription("PersonalizeAttributes.AutoSave"),
		DefaultValue(false),
		NotifyParentProperty(true)
		]
		public bool AutoSave
		{
			get		{	return (m_attributes & PersonalizeOptions.AutoSave) != 0;}
			set		{	Attribute(PersonalizeOptions.AutoSave, value); }
		}

		[
		EldevexDescription("PersonalizeAttributes.EnableRestore"),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool EnableRestore
		{
			get		{	return (m_attributes & PersonalizeOptions.EnableRestore) != 0;}
			set		{	Attribute(PersonalizeOptions.EnableRestore, value); }
		}
		
		/// <summary>
		/// True only between a SetAsDefault call and the next RestoreDefault, since RestoreDefault
		/// closes and drops the snapshot.
		/// </summary>
		[Browsable(false)]
		public bool CanRestore
		{
			get
			{
				return m_defaultConfig != null;
			}
		}

		[
		EldevexDescription("PersonalizeAttributes.Enabled"),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool Enabled
		{
			get		{	return (m_attributes & PersonalizeOptions.Enabled) != 0;}
			set		{	Attribute(PersonalizeOptions.Enabled, value); }
		}

		public void RestoreDefault()
		{
            if (!CanRestore)
                return;

			// Export leaves the stream at its end, so it is rewound before import. Once the import
			// is done the snapshot is closed and dropped, and a second RestoreDefault returns
			// without doing anything until SetAsDefault runs again.
			m_defaultConfig.Position = 0;
			m_chart.Import(FileFormat.BinaryTemplate, m_defaultConfig);
			m_chart.ClearPersistenceFlag();
			m_defaultConfig.Close();
			m_defaultConfig = null;
			m_hostLocation = null;
		}
		
		public void SetAsDefault()
		{
            // A single stream is kept and reused. On later calls it is rewound so the new export
            // starts at the beginning.
            if (m_defaultConfig == null)
                m_defaultConfig = new MemoryStream();
            else
                m_defaultConfig.Position = 0;

			m_chart.Export(FileFormat.BinaryTemplate, m_defaultConfig);
			m_chart.ClearPersistenceFlag();
			m_chart.ProcessRepaint( RepaintFlags.Resize );
		}

		public bool Save()
		{
			IsolatedStorageFile store;
			string name;

			try 
			{
				store = IsolatedStorageFile.GetUserStoreForDomain();
			} 
			catch (IsolatedStorageException) 
			{
				return false;
			}

			name = this.FileName();
				
			try 
			{
				// Deleting first lets the CreateNew open below succeed when an earlier save
				// exists. The exception raised for a missing file is ignored.
				store.DeleteFile(name);
			} 
			catch (IsolatedStorageException) 
			{
			}

			try 
			{
				// Only IsolatedStorageException is caught here. On that error the store is closed
				// and false is returned.
				IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(name, FileMode.CreateNew, store);
				m_chart.Export(FileFormat.BinaryTemplate, isoStream);
				isoStream.Close();
			} 
			catch (IsolatedStorageException) 
			{
				store.Close();
				return false;
			}

			store.Close();
			return true;
		}

		public bool Load()
		{
			IsolatedStorageFile store;
			string name;
			bool success = true;
			
			try 
			{
				store = IsolatedStorageFile.GetUserStoreForDomain();
			} 
			catch (IsolatedStorageException) 
			{
				return false;
			}

			// Returns false when the store cannot be opened, or when the file is absent or cannot
			// be read as an isolated storage file.
			name = this.FileName();
			try 
			{
				IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(name, FileMode.Open, store);
				
				// preserve attributes since this is definitely not something the user
				// wants to be different in the template they saved
				PersonalizeOptions oldattrs = m_attributes;
				m_chart.Import(FileFormat.BinaryTemplate, isoStream);
				m_attributes = oldattrs;
				isoStream.Close();
			} 
			catch (IsolatedStorageException) 
			{
				success = false;
			}
			catch (FileNotFoundException)
			{
				success = false;
			}

			store.Close();
			return success;
		}
	}
}
