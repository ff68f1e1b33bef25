/*
 * Drop-down type editor for map properties. EditValue shows a MapPickerControl only for a property
 * named "MapSource" and hands back what the user picked. GetProjectPath uses reflection through
 * the EnvDTE automation model to find the folder of the active project. LabelLinkEditor also calls
 * it.
 */
namespace DravoTec.WinForms.Maps.Editors
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    public sealed class MapExternalEditor : UITypeEditor
    {
        private IWindowsFormsEditorService edSvc;

        /// <summary>
        /// Returns null when the control does not implement IMapValueEditor. The caller then falls
        /// back to the base editor.
        /// </summary>
        private IMapValueEditor GetEditorDialog(object value)
        {
            return (value as IMapValueEditor);
        }

        /// <summary>
        /// Returns the value unchanged when the context, its instance, the provider or the editor
        /// service is missing. Any property other than "MapSource" goes to the base UITypeEditor,
        /// which also returns the value unchanged.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            string propertyName;
            Control ctrl;
            IMapValueEditor editorDialog;
            if ((context == null) || (context.Instance == null) || (provider == null))
            {
                return value;
            }
            this.edSvc = (IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));
            if (this.edSvc == null)
            {
                return value;
            }
            PropertyDescriptor propertyDescriptor = context.PropertyDescriptor;
            Type propertyType = propertyDescriptor.PropertyType;
            ctrl = null;
            propertyName = propertyDescriptor.Name;
            if (propertyName == "MapSource")
            {
                ctrl = new MapPickerControl();
            }
            if (ctrl != null)
            {
                editorDialog = this.GetEditorDialog(ctrl);
                if (editorDialog != null)
                {
                    // ShowEditor has to fill the list and hook up the selection handler before
                    // DropDownControl, which blocks until the drop-down closes. Only after that
                    // does EditValue read the final selection.
                    editorDialog.ShowEditor(context, this.edSvc, value);
                    ctrl.Height = 200;
                    ctrl.Width = 200;
                    ctrl.Visible = true;
                    this.edSvc.DropDownControl(ctrl);
                    value = editorDialog.EditValue(context, provider, value);
                    return value;
                }
            }
            return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// Asks for a drop-down whenever there is an instance to edit. Otherwise it defers to the
        /// base style.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if ((context != null) && (context.Instance != null))
            {
                return UITypeEditorEditStyle.DropDown;
            }
            return base.GetEditStyle(context);
        }

        /// <summary>
        /// Walks DTE, ActiveDocument, ProjectItem, ContainingProject and FullName by late-bound
        /// property reads. It returns an empty string as soon as any link is null.
        /// </summary>
        public static string GetProjectPath(ISite site)
        {
            Assembly assembly = Assembly.Load("EnvDTE");
            if (assembly == null)
            {
                return string.Empty;
            }
            Type type = assembly.GetType("EnvDTE.DTE");
            if (type == null)
            {
                return string.Empty;
            }
            object service = site.GetService(type);
            if (service == null)
            {
                return string.Empty;
            }
            object activeDocument = type.InvokeMember("ActiveDocument", BindingFlags.GetProperty, null, service, null);
            if (activeDocument == null)
            {
                return string.Empty;
            }
            object projectItem = activeDocument.GetType().InvokeMember("ProjectItem", BindingFlags.GetProperty, null, activeDocument, null);
            if (projectItem == null)
            {
                return string.Empty;
            }
            object project = projectItem.GetType().InvokeMember("ContainingProject", BindingFlags.GetProperty, null, projectItem, null);
            if (project == null)
            {
                return string.Empty;
            }
            string projectFile = (string) project.GetType().InvokeMember("FullName", BindingFlags.GetProperty, null, project, null);
            if (projectFile.Length <= 0)
            {
                return string.Empty;
            }
            // Cuts at the last backslash to keep only the folder. Example: "Work\App\App.csproj"
            // gives "Work\App".
            int length = projectFile.LastIndexOf('\\');
            if (length < 0)
            {
                return string.Empty;
            }
            return projectFile.Substring(0, length);
        }
    }
}
