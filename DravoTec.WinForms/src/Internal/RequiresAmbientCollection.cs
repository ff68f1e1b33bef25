using System;
using System.Collections;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// Base of the chart's collections: items get the collection's ambient and their index
	/// (IRequiresIndex) before they are added; with supportPosition, items after an inserted or
	/// removed one are told their new index. Every change asks the ambient to repaint with the
	/// collection's flags.
	/// </summary>
	public abstract class RequiresAmbientCollection : IList, IRequiresAmbient, IDisposable
	{
		ArrayList m_items = new ArrayList();
		IAmbient m_ambient;
		bool m_supportPosition;
		RepaintFlags m_repaintFlags;

		protected RequiresAmbientCollection(IAmbient ambient, bool supportPosition, RepaintFlags repaintFlags)
		{
			m_ambient = ambient;
			m_supportPosition = supportPosition;
			m_repaintFlags = repaintFlags;
		}

		/// <summary>
		/// A new item of the collection's type, as added by editors and by the loader.
		/// </summary>
		protected abstract object NewItem();

		protected internal IAmbient Ambient
		{
			get { return m_ambient; }
		}

		public int Count
		{
			get { return m_items.Count; }
		}

		/// <summary>
		/// Protected, so the typed indexers of the collections are their only public "Item".
		/// </summary>
		protected object this[int index]
		{
			get { return m_items[index]; }
			set
			{
				PrepareItemBeforeAdding(value, index);
				m_items[index] = value;
				Repaint();
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		public int IndexOf(object item)
		{
			return m_items.IndexOf(item);
		}

		/// <summary>
		/// Called with the index the item is about to get, before it is in the list.
		/// </summary>
		protected virtual void PrepareItemBeforeAdding(object item, int index)
		{
			AmbientUtils.SetAmbient(item, m_ambient);
			IRequiresIndex indexed = item as IRequiresIndex;
			if (indexed != null)
				indexed.SetIndex(index);
		}

		protected int Add(object item)
		{
			int index = m_items.Count;
			PrepareItemBeforeAdding(item, index);
			m_items.Add(item);
			Repaint();
			return index;
		}

		protected void AddRange(ICollection items)
		{
			foreach (object item in items)
				Add(item);
		}

		protected void Insert(int index, object item)
		{
			PrepareItemBeforeAdding(item, index);
			m_items.Insert(index, item);
			UpdateIndexes(index + 1);
			Repaint();
		}

		protected void Remove(object item)
		{
			int index = m_items.IndexOf(item);
			if (index >= 0)
				RemoveAt(index);
		}

		public virtual void RemoveAt(int index)
		{
			m_items.RemoveAt(index);
			UpdateIndexes(index);
			Repaint();
		}

		public virtual void Clear()
		{
			m_items.Clear();
			Repaint();
		}

		protected void CopyTo(Array array, int index)
		{
			m_items.CopyTo(array, index);
		}

		protected void Sort(IComparer comparer)
		{
			m_items.Sort(comparer);
			UpdateIndexes(0);
		}

		/// <summary>
		/// With supportPosition, items from the given index on are told their new position.
		/// </summary>
		void UpdateIndexes(int start)
		{
			if (!m_supportPosition)
				return;
			for (int i = start; i < m_items.Count; i++)
			{
				IRequiresIndex indexed = m_items[i] as IRequiresIndex;
				if (indexed != null)
					indexed.SetIndex(i);
			}
		}

		protected void Repaint()
		{
			Repaint(m_repaintFlags);
		}

		protected void Repaint(RepaintFlags flags)
		{
			if (m_ambient != null)
				m_ambient.Repaint(flags);
		}

		/// <summary>
		/// The ambient is passed on to every item.
		/// </summary>
		protected void SetAmbient(IAmbient ambient)
		{
			m_ambient = ambient;
			foreach (object item in m_items)
				AmbientUtils.SetAmbient(item, ambient);
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			SetAmbient(ambient);
		}

		/// <summary>
		/// Disposes the items that are disposable; the collection itself stays usable.
		/// </summary>
		void IDisposable.Dispose()
		{
			foreach (object item in m_items)
			{
				IDisposable disposable = item as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
		}

		#region IList

		bool IList.IsReadOnly
		{
			get { return false; }
		}

		bool IList.IsFixedSize
		{
			get { return false; }
		}

		object IList.this[int index]
		{
			get { return this[index]; }
			set { this[index] = value; }
		}

		int IList.Add(object item)
		{
			return Add(item);
		}

		void IList.Insert(int index, object item)
		{
			Insert(index, item);
		}

		void IList.Remove(object item)
		{
			Remove(item);
		}

		bool IList.Contains(object item)
		{
			return m_items.Contains(item);
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return m_items.SyncRoot; }
		}

		void ICollection.CopyTo(Array array, int index)
		{
			CopyTo(array, index);
		}

		#endregion
	}
}
