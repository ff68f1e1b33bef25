using System;
using System.ComponentModel;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// A URL (with the chart's macros) or a post back attached to a chart element. The owner and
	/// host are bound by Init; FinalUrl expands the URL through the host.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Link : ILink, IPersistable
	{
		string m_url;
		string m_target;
		bool m_postBack;
		IUIObject m_owner;
		ILinkHost m_host;

		public Link()
		{
		}

		/// <summary>
		/// A link of an element whose host raises events for it: such a link posts back by
		/// default.
		/// </summary>
		internal Link(IUIObject owner, ILinkHost host, bool hasEvent)
		{
			Init(owner, host);
			m_postBack = hasEvent;
		}

		[DefaultValue(null)]
		[NotifyParentProperty(true)]
		public string Url
		{
			get { return m_url; }
			set
			{
				m_url = value;
				// The host is told it has URLs, which turns on URL highlighting and clicks.
				if (m_host != null && !string.IsNullOrEmpty(value))
					m_host.HasUrls = true;
			}
		}

		[DefaultValue(null)]
		[NotifyParentProperty(true)]
		public string Target
		{
			get { return m_target; }
			set { m_target = value; }
		}

		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool PostBack
		{
			get { return m_postBack; }
			set { m_postBack = value; }
		}

		internal void Init(IUIObject owner, ILinkHost host)
		{
			m_owner = owner;
			m_host = host;
			if (host != null && !string.IsNullOrEmpty(m_url))
				host.HasUrls = true;
		}

		/// <summary>
		/// A copy of this (shared) link bound to the given owner, so its macros expand for that
		/// element.
		/// </summary>
		internal Link GetLinkHost(IUIObject owner, ILinkHost host)
		{
			Link link = new Link();
			link.m_url = m_url;
			link.m_target = m_target;
			link.m_postBack = m_postBack;
			link.Init(owner, host);
			return link;
		}

		/// <summary>
		/// The URL to open: macros expanded for the owner and resolved by the host; a post back
		/// link gives the host's post back URL with the expanded URL as argument. Null when there is
		/// nothing to open.
		/// </summary>
		string ILink.FinalUrl
		{
			get
			{
				if (string.IsNullOrEmpty(m_url) && !m_postBack)
					return null;
				string url = m_url;
				if (m_host == null)
					return url;
				if (url != null && m_owner != null)
					url = m_host.ExpandMacros(url, m_owner);
				if (m_postBack)
					return m_host.GetPostBackUrl(url, false);
				return m_host.ResolveUrl(url);
			}
		}

		void IPersistable.Serialize(bool saving, IPersistBase persist)
		{
			persist.Serialize("Url", ref m_url);
			persist.Serialize("Target", ref m_target);
			persist.Serialize("PostBack", ref m_postBack, false);
		}

		/// <summary>
		/// Saves or loads a link stored under "Link"; returns the link to keep (a new one when a
		/// saved link is loaded into null).
		/// </summary>
		internal static Link Serialize(bool saving, IPersistBase persist, Link link)
		{
			return (Link) persist.Serialize("Link", link, "Link", ObjFlags.None);
		}
	}
}
