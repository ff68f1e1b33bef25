using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// A store that holds nothing: reading from it gives every value its default, so an object
	/// serialized from it is reset. PersistBase resets objects missing from a file with it and
	/// Chart.Reset imports it.
	/// </summary>
	internal sealed class PersistContext : IPersistBase
	{
		private PersFlags flags;
		private int fileContents;
		private int fileVersion;
		private CultureInfo culture;
		private EventHandler createObjectDelegate;

		public PersistContext(PersFlags flags)
		{
			this.flags = flags;
			this.culture = CultureInfo.CurrentCulture;
		}

		/// <summary>
		/// Sets the contents the reset covers (the FileContents the reading side sees).
		/// </summary>
		public void SetContentMask(int mask)
		{
			this.fileContents = mask;
		}

		public EventHandler CreateObjectDelegate
		{
			get { return this.createObjectDelegate; }
			set { this.createObjectDelegate = value; }
		}

		public CultureInfo Culture
		{
			get { return this.culture; }
			set { this.culture = value; }
		}

		public int FileContents
		{
			get { return this.fileContents; }
			set { this.fileContents = value; }
		}

		public int FileVersion
		{
			get { return this.fileVersion; }
			set { this.fileVersion = value; }
		}

		public PersFlags Flags
		{
			get { return this.flags; }
			set { this.flags = value; }
		}

		public bool CanSerialize(string name)
		{
			return false;
		}

		/// <summary>
		/// Every element opens, so the values inside it are reset as well.
		/// </summary>
		public bool OpenElement(string name)
		{
			return true;
		}

		public void CloseElement()
		{
		}

		public bool Serialize(string name, ref bool value, bool defaultValue)
		{
			value = defaultValue;
			return false;
		}

		public bool Serialize(string name, ref int value, int defaultValue)
		{
			value = defaultValue;
			return false;
		}

		public bool Serialize(string name, ref short value, short defaultValue)
		{
			value = defaultValue;
			return false;
		}

		public bool Serialize(string name, ref double value, double defaultValue)
		{
			value = defaultValue;
			return false;
		}

		public bool Serialize(string name, ref float value, float defaultValue)
		{
			value = defaultValue;
			return false;
		}

		public bool Serialize(string name, ref string value)
		{
			value = null;
			return false;
		}

		public bool Serialize(string name, ref Color value)
		{
			value = Color.Empty;
			return false;
		}

		public bool Serialize(string name, ref Point value)
		{
			value = Point.Empty;
			return false;
		}

		/// <summary>
		/// Images and fonts have no default here; they are left as they are.
		/// </summary>
		public bool Serialize(string name, ref Image value)
		{
			return false;
		}

		public bool Serialize(string name, ref Font value)
		{
			return false;
		}

		public Enum Serialize(string name, Enum value, Enum defaultValue)
		{
			return defaultValue;
		}

		/// <summary>
		/// A persistable object resets itself from this store; the object itself is kept.
		/// </summary>
		public object Serialize(string name, object value, string typeName, ObjFlags flags)
		{
			IPersistable persistable = value as IPersistable;
			if (persistable != null && (flags & ObjFlags.Reference) == 0)
				persistable.Serialize(false, this);
			return value;
		}

		public bool Start(object owner, string name, PersFlags flags)
		{
			return true;
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Assembly names, types and collections as the persisters read and write them.
	/// </summary>
	internal static class AssemblyNameFormatter
	{
		/// <summary>
		/// The add-ons (Adornments, Annotation, DataProviders, Maps) are built into the chart's
		/// assembly, so an assembly name of the chart or of an add-on, of any version, becomes the
		/// chart assembly's full name. Other names, and names without a version part, are kept.
		/// </summary>
		internal static string Format(string name)
		{
			int comma = name.IndexOf(',');
			if (comma == -1)
				return name;
			Assembly own = typeof(AssemblyNameFormatter).Assembly;
			string ownName = own.GetName().Name;
			string simpleName = name.Substring(0, comma).Trim();
			if (simpleName == ownName || simpleName.StartsWith(ownName + ".", StringComparison.Ordinal))
				return own.FullName;
			return name;
		}

		internal static string FormatAssemblyName(Assembly assembly, bool fullName)
		{
			return fullName ? assembly.FullName : assembly.GetName().Name;
		}

		/// <summary>
		/// Loads an assembly by a saved name; with <paramref name="anyVersion"/> an assembly
		/// already loaded under the same simple name is taken whatever its version.
		/// </summary>
		internal static Assembly LoadAssembly(string name, bool anyVersion)
		{
			name = Format(name);
			if (anyVersion)
			{
				string simpleName = new AssemblyName(name).Name;
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (assembly.GetName().Name == simpleName)
						return assembly;
				}
				return Assembly.Load(simpleName);
			}
			return Assembly.Load(name);
		}

		/// <summary>
		/// The namespace a type of another assembly is looked up under. The add-ons kept their
		/// namespaces when they joined the chart's assembly, so a saved namespace is used as it is.
		/// </summary>
		internal static string TranslateNamespace(string namespaceName)
		{
			return namespaceName;
		}

		internal static Type FindType(Assembly assembly, string typeName)
		{
			if (assembly == null)
				return Type.GetType(typeName);
			return assembly.GetType(typeName);
		}

		/// <summary>
		/// Finds a saved type in its assembly; when it is gone the instance's own type, or the
		/// given type, stands in for it.
		/// </summary>
		internal static Type ResolveType(Type type, object instance, Assembly assembly, string className, string namespaceName)
		{
			Type found = assembly.GetType(namespaceName + className);
			if (found != null)
				return found;
			return (instance != null) ? instance.GetType() : type;
		}

		/// <summary>
		/// Types written as text through their TypeConverter: primitives, enums, string,
		/// decimal and DateTime, and values that are not persistable but convert from text
		/// (such as Color).
		/// </summary>
		internal static bool IsSimpleType(Type type)
		{
			return Type.GetTypeCode(type) != TypeCode.Object
				|| !typeof(IPersistable).IsAssignableFrom(type) && TypeDescriptor.GetConverter(type).CanConvertFrom(typeof(string));
		}

		/// <summary>
		/// Creates an object of a saved type: the create handler may supply it (it gets a
		/// CreateSerializedObjectEventArgs); otherwise the type's parameterless constructor, public
		/// or not, makes it. Null when neither can.
		/// </summary>
		internal static object CreateInstance(Type type, EventHandler createHandler, Assembly mainAssembly)
		{
			if (type == null)
				return null;
			if (createHandler != null)
			{
				CreateSerializedObjectEventArgs args = new CreateSerializedObjectEventArgs(type, mainAssembly);
				createHandler(null, args);
				if (args.Object != null)
					return args.Object;
			}
			try
			{
				return Activator.CreateInstance(type, true);
			}
			catch (MissingMethodException)
			{
				return null;
			}
		}

		/// <summary>
		/// Empties a collection before its saved items are added: IList.Clear, else a public
		/// Clear().
		/// </summary>
		internal static void ClearItems(object collection)
		{
			IList list = collection as IList;
			if (list != null)
			{
				list.Clear();
				return;
			}
			MethodInfo clear = collection.GetType().GetMethod("Clear", Type.EmptyTypes);
			if (clear != null)
				clear.Invoke(collection, null);
		}

		/// <summary>
		/// Adds a saved item to a collection: IList.Add, else a public Add with one parameter.
		/// </summary>
		internal static void AddItem(object collection, object item)
		{
			IList list = collection as IList;
			if (list != null)
			{
				list.Add(item);
				return;
			}
			foreach (MethodInfo method in collection.GetType().GetMethods())
			{
				if (method.Name == "Add" && method.GetParameters().Length == 1)
				{
					method.Invoke(collection, new object[] { item });
					return;
				}
			}
		}
	}
}
