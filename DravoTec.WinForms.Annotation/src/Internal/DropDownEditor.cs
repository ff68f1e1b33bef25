/*
 * Property editor that shows a ChartPickerControl as a drop-down and returns the chosen Chart.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DravoTec.WinForms.Internal
{
	public sealed class DropDownEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// The value comes back unchanged when the context, provider, instance or editor
			// service is missing, or when BeginEdit finds no charts.
			if (context != null && provider != null && context.Instance != null) {
				IWindowsFormsEditorService windowsFormsEditorService = (IWindowsFormsEditorService)provider.GetService (typeof (IWindowsFormsEditorService));

				if (windowsFormsEditorService != null)
				{
					ChartPickerControl editorControl = new ChartPickerControl ((IComponent) context.Instance);

					if (editorControl.BeginEdit (context, windowsFormsEditorService, value))
					{
						editorControl.Height = 80;
						editorControl.Visible = true;
						// DropDownControl returns once the drop-down closes, and only then is the
						// selection read.
						windowsFormsEditorService.DropDownControl (editorControl);
						value = editorControl.GetSelectedValue (context, value);
					}
				}
			}

			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// The drop-down style is offered only when there is a component instance to edit.
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.DropDown;
			return base.GetEditStyle(context);
		}
	}
}
