/*
 * Reads a persisted settings tree back into objects. Each Serialize overload finds a named value
 * through the abstract LookupValue hook, parses it with the configured culture, and returns false
 * when the key is absent. Nested elements are entered with OpenElement and left with CloseElement,
 * which keeps a stack of open elements. SerializeObjectCore resolves a type, creates or reuses an
 * instance, fills lists and arrays from ITEM children, and lets IPersistable objects read their
 * own members. Every object it returns is recorded in order, so later Reference entries can point
 * back to it by position.
 */
namespace DravoTec.WinForms;

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;

using DravoTec.WinForms.Internal;

internal abstract class
PersistBase:IPersistBase
{
	/// <summary>
	/// Assembly searched by FindType; it is swapped while an element names its own assembly and
	/// restored from AssemblyStack afterwards.
	/// </summary>
	private Assembly MainAsmPointer;
	/// <summary>
	/// Owner's assembly, fixed after construction and always passed to CreateInstance.
	/// </summary>
	private Assembly __Assembly;
	/// <summary>
	/// Owner's namespace plus ".", prepended to type names passed in by callers.
	/// </summary>
	private string __AssemblyPrefix;
	private Stack AssemblyStack=new Stack();
	private PersFlags _Flags;
	private int _FileContents;
	private int _FileVersion;
	private CultureInfo _Culture;
	private EventHandler __CreateObjectDelegate;
	/// <summary>
	/// Created lazily, only for the missing-element path of SerializeObjectCore.
	/// </summary>
	private PersistContext _Context;
	/// <summary>
	/// Name prefix built up by AppendPath while an IPersistable reads its members; read through
	/// GetElementName.
	/// </summary>
	private string __myValue;
	protected abstract string
	LookupValue(string name);
	protected abstract object
	ConvertObject(object element);
	protected abstract void
	ReleaseObject(object element);
	protected abstract string
	GetItemKey(object element);
	protected abstract object
	FindElement(string name);
	protected abstract void
	ReleaseItem(object element);
	protected abstract string
	ReadAttribute(string name);
	protected abstract IEnumerable
	EnumerateChildren();

	/// <summary>
	/// Elements currently open; the top is the most recent OpenElement.
	/// </summary>
	private Stack
	_Elements=new Stack();

	/// <summary>
	/// Objects in the order SerializeObjectCore returned them; a Reference entry stores an index
	/// into this list.
	/// </summary>
	private ArrayList
	_Objects=new ArrayList();

	protected
	PersistBase()
	:this(null,null)
	{}

	/// <summary>
	/// With an owner, its namespace becomes the type-name prefix and its assembly both the lookup
	/// and creation assembly. Without one the prefix stays null, and null + typeName in
	/// SerializeObjectCore leaves the name unchanged. Both ReadMode and WriteMode are set by
	/// default.
	/// </summary>
	protected
	PersistBase(object owner,CultureInfo culture)
	{
		Type type;
		if(culture==null)
			culture=CultureInfo.CurrentCulture;
		if(owner!=null)
		{
			type=owner.GetType();
			__AssemblyPrefix=type.Namespace;
			__AssemblyPrefix+=".";
			MainAsmPointer=type.Assembly;
			__Assembly=MainAsmPointer;
			AssemblyStack=new Stack();
		}
		_Culture=culture;
		_Flags=PersFlags.ReadMode|PersFlags.WriteMode;
	}

	public virtual bool
	Start(object owner,string name,PersFlags flags)
	{
		// Clearing here restarts reference numbering, so indexes from an earlier pass cannot
		// resolve.
		_Objects.Clear();
		return true;
	}

	public virtual bool
	Start2(object owner,string name,PersFlags flags)
	{
		return Start(owner,name,flags);
	}

	/// <summary>
	/// Releases every element still on the stack without popping it.
	/// </summary>
	public virtual void
	ReleaseElements()
	{
		foreach(object element in _Elements) {
			if(element!=null)
				ReleaseItem(element);
		}
	}

	public void
	Dispose()
	{
		ReleaseElements();
	}

	protected string
	GetElementName()
	{
		return __myValue;
	}

	protected void
	SetElementName(string value)
	{
		__myValue=value;
	}

	/// <summary>
	/// Shared pattern of the overloads below: a missing key returns false, and the value is reset
	/// to the default only when ReadMode is clear; otherwise the caller's current value survives.
	/// </summary>
	public bool
	Serialize(string name,ref bool value,bool defaultValue)
	{
		string text=LookupValue(name);
		if(text==null)
		{
			if(((int)_Flags&(int)PersFlags.ReadMode)==0)
				value=defaultValue;
			return false;
		}
		else
			PaintUtils.TryParseBool(text,out value);
		return true;
	}

	bool
	IPersistBase.Serialize(string name,ref int value,int defaultValue)
	{
		string text=LookupValue(name);
		if(text==null)
		{
			if(((int)_Flags&(int)PersFlags.ReadMode)==0)
				value=defaultValue;
			return false;
		}
		else
			value=int.Parse(text,_Culture);
		return true;
	}

	bool
	IPersistBase.Serialize(string name,ref short value,short defaultValue)
	{
		string text=LookupValue(name);
		if(text==null)
		{
			if(((int)_Flags&(int)PersFlags.ReadMode)==0)
				value=defaultValue;
			return false;
		}
		else
			value=short.Parse(text,_Culture);
		return true;
	}

	bool
	IPersistBase.Serialize(string name,ref double value,double defaultValue)
	{
		string text=LookupValue(name);
		if(text==null)
		{
			if(((int)_Flags&(int)PersFlags.ReadMode)==0)
				value=defaultValue;
			return false;
		}
		else
			value=double.Parse(text,_Culture);
		return true;
	}

	bool
	IPersistBase.Serialize(string name,ref float value,float defaultValue)
	{
		string text=LookupValue(name);
		if(text==null)
		{
			if(((int)_Flags&(int)PersFlags.ReadMode)==0)
				value=defaultValue;
			return false;
		}
		else
			value=float.Parse(text,_Culture);
		return true;
	}

	public bool
	Serialize(string name,ref string value)
	{
		string text=LookupValue(name);
		if(text==null)
		{
			if(((int)_Flags&(int)PersFlags.ReadMode)==0)
				value=null;
			return false;
		}
		else
			value=text;
		return true;
	}

	bool
	IPersistBase.Serialize(string name,ref Color value)
	{
		string text=LookupValue(name);
		if(text==null)
		{
			if(((int)_Flags&(int)PersFlags.ReadMode)==0)
				value=Color.Empty;
			return false;
		}
		else
			value=PaintUtils.ParseHtmlColor(text);
		return true;
	}

	bool
	IPersistBase.Serialize(string name,ref Point value)
	{
		string text=LookupValue(name);
		if(text==null)
		{
			if(((int)_Flags&(int)PersFlags.ReadMode)==0)
				value=Point.Empty;
			return false;
		}
		else
			value=PaintUtils.ParsePoint(text);
		return true;
	}

	/// <summary>
	/// The stored value is a file path read through the string overload; the old image is disposed
	/// only once a path was found.
	/// </summary>
	bool
	IPersistBase.Serialize(string name,ref Image value)
	{
		string path=null;
		if(!Serialize(name,ref path))
			return false;
		if(value!=null)
			value.Dispose();
		value=Image.FromFile(path);
		return true;
	}

	bool
	IPersistBase.Serialize(string name,ref Font value)
	{
		string fontName;
		float size;
		bool bold,italic,underline,strikeout;
		FontStyle style;
		// The font lives in its own child element; without it the font is left untouched.
		if(!OpenElement(name))
			return false;
		// Starting values come from the current font, or Arial 8 when there is none, so absent
		// keys keep them while ReadMode is set.
		bold=italic=underline=strikeout=false;
		size=8;
		if(value==null)
			fontName="Arial";
		else
		{
			fontName=value.Name;
			bold=value.Bold;
			italic=value.Italic;
			underline=value.Underline;
			strikeout=value.Strikeout;
			size=value.Size;
		}
		Serialize("Name",ref fontName);
		if(fontName==null)
			fontName="Arial";
		((IPersistBase)this).Serialize("Size",ref size,8f);
		Serialize("Bold",ref bold,false);
		Serialize("Italic",ref italic,false);
		Serialize("Underline",ref underline,false);
		Serialize("Strikeout",ref strikeout,false);

		// Flags are combined; for example Bold and Italic both true give Bold|Italic. Size is
		// taken as points.
		style=FontStyle.Regular;
		if(bold)
			style|=FontStyle.Bold;
		if(italic)
			style|=FontStyle.Italic;
		if(underline)
			style|=FontStyle.Underline;
		if(strikeout)
			style|=FontStyle.Strikeout;

		value=new Font(fontName,size,style,GraphicsUnit.Point);
		CloseElement();
		return true;
	}

	public Enum
	SerializeEnum(string name,Enum value,Enum defaultValue)
	{
		string text=LookupValue(name);
		if(text==null)
		{
			if(((int)_Flags&(int)PersFlags.ReadMode)!=0)
				return value;
			return defaultValue;
		}
		else
			return (Enum)Enum.Parse(value.GetType(),text,true);
	}

	Enum
	IPersistBase.Serialize(string name,Enum value,Enum defaultValue)
	{
		return SerializeEnum(name,value,defaultValue);
	}

	public object
	Serialize(string name,object value,string typeName,ObjFlags flags)
	{
		return SerializeObjectCore(name,value,typeName,flags);
	}

	public PersFlags
	Flags
	{
		get {return _Flags;}
		set {_Flags=value;}
	}

	public int
	FileContents
	{
		get {return _FileContents;}
		set {_FileContents=value;}
	}

	public int
	FileVersion
	{
		get {return _FileVersion;}
		set {_FileVersion=value;}
	}

	public CultureInfo
	Culture
	{
		get {return _Culture;}
		set {_Culture=value;}
	}

	public bool
	CanSerialize(string name)
	{
		return LookupValue(name)!=null;
	}

	EventHandler
	IPersistBase.CreateObjectDelegate
	{
		get {return __CreateObjectDelegate;}
		set {__CreateObjectDelegate=value;}
	}

	protected EventHandler
	CreatedHandler
	{
		get {return __CreateObjectDelegate;}
	}

	/// <summary>
	/// Handed to code that wants a StreamingContext; it carries this instance as its additional
	/// data.
	/// </summary>
	protected StreamingContext
	Context
	{
		get {return new StreamingContext(StreamingContextStates.Persistence,this);}
	}

	protected static Type
	TypeFromTypeCode(TypeCode code)
	{
		switch(code)
		{
			case TypeCode.Boolean: return typeof(bool);
			case TypeCode.Char: return typeof(char);
			case TypeCode.SByte: return typeof(sbyte);
			case TypeCode.Byte: return typeof(byte);
			case TypeCode.Int16: return typeof(short);
			case TypeCode.UInt16: return typeof(ushort);
			case TypeCode.Int32: return typeof(int);
			case TypeCode.UInt32: return typeof(uint);
			case TypeCode.Int64: return typeof(long);
			case TypeCode.UInt64: return typeof(ulong);
			case TypeCode.Single: return typeof(float);
			case TypeCode.Double: return typeof(double);
			case TypeCode.Decimal: return typeof(decimal);
			case TypeCode.DateTime: return typeof(DateTime);
			case TypeCode.String: return typeof(string);
		}
		// TypeCodes without a primitive mapping, such as Object or DBNull, fall back to object.
		return typeof(object);
	}

	public bool
	OpenElement(string name)
	{
		object found=FindElement(name);
		if(found==null)
			return false;

		// Only a successful conversion is pushed, so CloseElement must be paired with a true
		// result.
		object element=ConvertObject(found);
		if(element!=null){
			_Elements.Push(element);
			return true;
		}
		return false;
	}

	public void
	CloseElement()
	{
		ReleaseObject(_Elements.Pop());
	}

	private object
	SerializeList(object value,Type type,ObjFlags flags)
	{
		ObjFlags itemFlags;
		Type itemType;
		// IListPersist lists are addressed by index and updated in place; other lists are cleared
		// and rebuilt.
		IListPersist list=value as IListPersist;
		if((flags&ObjFlags.PersistItems)!=0)
			itemFlags=ObjFlags.PersistItems;
		else
			itemFlags=default(ObjFlags);
		if(list!=null){
			string[] indexNames;
			// For example, with index names row and col, a child with row=2 and col=5 reaches
			// ItemFromIndex as [2,5]; if col is missing the loop stops at count 1 and the child is
			// skipped.
			int indexCount=list.GetIndexes(out indexNames);
			int[] indexes=new int[indexCount];
			foreach(object child in EnumerateChildren())
			{
				if(string.Compare(GetItemKey(child),"ITEM",true,_Culture)!=0)
					continue;
				object element=ConvertObject(child);
				int count=0;
				foreach(string indexName in indexNames)
				{
					string text=ReadAttribute(indexName);
					if(text==null)
						break;
					indexes[count++]=int.Parse(text,_Culture);
				}
				if(count==indexCount)
				{
					object item=list.ItemFromIndex(indexes);
					SerializeObjectCore(null,item,null,itemFlags);
				}
				ReleaseObject(element);
			}
			return value;
		}

		if(type==null)
			type=value.GetType();
		if((flags&ObjFlags.NoItemProperty)!=0)
			itemType=null;
		else
		{
			// The indexer's return type decides the item type; a list type with no Item property
			// is returned unchanged.
			PropertyInfo property=type.GetProperty("Item");
			if(property==null)
				return value;
			itemType=property.PropertyType;
		}
		AssemblyNameFormatter.ClearItems(value);
		foreach(object child in EnumerateChildren())
		{
			if(string.Compare(GetItemKey(child),"ITEM",true,_Culture)!=0)
				continue;
			object element=ConvertObject(child);
			object item=null;
			if(itemType!=null&&AssemblyNameFormatter.IsSimpleType(itemType))
			{
				TypeConverter converter=TypeDescriptor.GetConverter(itemType);
				// Simple item types are converted from the element's own value instead of from
				// named children.
				string text=LookupValue(null);
				item=converter.ConvertFrom(null,_Culture,text);
			}
			else
			{
				if(itemType!=null)
					item=AssemblyNameFormatter.CreateInstance(itemType,__CreateObjectDelegate,__Assembly);
				item=SerializeObjectCore(null,item,null,itemFlags);
			}
			if(item!=null)
				AssemblyNameFormatter.AddItem(value,item);
			ReleaseObject(element);
		}
		return value;
	}

	private object
	SerializeArray(object value)
	{
		// Children may come in any order and beyond the current length; values are gathered first
		// and written once the final size is known.
		int maxIndex=-1;
		Array array=value as Array;
		if(array==null)
			return value;
		Type elementType=array.GetType().GetElementType();
		ArrayList items=new ArrayList();
		ArrayList positions=new ArrayList();
		foreach(object child in EnumerateChildren())
		{
			object element=ConvertObject(child);
			int index;
			try{
				// A missing or non-numeric index attribute puts the child in slot 0.
				index=int.Parse(ReadAttribute("index"),_Culture);
			}catch(FormatException){index=0;
			}catch(ArgumentNullException){index=0;
			}
			if(index>maxIndex)
				maxIndex=index;
			positions.Add(index);

			object item=null;
			if(AssemblyNameFormatter.IsSimpleType(elementType))
			{
				TypeConverter converter=TypeDescriptor.GetConverter(elementType);
				string text=LookupValue(null);
				item=converter.ConvertFrom(null,_Culture,text);
			}
			else
			{
				// An existing object at that slot is reused so its other state is kept; NoElement
				// stops a nested element from being opened.
				if(index<array.Length)
					item=array.GetValue(index);
				if(item==null)
					item=AssemblyNameFormatter.CreateInstance(elementType,__CreateObjectDelegate,__Assembly);
				item=SerializeObjectCore(null,item,null,ObjFlags.NoElement);
			}
			items.Add(item);
			ReleaseObject(element);
		}

		// For example, a length-2 array with children at 0 and 4 grows to length 5; old slots 0
		// and 1 are copied, 2 and 3 hold the element type's default, then 0 and 4 are overwritten.
		if(maxIndex>=array.Length)
		{
			Array resized=Array.CreateInstance(elementType,maxIndex+1);
			array.CopyTo(resized,0);
			array=resized;
			value=array;
		}

		int position=0;
		foreach(object item in items)
		{
			array.SetValue(item,(int)positions[position]);
			position++;
		}
		return value;
	}

	private object
	SerializeObjectCore(string name,object value,string typeName,ObjFlags flags)
	{
		bool elementOpened=false;
		bool assemblyPushed=false;
		bool process;
		Type type=null;
		string savedName;
		DravoTec.WinForms.Internal.IPersistable persistable;
		// A reference holds the position of an earlier object in _Objects; an unreadable or
		// out-of-range index keeps the caller's value.
		if((flags&ObjFlags.Reference)!=0)
		{
			string text=LookupValue(name);
			int index=0;
			if(!int.TryParse(text,out index)||index>=_Objects.Count)
				return value;
			return _Objects[index];
		}

		if((flags&(ObjFlags.AppendPath|ObjFlags.NoElement))==0)
		{
			// A missing element still adds the value to _Objects, so positions stay in step with
			// the written order.
			if(name!=null&&!OpenElement(name))
			{
				if(value!=null&&((int)_Flags&(int)PersFlags.ReadMode)==0)
				{
					persistable=value as DravoTec.WinForms.Internal.IPersistable;
					if(persistable!=null)
					{
						if(_Context==null)
							_Context=new PersistContext(default(PersFlags));
						// Passing false with a fresh context lets the object handle the absence of
						// its data itself.
						persistable.Serialize(false,_Context);
					}
				}
				_Objects.Add(value);
				return value;
			}
			elementOpened=name!=null;
		}

		if(typeName!=null)
			typeName=__AssemblyPrefix+typeName;
		else{
			// Without a caller-supplied type, the element's type and assembly attributes choose
			// it; an assembly is loaded only when both are present, and the previous one is saved
			// for restoring below.
			typeName=ReadAttribute("type");
			string assemblyName=ReadAttribute("assembly");
			if(typeName!=null&&assemblyName!=null){
				AssemblyStack.Push(MainAsmPointer);
				MainAsmPointer=AssemblyNameFormatter.LoadAssembly(assemblyName,((int)_Flags&(int)PersFlags.AnyVersion)!=0);
				assemblyPushed=true;
			}
			// An existing value of a different type is dropped so a new instance of the stored
			// type is created.
			if(typeName!=null&&value!=null&&value.GetType().FullName!=typeName)
				value=null;
		}

		// In ReadMode an existing value is filled in place; otherwise a new instance is made from
		// the resolved type.
		if(value!=null&&((int)_Flags&(int)PersFlags.ReadMode)!=0)
			process=true;
		else if(typeName==null&&value==null)
			process=false;
		else
		{
			type=AssemblyNameFormatter.FindType(MainAsmPointer,typeName);
			if(type!=null)
			{
				value=AssemblyNameFormatter.CreateInstance(type,__CreateObjectDelegate,__Assembly);
				process=value!=null;
			}
			else
				process=false;
		}

		if(process)
		{
			if((flags&ObjFlags.ListPersist)!=0)
				value=SerializeList(value,type,flags);
			else if((flags&ObjFlags.Array)!=0)
				value=SerializeArray(value);

			persistable=value as DravoTec.WinForms.Internal.IPersistable;
			if(persistable!=null)
			{
				savedName=null;
				if((flags&ObjFlags.AppendPath)!=0)
				{
					// The name is appended to the current prefix only during the member pass and
					// the previous prefix is restored after it.
					savedName=__myValue;
					if(savedName==null)
						__myValue=name;
					else
						__myValue+=name;
				}
				persistable.Serialize(false,this);
				if((flags&ObjFlags.AppendPath)!=0)
					__myValue=savedName;
			}
		}

		// Cleanup runs in reverse order of setup: the element opened here is closed first, then
		// the saved assembly is restored.
		if(elementOpened)
			CloseElement();
		if(assemblyPushed)
			MainAsmPointer=(Assembly)AssemblyStack.Pop();

		_Objects.Add(value);
		return value;
	}
}
