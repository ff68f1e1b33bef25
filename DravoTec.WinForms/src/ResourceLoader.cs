using System;
using System.IO;
using System.Resources;

namespace DravoTec.WinForms
{
	/// <summary>
	/// The resource set type the dialog layouts (UI.PropertyFrame, UI.GeneralPage, ...) are loaded
	/// as: a plain resource set read from the embedded .resources stream.
	/// </summary>
	internal sealed class ResourceSetOptimized : ResourceSet
	{
		public ResourceSetOptimized(Stream stream) : base(stream)
		{
		}

		public ResourceSetOptimized(IResourceReader reader) : base(reader)
		{
		}
	}

	/// <summary>
	/// Reads a dialog layout in the form the WinForms designer writes it: the entries of a control
	/// are named "&lt;control&gt;.&lt;property&gt;" (e.g. "btnOk.Location"), those of the form
	/// itself "$this.&lt;property&gt;". Select the control with <see cref="a"/>, then read its
	/// entries with <see cref="b"/> (strings) and <see cref="c"/> (other values).
	/// </summary>
	internal sealed class ResourceLoader
	{
		private ResourceSet resources;
		private Type type;
		private string name;

		internal ResourceLoader(ResourceSet resources, Type type)
		{
			this.resources = resources;
			this.type = type;
		}

		/// <summary>
		/// Selects the control whose entries are read next.
		/// </summary>
		internal void a(string controlName)
		{
			name = controlName;
		}

		/// <summary>
		/// A string entry of the selected control; null when missing.
		/// </summary>
		internal string b(string property)
		{
			return resources.GetString(name + "." + property);
		}

		/// <summary>
		/// An entry of any type of the selected control; null when missing.
		/// </summary>
		internal object c(string property)
		{
			return resources.GetObject(name + "." + property);
		}

		/// <summary>
		/// The Name of the selected control: its resource name, or the form's type name for
		/// "$this".
		/// </summary>
		internal string d
		{
			get { return name == "$this" ? type.Name : name; }
		}
	}
}
