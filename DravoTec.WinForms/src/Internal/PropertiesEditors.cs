/*
 * Type converters and helpers for a chart's property grid and designer code serialization. Most
 * converters turn values into display strings, parse strings back, and build InstanceDescriptors
 * so that generated code can recreate an object through one of its constructors. The axis and pane
 * selectors resolve text to live objects through the SeriesAttributes being edited and the Chart
 * in its Ambient property, and offer a closed dropdown of choices. The min/max and series index
 * converters show sentinel values as "Auto" and "All". A counting enumerator yields 0 to n-1, and
 * a description attribute reads the assembly's XML documentation once into a static dictionary
 * that every instance shares.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Globalization;

namespace DravoTec.WinForms.Internal
{
	/* editors */

	public class InstanceDescriptorConverter:ExpandableObjectConverter
	{
		/// <summary>
		/// Adds InstanceDescriptor as a target on top of ExpandableObjectConverter, so the grid
		/// still expands sub-properties while the designer can also serialize the object.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
		{
			if (destinationType==typeof(InstanceDescriptor))
			{
				return true;
			}

			return base.CanConvertTo (context, destinationType);
		}

		public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, System.Type destinationType)
		{
			if (destinationType==typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				System.Type t = value.GetType ();
				ConstructorInfo info = t.GetConstructor (System.Type.EmptyTypes);				

				// Describes the value as a call to its parameterless constructor. Passing
				// isComplete false tells the serializer that this call alone does not restore the
				// state, so it also writes out the individual properties.
				return new InstanceDescriptor (info, null, false);
			}

			return base.ConvertTo (context, culture, value, destinationType);
		}
	}

	public class AxisSelectionConverter:ReferenceConverter
	{

		/// <summary>
		/// Lets a series pick one of the chart's Y axes by name from a dropdown.
		/// </summary>
		public AxisSelectionConverter (System.Type type):base (type)
		{
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
		{
			if (destinationType==typeof(String))
			{
				return true;
			}
			else if (destinationType==typeof(InstanceDescriptor))
			{
				return true;
			}

			return base.CanConvertTo (context, destinationType);
		}
		
		public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, System.Type destinationType)
		{

			if (destinationType==typeof(InstanceDescriptor))
			{
				System.Type t = value.GetType ();

				System.Type[] types = new System.Type[1] {typeof(int)};
				// Serializes the axis as a call to its int constructor, passing Axis.Index. The
				// two-argument InstanceDescriptor constructor marks the description as complete.
				ConstructorInfo info = t.GetConstructor (types);								
				object[] param = new object[1] {((Axis)value).Index};

				InstanceDescriptor r = new InstanceDescriptor (info, param);

				return r;
			}
			else if (destinationType==typeof(string))
			{
				
				return value.ToString ();

			}

			return base.ConvertTo (context, culture, value, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			if (sourceType == typeof(string)) 
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value) 
		{
			string s = value as string;

			if (s!=null)
			{
				// With no context there is no live chart, so a detached AxisY is built instead.
				// Text starting with "Main" gets index 0 and any other text gets 1; for example
				// "Main Y" gives 0.
				if (context==null)
				{
					AxisY axis = new AxisY ();
					((IRequiresIndex)axis).SetIndex(s.StartsWith("Main") ? 0 : 1);

					return axis;
				}
			
				// context.Instance must be a SeriesAttributes whose Ambient is the Chart.
				// "Main..." resolves to the axis of the series's own pane, and any other text
				// resolves to the chart's secondary axis.
				SeriesAttributes sa = (SeriesAttributes)context.Instance;
				Chart c = (Chart)sa.Ambient;

				if (s.StartsWith("Main"))
				{
					return sa.Pane.AxisY; 
				}
				else
				{
					return c.AxisY2; 
				}
			}

			return base.ConvertFrom (context, culture, value);
		}

		public override StandardValuesCollection GetStandardValues (ITypeDescriptorContext context)
		{
			SeriesAttributes sa = (SeriesAttributes)context.Instance;
			Chart c = (Chart)sa.Ambient;
			ICollection values;

			// Pane 0 offers both the chart's primary and secondary Y axes, while every other pane
			// offers only its own Y axis.
			if (sa.Pane.Index==0)
			{

				values = new AxisY[2] {
										 c.AxisY, 
										 c.AxisY2
									 };			
			}
			else
			{
				values = new AxisY[1] {sa.Pane.AxisY};
			}

			return new StandardValuesCollection (values);

		}

		public override bool GetStandardValuesExclusive (ITypeDescriptorContext context)
		{
			// Exclusive values make the grid show a fixed list and reject typed text.
			return true;
		}
	}



	public class PanesSelectionConverter:ReferenceConverter
	{
		public PanesSelectionConverter (System.Type type):base (type)
		{
		}
		
		public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
		{
			if (destinationType ==typeof(string)) 
			{
				return true;
			}
			else if (destinationType==typeof(InstanceDescriptor))
			{
				return true;
			}

			return base.CanConvertTo (context, destinationType);
		}


		public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, System.Type destinationType)
		{
			if (destinationType==typeof(InstanceDescriptor))
			{
				System.Type t = value.GetType ();

				System.Type[] types = new System.Type[1] {typeof(int)};
				ConstructorInfo info = t.GetConstructor (types);				
				// Pane.Index is passed to the pane type's int constructor.
				object[] param = new object[1] {((Pane)value).Index};

				InstanceDescriptor r = new InstanceDescriptor (info, param);

				return r;
			}
			else if (destinationType==typeof(string))
			{
				
				return value.ToString ();

			}

			return base.ConvertTo (context, culture, value, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			if (sourceType == typeof(string)) 
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value) 
		{
			string s = value as string;

			if (s!=null)
			{
				// Parses the number after the first '#'. Display numbers are one-based: "Pane #2"
				// gives id 2, which is pane index 1. With no '#', IndexOf returns -1 and the whole
				// string is parsed. Text that is not a number makes int.Parse throw
				// FormatException.
				int hash = s.IndexOf ('#');
				int id = int.Parse (s.Substring (hash+1), CultureInfo.CurrentCulture);

				if (context==null)
				{
					Pane p = new Pane ();
					((IRequiresIndex)p).SetIndex(id - 1);
					return p;

				}
			
				SeriesAttributes sa = (SeriesAttributes)context.Instance;
				Chart c = (Chart)sa.Ambient;

				// Returns the existing pane object from the chart, not a copy.
				return  c.Panes[id - 1]; 
			}

			return base.ConvertFrom (context, culture, value);
		}

		public override StandardValuesCollection GetStandardValues (ITypeDescriptorContext context)
		{
			SeriesAttributes sa = (SeriesAttributes)context.Instance;
			Chart c = (Chart)sa.Ambient;

			// Offers every pane of the chart in the dropdown.
			return new StandardValuesCollection (c.Panes);
		}

		public override bool GetStandardValuesExclusive (ITypeDescriptorContext context)
		{
			return true;
		}
	}


	/// <summary>
	/// Uses double.MaxValue and double.MinValue as markers meaning "automatic" for axis limits.
	/// </summary>
	public sealed class MinMaxConverter:DoubleConverter 
	{
		public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo cultInfo, Object value, System.Type destinationType) 
		{
			if (destinationType == typeof(string))
			{
				bool autoScale = false;

				if (context!=null)
				{
					// context.Instance must be an Axis. When its AutoScale is on, the grid shows
					// "Auto" whatever value is stored.
					Axis axis = (Axis)context.Instance;
					autoScale = axis.AutoScale;
				}

				if (autoScale || (double)value == double.MaxValue || (double)value == double.MinValue)
				{
					return "Auto";
				}
			}
			
			return base.ConvertTo(context, cultInfo, value, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			if (sourceType == typeof(string)) 
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo cultInfo, Object value) 
		{
			if (value is string) 
			{
				string s = (string) value;
				// "Auto" and empty text both store double.MaxValue, which ConvertTo shows as
				// "Auto" again. Any other text goes to DoubleConverter.
				if (s=="Auto")
				{
					return double.MaxValue;
				}

				if (s==string.Empty)
				{
					return double.MaxValue;
				}
			}

			return base.ConvertFrom(context, cultInfo, value);
		}
	}

	public sealed class SeriesIndexConverter:Int32Converter
	{
		#region Methods
		public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo cultInfo, Object value, System.Type destinationType) 
		{
			if (destinationType == typeof(string)) 
			{
				int index = (int)value;

				// Any negative index is shown as "All". For example, -1 gives "All" and 3 gives
				// "3".
				if (index<0)
				{
					return "All";
				}

				return index.ToString(cultInfo);
			}
			return base.ConvertTo(context, cultInfo, value, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			if (sourceType == typeof(string)) 
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo cultInfo, Object value) 
		{
			if (value is string) 
			{
				string s = (string) value;
				// "All" and empty text both give -1, which ConvertTo shows as "All" again.
				if (s=="All")
				{
					return -1;
				}

				if (s==string.Empty)
				{
					return -1;
				}
			}
			
			return base.ConvertFrom(context, cultInfo, value);
		}
		#endregion
	}



	public class ColorArrayConverter:ReferenceConverter
	{
		public ColorArrayConverter (System.Type type):base (type)
		{
		}
		
		public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
		{
			if (destinationType ==typeof(string)) 
			{
				return true;
			}
			else if (destinationType==typeof(InstanceDescriptor))
			{
				return true;
			}

			return base.CanConvertTo (context, destinationType);
		}

		public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, System.Type destinationType)
		{
			if (destinationType==typeof(string))
			{
				Color[] col = value as Color[];
				StringBuilder b = new StringBuilder ();

				if (col!=null)
				{
					foreach (Color c in col)
					{
						// Writes each color as #RRGGBB followed by a comma, dropping the alpha
						// channel. Red then blue gives "#FF0000,#0000FF,".
						b.AppendFormat ("#{0:X2}{1:X2}{2:X2},", c.R, c.G, c.B);
					}
				}

				if (b.Length > 0)
				{
					// Removes the trailing comma. A null or empty array gives an empty string.
					b.Length--;
				}

				return b.ToString ();
			}
			else if (destinationType==typeof(InstanceDescriptor))
			{
				System.Type t = value.GetType ();

				// Looks up a constructor taking Color[] on the value's runtime type and passes the
				// value itself as its argument.
				System.Type[] types = new System.Type[1] {typeof(Color[])};
				ConstructorInfo info = t.GetConstructor (types);				
				object[] param = new object[1] {value};

				InstanceDescriptor r = new InstanceDescriptor (info, param);

				return r;
			}

			return base.ConvertTo (context, culture, value, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			if (sourceType == typeof(string)) 
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value) 
		{
			string s = value as string;
			if (s!=null)
			{
				// Splits on commas without trimming, so spaces stay in each piece. An empty string
				// yields one piece, and that piece is also passed to PaintUtils.ParseHtmlColor.
				string[] cols = s.Split (new char[] {','});
				Color[] res = new Color[cols.Length];
				int n = 0;
				foreach (string c in cols)
				{
					res[n++] = PaintUtils.ParseHtmlColor (c);
				}

				return res;
			}
			return base.ConvertFrom(context, culture, value);
		}

	}


	/* selectors */


	public sealed class CommandVirtualList:IEnumerator
	{
		#region Methods
		/// <summary>
		/// Yields the positions 0 to items-1 as boxed ints without storing a list. Before the first
		/// MoveNext, Current is -1.
		/// </summary>
		object IEnumerator.Current 
		{
			get 
			{
				return Current;
			}
		}

		private int Current 
		{
			get 
			{
				return position;
			}
		}

		bool IEnumerator.MoveNext()
		{
			// With l=3 it yields 0, 1 and 2; with l of 0 or less, the first MoveNext returns
			// false.
			if (position<items-1)
			{
				position++;
				return true;
			}
			return false;
		}

		#region Constructors & Destructors
		internal CommandVirtualList(int l)
		{
			items = l;
			position = -1;
		}
		#endregion
		#endregion
		#region Members
		private int items;
		private int position;
		/// <summary>
		/// Moves back to before the first element, so the next MoveNext yields 0 again.
		/// </summary>
		void IEnumerator.Reset()
		{
			position = -1;
		}
		#endregion
	}


	/* documentation */

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class EldevexDescriptionAttribute : DescriptionAttribute 
	{
		
		#region Constructors & Destructors
		public EldevexDescriptionAttribute()
		{
		}
		#endregion

		public EldevexDescriptionAttribute(string s) 
		{
			// The description text is resolved once, when the attribute instance is constructed.
			DescriptionValue = GetDescription (s);
		}

		/// <summary>
		/// This property reads and writes a static field, so setting it on any instance changes
		/// lookups for all instances.
		/// </summary>
		public StringDictionary Dictionary 
		{
			get 
			{
				return eldevexDictionary;
			}
			set 
			{
				eldevexDictionary = value;
			}
		}

		private void LoadDictionary ()
		{
			// The file name passed to ProductInfo.a is the assembly's simple name followed by
			// ".xml".
			string fileName = ProductInfo.a (GetType ().Assembly.GetName ().Name + ".xml", false);

			if (File.Exists (fileName))
			{
				StringDictionary dictionary = Dictionary;
				XmlDocument doc = new XmlDocument ();
				// With no resolver, external DTDs and entities referenced by the file are not
				// fetched.
				doc.XmlResolver = null;
				doc.Load (fileName);				

				foreach (XmlNode b in doc.DocumentElement.ChildNodes)
				{

					// Only children of the "members" element are read, and each one is keyed by
					// its name attribute.
					if (b.Name == "members")
					{
						foreach (XmlNode node in b.ChildNodes)
						{
							XmlAttribute attribute = node.Attributes["name"];
							string item = null;
							if (attribute != null)
							{
								item = attribute.Value;
							}
							if (item != null)
							{
								if (item.StartsWith ("P:"))
								{
									// Keeps the last two dotted parts of a property member name.
									// For example, "P:DravoTec.WinForms.ChartCore.Title" becomes
									// "ChartCore.Title". A name with only one dot makes the second
									// search start at index -1, which throws.
									int length = item.LastIndexOf ('.');
									length = item.LastIndexOf ('.', length - 1);
									item = item.Substring (length + 1);

									if (item.StartsWith ("ChartCore."))
									{
										item = item.Replace ("ChartCore.", "Chart.");
									}

									try 
									{
										// The value is the inner text of the member's first child
										// node. StringDictionary keys ignore case, and Add throws
										// ArgumentException on a duplicate key, so the first
										// description for a name wins.
										dictionary.Add (item, node.ChildNodes [0].InnerText);
									}
									catch (ArgumentException)
									{
									}
								}
							}
						}
					}
				}

			}
		}

		private string GetDescription (string name)
		{
			if (Dictionary == null)
			{
				// An empty dictionary is set before loading, so a failed load is not retried. An
				// XmlException keeps any entries added before it, and other exceptions reach the
				// caller.
				Dictionary = new StringDictionary ();

				try
				{
					LoadDictionary ();
				}
				catch (XmlException)
				{
				}
			}

			// A missing key returns null. In that case the name itself becomes the description;
			// for example "Chart.Title" with no entry shows "Chart.Title".
			string item = Dictionary [name];
			if (item != null)
			{
				return item;
			}

			return name;
		}

		/// <summary>
		/// Shared by all instances and filled by the first instance constructed with a name.
		/// </summary>
		static StringDictionary eldevexDictionary;

	}
}
