using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using nsoftware.IBizQB;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>
	/// Objsearch's engine: a qbXML query (e.g. CustomerQueryRq) made from the search criteria, the Ret
	/// aggregates of QuickBooks' answer its results. The criteria left at their defaults, and those that
	/// don't apply to the query (a name filter to a transaction, a RefNumber to a list), are left out.
	/// With MaxResults a search runs as a qbXML iterator: QuickBooks answers MaxResults results at a time
	/// and counts those left, GetNextResults asks for the next ones. An iterator lives as long as the
	/// session with QuickBooks, so a search opens one (unless one is open) and closes it with the last results.
	/// </summary>
	internal class ObjsearchCore : QBEngine {
		// The queries, by ObjsearchQueryTypes: the lists up to FirstTransaction, then the transactions.
		static readonly string[] Queries = { "Customer", "Employee", "Item", "Vendor", "SalesReceipt", "Invoice", "Bill" };
		const int FirstTransaction = 4;
		// The item queries, by ObjsearchItemTypes.
		static readonly string[] ItemQueries = { "Item", "ItemService", "ItemNonInventory", "ItemOtherCharge", "ItemInventory",
			"ItemSubtotal", "ItemDiscount", "ItemPayment", "ItemSalesTax", "ItemSalesTaxGroup", "ItemGroup" };
		static readonly string[] ActiveStatuses = { "ActiveOnly", "InactiveOnly", "All" };
		static readonly string[] PaidStatuses = { "All", "PaidOnly", "NotPaidOnly" };
		static readonly string[] Texts = { "AccountName", "EntityName", "ModifiedDateEnd", "ModifiedDateStart", "NameContains",
			"NameEndsWith", "NameRangeEnd", "NameRangeStart", "NameStartsWith", "RefNumber", "RefNumberContains",
			"RefNumberEndsWith", "RefNumberRangeEnd", "RefNumberRangeStart", "RefNumberStartsWith", "SpecialQueryType",
			"TransactionDateEnd", "TransactionDateStart" };

		readonly IObjsearchSink sink;
		// The text criteria, by property name.
		readonly Dictionary<string, string> criteria = new Dictionary<string, string>();
		int queryType, itemType, activeStatus, paidStatus, maxResults, balanceMinimum, balanceMaximum;
		bool includeLineItems, includeLinkedTxns;
		// The results of the last search, and what continues it: its query, QuickBooks' iterator and the count left.
		List<XmlElement> results;
		string query, iteratorId;
		int remaining;
		// Whether the search opened the session its iterator lives in.
		bool ownSession;

		internal ObjsearchCore(Objsearch owner, IObjsearchSink sink) : base("") {
			this.sink = sink;
			Defaults();
		}

		void Defaults() {
			foreach (string name in Texts) criteria[name] = "";
			queryType = itemType = activeStatus = paidStatus = maxResults = balanceMinimum = balanceMaximum = 0;
			includeLineItems = true;
			includeLinkedTxns = false;
			results = new List<XmlElement>();
			query = iteratorId = null;
			remaining = 0;
			ownSession = false;
		}

		protected override void FireError(int errorCode, string description) {
			sink.ReportError(errorCode, JString.Wrap(description));
		}

		protected override void FireStatus(string message) {
			sink.ReportStatus(JString.Wrap(message));
		}

		protected override void FireWarning(int code, string description) {
			sink.ReportWarning(code, JString.Wrap(description));
		}

		/// <summary>Also empties the criteria and the results.</summary>
		public override void Reset() {
			base.Reset();
			Defaults();
		}

		/// <summary>
		/// Queries QuickBooks with the criteria; the results replace those of the last search.
		/// SpecialQueryType, when given, names the list to query (e.g. ItemService: ItemServiceQueryRq)
		/// in place of QueryType and ItemType.
		/// </summary>
		public void Search() {
			EndIteration();
			results = new List<XmlElement>();
			remaining = 0;
			string special = criteria["SpecialQueryType"];
			query = special != "" ? special : Queries[queryType] == "Item" ? ItemQueries[itemType] : Queries[queryType];
			XmlElement rq = Request(query + "QueryRq");
			if (special == "" && queryType >= FirstTransaction) TransactionCriteria(rq);
			else ListCriteria(rq);
			if (rq.HasAttribute("iterator") && !Connected) {
				OpenQBConnection();
				ownSession = true;
			}
			Fetch(rq);
		}

		/// <summary>Replaces the results with the next ones of the search, if it has more.</summary>
		public void GetNextResults() {
			if (iteratorId == null) return;
			XmlElement rq = Request(query + "QueryRq");
			rq.SetAttribute("iterator", "Continue");
			rq.SetAttribute("iteratorID", iteratorId);
			Append(rq, "MaxReturned", Number(maxResults));
			Fetch(rq);
		}

		void Fetch(XmlElement rq) {
			XmlElement rs;
			try {
				rs = Send(rq);
			} catch {
				EndIteration();
				throw;
			}
			// One TotalBalanceFilter holds one bound: with both, QuickBooks applies the minimum and the maximum is applied here.
			results = rs.ChildNodes.OfType<XmlElement>().Where(r => balanceMinimum == 0 || balanceMaximum == 0 || Balance(r) <= balanceMaximum).ToList();
			int.TryParse(rs.GetAttribute("iteratorRemainingCount"), NumberStyles.Integer, CultureInfo.InvariantCulture, out remaining);
			iteratorId = remaining > 0 ? rs.GetAttribute("iteratorID") : null;
			if (iteratorId == null) EndIteration();
		}

		void EndIteration() {
			iteratorId = null;
			if (!ownSession) return;
			ownSession = false;
			CloseQBConnection();
		}

		static decimal Balance(XmlElement ret) {
			XmlElement balance = ret["TotalBalance"] ?? ret["Balance"];
			return balance == null ? 0 : decimal.Parse(balance.InnerText, CultureInfo.InvariantCulture);
		}

		/// <summary>MaxResults as qbXML's MaxReturned of an iterator's first request.</summary>
		void Limit(XmlElement rq) {
			if (maxResults <= 0) return;
			rq.SetAttribute("iterator", "Start");
			Append(rq, "MaxReturned", Number(maxResults));
		}

		void ListCriteria(XmlElement rq) {
			Limit(rq);
			if (activeStatus != 0) Append(rq, "ActiveStatus", ActiveStatuses[activeStatus]);
			if (criteria["ModifiedDateStart"] != "") Append(rq, "FromModifiedDate", criteria["ModifiedDateStart"]);
			if (criteria["ModifiedDateEnd"] != "") Append(rq, "ToModifiedDate", criteria["ModifiedDateEnd"]);
			Match(rq, "Name", "NameFilter", "NameRangeFilter", "FromName", "ToName");
			if (balanceMinimum != 0 || balanceMaximum != 0) {
				XmlElement filter = Append(rq, "TotalBalanceFilter", null);
				Append(filter, "Operator", balanceMinimum != 0 ? "GreaterThanEqual" : "LessThanEqual");
				Append(filter, "Amount", Number(balanceMinimum != 0 ? balanceMinimum : balanceMaximum));
			}
		}

		/// <summary>An exact RefNumber stands alone; the other criteria narrow the transactions together.</summary>
		void TransactionCriteria(XmlElement rq) {
			if (criteria["RefNumber"] != "") {
				Append(rq, "RefNumber", criteria["RefNumber"]);
			} else {
				Limit(rq);
				if (Range(rq, "ModifiedDateRangeFilter", "FromModifiedDate", "ModifiedDateStart", "ToModifiedDate", "ModifiedDateEnd")
					&& criteria["TransactionDateStart"] + criteria["TransactionDateEnd"] != "")
					throw new ibq40d8("A search takes a modified date range or a transaction date range, not both.");
				Range(rq, "TxnDateRangeFilter", "FromTxnDate", "TransactionDateStart", "ToTxnDate", "TransactionDateEnd");
				if (criteria["EntityName"] != "") Append(Append(rq, "EntityFilter", null), "FullName", criteria["EntityName"]);
				if (criteria["AccountName"] != "") Append(Append(rq, "AccountFilter", null), "FullName", criteria["AccountName"]);
				Match(rq, "RefNumber", "RefNumberFilter", "RefNumberRangeFilter", "FromRefNumber", "ToRefNumber");
				if (paidStatus != 0) Append(rq, "PaidStatus", PaidStatuses[paidStatus]);
			}
			if (includeLineItems) Append(rq, "IncludeLineItems", "true");
			if (includeLinkedTxns) Append(rq, "IncludeLinkedTxns", "true");
		}

		/// <summary>
		/// The filter on a name or RefNumber: one of its Contains, StartsWith and EndsWith criteria (a
		/// match filter), or its range; qbXML takes only one.
		/// </summary>
		void Match(XmlElement rq, string property, string filter, string rangeFilter, string from, string to) {
			List<string> matches = new[] { "StartsWith", "Contains", "EndsWith" }.Where(m => criteria[property + m] != "").ToList();
			bool range = criteria[property + "RangeStart"] + criteria[property + "RangeEnd"] != "";
			if (matches.Count + (range ? 1 : 0) > 1)
				throw new ibq40d8("Only one of " + property + "Contains, " + property + "StartsWith, " + property + "EndsWith and a " + property + " range can be given.");
			if (matches.Count == 1) {
				XmlElement f = Append(rq, filter, null);
				Append(f, "MatchCriterion", matches[0]);
				Append(f, property, criteria[property + matches[0]]);
			}
			Range(rq, rangeFilter, from, property + "RangeStart", to, property + "RangeEnd");
		}

		/// <summary>Appends a range filter when either bound is given, and says whether it did.</summary>
		bool Range(XmlElement rq, string filter, string from, string fromProperty, string to, string toProperty) {
			if (criteria[fromProperty] + criteria[toProperty] == "") return false;
			XmlElement f = Append(rq, filter, null);
			if (criteria[fromProperty] != "") Append(f, from, criteria[fromProperty]);
			if (criteria[toProperty] != "") Append(f, to, criteria[toProperty]);
			return true;
		}

		static string Number(int value) {
			return value.ToString(CultureInfo.InvariantCulture);
		}

		static int Check(int value, int count, string property) {
			if (value < 0 || value >= count) throw new ibq40d8("Invalid value " + value + " for " + property + ".");
			return value;
		}

		JString Get(string property) {
			return JString.Wrap(criteria[property]);
		}

		void Set(string property, JString value) {
			criteria[property] = JString.Unwrap(value) ?? "";
		}

		XmlElement Result(int index) {
			if (index < 0 || index >= results.Count) throw new ibq40d8("Index " + index + " is out of range: there are " + results.Count + " results.");
			return results[index];
		}

		public int GetResultCount() { return results.Count; }
		public int GetRemainingResults() { return remaining; }
		public JString GetResultAggregate(int index) { return JString.Wrap(Result(index).OuterXml); }
		/// <summary>The id of a result: a list object's ListID, a transaction's TxnID.</summary>
		public JString GetResultId(int index) {
			XmlElement id = Result(index)["ListID"] ?? Result(index)["TxnID"];
			return JString.Wrap(id == null ? "" : id.InnerText);
		}

		public int GetQueryType() { return queryType; }
		public void SetQueryType(int value) { queryType = Check(value, Queries.Length, "QueryType"); }
		public int GetItemType() { return itemType; }
		public void SetItemType(int value) { itemType = Check(value, ItemQueries.Length, "ItemType"); }
		public int GetActiveStatus() { return activeStatus; }
		public void SetActiveStatus(int value) { activeStatus = Check(value, ActiveStatuses.Length, "ActiveStatus"); }
		public int GetPaidStatus() { return paidStatus; }
		public void SetPaidStatus(int value) { paidStatus = Check(value, PaidStatuses.Length, "PaidStatus"); }
		public int GetMaxResults() { return maxResults; }
		public void SetMaxResults(int value) { maxResults = value; }
		public int GetTotalBalanceMinimum() { return balanceMinimum; }
		public void SetTotalBalanceMinimum(int value) { balanceMinimum = value; }
		public int GetTotalBalanceMaximum() { return balanceMaximum; }
		public void SetTotalBalanceMaximum(int value) { balanceMaximum = value; }
		public bool GetIncludeLineItems() { return includeLineItems; }
		public void SetIncludeLineItems(bool value) { includeLineItems = value; }
		public bool GetIncludeLinkedTxns() { return includeLinkedTxns; }
		public void SetIncludeLinkedTxns(bool value) { includeLinkedTxns = value; }

		public JString GetAccountName() { return Get("AccountName"); }
		public void SetAccountName(JString value) { Set("AccountName", value); }
		public JString GetEntityName() { return Get("EntityName"); }
		public void SetEntityName(JString value) { Set("EntityName", value); }
		public JString GetModifiedDateEnd() { return Get("ModifiedDateEnd"); }
		public void SetModifiedDateEnd(JString value) { Set("ModifiedDateEnd", value); }
		public JString GetModifiedDateStart() { return Get("ModifiedDateStart"); }
		public void SetModifiedDateStart(JString value) { Set("ModifiedDateStart", value); }
		public JString GetNameContains() { return Get("NameContains"); }
		public void SetNameContains(JString value) { Set("NameContains", value); }
		public JString GetNameEndsWith() { return Get("NameEndsWith"); }
		public void SetNameEndsWith(JString value) { Set("NameEndsWith", value); }
		public JString GetNameRangeEnd() { return Get("NameRangeEnd"); }
		public void SetNameRangeEnd(JString value) { Set("NameRangeEnd", value); }
		public JString GetNameRangeStart() { return Get("NameRangeStart"); }
		public void SetNameRangeStart(JString value) { Set("NameRangeStart", value); }
		public JString GetNameStartsWith() { return Get("NameStartsWith"); }
		public void SetNameStartsWith(JString value) { Set("NameStartsWith", value); }
		public JString GetRefNumber() { return Get("RefNumber"); }
		public void SetRefNumber(JString value) { Set("RefNumber", value); }
		public JString GetRefNumberContains() { return Get("RefNumberContains"); }
		public void SetRefNumberContains(JString value) { Set("RefNumberContains", value); }
		public JString GetRefNumberEndsWith() { return Get("RefNumberEndsWith"); }
		public void SetRefNumberEndsWith(JString value) { Set("RefNumberEndsWith", value); }
		public JString GetRefNumberRangeEnd() { return Get("RefNumberRangeEnd"); }
		public void SetRefNumberRangeEnd(JString value) { Set("RefNumberRangeEnd", value); }
		public JString GetRefNumberRangeStart() { return Get("RefNumberRangeStart"); }
		public void SetRefNumberRangeStart(JString value) { Set("RefNumberRangeStart", value); }
		public JString GetRefNumberStartsWith() { return Get("RefNumberStartsWith"); }
		public void SetRefNumberStartsWith(JString value) { Set("RefNumberStartsWith", value); }
		public JString GetSpecialQueryType() { return Get("SpecialQueryType"); }
		public void SetSpecialQueryType(JString value) { Set("SpecialQueryType", value); }
		public JString GetTransactionDateEnd() { return Get("TransactionDateEnd"); }
		public void SetTransactionDateEnd(JString value) { Set("TransactionDateEnd", value); }
		public JString GetTransactionDateStart() { return Get("TransactionDateStart"); }
		public void SetTransactionDateStart(JString value) { Set("TransactionDateStart", value); }
	}
}
