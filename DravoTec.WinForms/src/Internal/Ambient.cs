using System;
using System.Drawing;
using System.Globalization;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// A colour that follows the ambient's element colour until one is set; setting Color.Empty
	/// makes it follow the ambient again. A struct, so an unassigned field is usable.
	/// </summary>
	public struct AmbientColor
	{
		Color m_color;
		ElementColor m_element;

		public AmbientColor(ElementColor element)
		{
			m_color = Color.Empty;
			m_element = element;
		}

		public ElementColor Element
		{
			get { return m_element; }
			set { m_element = value; }
		}

		public bool IsFromAmbient
		{
			get { return m_color.IsEmpty; }
		}

		/// <summary>
		/// The own colour, or the element colour of the ambient (an IAmbientDisplay) when none is
		/// set; with no such ambient, Color.Empty.
		/// </summary>
		public Color Get(object ambient)
		{
			IAmbientDisplay display = ambient as IAmbientDisplay;
			if (m_color.IsEmpty && display != null)
				return display.GetElementColor(m_element);
			return m_color;
		}

		public void Set(Color color)
		{
			m_color = color;
		}

		/// <summary>
		/// Only an own colour is written; reading an absent entry leaves the colour as it is.
		/// </summary>
		public void Serialize(string name, bool saving, IPersistBase p)
		{
			p.Serialize(name, ref m_color);
		}
	}

	/// <summary>
	/// A font that follows the ambient font until one is set.
	/// </summary>
	public struct AmbientFont
	{
		Font m_font;

		public bool IsFromAmbient
		{
			get { return m_font == null; }
		}

		public Font Get(object ambient)
		{
			IAmbientDisplay display = ambient as IAmbientDisplay;
			if (m_font == null && display != null)
				return display.AmbientFont;
			return m_font;
		}

		public void Set(Font font)
		{
			m_font = font;
		}

		public void Serialize(string name, bool saving, IPersistBase p)
		{
			p.Serialize(name, ref m_font);
		}

		/// <summary>
		/// The font belongs to whoever set it, so only the reference is released.
		/// </summary>
		public void Dispose()
		{
			PaintUtils.ReleaseFont(ref m_font, false);
			m_font = null;
		}
	}

	/// <summary>
	/// A culture that follows the ambient culture until one is set.
	/// </summary>
	public struct AmbientCulture
	{
		CultureInfo m_culture;

		public bool IsFromAmbient
		{
			get { return m_culture == null; }
		}

		/// <summary>
		/// The own culture, else the ambient's (an IAmbient), else the current culture.
		/// </summary>
		public CultureInfo Get(object ambient)
		{
			if (m_culture != null)
				return m_culture;
			IAmbient owner = ambient as IAmbient;
			if (owner != null)
				return owner.Culture;
			return CultureInfo.CurrentCulture;
		}

		public void Set(CultureInfo culture)
		{
			m_culture = culture;
		}

		/// <summary>
		/// Saved by name; the invariant culture has the empty name.
		/// </summary>
		public void Serialize(string name, bool saving, IPersistBase p)
		{
			string cultureName = m_culture != null ? m_culture.Name : null;
			if (p.Serialize(name, ref cultureName) && !saving && cultureName != null)
				m_culture = CultureInfo.GetCultureInfo(cultureName);
		}
	}

	/// <summary>
	/// Hands an ambient to objects that want one; others, and null, are skipped.
	/// </summary>
	public static class AmbientUtils
	{
		public static void SetAmbient(object target, IAmbient ambient)
		{
			IRequiresAmbient requires = target as IRequiresAmbient;
			if (requires != null)
				requires.SetAmbient(ambient);
		}

		public static void SetFrameAmbient(object target, IFrameAmbient ambient)
		{
			IRequiresFrameAmbient requires = target as IRequiresFrameAmbient;
			if (requires != null)
				requires.SetAmbient(ambient);
		}
	}
}
