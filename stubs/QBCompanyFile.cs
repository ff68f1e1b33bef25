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
	/// QuickBooks answers with (e.g. CustomerRet). The requests of a qbXML message (entity Add, Mod
	/// and Query, ListDel, DataExtMod) are answered in order by entity name. The response to a
	/// message sent with a newMessageSetID is kept for a later message asking for it by
	/// oldMessageSetID.
	/// </summary>
	public class QBCompanyFile
	{
		private readonly Dictionary<string, List<XmlElement>> m_lists = new Dictionary<string, List<XmlElement>>();
		private readonly Dictionary<string, string> m_messageSets = new Dictionary<string, string>();
		private readonly XmlDocument m_doc = new XmlDocument();
		private int m_lastId, m_lastEdit;

		public QBCompanyFile(string name)
		{
			Name = name;
		}

		public string Name { get; }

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
			if (name == "ListDelRq")
				Delete(rq, answer);
			else if (name == "DataExtModRq")
				SetCustomField(rq["DataExtMod"], answer);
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
			}
			List(entity).Add(ret);
			answer.AppendChild(answer.OwnerDocument.ImportNode(ret, true));
		}

		/// <summary>Replaces the elements the Mod names (all of a repeated one) and leaves the others.</summary>
		private void Mod(string entity, XmlElement rq, XmlElement answer)
		{
			XmlElement mod = rq[entity + "Mod"];
			XmlElement ret = Find(entity, Text(mod, "ListID"));
			if (ret == null)
			{
				Status(answer, 3000, "Error", "The given object ID \"" + Text(mod, "ListID") + "\" in the field \"list id\" is invalid.");
				return;
			}
			if (Text(mod, "EditSequence") != Text(ret, "EditSequence"))
			{
				Status(answer, 3200, "Error", "The provided edit sequence \"" + Text(mod, "EditSequence") + "\" is out-of-date.");
				return;
			}
			foreach (string name in mod.ChildNodes.OfType<XmlElement>().Select(e => e.Name).Where(n => n != "ListID" && n != "EditSequence").Distinct().ToList())
			{
				List<XmlElement> olds = ret.ChildNodes.OfType<XmlElement>().Where(e => e.Name == name).ToList();
				foreach (XmlElement e in mod.ChildNodes.OfType<XmlElement>().Where(e => e.Name == name))
					ret.InsertBefore(m_doc.ImportNode(e, true), olds.FirstOrDefault());
				foreach (XmlElement e in olds)
					ret.RemoveChild(e);
			}
			if (ret["Name"] != null)
				ret["FullName"].InnerText = ret["Name"].InnerText;
			ret["TimeModified"].InnerText = Now();
			ret["EditSequence"].InnerText = (++m_lastEdit).ToString(CultureInfo.InvariantCulture);
			answer.AppendChild(answer.OwnerDocument.ImportNode(ret, true));
		}

		/// <summary>The records named by ListID or FullName (all when neither is given); the custom fields only when the query gives an OwnerID.</summary>
		private void Query(string entity, XmlElement rq, XmlElement answer)
		{
			List<XmlElement> found = new List<XmlElement>();
			foreach (XmlElement key in rq.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "ListID" || e.Name == "FullName"))
			{
				XmlElement ret = Records(entity).FirstOrDefault(r => string.Equals(Text(r, key.Name), key.InnerText, key.Name == "FullName" ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
				if (ret == null)
				{
					Status(answer, 500, "Error", "There is no " + entity + " with the " + key.Name + " \"" + key.InnerText + "\" in the company file.");
					return;
				}
				found.Add(ret);
			}
			if (rq["ListID"] == null && rq["FullName"] == null)
				found.AddRange(Records(entity));
			if (found.Count == 0)
				Status(answer, 1, "Info", "A query request did not find a matching object in QuickBooks");
			foreach (XmlElement ret in found)
			{
				XmlElement copy = (XmlElement)answer.AppendChild(answer.OwnerDocument.ImportNode(ret, true));
				if (rq["OwnerID"] == null)
					foreach (XmlElement field in copy.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "DataExtRet").ToList())
						copy.RemoveChild(field);
			}
		}

		private void Delete(XmlElement rq, XmlElement answer)
		{
			string entity = Text(rq, "ListDelType"), id = Text(rq, "ListID");
			XmlElement ret = Find(entity, id);
			if (ret == null)
			{
				Status(answer, 3120, "Error", "Object \"" + id + "\" specified in the request cannot be found.");
				return;
			}
			List(entity).Remove(ret);
			Child(answer, "ListDelType", entity);
			Child(answer, "ListID", id);
			Child(answer, "TimeDeleted", Now());
			Child(answer, "FullName", Text(ret, "FullName"));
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

		private XmlElement Find(string entity, string listId)
		{
			return Records(entity).FirstOrDefault(r => Text(r, "ListID") == listId);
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
