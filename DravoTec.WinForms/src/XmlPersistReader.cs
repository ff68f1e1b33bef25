/*
 * Reads settings back from an XML stream into the PersistBase lookups, tracking one current node
 * that ConvertObject and ReleaseObject move down and back up. Child elements are found by a
 * case-insensitive name match, and values are their trimmed inner text.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Xml;

namespace DravoTec.WinForms
{
	internal sealed class XmlPersistReader : PersistBase, Internal.IPersistBase
	{
		private XmlDocument document;

		private XmlNode current;

		public XmlPersistReader (Stream stream, object owner, CultureInfo culture)
			:
			base(owner, culture)
		{
			// Elements are read by name, the layout XmlPersistWriter writes.
			this.Flags |= Internal.PersFlags.Xml;
			XmlDocument loaded = new XmlDocument();
			// With no resolver, external references such as a DTD are not fetched while loading.
			loaded.XmlResolver = null;
			try
			{
				loaded.Load(stream);
				this.current = loaded.DocumentElement;
			}
			catch (XmlException)
			{
				// Malformed XML leaves the document null, and FindElement then finds nothing;
				// other exceptions from Load still propagate.
				loaded = null;
			}
			this.document = loaded;
		}

		protected override object FindElement (string name)
		{
			if (this.document == null)
			{
				return null;
			}
			// Prepends whatever GetElementName returns, so a prefix "FONT" and name "Size" look
			// for FONTSIZE; the case-insensitive compare matches the upper-cased names the writer
			// emits.
			string elementName = this.GetElementName();
			if (elementName == null)
			{
				elementName = name;
			}
			else
			{
				elementName += name;
			}
			foreach (XmlNode node in this.current)
			{
				if (String.Compare(elementName, node.Name, true, this.Culture) == 0)
				{
					return node;
				}
			}
			return null;
		}

		protected override string LookupValue (string name)
		{
			XmlNode node = this.current;
			// A null name reads the current node's own text, as written for simple collection
			// items.
			if (name != null)
			{
				node = (XmlNode)this.FindElement(name);
				if (node == null)
				{
					return null;
				}
			}
			return node.InnerText.Trim();
		}

		protected override object ConvertObject (object item)
		{
			XmlNode previous = this.current;
			// Returns the node being left so ReleaseObject can restore it; pairs must nest.
			this.current = (XmlNode)item;
			return previous;
		}

		protected override void ReleaseObject (object previous)
		{
			this.current = (XmlNode)previous;
		}

		protected override string GetItemKey (object item)
		{
			return ((XmlNode)item).Name;
		}

		protected override string ReadAttribute (string name)
		{
			XmlAttribute attribute = this.current.Attributes[name];
			if (attribute != null)
			{
				return attribute.Value;
			}
			return null;
		}

		protected override IEnumerable EnumerateChildren ()
		{
			return new XmlChildEnumerator(this.current);
		}

		protected override void ReleaseItem (object item)
		{
		}
	}
}
