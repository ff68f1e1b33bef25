using System;
using System.Collections;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// The per-point attributes of the chart (Chart.Points), kept sparse: an entry exists only for
	/// a point that was given its own attributes. Series -1 stands for the point in every series.
	/// </summary>
	public sealed class PointAttributesCollection : IRequiresAmbient, IEnumerable, IDisposable
	{
		IAmbient m_ambient;
		Hashtable m_points = new Hashtable();

		internal PointAttributesCollection(IAmbient ambient)
		{
			m_ambient = ambient;
		}

		/// <summary>
		/// The attributes of a point in all series, created on first use.
		/// </summary>
		public PointAttributes this[int point]
		{
			get { return GetAt(-1, point); }
		}

		/// <summary>
		/// The attributes of a point in one series (series -1: in all series), created on first
		/// use; setting null removes them.
		/// </summary>
		public PointAttributes this[int series, int point]
		{
			get { return GetAt(series, point); }
			set
			{
				if (value == null)
				{
					m_points.Remove(Key(series, point));
					return;
				}
				value.Series = series;
				value.Point = point;
				AmbientUtils.SetAmbient(value, m_ambient);
				m_points[Key(series, point)] = value;
			}
		}

		public int Count
		{
			get { return m_points.Count; }
		}

		public void Clear()
		{
			((IDisposable) this).Dispose();
			m_points.Clear();
			if (m_ambient != null)
				m_ambient.Repaint(RepaintFlags.NeedsRecalcRedraw);
		}

		public IEnumerator GetEnumerator()
		{
			return m_points.Values.GetEnumerator();
		}

		static long Key(int series, int point)
		{
			return ((long) series << 32) | (uint) point;
		}

		PointAttributes GetAt(int series, int point)
		{
			PointAttributes attributes = GetAtOrNull(series, point);
			if (attributes == null)
			{
				attributes = new PointAttributes(m_ambient);
				attributes.Series = series;
				attributes.Point = point;
				m_points[Key(series, point)] = attributes;
			}
			return attributes;
		}

		internal PointAttributes GetAtOrNull(int series, int point)
		{
			return (PointAttributes) m_points[Key(series, point)];
		}

		/// <summary>
		/// Applies the point's attributes for all series, then those for the given series, so the
		/// more specific ones win. Returns true when any were applied.
		/// </summary>
		internal bool ApplyPointAttributes(int series, int point, AttributesBase attributes)
		{
			bool applied = false;
			PointAttributes all = GetAtOrNull(-1, point);
			if (all != null)
				applied = all.Apply(attributes);
			PointAttributes own = GetAtOrNull(series, point);
			if (own != null)
				applied |= own.Apply(attributes);
			return applied;
		}

		/// <summary>
		/// Removes one attribute from every point; points left without attributes are dropped.
		/// </summary>
		internal void RemoveAttribute(AttributeCode code)
		{
			ArrayList empty = new ArrayList();
			foreach (DictionaryEntry entry in m_points)
			{
				if (((PointAttributes) entry.Value).RemoveAttribute(code))
					empty.Add(entry.Key);
			}
			foreach (object key in empty)
				m_points.Remove(key);
		}

		void IDisposable.Dispose()
		{
			foreach (IDisposable attributes in m_points.Values)
				attributes.Dispose();
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			m_ambient = ambient;
			foreach (object attributes in m_points.Values)
				AmbientUtils.SetAmbient(attributes, ambient);
		}
	}
}
