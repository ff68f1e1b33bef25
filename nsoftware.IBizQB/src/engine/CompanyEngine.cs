using System.Xml;
using nsoftware.IBizQB;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>
	/// Company's engine: the company information QuickBooks keeps, its CompanyRet aggregate as a
	/// CompanyQuery answers it; each property is the element of its name there.
	/// </summary>
	internal class CompanyEngine : QBEngine {
		readonly IComponentEvents sink;

		internal CompanyEngine(Company owner, IComponentEvents sink) : base("Company") {
			this.sink = sink;
		}

		protected override void FireError(int errorCode, string description) {
			sink.FireError(errorCode, JString.Wrap(description));
		}

		protected override void FireStatus(string message) {
			sink.FireStatus(JString.Wrap(message));
		}

		protected override void FireWarning(int code, string description) {
			sink.FireWarning(code, JString.Wrap(description));
		}

		/// <summary>Empties the properties and fills them with the company's information from QuickBooks.</summary>
		public void Get() {
			Clear();
			XmlElement ret = Send(Request("CompanyQueryRq"))["CompanyRet"];
			if (ret != null) SetQBResponseAggregate(JString.Wrap(ret.OuterXml));
		}

		JString Value(string path) {
			return JString.Wrap(Read(path));
		}

		public JString GetAddress() { return Value("Address"); }
		public JString GetCompanyName() { return Value("CompanyName"); }
		public JString GetCompanyType() { return Value("CompanyType"); }
		public JString GetEIN() { return Value("EIN"); }
		public JString GetEmail() { return Value("Email"); }
		public JString GetFax() { return Value("Fax"); }
		public JString GetFirstMonthFiscal() { return Value("FirstMonthFiscalYear"); }
		public JString GetFirstMonthTax() { return Value("FirstMonthIncomeTaxYear"); }
		public JString GetLegalAddress() { return Value("LegalAddress"); }
		public JString GetLegalName() { return Value("LegalCompanyName"); }
		public JString GetPhone() { return Value("Phone"); }
		public JString GetSSN() { return Value("SSN"); }
		/// <summary>The address the company gives its customers.</summary>
		public JString GetShipToAddress() { return Value("CompanyAddressForCustomer"); }
		public JString GetTaxForm() { return Value("TaxForm"); }
		public JString GetWebsite() { return Value("CompanyWebSite"); }
	}
}
