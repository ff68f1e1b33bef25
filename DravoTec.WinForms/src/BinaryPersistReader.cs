/*
 * Rebuilds an object graph from a binary stream by reading back, in a fixed order, the values a
 * writer stored through the same IPersistBase calls; names and default values are ignored. Start
 * must run first: it checks the signature, picks the plain or compact reader and records the saved
 * assembly and namespace names that ReadType later maps onto the root's. Object values pass
 * through ReadReference, then ReadObject, which reads a kind byte, resolves a Type, creates or
 * reuses an instance and fills it via IPersistable, item lists or arrays. A single object table,
 * keyed by Int64 id, holds objects, types and assemblies, so a repeated id yields the first
 * instance.
 */
using DravoTec.WinForms.Internal;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;

namespace DravoTec.WinForms
{
	internal sealed class BinaryPersistReader : PersistBase, IPersistBase
	{
		/// <summary>
		/// Replaced in Start by a CompactBinaryReader over the same base stream when the version
		/// asks for it, so every later read goes through the chosen reader.
		/// </summary>
		private BinaryReader reader;

		/// <summary>
		/// Id-to-instance table shared by objects, fonts, types and assemblies; id 0 is never
		/// stored and always means null.
		/// </summary>
		private ObjectTable objects;

		/// <summary>
		/// Assembly and namespace names recorded in the stream header; ReadType maps them onto
		/// rootAssembly and rootNamespace.
		/// </summary>
		private string savedAssemblyName;

		private string rootNamespace;

		private string savedNamespace;

		private Assembly rootAssembly;

		/// <summary>
		/// Set by Start; selects the ResolveType path in ReadType instead of a direct assembly
		/// lookup.
		/// </summary>
		private bool compact;

		public BinaryPersistReader(Stream stream)
		{
			this.reader = new BinaryReader(stream);
			this.objects = new ObjectTable(null, this.Context);
		}

		/// <summary>
		/// The value is taken from the stream unconditionally and the method always returns true;
		/// the same holds for the int, short, double and float overloads.
		/// </summary>
		public bool Serialize(string name, ref bool value, bool defaultValue)
		{
			value = this.reader.ReadBoolean();
			return true;
		}

		bool DravoTec.WinForms.Internal.IPersistBase.Serialize(string name, ref int value, int defaultValue)
		{
			value = this.reader.ReadInt32();
			return true;
		}

		bool DravoTec.WinForms.Internal.IPersistBase.Serialize(string name, ref short value, short defaultValue)
		{
			value = this.reader.ReadInt16();
			return true;
		}

		bool DravoTec.WinForms.Internal.IPersistBase.Serialize(string name, ref double value, double defaultValue)
		{
			value = this.reader.ReadDouble();
			return true;
		}

		bool DravoTec.WinForms.Internal.IPersistBase.Serialize(string name, ref float value, float defaultValue)
		{
			value = this.reader.ReadSingle();
			return true;
		}

		/// <summary>
		/// A leading byte marks presence: zero gives null with nothing more read, otherwise a
		/// length-prefixed BinaryReader string follows.
		/// </summary>
		public bool Serialize(string name, ref string value)
		{
			if (this.reader.ReadByte() != 0)
			{
				value = this.reader.ReadString();
			}
			else
			{
				value = null;
			}
			return true;
		}

		bool DravoTec.WinForms.Internal.IPersistBase.Serialize(string name, ref Color value)
		{
			// Passes id 0, so the colour is not entered in the object table.
			value = (Color)this.ReadObject(name, value, "A", 0, 0L);
			return true;
		}

		bool DravoTec.WinForms.Internal.IPersistBase.Serialize(string name, ref Point value)
		{
			value.X = this.reader.ReadInt32();
			value.Y = this.reader.ReadInt32();
			return true;
		}

		/// <summary>
		/// Layout is an Int32 byte count followed by that many image bytes; a count of 0 yields
		/// null. Any incoming image is disposed first, even when the result is null.
		/// </summary>
		bool DravoTec.WinForms.Internal.IPersistBase.Serialize(string name, ref Image value)
		{
			int num = this.reader.ReadInt32();
			if (value != null)
			{
				value.Dispose();
			}
			if (num != 0)
			{
				byte[] array = new byte[num];
				this.reader.Read(array, 0, num);
				// The MemoryStream is left open because a GDI+ image built from a stream may read
				// from it for the image's whole lifetime.
				MemoryStream stream = new MemoryStream(array);
				value = Image.FromStream(stream);
			}
			else
			{
				value = null;
			}
			return true;
		}

		/// <summary>
		/// Returns false with the stored font when the reference id was seen before, or null for id
		/// 0. Otherwise reads a name count, the names, the size and the style, builds the font from
		/// the first name only, and registers it so later references share it.
		/// </summary>
		bool DravoTec.WinForms.Internal.IPersistBase.Serialize(string name, ref Font value)
		{
			long id;
			bool isNew;
			object obj = this.ReadReference(out isNew, out id);
			if (!isNew)
			{
				value = (Font)obj;
				return false;
			}
			int count = 0;
			float size = 8f;
			FontStyle style = FontStyle.Regular;
			((IPersistBase)this).Serialize(name, ref count, 1);
			string[] names = new string[count];
			for (int i = 0; i < count; i++)
			{
				string fontName = null;
				this.Serialize(name, ref fontName);
				names[i] = fontName;
			}
			((IPersistBase)this).Serialize(name, ref size, 8f);
			style = (FontStyle)this.ReadEnum(name, style, FontStyle.Regular);
			value = new Font(names[0], size, style, GraphicsUnit.Point);
			this.objects.SetObject(value, id);
			return true;
		}

		/// <summary>
		/// Only the runtime type of value matters; defaultValue is not used. An int-based enum such
		/// as FontStyle takes 4 bytes, any other underlying type 8 bytes.
		/// </summary>
		public Enum ReadEnum(string name, Enum value, Enum defaultValue)
		{
			ulong num;
			if (Enum.GetUnderlyingType(value.GetType()) == typeof(int))
			{
				num = this.reader.ReadUInt32();
			}
			else
			{
				num = this.reader.ReadUInt64();
			}
			return (Enum)Enum.ToObject(value.GetType(), num);
		}

		Enum DravoTec.WinForms.Internal.IPersistBase.Serialize(string name, Enum value, Enum defaultValue)
		{
			return this.ReadEnum(name, value, defaultValue);
		}

		/// <summary>
		/// Back references return the stored instance without reading more; only a new id reaches
		/// ReadObject, which registers the result under that id.
		/// </summary>
		public object Serialize(string name, object value, string typeName, DravoTec.WinForms.Internal.ObjFlags flags)
		{
			long id;
			bool isNew;
			object obj = this.ReadReference(out isNew, out id);
			if (!isNew)
			{
				return obj;
			}
			if (typeName != null)
			{
				flags |= DravoTec.WinForms.Internal.ObjFlags.TypeName;
			}
			return this.ReadObject(name, value, typeName, flags, id);
		}

		/// <summary>
		/// Returns false at the first signature mismatch, before the root is inspected. Example: a
		/// version word of 0x0201 has low byte 1, so the compact reader is used; the Int32 after
		/// the version is read and discarded.
		/// </summary>
		public bool Start(object root, string signature, DravoTec.WinForms.Internal.PersFlags flags)
		{
			int num = signature.Length;
			char[] array = this.reader.ReadChars(num);
			int i = 0;
			while (i < num)
			{
				if (array[i] == signature[i])
				{
					i++;
				}
				else
				{
					return false;
				}
			}
			this.rootAssembly = root.GetType().Assembly;
			this.rootNamespace = root.GetType().Namespace;
			ushort version = this.reader.ReadUInt16();
			this.reader.ReadInt32();
			if ((version & 255) == 1)
			{
				// Every read after this point, including the two header strings, goes through the
				// new reader.
				this.reader = new CompactBinaryReader(this.reader.BaseStream);
				this.Flags |= DravoTec.WinForms.Internal.PersFlags.Compact;
				this.compact = true;
			}
			else
			{
				this.compact = false;
			}
			this.savedAssemblyName = this.reader.ReadString();
			this.savedNamespace = this.reader.ReadString();
			return true;
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Always false, so callers cannot probe for named values in a binary stream.
		/// </summary>
		public bool CanSerialize(string name)
		{
			return false;
		}

		// A binary stream has no names: an element is read inline where it is opened, as
		// CompactPersister writes it, and there are no named values, attributes or children.
		protected override object FindElement(string name) { return name; }
		protected override object ConvertObject(object element) { return element; }
		protected override void ReleaseObject(object element) { }
		protected override void ReleaseItem(object element) { }
		protected override string LookupValue(string name) { return null; }
		protected override string ReadAttribute(string name) { return null; }
		protected override string GetItemKey(object element) { return null; }
		protected override System.Collections.IEnumerable EnumerateChildren() { return new object[0]; }

		/// <summary>
		/// Id 0 gives null with isNew false, so callers return null at once. A non-zero id with no
		/// stored object gives isNew true, and the caller must read the body and register it under
		/// id.
		/// </summary>
		private object ReadReference(out bool isNew, out long id)
		{
			id = this.reader.ReadInt64();
			object result;
			if (id != 0L)
			{
				result = this.objects.GetObject(id);
				isNew = result == null;
			}
			else
			{
				isNew = false;
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Reads an Int64 type id (0 means no type), then a qualified flag, which is consumed even
		/// when the id is already known. Unqualified types come from the instance or from
		/// rootNamespace plus "." plus typeName in the root assembly. Qualified types carry an
		/// assembly id, the assembly name when that id is new, a namespace and a class name.
		/// </summary>
		private Type ReadType(object instance, string typeName, out bool isNew, out long id)
		{
			isNew = true;
			id = this.reader.ReadInt64();
			if (id == 0L)
			{
				return null;
			}
			Type type = (Type)this.objects.GetObject(id);
			bool qualified = this.reader.ReadBoolean();
			if (type != null)
			{
				isNew = false;
				return type;
			}
			if (!qualified)
			{
				if (instance == null)
				{
					type = this.rootAssembly.GetType(this.rootNamespace + "." + typeName);
				}
				else
				{
					type = instance.GetType();
				}
				if (type == null)
				{
					Trace.WriteLine(string.Format("Serializing: Type is null {0}.{1}", this.rootNamespace, typeName));
				}
			}
			else
			{
				long assemblyId = this.reader.ReadInt64();
				Assembly assembly = (Assembly)this.objects.GetObject(assemblyId);
				if (assembly == null)
				{
					string assemblyName = this.reader.ReadString();
					// An empty name or the header's assembly name both resolve to the root
					// assembly, so a stream keeps working when the root assembly is renamed.
					if (assemblyName.Length == 0)
					{
						assembly = this.rootAssembly;
					}
					else if (assemblyName == this.savedAssemblyName)
					{
						assembly = this.rootAssembly;
					}
					else
					{
						assembly = AssemblyNameFormatter.LoadAssembly(assemblyName, (this.Flags & PersFlags.AnyVersion) != 0);
					}
					this.objects.SetObject(assembly, assemblyId);
				}
				string namespaceName = this.reader.ReadString();
				string className = this.reader.ReadString();
				if (assembly == this.rootAssembly)
				{
					// Example: saved namespace "Old.App" and root namespace "New.App" turn
					// "Old.App.Controls." into "New.App.Controls.".
					namespaceName = namespaceName.Replace(this.savedNamespace, this.rootNamespace);
				}
				else
				{
					namespaceName = AssemblyNameFormatter.TranslateNamespace(namespaceName);
				}
				if (this.compact)
				{
					type = AssemblyNameFormatter.ResolveType(type, instance, assembly, className, namespaceName);
				}
				else
				{
					// The namespace string is joined to the class name with no separator, as in
					// the trace below.
					string fullName = namespaceName + className;
					type = assembly.GetType(fullName);
					if (type == null)
					{
						if (instance != null)
						{
							type = instance.GetType();
						}
						else
						{
							// Linear scan comparing each type's FullName against the joined name;
							// used only when there is no instance to borrow a type from.
							Type[] types = assembly.GetTypes();
							int i = 0;
							while (i < types.Length)
							{
								if (types[i].FullName == fullName)
								{
									type = types[i];
									break;
								}
								i++;
							}
						}
					}
				}
				if (type == null)
				{
					Trace.WriteLine(string.Format("Serializing: Type is null {0}{1}", namespaceName, className));
				}
			}
			// Only resolved types are registered; an unresolved id stays absent from the table.
			if (type != null)
			{
				this.objects.SetObject(type, id);
			}
			return type;
		}

		private Type ReadType()
		{
			bool flag;
			long num;
			return this.ReadType(null, null, out flag, out num);
		}

		/// <summary>
		/// An Int16 type code shared by all items comes first, then each item is preceded by a
		/// non-zero byte and a zero byte ends the list. With WriteTypes set, existing items are
		/// fetched and updated in place instead of being added; otherwise the collection is cleared
		/// and items are appended.
		/// </summary>
		private void ReadItems(object target, DravoTec.WinForms.Internal.ObjFlags flags)
		{
			bool writeTypes = (this.Flags & PersFlags.WriteTypes) != 0;
			PropertyInfo propertyInfo = null;
			TypeCode typeCode = (TypeCode)this.reader.ReadInt16();
			DravoTec.WinForms.Internal.ObjFlags itemFlags;
			if ((flags & DravoTec.WinForms.Internal.ObjFlags.Notify) != 0)
				itemFlags = DravoTec.WinForms.Internal.ObjFlags.Notify;
			else
				itemFlags = 0;
			IListPersist listPersist = target as IListPersist;
			if (listPersist != null)
			{
				int[] indexes;
				object state;
				listPersist.EnumeratedItemToIndex(null, out indexes, out state);
				if (!writeTypes)
				{
					listPersist.Clear();
				}
				// With no index array, the target is handled as a plain collection through
				// AddItem, but it is not cleared again.
				if (indexes == null)
				{
					listPersist = null;
				}
			}
			else if (writeTypes)
			{
				if (target != null)
				{
					Type[] array = new Type[1];
					array[0] = typeof(int);
					propertyInfo = target.GetType().GetProperty("Item", array);
				}
			}
			else
			{
				AssemblyNameFormatter.ClearItems(target);
			}
			int num = 0;
			while (this.reader.ReadByte() != 0)
			{
				object item = null;
				int[] itemIndex = null;
				bool read = true;
				try
				{
					if (listPersist != null)
					{
						itemIndex = (int[])this.Serialize(null, null, null, DravoTec.WinForms.Internal.ObjFlags.IndexArray);
						if (itemIndex != null)
						{
							if (writeTypes)
							{
								item = listPersist.ItemFromIndex(itemIndex);
							}
						}
						else
						{
							// A null index array skips reading the item's value, but the counter
							// still advances.
							read = false;
						}
					}
					else if (writeTypes && propertyInfo != null)
					{
						object[] index = new object[1];
						// The running counter is the argument passed to the target's int-indexed
						// Item property.
						index[0] = num;
						item = propertyInfo.GetValue(target, index);
					}
				}
				catch
				{
				}
				if (read)
				{
					item = this.ReadValue(item, null, typeCode, false, itemFlags);
					if (!writeTypes)
					{
						if (listPersist == null)
						{
							AssemblyNameFormatter.AddItem(target, item);
						}
						else
						{
							listPersist.SetItem(itemIndex, item);
						}
					}
				}
				num++;
			}
		}

		/// <summary>
		/// A flag says whether an element type follows; TypeCode.Object means a full type record
		/// follows. Of the two Int32s that come next, the second is the element count. Int32 and
		/// Double elements are raw; any other element carries its own type code.
		/// </summary>
		private object ReadArray(System.Array array, DravoTec.WinForms.Internal.ObjFlags flags)
		{
			TypeCode typeCode;
			Type type;
			DravoTec.WinForms.Internal.ObjFlags itemFlags;
			if ((flags & DravoTec.WinForms.Internal.ObjFlags.Notify) != 0)
				itemFlags = DravoTec.WinForms.Internal.ObjFlags.Notify;
			else
				itemFlags = 0;
			if (this.reader.ReadBoolean())
			{
				typeCode = (TypeCode)this.reader.ReadInt16();
				if (typeCode == TypeCode.Object)
				{
					type = this.ReadType();
					typeCode = Type.GetTypeCode(type);
				}
				else
				{
					type = TypeFromTypeCode(typeCode);
				}
			}
			else
			{
				typeCode = TypeCode.Object;
				type = null;
			}
			int count = this.reader.ReadInt32();
			count = this.reader.ReadInt32();
			System.Array result = array;
			// Example: with KeepObject set and an existing array of length 3, a count of 3 fills
			// that array in place, while a count of 4 allocates a new one.
			if ((flags & DravoTec.WinForms.Internal.ObjFlags.KeepObject) == 0 || count != array.Length)
			{
				result = System.Array.CreateInstance(type, count);
			}
			int num;
			if (typeCode == TypeCode.Int32)
			{
				int[] ints = (int[])result;
				num = 0;
				while (num < count)
				{
					ints[num] = this.reader.ReadInt32();
					num++;
				}
			}
			else if (typeCode == TypeCode.Double)
			{
				double[] doubles = (double[])result;
				num = 0;
				while (num < count)
				{
					doubles[num] = this.reader.ReadDouble();
					num++;
				}
			}
			else
			{
				num = 0;
				while (num < count)
				{
					object obj = null;
					if ((this.Flags & PersFlags.WriteTypes) != 0 && array != null && num < array.Length)
					{
						obj = array.GetValue(num);
					}
					result.SetValue(this.ReadValue(obj, null, TypeCode.Empty, true, itemFlags), num);
					num++;
				}
			}
			return result;
		}

		/// <summary>
		/// An Int16 tag: -1 is followed by alpha, red, green and blue bytes, -2 is Color.Empty, and
		/// any other value is cast to KnownColor. Alpha 0 gives Color.Transparent whatever the RGB
		/// bytes are.
		/// </summary>
		private Color ReadColor()
		{
			short num = this.reader.ReadInt16();

			if (num != -1)
			{
				if (num != -2)
				{
					return Color.FromKnownColor((KnownColor)num);
				}
				return Color.Empty;
			}
			else
			{
				byte alpha = this.reader.ReadByte();
				byte red = this.reader.ReadByte();
				byte green = this.reader.ReadByte();
				byte blue = this.reader.ReadByte();
				if (alpha != 0)
				{
					return Color.FromArgb(alpha, red, green, blue);
				}
				return Color.Transparent;
			}
		}

		private Point ReadPoint()
		{
			int x = this.reader.ReadInt32();
			int y = this.reader.ReadInt32();
			return new Point(x, y);
		}

		/// <summary>
		/// Unless WriteTypes or KeepObject is set, the incoming value is dropped so a fresh
		/// instance is built. Kind 5 returns that value unread, kind 1 reads a Color or Point
		/// struct, kind 4 an array; other kinds read a type record and then a body.
		/// </summary>
		private object ReadObject(string name, object value, string typeName, DravoTec.WinForms.Internal.ObjFlags flags, long id)
		{
			object original = value;
			if ((this.Flags & PersFlags.WriteTypes) == 0 && (flags & DravoTec.WinForms.Internal.ObjFlags.KeepObject) == 0)
			{
				value = null;
			}
			byte kind = this.reader.ReadByte();
			if (kind == 5)
			{
				return value;
			}
			if (kind == 1)
			{
				byte structKind = this.reader.ReadByte();
				if (structKind == 1)
				{
					return this.ReadColor();
				}
				if (structKind == 4)
				{
					return this.ReadPoint();
				}
				return null;
			}
			if (kind == 4)
			{
				return this.ReadArray(value as System.Array, flags);
			}
			long typeId;
			bool flag;
			Type type = this.ReadType(value, typeName, out flag, out typeId);
			if (type == null && value == null)
			{
				return null;
			}
			object obj;
			// An existing instance is reused only when its exact type matches or KeepObject is
			// set; if creation returns null, the original value is used.
			if (value != null && (type == value.GetType() || (flags & DravoTec.WinForms.Internal.ObjFlags.KeepObject) != 0))
			{
				obj = value;
			}
			else
			{
				EventHandler eventHandler;
				if ((flags & DravoTec.WinForms.Internal.ObjFlags.Notify) != 0)
					eventHandler = this.CreatedHandler;
				else
					eventHandler = null;
				obj = AssemblyNameFormatter.CreateInstance(type, eventHandler, this.rootAssembly);
				if (obj == null)
				{
					obj = original;
				}
			}
			// Registering before the body is read makes references to this object inside its own
			// body resolve to the same instance.
			if (id != 0L)
			{
				this.objects.SetObject(obj, id);
			}
			// Kind 2 reads the item list first, then a second kind byte that selects how the rest
			// of the body is read.
			if (kind == 2)
			{
				this.ReadItems(obj, flags);
				kind = this.reader.ReadByte();
			}
			switch (kind)
			{
			case 0:
				{
					IPersistable persistable = obj as IPersistable;
					if (persistable != null)
					{
						persistable.Serialize(false, this);
					}
					break;
				}
			case 1:
				break;
			case 2:
				// Each entry is flagged by a non-zero byte and read as a referenced object; this
				// path returns early and skips the deserialization callback.
				for (int i = 0; this.reader.ReadByte() != 0; i += 2)
				{
					object item = this.Serialize(i.ToString(this.Culture), null, null, 0);
					AssemblyNameFormatter.AddItem(obj, item);
				}
				return obj;
			}
			IDeserializationCallback callback = obj as IDeserializationCallback;
			if (callback != null)
			{
				callback.OnDeserialization(null);
			}
			return obj;
		}

		/// <summary>
		/// Object values carry a sub-kind byte: 0 is an enum (a type record, then the underlying
		/// value with its own type code), 1 an object with no reference id, 3 an array, 4 a point,
		/// and anything else a referenced object.
		/// </summary>
		private object ReadValue(object value, string name, TypeCode typeCode, bool readTypeCode, DravoTec.WinForms.Internal.ObjFlags flags)
		{
			if (readTypeCode)
			{
				typeCode = (TypeCode)this.reader.ReadInt16();
			}
			if (typeCode == TypeCode.Object)
			{
				byte kind = this.reader.ReadByte();
				if (kind == 0)
				{
					bool flag;
					long id;
					Type enumType = this.ReadType(value, null, out flag, out id);
					return System.Enum.ToObject(enumType, this.ReadValue(null, name, TypeCode.Empty, true, flags));
				}
				if (kind == 1)
				{
					return this.ReadObject(name, value, null, 0, 0L);
				}
				if (kind == 3)
				{
					return this.ReadArray(null, 0);
				}
				if (kind == 4)
				{
					return this.ReadPoint();
				}
				return this.Serialize(name, value, null, flags);
			}
			switch (typeCode)
			{
			// Empty and DBNull consume no bytes.
			case TypeCode.Empty:
				return null;
			case TypeCode.DBNull:
				return null;
			case TypeCode.Boolean:
				return this.reader.ReadBoolean();
			case TypeCode.Char:
				return this.reader.ReadChar();
			case TypeCode.SByte:
				return this.reader.ReadSByte();
			case TypeCode.Byte:
				return this.reader.ReadByte();
			case TypeCode.Int16:
				return this.reader.ReadInt16();
			case TypeCode.UInt16:
				return this.reader.ReadUInt16();
			case TypeCode.Int32:
				return this.reader.ReadInt32();
			case TypeCode.UInt32:
				return this.reader.ReadUInt32();
			case TypeCode.Int64:
				return this.reader.ReadInt64();
			case TypeCode.UInt64:
				return this.reader.ReadUInt64();
			case TypeCode.Single:
				return this.reader.ReadSingle();
			case TypeCode.Double:
				return this.reader.ReadDouble();
			case TypeCode.Decimal:
				return this.reader.ReadDecimal();
			case TypeCode.DateTime:
				// The DateTime is stored as a double and converted back by
				// PaintUtils.FromOADateValue.
				return PaintUtils.FromOADateValue(this.reader.ReadDouble());
			case TypeCode.String:
				return this.reader.ReadString();
			}
			return null;
		}
	}
}
