using System.Collections.Generic;
using System.Linq;
using System.Xml;
using nsoftware.IBizQB;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>
	/// Item's engine: a qbXML item entity, of the type ItemType selects (ItemService, ItemInventory,
	/// ...: it names the requests and the Ret aggregate). Where a property is in the Ret aggregate
	/// depends on the type: each type's layout gives the element path of each field it has. Queries
	/// (ItemQuery) find items of every type; the answer's Ret aggregate sets the type.
	/// </summary>
	internal class ibq40ce : EntityEngine {
		// The item types by ItemItemTypes value.
		static readonly string[] Types = { "Service", "NonInventory", "OtherCharge", "Inventory", "Subtotal", "Discount", "Payment", "SalesTax", "SalesTaxGroup", "Group" };
		// The layouts, "Field=Path". A service, non-inventory or other charge item is either sold or
		// bought (SalesOrPurchase) or sold and bought (SalesAndPurchase).
		static readonly string[] SalesOrPurchase = { "Parent=ParentRef", "SalesTaxCode=SalesTaxCodeRef", "Description=SalesOrPurchase/Desc",
			"Price=SalesOrPurchase/Price", "PricePercent=SalesOrPurchase/PricePercent", "Account=SalesOrPurchase/AccountRef" };
		static readonly string[] SalesAndPurchase = { "Parent=ParentRef", "SalesTaxCode=SalesTaxCodeRef", "Description=SalesAndPurchase/SalesDesc",
			"Price=SalesAndPurchase/SalesPrice", "Account=SalesAndPurchase/IncomeAccountRef", "PurchaseDescription=SalesAndPurchase/PurchaseDesc",
			"PurchaseCost=SalesAndPurchase/PurchaseCost", "PurchaseExpenseAccount=SalesAndPurchase/ExpenseAccountRef",
			"PurchasePreferredVendor=SalesAndPurchase/PrefVendorRef" };
		// The other types' layouts, by type.
		static readonly string[][] Layouts = { null, null, null,
			new[] { "Parent=ParentRef", "SalesTaxCode=SalesTaxCodeRef", "Description=SalesDesc", "Price=SalesPrice", "Account=IncomeAccountRef",
				"PurchaseDescription=PurchaseDesc", "PurchaseCost=PurchaseCost", "PurchaseCOGSAccount=COGSAccountRef",
				"PurchasePreferredVendor=PrefVendorRef", "PurchaseAssetAccount=AssetAccountRef", "InventoryReorderPoint=ReorderPoint",
				"InventoryQuantityOnHand=QuantityOnHand", "InventoryTotalValue=TotalValue" },
			new[] { "Description=ItemDesc" },
			new[] { "Parent=ParentRef", "Description=ItemDesc", "SalesTaxCode=SalesTaxCodeRef", "Price=DiscountRate",
				"PricePercent=DiscountRatePercent", "Account=AccountRef" },
			new[] { "Description=ItemDesc", "Account=DepositToAccountRef" },
			new[] { "Description=ItemDesc", "PricePercent=TaxRate", "PurchasePreferredVendor=TaxVendorRef" },
			new[] { "Description=ItemDesc", "SalesTaxItem=ItemSalesTaxRef" },
			new[] { "Description=ItemDesc", "LineItem=ItemGroupLine" } };
		int type;

		internal ibq40ce(Item owner, ibq40ct sink) : base("ItemService", "ListID", sink,
			"Name", "ParentRef/ListID", "ParentRef/FullName", "ItemDesc", "SalesTaxCodeRef/ListID", "SalesTaxCodeRef/FullName",
			"SalesOrPurchase/Desc", "SalesOrPurchase/Price", "SalesOrPurchase/PricePercent", "SalesOrPurchase/AccountRef/ListID",
			"SalesOrPurchase/AccountRef/FullName", "SalesAndPurchase/SalesDesc", "SalesAndPurchase/SalesPrice",
			"SalesAndPurchase/IncomeAccountRef/ListID", "SalesAndPurchase/IncomeAccountRef/FullName", "SalesAndPurchase/PurchaseDesc",
			"SalesAndPurchase/PurchaseCost", "SalesAndPurchase/ExpenseAccountRef/ListID", "SalesAndPurchase/ExpenseAccountRef/FullName",
			"SalesAndPurchase/PrefVendorRef/ListID", "SalesAndPurchase/PrefVendorRef/FullName", "SalesDesc", "SalesPrice",
			"IncomeAccountRef/ListID", "IncomeAccountRef/FullName", "PurchaseDesc", "PurchaseCost", "COGSAccountRef/ListID",
			"COGSAccountRef/FullName", "PrefVendorRef/ListID", "PrefVendorRef/FullName", "AssetAccountRef/ListID",
			"AssetAccountRef/FullName", "ReorderPoint", "QuantityOnHand", "TotalValue", "DiscountRate", "DiscountRatePercent",
			"AccountRef/ListID", "AccountRef/FullName", "DepositToAccountRef/ListID", "DepositToAccountRef/FullName", "TaxRate",
			"TaxVendorRef/ListID", "TaxVendorRef/FullName", "ItemSalesTaxRef/ListID", "ItemSalesTaxRef/FullName",
			"ItemGroupLine/ItemRef/ListID", "ItemGroupLine/ItemRef/FullName", "ItemGroupLine/Quantity") {}

		/// <summary>Items are queried and given custom fields as Item, whatever their type.</summary>
		protected override string ListName {
			get { return "Item"; }
		}

		/// <summary>The first item Ret aggregate of any type; it makes that type the item's.</summary>
		protected override XmlElement Ret(XmlDocument doc) {
			foreach (XmlElement e in doc.GetElementsByTagName("*")) {
				int t = System.Array.FindIndex(Types, name => e.Name == "Item" + name + "Ret");
				if (t < 0) continue;
				type = t;
				entity = "Item" + Types[t];
				return e;
			}
			return null;
		}

		/// <summary>An inventory item's quantity on hand and total value are given when it is added only.</summary>
		protected override string RequestName(string name, bool mod) {
			return mod && (name == "QuantityOnHand" || name == "TotalValue") ? null : name;
		}

		public override void Reset() {
			type = 0;
			entity = "Item" + Types[0];
			base.Reset();
		}

		static string[] Layout(int type, bool purchase) {
			return type < 3 ? (purchase ? SalesAndPurchase : SalesOrPurchase) : Layouts[type];
		}

		string[] Layout() {
			return Layout(type, record["SalesAndPurchase"] != null);
		}

		/// <summary>The path of a field in a layout, or null.</summary>
		static string At(string[] layout, string field) {
			string entry = layout.FirstOrDefault(f => f.StartsWith(field + "="));
			return entry == null ? null : entry.Substring(field.Length + 1);
		}

		/// <summary>
		/// The element path of a field ("Account/ListID": the ListID of the account reference) for the
		/// item's type, or null when the type has none. To be set, a field a type lacks throws, except
		/// a purchase field of a service, non-inventory or other charge item sold or bought only:
		/// that item becomes sold and bought.
		/// </summary>
		string Path(string field, bool set) {
			int slash = field.IndexOf('/');
			string name = slash < 0 ? field : field.Substring(0, slash);
			string at = At(Layout(), name);
			if (at == null && set) {
				if (type >= 3 || At(SalesAndPurchase, name) == null) throw new ibq40d8("An item of type " + Types[type] + " has no " + name + ".");
				Move(type, true);
				at = At(SalesAndPurchase, name);
			}
			return at == null ? null : at + (slash < 0 ? "" : field.Substring(slash));
		}

		/// <summary>
		/// Makes newType the item's type, its fields moved to where that type keeps them (a service,
		/// non-inventory or other charge item keeps them in SalesAndPurchase when purchase, or when
		/// one of them is a purchase field); the fields and lines the type lacks are dropped.
		/// </summary>
		void Move(int newType, bool purchase) {
			string[] from = Layout();
			Dictionary<string, string> values = new Dictionary<string, string>();
			foreach (string f in from) {
				string name = f.Substring(0, f.IndexOf('=')), path = At(from, name);
				if (name == "LineItem" || name == "SalesTaxItem") {
					SetLines(path, 0);
				} else {
					values[name] = Read(path);
					Write(path, "");
				}
			}
			purchase |= newType < 3 && values.Any(v => v.Value != "" && At(SalesOrPurchase, v.Key) == null);
			type = newType;
			entity = "Item" + Types[newType];
			XmlElement renamed = record.OwnerDocument.CreateElement(entity + "Ret");
			while (record.HasChildNodes) renamed.AppendChild(record.FirstChild);
			record = renamed;
			string[] to = Layout(newType, purchase);
			foreach (KeyValuePair<string, string> v in values) {
				string path = At(to, v.Key);
				if (path != null) Write(path, v.Value);
			}
		}

		ibq40n Field(string field) {
			string path = Path(field, false);
			return ibq40n.a(path == null ? "" : Read(path));
		}

		void SetField(string field, ibq40n value) {
			string path = Path(field, !string.IsNullOrEmpty(JString.Unwrap(value)));
			if (path != null) SetText(path, value);
		}

		int FieldInt(string field) {
			string path = Path(field, false);
			return path == null ? 0 : ReadInt(path);
		}

		void SetFieldInt(string field, int value) {
			string path = Path(field, value != 0);
			if (path != null) WriteInt(path, value);
		}

		int Count(string lines) {
			string path = Path(lines, false);
			return path == null ? 0 : Lines(path);
		}

		void SetCount(string lines, int count) {
			string path = Path(lines, count != 0);
			if (path != null) SetLines(path, count);
		}

		/// <summary>The path of a field of the line at index i (lines of a type that has none throw).</summary>
		string Line(string lines, int i, string field) {
			return Path(lines, true) + "[" + i + "]/" + field;
		}

		// AccountId
		public ibq40n m() { return Field("Account/ListID"); }
		public void t(ibq40n value) { SetField("Account/ListID", value); }

		// AccountName
		public ibq40n ac() { return Field("Account/FullName"); }
		public void f(ibq40n value) { SetField("Account/FullName", value); }

		// Description
		public ibq40n v() { return Field("Description"); }
		public void j(ibq40n value) { SetField("Description", value); }

		// InventoryQuantityOnHand
		public int o() { return FieldInt("InventoryQuantityOnHand"); }
		public void g(int value) { SetFieldInt("InventoryQuantityOnHand", value); }

		// InventoryReorderPoint
		public int c() { return FieldInt("InventoryReorderPoint"); }
		public void l(int value) { SetFieldInt("InventoryReorderPoint", value); }

		// InventoryTotalValue
		public int g() { return FieldInt("InventoryTotalValue"); }
		public void a(int value) { SetFieldInt("InventoryTotalValue", value); }

		// ItemName
		public ibq40n h() { return Text("Name"); }
		public void k(ibq40n value) { SetText("Name", value); }

		// ItemType
		public int e() { return type; }
		public void e(int value) {
			if (value < 0 || value >= Types.Length) throw new ibq40d8("Unknown ItemType " + value + ".");
			if (value != type) Move(value, false);
		}

		// LineItemCount
		public int t() { return Count("LineItem"); }
		public void b(int value) { SetCount("LineItem", value); }

		// LineItemId[i]
		public ibq40n d(int i) { return Text(Line("LineItem", i, "ItemRef/ListID")); }
		public void b(int i, ibq40n value) { SetText(Line("LineItem", i, "ItemRef/ListID"), value); }

		// LineItemName[i]
		public ibq40n h(int i) { return Text(Line("LineItem", i, "ItemRef/FullName")); }
		public void a(int i, ibq40n value) { SetText(Line("LineItem", i, "ItemRef/FullName"), value); }

		// LineItemQuantity[i]
		public int j(int i) { return ReadInt(Line("LineItem", i, "Quantity")); }
		public void a(int i, int value) { WriteInt(Line("LineItem", i, "Quantity"), value); }

		// ParentId
		public ibq40n af() { return Field("Parent/ListID"); }
		public void h(ibq40n value) { SetField("Parent/ListID", value); }

		// ParentName
		public ibq40n z() { return Field("Parent/FullName"); }
		public void m(ibq40n value) { SetField("Parent/FullName", value); }

		// Price
		public int w() { return FieldInt("Price"); }
		public void i(int value) { SetFieldInt("Price", value); }

		// PricePercent
		public int q() { return FieldInt("PricePercent"); }
		public void k(int value) { SetFieldInt("PricePercent", value); }

		// PurchaseAssetAccountId
		public ibq40n x() { return Field("PurchaseAssetAccount/ListID"); }
		public void s(ibq40n value) { SetField("PurchaseAssetAccount/ListID", value); }

		// PurchaseAssetAccountName
		public ibq40n y() { return Field("PurchaseAssetAccount/FullName"); }
		public void u(ibq40n value) { SetField("PurchaseAssetAccount/FullName", value); }

		// PurchaseCOGSAccountId
		public ibq40n k() { return Field("PurchaseCOGSAccount/ListID"); }
		public void l(ibq40n value) { SetField("PurchaseCOGSAccount/ListID", value); }

		// PurchaseCOGSAccountName
		public ibq40n d() { return Field("PurchaseCOGSAccount/FullName"); }
		public void d(ibq40n value) { SetField("PurchaseCOGSAccount/FullName", value); }

		// PurchaseCost
		public int l() { return FieldInt("PurchaseCost"); }
		public void c(int value) { SetFieldInt("PurchaseCost", value); }

		// PurchaseDescription
		public ibq40n j() { return Field("PurchaseDescription"); }
		public void i(ibq40n value) { SetField("PurchaseDescription", value); }

		// PurchaseExpenseAccountId
		public ibq40n p() { return Field("PurchaseExpenseAccount/ListID"); }
		public void r(ibq40n value) { SetField("PurchaseExpenseAccount/ListID", value); }

		// PurchaseExpenseAccountName
		public ibq40n n() { return Field("PurchaseExpenseAccount/FullName"); }
		public void o(ibq40n value) { SetField("PurchaseExpenseAccount/FullName", value); }

		// PurchasePreferredVendorId
		public ibq40n u() { return Field("PurchasePreferredVendor/ListID"); }
		public void n(ibq40n value) { SetField("PurchasePreferredVendor/ListID", value); }

		// PurchasePreferredVendorName
		public ibq40n r() { return Field("PurchasePreferredVendor/FullName"); }
		public void g(ibq40n value) { SetField("PurchasePreferredVendor/FullName", value); }

		// RefId (read only)
		public ibq40n aa() { return Text("ListID"); }

		// SalesTaxCodeId
		public ibq40n s() { return Field("SalesTaxCode/ListID"); }
		public void q(ibq40n value) { SetField("SalesTaxCode/ListID", value); }

		// SalesTaxCodeName
		public ibq40n f() { return Field("SalesTaxCode/FullName"); }
		public void e(ibq40n value) { SetField("SalesTaxCode/FullName", value); }

		// SalesTaxItemCount
		public int i() { return Count("SalesTaxItem"); }
		public void m(int value) { SetCount("SalesTaxItem", value); }

		// SalesTaxItemId[i]
		public ibq40n n(int i) { return Text(Line("SalesTaxItem", i, "ListID")); }
		public void c(int i, ibq40n value) { SetText(Line("SalesTaxItem", i, "ListID"), value); }

		// SalesTaxItemName[i]
		public ibq40n f(int i) { return Text(Line("SalesTaxItem", i, "FullName")); }
		public void d(int i, ibq40n value) { SetText(Line("SalesTaxItem", i, "FullName"), value); }
	}
}
