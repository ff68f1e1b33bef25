/*
 * Adapts a WinForms BindingManagerBase to IDataProvider and adds a before-first state on top of
 * the manager's position, so the first MoveNext lands on row 0. The constructor resolves the data
 * source to an IBindingList and subscribes to its ListChanged; each list change is passed on to
 * DataChanged subscribers. The Position setter and MoveNext keep the manager position and the
 * beforeFirst flag in step. Item properties come from the manager, with a single synthesized
 * "this" column when it reports none.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using DravoTec.WinForms.Internal;
using DravoTec.WinForms.DataProviders;

namespace DravoTec.WinForms.DataProviders
{
    internal class BindingManagerProvider:IDataProvider 
    {
		BindingManagerBase bindingManager;
		bool beforeFirst;
		object dataSource;
		ListChangedEventHandler listChangedHandler;
		event DataChangedEventHandler dataChanged;

		#region private

		#region constructor & destructor

		public BindingManagerProvider(BindingManagerBase bindingManager, object dataSource) 
		{			
			this.bindingManager=bindingManager;
			beforeFirst=true;
			this.dataSource=dataSource;
			listChangedHandler=new ListChangedEventHandler(this.OnListChanged);
			// Subscribes only when the source resolves to an IBindingList; otherwise DataChanged
			// is never raised.
			IBindingList bindingList=this.BindingList;
			if (bindingList!=null)
				bindingList.ListChanged+=listChangedHandler;
		}

		#endregion

		/// <summary>
		/// Resolution order: null source gives null, then a direct IBindingList, then an
		/// IListSource whose GetList result is an IBindingList (a DataTable yields its
		/// DefaultView), otherwise null.
		/// </summary>
		IBindingList BindingList 
		{
			get 
			{
				if (dataSource==null) return null;
				IBindingList bindingList=dataSource as IBindingList;
				if (bindingList!=null) return bindingList;
				IListSource listSource=dataSource as IListSource;
				if (listSource==null) return null;
				IList list=listSource.GetList();
				return (list as IBindingList);				
			}
		}
		#endregion

		PropertyDescriptorCollection IDataProvider.GetItemProperties()
        {
			PropertyDescriptorCollection properties=bindingManager.GetItemProperties();
			if (properties.Count>0) return properties;
			// When the manager reports no properties, for example a list of plain values, one
			// "this" column is typed from the current item's runtime type, or object when the list
			// is empty.
			return new PropertyDescriptorCollection(new PropertyDescriptor[]{new TypedDescriptor("this",bindingManager.Count>0 ? bindingManager.Current.GetType() : typeof(object))});
        }

        object IDataProvider.Current
        {
            get
            {
                return bindingManager.Current;
            }
        }
        int IDataProvider.Position
        {
            get
            {
                // Reports -1 while before first, whatever the manager's own position is.
                return beforeFirst ? -1 : bindingManager.Position;
            }
            set
            {
                // Example: setting -1 moves the manager to 0 and sets beforeFirst, so the getter
                // returns -1 and the next MoveNext stays on row 0 instead of advancing to 1.
                bindingManager.Position=Math.Max(value,0);
                beforeFirst=value<0;
            }
        }
		int IDataProvider.Count
        {
            get
            {
				return bindingManager.Count;
            }
        }

        bool IDataProvider.MoveNext()
        {
			if (beforeFirst) 
			{
				// Leaving the before-first state places the manager at 0;
				// an empty list stays before first.
				beforeFirst=(bindingManager.Count==0);
				if (!beforeFirst) bindingManager.Position=0;
				return !beforeFirst;
			}
			// At the last row it returns false without moving.
			if (bindingManager.Position==(bindingManager.Count-1)) 
				return false;
			bindingManager.Position++;
			return true;
        }

        DataProviderFlags IDataProvider.Flags
        {
            get
            {
				return DataProviderFlags.ColumnNames | DataProviderFlags.DelayReadToBind | DataProviderFlags.ChangedEvent;
            }
        }

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			this.OnDataChanged(new DataChangedEventArgs());
		}

		event DataChangedEventHandler IDataProvider.DataChanged
        {
            add
            {
				dataChanged+=value;
            }
            remove
            {
				dataChanged-=value;
            }
        }
		void OnDataChanged(DataChangedEventArgs e) 
		{
			// Raised only when at least one handler is attached.
			if (dataChanged!=null) dataChanged(this,e);
		}
    }
}
