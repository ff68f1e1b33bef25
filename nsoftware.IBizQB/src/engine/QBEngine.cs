using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.VisualBasic;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>
	/// What every engine shares: the session with QuickBooks through its request processor (the COM
	/// class with ProgId QBXMLRP2.RequestProcessor), qbXML messages sent and the status of their
	/// answers raised as events, the Config settings, and the record: the entity's Ret aggregate as
	/// QuickBooks returns it (e.g. CustomerRet), each property held by its element path in it.
	/// </summary>
	internal abstract class QBEngine : IDisposable {
		/// <summary>The qbXML entity (Customer, ...): it names the requests and the Ret aggregate.</summary>
		protected string entity;
		/// <summary>The entity's Ret aggregate holding the properties.</summary>
		protected XmlElement record;
		string responseAggregate, connectionString, requestId, qbxmlVersion, openCompanyFile;
		int connectionMode;
		readonly Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		// The request processor and the session's ticket while a session is open.
		object processor;
		string ticket;

		/// <summary>Whether a session is open.</summary>
		protected bool Connected {
			get { return processor != null; }
		}

		protected QBEngine(string entity) {
			this.entity = entity;
			Init();
		}

		void Init() {
			responseAggregate = "";
			connectionString = "";
			requestId = "";
			qbxmlVersion = "1.1";
			openCompanyFile = "";
			connectionMode = 0;
			settings.Clear();
			settings["IgnoreEventErrors"] = "false";
			Clear();
		}

		protected abstract void FireError(int errorCode, string description);
		protected abstract void FireStatus(string message);
		protected abstract void FireWarning(int code, string description);

		/// <summary>"Key=Value;..." with the keys CompanyFile (empty: the file open in QuickBooks) and ApplicationName.</summary>
		public JString GetQBConnectionString() {
			return JString.Wrap(connectionString);
		}

		public void SetQBConnectionString(JString value) {
			string s = JString.Unwrap(value) ?? "";
			try {
				new DbConnectionStringBuilder().ConnectionString = s;
			} catch (ArgumentException e) {
				throw new ibq40d8("Invalid QBConnectionString: " + e.Message);
			}
			connectionString = s;
		}

		public int GetQBConnectionMode() {
			return connectionMode;
		}

		/// <summary>Only qbmLocalOrNetwork (0) exists.</summary>
		public void SetQBConnectionMode(int value) {
			if (value != 0) throw new ibq40d8("Unknown QBConnectionMode " + value + ".");
			connectionMode = value;
		}

		public JString GetQBRequestId() {
			return JString.Wrap(requestId);
		}

		public void SetQBRequestId(JString value) {
			requestId = JString.Unwrap(value) ?? "";
		}

		public JString GetQBXMLVersion() {
			return JString.Wrap(qbxmlVersion);
		}

		public void SetQBXMLVersion(JString value) {
			qbxmlVersion = JString.Unwrap(value) ?? "";
		}

		public JString GetQBOpenCompanyFile() {
			return JString.Wrap(openCompanyFile);
		}

		public JString GetQBResponseAggregate() {
			return JString.Wrap(responseAggregate);
		}

		/// <summary>Takes a stored response and fills the record from the Ret aggregate in it.</summary>
		public void SetQBResponseAggregate(JString value) {
			string s = JString.Unwrap(value) ?? "";
			Load(s);
			responseAggregate = s;
		}

		public bool IgnoreEventErrors() {
			return string.Equals(settings["IgnoreEventErrors"], "true", StringComparison.OrdinalIgnoreCase);
		}

		public bool SuppressEventExceptions() {
			return IgnoreEventErrors();
		}

		/// <summary>
		/// "Name=Value" sets a setting and returns ""; "Name" returns its value. The setting:
		/// IgnoreEventErrors (true: an exception thrown by an event handler is dropped).
		/// </summary>
		public JString Config(JString configurationString) {
			string s = JString.Unwrap(configurationString) ?? "";
			int eq = s.IndexOf('=');
			string name = (eq < 0 ? s : s.Substring(0, eq)).Trim();
			if (!settings.ContainsKey(name)) throw new ibq40d8("Unknown configuration setting \"" + name + "\".");
			if (eq < 0) return JString.Wrap(settings[name]);
			settings[name] = s.Substring(eq + 1).Trim();
			return JString.Wrap("");
		}

		/// <summary>Opens a session that the following requests share until CloseQBConnection.</summary>
		public void OpenQBConnection() {
			if (processor == null) Begin();
		}

		public void CloseQBConnection() {
			End();
		}

		/// <summary>Closes any session and puts every property back to its initial value.</summary>
		public virtual void Reset() {
			CloseQBConnection();
			Init();
		}

		/// <summary>
		/// Asks QuickBooks about the message sent earlier as requestId (see QBRequestId): returns
		/// QuickBooks' response to its request, with its status (e.g. the CustomerAddRs with the
		/// customer added), or "" when QuickBooks never received a message with that id.
		/// </summary>
		public JString CheckRequestStatus(JString requestId) {
			XmlElement answer = Responses(Exchange(Message(null, "oldMessageSetID", JString.Unwrap(requestId) ?? ""))).SelectSingleNode("*") as XmlElement;
			return JString.Wrap(answer == null ? "" : answer.OuterXml);
		}

		public void Dispose() {
			CloseQBConnection();
		}

		/// <summary>Empties the record.</summary>
		protected void Clear() {
			record = new XmlDocument().CreateElement(entity + "Ret");
		}

		/// <summary>Fills the record from the entity's Ret aggregate in an XML text (alone or in a whole response); without one the record is empty.</summary>
		protected void Load(string xml) {
			Clear();
			if (xml == "") return;
			XmlDocument doc = new XmlDocument();
			try {
				doc.LoadXml(xml);
			} catch (XmlException e) {
				throw new ibq40d8("Invalid XML: " + e.Message);
			}
			record = Ret(doc) ?? record;
		}

		/// <summary>The entity's Ret aggregate in a document, or null.</summary>
		protected virtual XmlElement Ret(XmlDocument doc) {
			return doc.GetElementsByTagName(entity + "Ret")[0] as XmlElement;
		}

		/// <summary>
		/// The value at an element path of the record ("Name", "CustomerTypeRef/FullName",
		/// "Earnings[1]/Rate" for the second Earnings line): the element's text, or the inner XML of
		/// an aggregate; "" when it is absent.
		/// </summary>
		protected string Read(string path) {
			XmlElement e = Find(path, false);
			if (e == null) return "";
			return e.FirstChild is XmlElement ? e.InnerXml : e.InnerText;
		}

		/// <summary>
		/// Sets the value at an element path, making the elements on the way; a value starting with
		/// '&lt;' is an aggregate's inner XML. An empty value removes the element, and the aggregates
		/// left empty (lines excepted).
		/// </summary>
		protected void Write(string path, string value) {
			if (string.IsNullOrEmpty(value)) {
				string[] steps = path.Split('/');
				XmlElement e = Find(path, false);
				for (int s = steps.Length - 1; e != null && s >= 0 && steps[s].IndexOf('[') < 0; s--) {
					if (s < steps.Length - 1 && e.HasChildNodes) break;
					XmlElement parent = (XmlElement) e.ParentNode;
					parent.RemoveChild(e);
					e = parent;
				}
				return;
			}
			try {
				if (value[0] == '<') Find(path, true).InnerXml = value;
				else Find(path, true).InnerText = value;
			} catch (XmlException e) {
				throw new ibq40d8("Invalid XML for " + path + ": " + e.Message);
			}
		}

		protected int ReadInt(string path) {
			string s = Read(path);
			return s == "" ? 0 : (int) decimal.Parse(s, CultureInfo.InvariantCulture);
		}

		/// <summary>0 removes the element.</summary>
		protected void WriteInt(string path, int value) {
			Write(path, value == 0 ? "" : value.ToString(CultureInfo.InvariantCulture));
		}

		protected bool ReadBool(string path, bool absent) {
			string s = Read(path);
			return s == "" ? absent : string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
		}

		protected void WriteBool(string path, bool value) {
			Write(path, value ? "true" : "false");
		}

		/// <summary>The number of lines (child elements of the path's last name under the rest of it).</summary>
		protected int Lines(string path) {
			int slash = path.LastIndexOf('/');
			XmlElement parent = slash < 0 ? record : Find(path.Substring(0, slash), false);
			return parent == null ? 0 : Children(parent, path.Substring(slash + 1)).Count;
		}

		/// <summary>Adds empty lines at the end, or removes the last ones, until there are count.</summary>
		protected void SetLines(string path, int count) {
			int slash = path.LastIndexOf('/');
			string name = path.Substring(slash + 1);
			XmlElement parent = slash < 0 ? record : Find(path.Substring(0, slash), count > 0);
			if (parent == null) return;
			List<XmlElement> lines = Children(parent, name);
			for (int i = lines.Count - 1; i >= count; i--) parent.RemoveChild(lines[i]);
			for (int i = lines.Count; i < count; i++) parent.AppendChild(record.OwnerDocument.CreateElement(name));
		}

		XmlElement Find(string path, bool create) {
			XmlElement e = record;
			foreach (string step in path.Split('/')) {
				int b = step.IndexOf('[');
				string name = b < 0 ? step : step.Substring(0, b);
				int i = b < 0 ? 0 : int.Parse(step.Substring(b + 1, step.Length - b - 2), CultureInfo.InvariantCulture);
				List<XmlElement> found = Children(e, name);
				if (i >= 0 && i < found.Count) e = found[i];
				else if (b >= 0) throw new ibq40d8("Index " + i + " is out of range: there are " + found.Count + " " + name + " lines.");
				else if (create) e = (XmlElement) e.AppendChild(record.OwnerDocument.CreateElement(name));
				else return null;
			}
			return e;
		}

		/// <summary>The child elements of a name (an entity's lines, its custom fields as DataExtRet).</summary>
		protected static List<XmlElement> Children(XmlElement parent, string name) {
			List<XmlElement> found = new List<XmlElement>();
			foreach (XmlNode n in parent.ChildNodes) {
				if (n is XmlElement && n.Name == name) found.Add((XmlElement) n);
			}
			return found;
		}

		/// <summary>A new request (e.g. CustomerQueryRq) to fill and Send.</summary>
		protected static XmlElement Request(string name) {
			return new XmlDocument().CreateElement(name);
		}

		/// <summary>Appends an element holding text (null: an aggregate to fill) and returns it.</summary>
		protected static XmlElement Append(XmlElement parent, string name, string text) {
			XmlElement e = (XmlElement) parent.AppendChild(parent.OwnerDocument.CreateElement(name));
			if (text != null) e.InnerText = text;
			return e;
		}

		/// <summary>
		/// Sends one request to QuickBooks and answers the status of its response: an error is raised
		/// as OnError and thrown, a warning raised as OnWarning, any other status message raised as
		/// OnStatus. The response (e.g. CustomerQueryRs) is returned and kept as QBResponseAggregate.
		/// </summary>
		protected XmlElement Send(XmlElement request) {
			XmlElement rs = Responses(Exchange(Message(request, "newMessageSetID", requestId))).SelectSingleNode("*") as XmlElement;
			if (rs == null) throw new ibq40d8("QuickBooks sent no response to " + request.Name + ".");
			responseAggregate = rs.OuterXml;
			int code;
			int.TryParse(rs.GetAttribute("statusCode"), NumberStyles.Integer, CultureInfo.InvariantCulture, out code);
			string severity = rs.GetAttribute("statusSeverity"), text = rs.GetAttribute("statusMessage");
			if (severity == "Error") {
				FireError(code, text);
				throw new ibq40d8("QuickBooks error " + code + ": " + text);
			}
			if (severity == "Warn") FireWarning(code, text);
			else FireStatus(text);
			return rs;
		}

		/// <summary>
		/// Sends one request as the message QBRequestId names (a new id when it is empty) and leaves
		/// its answer with QuickBooks, to be read with CheckRequestStatus.
		/// </summary>
		protected void Post(XmlElement request) {
			if (requestId == "") requestId = Guid.NewGuid().ToString();
			Exchange(Message(request, "newMessageSetID", requestId));
		}

		/// <summary>A qbXML message of one request (or none); the message set attribute is left out when its value is empty.</summary>
		string Message(XmlElement request, string setAttribute, string setId) {
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
			doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"" + qbxmlVersion + "\""));
			XmlElement set = Append((XmlElement) doc.AppendChild(doc.CreateElement("QBXML")), "QBXMLMsgsRq", null);
			set.SetAttribute("onError", "stopOnError");
			if (setId != "") set.SetAttribute(setAttribute, setId);
			if (request != null) set.AppendChild(doc.ImportNode(request, true));
			return doc.OuterXml;
		}

		static XmlElement Responses(string reply) {
			XmlDocument doc = new XmlDocument();
			try {
				doc.LoadXml(reply);
			} catch (XmlException e) {
				throw new ibq40d8("QuickBooks sent an unreadable response: " + e.Message);
			}
			return doc.DocumentElement["QBXMLMsgsRs"];
		}

		/// <summary>Sends a qbXML message in the open session, or in one opened for it alone.</summary>
		string Exchange(string message) {
			bool own = processor == null;
			if (own) Begin();
			try {
				return (string) Call("ProcessRequest", ticket, message);
			} finally {
				if (own) End();
			}
		}

		void Begin() {
			DbConnectionStringBuilder cs = new DbConnectionStringBuilder();
			cs.ConnectionString = connectionString;
			object file, application;
			if (!cs.TryGetValue("CompanyFile", out file)) file = "";
			if (!cs.TryGetValue("ApplicationName", out application)) application = "IBizQB";
			FireStatus("Connecting to QuickBooks.");
			try {
				processor = Interaction.CreateObject("QBXMLRP2.RequestProcessor");
			} catch (Exception e) {
				throw new ibq40d8("QuickBooks' request processor cannot be created: " + e.Message);
			}
			try {
				Call("OpenConnection", "", application);
				// 2: open the company file in whichever mode QuickBooks has it open.
				ticket = (string) Call("BeginSession", file, 2);
				openCompanyFile = (string) Call("GetCurrentCompanyFileName", ticket);
			} catch {
				End();
				throw;
			}
			FireStatus("Session opened on " + openCompanyFile + ".");
		}

		void End() {
			if (processor == null) return;
			try {
				if (ticket != null) Call("EndSession", ticket);
				Call("CloseConnection");
			} finally {
				processor = null;
				ticket = null;
				openCompanyFile = "";
			}
			FireStatus("Session closed.");
		}

		/// <summary>Calls the request processor late bound, as its COM class is reached.</summary>
		object Call(string method, params object[] args) {
			try {
				return processor.GetType().InvokeMember(method, BindingFlags.InvokeMethod, null, processor, args);
			} catch (TargetInvocationException e) {
				throw new ibq40d8("QuickBooks' request processor failed in " + method + ": " + e.InnerException.Message);
			} catch (COMException e) {
				throw new ibq40d8("QuickBooks' request processor failed in " + method + ": " + e.Message);
			}
		}
	}
}
