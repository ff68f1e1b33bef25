using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;

namespace altevik
{
	/// <summary>
	/// The advise/unadvise part every event provider shares: one sink per handler, advised on the
	/// source's connection point for one event interface, with its cookie kept in the sink.
	/// </summary>
	internal sealed class ConnectionPointSinks<TSink> where TSink : class
	{
		private readonly IConnectionPoint m_connectionPoint;
		private readonly Func<TSink, int> m_getCookie;
		private readonly Action<TSink, int> m_setCookie;
		private readonly List<TSink> m_sinks = new List<TSink>();

		internal ConnectionPointSinks(IConnectionPointContainer source, Guid iid, Func<TSink, int> getCookie, Action<TSink, int> setCookie)
		{
			source.FindConnectionPoint(ref iid, out m_connectionPoint);
			m_getCookie = getCookie;
			m_setCookie = setCookie;
		}

		/// <summary>
		/// Advises the sink and keeps it with its cookie.
		/// </summary>
		internal void Advise(TSink sink)
		{
			int cookie;
			m_connectionPoint.Advise(sink, out cookie);
			m_setCookie(sink, cookie);
			m_sinks.Add(sink);
		}

		/// <summary>
		/// Unadvises and drops the first sink whose handler (read by <paramref name="handlerOf"/>)
		/// equals <paramref name="handler"/>; does nothing when none does.
		/// </summary>
		internal void Unadvise(Func<TSink, Delegate> handlerOf, Delegate handler)
		{
			TSink sink = handler == null ? null : m_sinks.Find(s => handler.Equals(handlerOf(s)));
			if (sink == null)
				return;
			m_sinks.Remove(sink);
			m_connectionPoint.Unadvise(m_getCookie(sink));
		}
	}
}
