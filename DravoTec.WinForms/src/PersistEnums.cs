using System;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Parts of a chart a file holds; all fit in 0xFFFFF. 512 (ExtensionsContents) and 0x40000
	/// (ScrollZoomInfo) are tested by value.
	/// </summary>
	[Flags]
	public enum FileContents
	{
		General = 0x1,
		Text = 0x2,
		Fonts = 0x4,
		ColorsAndStyles = 0x8,
		Scale = 0x10,
		Titles = 0x20,
		SeriesAttributes = 0x40,
		PerPointAttributes = 0x80,
		Data = 0x100,
		ExtensionsContents = 0x200,
		Extensions = 0x400,
		ReuseExtensions = 0x800,
		DockableBars = 0x1000,
		AxisSections = 0x2000,
		CustomGridlines = 0x4000,
		PrinterInfo = 0x8000,
		DataBind = 0x10000,
		Internet = 0x20000,
		ScrollZoomInfo = 0x40000,
		License = 0x80000,
		Template = General | Text | Fonts | ColorsAndStyles | Scale | Titles | SeriesAttributes | DockableBars | AxisSections | CustomGridlines | Extensions | ExtensionsContents,
		Default = Template | PerPointAttributes | Data | PrinterInfo | DataBind | Internet | ScrollZoomInfo | License,
	}

	public enum FileFormat
	{
		Binary = 0,
		BinaryTemplate = 1,
		Xml = 2,
		Text = 3,
		Bitmap = 4,
		Metafile = 5,
	}

	[Flags]
	public enum PersonalizeOptions
	{
		AutoLoad = 0x1,
		AutoSave = 0x2,
		Enabled = 0x4,
		EnableRestore = 0x8,
		Default = Enabled | EnableRestore,
	}

	[Flags]
	public enum SerializationFlags
	{
		Compatibility = 0x1,
	}
}

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// How IPersistBase.Serialize treats an object; 4 collection, 32 array (its items are written with their index,
	/// which the XML reader places them by), 64 polymorphic, 128 named type, 512 items of any type (the annotation
	/// list, 580).
	/// </summary>
	[Flags]
	public enum ObjFlags
	{
		None = 0,
		AppendPath = 0x1,
		AssumeInterface = 0x2,
		Collection = 0x4,
		Array = 0x20,
		DblArray = 0x10,
		PolymorphicItems = 0x200,
		Polymorphic = 0x40,
		TypeName = 0x80,
		CloneIt = 0x100,
		ClassMerge = 0x8,
		Container = 0x400,
		CreateObject = 0x800,
		Custom = 0x1000,
		Dynamic = Collection,
		Expanded = Polymorphic,
		Indexed = Array,
		Inline = 0x10000,
		InvokeOwnOnSerialized = 0x20000,
		KeepObject = 0x40000,
		KnownType = 0x80000,
		NewInstance = 0x100000,
		NoCurrObj = 0x200000,
		NoElement = 0x400000,
		Notify = 0x800000,
		NoTypeConverter = 0x1000000,
		PreSet = 0x2000000,
		Reference = 0x4000000,
		Required = 0x8000000,
		SerializeI1 = 0x10000000,
		SkipIfEmpty = 0x20000000,
		Default = None,
		NONE = None,
		SERIALIZE = None,
		// The annotation selection copied to and pasted from the clipboard, with its items.
		Standard = Collection | PolymorphicItems,
		ATTR_ID = Collection,
		Custom_Loader = Custom,
		DISPOSE_OLD_ON_LOAD = NewInstance,
		IndexArray = Array | Indexed,
		IsPersistable = AssumeInterface,
		List = Collection,
		ListPersist = Collection,
		ModePointer = Collection,
		ModeUseChild = KeepObject,
		NoItemProperty = NoElement,
		NoName = NoElement,
		NoReference = Inline,
		NoTypeInfo = NoTypeConverter,
		PersistItems = Collection,
		ReferenceType = Reference,
		SafeDynamic = Dynamic,
		UsePersistCollection = Standard,
		UserType = KnownType,
	}

	/// <summary>
	/// Flags of an IPersistBase (its Flags property): 2 selects the named (XML) layout, 0xE0 holds the
	/// layout bits the chart stores with its state.
	/// </summary>
	[Flags]
	public enum PersFlags
	{
		None = 0,
		ReadMode = 0x1,
		Xml = 0x2,
		Binary = 0x4,
		WriteMode = 0x8,
		Compact = 0x10,
		Layout = 0x20,
		LayoutEx = 0x40,
		IfNotSet = 0x80000,
		AnyVersion = 0x100,
		FullAssemblyName = 0x200,
		WriteTypes = 0x400,
		CreateTemplateObjects = 0x800,
		// Point attributes are saved by name in XML, the store that sets Xml.
		DefinedName = Xml,
		Structure = 0x2000,
		ExtensionsContents = 0x4000,
		Negotiate = 0x8000,
		Designer = 0x10000,
		IsPersistable = 0x20000,
		Flat = 0x40000,
		UseSchema = Xml,
	}
}
