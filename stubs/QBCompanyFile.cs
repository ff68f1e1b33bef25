// Stands in for a QuickBooks company file: the lists of records QuickBooks keeps in it, here in
// memory, and QuickBooks' answers to the qbXML requests its request processor is sent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace Stubs
{
	/// <summary>
	/// A company file: for each entity name (Customer, ...) its records, each the Ret aggregate
	/// QuickBooks answers with (e.g. CustomerRet), and the company's information. The requests of a
	/// qbXML message (entity Add, Mod and Query, ListDel, TxnDel, TxnVoid, DataExtMod, CompanyQuery)
	/// are answered in order by entity name. The response to a message sent with a newMessageSetID
	/// is kept for a later message asking for it by oldMessageSetID.
	/// </summary>
	public class QBCompanyFile
	{
		private readonly Dictionary<string, List<XmlElement>> m_lists = new Dictionary<string, List<XmlElement>>();
		private readonly Dictionary<string, string> m_messageSets = new Dictionary<string, string>();
		// The records each query iterator has left to answer, by iterator id.
		private readonly Dictionary<string, List<XmlElement>> m_iterators = new Dictionary<string, List<XmlElement>>();
		private readonly XmlDocument m_doc = new XmlDocument();
		private int m_lastId, m_lastEdit;

		public QBCompanyFile(string name)
		{
			Name = name;
			Company = m_doc.CreateElement("CompanyRet");
			Child(Company, "CompanyName", System.IO.Path.GetFileNameWithoutExtension(name));
		}

		public string Name { get; }

		/// <summary>
		/// The company's information, as a CompanyQuery answers it: its CompanyRet aggregate. QuickBooks'
		/// user sets it in QuickBooks, not through qbXML, so whoever holds the file may fill it.
		/// </summary>
		public XmlElement Company { get; }

		public string Process(string request)
		{
			lock (this)
			{
				XmlDocument input = new XmlDocument();
				input.LoadXml(request);
				XmlElement set = input.DocumentElement["QBXMLMsgsRq"];
				XmlDocument output = new XmlDocument();
				output.LoadXml("<?xml version=\"1.0\" ?><QBXML><QBXMLMsgsRs /></QBXML>");
				XmlElement answers = output.DocumentElement["QBXMLMsgsRs"];
				string old = set.GetAttribute("oldMessageSetID");
				if (old != "")
				{
					string stored;
					if (m_messageSets.TryGetValue(old, out stored))
						return stored;
					answers.SetAttribute("messageSetStatusCode", "1");
					answers.SetAttribute("messageSetStatusMessage", "No message with the id \"" + old + "\" was received.");
					return output.OuterXml;
				}
				foreach (XmlElement rq in set.ChildNodes.OfType<XmlElement>())
				{
					XmlElement answer = Child(answers, rq.Name.Substring(0, rq.Name.Length - 2) + "Rs", null);
					if (rq.HasAttribute("requestID"))
						answer.SetAttribute("requestID", rq.GetAttribute("requestID"));
					Status(answer, 0, "Info", "Status OK");
					Answer(rq, answer);
					if (answer.GetAttribute("statusSeverity") == "Error" && set.GetAttribute("onError") == "stopOnError")
						break;
				}
				string id = set.GetAttribute("newMessageSetID");
				if (id != "")
					m_messageSets[id] = output.OuterXml;
				return output.OuterXml;
			}
		}

		private void Answer(XmlElement rq, XmlElement answer)
		{
			string name = rq.Name;
			if (name == "ListDelRq" || name == "TxnDelRq")
				Delete(rq, answer);
			else if (name == "TxnVoidRq")
				Void(rq, answer);
			else if (name == "DataExtModRq")
				SetCustomField(rq["DataExtMod"], answer);
			else if (name == "CompanyQueryRq")
				answer.AppendChild(answer.OwnerDocument.ImportNode(Company, true));
			else if (name == "SalesReceiptAddRq")
				AddTransaction("SalesReceipt", rq, answer);
			else if (name.EndsWith("AddRq"))
				Add(name.Substring(0, name.Length - 5), rq, answer);
			else if (name.EndsWith("ModRq"))
				Mod(name.Substring(0, name.Length - 5), rq, answer);
			else if (name.EndsWith("QueryRq"))
				Query(name.Substring(0, name.Length - 7), rq, answer);
			else
				throw new COMException("QuickBooks does not know the request " + name + ".");
		}

		private void Add(string entity, XmlElement rq, XmlElement answer)
		{
			XmlElement add = rq[entity + "Add"];
			string name = Text(add, "Name");
			if (List(entity).Any(r => string.Equals(Text(r, "FullName"), name, StringComparison.OrdinalIgnoreCase)))
			{
				Status(answer, 3100, "Error", "The name \"" + name + "\" of the list element is already in use.");
				return;
			}
			XmlElement ret = m_doc.CreateElement(entity + "Ret");
			Child(ret, "ListID", (0x80000000u + (uint)++m_lastId).ToString("X") + "-1");
			Child(ret, "TimeCreated", Now());
			Child(ret, "TimeModified", Now());
			Child(ret, "EditSequence", (++m_lastEdit).ToString(CultureInfo.InvariantCulture));
			foreach (XmlElement e in add.ChildNodes.OfType<XmlElement>())
			{
				ret.AppendChild(m_doc.ImportNode(e, true));
				if (e.Name == "Name")
					Child(ret, "FullName", name);
				if (e.Name == "OpenBalance")
				{
					Child(ret, "Balance", e.InnerText);
					Child(ret, "TotalBalance", e.InnerText);
				}
			}
			List(entity).Add(ret);
			answer.AppendChild(answer.OwnerDocument.ImportNode(ret, true));
		}

		/// <summary>
		/// Adds a transaction: its lines get ids, and it gets its amounts as Total computes them. A group
		/// line is kept as it is sent, its group's items not added.
		/// </summary>
		private void AddTransaction(string entity, XmlElement rq, XmlElement answer)
		{
			XmlElement add = rq[entity + "Add"];
			XmlElement ret = m_doc.CreateElement(entity + "Ret");
			Child(ret, "TxnID", (++m_lastId).ToString("X") + "-" + m_lastId.ToString(CultureInfo.InvariantCulture));
			Child(ret, "TimeCreated", Now());
			Child(ret, "TimeModified", Now());
			Child(ret, "EditSequence", (++m_lastEdit).ToString(CultureInfo.InvariantCulture));
			Child(ret, "TxnNumber", m_lastId.ToString(CultureInfo.InvariantCulture));
			foreach (XmlElement e in add.ChildNodes.OfType<XmlElement>())
			{
				if (!e.Name.EndsWith("Add"))
				{
					ret.AppendChild(m_doc.ImportNode(e, true));
					continue;
				}
				XmlElement line = Child(ret, e.Name.Substring(0, e.Name.Length - 3) + "Ret", null);
				Child(line, "TxnLineID", (++m_lastId).ToString("X") + "-" + m_lastId.ToString(CultureInfo.InvariantCulture));
				foreach (XmlNode n in e.ChildNodes)
					line.AppendChild(m_doc.ImportNode(n, true));
			}
			if (!Total(entity, ret, answer))
				return;
			List(entity).Add(ret);
			answer.AppendChild(answer.OwnerDocument.ImportNode(ret, true));
		}

		/// <summary>
		/// Gives a transaction's item lines their amounts (quantity, 1 unless given, times rate, unless an
		/// amount is given), and it its Subtotal, its SalesTaxTotal (the lines whose sales tax code is Tax,
		/// taxed at the rate of its sales tax item) and its TotalAmount; false, with the answer's error, when
		/// its sales tax item is not in the company file.
		/// </summary>
		private bool Total(string entity, XmlElement ret, XmlElement answer)
		{
			XmlElement taxRef = ret["ItemSalesTaxRef"];
			decimal rate = 0, subtotal = 0, taxable = 0;
			if (taxRef != null)
			{
				XmlElement tax = Records("ItemSalesTax").FirstOrDefault(r => Text(r, "ListID") == Text(taxRef, "ListID") || string.Equals(Text(r, "FullName"), Text(taxRef, "FullName"), StringComparison.OrdinalIgnoreCase));
				if (tax == null)
				{
					Status(answer, 3140, "Error", "There is an invalid reference to QuickBooks ItemSalesTax \"" + taxRef.InnerText + "\" in the " + entity + ".");
					return false;
				}
				rate = Amount(tax["TaxRate"], 0);
			}
			foreach (XmlElement line in ret.ChildNodes.OfType<XmlElement>().Where(e => e.Name.EndsWith("LineRet")))
			{
				if (line["ItemRef"] == null)
					continue;
				if (line["Amount"] == null)
					Child(line, "Amount", Money(Amount(line["Quantity"], 1) * Amount(line["Rate"], 0)));
				subtotal += Amount(line["Amount"], 0);
				if (Text(line["SalesTaxCodeRef"], "FullName") == "Tax")
					taxable += Amount(line["Amount"], 0);
			}
			decimal salesTax = Math.Round(taxable * rate / 100, 2);
			(ret["Subtotal"] ?? Child(ret, "Subtotal", null)).InnerText = Money(subtotal);
			(ret["SalesTaxTotal"] ?? Child(ret, "SalesTaxTotal", null)).InnerText = Money(salesTax);
			(ret["TotalAmount"] ?? Child(ret, "TotalAmount", null)).InnerText = Money(subtotal + salesTax);
			return true;
		}

		/// <summary>Voids a transaction: QuickBooks keeps it, its amounts zero and its memo marked VOID.</summary>
		private void Void(XmlElement rq, XmlElement answer)
		{
			string entity = Text(rq, "TxnVoidType"), id = Text(rq, "TxnID");
			XmlElement ret = Find(entity, id);
			if (ret == null)
			{
				Status(answer, 3120, "Error", "Object \"" + id + "\" specified in the request cannot be found.");
				return;
			}
			foreach (XmlElement e in ret.SelectNodes("Subtotal|SalesTaxTotal|TotalAmount|*/Amount"))
				e.InnerText = Money(0);
			XmlElement memo = ret["Memo"] ?? Child(ret, "Memo", "");
			memo.InnerText = "VOID: " + memo.InnerText;
			ret["TimeModified"].InnerText = Now();
			ret["EditSequence"].InnerText = (++m_lastEdit).ToString(CultureInfo.InvariantCulture);
			Child(answer, "TxnVoidType", entity);
			Child(answer, "TxnID", id);
		}

		/// <summary>Changes the record of a ListID or TxnID as Replace does; a transaction's amounts are then computed again (Total).</summary>
		private void Mod(string entity, XmlElement rq, XmlElement answer)
		{
			XmlElement mod = rq[entity + "Mod"];
			string key = mod["TxnID"] == null ? "ListID" : "TxnID";
			XmlElement found = Find(entity, Text(mod, key));
			if (found == null)
			{
				Status(answer, 3000, "Error", "The given object ID \"" + Text(mod, key) + "\" in the field \"" + (key == "TxnID" ? "transaction id" : "list id") + "\" is invalid.");
				return;
			}
			if (Text(mod, "EditSequence") != Text(found, "EditSequence"))
			{
				Status(answer, 3200, "Error", "The provided edit sequence \"" + Text(mod, "EditSequence") + "\" is out-of-date.");
				return;
			}
			XmlElement ret = (XmlElement)found.CloneNode(true);
			Replace(ret, mod);
			if (ret["Name"] != null)
				ret["FullName"].InnerText = ret["Name"].InnerText;
			if (key == "TxnID" && !Total(entity, ret, answer))
				return;
			ret["TimeModified"].InnerText = Now();
			ret["EditSequence"].InnerText = (++m_lastEdit).ToString(CultureInfo.InvariantCulture);
			List(entity)[List(entity).IndexOf(found)] = ret;
			answer.AppendChild(answer.OwnerDocument.ImportNode(ret, true));
		}

		/// <summary>
		/// Replaces the elements a Mod names (all of a repeated one) and leaves the others and the ids. A
		/// line Mod (e.g. SalesReceiptLineMod) changes the line of its TxnLineID so, or is a new line when
		/// no line has that id (-1).
		/// </summary>
		private void Replace(XmlElement ret, XmlElement mod)
		{
			foreach (string name in mod.ChildNodes.OfType<XmlElement>().Select(e => e.Name).Where(n => n != "ListID" && n != "TxnID" && n != "TxnLineID" && n != "EditSequence").Distinct().ToList())
			{
				string retName = name.EndsWith("Mod") ? name.Substring(0, name.Length - 3) + "Ret" : name;
				List<XmlElement> olds = ret.ChildNodes.OfType<XmlElement>().Where(e => e.Name == retName).ToList();
				foreach (XmlElement e in mod.ChildNodes.OfType<XmlElement>().Where(e => e.Name == name))
				{
					if (retName == name)
					{
						ret.InsertBefore(m_doc.ImportNode(e, true), olds.FirstOrDefault());
						continue;
					}
					XmlElement line = (XmlElement)(olds.FirstOrDefault(o => Text(o, "TxnLineID") == Text(e, "TxnLineID")) ?? m_doc.CreateElement(retName)).CloneNode(true);
					if (line["TxnLineID"] == null)
						Child(line, "TxnLineID", (++m_lastId).ToString("X") + "-" + m_lastId.ToString(CultureInfo.InvariantCulture));
					Replace(line, e);
					ret.InsertBefore(line, olds.FirstOrDefault());
				}
				foreach (XmlElement e in olds)
					ret.RemoveChild(e);
			}
		}

		/// <summary>
		/// The records named by ListID, FullName or TxnID, or else those its filters let through (only
		/// the active ones unless it says otherwise); at most MaxReturned of them, the rest left to its
		/// iterator. A transaction's lines only when the query includes them, the custom fields only
		/// when it gives an OwnerID.
		/// </summary>
		private void Query(string entity, XmlElement rq, XmlElement answer)
		{
			List<XmlElement> found = new List<XmlElement>();
			foreach (XmlElement key in rq.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "ListID" || e.Name == "FullName" || e.Name == "TxnID"))
			{
				XmlElement ret = Records(entity).FirstOrDefault(r => string.Equals(Text(r, key.Name), key.InnerText, key.Name == "FullName" ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
				if (ret == null)
				{
					Status(answer, 500, "Error", "There is no " + entity + " with the " + key.Name + " \"" + key.InnerText + "\" in the company file.");
					return;
				}
				found.Add(ret);
			}
			string iterator = rq.GetAttribute("iterator"), iteratorId = rq.GetAttribute("iteratorID");
			if (iterator == "Continue" && !m_iterators.TryGetValue(iteratorId, out found))
			{
				Status(answer, 3170, "Error", "The iterator \"" + iteratorId + "\" is not valid.");
				return;
			}
			if (iterator != "Continue" && rq["ListID"] == null && rq["FullName"] == null && rq["TxnID"] == null)
				found.AddRange(Records(entity).Where(r => Fits(r, rq)));
			int max;
			List<XmlElement> rest = int.TryParse(Text(rq, "MaxReturned"), out max) ? found.Skip(max).ToList() : new List<XmlElement>();
			found = found.Take(found.Count - rest.Count).ToList();
			if (iterator != "")
			{
				if (iterator == "Start")
					iteratorId = Guid.NewGuid().ToString("B");
				m_iterators[iteratorId] = rest;
				answer.SetAttribute("iteratorRemainingCount", rest.Count.ToString(CultureInfo.InvariantCulture));
				answer.SetAttribute("iteratorID", iteratorId);
			}
			if (found.Count == 0)
				Status(answer, 1, "Info", "A query request did not find a matching object in QuickBooks");
			foreach (XmlElement ret in found)
			{
				XmlElement copy = (XmlElement)answer.AppendChild(answer.OwnerDocument.ImportNode(ret, true));
				foreach (XmlElement e in copy.ChildNodes.OfType<XmlElement>().Where(e => (e.Name == "DataExtRet" && rq["OwnerID"] == null)
					|| ((e.Name.EndsWith("LineRet") || e.Name.EndsWith("LineGroupRet")) && Text(rq, "IncludeLineItems") != "true")).ToList())
					copy.RemoveChild(e);
			}
		}

		/// <summary>Whether a record passes a query's filters, qbXML's defaults included (active only).</summary>
		private static bool Fits(XmlElement r, XmlElement rq)
		{
			string active = Text(rq, "ActiveStatus");
			if (active != "All" && (Text(r, "IsActive") == "false") != (active == "InactiveOnly"))
				return false;
			return rq.ChildNodes.OfType<XmlElement>().All(f => Passes(r, f));
		}

		private static bool Passes(XmlElement r, XmlElement f)
		{
			switch (f.Name)
			{
				case "FromModifiedDate":
					return Within(Text(r, "TimeModified"), f.InnerText, "");
				case "ToModifiedDate":
					return Within(Text(r, "TimeModified"), "", f.InnerText);
				case "ModifiedDateRangeFilter":
					return Within(Text(r, "TimeModified"), Text(f, "FromModifiedDate"), Text(f, "ToModifiedDate"));
				case "TxnDateRangeFilter":
					return Within(Text(r, "TxnDate"), Text(f, "FromTxnDate"), Text(f, "ToTxnDate"));
				case "NameFilter":
					return Matches(Text(r, "FullName"), Text(f, "MatchCriterion"), Text(f, "Name"));
				case "NameRangeFilter":
					return Within(Text(r, "FullName"), Text(f, "FromName"), Text(f, "ToName"));
				case "RefNumber":
					return Text(r, "RefNumber") == f.InnerText;
				case "RefNumberFilter":
					return Matches(Text(r, "RefNumber"), Text(f, "MatchCriterion"), Text(f, "RefNumber"));
				case "RefNumberRangeFilter":
					return Within(Text(r, "RefNumber"), Text(f, "FromRefNumber"), Text(f, "ToRefNumber"));
				case "EntityFilter":
					return string.Equals(Text(r["CustomerRef"] ?? r["VendorRef"], "FullName"), Text(f, "FullName"), StringComparison.OrdinalIgnoreCase);
				case "AccountFilter":
					return string.Equals(Text(r["DepositToAccountRef"] ?? r["ARAccountRef"] ?? r["APAccountRef"], "FullName"), Text(f, "FullName"), StringComparison.OrdinalIgnoreCase);
				case "PaidStatus":
					return f.InnerText == "All" || (Text(r, "IsPaid") == "true") == (f.InnerText == "PaidOnly");
				case "TotalBalanceFilter":
					int c = Amount(r["TotalBalance"] ?? r["Balance"], 0).CompareTo(Amount(f["Amount"], 0));
					string op = Text(f, "Operator");
					return op == "LessThan" ? c < 0 : op == "LessThanEqual" ? c <= 0 : op == "Equal" ? c == 0 : op == "GreaterThan" ? c > 0 : c >= 0;
				default:
					return true;
			}
		}

		private static bool Matches(string value, string criterion, string text)
		{
			StringComparison ic = StringComparison.OrdinalIgnoreCase;
			return criterion == "StartsWith" ? value.StartsWith(text, ic) : criterion == "EndsWith" ? value.EndsWith(text, ic) : value.IndexOf(text, ic) >= 0;
		}

		/// <summary>Whether a value lies between two bounds (either empty: none), each compared on its length (a date with a date and time).</summary>
		private static bool Within(string value, string from, string to)
		{
			return string.Compare(value, 0, from, 0, from.Length, StringComparison.OrdinalIgnoreCase) >= 0
				&& (to == "" || string.Compare(value, 0, to, 0, to.Length, StringComparison.OrdinalIgnoreCase) <= 0);
		}

		private void Delete(XmlElement rq, XmlElement answer)
		{
			string kind = rq.Name.Substring(0, rq.Name.Length - 5), entity = Text(rq, kind + "DelType"), id = Text(rq, kind + "ID");
			XmlElement ret = Find(entity, id);
			if (ret == null)
			{
				Status(answer, 3120, "Error", "Object \"" + id + "\" specified in the request cannot be found.");
				return;
			}
			List(entity).Remove(ret);
			Child(answer, kind + "DelType", entity);
			Child(answer, kind + "ID", id);
			Child(answer, "TimeDeleted", Now());
			string name = kind == "List" ? "FullName" : "RefNumber";
			Child(answer, name, Text(ret, name));
		}

		private void SetCustomField(XmlElement mod, XmlElement answer)
		{
			string id = Text(mod["ListObjRef"], "ListID"), name = Text(mod, "DataExtName");
			XmlElement ret = Find(Text(mod, "ListDataExtType"), id);
			if (ret == null)
			{
				Status(answer, 3120, "Error", "Object \"" + id + "\" specified in the request cannot be found.");
				return;
			}
			XmlElement field = ret.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.Name == "DataExtRet" && Text(e, "DataExtName") == name);
			if (field == null)
			{
				field = Child(ret, "DataExtRet", null);
				Child(field, "OwnerID", Text(mod, "OwnerID"));
				Child(field, "DataExtName", name);
				Child(field, "DataExtType", "STR255TYPE");
				Child(field, "DataExtValue", "");
			}
			field["DataExtValue"].InnerText = Text(mod, "DataExtValue");
			answer.AppendChild(answer.OwnerDocument.ImportNode(field, true));
		}

		/// <summary>The list an entity's records are in; every item type (ItemService, ...) is in one, Item, as QuickBooks keeps them.</summary>
		private List<XmlElement> List(string entity)
		{
			string name = entity.StartsWith("Item") ? "Item" : entity;
			List<XmlElement> list;
			if (!m_lists.TryGetValue(name, out list))
				m_lists[name] = list = new List<XmlElement>();
			return list;
		}

		/// <summary>The records of an entity: of one item type (ItemService, ...), or of all of them for Item.</summary>
		private IEnumerable<XmlElement> Records(string entity)
		{
			return List(entity).Where(r => entity == "Item" || r.Name == entity + "Ret");
		}

		/// <summary>The record of a ListID or TxnID.</summary>
		private XmlElement Find(string entity, string id)
		{
			return Records(entity).FirstOrDefault(r => Text(r, r["TxnID"] == null ? "ListID" : "TxnID") == id);
		}

		private static string Text(XmlElement parent, string name)
		{
			XmlElement e = parent == null ? null : parent[name];
			return e == null ? "" : e.InnerText;
		}

		private static XmlElement Child(XmlElement parent, string name, string text)
		{
			XmlElement e = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
			if (text != null)
				e.InnerText = text;
			return e;
		}

		private static decimal Amount(XmlElement e, decimal absent)
		{
			return e == null ? absent : decimal.Parse(e.InnerText, CultureInfo.InvariantCulture);
		}

		private static string Money(decimal amount)
		{
			return amount.ToString("0.00", CultureInfo.InvariantCulture);
		}

		private static void Status(XmlElement answer, int code, string severity, string message)
		{
			answer.SetAttribute("statusCode", code.ToString(CultureInfo.InvariantCulture));
			answer.SetAttribute("statusSeverity", severity);
			answer.SetAttribute("statusMessage", message);
		}

		private static string Now()
		{
			return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
		}
	}
}
