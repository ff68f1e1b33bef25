/*
 * Keeps the objects added to a chart in a main list and in per-interface lists: each object is
 * stored in slot 0 and again in every slot whose interface it implements, so InvokeTypeMethod can
 * call only the objects of one kind. Gallery objects also get commands and an entry in a table
 * that maps a numeric id to a gallery and an attribute; RegisterGallery fills the table and the
 * Find methods read it. AttachToChart with a chart attaches every extension and builds its
 * commands, and with null it removes gallery commands, detaches extensions in reverse order and
 * forgets the chart. Persistence writes a count and numbered items, and reading merges each item
 * back through AddInternal.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	public sealed class ExtensionCollection : ICollection, IPersistable
	{
		/// <summary>
		/// Pairs a gallery with the attribute stored for one registered id; AddExtension rewrites
		/// Gallery in place when a replacement gallery of the same class arrives.
		/// </summary>
		internal sealed class GalleryBinding
		{
			internal IGalleryType Gallery;
			internal int Index;
			
			public GalleryBinding(IGalleryType galleryType, int gallId)
			{
				this.Gallery = galleryType;
				this.Index = gallId;
			}
		}

		/// <summary>
		/// Slot order matches the list array; slot 0 is typed object, so every added extension
		/// lands in it and it serves as MainList.
		/// </summary>
		static Type[] types = new Type[] { typeof(object), typeof(IPaintX), typeof(IMouseX), typeof(IKeyboardX), typeof(IDataX) };

		/// <summary>
		/// Slots above 0 stay null until an extension implementing that interface is added, and
		/// ClearAll sets them back to null.
		/// </summary>
		ArrayList[] list = new ArrayList[types.Length];
		Chart chart;
		/// <summary>
		/// Keys are boxed int gallery ids and values are GalleryBinding; the table stays null until
		/// RegisterGallery first runs.
		/// </summary>
		Hashtable gallSeries;

		EventHandler createObject;
		
		public ExtensionCollection()
		{
			list[0] = new ArrayList();
		}
		
		internal ExtensionCollection(Chart chart): this()
		{
			this.chart = chart;
		}
		
		void IPersistable.Serialize(bool write, IPersistBase p)
		{
			if (write)
			{
				// Written as Count then Item0..ItemN-1 so the read branch can loop by count; three
				// objects give Item0, Item1 and Item2.
				int n = MainList.Count;
				p.Serialize("Count", ref n, 0);
				int i = 0;
				foreach (object o in MainList)
				{
					p.Serialize("Item" + i.ToString(p.Culture), o, null, ObjFlags.CreateObject);
					i++;
				}
			}
			else
			{
				int n = 0;
				p.Serialize("Count", ref n, 0);
				for (int i = 0; i < n; i++)
				{
					object o = p.Serialize("Item" + i.ToString(p.Culture), null, null, ObjFlags.CreateObject);
					// Merging rather than plain adding lets a loaded item replace a stored
					// instance of the same class instead of duplicating it.
					AddInternal(o);
				}
			}
		}

		/// <summary>
		/// In each slot the object fits, every entry whose runtime type the object is an instance
		/// of is overwritten with it. Only when nothing was replaced is the object added, with no
		/// container, so it is not attached here.
		/// </summary>
		void AddInternal(object obj)
		{
			bool found = false;
			for (int i = 0; i < types.Length; ++i)
			{
				Type type = types[i];
				if (!type.IsInstanceOfType(obj)) continue;
				if (list[i] == null) continue;
				for (int j = 0; j < list[i].Count; ++j)
				{
					if (list[i][j] == null) continue;
					if (!list[i][j].GetType().IsInstanceOfType(obj)) continue;
					list[i][j] = obj;
					found = true;
				}
			}
			if (!found)
				AddExtension(null, obj);
		}
		
		/// <summary>
		/// Removes the object from slot 0 and from each interface slot it implements; slots never
		/// created are skipped.
		/// </summary>
		private void RemoveInternal(object obj)
		{
			for (int i = 0; i < types.Length; ++i)
			{
				Type type = types[i];
				if (!type.IsInstanceOfType(obj)) continue;
				if (list[i] == null) continue;
				list[i].Remove(obj);
			} 
		}

		/// <summary>
		/// Drops only the single table entry at the id FindIndexOfGallery reports, and that id's
		/// sub-command.
		/// </summary>
		private void RemoveGallery(object obj)
		{
			IGalleryType galleryType = obj as IGalleryType;
			if (galleryType != null && gallSeries != null)
			{
				int attr;
				int id = FindIndexOfGallery(galleryType, out attr);
				gallSeries.Remove(id);
				if (chart != null)
					CommandBuilder.RemoveSubCommand(chart, id);
			}
		}

		internal int GetIndex(object s)
		{
			return AddExtension(chart, s);
		}
		
		/// <summary>
		/// The chart is saved first because AttachToChart(null) clears the field, and it is
		/// restored afterwards so the emptied collection stays bound. The loop stops after the
		/// first object that moved the chart off its active gallery.
		/// </summary>
		internal void ClearAll(bool clearGallery)
		{
			Chart chart = this.chart;
			if (clearGallery)
			{
				foreach (object obj in MainList)
				{
					if (ResetGallery(obj, this.chart))
						break;
				}
				AttachToChart(null);
			}
			for (int i = 1; i < list.Length; ++i)
			{
				if (list[i] == null) continue;
				list[i].Clear();
				list[i] = null;
			}
			list[0].Clear();
			if (clearGallery)
				this.chart = chart;
		}

		private ArrayList MainList
		{
			get
			{
				return list[0];
			}
		}

		/// <summary>
		/// attr is 0 and null is returned when the table or the id is absent.
		/// </summary>
		internal IGalleryType FindGalleryByIndex(int id, out int attr)
		{
			attr = 0;
			if (gallSeries != null)
			{
				GalleryBinding o = (GalleryBinding)gallSeries[id];
				if (o != null) 
				{
					attr = o.Index;
					return o.Gallery;
				}
			}
			return null;
		}

		/// <summary>
		/// Linear search by reference over the table; when no entry holds the gallery, the fixed
		/// fallback value is returned with attr 0.
		/// </summary>
		internal int FindIndexOfGallery(IGalleryType type, out int attr)
		{
			attr = 0;
			if (gallSeries != null)
			{
				foreach (DictionaryEntry d in gallSeries)
				{
					GalleryBinding o = (GalleryBinding)d.Value;
					if (o.Gallery == type)
					{
						attr = o.Index;
						int index = (int)d.Key;
						return index;
					}						
				}
			}
			return 29482;
		}

		/// <summary>
		/// Galleries are matched by exact runtime type. A second instance of a stored class
		/// replaces it in slot 0, and the bindings at numTypes consecutive ids from the old
		/// gallery's id are repointed: id 40 with 3 types rebinds 40, 41 and 42, and 40 is
		/// returned. A new object returns 0.
		/// </summary>
		internal int AddExtension(IContainerX cont, object obj)
		{
			if (chart != null)
				AmbientUtils.SetAmbient(obj, chart);

			IGalleryType galleryType = obj as IGalleryType;
			IExtensionX extension = obj as IExtensionX;

			if (galleryType != null)
			{
				for (int i = 0; i < list[0].Count; ++i)
				{
					object current = list[0][i];
					if (current.GetType() != obj.GetType()) continue;
					if (obj != current)
						list[0][i] = obj;

					if (gallSeries == null)
						return 0;

					int attr;
					int id = FindIndexOfGallery(current as IGalleryType, out attr);
					int numTypes = (int)galleryType.GetAttr(0, GalleryAttribute.NumTypes, 0, null);
					for (int j = 0; j < numTypes; ++j)
					{
						GalleryBinding o = (GalleryBinding)gallSeries[id + j];
						o.Gallery = galleryType;
					}
					return id;
				}

				// An extension reaches slot 0 through the loop below, so only a plain gallery is
				// added here.
				if (extension == null)
					list[0].Add(galleryType);

				if (chart != null)
					CommandBuilder.AddGalleryCommands(chart, galleryType);
			}
			
			if (extension != null)
			{
				CommandBuilder.EnsureCommandUI();
				// Slot 0 is typed object, so the extension always goes there; one implementing
				// IPaintX and IMouseX also enters slots 1 and 2.
				for (int i = 0; i < types.Length; ++i)
				{
					Type type = types[i];
					if (!type.IsInstanceOfType(extension)) continue;
					if (list[i] == null)
						list[i] = new ArrayList();
					list[i].Add(extension);
				}

				if (cont != null)
				{
					// Commands the chart creates while the extension attaches have registered
					// it already.
					bool hadCommands = chart.ShouldSerializeCommands();
					extension.Attach(cont);
					InitExtension(extension);
					// Commands are initialized with IgnoreDirty set so the command collection is
					// not marked as changed, and the earlier value is put back afterwards.
					if (hadCommands)
					{
						ICommandCollection cc = chart.Commands;
						bool ignoreDirty = cc.IgnoreDirty;
						cc.IgnoreDirty = true;
						extension.InitializeCommands(chart.Commands);
						cc.IgnoreDirty = ignoreDirty;
					}
				}
			}

			IAmbient ambient = chart;
			// In design mode the chart's property descriptors are refreshed so property views pick
			// up the new object.
			if (ambient != null && ambient.DesignMode)
				TypeDescriptor.Refresh(chart);
			return 0;
		}

		/// <summary>
		/// Overwrites any binding already stored under the same id.
		/// </summary>
		internal void RegisterGallery(int id, IGalleryType galleryType, int galleryAttr)
		{
			if (gallSeries == null)
				gallSeries = new Hashtable();
			gallSeries[id] = new GalleryBinding(galleryType, galleryAttr);
		}

		private bool IsDesignTimeSerializeSuppressed(IExtensionX extension)
		{
			return (extension.ExtensionInfo.Flags & ExtensionInfo.Flag.NoDesignTimeSerializeSeries) != 0;
		}

		private void InitExtension(IExtensionX extension)
		{
			ExtensionInfo.Flag eiFlags = extension.ExtensionInfo.Flags;
			if (IsDesignTimeSerializeSuppressed(extension))
				chart.InternalFlag |= ChartStateFlags.NoDesignTimeSerializeSeries;
		}

		/// <summary>
		/// Recomputes the chart flag from the extensions still in the main list: it is cleared,
		/// then set again as soon as one remaining extension asks to suppress design-time series
		/// serialization.
		/// </summary>
		private void CheckHome()
		{
			if (chart == null)
				return;
			chart.InternalFlag &= ~ChartStateFlags.NoDesignTimeSerializeSeries;
			foreach (object o in MainList)
			{
				IExtensionX extension = o as IExtensionX;
				if (extension != null && IsDesignTimeSerializeSuppressed(extension))
				{
					chart.InternalFlag |= ChartStateFlags.NoDesignTimeSerializeSeries;
					return;
				}
			}
		}

		/// <summary>
		/// The id doubles as the slot index. The method named by the enum value is looked up on
		/// that slot's interface and invoked on each entry in turn, stopping at the first that
		/// returns true; false means the slot was never created or no call returned true.
		/// </summary>
		internal bool InvokeTypeMethod(ExtensionIds id, Enum methodNameEnum, params object[] p)
		{
			int index = (int)id;
			if (list[index] == null)
				return false;
			string methodname = methodNameEnum.ToString();
			foreach (object o in list[index])
			{
				MethodInfo mi = types[index].GetMethod(methodname);
				if (mi == null) continue;
				if ((bool)mi.Invoke(o, BindingFlags.Default, null, p, CultureInfo.InvariantCulture))
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// Every extension in the main list adds its commands; restoring the previous IgnoreDirty
		/// keeps an outer true setting intact.
		/// </summary>
		internal void InitializeCommands(CommandCollection commands)
		{
			ICommandCollection cc = commands;
			bool ignoreDirty = cc.IgnoreDirty;
			cc.IgnoreDirty = true;
			foreach (object o in MainList)
			{
				IExtensionX extension = o as IExtensionX;
				if (extension != null)
					extension.InitializeCommands(commands);
			}
			cc.IgnoreDirty = ignoreDirty;
		}

		/// <summary>
		/// With a chart, extensions are attached before command initialization so they exist when
		/// InitializeCommands runs, and gallery commands are added last. With null, gallery
		/// sub-commands are removed before the table is dropped, and CheckHome runs while the chart
		/// is still known.
		/// </summary>
		internal void AttachToChart(Chart chart)
		{
			if (chart != null)
			{
				this.chart = chart;
				if (this.chart.ShouldSerializeCommands())
					((ICommandCollection)this.chart.Commands).ResetReserved();
				foreach (object obj in MainList)
				{
					IExtensionX extension = obj as IExtensionX;
					if (extension != null)
					{
						AmbientUtils.SetAmbient(obj, chart);
						extension.Attach(chart);
						InitExtension(extension);
					}
				}
				if (this.chart != null && this.chart.ShouldSerializeCommands())
					InitializeCommands(this.chart.Commands);
				foreach (object obj in MainList)
				{
					IGalleryType galleryType = obj as IGalleryType;
					if (galleryType != null)
						CommandBuilder.AddGalleryCommands(chart, galleryType);
				}
				return;
			}

			if (this.chart != null && this.chart.ShouldSerializeCommands())
				((ICommandCollection)this.chart.Commands).ResetReserved();

			if (this.chart != null && gallSeries != null)
			{
				foreach (DictionaryEntry d in gallSeries)
					CommandBuilder.RemoveSubCommand(this.chart, (int)d.Key);
				gallSeries = null;
			}

			for (int i = MainList.Count - 1; i >= 0; --i)
			{
				IExtensionX extension = MainList[i] as IExtensionX;
				if (extension != null)
					extension.Attach(null);
			}
			CheckHome();
			this.chart = null;
		}

		/// <summary>
		/// If the chart's current extended gallery is this object, the chart switches to the Lines
		/// gallery with its stored settings; returns true only in that case.
		/// </summary>
		private bool ResetGallery(object s, Chart cont)
		{
			IGalleryTypeEx galleryType = s as IGalleryTypeEx;
			if (galleryType == null || cont == null) return false;
			GlobalAttributes attributes = cont.AllSeries;
			if (attributes.GalleryTypeEx != galleryType) return false;
			Gallery galType = Gallery.Lines;
			attributes.ActivateGalleryType(galType, (int)galType, attributes.GetStoredGalleryType(galType), null, false);
			return true;
		}

		/// <summary>
		/// An already stored component whose type name matches the requested type is handed back
		/// for reuse; otherwise the chained handler is called.
		/// </summary>
		internal void OnCreateObject(object sender, EventArgs e)
		{
			CreateSerializedObjectEventArgs args = (CreateSerializedObjectEventArgs)e;
			foreach (object o in MainList)
			{
				if (!(o is IComponent))
					continue;
				if (o.GetType().ToString() != args.Type.ToString())
					continue;
				args.Object = o;
				return;
			}
			if (createObject != null)
				createObject(sender, e);
		}

		internal EventHandler CreateObjectDelegate
		{
			get
			{
				return createObject;
			}
			set
			{
				createObject = value;
			}
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		]
		public int Count
		{
			get
			{
				return MainList.Count;
			}
		}
		
		public void Add(object obj)
		{
			AddExtension(chart, obj);
		}

		/// <summary>
		/// The object leaves the lists, the chart moves off it if it was the active gallery, an
		/// extension is detached and the flag recomputed, and then its gallery id is unregistered.
		/// </summary>
		public void Remove(object obj)
		{
			RemoveInternal(obj);
			ResetGallery(obj, chart);
			IExtensionX extension = obj as IExtensionX;
			if (extension != null)
			{
				extension.Attach(null);
				CheckHome();
			}
			RemoveGallery(obj);
		}

		/// <summary>
		/// Indices at or past Count give null; a negative index reaches ArrayList, which throws.
		/// </summary>
		public object this[int n]
		{
			get
			{
				ArrayList al = MainList;
				if (n < al.Count)
					return al[n];
				return null;
			}
		}

		/// <summary>
		/// Returns the first main-list object assignable to the type, which may be an instance of a
		/// subclass.
		/// </summary>
		public object Find(Type type)
		{
			ArrayList al = MainList;
			foreach (object o in al)
				if (type.IsInstanceOfType(o))
					return o;
			return null;
		}
		
		public int IndexOf(object extension)
		{
			return MainList.IndexOf(extension);
		}
		
		public void Clear()
		{
			ClearAll(true);
		}
		
		public void CopyTo(Array array, int index)
		{
			MainList.CopyTo(array, index);
		}

		#region ICollection Members

		object ICollection.SyncRoot
		{
			get { return MainList.SyncRoot; }
		}

		bool ICollection.IsSynchronized
		{
			get { return MainList.IsSynchronized; }
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return MainList.GetEnumerator();
		}

		#endregion
	}
}
