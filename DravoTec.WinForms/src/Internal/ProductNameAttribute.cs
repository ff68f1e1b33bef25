using System;

namespace DravoTec.WinForms.Internal
{
	#region ProductNameAttribute
	/// <summary>
	/// Holds a product name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	class ProductNameAttribute : Attribute
	{
		/// <summary>
		/// May be null; GetName turns null into an empty string.
		/// </summary>
		readonly string m_LicenseName;

		/// <summary>
		/// Initializes a new instance of the attribute.
		/// </summary>
		/// <param name="licName">The name held by the attribute.</param>
		public ProductNameAttribute(string licName)
		{
			m_LicenseName = licName;
		}

		/// <summary>
		/// Gets the name, or an empty string when none was given.
		/// </summary>
		public string GetName()
		{
			// Callers never receive null.
			if (m_LicenseName != null)
				return m_LicenseName;
			return String.Empty;
		}
	}
	#endregion
}
