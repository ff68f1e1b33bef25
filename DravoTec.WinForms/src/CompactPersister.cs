/*
 * Writes an object graph to a binary stream through the IPersistBase calls. Values are written by
 * position with no names, and names and defaults are ignored, so a reader must consume fields in
 * the same order. One ObjectIDGenerator tags objects, fonts and types, so a repeated reference
 * writes only its id, and id 0 marks null. Start writes the header and sets the root assembly that
 * later type records compare against, so it must come before any object is written. Dispose
 * flushes. WriteObject, WriteValue, WriteList and WriteArray call one another recursively to write
 * nested values.
 */
namespace DravoTec.WinForms
{
	#region Namespaces.

	using System;
	using System.IO;
	using System.Drawing;
	using System.Collections;
	using System.Reflection;
	using System.ComponentModel.Design;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using DravoTec.WinForms.Internal;

	using Data = System.Data;
	using Color = System.Drawing.Color;
	using Point = System.Drawing.Point;
	#endregion Namespaces.

	internal sealed class CompactPersister : PersistBase, IPersistBase {
		#region Fields.
		private BinaryWriter	writer;
		/// <summary>
		/// Shared by object, font, type and assembly ids: the first GetId for an instance reports
		/// it as new, and later calls return the same id.
		/// </summary>
		private ObjectIDGenerator idGenerator;
		/// <summary>
		/// Set by Start to the root object's assembly; type records from it write an empty assembly
		/// name instead of repeating it.
		/// </summary>
		private Assembly	currentAssembly;
		#endregion Fields.

		public CompactPersister(Stream stream) {
			writer = new BinaryWriter(stream);
			idGenerator = new ObjectIDGenerator();
			Flags |= PersFlags.Binary;
		}

		private string GetAssemblyName(Assembly assembly) {
			return AssemblyNameFormatter.FormatAssemblyName(assembly, (Flags & PersFlags.Binary) != 0);
		}

		public bool Serialize(String name, ref bool val, bool def) {
			writer.Write(val);
			return true;
		}

		bool IPersistBase.Serialize(String name, ref int val, int def) {
			writer.Write(val);
			return true;
		}

		bool IPersistBase.Serialize(String name, ref short val, short def) {
			writer.Write(val);
			return true;
		}

		bool IPersistBase.Serialize(String name, ref double val, double def) {
			writer.Write(val);
			return true;
		}

		bool IPersistBase.Serialize(String name, ref float val, float def) {
			writer.Write(val);
			return true;
		}

		/// <summary>
		/// A presence byte (1 or 0) goes first, so a null string can be told apart from an empty
		/// one.
		/// </summary>
		public bool Serialize(String name, ref String val) {
			byte b = (byte) (val != null ? 1 : 0);
			writer.Write(b);
			if(val != null)
				writer.Write(val);
			return true;
		}

		/// <summary>
		/// Two 1 bytes, then a short code: -2 for Color.Empty, the KnownColor value for system
		/// colors, or -1 followed by A, R, G, B. A named non-system color such as Red takes the
		/// ARGB branch.
		/// </summary>
		bool IPersistBase.Serialize(String name, ref Color val) {
			writer.Write((byte) 1);
			writer.Write((byte) 1);
			if(val.IsEmpty) {
				writer.Write((short) -2);
			} else if(val.IsSystemColor) {
				writer.Write((short) ((int) val.ToKnownColor()));
			} else {
				writer.Write((short) -1); writer.Write(val.A); writer.Write(val.R); writer.Write(val.G); writer.Write(val.B);
			}
			return true;
		}

		bool IPersistBase.Serialize(String name, ref Point val) {
			writer.Write(val.X);
			writer.Write(val.Y);
			return true;
		}

		/// <summary>
		/// A length of 0 stands for null. Otherwise the image is encoded into memory and written as
		/// an Int32 length plus its bytes. If saving in its own format throws ArgumentException or
		/// COMException, the image is saved as PNG instead.
		/// </summary>
		bool IPersistBase.Serialize(String name, ref Image val) {
			if(val == null) {
				writer.Write((int) 0);
				return true;
			}
			MemoryStream ms = new MemoryStream();
			byte[]	bytes;
			try {
				val.Save(ms, val.RawFormat);
			} catch(ArgumentException) {
				val.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
			} catch(System.Runtime.InteropServices.COMException) {
				val.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
			}
			bytes = ms.ToArray();
			writer.Write(bytes.Length);
			writer.Write(bytes);
			return true;
		}

		/// <summary>
		/// Only the first sight of a font writes a body: version 1, then the name with its presence
		/// byte, the size in points as a float, and the style. Null or repeated fonts write only an
		/// id.
		/// </summary>
		bool IPersistBase.Serialize(String name, ref Font val) {
			if(WriteObjectId(val)) {
				FontStyle style = val.Style;
				string fn = val.Name;
				int version = 1;
				float fs = val.SizeInPoints;
				((IPersistBase) this).Serialize(name, ref version, 1);
				Serialize(name, ref fn);
				((IPersistBase) this).Serialize(name, ref fs, 8f);
				WriteEnum(name, style, FontStyle.Regular);
			}
			return true;
		}

		/// <summary>
		/// Int-backed enums are written as 4 bytes, and every other underlying type is widened to 8
		/// bytes. For example, a byte-backed enum is written as an Int64.
		/// </summary>
		public Enum WriteEnum(String name, Enum val, Enum def) {
			if(System.Enum.GetUnderlyingType(val.GetType()) == typeof(int))
				writer.Write(Convert.ToInt32(val, (IFormatProvider) this.Culture));
			else
				writer.Write(Convert.ToInt64(val, (IFormatProvider) this.Culture));
			return val;
		}

		Enum IPersistBase.Serialize(String name, Enum val, Enum def) {
			return WriteEnum(name, val, def);
		}

		/// <summary>
		/// The id always comes first, and only an object seen for the first time gets a body. A
		/// non-null prefix suppresses type info in the body's type record.
		/// </summary>
		public object Serialize(String name, Object val, String prefix, ObjFlags flags) {
			if(!WriteObjectId(val))
				return val;
			if(prefix != null)
				flags |= ObjFlags.NoTypeInfo;
			WriteObject(name, val, flags);
			return val;
		}

		/// <summary>
		/// Header: the class name as raw chars with no length prefix, a ushort 0 and an int 0, then
		/// the root type's assembly name and its namespace (empty when it has none).
		/// </summary>
		public bool Start(Object val, String className, PersFlags f) {
			ushort p = (ushort) 0x0;
			int v = 0;
			writer.Write(className.ToCharArray());
			writer.Write(p);
			writer.Write(v);
			Type t = val.GetType();
			this.currentAssembly = t.Assembly;
			writer.Write(GetAssemblyName(this.currentAssembly));
			String ns = t.Namespace;
			if(ns == null)
				ns = String.Empty;
			writer.Write(ns);
			return true;
		}

		/// <summary>
		/// Only flushes: the writer and the stream stay open for the caller.
		/// </summary>
		public void Dispose() {
			writer.Flush();
		}

		/// <summary>
		/// Every name is accepted, so no positional slot is ever skipped.
		/// </summary>
		public bool CanSerialize(String name) {
			return true;
		}

		#region Elements.
		// A binary stream has no names: an element is written inline where it is opened, and there
		// are no named values, attributes or children to look up.
		protected override object FindElement(string name) { return name; }
		protected override object ConvertObject(object element) { return element; }
		protected override void ReleaseObject(object element) {}
		protected override void ReleaseItem(object element) {}
		protected override string LookupValue(string name) { return null; }
		protected override string ReadAttribute(string name) { return null; }
		protected override string GetItemKey(object element) { return null; }
		protected override IEnumerable EnumerateChildren() { return new object[0]; }
		#endregion Elements.

		/// <summary>
		/// Null writes id 0 and returns false. Otherwise the id is written and true is returned
		/// only on the instance's first sight. For example, the same Font passed twice gets a body
		/// once, then only its id.
		/// </summary>
		private bool WriteObjectId(Object val) {
			if(val == null) {writer.Write((long) 0); return false;}
			long id;
			bool isNew;
			id = idGenerator.GetId(val, out isNew);
			writer.Write(id);
			return isNew;
		}

		/// <summary>
		/// Writes the type's id and a flag for whether type info follows. Only a new type with type
		/// info on gets the full record: the assembly id, the assembly name on the assembly's first
		/// sight, the namespace, and the rest of the full name.
		/// </summary>
		private bool WriteType(Type type, out long id, ObjFlags flags) {
			bool isNew;
			id = idGenerator.GetId(type, out isNew);
			writer.Write(id);
			if(id == 0)
				return true;
			bool writeTypeInfo = ((flags & ObjFlags.NoTypeInfo) == 0);
			writer.Write(writeTypeInfo);
			if(!isNew || !writeTypeInfo)
				return isNew;
			Assembly assembly = type.Assembly;
			bool isNewAssembly;
			long assemblyId = idGenerator.GetId(assembly, out isNewAssembly);
			writer.Write(assemblyId);
			if(isNewAssembly) {
				if((object) assembly != (object) currentAssembly)
					writer.Write(GetAssemblyName(assembly));
				else
					writer.Write(String.Empty);
			}
			String ns = type.Namespace;
			writer.Write(ns);
			// Namespace "A.B" with full name "A.B.C" writes ".C".
			String name = type.FullName.Substring(ns.Length);
			writer.Write(name);
			return isNew;
		}

		private bool WriteType(Type type) {
			long id;
			return WriteType(type, out id, 0);
		}

		/// <summary>
		/// A value that is not IEnumerable writes nothing. Otherwise the TypeCode of the int
		/// indexer's Item type is written (Object when there is no such indexer), then a 1 byte
		/// plus each item, and a closing 0 byte.
		/// </summary>
		private void WriteList(Type type, Object list) {
			IEnumerable enumerable = list as IEnumerable;
			IListPersist listPersist = list as IListPersist;
			if(enumerable == null)
				return;
			PropertyInfo indexer = type.GetProperty("Item", new Type[]{typeof(int)});
			Type itemType;
			TypeCode tc;
			if(indexer != null) {
				itemType = indexer.PropertyType;
				tc = Type.GetTypeCode(itemType);
			} else {
				itemType = null;
				tc = TypeCode.Object;
			}
			writer.Write((short) (int) tc);
			IEnumerator enumerator = enumerable.GetEnumerator();
			try {
				while(enumerator.MoveNext()) {
					object item = enumerator.Current;
					writer.Write((byte) 1);
					object o = item;
					bool hasValue = true;
					// The list maps each enumerated item to index coordinates and the value to
					// store. The coordinates go out as an int array (id 0 when null), and null
					// coordinates mean no value follows.
					if(listPersist != null) {
						int[] coords;
						listPersist.EnumeratedItemToIndex(item, out coords, out o);
						this.Serialize(null, coords, null, ObjFlags.Array);
						if(coords == null)
							hasValue = false;
					}
					// The indexer's item type, when found, decides the encoding, and no per-item
					// type code is written.
					if(hasValue)
						WriteValue(o, itemType, null, false);
				}
			} finally {
				IDisposable disposable = enumerator as IDisposable;
				if(disposable != null) disposable.Dispose();
			}
			writer.Write((byte) 0);
		}

		/// <summary>
		/// Writes whether an element type exists, its TypeCode, and its type record when elements
		/// are objects. Then the rank, always written as 1, and the length of dimension 0 follow.
		/// </summary>
		private void WriteArray(Type type, Object o) {
			Array array = (Array) o;
			bool hasElementType = type.HasElementType;
			writer.Write(hasElementType);
			Type et;
			TypeCode ec;
			if(hasElementType) {
				et = type.GetElementType();
				ec = Type.GetTypeCode(et);
				writer.Write((short) ((int) ec));
				if(ec == TypeCode.Object)
					WriteType(et);
			} else {
				et = null;
				ec = TypeCode.Object;
			}
			int rank = 1;
			writer.Write(rank);
			int length = array.GetLength(0);
			writer.Write(length);
			// Int and double arrays are written raw with no per-element tag. Other elements go
			// through WriteValue, which adds a type code to each element when the element type is
			// known.
			if(ec == TypeCode.Int32) {
				int[] ints = (int[]) o;
				for(int i = 0; i < length; i++)
					writer.Write(ints[i]);
				return;
			}
			if(ec == TypeCode.Double) {
				double[] doubles = (double[]) o;
				for(int i = 0; i < length; i++)
					writer.Write(doubles[i]);
				return;
			}
			IEnumerator e = array.GetEnumerator();
			try {
				while(e.MoveNext()) {
					Object v = e.Current;
					WriteValue(v, et, null, hasElementType);
				}
			} finally {
				IDisposable disposable = e as IDisposable;
				if(disposable != null) disposable.Dispose();
			}
		}

		/// <summary>
		/// Kind bytes: a list writes 2, its type record and its items, followed either by 0 and the
		/// object's own fields if it is IPersistable, or by 3. Arrays write 4 and their contents. A
		/// non-list IPersistable writes 0, its type and its fields, and anything else writes only
		/// 5.
		/// </summary>
		private void WriteObject(String keyName, Object oo, ObjFlags flags) {
			bool typeWritten = false;
			long id;
			Type type = oo.GetType();
			if((flags & ObjFlags.List) != 0) {
				writer.Write((byte) 2);
				WriteType(type, out id, flags);
				typeWritten = true;
				WriteList(type, oo);
			}
			if((flags & ObjFlags.Array) != 0) {
				writer.Write((byte) 4);
				WriteArray(type, oo);
				return;
			}
			IPersistable persistable = oo as IPersistable;
			if(persistable != null) {
				writer.Write((byte) 0);
				if(!typeWritten)
					WriteType(type, out id, flags);
				// The object writes its own fields back through this persister, which can recurse
				// into Serialize for child objects.
				persistable.Serialize(true, (IPersistBase) this);
				return;
			}
			if((flags & ObjFlags.List) != 0) {
				writer.Write((byte) 3);
				return;
			}
			writer.Write((byte) 5);
		}

		/// <summary>
		/// The encoding follows the TypeCode of the declared type, or of the value when no type is
		/// given, and null gives TypeCode.Empty. Object values get a tag byte: 0 for an enum (type
		/// record, then the underlying value), 1 for Color or another struct, 4 for Point, 3 for an
		/// array, and 2 for a reference. References go through Serialize so that shared instances
		/// keep their ids.
		/// </summary>
		private void WriteValue(Object o, Type type, String name, bool writeTypeCode) {
			TypeCode tc;
			if(o == null) {
				tc = TypeCode.Empty;
			} else {
				if(type == null)
					type = o.GetType();
				tc = Type.GetTypeCode(type);
			}
			if(writeTypeCode)
				writer.Write((short) ((int) tc));
			if(tc == TypeCode.Object) {
				if(type.IsEnum) {
					writer.Write((byte) 0);
					WriteType(type);
					WriteValue(o, System.Enum.GetUnderlyingType(type), name, writeTypeCode);
					return;
				}
				if(type.IsValueType) {
					if(o is Color) {
						Color color = (Color) o;
						writer.Write((byte) 1);
						((IPersistBase) this).Serialize(name, ref color);
						return;
					}
					if(o is Point) {
						Point point = (Point) o;
						writer.Write((byte) 4);
						writer.Write(point.X);
						writer.Write(point.Y);
						return;
					}
					writer.Write((byte) 1);
					WriteObject(name, o, 0);
					return;
				}
				if(type.IsArray) {
					writer.Write((byte) 3);
					WriteArray(type, o);
					return;
				}
				writer.Write((byte) 2);
				Serialize(name, o, null, 0);
				return;
			}
			switch(tc) {
				case TypeCode.Boolean:
					writer.Write((bool) o);
					break;
				case TypeCode.Char:
					writer.Write((char) o);
					break;
				case TypeCode.SByte:
					writer.Write((sbyte) o);
					break;
				case TypeCode.Byte:
					writer.Write((byte) o);
					break;
				case TypeCode.Int16:
					writer.Write((short) o);
					break;
				case TypeCode.UInt16:
					writer.Write((ushort) o);
					break;
				case TypeCode.Int32:
					writer.Write((int) o);
					break;
				case TypeCode.UInt32:
					writer.Write((uint) o);
					break;
				case TypeCode.Int64:
					writer.Write((long) o);
					break;
				case TypeCode.UInt64:
					writer.Write((ulong) o);
					break;
				case TypeCode.Single:
					writer.Write((float) o);
					break;
				case TypeCode.Double:
					writer.Write((double) o);
					break;
				case TypeCode.Decimal:
					writer.Write((decimal) o);
					break;
				case TypeCode.DateTime:
					writer.Write(PaintUtils.ToOADateValue((DateTime) o));
					break;
				case TypeCode.String:
					writer.Write((string) o);
					break;
				// Empty (null) and DBNull write nothing beyond the optional type code.
				default:
					break;
			}
		}
	}
}
