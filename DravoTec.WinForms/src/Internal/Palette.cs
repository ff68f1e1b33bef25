using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Resources;
using System.Globalization;
using System.Reflection;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// Palette data class.
	/// </summary>
	public sealed class Palette : IPersistable
	{
		/// <summary>
		/// The constant specifying the maximum number of series the palette can support.
		/// </summary>
		const short MaxSupportedSeries	= 16;
		/// <summary>
		/// The constant specifying the length of the palette table.
		/// </summary>
		const short LenPaletteTable = 48 + 1;

		/// <summary>
		/// The constant specifying the name of the Default Palette.
		/// </summary>
		public const string DefaultPaletteName = "Default";

		/// <summary>
		/// color table
		/// </summary>
		private Color[] _colors;

		/// <summary>
		/// series color table
		/// </summary>
		private byte[] _series;

		/// <summary>
		/// element colors table
		/// </summary>
		private byte[] _palette;

		/// <summary>
		/// palette name
		/// </summary>
        private string _name;

		/// <summary>
		/// indicates whether this is the user palette
		/// </summary>
		private bool _bUser;

		/// <summary>
		/// Initializes a new instance of the Palette class with default state.
		/// </summary>
		public Palette()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Palette class with the specified name.
		/// </summary>
		/// <param name="sName">The palette name to use.</param>
		public Palette(string sName)
		{
			this.Init( sName );
		}
	
		void IPersistable.Serialize(bool storing, IPersistBase i)
		{
			// A user palette persists its full tables because it may not be reloadable by name;
			// other palettes persist only the name and are rebuilt from it when restored.
			i.Serialize("User", ref this._bUser, false);
			if (this._bUser)
			{
				_colors = (Color[])i.Serialize("Colors", _colors, null, ObjFlags.Array);
				_series = (byte[])i.Serialize("Series", _series, null, ObjFlags.Array);
				_palette = (byte[])i.Serialize("Elem", _palette, null, ObjFlags.Array);
			}
			else
			{
				i.Serialize("Name", ref this._name);
				if (!storing)
				{
					// Assembly names inside a stored embedded name are reformatted before loading,
					// so names saved against another assembly name can still be resolved.
					this._name = this.TransformDravoTecAssemblyName(this._name);
					this.Init(this._name);
				}
			}
		}

		/// <summary>
		/// Gets the name of the palette.
		/// </summary>
		public string Name
		{
			get
			{
				return this._name;
			}
		}

		/// <summary>
		/// Gets the color of the specified UI element.
		/// </summary>
		/// <param name="elem">The UI element.</param>
		/// <returns>
		/// The color of the element, as specified by the palette.
		/// </returns>
		/// <seealso cref="ElementColor"/>
		public Color GetElementColor(ElementColor elem)
		{
			byte oic;
			
			oic = this._palette[(int) elem];

			// Indices inside the color table pick a palette color; values from 242 to 255 are
			// mapped below to system colors, and anything else gives black.
			if (oic < Palette.LenPaletteTable && oic < this._colors.Length)
					return this._colors[oic];

			// Default colors are system colors
			switch (oic)
			{
				case 242: return PaintUtils.ColorWithAlpha(32, SystemColors.Highlight);
				case 243: return SystemColors.HighlightText;
				case 244: return SystemColors.Highlight;
				case 245: return SystemColors.ActiveCaptionText;
				case 246: return SystemColors.ActiveCaption;
				case 247: return SystemColors.ControlDarkDark;
				case 248: return PaintUtils.IsHighContrastEnabled() ? SystemColors.Control : SystemColors.ControlLightLight;
				case 249: return PaintUtils.IsHighContrastEnabled() ? SystemColors.Control : SystemColors.ControlLight;
				case 250: return SystemColors.ControlText;
				case 251: return SystemColors.WindowText;
				case 252: return SystemColors.ControlDark;
				case 253: return SystemColors.Control;
				case 254: return SystemColors.Window;
				case 255: return Color.Transparent;
				default: return Color.Black;
			}
		}

		/// <summary>
		/// Gets the color of the specified series.
		/// </summary>
		/// <param name="nSeries">The series index.</param>
		/// <returns>
		/// The color of the series, as specified by the palette.
		/// </returns>
		public Color GetSeriesColor(int nSeries)
		{
			if (nSeries < 0)
				return Color.Empty;
			// Series indices wrap every 16, so series 17 uses the color of series 1.
			byte index = this._series[nSeries % Palette.MaxSupportedSeries];
			if (index >= this._colors.Length)
				return Color.Empty;
			return this._colors[index];
		}

		/// <summary>
		/// Gets the palette colors.
		/// </summary>
		/// <value>
		/// <para>
		/// The <see cref="Colors"/> property returns an array of <see cref="Color"/>s
		/// that is guaranteed to be 49 <see cref="Color"/> values long.
		/// </para>
		/// <para>
		/// The array represents the palette colors, where one color can
		/// be used by many members, so it is not to be assumed that index N corresponds
		/// to member N.
		/// </para>
		/// </value>
		public Color[] Colors
		{
			get
			{
				return this._colors;
			}
		}

		/// <summary>
		/// Gets palette resource data buffer given the resource name.
		/// </summary>
		/// <param name="sName">The name.</param>
		/// <param name="sRcsName">The resource name.</param>
		/// <returns>
		/// The palette resource data buffer.
		/// </returns>
		private byte[] GetPaletteResourceBuffer(string sName, out string sRcsName)
		{
			int nPos = sName.LastIndexOf('.');
			string sClassName;
			string sFileName;
			byte[] ppal;
			ResourceSet rs = null;

			// Without a dot the whole name is the palette file name and the first color set is
			// used; with a dot, the text after the last dot selects the color set.
			if (nPos == -1)
			{
				sRcsName = null;
				sClassName = sName;
			}
			else
			{
				sClassName = sName.Substring(0, nPos);
				sRcsName = sName.Substring(nPos + 1);
			}
			
			sFileName = string.Concat(sClassName, ".pal");
			ppal = (byte[]) Chart.GetResourceValue(sFileName, true);

			if (ppal == null)
			{
				try
				{
					// A name that is not a .pal resource is tried as an embedded resource: four
					// parts name an assembly, a resource manager, a resource and a color set; two
					// or three parts name a resource file, a resource and an optional color set.
					string[] sEmbedded = sName.Split('|');
					// sName = Assembly name | ResourceManager base name without .resources | Resource Name (in ressource manager) | Color Set name
					if (sEmbedded.Length >= 2)
					{
						rs = null;
						if (sEmbedded.Length == 4)
						{
							Assembly assembly = Assembly.Load(sEmbedded[0]);
							ResourceManager manager = new ResourceManager(sEmbedded[1], assembly);
							rs = manager.GetResourceSet(CultureInfo.InvariantCulture, true, true);
							ppal = (byte[]) PaintUtils.GetResourceObject(rs, sEmbedded[2], true);
							sRcsName = sEmbedded[3];
						}
						if (ppal == null)
						{
							if (sEmbedded.Length >= 3)
								sRcsName = sEmbedded[2];
							else
								sRcsName = null;
							rs = new ResourceSet(sEmbedded[0]);
							ppal = (byte[]) PaintUtils.GetResourceObject(rs, sEmbedded[1], true);
							// Palettes read from a resource file are marked as user palettes, so
							// Serialize stores their tables and not their name.
							this._bUser = true;
						}
						// Closed on either path, since both paths leave rs holding the set that
						// was opened last.
						if (rs != null)
							rs.Close();
					}
				}
				catch (FileNotFoundException)
				{
				}
				catch (InvalidCastException)
				{
				}
			}
				
			return ppal;

		}


		/// <summary>
		/// Initializes the palette data, falling back to the default palette.
		/// </summary>
		/// <param name="sName">The palette name.</param>
		private void Init(string sName)
		{
			// A null name and a name that fails to load both end up on the default palette; if
			// that load also fails, the tables stay as they were.
			if (sName == null)
				sName = Palette.DefaultPaletteName;
			if (!this.LoadPalette(sName))
				this.LoadPalette(Palette.DefaultPaletteName);
		}

		/// <summary>
		/// Loads the palette data.
		/// </summary>
		/// <param name="sName">The palette name.</param>
		/// <returns>
		/// <b>true</b> if the palette could be loaded; otherwise <b>false</b>.
		/// </returns>
		private bool LoadPalette(string sName)
		{
			int w, h, len, posEnd;
			StringBuilder sb;
			byte[] ppal;
			string sRcsName;

			// The name is set before loading, so after a fallback Name reports the default
			// palette.
			this._name = sName;
			ppal = this.GetPaletteResourceBuffer(sName, out sRcsName);
			if (ppal == null)
				return false;
			// The buffer must hold the 49-entry RGB table, 49 * 3 = 147 bytes, before any color
			// set can follow it.
			if (ppal.Length < Palette.LenPaletteTable * 3)
				return false;

			this._colors = new Color[Palette.LenPaletteTable];

			// Colors table
			for (h = w = 0; w < Palette.LenPaletteTable; w++, h += 3)
			{
				this._colors[w] = Color.FromArgb(ppal[h], ppal[h+1], ppal[h+2]);
			}

			// From here h points just past the color table, at the byte before the first color set
			// name.
			len = ppal.Length;
			sb = new StringBuilder(20);

			// Look for the color set with the requested name
			for (;;)
			{
				sb.Length = 0;
				// Steps over the separator byte that precedes every set name; past the end of the
				// buffer the requested set was not found.
				h++;
				if (h > len)
					return false;
				// The terminator is a dot not followed by a letter, so a name can itself contain
				// dots as long as each is followed by a letter; a dot before a digit or any other
				// byte ends the name.
				while (h < len && (ppal[h] != '.' || (h + 1 < len && char.IsLetter((char) ppal[h + 1]))))
				{
					sb.Append((char) ppal[h]);
					h++;
				}
				h++;
				// With no sub-palette name in the request, the first color set is taken.
				if (sRcsName == null || string.Compare(sb.ToString(), sRcsName, true, CultureInfo.InvariantCulture) == 0)
					break;

				// Skips the 16 series bytes and 28 element bytes of a set that did not match; 16 +
				// 28 = 44, and the h++ at the top of the loop steps over the separator byte before
				// the next name.
				h += 44;
			}

			// A matched set must still hold 16 series bytes plus 28 element bytes, or the copy
			// loops below would read past the buffer.
			if (h + Palette.MaxSupportedSeries + 28 > len)
				return false;

			// Series color table (16 bytes containing the color index in the ColorSet)
			this._series = new byte[Palette.MaxSupportedSeries];
			for (w = 0; w < Palette.MaxSupportedSeries; h++, w++)
			{
				this._series[w] = ppal[h];
			}

			// Element color table (28 bytes containing the color used by each UI element)
			posEnd = 28;
			this._palette = new byte[posEnd];
			for (w = 0; w < posEnd; h++, w++)
			{
				this._palette[w] = ppal[h];
			}
			
			return true;
		}

		/// <summary>
		/// Gets the sub-palettes supported.
		/// </summary>
		/// <param name="sName">The name.</param>
		/// <param name="palettes">An array of palette sets.</param>
		/// <param name="pos">The positions in the <i>palettes</i> array.</param>
		public void GetSubPalettes(string sName, string[] palettes, int[] pos)
		{
			int pi, posEnd;
			byte[] ppal;
			StringBuilder sb;
			string sRcsName;

			ppal = this.GetPaletteResourceBuffer(sName, out sRcsName);
			if (ppal == null)
				return;
			posEnd = ppal.Length;
			pi = Palette.LenPaletteTable * 3;
			sb = new StringBuilder(20);
			// Reads one set name for each entry of pos; an entry of -1 reads and skips that set,
			// and pos must not be longer than the number of sets the buffer holds.
			for (int j = 0; j < pos.Length; j++)
			{
				sb.Length = 0;
				pi++;
				while (pi < posEnd && ppal[pi] != '.')
				{
					sb.Append((char) ppal[pi]);
					pi++;
				}
				if (pos[j] != -1)
					palettes[pos[j]] = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", sName, sb);
				// Unlike LoadPalette, this scanner stops at any dot, so one h++ is folded in here:
				// 1 + 44 = 45 bytes past the terminator to the byte before the next name.
				pi += 45;
			}
		}

		/// <summary>
		/// Transforms the assembly names contained in an embedded palette name.
		/// </summary>
		/// <param name="sName">The palette name.</param>
		/// <returns>The new name.</returns>
		private string TransformDravoTecAssemblyName(string sName)
		{
			if (sName == null)
				return null;
			string[] sParts = sName.Split('|');
			if (sParts.Length == 4)
			{
				if (sName.IndexOf("DravoTec.") >= 0)
				{
					sParts[0] = AssemblyNameFormatter.Format(sParts[0]);
					sParts[1] = AssemblyNameFormatter.Format(sParts[1]);
					sName = string.Format("{0}|{1}|{2}|{3}", sParts[0], sParts[1], sParts[2], sParts[3]);
				}
			}
			return sName;
		}

		/// <summary>
		/// Determines whether the specified palette name is not the default palette name.
		/// </summary>
		/// <param name="sName">The palette name.</param>
        /// <returns>
		/// <b>true</b> if the specified name is not the default palette name; otherwise <b>false</b>.
		/// </returns>
		internal static bool IsCustomName(string sName)
		{
			return sName != Palette.DefaultPaletteName;
		}
	}
}
