using System;
using System.IO;

namespace DravoTec.WinForms.Internal
{
	#region ProductInfo
	/// <summary>
	/// Where the product's files are: the folder of the chart's assembly and folders below it.
	/// </summary>
	internal static class ProductInfo
	{
		/// <summary>
		/// The folder of the chart's assembly; null when the assembly was not loaded from a file.
		/// </summary>
		private static string BaseDirectory
		{
			get
			{
				string location = typeof(ProductInfo).Assembly.Location;
				if (location.Length == 0)
					return null;
				return Path.GetDirectoryName(location);
			}
		}

		/// <summary>
		/// The path of a product file beside the assembly, e.g. its XML documentation. With
		/// <paramref name="mustExist"/> a missing file gives null.
		/// </summary>
		internal static string a(string fileName, bool mustExist)
		{
			string directory = BaseDirectory;
			if (directory == null)
				return null;
			string path = Path.Combine(directory, fileName);
			if (mustExist && !File.Exists(path))
				return null;
			return path;
		}

		/// <summary>
		/// The path of a product folder given relative to the assembly's folder with '\'
		/// separators, e.g. @"Extensions\Maps"; null when the assembly's folder is unknown. The
		/// folder need not exist.
		/// </summary>
		internal static string GetSubdirectory(string relativePath)
		{
			string directory = BaseDirectory;
			if (directory == null)
				return null;
			return Path.Combine(directory, relativePath.Replace('\\', Path.DirectorySeparatorChar));
		}
	}
	#endregion
}
