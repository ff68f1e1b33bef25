/*
 * File-name editor for choosing a LabelLink XML file. It opens the dialog in the folder of the
 * project being designed.
 */
namespace DravoTec.WinForms.Maps.Internal
{
    using DravoTec.WinForms.Maps.Editors;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    public class LabelLinkEditor : FileNameEditor
    {
        private string projectPath;
        private OpenFileDialog m_ofd;

        /// <summary>
        /// The site comes from the provider if it has one, otherwise from the edited component. The
        /// project path must be set before base.EditValue, because that call shows the dialog and
        /// runs InitializeDialog. With no site, projectPath keeps whatever it held before.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            ISite site;
            site = provider.GetService(typeof(ISite)) as ISite;
            if (site == null)
            {
                site = (context.Instance as IComponent).Site;
            }
            if (site != null)
            {
                this.projectPath = MapExternalEditor.GetProjectPath(site);
            }
            return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// Only .xml files are offered. InitialDirectory is the project path, which is empty when
        /// GetProjectPath finds no project.
        /// </summary>
        protected override void InitializeDialog(OpenFileDialog openFileDialog)
        {
            openFileDialog.Title = "Select a LabelLink File";
            openFileDialog.Filter = "Xml Files (*.xml)|*.xml";
            openFileDialog.FilterIndex = 0;
            openFileDialog.InitialDirectory = this.projectPath;
            this.m_ofd = openFileDialog;
        }
    }
}
