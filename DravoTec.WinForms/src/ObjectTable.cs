/*
 * Maps long ids to the objects already read, so a later reference by id can return the same
 * instance. GetObject returns null for an unknown id, and SetObject replaces any existing entry.
 */
namespace DravoTec.WinForms {
	#region namespaces.
	using System;
	using System.Runtime.Serialization;
	using System.Collections.Generic;

	using DravoTec.WinForms;
	#endregion  namespaces.
	internal sealed class ObjectTable {
		#region fields.
		private Dictionary<long, Object> objects;
		#endregion fields.
		#region constructor.
		public ObjectTable(ISurrogateSelector sel, StreamingContext strContext) {
			objects = new Dictionary<long, Object>();
		}
		#endregion constructor.
		#region helpers.
		public Object GetObject(long l) {
			Object o;
			objects.TryGetValue(l, out o);
			return o;
		}
		public void SetObject(Object o, long l) {
			objects[l] = o;
		}
		#endregion helpers.
	} // ObjectTable
} // NameSpace
