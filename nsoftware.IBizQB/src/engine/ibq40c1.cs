using System.Collections.Generic;
using System.Linq;
using System.Xml;
using nsoftware.IBizQB;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>
	/// Salesreceipt's engine: the qbXML SalesReceipt transaction. Each property is the element at its
	/// path in the SalesReceiptRet aggregate; Subtotal, SalesTaxTotal and TotalAmount are QuickBooks'
	/// sums, read from its answer. The item lines are its SalesReceiptLineRet elements, and a line
	/// given an item group is a SalesReceiptLineGroupRet; the paths Add sends are listed in qbXML order.
	/// </summary>
	internal class ibq40c1 : EntityEngine {
		const string ItemLine = "SalesReceiptLineRet";
		const string GroupLine = "SalesReceiptLineGroupRet";

		internal ibq40c1(Salesreceipt owner, ibq40ad sink) : base("SalesReceipt", "TxnID", sink,
			"CustomerRef/ListID", "CustomerRef/FullName", "TxnDate", "RefNumber", "BillAddress", "ShipAddress",
			"IsPending", "CheckNumber", "PaymentMethodRef/ListID", "PaymentMethodRef/FullName", "DueDate",
			"SalesRepRef/ListID", "SalesRepRef/FullName", "ShipDate", "ShipMethodRef/ListID", "ShipMethodRef/FullName",
			"ItemSalesTaxRef/ListID", "ItemSalesTaxRef/FullName", "Memo", "CustomerMsgRef/ListID", "CustomerMsgRef/FullName",
			"IsToBePrinted", "DepositToAccountRef/ListID", "DepositToAccountRef/FullName", "CreditCardTxnInfo",
			ItemLine + "/TxnLineID", ItemLine + "/ItemRef/ListID", ItemLine + "/ItemRef/FullName", ItemLine + "/Desc",
			ItemLine + "/Quantity", ItemLine + "/Rate", ItemLine + "/RatePercent", ItemLine + "/PriceLevelRef/ListID",
			ItemLine + "/PriceLevelRef/FullName", ItemLine + "/ClassRef/ListID", ItemLine + "/ClassRef/FullName",
			ItemLine + "/Amount", ItemLine + "/ServiceDate", ItemLine + "/SalesTaxCodeRef/ListID",
			ItemLine + "/SalesTaxCodeRef/FullName", GroupLine + "/TxnLineID", GroupLine + "/ItemGroupRef/ListID",
			GroupLine + "/ItemGroupRef/FullName", GroupLine + "/Quantity") {}

		/// <summary>A line is a SalesReceiptLineAdd or SalesReceiptLineGroupAdd (Mod in an update); only an update names a line by its id.</summary>
		protected override string RequestName(string name, bool mod) {
			if (name == "TxnLineID") return mod ? name : null;
			if (name == ItemLine || name == GroupLine) return name.Substring(0, name.Length - 3) + (mod ? "Mod" : "Add");
			return name;
		}

		/// <summary>Lines of both kinds share a place, so a request keeps them in their order.</summary>
		protected override int Rank(string path) {
			return base.Rank(path == GroupLine ? ItemLine : path);
		}

		/// <summary>
		/// Voids the receipt last added or got in QuickBooks: QuickBooks keeps it, with its amounts
		/// zero, and the properties are filled with it as it is then.
		/// </summary>
		public void Cancel() {
			XmlElement rq = Request("TxnVoidRq");
			Append(rq, "TxnVoidType", entity);
			Append(rq, "TxnID", Read("TxnID"));
			Send(rq);
			Get(Text("TxnID"));
		}

		/// <summary>The item lines, of either kind, in their order.</summary>
		List<XmlElement> Lines() {
			return record.ChildNodes.OfType<XmlElement>().Where(e => e.Name == ItemLine || e.Name == GroupLine).ToList();
		}

		XmlElement LineAt(int i) {
			List<XmlElement> lines = Lines();
			if (i < 0 || i >= lines.Count) throw new ibq40d8("Index " + i + " is out of range: there are " + lines.Count + " item lines.");
			return lines[i];
		}

		/// <summary>The path of a field of the line at index i.</summary>
		string Line(int i, string field) {
			XmlElement line = LineAt(i);
			return line.Name + "[" + Children(record, line.Name).IndexOf(line) + "]/" + field;
		}

		/// <summary>Sets an item group field of the line at index i, which a group makes a group line.</summary>
		void SetGroup(int i, string field, ibq40n value) {
			XmlElement line = LineAt(i);
			if (line.Name == ItemLine && !string.IsNullOrEmpty(JString.Unwrap(value))) {
				XmlElement group = record.OwnerDocument.CreateElement(GroupLine);
				while (line.HasChildNodes) group.AppendChild(line.FirstChild);
				record.ReplaceChild(group, line);
			}
			SetText(Line(i, field), value);
		}

		// BillingAddress
		public ibq40n q() { return Text("BillAddress"); }
		public void r(ibq40n value) { SetText("BillAddress", value); }

		// CCAggregate
		public ibq40n e() { return Text("CreditCardTxnInfo"); }
		public void e(ibq40n value) { SetText("CreditCardTxnInfo", value); }

		// CheckNumber
		public ibq40n g() { return Text("CheckNumber"); }
		public void d(ibq40n value) { SetText("CheckNumber", value); }

		// CustomerId
		public ibq40n n() { return Text("CustomerRef/ListID"); }
		public void n(ibq40n value) { SetText("CustomerRef/ListID", value); }

		// CustomerName
		public ibq40n ac() { return Text("CustomerRef/FullName"); }
		public void j(ibq40n value) { SetText("CustomerRef/FullName", value); }

		// CustomerMessageId
		public ibq40n v() { return Text("CustomerMsgRef/ListID"); }
		public void v(ibq40n value) { SetText("CustomerMsgRef/ListID", value); }

		// CustomerMessageName
		public ibq40n z() { return Text("CustomerMsgRef/FullName"); }
		public void l(ibq40n value) { SetText("CustomerMsgRef/FullName", value); }

		// DepositToAccountId
		public ibq40n b() { return Text("DepositToAccountRef/ListID"); }
		public void f(ibq40n value) { SetText("DepositToAccountRef/ListID", value); }

		// DepositToAccountName
		public ibq40n a() { return Text("DepositToAccountRef/FullName"); }
		public void a(ibq40n value) { SetText("DepositToAccountRef/FullName", value); }

		// DueDate
		public ibq40n p() { return Text("DueDate"); }
		public void y(ibq40n value) { SetText("DueDate", value); }

		// IsPending
		public bool h() { return ReadBool("IsPending", false); }
		public void a(bool value) { WriteBool("IsPending", value); }

		// IsToBePrinted
		public bool m() { return ReadBool("IsToBePrinted", false); }
		public void b(bool value) { WriteBool("IsToBePrinted", value); }

		// Memo
		public ibq40n t() { return Text("Memo"); }
		public void s(ibq40n value) { SetText("Memo", value); }

		// PaymentMethodId
		public ibq40n d() { return Text("PaymentMethodRef/ListID"); }
		public void g(ibq40n value) { SetText("PaymentMethodRef/ListID", value); }

		// PaymentMethodName
		public ibq40n f() { return Text("PaymentMethodRef/FullName"); }
		public void h(ibq40n value) { SetText("PaymentMethodRef/FullName", value); }

		// RefId (read only)
		public ibq40n y() { return Text("TxnID"); }

		// RefNumber
		public ibq40n u() { return Text("RefNumber"); }
		public void q(ibq40n value) { SetText("RefNumber", value); }

		// SalesRepId
		public ibq40n x() { return Text("SalesRepRef/ListID"); }
		public void t(ibq40n value) { SetText("SalesRepRef/ListID", value); }

		// SalesRepName
		public ibq40n w() { return Text("SalesRepRef/FullName"); }
		public void z(ibq40n value) { SetText("SalesRepRef/FullName", value); }

		// SalesTaxTotal (read only)
		public int r() { return ReadInt("SalesTaxTotal"); }

		// ShipDate
		public ibq40n k() { return Text("ShipDate"); }
		public void w(ibq40n value) { SetText("ShipDate", value); }

		// ShipMethodId
		public ibq40n af() { return Text("ShipMethodRef/ListID"); }
		public void x(ibq40n value) { SetText("ShipMethodRef/ListID", value); }

		// ShipMethodName
		public ibq40n o() { return Text("ShipMethodRef/FullName"); }
		public void k(ibq40n value) { SetText("ShipMethodRef/FullName", value); }

		// ShippingAddress
		public ibq40n al() { return Text("ShipAddress"); }
		public void m(ibq40n value) { SetText("ShipAddress", value); }

		// Subtotal (read only)
		public int l() { return ReadInt("Subtotal"); }

		// TaxItemId
		public ibq40n aj() { return Text("ItemSalesTaxRef/ListID"); }
		public void i(ibq40n value) { SetText("ItemSalesTaxRef/ListID", value); }

		// TaxItemName
		public ibq40n aa() { return Text("ItemSalesTaxRef/FullName"); }
		public void o(ibq40n value) { SetText("ItemSalesTaxRef/FullName", value); }

		// TotalAmount (read only)
		public int c() { return ReadInt("TotalAmount"); }

		// TransactionDate
		public ibq40n s() { return Text("TxnDate"); }
		public void u(ibq40n value) { SetText("TxnDate", value); }

		// ItemCount: lines added at the end are item lines; the last ones are removed.
		public int am() { return Lines().Count; }
		public void m(int count) {
			List<XmlElement> lines = Lines();
			for (int i = lines.Count - 1; i >= count; i--) record.RemoveChild(lines[i]);
			for (int i = lines.Count; i < count; i++) record.AppendChild(record.OwnerDocument.CreateElement(ItemLine));
		}

		// ItemAmount[i]
		public int ak(int i) { return ReadInt(Line(i, "Amount")); }
		public void e(int i, int value) { WriteInt(Line(i, "Amount"), value); }

		// ItemClassId[i]
		public ibq40n ag(int i) { return Text(Line(i, "ClassRef/ListID")); }
		public void n(int i, ibq40n value) { SetText(Line(i, "ClassRef/ListID"), value); }

		// ItemClassName[i]
		public ibq40n w(int i) { return Text(Line(i, "ClassRef/FullName")); }
		public void k(int i, ibq40n value) { SetText(Line(i, "ClassRef/FullName"), value); }

		// ItemDescription[i]
		public ibq40n am(int i) { return Text(Line(i, "Desc")); }
		public void j(int i, ibq40n value) { SetText(Line(i, "Desc"), value); }

		// ItemGroupId[i]
		public ibq40n r(int i) { return Text(Line(i, "ItemGroupRef/ListID")); }
		public void o(int i, ibq40n value) { SetGroup(i, "ItemGroupRef/ListID", value); }

		// ItemGroupName[i]
		public ibq40n k(int i) { return Text(Line(i, "ItemGroupRef/FullName")); }
		public void w(int i, ibq40n value) { SetGroup(i, "ItemGroupRef/FullName", value); }

		// ItemId[i]
		public ibq40n p(int i) { return Text(Line(i, "ItemRef/ListID")); }
		public void l(int i, ibq40n value) { SetText(Line(i, "ItemRef/ListID"), value); }

		// ItemName[i]
		public ibq40n u(int i) { return Text(Line(i, "ItemRef/FullName")); }
		public void t(int i, ibq40n value) { SetText(Line(i, "ItemRef/FullName"), value); }

		// ItemPriceLevelId[i]
		public ibq40n z(int i) { return Text(Line(i, "PriceLevelRef/ListID")); }
		public void i(int i, ibq40n value) { SetText(Line(i, "PriceLevelRef/ListID"), value); }

		// ItemPriceLevelName[i]
		public ibq40n ad(int i) { return Text(Line(i, "PriceLevelRef/FullName")); }
		public void p(int i, ibq40n value) { SetText(Line(i, "PriceLevelRef/FullName"), value); }

		// ItemQuantity[i]
		public int al(int i) { return ReadInt(Line(i, "Quantity")); }
		public void b(int i, int value) { WriteInt(Line(i, "Quantity"), value); }

		// ItemRate[i]
		public int aj(int i) { return ReadInt(Line(i, "Rate")); }
		public void c(int i, int value) { WriteInt(Line(i, "Rate"), value); }

		// ItemRatePercent[i]
		public int l(int i) { return ReadInt(Line(i, "RatePercent")); }
		public void f(int i, int value) { WriteInt(Line(i, "RatePercent"), value); }

		// ItemServiceDate[i]
		public ibq40n x(int i) { return Text(Line(i, "ServiceDate")); }
		public void s(int i, ibq40n value) { SetText(Line(i, "ServiceDate"), value); }

		// ItemTaxCodeId[i]
		public ibq40n ai(int i) { return Text(Line(i, "SalesTaxCodeRef/ListID")); }
		public void v(int i, ibq40n value) { SetText(Line(i, "SalesTaxCodeRef/ListID"), value); }

		// ItemTaxCodeName[i]
		public ibq40n v(int i) { return Text(Line(i, "SalesTaxCodeRef/FullName")); }
		public void q(int i, ibq40n value) { SetText(Line(i, "SalesTaxCodeRef/FullName"), value); }

		// Cancel()
		public void ao() { Cancel(); }
	}
}
