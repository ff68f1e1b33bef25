using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>
	/// The callbacks an engine raises the component's events through, under the names the Customer,
	/// Employee, Item, Vendor and Salesreceipt files use: b = OnError, a(message) = OnStatus,
	/// a(code, description) = OnWarning.
	/// </summary>
	public interface ibq40ap {
		void b(int errorCode, ibq40n description);
		void a(ibq40n message);
		void a(int code, ibq40n description);
	}

	/// <summary>Customer's sink.</summary>
	public interface ibq40ex : ibq40ap {}

	/// <summary>Employee's sink.</summary>
	public interface ibq40dc : ibq40ap {}

	/// <summary>Item's sink.</summary>
	public interface ibq40ct : ibq40ap {}

	/// <summary>Vendor's sink.</summary>
	public interface ibq40cv : ibq40ap {}

	/// <summary>Salesreceipt's sink.</summary>
	public interface ibq40ad : ibq40ap {}

	/// <summary>The same callbacks under the names the Objsearch file uses.</summary>
	public interface IEventSink {
		void ReportError(int errorCode, JString description);
		void ReportStatus(JString message);
		void ReportWarning(int code, JString description);
	}

	/// <summary>Objsearch's sink.</summary>
	public interface IObjsearchSink : IEventSink {}
}

namespace nsoftware.IBizQB {
	/// <summary>
	/// The same callbacks under the names the Company file uses; inside this namespace it is the
	/// IEventSink that Company's code names.
	/// </summary>
	public interface IEventSink {
		void FireError(int errorCode, JString description);
		void FireStatus(JString message);
		void FireWarning(int code, JString description);
	}

	/// <summary>Company's sink.</summary>
	public interface IComponentEvents : IEventSink {}
}
