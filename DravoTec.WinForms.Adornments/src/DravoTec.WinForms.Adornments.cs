using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Adornments
{
	/// <summary>
	/// Base for a frame definition loaded from a resource; Load fixes the field order, and derived
	/// types append their own data through LoadContent.
	/// </summary>
	internal abstract class Adornment: IDisposable
	{
		internal Rectangle OuterBounds;
		internal Rectangle Margin;
		internal Rectangle Padding;
		internal Rectangle InnerBounds;
		internal Rectangle TitleBounds;
		internal Rectangle LegendBounds;
		internal Rectangle ContentBounds;
		internal int BorderWidth;
		internal int ShadowWidth;
		internal string Text;
		internal string Name;
		internal PainterFlags Flags;
		internal BoundedAdornment[] Pieces;
		internal Edge[] Segments;
		internal Rectangle ShadowBounds;
		internal Rectangle BorderBounds;
		internal SimpleBorderType BorderType;
		internal Edge[] Gradients;
		internal LinearGradientMode GradientMode;
		internal ElementColor GradientColor;
		internal Color BackColor;
		internal ElementColor NamedColor;

		/// <summary>
		/// Called when deleting the adornment.
		/// </summary>
		public abstract void Dispose();

		public abstract BorderPainterBase Measure();

		public Adornment()
		{
			// Default used when the resource carries no BorderColor entry or gives an explicit
			// colour instead of a name.
			this.NamedColor = ElementColor.Stock1;
		}

		internal static Rectangle ReadRectangle(Reader r)
		{
			int x = r.ReadInt32();
			int y = r.ReadInt32();
			int w = r.ReadInt32();
			int h = r.ReadInt32();
			return new Rectangle(x, y, w, h);
		}

		/// <summary>
		/// Accepts "r,g,b" or "a,r,g,b"; null or empty gives Transparent, any other count of parts
		/// gives Empty, and a non-numeric part throws.
		/// </summary>
		internal static Color ParseColor(string str)
		{
			string[] p;
			int first, a, r, g, b;

			if (str == null || str.Length == 0)
				return Color.Transparent;

			p = str.Split(new char[] { ',' });

			// With three parts alpha is 255, so "10,20,30" yields a fully opaque colour.
			if (p.Length == 3) {
				a = 255;
				first = 0;
			}
			else if (p.Length == 4) {
				first = 1;
				a = int.Parse(p[0]);
			}
			else
				return Color.Empty;

			// Color.FromArgb throws if any component is outside 0..255.
			r = int.Parse(p[first++]);
			g = int.Parse(p[first++]);
			b = int.Parse(p[first++]);
			return Color.FromArgb(a, r, g, b);
		}

		internal static Color ReadColor(Reader r)
		{
			return ParseColor(r.ReadString());
		}

		/// <summary>
		/// A count of zero returns null rather than an empty array, so callers must test Segments
		/// and Gradients for null.
		/// </summary>
		internal static Edge[] ReadSegments(Reader r)
		{
			Edge[] a;
			int h;

			h = r.ReadInt32();
			if (h == 0)
				return null;

			a = new Edge[h];
			for (int i = 0; i < h; i++) {
				a[i].Type = (EdgeType)r.ReadInt32();
				a[i].X = r.ReadInt32();
				a[i].Y = r.ReadInt32();
				a[i].Width = r.ReadInt32();
				a[i].Height = r.ReadInt32();
			}

			return a;
		}

		private static Enum ParseEnumeration(Reader r, Type e)
		{
			string str = r.ReadString();
			// Matching ignores case; an unknown name throws.
			return (Enum)Enum.Parse(e, str, true);
		}

		/// <summary>
		/// The reads below must stay in this exact order, as the stream has no field tags;
		/// reordering shifts every later value.
		/// </summary>
		protected void Load(Reader r, string name, string dir)
		{
			int count;

			if (r == null)
				return;

			// Without an explicit path, the path is looked up from the name with a ".txt"
			// extension.
			if (dir == null)
				dir = r.GetString(null, name, ".txt", IOE.FromFile);

			if (!r.Open(dir))
				return;

			this.Flags = (PainterFlags) ParseEnumeration(r, typeof(PainterFlags));

			// The border type is present in the stream only when this flag is set.
			if ((Flags & PainterFlags.InternalRectObj) != 0) {
				BorderType = (SimpleBorderType) ParseEnumeration(r, typeof(SimpleBorderType));
			}
			if ((Flags & PainterFlags.BorderColor) != 0) {
				string str = r.ReadString();

				// A value without a comma is taken as a named colour; one with a comma is parsed
				// as explicit components into BackColor.
				if (str.IndexOf(',') == -1)
					NamedColor = (ElementColor) Enum.Parse(typeof(ElementColor), str, true);
				else
					BackColor = ParseColor(str);
			}

			this.Name = r.ReadString();
			this.Text = r.ReadString();
			Margin = ReadRectangle(r);
			Padding = ReadRectangle(r);
			this.TitleBounds = ReadRectangle(r);
			OuterBounds = ReadRectangle(r);
			this.ContentBounds = ReadRectangle(r);
			this.BorderWidth = r.ReadInt32();
			this.LegendBounds = ReadRectangle(r);
			this.ShadowWidth = r.ReadInt32();
			ShadowBounds = ReadRectangle(r);
			this.BorderBounds = ReadRectangle(r);
			this.Segments = ReadSegments(r);
			InnerBounds = ReadRectangle(r);

			// A nested part count of zero leaves Pieces null.
			count = r.ReadInt32();
			if (count != 0) {
				this.Pieces = new BoundedAdornment[count];
				for (int i = 0; i < count; i++)
					this.Pieces[i] = new BoundedAdornment(r);
			}

			// Gradient data follows the parts only when this flag is set, and always in this
			// order: mode, colour, segments.
			if ((Flags & PainterFlags.GradientList) != 0) {
				GradientMode = (LinearGradientMode) ParseEnumeration(r, typeof(LinearGradientMode));
				GradientColor = (ElementColor) ParseEnumeration(r, typeof(ElementColor));
				Gradients = ReadSegments(r);
			}

			// Derived data is read last, before Done closes the reader.
			LoadContent(r);
			r.Done();
		}

		/// <summary>
		/// Reads the parameters of a derived adornment.
		/// Done is called afterwards by Load.
		/// </summary>
		/// <param name="r">Reader positioned on the adornment data.</param>
		protected virtual void LoadContent(Reader r)
		{
		}

		/// <summary>
		/// Reads only the leading flags, skipping the border type string when present, so the
		/// layout matches the start of Load.
		/// </summary>
		public static PainterFlags ReadFlags(Reader r, string name, out string dir)
		{
			PainterFlags flags = 0;

			dir = null;
			if (!r.Open(name))
				return flags;

			flags = (PainterFlags) ParseEnumeration(r, typeof(PainterFlags));
			if ((flags & PainterFlags.InternalRectObj) != 0)
				r.ReadString();
			r.Done();

			return flags;
		}
	}
}
