/*
 * Feeds row-by-row data to a consumer through IDataProvider implementations: ListProvider walks an
 * IList of scalars, objects or column lists, and XmlDataProvider walks ROW elements from a loaded
 * document or from supplied nodes. A consumer first calls GetItemProperties to get one descriptor
 * per column, then steps with MoveNext and passes Current to each descriptor's GetValue. The
 * descriptors are matched to what Current returns: a list element, a row index, the XML provider
 * itself, or a CrosstabDataProvider. ResourceStrings lazily loads the localized table whose
 * strings become the exception messages thrown here.
 */
namespace DravoTec.WinForms.DataProviders
{
	/// <summary>
	/// Caches one ResourceSet for the process, so the UI culture in effect at the first GetString
	/// call decides the language of every later message.
	/// </summary>
	internal static class ResourceStrings
	{
		private static System.Resources.ResourceSet resourceSet;

		private static string FormatResourceName(string name)
		{
			// With this namespace and "StringTable" the result is
			// "DravoTec.WinForms.DataProviders.StringTable", which the Replace turns into
			// "DravoTec.WinForms.Data.StringTable", the manifest name that is looked up.
			string text = typeof(ResourceStrings).Namespace + "." + name;
			return text.Replace("DataProviders", "Data");
		}

		private static System.Resources.ResourceManager Create(string table, System.Type usingResourceSet)
		{
			return new System.Resources.ResourceManager(ResourceStrings.FormatResourceName(table), typeof(ResourceStrings).Assembly, usingResourceSet);
		}

		private static System.Resources.ResourceSet getResourceSet(string table, System.Type usingResourceSet)
		{
			System.Resources.ResourceManager resourceManager = ResourceStrings.Create(table, usingResourceSet);
			// The two true arguments let the manager load the set on demand and fall back to
			// parent cultures, and then the neutral resources, when no exact match exists.
			return resourceManager.GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true);
		}

		private static void InitTable()
		{
			if (ResourceStrings.resourceSet == null)
			{
				ResourceStrings.resourceSet = ResourceStrings.getResourceSet("StringTable", null);
			}
		}

		internal static string GetString(string resourceKey)
		{
			if (ResourceStrings.resourceSet == null)
			{
				ResourceStrings.InitTable();
			}
			return ResourceStrings.resourceSet.GetString(resourceKey);
		}
	}
}

namespace DravoTec.WinForms.DataProviders
{
	/// <summary>
	/// Exposes one crosstab field, chosen by its fixed name, as a column whose value is read from a
	/// CrosstabDataProvider passed in as the row object.
	/// </summary>
	internal class CrosstabFieldDescriptor : DravoTec.WinForms.Internal.TypedDescriptor
	{
		private readonly string _name;
		private FieldUsage _fieldType;

		public CrosstabFieldDescriptor(string name, System.Type dataType) : base(name, dataType)
		{
			this._name = name;
			// "Label" and "XValue" both map to the label usage; any other name leaves _fieldType
			// at the enum's default value.
			switch (this._name)
			{
			case "Series":
				this._fieldType = FieldUsage.ColumnHeading;
				break;
			case "Point":
				this._fieldType = FieldUsage.RowHeading;
				break;
			case "Value":
				this._fieldType = FieldUsage.Value;
				break;
			case "FromValue":
				this._fieldType = FieldUsage.FromValue;
				break;
			case "Label":
			case "XValue":
				this._fieldType = FieldUsage.Label;
				break;
			}
		}

		public override object GetValue(object obj)
		{
			// The row object must be a CrosstabDataProvider; anything else throws
			// InvalidCastException.
			CrosstabDataProvider crosstabDataProvider = (CrosstabDataProvider)obj;
			switch (this._fieldType)
			{
			case FieldUsage.Label:
				return crosstabDataProvider.lastKey;
			case FieldUsage.Value:
				// The provider's null flags win over the stored numbers, so a row flagged with
				// null values reports null even though lowValue still holds a number.
				if (!crosstabDataProvider.hasNullValues)
				{
					return crosstabDataProvider.lowValue;
				}
				return null;
			case FieldUsage.FromValue:
				if (!crosstabDataProvider.hasNullXValues)
				{
					return crosstabDataProvider.highValue;
				}
				return null;
			case FieldUsage.ColumnHeading:
				return crosstabDataProvider.seriesIndex;
			case FieldUsage.RowHeading:
				return crosstabDataProvider.pointIndex;
			default:
				throw new System.Exception(string.Format(ResourceStrings.GetString("InvalidCrossTabField"), this._fieldType));
			}
		}
	}

	/// <summary>
	/// Adapts an IList to IDataProvider in one of three shapes: scalar elements give one column,
	/// object elements give one column per public property, and a list whose first entry is itself
	/// a list is read as columns of a table.
	/// </summary>
	public sealed class ListProvider : DravoTec.WinForms.Internal.IDataProvider
	{
		private System.Collections.IList _list;

		private int _position;

		private int _count;

		private bool _haveCount;

		private System.Globalization.CultureInfo _culture;

		public ListProvider()
		{
		}

		public ListProvider(System.Collections.IList list)
		{
			// A null culture makes the Field name formatting below fall back to the current
			// culture.
			this._culture = null;
			this.List = list;
		}

		object DravoTec.WinForms.Internal.IDataProvider.Current
		{
			get
			{
				// Once GetItemProperties has handled a list of lists, Current returns the row
				// index, which ListItemDescriptor casts back to int. Otherwise it returns the
				// element, which the other descriptors read.
				if (!this._haveCount)
				{
					return this._list[this._position];
				}
				return this._position;
			}
		}

		System.ComponentModel.PropertyDescriptorCollection DravoTec.WinForms.Internal.IDataProvider.GetItemProperties()
		{
			int column;
			System.ComponentModel.PropertyDescriptor[] columns;
			if (this.IsListOfLists)
			{
				// Entries that are not IList leave trailing null slots in columns, because column
				// only advances for real lists.
				columns = new System.ComponentModel.PropertyDescriptor[this._list.Count];
				column = 0;
				int maxCount = 0;
				// Only lists contribute a column, so the number of filled slots can be smaller
				// than _list.Count.
				foreach (object current in this._list)
				{
					System.Collections.IList list = current as System.Collections.IList;
					if (list != null)
					{
						// The column type is that of the first entry that is neither null nor
						// DBNull. It falls back to list[0]'s type, or to object when list[0] is
						// null.
						System.Type type = list[0] != null ? list[0].GetType() : typeof(object);
						foreach (object item in list)
						{
							if (item != null && item != System.DBNull.Value)
							{
								type = item.GetType();
								break;
							}
						}
						// The index expression column++ runs before the name is formatted, so the
						// first column gets "Field1", the second "Field2", and so on, unlike the
						// scalar case's "Field0".
						columns[column++] = new ListItemDescriptor(string.Format(this.Culture, "Field{0}", new object[]
						{
							column
						}), type, list);
						// Inner lists may differ in length, so the row count is the longest one.
						// Lists of 3 and 5 items give 5 rows, and the short column reads null for
						// rows 3 and 4.
						maxCount = System.Math.Max(maxCount, list.Count);
					}
				}
				this._haveCount = true;
				this._count = maxCount;
				return new System.ComponentModel.PropertyDescriptorCollection(columns);
			}
			// Every element is described by the first one's type, and a null first element throws
			// here.
			object first = this._list[0];
			System.Type elementType = first.GetType();
			// Any type whose TypeCode is not Object (primitives, string, DateTime, decimal, enums)
			// is treated as a single value column.
			if (System.Type.GetTypeCode(elementType) != System.TypeCode.Object)
			{
				columns = new System.ComponentModel.PropertyDescriptor[]
				{
					new DravoTec.WinForms.Internal.TypedDescriptor("Field0", elementType)
				};
			}
			else
			{
				System.Reflection.PropertyInfo[] properties = elementType.GetProperties();
				int propertyCount = properties.Length;
				columns = new System.ComponentModel.PropertyDescriptor[propertyCount];
				for (column = 0; column < propertyCount; column++)
				{
					columns[column] = new PropertyValueDescriptor(this, properties[column]);
				}
			}
			this._count = this._list.Count;
			return new System.ComponentModel.PropertyDescriptorCollection(columns);
		}

		private bool IsListOfLists
		{
			get
			{
				return this._list != null && this._list.Count != 0 && this._list[0] is System.Collections.IList;
			}
		}

		int DravoTec.WinForms.Internal.IDataProvider.Position
		{
			get
			{
				return this._position;
			}
			set
			{
				this._position = value;
			}
		}

		int DravoTec.WinForms.Internal.IDataProvider.Count
		{
			get
			{
				return this.Count;
			}
		}

		/// <summary>
		/// Caches the row count once it is positive. An empty result of 0 is recomputed on each
		/// call.
		/// </summary>
		private int Count
		{
			get
			{
				if (this._count > 0)
				{
					return this._count;
				}
				if (this.IsListOfLists)
				{
					int maxCount = 0;
					foreach (object current in this._list)
					{
						System.Collections.IList list = current as System.Collections.IList;
						if (list != null)
						{
							maxCount = System.Math.Max(maxCount, list.Count);
						}
					}
					this._count = maxCount;
				}
				else
				{
					this._count = this._list.Count;
				}
				return this._count;
			}
		}

		bool DravoTec.WinForms.Internal.IDataProvider.MoveNext()
		{
			this._position++;
			// Position starts at -1 after List is set, so with Count 3 the calls yield positions
			// 0, 1 and 2 as true and 3 as false. With Count 0 the first call already returns
			// false.
			return this._position != this.Count;
		}

		DravoTec.WinForms.Internal.DataProviderFlags DravoTec.WinForms.Internal.IDataProvider.Flags
		{
			get
			{
				// Lists of lists report None. Every other shape reports Internal.
				if (!this.IsListOfLists)
				{
					return DravoTec.WinForms.Internal.DataProviderFlags.Internal;
				}
				return DravoTec.WinForms.Internal.DataProviderFlags.None;
			}
		}

		event DravoTec.WinForms.Internal.DataChangedEventHandler DravoTec.WinForms.Internal.IDataProvider.DataChanged
		{
			// Change notifications are never raised, and handlers passed to add are simply
			// discarded.
			add
			{
			}
			remove
			{
			}
		}

		internal System.Globalization.CultureInfo Culture
		{
			get
			{
				return this._culture;
			}
		}

		public System.Collections.IList List
		{
			get
			{
				return this._list;
			}
			set
			{
				this._list = value;
				// Resetting to -1 means the first MoveNext lands on row 0. The cached _count is
				// not cleared here.
				this._position = -1;
				this._haveCount = false;
			}
		}
	}

	/// <summary>
	/// Serves one column of a list-of-lists table. Its GetValue receives the row index from
	/// ListProvider.Current, and rows past this column's own length read as null.
	/// </summary>
	internal sealed class ListItemDescriptor : DravoTec.WinForms.Internal.TypedDescriptor
	{
		private System.Collections.IList _list;

		public ListItemDescriptor(string name, System.Type dataType, System.Collections.IList list) : base(name, dataType)
		{
			this._list = list;
		}

		public override object GetValue(object obj)
		{
			int row = (int)obj;
			if (row >= this._list.Count)
			{
				return null;
			}
			return this._list[row];
		}
	}

	internal sealed class PropertyValueDescriptor : DravoTec.WinForms.Internal.TypedDescriptor
	{
		private System.Reflection.PropertyInfo _pi;

		private ListProvider parent;

		public PropertyValueDescriptor(ListProvider parent, System.Reflection.PropertyInfo pi) : base(pi.Name, pi.PropertyType)
		{
			this._pi = pi;
			this.parent = parent;
		}

		/// <summary>
		/// Reads the property by reflection from the element in Current, passing the parent's
		/// culture and no index arguments.
		/// </summary>
		public override object GetValue(object obj)
		{
			return this._pi.GetValue(obj, System.Reflection.BindingFlags.Default, null, null, this.parent.Culture);
		}
	}

	/// <summary>
	/// Reads rows from XML. Rows come from a supplied node sequence when one was loaded; otherwise
	/// they are the ROW element and its following siblings under the document element.
	/// </summary>
	public class XmlDataProvider : DravoTec.WinForms.Internal.IDataProvider
	{
		private System.Xml.XmlDocument _xmldoc;

		private XmlColumnCollection _columnCollection;

		private System.Xml.XmlNode _rowNode;

		private System.Globalization.CultureInfo _culture;

		private string _dateFormat;

		private bool _rowsAsElements;

		private bool _rowsAsElementsSetByUser;

		private System.Xml.XPath.XPathNavigator _columnsNode;

		private System.Collections.IEnumerator _rowEnumerator;

		public XmlDataProvider()
		{
			this._xmldoc = new System.Xml.XmlDocument();
			// Without a resolver, the document does not fetch external DTDs or entities while
			// loading.
			this._xmldoc.XmlResolver = null;
			// This culture lowercases TYPE names in ParseType and supplies the default DateFormat.
			this._culture = new System.Globalization.CultureInfo("en-US");
			this._dateFormat = null;
			this._rowEnumerator = null;
			this._rowsAsElementsSetByUser = false;
		}

		public string DateFormat
		{
			get
			{
				return this._dateFormat;
			}
			set
			{
				this._dateFormat = value;
			}
		}

		public System.Globalization.CultureInfo Culture
		{
			get
			{
				return this._culture;
			}
			set
			{
				this._culture = value;
			}
		}

		internal bool RowsAsElementsSetByUser
		{
			get
			{
				return this._rowsAsElementsSetByUser;
			}
		}

		public bool RowsAsElements
		{
			get
			{
				return this._rowsAsElements;
			}
			set
			{
				this._rowsAsElements = value;
				this._rowsAsElementsSetByUser = true;
			}
		}

		internal System.Xml.XPath.XPathNavigator CurrentNode
		{
			get
			{
				object current;
				// A node sequence loaded through Load takes priority over the loaded document,
				// matching the order MoveNext uses.
				if (this._rowEnumerator != null)
				{
					current = this._rowEnumerator.Current;
				}
				else
				{
					if (this._rowNode == null)
					{
						return null;
					}
					return ((System.Xml.XPath.IXPathNavigable)this._rowNode).CreateNavigator();
				}
				if (current is System.Xml.XPath.XPathNavigator)
				{
					return current as System.Xml.XPath.XPathNavigator;
				}
				if (current is System.Xml.XmlNode)
				{
					return (current as System.Xml.XmlNode).CreateNavigator();
				}
				return null;
			}
		}

		public void LoadXml(string xml)
		{
			this._xmldoc.LoadXml(xml);
		}

		public void Load(string fileName)
		{
			this._xmldoc.Load(fileName);
		}

		public void Load(System.IO.Stream stream)
		{
			this._xmldoc.Load(stream);
		}

		public void Load(System.Xml.XmlNodeList nodeList)
		{
			// Rows now come from this node list, and later MoveNext calls no longer read ROW
			// elements of the document.
			this._rowEnumerator = nodeList.GetEnumerator();
		}

		public void Load(System.Collections.IEnumerable enumerable)
		{
			System.Collections.Generic.List<System.Xml.XPath.XPathNavigator> list = new System.Collections.Generic.List<System.Xml.XPath.XPathNavigator>();
			foreach (object current in enumerable)
			{
				// Every item must be IXPathNavigable or the cast throws. Names are compared
				// case-insensitively, the last COLUMNS item wins, and items with other names are
				// dropped.
				System.Xml.XPath.XPathNavigator xPathNavigator = ((System.Xml.XPath.IXPathNavigable)current).CreateNavigator();
				if (xPathNavigator.Name.Equals("COLUMNS", System.StringComparison.OrdinalIgnoreCase))
				{
					this._columnsNode = xPathNavigator;
				}
				else
				{
					if (xPathNavigator.Name.Equals("ROW", System.StringComparison.OrdinalIgnoreCase))
					{
						list.Add(xPathNavigator);
					}
				}
			}
			// When no ROW item was found, any earlier row source stays in effect.
			if (list.Count > 0)
			{
				// The struct enumerator is boxed once into the field, so MoveNext through the
				// field advances that same stored instance.
				this._rowEnumerator = list.GetEnumerator();
			}
		}

		public XmlColumnCollection Columns
		{
			get
			{
				if (this._columnCollection == null)
				{
					this._columnCollection = new XmlColumnCollection();
				}
				return this._columnCollection;
			}
		}

		object DravoTec.WinForms.Internal.IDataProvider.Current
		{
			get
			{
				// Descriptors receive the provider itself rather than a row, so the current row
				// has to be read through CurrentNode.
				return this;
			}
		}

		System.ComponentModel.PropertyDescriptorCollection DravoTec.WinForms.Internal.IDataProvider.GetItemProperties()
		{
			System.Xml.XPath.XPathNodeIterator xPathNodeIterator = null;
			int column = 0;
			System.ComponentModel.PropertyDescriptor[] columns = null;
			// The default date pattern is filled in only once, so changing Culture afterwards does
			// not change it.
			if (this._dateFormat == null)
			{
				this._dateFormat = this._culture.DateTimeFormat.ShortDatePattern;
			}
			// Column definitions are taken in this priority order: the Columns collection when it
			// is non-empty, then a COLUMNS item from Load, then a COLUMNS child of the document
			// element.
			if (this._columnCollection != null && this._columnCollection.Count > 0)
			{
				columns = new System.ComponentModel.PropertyDescriptor[this._columnCollection.Count];
				foreach (XmlColumn xmlColumn in this._columnCollection)
				{
					columns[column++] = new XmlNodeValueDescriptor(xmlColumn.Name, xmlColumn.Type, xmlColumn.Description);
				}
			}
			else
			{
				if (this._columnsNode != null)
				{
					xPathNodeIterator = this._columnsNode.SelectChildren("COLUMN", this._columnsNode.NamespaceURI);
				}
				else if (this._xmldoc.DocumentElement != null)
				{
					System.Xml.XmlNode xmlNode = this._xmldoc.DocumentElement["COLUMNS"];
					if (xmlNode != null)
					{
						System.Xml.XPath.XPathNavigator xPathNavigator = xmlNode.CreateNavigator();
						xPathNodeIterator = xPathNavigator.SelectChildren("COLUMN", xPathNavigator.NamespaceURI);
					}
				}
				if (xPathNodeIterator != null)
				{
					columns = new System.ComponentModel.PropertyDescriptor[xPathNodeIterator.Count];
					foreach (System.Xml.XPath.XPathNavigator columnNavigator in xPathNodeIterator)
					{
						string name = columnNavigator.GetAttribute("NAME", string.Empty);
						string typeName = columnNavigator.GetAttribute("TYPE", string.Empty);
						string description = columnNavigator.GetAttribute("DESCRIPTION", string.Empty);
						// NAME and TYPE are required on each COLUMN, while DESCRIPTION may be
						// missing.
						if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(typeName))
						{
							throw new System.Exception(ResourceStrings.GetString("InvalidColumnAttrs"));
						}
						columns[column++] = new XmlNodeValueDescriptor(name, this.ParseType(typeName), description);
					}
				}
			}
			// Finding no column definitions at all is reported as an invalid XML source.
			if (columns == null || columns.Length == 0)
			{
				throw new System.Exception(ResourceStrings.GetString("InvalidXmlFile"));
			}
			return new System.ComponentModel.PropertyDescriptorCollection(columns);
		}

		int DravoTec.WinForms.Internal.IDataProvider.Position
		{
			get
			{
				// The row count is not known in advance, so Position and Count report -1 and
				// consumers must rely on MoveNext returning false.
				return -1;
			}
			set
			{
			}
		}

		int DravoTec.WinForms.Internal.IDataProvider.Count
		{
			get
			{
				return -1;
			}
		}

		bool DravoTec.WinForms.Internal.IDataProvider.MoveNext()
		{
			bool result;
			try
			{
				if (this._rowEnumerator != null)
				{
					result = this._rowEnumerator.MoveNext();
				}
				else
				{
					if (this._rowNode == null)
					{
						this._rowNode = this._xmldoc.DocumentElement["ROW"];
					}
					else
					{
						// NextSibling takes whatever node follows, so rows must be consecutive
						// siblings. A later COLUMNS element would also be treated as a row.
						this._rowNode = this._rowNode.NextSibling;
					}
					result = (this._rowNode != null);
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		DravoTec.WinForms.Internal.DataProviderFlags DravoTec.WinForms.Internal.IDataProvider.Flags
		{
			get
			{
				return DravoTec.WinForms.Internal.DataProviderFlags.Internal;
			}
		}

		event DravoTec.WinForms.Internal.DataChangedEventHandler DravoTec.WinForms.Internal.IDataProvider.DataChanged
		{
			add
			{
			}
			remove
			{
			}
		}

		private System.Type ParseType(string type)
		{
			// Matching ignores case, so "Integer" gives int and "DATE" gives DateTime. Any other
			// name throws.
			switch (type.ToLower(this._culture))
			{
			case "string":
				return typeof(string);
			case "integer":
				return typeof(int);
			case "double":
				return typeof(double);
			case "short":
				return typeof(short);
			case "float":
				return typeof(float);
			case "boolean":
				return typeof(bool);
			case "byte":
				return typeof(byte);
			case "date":
				return typeof(System.DateTime);
			}
			throw new System.Exception(ResourceStrings.GetString("InvalidColumnType"));
		}
	}

	public class XmlColumn
	{
		private string name;

		private string description;

		private System.Type type;

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		public System.Type Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}

		public XmlColumn(string name, System.Type type)
		{
			this.name = name;
			this.type = type;
		}

		public XmlColumn(string name, System.Type type, string description)
		{
			this.name = name;
			this.type = type;
			this.description = description;
		}
	}

	/// <summary>
	/// Holds the XmlColumn definitions that, when non-empty, replace any COLUMNS markup in
	/// XmlDataProvider.GetItemProperties. It is created only through XmlDataProvider.Columns.
	/// </summary>
	public sealed class XmlColumnCollection : System.Collections.ICollection
	{
		private System.Collections.ArrayList list;

		internal XmlColumnCollection()
		{
			this.list = new System.Collections.ArrayList();
		}

		public XmlColumn this[int n]
		{
			get
			{
				// The cast throws if an index is out of range.
				return (XmlColumn)this.list[n];
			}
		}

		public void Insert(int index, XmlColumn xmlColumn)
		{
			this.list.Insert(index, xmlColumn);
		}

		public void Add(XmlColumn xmlColumn)
		{
			this.list.Add(xmlColumn);
		}

		public bool IsSynchronized
		{
			get
			{
				return this.list.IsSynchronized;
			}
		}

		public int Count
		{
			get
			{
				return this.list.Count;
			}
		}

		public void CopyTo(System.Array array, int index)
		{
			this.list.CopyTo(array, index);
		}

		public object SyncRoot
		{
			get
			{
				return this.list.SyncRoot;
			}
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
