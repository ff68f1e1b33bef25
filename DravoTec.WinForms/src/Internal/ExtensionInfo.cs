using System;
using System.Collections.Specialized;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// What an extension (IExtensionX) tells the chart about itself: its name, the version its
	/// settings are saved under, its flags and the texts the chart's wizard shows for it.
	/// </summary>
	public class ExtensionInfo
	{
		[Flags]
		public enum Flag
		{
			/// <summary>The chart's series are not written to designer code while the extension is attached.</summary>
			NoDesignTimeSerializeSeries = 0x1,
		}

		public string Name;
		public int Version;
		public Flag Flags;
		/// <summary>Caption of the wizard's choice of the extension's gallery (e.g. "Select a Map").</summary>
		public string SelectChartGallery;
		/// <summary>Wizard actions the extension names its own way: action to caption.</summary>
		public StringDictionary ActionMap;
	}
}
