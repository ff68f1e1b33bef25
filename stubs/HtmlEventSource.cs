// Stands in for MSHTML, the HTML editor's COM engine: a document or element that raises events to
// the sinks advised on its connection points (IConnectionPointContainer).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Stubs
{
	/// <summary>
	/// An event source with one connection point per event interface it raises, found by the
	/// interface's GUID.
	/// </summary>
	public sealed class HtmlEventSource : IConnectionPointContainer
	{
		internal const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

		private readonly Dictionary<Guid, HtmlConnectionPoint> m_points = new Dictionary<Guid, HtmlConnectionPoint>();

		/// <summary>
		/// A source raising the given event interfaces, e.g. typeof(HTMLDocumentEvents2).
		/// </summary>
		public HtmlEventSource(params Type[] eventInterfaces)
		{
			foreach (Type iface in eventInterfaces)
				m_points.Add(iface.GUID, new HtmlConnectionPoint(this, iface));
		}

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			HtmlConnectionPoint point;
			if (!m_points.TryGetValue(riid, out point))
				throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
			ppCP = point;
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Raises a void event on every sink advised for <typeparamref name="T"/>.
		/// </summary>
		public void Fire<T>(Action<T> raise)
		{
			foreach (T sink in Sinks<T>())
				raise(sink);
		}

		/// <summary>
		/// Raises a bool event on every sink advised for <typeparamref name="T"/>; true when any
		/// sink answered true.
		/// </summary>
		public bool FireBool<T>(Func<T, bool> raise)
		{
			bool handled = false;
			foreach (T sink in Sinks<T>())
				handled |= raise(sink);
			return handled;
		}

		/// <summary>
		/// How many sinks are advised for <typeparamref name="T"/>.
		/// </summary>
		public int Advised<T>()
		{
			return Sinks<T>().Length;
		}

		private T[] Sinks<T>()
		{
			return m_points[typeof(T).GUID].Sinks.Cast<T>().ToArray();
		}
	}
}
