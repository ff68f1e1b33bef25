// Stands in for QuickBooks' request processor: the COM class with ProgId "QBXMLRP2.RequestProcessor"
// that QuickBooks installs, through which a program opens a session on a company file and sends it
// qbXML requests. The company files here are in memory (QBCompanyFile).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Stubs
{
	/// <summary>
	/// QuickBooks' request processor, found as the real one is: by its ProgId, through
	/// Microsoft.VisualBasic's Interaction.CreateObject (which under Mono makes the class carrying
	/// that ProgId in the assemblies beside its caller), and called late bound.
	/// </summary>
	[ComVisible(true), ProgId("QBXMLRP2.RequestProcessor")]
	public class QBRequestProcessor
	{
		// The company files QuickBooks holds, by name, and the name of the one it has open.
		private static readonly Dictionary<string, QBCompanyFile> s_files = new Dictionary<string, QBCompanyFile>(StringComparer.OrdinalIgnoreCase);
		private static string s_openFile = "Company.QBW";

		private bool m_connected;
		private readonly Dictionary<string, QBCompanyFile> m_sessions = new Dictionary<string, QBCompanyFile>();

		public void OpenConnection(string appID, string appName)
		{
			if (string.IsNullOrEmpty(appName))
				throw new COMException("An application name is required to connect to QuickBooks.");
			m_connected = true;
		}

		/// <summary>
		/// Begins a session on a company file (empty: the one QuickBooks has open), which QuickBooks
		/// then has open, and returns the session's ticket.
		/// </summary>
		public string BeginSession(string qbFileName, int reqFileMode)
		{
			if (!m_connected)
				throw new COMException("OpenConnection must be called before BeginSession.");
			lock (s_files)
			{
				if (!string.IsNullOrEmpty(qbFileName))
					s_openFile = qbFileName;
				string ticket = Guid.NewGuid().ToString("B");
				m_sessions[ticket] = CompanyFile(s_openFile);
				return ticket;
			}
		}

		/// <summary>The company file QuickBooks holds under a name (a new, empty one the first time).</summary>
		public static QBCompanyFile CompanyFile(string name)
		{
			lock (s_files)
			{
				QBCompanyFile file;
				if (!s_files.TryGetValue(name, out file))
					s_files[name] = file = new QBCompanyFile(name);
				return file;
			}
		}

		public string GetCurrentCompanyFileName(string ticket)
		{
			return Session(ticket).Name;
		}

		public string ProcessRequest(string ticket, string inputRequest)
		{
			return Session(ticket).Process(inputRequest);
		}

		public void EndSession(string ticket)
		{
			Session(ticket);
			m_sessions.Remove(ticket);
		}

		public void CloseConnection()
		{
			m_connected = false;
		}

		private QBCompanyFile Session(string ticket)
		{
			QBCompanyFile file;
			if (ticket == null || !m_sessions.TryGetValue(ticket, out file))
				throw new COMException("The ticket does not name an open session.");
			return file;
		}
	}
}
