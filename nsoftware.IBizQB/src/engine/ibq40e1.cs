using nsoftware.IBizQB;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>
	/// Vendor's engine: the qbXML Vendor list entity. Each property is the element at its path in
	/// the VendorRet aggregate; the paths Add and Update send are listed in qbXML order.
	/// </summary>
	internal class ibq40e1 : EntityEngine {
		/// <summary>
		/// Keep this list in qbXML element order; qbXML rejects elements that are out of schema
		/// order. "ListID", read by RefId, and "Balance" are read but not in the list. They are
		/// never sent and have no setters.
		/// </summary>
		internal ibq40e1(Vendor owner, ibq40cv sink) : base("Vendor", "ListID", sink,
			"Name", "IsActive", "CompanyName", "VendorAddress", "Phone", "AltPhone", "Fax", "Email", "Contact",
			"AltContact", "NameOnCheck", "AccountNumber", "Notes", "VendorTypeRef/ListID", "VendorTypeRef/FullName",
			"TermsRef/ListID", "TermsRef/FullName", "CreditLimit", "VendorTaxIdent", "IsVendorEligibleFor1099") {}

		// AccountNumber
		public ibq40n r() { return Text("AccountNumber"); }
		public void e(ibq40n value) { SetText("AccountNumber", value); }

		// Address
		public ibq40n l() { return Text("VendorAddress"); }
		public void f(ibq40n value) { SetText("VendorAddress", value); }

		// AltContactName
		public ibq40n a() { return Text("AltContact"); }
		public void h(ibq40n value) { SetText("AltContact", value); }

		// AltPhone
		public ibq40n g() { return Text("AltPhone"); }
		public void t(ibq40n value) { SetText("AltPhone", value); }

		// Balance (read only)
		public int m() { return ReadInt("Balance"); }

		// CompanyName
		public ibq40n q() { return Text("CompanyName"); }
		public void l(ibq40n value) { SetText("CompanyName", value); }

		// ContactName
		public ibq40n f() { return Text("Contact"); }
		public void m(ibq40n value) { SetText("Contact", value); }

		// CreditLimit
		public int j() { return ReadInt("CreditLimit"); }
		public void a(int value) { WriteInt("CreditLimit", value); }

		// EligibleFor1099
		public bool c() { return ReadBool("IsVendorEligibleFor1099", false); }
		/// <summary>
		/// This flag is read with false as ReadBool's second argument, while IsActive passes true.
		/// </summary>
		public void a(bool value) { WriteBool("IsVendorEligibleFor1099", value); }

		// Email
		public ibq40n k() { return Text("Email"); }
		public void q(ibq40n value) { SetText("Email", value); }

		// Fax
		public ibq40n t() { return Text("Fax"); }
		public void s(ibq40n value) { SetText("Fax", value); }

		// IsActive
		public bool s() { return ReadBool("IsActive", true); }
		public void b(bool value) { WriteBool("IsActive", value); }

		// NameOnCheck
		public ibq40n i() { return Text("NameOnCheck"); }
		public void i(ibq40n value) { SetText("NameOnCheck", value); }

		// Notes
		public ibq40n e() { return Text("Notes"); }
		public void d(ibq40n value) { SetText("Notes", value); }

		// Phone
		public ibq40n u() { return Text("Phone"); }
		public void o(ibq40n value) { SetText("Phone", value); }

		// RefId (read only)
		public ibq40n v() { return Text("ListID"); }

		// TaxIdentity
		public ibq40n b() { return Text("VendorTaxIdent"); }
		public void g(ibq40n value) { SetText("VendorTaxIdent", value); }

		// TermsId
		public ibq40n h() { return Text("TermsRef/ListID"); }
		public void k(ibq40n value) { SetText("TermsRef/ListID", value); }

		// TermsName
		public ibq40n n() { return Text("TermsRef/FullName"); }
		public void r(ibq40n value) { SetText("TermsRef/FullName", value); }

		// VendorName
		public ibq40n d() { return Text("Name"); }
		public void a(ibq40n value) { SetText("Name", value); }

		// VendorTypeId
		public ibq40n p() { return Text("VendorTypeRef/ListID"); }
		public void n(ibq40n value) { SetText("VendorTypeRef/ListID", value); }

		// VendorTypeName
		public ibq40n o() { return Text("VendorTypeRef/FullName"); }
		public void j(ibq40n value) { SetText("VendorTypeRef/FullName", value); }
	}
}
