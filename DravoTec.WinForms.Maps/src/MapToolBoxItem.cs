namespace DravoTec.WinForms.Maps {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using DravoTec.WinForms.Internal;
	
	/// <summary>
	/// Serves as a tool box item for the <see cref="Map"/> control.
	/// </summary>
	[Serializable()]
	public class MapToolBoxItem : ToolboxItem {
		/// <summary>
		/// Initializes a new instance of the <see cref="MapToolBoxItem"/> class.
		/// </summary>
		public MapToolBoxItem()
			: base() {
		}
		/// <summary>
		/// Needed by the serialization runtime to restore a toolbox item that was saved with the
		/// designer state.
		/// </summary>
		private MapToolBoxItem(SerializationInfo info, StreamingContext context)
			: base() {
			base.Deserialize(info, context);
		}
		/// <summary>
		/// Creates the components.
		/// </summary>
		/// <param name="host">The host.</param>
		protected override IComponent[] CreateComponentsCore(IDesignerHost host) {
			// Without a designer host, the base behaviour is used instead of the linked extension
			// designer.
			if (host == null)
				return base.CreateComponentsCore(host);
			return LinkedExtensionDesigner.CreateComponentsCore(host, typeof(Map));
		}
	}
}
