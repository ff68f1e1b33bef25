using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;

namespace DravoTec.WinForms.Adornments
{
	/// <summary>
	/// Reads an image border skin: a set of named entries, the bitmaps (GetResource) and the
	/// definition texts, whose values are read one after another once a text is opened.
	/// </summary>
	/// <remarks>
	/// A definition text is a list of tokens separated by white space: numbers (invariant culture,
	/// may be negative), enum names (several flags joined by commas without spaces, e.g.
	/// "InternalRect,BorderColor") and colours ("r,g,b" or "a,r,g,b"). A token in double quotes may
	/// hold spaces or be empty (""). A '#' outside quotes starts a comment that runs to the end of
	/// the line. The texts carry no field names: the reader of each entry (Adornment.Load,
	/// BorderBitmapSet.ReadSegments) fixes the order.
	/// </remarks>
	internal abstract class Reader : IDisposable
	{
		private static readonly Regex Token = new Regex("\"(?<t>[^\"]*)\"|#.*|(?<t>[^\\s\"#]+)");

		private List<string> tokens;
		private int next;

		/// <summary>
		/// The entry of that name (a Bitmap for the .bmp entries, a string for the .txt entries),
		/// or null if the skin has none.
		/// </summary>
		public abstract object GetResource(string name);

		public abstract void Dispose();

		/// <summary>
		/// The entry name of a file: name with its extension set to extension, inside folder dir
		/// when one is given.
		/// </summary>
		public string GetString(string dir, string name, string extension, IOE source)
		{
			string file = Path.ChangeExtension(name, extension);
			return dir == null ? file : Path.Combine(dir, file);
		}

		/// <summary>
		/// Opens the text entry of that name for reading; false if the skin has no such text.
		/// </summary>
		public bool Open(string name)
		{
			string text = GetResource(name) as string;
			if (text == null)
				return false;
			tokens = new List<string>();
			foreach (Match m in Token.Matches(text))
			{
				if (m.Groups["t"].Success)
					tokens.Add(m.Groups["t"].Value);
			}
			next = 0;
			return true;
		}

		/// <summary>
		/// Ends the reading of the open text; tokens left unread are dropped.
		/// </summary>
		public void Done()
		{
			tokens = null;
		}

		public string ReadString()
		{
			return tokens[next++];
		}

		public int ReadInt32()
		{
			return int.Parse(ReadString(), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The next token as a boxed Int32 when it is a number (so it can be cast to an enum),
		/// otherwise as the string.
		/// </summary>
		public object ReadObject()
		{
			string s = ReadString();
			int value;
			if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
				return value;
			return s;
		}
	}

	/// <summary>
	/// A skin kept as a resource set: with a prefix, the set embedded in this assembly as
	/// "DravoTec.WinForms.Adornments.&lt;prefix&gt;&lt;name&gt;.resources" (e.g. "Res.Rounded");
	/// without one, name is the path of a .resources file.
	/// </summary>
	internal sealed class ResourceStream : Reader
	{
		internal readonly string Prefix;
		private ResourceSet resources;

		public ResourceStream(string prefix, string name)
		{
			this.Prefix = prefix;
			if (prefix == null)
				resources = new ResourceSet(name);
			else
				resources = new ResourceSet(typeof(ResourceStream).Assembly.GetManifestResourceStream(typeof(ResourceStream), prefix + name + ".resources"));
		}

		public override object GetResource(string name)
		{
			return resources.GetObject(name);
		}

		/// <summary>
		/// Releases the resource set; the bitmaps already taken from it stay usable.
		/// </summary>
		public void Close()
		{
			Done();
			resources.Close();
		}

		public override void Dispose()
		{
			Close();
		}
	}
}
