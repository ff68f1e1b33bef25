/*
 * Reads one named field from the XML data provider's current node and turns its text into a typed
 * value. The field comes from a child element with that name or from an attribute of the node. The
 * provider's flags choose between the two, and the node having children decides when no user
 * setting exists. Parsing uses the provider's culture and date format.
 */
namespace DravoTec.WinForms.DataProviders
{
	using DravoTec.WinForms.Internal;
	using System;
	using System.Collections;
	using System.Xml.XPath;

	internal class XmlNodeValueDescriptor : TypedDescriptor
	{
		private string name;
		private string displayName;
		/// <summary>
		/// Computed once in the constructor, so each ReadValue call switches on it directly.
		/// </summary>
		private TypeCode typeCode;

		public XmlNodeValueDescriptor(string name, Type type, string displayName) : base(name, type)
		{
			this.name = name;
			this.displayName = displayName;
			this.typeCode = Type.GetTypeCode(type);
		}

		public override string DisplayName
		{
			get
			{
				if (!string.IsNullOrEmpty(this.displayName))
				{
					return this.displayName;
				}
				return this.name;
			}
		}

		public override object ReadValue(object dataProvider)
		{
			XmlDataProvider provider = (XmlDataProvider)dataProvider;
			string value = null;
			XPathNavigator cn = provider.CurrentNode;
			// With no user setting, a node with any child nodes is read as elements, otherwise as
			// attributes.
			bool asElements = cn.HasChildren;
			if (provider.RowsAsElementsSetByUser)
			{
				asElements = provider.RowsAsElements;
			}
			if (asElements)
			{
				XPathNodeIterator nodes = cn.SelectChildren(XPathNodeType.Element);
				IEnumerator nav = nodes.GetEnumerator();
				try
				{
					// The first child whose name matches wins, and later duplicates are ignored.
					while (nav.MoveNext())
					{
						XPathNavigator child = (XPathNavigator)nav.Current;
						if (child.Name == this.name)
						{
							value = child.Value;
							break;
						}
					}
				}
				finally
				{
					IDisposable disposable = nav as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				if (value == null)
				{
					return null;
				}
			}
			else
			{
				// The attribute is looked up without a namespace, as unprefixed attributes have none.
				value = cn.GetAttribute(this.name, string.Empty);
				// An empty attribute gives null even for String fields, unlike an empty element.
				if (string.IsNullOrEmpty(value))
				{
					return null;
				}
			}
			// Only the element path reaches here with empty text: for example, an empty Price
			// element gives null for Double but "" for String.
			if ((value.Length == 0) && (this.typeCode != TypeCode.String))
			{
				return null;
			}
			switch (this.typeCode)
			{
				case TypeCode.Boolean:
					// Boolean parsing takes no culture and accepts only true or false text.
					return bool.Parse(value);
				case TypeCode.Byte:
					return byte.Parse(value, provider.Culture);
				case TypeCode.Int16:
					return short.Parse(value, provider.Culture);
				case TypeCode.Int32:
					return int.Parse(value, provider.Culture);
				case TypeCode.Single:
					return float.Parse(value, provider.Culture);
				case TypeCode.Double:
					return double.Parse(value, provider.Culture);
				case TypeCode.DateTime:
					return DateTime.ParseExact(value, provider.DateFormat, provider.Culture);
				// Type codes not listed, such as Int64 or Decimal, come back as the raw string.
				default:
					return value;
			}
		}
	}
}
