using System;

namespace nsoftware.core {
	/// <summary>
	/// An engine failure: a QuickBooks error status, a request processor failure, or an event
	/// handler's exception (wrapped by the component that raised the event).
	/// </summary>
	public class ComponentException : Exception {
		public ComponentException(Exception inner) : base(inner.Message, inner) {}

		public ComponentException(string message) : base(message) {}
	}

	/// <summary>The name the Objsearch file uses for ComponentException.</summary>
	public class CoreException : ComponentException {
		public CoreException(Exception inner) : base(inner) {}
		public CoreException(string message) : base(message) {}
	}

	/// <summary>
	/// The name the Customer, Employee, Item, Vendor and Salesreceipt files use for
	/// ComponentException. Engines throw this most derived name, so every component's catch sees it
	/// whichever of the three names it uses.
	/// </summary>
	public class ibq40d8 : CoreException {
		public ibq40d8(Exception inner) : base(inner) {}
		public ibq40d8(string message) : base(message) {}
	}
}
