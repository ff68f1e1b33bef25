/*
 * Declares an exception type and three event-argument types. IBizQBCreditmemoException adds no
 * state of its own, so its serialization simply defers to the base. Each EventArgs class exposes
 * read-only properties over internal fields, which only code in this assembly can fill before
 * raising an event.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
namespace nsoftware.IBizQB {
    [Serializable]
		public class IBizQBCreditmemoException : IBizQBException {
			public IBizQBCreditmemoException() : base() {}

			public IBizQBCreditmemoException(String msg) : base(msg) {}

			public IBizQBCreditmemoException(String msg, Exception e) : base(msg, e) {}

		    protected IBizQBCreditmemoException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
				base(info, context)	{}

			public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)	
			{
				base.GetObjectData(info, context);
			}

      /// <summary>
      /// Converts an engine ComponentException; internal, so outside code cannot create one this
      /// way.
      /// </summary>
      internal IBizQBCreditmemoException(ComponentException e) : base(e) {}
}
	/// <summary>
	/// A new instance has ErrorCode 0 and a null Description until the internal fields are set.
	/// </summary>
	public class CreditmemoErrorEventArgs: EventArgs {
    internal int _ErrorCode;
    public int ErrorCode {
      get {
        return _ErrorCode;
      }
    }
    internal string _Description;
    public string Description {
      get {
        return _Description;
      }
    }
public CreditmemoErrorEventArgs() {}
}
	public class CreditmemoStatusEventArgs: EventArgs {
    internal string _Message;
    public string Message {
      get {
        return _Message;
      }
    }
public CreditmemoStatusEventArgs() {}
}
	public class CreditmemoWarningEventArgs: EventArgs {
    internal int _Code;
    public int Code {
      get {
        return _Code;
      }
    }
    internal string _Description;
    public string Description {
      get {
        return _Description;
      }
    }
public CreditmemoWarningEventArgs() {}
}
}
