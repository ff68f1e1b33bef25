using System;
using System.Drawing;
using System.Globalization;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// An object that writes itself to, and reads itself from, a persister.
	/// </summary>
	public interface IPersistable
	{
		void Serialize(bool write, IPersistBase persist);
	}

	/// <summary>
	/// A persister: each Serialize call writes or reads one named value, depending on the persister.
	/// </summary>
	public interface IPersistBase : IDisposable
	{
		EventHandler CreateObjectDelegate { get; set; }
		CultureInfo Culture { get; set; }
		int FileContents { get; set; }
		int FileVersion { get; set; }
		PersFlags Flags { get; set; }
		bool CanSerialize(string name);
		void CloseElement();
		bool OpenElement(string name);
		bool Serialize(string name, ref bool value, bool defaultValue);
		bool Serialize(string name, ref int value, int defaultValue);
		bool Serialize(string name, ref short value, short defaultValue);
		bool Serialize(string name, ref double value, double defaultValue);
		bool Serialize(string name, ref float value, float defaultValue);
		bool Serialize(string name, ref string value);
		bool Serialize(string name, ref Color value);
		bool Serialize(string name, ref Point value);
		bool Serialize(string name, ref Image value);
		bool Serialize(string name, ref Font value);
		Enum Serialize(string name, Enum value, Enum defaultValue);
		object Serialize(string name, object value, string typeName, ObjFlags flags);
		bool Start(object owner, string name, PersFlags flags);
	}

	/// <summary>
	/// A collection persisted item by item under index keys.
	/// </summary>
	public interface IListPersist
	{
		void Clear();
		void EnumeratedItemToIndex(object item, out int[] indexes, out object data);
		int GetIndexes(out string[] names);
		object ItemFromIndex(int[] indexes);
		void SetItem(int[] indexes, object item);
	}

	public interface ICollectionEditable
	{
		void EndEdit();
	}
}

namespace DravoTec.WinForms
{
	/// <summary>
	/// An item whose text a label collection keeps.
	/// </summary>
	public interface IAttributesOwner
	{
		string Text { get; set; }
		void SetCollection(AttributeCollection collection);
	}

	/// <summary>
	/// A collection that keeps the texts of its items as labels.
	/// </summary>
	public interface AttributeCollection
	{
		void UpdateText(int index, string text);
	}
}
