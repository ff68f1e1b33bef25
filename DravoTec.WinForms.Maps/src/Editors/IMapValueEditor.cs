/*
 * Declares an internal contract for editing a value through a type-descriptor context and Windows
 * Forms editor service.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;


namespace DravoTec.WinForms.Maps.Editors
{
    internal interface IMapValueEditor 
    {
        /// <summary>
        /// Takes the editor service directly; returns a success flag.
        /// </summary>
        bool ShowEditor(ITypeDescriptorContext context, IWindowsFormsEditorService windowsFormsService, object value);

        /// <summary>
        /// Takes a general service provider; returns the edited value.
        /// </summary>
        object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value);
    }
}
