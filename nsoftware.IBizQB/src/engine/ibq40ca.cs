using nsoftware.IBizQB;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>
	/// Customer's engine: the qbXML Customer list entity. Each property is the element at its path
	/// in the CustomerRet aggregate; the paths Add and Update send are listed in qbXML order.
	/// </summary>
	internal class ibq40ca : EntityEngine {
		/// <summary>
		/// Keep this list in qbXML element order; qbXML rejects elements that are out of schema
		/// order. "ListID", the id element read by RefId, and "TotalBalance", read by Balance, are
		/// not in the list. Those two are only read and never sent, which is why they have no
		/// setters.
		/// </summary>
		internal ibq40ca(Customer owner, ibq40ex sink) : base("Customer", "ListID", sink,
			"Name", "IsActive", "ParentRef/ListID", "ParentRef/FullName", "CompanyName", "BillAddress",
			"ShipAddress", "Phone", "AltPhone", "Fax", "Email", "Contact", "AltContact", "CustomerTypeRef/ListID",
			"CustomerTypeRef/FullName", "TermsRef/ListID", "TermsRef/FullName", "SalesRepRef/ListID",
			"SalesRepRef/FullName", "SalesTaxCodeRef/ListID", "SalesTaxCodeRef/FullName", "ItemSalesTaxRef/ListID",
			"ItemSalesTaxRef/FullName", "ResaleNumber", "AccountNumber", "CreditLimit", "CreditCardInfo/CreditCardNumber",
			"CreditCardInfo/ExpirationMonth", "CreditCardInfo/ExpirationYear", "CreditCardInfo/NameOnCard",
			"CreditCardInfo/CreditCardAddress", "CreditCardInfo/CreditCardPostalCode", "Notes") {}

		// AccountNumber
		public ibq40n w() { return Text("AccountNumber"); }
		public void f(ibq40n value) { SetText("AccountNumber", value); }

		// AltContactName
		public ibq40n a() { return Text("AltContact"); }
		public void i(ibq40n value) { SetText("AltContact", value); }

		// AltPhone
		public ibq40n h() { return Text("AltPhone"); }
		public void ag(ibq40n value) { SetText("AltPhone", value); }

		// Balance (read only)
		public int r() { return ReadInt("TotalBalance"); }

		// BillingAddress
		public ibq40n n() { return Text("BillAddress"); }
		public void y(ibq40n value) { SetText("BillAddress", value); }

		// CompanyName
		public ibq40n v() { return Text("CompanyName"); }
		public void m(ibq40n value) { SetText("CompanyName", value); }

		// ContactName
		public ibq40n g() { return Text("Contact"); }
		public void n(ibq40n value) { SetText("Contact", value); }

		// CreditCardAddress
		public ibq40n aj() { return Text("CreditCardInfo/CreditCardAddress"); }
		public void t(ibq40n value) { SetText("CreditCardInfo/CreditCardAddress", value); }

		// CreditCardExpMonth
		public int l() { return ReadInt("CreditCardInfo/ExpirationMonth"); }
		/// <summary>
		/// The expiration month and year are written as ints exactly as given; nothing here checks
		/// their range.
		/// </summary>
		public void b(int value) { WriteInt("CreditCardInfo/ExpirationMonth", value); }

		// CreditCardExpYear
		public int x() { return ReadInt("CreditCardInfo/ExpirationYear"); }
		public void a(int value) { WriteInt("CreditCardInfo/ExpirationYear", value); }

		// CreditCardNumber
		public ibq40n j() { return Text("CreditCardInfo/CreditCardNumber"); }
		public void v(ibq40n value) { SetText("CreditCardInfo/CreditCardNumber", value); }

		// CreditCardPostalCode
		public ibq40n ao() { return Text("CreditCardInfo/CreditCardPostalCode"); }
		public void s(ibq40n value) { SetText("CreditCardInfo/CreditCardPostalCode", value); }

		// CreditLimit
		public int p() { return ReadInt("CreditLimit"); }
		public void c(int value) { WriteInt("CreditLimit", value); }

		// CustomerName
		public ibq40n an() { return Text("Name"); }
		public void ae(ibq40n value) { SetText("Name", value); }

		// CustomerTypeId
		public ibq40n u() { return Text("CustomerTypeRef/ListID"); }
		public void q(ibq40n value) { SetText("CustomerTypeRef/ListID", value); }

		// CustomerTypeName
		public ibq40n s() { return Text("CustomerTypeRef/FullName"); }
		public void d(ibq40n value) { SetText("CustomerTypeRef/FullName", value); }

		// Email
		public ibq40n q() { return Text("Email"); }
		public void z(ibq40n value) { SetText("Email", value); }

		// Fax
		public ibq40n aa() { return Text("Fax"); }
		public void ab(ibq40n value) { SetText("Fax", value); }

		// IsActive
		public bool af() { return ReadBool("IsActive", true); }
		public void a(bool value) { WriteBool("IsActive", value); }

		// NameOnCard
		public ibq40n d() { return Text("CreditCardInfo/NameOnCard"); }
		public void o(ibq40n value) { SetText("CreditCardInfo/NameOnCard", value); }

		// Notes
		public ibq40n f() { return Text("Notes"); }
		public void e(ibq40n value) { SetText("Notes", value); }

		// ParentId
		public ibq40n ap() { return Text("ParentRef/ListID"); }
		/// <summary>
		/// ParentRef's ListID and FullName are separate paths. Each setter writes only its own
		/// element and leaves the other one as it is. The other Ref pairs work the same way.
		/// </summary>
		public void r(ibq40n value) { SetText("ParentRef/ListID", value); }

		// ParentName
		public ibq40n am() { return Text("ParentRef/FullName"); }
		public void u(ibq40n value) { SetText("ParentRef/FullName", value); }

		// Phone
		public ibq40n z() { return Text("Phone"); }
		public void h(ibq40n value) { SetText("Phone", value); }

		// RefId (read only)
		public ibq40n e() { return Text("ListID"); }

		// ResaleNumber
		public ibq40n al() { return Text("ResaleNumber"); }
		public void l(ibq40n value) { SetText("ResaleNumber", value); }

		// SalesRepId
		public ibq40n o() { return Text("SalesRepRef/ListID"); }
		public void a(ibq40n value) { SetText("SalesRepRef/ListID", value); }

		// SalesRepName
		public ibq40n i() { return Text("SalesRepRef/FullName"); }
		public void g(ibq40n value) { SetText("SalesRepRef/FullName", value); }

		// ShippingAddress
		public ibq40n c() { return Text("ShipAddress"); }
		public void x(ibq40n value) { SetText("ShipAddress", value); }

		// TaxCodeId
		public ibq40n y() { return Text("SalesTaxCodeRef/ListID"); }
		public void af(ibq40n value) { SetText("SalesTaxCodeRef/ListID", value); }

		// TaxCodeName
		public ibq40n ac() { return Text("SalesTaxCodeRef/FullName"); }
		public void j(ibq40n value) { SetText("SalesTaxCodeRef/FullName", value); }

		// TaxItemId
		public ibq40n b() { return Text("ItemSalesTaxRef/ListID"); }
		public void ad(ibq40n value) { SetText("ItemSalesTaxRef/ListID", value); }

		// TaxItemName
		public ibq40n m() { return Text("ItemSalesTaxRef/FullName"); }
		public void w(ibq40n value) { SetText("ItemSalesTaxRef/FullName", value); }

		// TermsId
		public ibq40n k() { return Text("TermsRef/ListID"); }
		public void k(ibq40n value) { SetText("TermsRef/ListID", value); }

		// TermsName
		public ibq40n t() { return Text("TermsRef/FullName"); }
		public void aa(ibq40n value) { SetText("TermsRef/FullName", value); }
	}
}
