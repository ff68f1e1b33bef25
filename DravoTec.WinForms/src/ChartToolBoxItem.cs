using System;
using System.Drawing.Design;
using System.Runtime.Serialization;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Serves as a tool box item for the <see cref="Chart"/> control.
	/// </summary>
	[Serializable]
	public class ChartToolBoxItem : ToolboxItem
	{
		public ChartToolBoxItem()
		{
		}

		/// <summary>
		/// Needed by the serialization runtime to restore a toolbox item saved with the designer state.
		/// </summary>
		private ChartToolBoxItem(SerializationInfo info, StreamingContext context)
		{
			Deserialize(info, context);
		}
	}
}
