/*
 * Writes object state as indented XML text to a UTF-8 stream. Start writes the declaration and
 * root element and Dispose closes the root and flushes, so every other call falls between them.
 * Values equal to their defaults are left out, and opening tags wait in a buffer until a value is
 * written, which lets an element with no content be dropped or self-closed. A stack of open
 * elements pairs each OpenElementCore with a CloseElementCore.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security;
using System.Text;

namespace DravoTec.WinForms
{
	internal sealed class XmlPersistWriter : Internal.IPersistBase
	{
		private TextWriter writer;

		/// <summary>
		/// Starts as Xml plus FullAssemblyName; the latter makes GetAssemblyName produce full
		/// assembly names.
		/// </summary>
		private Internal.PersFlags flags;

		private int fileContents;

		/// <summary>
		/// Upper-cased names of the enclosing inline objects, joined and put before each value
		/// element name.
		/// </summary>
		private string prefix;

		/// <summary>
		/// Opening tags not yet written, kept back until the element gets content.
		/// </summary>
		private StringBuilder buffer;

		private int indent;

		private int fileVersion;

		private CultureInfo culture;

		private string rootName;

		private XmlPersistWriter.ElementStack elements;

		public XmlPersistWriter (Stream stream, CultureInfo culture)
		{
			this.writer = new StreamWriter(stream, Encoding.UTF8);
			this.flags = Internal.PersFlags.Xml | Internal.PersFlags.FullAssemblyName;
			this.buffer = new StringBuilder(256);
			if (culture == null)
			{
				culture = CultureInfo.CurrentCulture;
			}
			this.culture = culture;
			this.elements = new XmlPersistWriter.ElementStack();
		}

		public bool Start (object obj, string name, Internal.PersFlags persFlags)
		{
			this.rootName = name;
			// Writes the root element and sets the tab depth to one for its children.
			this.writer.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
			this.writer.WriteLine("<{0}>", this.rootName);
			this.indent++;
			this.elements.Clear();
			return true;
		}

		private void WriteIndented (string format, params object[] args)
		{
			StringBuilder tabs = new StringBuilder();
			tabs.Append('\t', this.indent);
			this.writer.Write(tabs);
			this.writer.WriteLine(format, args);
		}

		private bool WriteValue (string name, object value, object defaultValue)
		{
			// Returns false when nothing is written. Equals compares boxed values, so the default
			// must have the same type: a double Size is compared with 8d.
			if (value == null)
			{
				return false;
			}
			if (value.Equals(defaultValue))
			{
				return false;
			}
			// Writes any pending opening tags first, since a value makes its enclosing elements
			// non-empty.
			this.FlushBuffer();
			if (name != null)
			{
				// With no prefix, name "Width" and value 120, this writes <WIDTH>120</WIDTH>,
				// converted with the writer's culture and escaped.
				this.WriteIndented("{0}", String.Format(this.culture, "<{2}{0}>{1}</{2}{0}>", name.ToUpper(this.culture), SecurityElement.Escape(Convert.ToString(value, this.culture)), this.prefix));
			}
			else
			{
				// A null name writes bare escaped text, used for simple collection items inside an
				// ITEM element.
				this.WriteIndented("{0}", String.Format(this.culture, "{0}", SecurityElement.Escape(value.ToString())));
			}
			return true;
		}

		private void FlushBuffer ()
		{
			if (this.buffer.Length != 0)
			{
				this.writer.Write(this.buffer);
				this.buffer.Length = 0;
			}
		}

		public bool Serialize (string name, ref bool value, bool defaultValue)
		{
			return this.WriteValue(name, value, defaultValue);
		}

		bool Internal.IPersistBase.Serialize (string name, ref int value, int defaultValue)
		{
			return this.WriteValue(name, value, defaultValue);
		}

		bool Internal.IPersistBase.Serialize (string name, ref short value, short defaultValue)
		{
			return this.WriteValue(name, value, defaultValue);
		}

		bool Internal.IPersistBase.Serialize (string name, ref double value, double defaultValue)
		{
			return this.WriteValue(name, value, defaultValue);
		}

		bool Internal.IPersistBase.Serialize (string name, ref float value, float defaultValue)
		{
			return this.WriteValue(name, value, defaultValue);
		}

		public bool Serialize (string name, ref string value)
		{
			return this.WriteValue(name, value, null);
		}

		bool Internal.IPersistBase.Serialize (string name, ref Color value)
		{
			// Named colors are written by name, such as "Red"; other colors as "#" plus their ARGB
			// hex name; an empty color is skipped.
			if (!value.IsNamedColor)
			{
				if (!value.IsEmpty)
				{
					return this.WriteValue(name, "#" + value.Name, null);
				}
				return false;
			}
			else
			{
				return this.WriteValue(name, value.Name, null);
			}
		}

		bool Internal.IPersistBase.Serialize (string name, ref Point value)
		{
			// Point.Empty, (0,0), is skipped; otherwise the text is Point.ToString, such as
			// {X=3,Y=4}.
			if (value.IsEmpty == false)
			{
				return this.WriteValue(name, value.ToString(), null);
			}
			return false;
		}

		bool Internal.IPersistBase.Serialize (string name, ref Image value)
		{
			return false;
		}

		bool Internal.IPersistBase.Serialize (string name, ref Font value)
		{
			if (value == null)
			{
				return false;
			}
			// Saves the buffer length so that a font with all default properties can be cut back
			// out.
			int length = this.buffer.Length;
			this.buffer.Append('\t', this.indent++);
			name = name.ToUpper(this.culture);
			this.buffer.Append(String.Format(this.culture, "<{0}>\r\n", name));
			string fontName = value.Name;
			double size = value.Size;
			bool bold = value.Bold;
			bool italic = value.Italic;
			bool underline = value.Underline;
			bool strikeout = value.Strikeout;
			this.WriteValue("Name", fontName, "Arial");
			this.WriteValue("Size", size, 8d);
			this.WriteValue("Bold", bold, false);
			this.WriteValue("Italic", italic, false);
			this.WriteValue("Underline", underline, false);
			this.WriteValue("Strikeout", strikeout, false);
			this.indent--;
			// A non-empty buffer means no property was written, so the opening tag is removed;
			// otherwise the first write flushed it and a closing tag is needed. A bold 8 point
			// Arial font gives <FONT>, <BOLD>True</BOLD>, </FONT>.
			if (this.buffer.Length != 0)
			{
				this.buffer.Length = length;
			}
			else
			{
				this.WriteIndented("</{0}>", name);
			}
			return true;
		}

		public Enum WriteEnum (string name, Enum value, Enum defaultValue)
		{
			this.WriteValue(name, value, defaultValue);
			return value;
		}

		Enum Internal.IPersistBase.Serialize (string name, Enum value, Enum defaultValue)
		{
			return this.WriteEnum(name, value, defaultValue);
		}

		public object Serialize (string name, object value, string typeName, Internal.ObjFlags objFlags)
		{
			return this.WriteObject(name, value, typeName, null, objFlags);
		}

		Internal.PersFlags Internal.IPersistBase.Flags
		{
			get
			{
				return this.flags;
			}
			set
			{
				this.flags = value;
			}
		}

		int Internal.IPersistBase.FileContents
		{
			get
			{
				return this.fileContents;
			}
			set
			{
				this.fileContents = value;
			}
		}

		int Internal.IPersistBase.FileVersion
		{
			get
			{
				return this.fileVersion;
			}
			set
			{
				this.fileVersion = value;
			}
		}

		CultureInfo Internal.IPersistBase.Culture
		{
			get
			{
				return this.culture;
			}
			set
			{
				this.culture = value;
			}
		}

		/// <summary>
		/// Closes the root and flushes; the stream itself is not closed here.
		/// </summary>
		public void Dispose ()
		{
			this.indent--;
			this.writer.WriteLine("</{0}>", this.rootName);
			this.writer.Flush();
		}

		public bool CanSerialize (string name)
		{
			return true;
		}

		EventHandler Internal.IPersistBase.CreateObjectDelegate
		{
			get
			{
				// Always null; values given to the setter are discarded.
				return null;
			}
			set
			{
			}
		}

		public bool OpenElement (string name)
		{
			return this.OpenElementCore(name, String.Empty);
		}

		private bool OpenElementCore (string name, string attributes)
		{
			if (attributes == null)
			{
				attributes = String.Empty;
			}
			name = name.ToUpper();
			// Only buffers the tag and pushes an entry; nothing reaches the stream until a value
			// flushes the buffer.
			this.buffer.Append('\t', this.indent++);
			string text = String.Format(this.culture, "<{0}{1}>\r\n", name, attributes);
			this.buffer.Append(text);
			this.elements.Push(new XmlPersistWriter.ElementEntry(name, text));
			return true;
		}

		public void CloseElement ()
		{
			this.CloseElementCore(true);
		}

		private bool CloseElementCore (bool removeEmpty)
		{
			// Pop throws on an empty stack, so each close needs an earlier open.
			XmlPersistWriter.ElementEntry entry = this.elements.Pop();
			this.indent--;
			// A non-empty buffer here means nothing was written since this element opened, so its
			// opening tag is the last pending text.
			if (this.buffer.Length != 0)
			{
				if (removeEmpty)
				{
					// Removes the tag text plus its tabs, whose count equals the indent after the
					// decrement; for indent 2 and "<ITEM>\r\n" that is 8 + 2 characters.
					this.buffer.Length -= entry.text.Length + this.indent;
					return false;
				}
				// Turns the trailing ">\r\n" into "/>\r\n", so an empty element stays as a
				// self-closing tag.
				this.buffer.Insert(this.buffer.Length - 3, '/');
				this.FlushBuffer();
				return true;
			}
			else
			{
				this.WriteIndented("</{0}>", entry.name);
				return true;
			}
		}

		private object WriteObject (string name, object value, string typeName, string attributes, Internal.ObjFlags objFlags)
		{
			if (value == null)
			{
				return null;
			}
			bool opened = false;
			string itemTypeName = typeName;
			if (name != null)
			{
				name = name.ToUpper(this.culture);
			}
			// Inline and NoElement objects get no element of their own; their values go straight
			// into the parent.
			if (name != null && (objFlags & (Internal.ObjFlags.Inline | Internal.ObjFlags.NoElement)) == 0)
			{
				string elementAttributes;
				if (attributes == null)
				{
					elementAttributes = String.Empty;
				}
				else
				{
					elementAttributes = attributes;
				}
				// A type attribute is added only when the caller gave no type name and KnownType
				// is unset; a polymorphic value from another assembly also gets an assembly
				// attribute.
				if (typeName == null && (objFlags & Internal.ObjFlags.KnownType) == 0)
				{
					Type type = value.GetType();
					typeName = type.ToString();
					Assembly assembly = type.Assembly;
					if ((objFlags & Internal.ObjFlags.Polymorphic) != 0 && assembly != this.GetType().Assembly)
					{
						elementAttributes += String.Format(this.culture, " type=\"{0}\" assembly=\"{1}\"", typeName, this.GetAssemblyName(assembly));
					}
					else
					{
						elementAttributes += String.Format(this.culture, " type=\"{0}\"", typeName);
					}
				}
				this.OpenElementCore(name, elementAttributes);
				opened = true;
			}
			Internal.IPersistable persistable = value as Internal.IPersistable;
			if (persistable != null)
			{
				string previousPrefix;
				// Inline objects extend the prefix, so an inline "Margin" writing "Left" produces
				// <MARGINLEFT>; the previous prefix is restored afterwards.
				if ((objFlags & Internal.ObjFlags.Inline) != 0)
				{
					previousPrefix = this.prefix;
					if (this.prefix == null)
					{
						this.prefix = name;
					}
					else
					{
						this.prefix += name;
					}
				}
				else
				{
					previousPrefix = null;
				}
				persistable.Serialize(true, this);
				if ((objFlags & Internal.ObjFlags.Inline) != 0)
				{
					this.prefix = previousPrefix;
				}
			}
			if ((objFlags & (Internal.ObjFlags.Collection | Internal.ObjFlags.Indexed)) != 0)
			{
				this.WriteItems(value, itemTypeName, objFlags);
			}
			if (opened)
			{
				// Empty non-polymorphic elements are dropped, while polymorphic ones stay
				// self-closed with their attributes.
				this.CloseElementCore((objFlags & Internal.ObjFlags.Polymorphic) == 0);
			}
			return value;
		}

		private void WriteItems (object value, string typeName, Internal.ObjFlags objFlags)
		{
			IEnumerable items = value as IEnumerable;
			Internal.IListPersist listPersist = value as Internal.IListPersist;
			Internal.ObjFlags itemFlags;
			// Items carry a type attribute only when PolymorphicItems is set.
			if ((objFlags & Internal.ObjFlags.PolymorphicItems) == 0)
			{
				itemFlags = Internal.ObjFlags.KnownType;
			}
			else
			{
				itemFlags = 0;
			}
			if (items == null)
			{
				return;
			}
			string[] indexNames = null;
			int indexCount = 0;
			if (listPersist != null)
			{
				// IListPersist supplies the index attribute names, and each item's indexes must
				// have at least indexCount entries.
				indexCount = listPersist.GetIndexes(out indexNames);
			}
			int index = 0;
			foreach (object item in items)
			{
				if (item == null)
				{
					// Null items are skipped but still advance the position, so items a, null, b
					// get index 0 and 2.
					index++;
					continue;
				}
				object itemValue = item;
				Type itemType = item.GetType();
				StringBuilder itemAttributes = new StringBuilder();
				if (listPersist != null)
				{
					int[] indexes;
					listPersist.EnumeratedItemToIndex(item, out indexes, out itemValue);
					for (int i = 0; i < indexCount; i++)
					{
						// Without explicit indexes the running position fills every index
						// attribute.
						int indexValue = indexes != null ? indexes[i] : index;
						itemAttributes.Append(String.Format(this.culture, " {0}=\"{1}\"", indexNames[i], indexValue));
					}
					this.WriteObject("ITEM", itemValue, null, itemAttributes.ToString(), itemFlags);
				}
				else
				{
					if ((objFlags & Internal.ObjFlags.Indexed) != 0)
					{
						itemAttributes.Append(String.Format(this.culture, " index=\"{0}\"", index));
					}
					if (!AssemblyNameFormatter.IsSimpleType(itemType))
					{
						this.WriteObject("ITEM", itemValue, null, itemAttributes.ToString(), itemFlags);
					}
					else
					{
						// Simple types become text through their TypeConverter, and the ITEM
						// element is closed without removal, so even an item whose text is skipped
						// keeps its place as a self-closing tag.
						TypeConverter converter = TypeDescriptor.GetConverter(itemType);
						this.OpenElementCore("ITEM", itemAttributes.ToString());
						this.WriteValue(null, converter.ConvertTo(null, this.culture, itemValue, typeof(string)), null);
						this.CloseElementCore(false);
					}
				}
				index++;
			}
		}

		private string GetAssemblyName (Assembly assembly)
		{
			// Passes whether FullAssemblyName is set to choose the assembly name form.
			return AssemblyNameFormatter.FormatAssemblyName(assembly, (this.flags & Internal.PersFlags.FullAssemblyName) != 0);
		}

		private class ElementStack
		{
			private Stack stack;

			public ElementStack ()
			{
				this.stack = new Stack();
			}

			public void Push (XmlPersistWriter.ElementEntry entry)
			{
				this.stack.Push(entry);
			}

			public XmlPersistWriter.ElementEntry Pop ()
			{
				return (XmlPersistWriter.ElementEntry)this.stack.Pop();
			}

			public void Clear ()
			{
				this.stack.Clear();
			}
		}

		/// <summary>
		/// The upper-cased name is used for the closing tag, and the exact opening text gives the
		/// length to remove when the element is empty.
		/// </summary>
		private class ElementEntry
		{
			public string name;

			public string text;

			public ElementEntry (string name, string text)
			{
				this.name = name;
				this.text = text;
			}
		}
	}
}
