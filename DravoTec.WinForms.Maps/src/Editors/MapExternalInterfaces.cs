/*
 * Lets the user pick a map from the SVG files under the product's map library. MapExternalEditor
 * creates a MapPickerControl and calls ShowEditor to fill and preselect the list. It then shows
 * the control as a drop-down. Choosing an item closes the drop-down through DropDownListControl's
 * handler. Finally EditValue returns either the chosen relative path or the untouched original
 * value.
 */
namespace DravoTec.WinForms.Maps.Editors
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    internal sealed class MapPickerControl : DropDownListControl, IMapValueEditor
    {
        /// <summary>
        /// Resolved once per process and shared by every picker instance.
        /// </summary>
        private static string libraryPath = DravoTec.WinForms.Internal.ProductInfo.GetSubdirectory("Extensions\\Maps\\Library");

        public MapPickerControl() : base(true)
        {
        }

        /// <summary>
        /// The match against the current value is an exact string comparison. If nothing matches,
        /// the first item stays selected.
        /// </summary>
        bool IMapValueEditor.ShowEditor(ITypeDescriptorContext context, IWindowsFormsEditorService editorService, object value)
        {
            ListBox.ObjectCollection items = base.ItemsList.Items;
            // The prefix length counts the library path plus one separator, so items are relative
            // paths such as "Europe\France.svg".
            this.AddSvgFiles(libraryPath.Length + 1, libraryPath, items);
            base.CurrentIndex = 0;
            int count = items.Count;
            for (int i = 0; i < count; i++)
            {
                if ((string) items[i] == ((string) value))
                {
                    base.CurrentIndex = i;
                    break;
                }
            }
            // The initial selection is set before InitializeEditor subscribes to
            // SelectedIndexChanged. If the order were reversed, this assignment would close the
            // drop-down at once.
            base.ItemsList.SelectedIndex = base.CurrentIndex;
            return base.InitializeEditor(context, editorService, value);
        }

        /// <summary>
        /// Depth-first: the files of a folder are added before any of its subfolders are visited.
        /// Each entry is stripped by the same prefix length.
        /// </summary>
        private void AddSvgFiles(int prefixLength, string directory, ListBox.ObjectCollection items)
        {
            string[] subdirectories = Directory.GetDirectories(directory);
            string[] files = Directory.GetFiles(directory, "*.svg");
            foreach (string file in files)
            {
                items.Add(file.Substring(prefixLength));
            }
            foreach (string subdirectory in subdirectories)
            {
                this.AddSvgFiles(prefixLength, subdirectory, items);
            }
        }

        /// <summary>
        /// An unchanged selection returns the original value. This keeps a value that was not found
        /// in the list, even though index 0 was shown as selected.
        /// </summary>
        object IMapValueEditor.EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (base.CurrentIndex == base.ItemsList.SelectedIndex)
            {
                return value;
            }
            return (string) base.ItemsList.SelectedItem;
        }
    }

    /// <summary>
    /// Base for drop-down editors: a borderless ListBox that fills the control and closes the
    /// editor's drop-down when the selection changes.
    /// </summary>
    internal class DropDownListControl : Control
    {
        protected ListBox ItemsList;
        protected IWindowsFormsEditorService EditorService;
        protected int CurrentIndex;
        protected string CurrentValue = string.Empty;

        /// <summary>
        /// The list is created unsorted. The picker's index-based matching and selection depend on
        /// that insertion order.
        /// </summary>
        public DropDownListControl(bool option)
        {
            this.ItemsList = new ListBox();
            this.ItemsList.Parent = this;
            this.ConfigureListBox(this.ItemsList, false);
        }

        internal void ConfigureListBox(ListBox listBox, bool sorted)
        {
            listBox.Visible = true;
            listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            // With IntegralHeight off, the list fills the docked area exactly instead of snapping
            // to whole rows.
            listBox.IntegralHeight = false;
            listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            listBox.Sorted = sorted;
        }

        /// <summary>
        /// Closing the drop-down ends the blocking DropDownControl call in the editor.
        /// </summary>
        internal void HandleSelectionChanged(object sender, EventArgs e)
        {
            if (this.EditorService != null)
            {
                this.EditorService.CloseDropDown();
            }
        }

        /// <summary>
        /// Keeps the service only if it is an IWindowsFormsEditorService, then starts listening for
        /// selection changes. It always returns true.
        /// </summary>
        protected bool InitializeEditor(object context, object editorService, object value)
        {
            this.EditorService = editorService as IWindowsFormsEditorService;
            this.ItemsList.SelectedIndexChanged += new EventHandler(this.HandleSelectionChanged);
            return true;
        }
    }
}
