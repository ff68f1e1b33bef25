// Stands in for MSHTML's connection point (IConnectionPoint) of one event interface: it keeps the
// advised sinks by cookie, in advise order.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Stubs
{
	/// <summary>
	/// The sinks advised for one event interface of an <see cref="HtmlEventSource"/>.
	/// </summary>
	public sealed class HtmlConnectionPoint : IConnectionPoint
	{
		private const int CONNECT_E_CANNOTCONNECT = unchecked((int)0x80040202);

		private readonly IConnectionPointContainer m_container;
		private readonly Type m_iface;
		private readonly SortedDictionary<int, object> m_sinks = new SortedDictionary<int, object>();
		private int m_lastCookie;

		internal HtmlConnectionPoint(IConnectionPointContainer container, Type iface)
		{
			m_container = container;
			m_iface = iface;
		}

		internal IEnumerable<object> Sinks
		{
			get { return m_sinks.Values; }
		}

		public void GetConnectionInterface(out Guid pIID)
		{
			pIID = m_iface.GUID;
		}

		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
		{
			ppCPC = m_container;
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			if (!m_iface.IsInstanceOfType(pUnkSink))
				throw new COMException("The sink does not implement " + m_iface.Name, CONNECT_E_CANNOTCONNECT);
			pdwCookie = ++m_lastCookie;
			m_sinks.Add(pdwCookie, pUnkSink);
		}

		public void Unadvise(int dwCookie)
		{
			if (!m_sinks.Remove(dwCookie))
				throw new COMException("No sink is advised with cookie " + dwCookie, HtmlEventSource.CONNECT_E_NOCONNECTION);
		}

		public void EnumConnections(out IEnumConnections ppEnum)
		{
			throw new NotImplementedException();
		}
	}
}
