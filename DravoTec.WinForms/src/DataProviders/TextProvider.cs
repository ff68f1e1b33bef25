/*
 * Reads delimited text (comma or tab by default) line by line from a file or a TextReader and
 * exposes it as IDataProvider rows. GetItemProperties reads the header once, infers each column's
 * name and type (double, DateTime or string) and caches the descriptors. MoveNext parses the
 * header first when needed, then shifts the look-ahead line into currentLine. Current splits
 * currentLine into the shared values array and returns the provider itself, which
 * ColumnDescriptor.GetValue then parses using the provider's culture and date format. Open must
 * come before any use.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Collections;
using System.Resources;

using DravoTec.WinForms.Internal;
using DravoTec.WinForms.DataProviders;

namespace DravoTec.WinForms.DataProviders
{
	public class TextProvider:IDataProvider 
	{
		#region private

		#region fields

		private TextReader reader;
		private char[] separators;
		/// <summary>
		/// Look-ahead line, already read but not yet current; null means end of data.
		/// </summary>
		private string nextLine;
		private string currentLine;

		private StringBuilder buffer;

		private string token;
		private int columnCount;

		private bool hasColumnNames;
		private char decimalSeparator;
		/// <summary>
		/// True only when Open was given a file name; only then does MoveNext close the reader at
		/// end of data.
		/// </summary>
		private bool ownsReader;
		private PropertyDescriptorCollection properties;

		private string dateFormat;
		/// <summary>
		/// Raw strings of the current row, one per column, refilled on every read of Current.
		/// </summary>
		private string[] values;
		private CultureInfo culture;

		#endregion

		#region enums

		/// <summary>
		/// Numeric and Text are set only when ReadToken analyzes; EndOfLine is set when the token
		/// ran to the end of the line.
		/// </summary>
		[Flags]
		private enum TokenFlags
		{
			Numeric=1,
			Text=2,
			EndOfLine=4,
		}
		#endregion

		#endregion

		#region constructors & destructor

		/// <summary>
		/// Leaves the provider unset; Open must be called before use.
		/// </summary>
		public TextProvider() 
		{
		}
		public TextProvider(string fileName) 
		{
			this.Open(fileName);
		}
		public TextProvider(TextReader reader) 
		{
			this.Open(reader);
		}

		/// <summary>
		/// Runs on every Open, restoring default separators, the '.' decimal separator and the
		/// en-US culture, and dropping cached columns.
		/// </summary>
		private void Initialize() 
		{
			this.separators=new char[]{',','\t'};
			this.buffer=new StringBuilder();

			this.hasColumnNames=false;
			this.decimalSeparator='.';
			this.culture=new CultureInfo("en-US");

			this.properties=null;
		}

		#endregion

		#region public

		#region methods

		public void Open(string fileName) 
		{
			this.reader=File.OpenText(fileName);
			this.ownsReader=true;
			this.Initialize();
		}
		public void Open(TextReader reader) 
		{
			this.reader=reader;
			this.ownsReader=false;
			this.Initialize();
		}
		public void Close() 
		{
			if (this.reader!=null) 
			{
				this.reader.Close();
				this.reader=null;
			}
			this.properties=null;
		}

		#endregion

		#region properties

		public string Separators 
		{
			get
			{return new string(this.separators);}
			// Each character is a separator, for example ";" for semicolon-separated files.
			set
			{this.separators=value.ToCharArray();}
		}
		public string DateFormat 
		{
			get
			{return this.dateFormat;}
			set
			{this.dateFormat=value;}
		}
		public CultureInfo Culture 
		{
			get
			{return this.culture;}
			set
			{
				this.culture=value;
				// Open resets the culture to en-US, so set Culture after Open. Only the first
				// character of the decimal separator is used when judging numeric tokens.
				this.decimalSeparator=this.culture.NumberFormat.NumberDecimalSeparator[0];
			}
		}

		#endregion

		#endregion

		#region protected

		#region methods

		#endregion

		#region properties

		#region IDataProvider implementation

		object IDataProvider.Current
        {
            get
            {
				// Reparses currentLine on every access.
				int position=0,length=this.currentLine.Length,column=0;
				while (column<this.columnCount) 
				{
					TokenFlags flags=this.ReadToken(this.currentLine,length,ref position,false);
					this.values[column]=this.token;
					// Example: with three header columns, the line "a,b" gives values "a", "b",
					// null.
					if ((flags & TokenFlags.EndOfLine)!=0) 
					{
						// the line is shorter than the header: clear the remaining columns
						for (column++;column<this.columnCount;column++)
							this.values[column]=null;
					}
					column++;
				}
				return this;
            }
        }
		PropertyDescriptorCollection IDataProvider.GetItemProperties()
        {
            if (this.properties!=null) return this.properties;

			bool hasLegend=false;
			// Defaults to the culture's short date pattern when no format is set.
			if (this.dateFormat==null)
				this.dateFormat=this.culture.DateTimeFormat.ShortDatePattern;

			// Reads the first line; an empty file yields no columns.
			this.nextLine=this.reader.ReadLine();
			if (this.nextLine==null)
				return this.properties=new PropertyDescriptorCollection(new PropertyDescriptor[0]);
			char first=this.nextLine.Length!=0 ? this.nextLine[0] : '\0';
			foreach (char separator in this.separators) 
			{
				// a header starting with a separator has a legend column
				if (first==separator) 
				{
					// Example: ",Q1,Q2" gives the columns Legend, Q1 and Q2, and marks the first
					// line as names.
					this.hasColumnNames=hasLegend=true;
					break;
				}
			}

			ArrayList columns=new ArrayList();
			bool allStrings=true;
			int length=this.nextLine.Length;
			int position=0;
			int i=0;
			if (hasLegend) 
			{
				position++;
				columns.Add(new ColumnDescriptor(0,"Legend",typeof(string)));
				i++;
			}
			while (true) 
			{
				TokenFlags flags=this.ReadToken(this.nextLine,length,ref position,true);
				Type type=this.GetColumnType(flags);
				string name=this.token.Trim();
				// A blank header token is named by its index, so "a,,c" names the middle column
				// "1".
				columns.Add(new ColumnDescriptor(i,name.Length!=0 ? name : i.ToString(this.culture),type));
				if (type!=typeof(string))
					allStrings=false;
				if ((flags & TokenFlags.EndOfLine)!=0)
					break;
				i++;
			}

			this.columnCount=columns.Count;
			this.values=new string[this.columnCount];

			// If every token is text, or a legend exists, the first line holds names and the types
			// come from the next line. Otherwise, as with "1.5,2", the first line stays in
			// nextLine as the first data row and its own tokens serve as names.
			if (allStrings || this.hasColumnNames) 
			{
				// the first line holds the names, the types come from the next one
				this.nextLine=this.reader.ReadLine();
				length=this.nextLine!=null ? this.nextLine.Length : 0;
				position=0;
				i=0;
				if (hasLegend) 
				{
					this.ReadToken(this.nextLine,length,ref position,true);
					i++;
				}
				while (this.nextLine!=null && i<this.columnCount) 
				{
					TokenFlags flags=this.ReadToken(this.nextLine,length,ref position,true);
					Type type=this.GetColumnType(flags);
					ColumnDescriptor column=(ColumnDescriptor)columns[i];
					// Retypes the column but keeps its name.
					columns[i]=new ColumnDescriptor(i,column.Name,type);
					i++;
				}
				this.hasColumnNames=true;
			}

			PropertyDescriptor[] names=(PropertyDescriptor[])columns.ToArray(typeof(PropertyDescriptor));
			this.properties=new PropertyDescriptorCollection(names);
			return this.properties;
        }
        int IDataProvider.Position
        {
            get
            {return -1;}
            set
            {}
        }
		int IDataProvider.Count
        {
            get
            {return -1;}
        }
        bool IDataProvider.MoveNext()
        {
			if (this.properties==null) 
				((IDataProvider)this).GetItemProperties();
			this.currentLine=this.nextLine;
			if (this.currentLine==null) 
			{
				// Readers passed in by the caller are left open.
				if (this.ownsReader) 
				{
					this.reader.Close();
					this.reader=null;
				}
				return false;
			}
			this.nextLine=this.reader.ReadLine();
			return true;
        }
        DataProviderFlags IDataProvider.Flags
        {
            get
            {
				DataProviderFlags rv=DataProviderFlags.None;
				if (this.hasColumnNames) rv|=DataProviderFlags.ColumnNames;
				return rv;
            }
        }
		event DataChangedEventHandler IDataProvider.DataChanged
		{
			add
			{
			}
			remove
			{
			}
		}
		#endregion

		#endregion

		#endregion

		#region internal

		#region methods

		/// <summary>
		/// Scans from position to the next unquoted separator or the end of the line, building the
		/// token in buffer and leaving position just past the separator. Outside quotes, \" becomes
		/// a quote, \n becomes CR LF and \t becomes a tab; inside quotes the backslash is kept. A
		/// token counts as numeric only if it holds nothing but digits, the decimal separator and
		/// '-'. Example: "12.5,abc" yields "12.5" as Numeric with position 5.
		/// </summary>
		private TokenFlags ReadToken(string line, int length, ref int position, bool analyze) 
		{
			int count=0;
			bool quoted=false;
			bool numeric=true;
			bool escaped=false;
			TokenFlags flags=0;
			bool done=false;
			this.buffer.Length=0;
			while (!done && position<length) 
			{
				char ch=line[position];
				if (ch=='\\')	// escape
				{
					if (quoted)
						this.buffer.Append("\\");
					else 
					{
						escaped=!escaped;
						if (escaped) 
						{
							this.buffer.Append('\\');
							count++;
							numeric=false;
						}
					}
					position++;
					continue;
				}
				if (ch=='\0') 
					done=true;
				else if (ch=='\"')	// quotes
				{
					if (escaped && !quoted)
						this.buffer[count-1]='\"';
					else
						quoted=!quoted;
					numeric=false;
				}
				else if (ch=='n') 
				{
					if (escaped) 
					{
						this.buffer[count-1]='\r';
						this.buffer.Append('\n');
					}
					else
						this.buffer.Append('n');
					count++;
					numeric=false;
				}
				else if (ch=='t') 
				{
					if (escaped)
						this.buffer[count-1]='\t';
					else 
					{
						this.buffer.Append('t');
						count++;
					}
					numeric=false;
				}
				else if (ch!='\n' || count!=0) 
				{
					bool append=true;
					if ((ch<'0' || ch>'9') && ch!=this.decimalSeparator && ch!='-') 
					{
						foreach (char separator in this.separators) 
						{
							if (separator==ch) 
							{
								append=quoted;
								done=!quoted;
								break;
							}
						}
						if (!done)
							numeric=false;
					}
					if (append) 
					{
						this.buffer.Append(ch);
						count++;
					}
				}
				escaped=false;
				position++;
			}
			this.token=this.buffer.ToString();
			if (analyze)
				flags|=numeric ? TokenFlags.Numeric : TokenFlags.Text;
			// Example: for "a," reading "a" leaves position at 2, which equals length, so no
			// trailing empty column follows.
			if (position==length)
				flags|=TokenFlags.EndOfLine;
            return flags;
        }

        /// <summary>
        /// Numeric tokens map to double; otherwise a token is DateTime when PaintUtils.TryParseDate
        /// accepts it with dateFormat and culture, else string.
        /// </summary>
        private Type GetColumnType(TokenFlags flags)
        {
			if ((flags & TokenFlags.Numeric)!=0) return typeof(double);
			if (this.token==null) return typeof(string);
			DateTime date;
			if (PaintUtils.TryParseDate(this.token,this.dateFormat,this.culture,out date)) return typeof(DateTime);
			return typeof(string);
        }
        #endregion

        #region types

        private class ColumnDescriptor : TypedDescriptor
        {
            int columnIndex;
            public ColumnDescriptor(int index, string name, Type type) :
                base(name, type)
            {
                this.columnIndex = index;
            }

            /// <summary>
            /// Null or empty text gives null. Otherwise the text is parsed by property type with
            /// the provider's culture, and a FormatException returns the raw text instead, so "abc"
            /// in a double column comes back as the string "abc".
            /// </summary>
            public override object GetValue(object component)
            {
                object rv=null;
                TextProvider provider=(TextProvider)component;
                string text=provider.values[columnIndex];
                if (text==null) return null;
                if (text.Length==0) return null;
                try 
				{
					switch (System.Type.GetTypeCode(this.PropertyType)) 
					{
						case TypeCode.Double:
							rv=double.Parse(text,provider.culture);
							break;
						case TypeCode.DateTime:
							rv=DateTime.ParseExact(text,provider.dateFormat,provider.culture);
							break;
						case TypeCode.String:
							rv=text;
							break;
						case TypeCode.Decimal:
							rv=text;
							break;
						case TypeCode.Int32:
							rv=int.Parse(text,provider.culture);
							break;
						default:
							rv=text;
							break;
					}			
				}
				catch (FormatException) 
                {
                    rv=text;
                }
                return rv;
            }
        }

		#endregion

		#endregion
	} 
}
