using System;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// Marks a collection property whose items the documentation leaves out.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	class NoDocCollectionAttribute : Attribute
	{
	}
}
