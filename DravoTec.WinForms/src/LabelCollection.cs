using System;
using System.Collections;
using System.Drawing;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// The label texts of an axis (Axis.Labels, Axis.KeyLabels). Setting a label past the end
	/// grows the collection with empty labels; reading one past the end gives an empty string.
	/// </summary>
	public class LabelCollection : ILabelCollection, IRequiresAmbient, IPersistable, IEnumerable
	{
		ArrayList m_labels = new ArrayList();
		IAmbient m_ambient;
		bool m_useData;

		/// <summary>
		/// Used when saved labels are loaded into an axis that has none yet.
		/// </summary>
		LabelCollection() : this(null)
		{
		}

		internal LabelCollection(IAmbient ambient)
		{
			m_ambient = ambient;
		}

		/// <summary>
		/// True for the labels of the primary X axis, which are the labels of the data points:
		/// changing them changes the data.
		/// </summary>
		internal bool UseData
		{
			get { return m_useData; }
			set { m_useData = value; }
		}

		public string this[int index]
		{
			get
			{
				if (index < 0 || index >= m_labels.Count)
					return string.Empty;
				return (string) m_labels[index];
			}
			set
			{
				while (m_labels.Count <= index)
					m_labels.Add(string.Empty);
				m_labels[index] = value == null ? string.Empty : value;
				Repaint();
			}
		}

		public int Count
		{
			get { return m_labels.Count; }
		}

		public void Clear()
		{
			m_labels.Clear();
			Repaint();
		}

		public void CopyTo(string[] array, int index)
		{
			m_labels.CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return m_labels.GetEnumerator();
		}

		int ILabelCollection.CountNotEmpty
		{
			get
			{
				int count = 0;
				foreach (string label in m_labels)
				{
					if (label.Length != 0)
						count++;
				}
				return count;
			}
		}

		bool ILabelCollection.IsEmpty
		{
			get { return m_labels.Count == 0; }
		}

		/// <summary>
		/// The width of the widest and the height of the tallest label, measured with gx (so
		/// hasText, "measured in physical units", is true); without gx the size is empty.
		/// </summary>
		Size ILabelCollection.GetTextExtent(IGraphicsEx gx, Font font, bool multiLine, out bool hasText)
		{
			Size extent = Size.Empty;
			hasText = gx != null;
			if (gx == null)
				return extent;
			foreach (string label in m_labels)
			{
				Size size = gx.MeasureString(label, font).ToSize();
				extent.Width = Math.Max(extent.Width, size.Width);
				extent.Height = Math.Max(extent.Height, size.Height);
			}
			return extent;
		}

		/// <summary>
		/// The labels are saved as one array; loading replaces them.
		/// </summary>
		void IPersistable.Serialize(bool saving, IPersistBase persist)
		{
			string[] labels = (string[]) m_labels.ToArray(typeof(string));
			labels = (string[]) persist.Serialize("Items", labels, null, ObjFlags.Array | ObjFlags.Indexed);
			if (!saving && labels != null)
			{
				m_labels.Clear();
				m_labels.AddRange(labels);
			}
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			m_ambient = ambient;
		}

		/// <summary>
		/// Labels of the data change the data's legend; other labels only the axis labels.
		/// </summary>
		void Repaint()
		{
			if (m_ambient != null)
				m_ambient.Repaint(m_useData ? RepaintFlags.Data | RepaintFlags.CalcLabels : RepaintFlags.CalcLabels);
		}
	}

	internal static class LabelCollectionFactory
	{
		/// <summary>
		/// An empty label collection with no ambient, for axes that have no labels.
		/// </summary>
		internal static ILabelCollection CreateEmpty()
		{
			return new LabelCollection(null);
		}
	}
}
