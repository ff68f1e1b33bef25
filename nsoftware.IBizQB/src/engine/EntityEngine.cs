using System;
using System.Linq;
using System.Xml;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>
	/// The engine of an entity component (Customer, Employee, Item, Vendor, Salesreceipt). A derived
	/// engine names its entity, its id element (ListID for a list entity, TxnID for a transaction) and
	/// the element paths its properties set, in qbXML order ("Name", "CustomerTypeRef/ListID", ...;
	/// a line's fields once, e.g. "Earnings/Rate"), and maps each property to its path in the
	/// record. Add and Update send those paths from the record, queries and answers fill the record.
	/// The members under the names the component files use are at the end.
	/// </summary>
	internal abstract class EntityEngine : QBEngine {
		readonly ibq40ap sink;
		readonly string idName, kind;
		readonly string[] paths;

		protected EntityEngine(string entity, string idName, ibq40ap sink, params string[] paths) : base(entity) {
			this.sink = sink;
			this.idName = idName;
			this.paths = paths;
			kind = idName.Substring(0, idName.Length - 2);
		}

		protected override void FireError(int errorCode, string description) {
			sink.b(errorCode, ibq40n.a(description));
		}

		protected override void FireStatus(string message) {
			sink.a(ibq40n.a(message));
		}

		protected override void FireWarning(int code, string description) {
			sink.a(code, ibq40n.a(description));
		}

		/// <summary>A property's text, at its path in the record.</summary>
		protected ibq40n Text(string path) {
			return ibq40n.a(Read(path));
		}

		protected void SetText(string path, ibq40n value) {
			Write(path, JString.Unwrap(value));
		}

		/// <summary>The name a record element has in an Add or Mod request (null: it is not sent); the same unless a derived engine says otherwise.</summary>
		protected virtual string RequestName(string name, bool mod) {
			return name;
		}

		/// <summary>The name queries and custom fields know the entity by; the entity's unless a derived engine says otherwise.</summary>
		protected virtual string ListName {
			get { return entity; }
		}

		/// <summary>Adds the object to QuickBooks from its properties; the answer fills them.</summary>
		public void Add() {
			Take(Send(Within(entity + "AddRq", Aggregate(false))));
		}

		/// <summary>Sends the properties of the object last added or got to QuickBooks; the answer fills them.</summary>
		public void Update() {
			Take(Send(Within(entity + "ModRq", Aggregate(true))));
		}

		/// <summary>Deletes the object last added or got from QuickBooks, and empties the properties.</summary>
		public void Delete() {
			XmlElement rq = Request(kind + "DelRq");
			Append(rq, kind + "DelType", entity);
			Append(rq, idName, Read(idName));
			Send(rq);
			Clear();
		}

		/// <summary>Empties the properties and fills them with the object of this id; they stay empty when QuickBooks has none.</summary>
		public void Get(JString id) {
			Query(idName, JString.Unwrap(id));
		}

		/// <summary>As Get, by full name.</summary>
		public void GetByName(JString fullName) {
			Query("FullName", JString.Unwrap(fullName));
		}

		void Query(string by, string value) {
			Clear();
			XmlElement rq = Request(ListName + "QueryRq");
			Append(rq, by, value);
			// Asks for a transaction's lines, which QuickBooks leaves out unless asked, and for the custom fields.
			if (kind == "Txn") Append(rq, "IncludeLineItems", "true");
			Append(rq, "OwnerID", "0");
			Take(Send(rq));
		}

		/// <summary>The value of a custom field of the object, as QuickBooks last gave it; "" when it has none.</summary>
		public JString GetCustomField(JString fieldName) {
			XmlElement field = CustomField(JString.Unwrap(fieldName));
			return JString.Wrap(field == null ? "" : field["DataExtValue"].InnerText);
		}

		/// <summary>Sets a custom field of the object in QuickBooks (the object must be there: added or got).</summary>
		public void SetCustomField(JString fieldName, JString fieldValue) {
			string name = JString.Unwrap(fieldName);
			XmlElement rq = Request("DataExtModRq");
			XmlElement mod = Append(rq, "DataExtMod", null);
			Append(mod, "OwnerID", "0");
			Append(mod, "DataExtName", name);
			Append(mod, kind + "DataExtType", ListName);
			Append(kind == "List" ? Append(mod, "ListObjRef", null) : mod, idName, Read(idName));
			Append(mod, "DataExtValue", JString.Unwrap(fieldValue));
			XmlNode field = record.OwnerDocument.ImportNode(Send(rq)["DataExtRet"], true);
			XmlElement old = CustomField(name);
			if (old != null) record.ReplaceChild(field, old);
			else record.AppendChild(field);
		}

		XmlElement CustomField(string name) {
			return Children(record, "DataExtRet").FirstOrDefault(f => f["DataExtName"].InnerText == name);
		}

		public JString GetQBAddRequestAggregate() {
			return JString.Wrap(Aggregate(false).OuterXml);
		}

		public JString GetQBUpdateRequestAggregate() {
			return JString.Wrap(Aggregate(true).OuterXml);
		}

		/// <summary>The object as XML: its Ret aggregate, as AXMImport takes it.</summary>
		public JString AXMExport() {
			return JString.Wrap(record.OuterXml);
		}

		/// <summary>Fills the properties from XML holding the entity's Ret aggregate.</summary>
		public void AXMImport(JString xmlData) {
			Load(JString.Unwrap(xmlData) ?? "");
		}

		/// <summary>
		/// Commits the object as the web connector does: its Add (its Update once it has an id) goes
		/// to QuickBooks as the message QBRequestId names (a new id when it is empty), and its outcome
		/// is read later with CheckRequestStatus.
		/// </summary>
		public void WebExport() {
			bool mod = Read(idName) != "";
			Post(Within(entity + (mod ? "ModRq" : "AddRq"), Aggregate(mod)));
		}

		/// <summary>The Ret aggregate in QuickBooks' answer becomes the record and QBResponseAggregate.</summary>
		void Take(XmlElement rs) {
			XmlElement ret = rs.SelectSingleNode("*") as XmlElement;
			if (ret != null) SetQBResponseAggregate(JString.Wrap(ret.OuterXml));
		}

		static XmlElement Within(string name, XmlElement aggregate) {
			XmlElement rq = Request(name);
			rq.AppendChild(rq.OwnerDocument.ImportNode(aggregate, true));
			return rq;
		}

		/// <summary>The Add or Mod aggregate (e.g. CustomerAdd): the record's elements that the paths name, in their order.</summary>
		XmlElement Aggregate(bool mod) {
			XmlElement a = Request(entity + (mod ? "Mod" : "Add"));
			if (mod) {
				Append(a, idName, Read(idName));
				Append(a, "EditSequence", Read("EditSequence"));
			}
			Copy(record, a, "", mod);
			return a;
		}

		void Copy(XmlElement from, XmlElement to, string prefix, bool mod) {
			foreach (XmlElement e in from.ChildNodes.OfType<XmlElement>().Where(c => Rank(prefix + c.Name) >= 0).OrderBy(c => Rank(prefix + c.Name)).ToList()) {
				string name = RequestName(e.Name, mod);
				if (name == null) continue;
				XmlElement copy = Append(to, name, null);
				if (Array.IndexOf(paths, prefix + e.Name) >= 0) copy.InnerXml = e.InnerXml;
				else Copy(e, copy, prefix + e.Name + "/", mod);
			}
		}

		protected virtual int Rank(string path) {
			return Array.FindIndex(paths, p => p == path || p.StartsWith(path + "/"));
		}

		static ibq40n N(JString s) {
			return ibq40n.a(JString.Unwrap(s));
		}

		// The members under the names the Customer, Employee, Item, Vendor and Salesreceipt files use.
		public void b(ibq40n id) { Get(id); }
		public void c(ibq40n fullName) { GetByName(fullName); }
		public void ah() { Add(); }
		public void ai() { Update(); }
		public void a7() { Delete(); }
		public ibq40n al(ibq40n fieldName) { return N(GetCustomField(fieldName)); }
		public void b(ibq40n fieldName, ibq40n fieldValue) { SetCustomField(fieldName, fieldValue); }
		public ibq40n az() { return N(GetQBAddRequestAggregate()); }
		public ibq40n a3() { return N(GetQBUpdateRequestAggregate()); }
		public ibq40n a6() { return N(GetQBResponseAggregate()); }
		public void da(ibq40n value) { SetQBResponseAggregate(value); }
		public ibq40n ad() { return N(AXMExport()); }
		public void am(ibq40n xmlData) { AXMImport(xmlData); }
		public void a4() { WebExport(); }
		public ibq40n ar(ibq40n requestId) { return N(CheckRequestStatus(requestId)); }
		public ibq40n bj(ibq40n configurationString) { return N(Config(configurationString)); }
		public ibq40n b0() { return N(GetQBConnectionString()); }
		public void au(ibq40n value) { SetQBConnectionString(value); }
		public int bn() { return GetQBConnectionMode(); }
		public void an(int value) { SetQBConnectionMode(value); }
		public ibq40n bg() { return N(GetQBRequestId()); }
		public void at(ibq40n value) { SetQBRequestId(value); }
		public ibq40n bx() { return N(GetQBXMLVersion()); }
		public void aj(ibq40n value) { SetQBXMLVersion(value); }
		public ibq40n bl() { return N(GetQBOpenCompanyFile()); }
		public void bz() { OpenQBConnection(); }
		public void b2() { CloseQBConnection(); }
		public void c9() { Reset(); }
		public bool cz() { return IgnoreEventErrors(); }
	}
}
