using System;
using nsoftware.core;
namespace nsoftware.IBizQB {
	/// <summary>
	/// The base of every component's exception; an engine failure becomes one with the engine's
	/// message and the engine exception as its inner exception.
	/// </summary>
	[Serializable]
	public class IBizQBException : Exception {
		public IBizQBException() : base() {}

		public IBizQBException(String msg) : base(msg) {}

		public IBizQBException(String msg, Exception e) : base(msg, e) {}

		protected IBizQBException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

		internal IBizQBException(ComponentException e) : base(e.Message, e) {}
	}
}
