/*
 * Drop-down list for picking a Chart from the components in the edited component's container.
 * BeginEdit fills and preselects the list and must run before the drop-down is shown. A selection
 * change then closes the drop-down, and GetSelectedValue reads the choice.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DravoTec.WinForms.Internal
{
	internal sealed class ChartPickerControl : Control
	{
		private object originalValue;
		private ListBox listBox;
		private IWindowsFormsEditorService editorService;
		private IComponent component;

		public ChartPickerControl(IComponent component)
		{
			listBox = new ListBox ();
			listBox.Parent = this;
			this.component = component;
			InitializeListBox ();
		}

		internal void OnSelectionChanged(object sender, EventArgs e)
		{
			if (editorService != null)
				editorService.CloseDropDown ();
		}

		/// <summary>
		/// Collects the Chart instances in the container. A component whose type only shares
		/// Chart's full name sets chartTypeFound, which picks the warning shown when the list is
		/// empty and false is returned.
		/// </summary>
		internal bool BeginEdit(ITypeDescriptorContext context, IWindowsFormsEditorService service, object value)
		{
			int selectedIndex;
			int index;
			bool chartTypeFound;

			ListBox.ObjectCollection items = listBox.Items;
			ComponentCollection components = component.Site.Container.Components;
			string fullName = typeof (Chart).FullName;
			chartTypeFound = false;

			foreach (object current in components) {
				if (current is Chart)
					items.Add (current);
				else if (current.GetType ().FullName == fullName)
					chartTypeFound = true;
			}

			selectedIndex = -1;
			originalValue = value;
			index = 0;

			// This is a reference comparison; the current value stays unselected (-1) when it is
			// not in the list.
			foreach (object item in items) {
				if (item == originalValue)
					selectedIndex = index;
				index += 1;
			}

			listBox.SelectedIndex = selectedIndex;

			if (listBox.Items.Count == 0)
			{
				LinkedExtensionDesigner.ShowWarning (chartTypeFound);
				return false;
			}

			// The service and handler are attached after the preselection, so setting
			// SelectedIndex above does not close the drop-down.
			editorService = service;
			listBox.SelectedIndexChanged += OnSelectionChanged;
			return true;
		}

		internal object GetSelectedValue(ITypeDescriptorContext context, object value)
		{
			object selected;

			// With nothing selected, the value given to BeginEdit comes back unchanged.
			if (listBox.SelectedIndex == -1)
			{
				selected = originalValue;
			}
			else
			{
				selected = listBox.SelectedItem;
			}

			return selected;
		}

		private void InitializeListBox()
		{
			listBox.Visible = true;
			listBox.Dock = DockStyle.Fill;
			listBox.IntegralHeight = false;
			listBox.BorderStyle = BorderStyle.None;
			listBox.Sorted = false;
		}
	}
}
