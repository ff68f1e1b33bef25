/*
 * Shows a modal settings dialog whose OK, Cancel and Apply buttons and tab control are built from
 * a resource set, and whose tab pages come from an ISettingsProvider. Each static factory helper
 * creates a standard WinForms control, calls reader.a with the control's name, and then copies
 * each value from reader.c or reader.b onto the control when that value is not null, so a missing
 * entry leaves the control's default in place. The constructor adds every page to the tab control
 * and calls LoadFrom on it with the shared target and uiObject. pageLoaded records which pages
 * count as loaded. ApplyChanges asks every loaded page for AllowClose before resetting any of
 * them, and then lets a Chart target intercept the change or be told of it.
 */
using System;
using System.Resources;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal.UI
{
    /// <exclude/>
	internal sealed class OptionsDialog : System.Windows.Forms.Form
	{
        /// <summary>
        /// One tab per provider page, in provider order, so tab index i always matches pages[i] and
        /// pageLoaded[i].
        /// </summary>
        private System.Windows.Forms.TabControl tabPages;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Parallel to pages, with one flag per page. ApplyChanges validates and resets only the
        /// pages flagged true, and tabPages_SelectedIndexChanged calls LoadFrom for a page only
        /// while its flag is false.
        /// </summary>
        private bool[] pageLoaded;
        /// <summary>
        /// Object the pages load from. If it is a Chart, ApplyChanges also sends it a command and a
        /// change notification.
        /// </summary>
        private object target;
        private BaseTabPage[] pages;
        /// <summary>
        /// Source for InitializeComponent, so it must be assigned before that call.
        /// </summary>
        private System.Resources.ResourceSet resourceSet;
        private IUIObject uiObject;
        /// <summary>
        /// Requested start tab; the constructor uses it for the pageLoaded flag and for
        /// tabPages.SelectedIndex.
        /// </summary>
        private int selectedPage;


		/// <summary>
		/// The order of steps matters: resourceSet first, then the controls, then the pages, then
		/// the selection. selectedPage must be in 0..pages.Length-1, or the
		/// pageLoaded[selectedPage] assignment throws IndexOutOfRangeException.
		/// </summary>
		public OptionsDialog( object target, IUIObject uiObject, ISettingsProvider provider, ResourceSet resources, int selectedPage)
		{
			// Activate logic for visual component initialisation
			resourceSet = resources;
			// Reads resourceSet, which is why the assignment above comes first, and creates
			// tabPages, which the loop below fills.
			InitializeComponent();

			// Create object list
            pages = provider.GetPropGridCategories( this);

			// All flags start false; the length equals pages.Length, so tabPages.SelectedIndex can
			// index the array directly.
			pageLoaded = new bool[pages.Length];

			this.target = target;
			this.uiObject = uiObject;

			// Initialise all pages
            BaseTabPage page;
            BaseTabPage[] allPages = pages;
            for ( int index = 0; index < allPages.Length; index++)
            {
                page = allPages[index];
                // Each page is added before LoadFrom runs, so the tab index of pages[index] is
                // index.
                tabPages.Controls.Add( (System.Windows.Forms.Control) page);
                // LoadFrom runs here for every page, but only the selected page's flag is set
                // below. Any other page therefore gets a second LoadFrom call from
                // tabPages_SelectedIndexChanged the first time its tab is selected.
                page.LoadFrom( this.target, this.uiObject, this);
            }

			// Mark the selected page as loaded
            pageLoaded[ selectedPage] = true;

			// Select the requested page
            this.selectedPage = selectedPage;
            // The flag for this index is already true, so any SelectedIndexChanged raised here
            // returns without loading again. This assignment replaces any SelectedIndex that
            // CreateTabControl took from the resources.
            tabPages.SelectedIndex = this.selectedPage;
			// Set in code because neither InitializeComponent nor ApplyFormResources sets a border
			// style.
			FormBorderStyle=FormBorderStyle.FixedDialog;
		}


		/// <summary>
		/// Disposes components only on an explicit dispose. base.Dispose disposes the child
		/// controls added to Controls.
		/// </summary>
		protected override void Dispose( bool disposing)
		{
			if( disposing) 
			{
				if (this.components != null)
					this.components.Dispose();
			} 
			base.Dispose(disposing);
		}


        /// <summary>
        /// Builds the three buttons and the tab control from their own named resource entries, then
        /// attaches the handlers. Next it applies the form's own entries under "$this", and only
        /// after that adds the four controls. All of this runs between SuspendLayout and
        /// ResumeLayout(false), so layout is not redone for each property set.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceSet resources = resourceSet;
            Type type = typeof(OptionsDialog);
            ResourceLoader nodeReader = new ResourceLoader(resources, type);

            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk = CreateButton(nodeReader, "btnOk");
            // 
            // btnCancel
            // 
            this.btnCancel = CreateButton(nodeReader, "btnCancel");
            // 
            // btnApply
            // 
            this.btnApply = CreateButton(nodeReader, "btnApply");
            // 
            // tabPages
            // 
            this.tabPages = CreateTabControl(nodeReader, "tabPages");
            // 
            // btnOk
            // 
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // tabPages
            // 
            this.tabPages.SelectedIndexChanged += new System.EventHandler(this.tabPages_SelectedIndexChanged);



            ApplyFormResources(nodeReader, this);

            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btnCancel,
                                                                          this.btnOk,
                                                                          this.btnApply,
                                                                          this.tabPages});

            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

		/// <summary>
		/// Returns false without showing anything when provider does not implement
		/// ISettingsProvider. Otherwise it returns true only when the dialog ends with
		/// DialogResult.OK, which btnOk_Click sets only after ApplyChanges succeeds. For example,
		/// pressing Apply and then Cancel returns false even though the changes were applied.
		/// </summary>
		internal static bool ShowConfigDialog( object provider, object target, IUIObject uiObject, int selectedPage, ResourceSet resources)
		{
            ISettingsProvider settingsProvider = provider as ISettingsProvider;
			if (settingsProvider == null)
				return false;

			OptionsDialog dialog = new OptionsDialog( target, uiObject, settingsProvider, resources, selectedPage);
            bool userHasChosen = dialog.ShowDialog() == DialogResult.OK;
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // explicitly.
            dialog.Dispose();

            return userHasChosen;
		}


        /// <summary>
        /// Runs the selection handler once so the tab selected at load time goes through the same
        /// load check. With the constructor's flag already set for that tab, the handler returns at
        /// once.
        /// </summary>
        protected override void OnLoad( System.EventArgs e)
        {
            tabPages_SelectedIndexChanged( null, null);
        }
        /// <summary>
        /// Loads a page lazily the first time its tab is selected. Example with three pages and
        /// selectedPage 0: selecting tab 2 sets pageLoaded[2] and calls LoadFrom, and selecting tab
        /// 2 again returns at the flag check.
        /// </summary>
        private void tabPages_SelectedIndexChanged( object sender, System.EventArgs e)
        {
            int index = tabPages.SelectedIndex;

            if( pageLoaded[ index])
            {
                return;
            }
            // The flag is set before LoadFrom, so a selection change raised during LoadFrom does
            // not load the same page twice.
            pageLoaded[ index] = true;
            pages[ index].LoadFrom( target, uiObject, this);
        }


        /// <summary>
        /// Passes "$this" to reader.a, where each factory passes its control's name. It then
        /// applies the shared Control properties and the Form-only ones, each only when reader.c
        /// returns non-null. Every cast expects the stored object to have the property's type, and
        /// any other type throws InvalidCastException.
        /// </summary>
        internal static void ApplyFormResources( ResourceLoader reader, System.Windows.Forms.Form form)
        {
            reader.a( "$this");
            ApplyControlResources( reader, (System.Windows.Forms.Control) form);

            object value;
            value = reader.c( "AutoScaleBaseSize");
            if( value != null)
            {
                // The value is unboxed as a Size and widened to SizeF, so Size(5, 13) becomes
                // SizeF(5f, 13f).
                form.AutoScaleDimensions = (System.Drawing.SizeF) ((Size) value);
            }
            value = reader.c( "AutoScroll");
            if( value != null)
            {
                form.AutoScroll = (bool) value;
            }
            value = reader.c( "AutoScrollMargin");
            if( value != null)
            {
                form.AutoScrollMargin = (Size) value;
            }
            value = reader.c( "AutoScrollMinSize");
            if( value != null)
            {
                form.AutoScrollMinSize = (Size) value;
            }
            value = reader.c( "BackgroundImage");
            if( value != null)
            {
                form.BackgroundImage = (Image) value;
            }
            value = reader.c( "ClientSize");
            if( value != null)
            {
                form.ClientSize = (Size) value;
            }
            value = reader.c( "Icon");
            if( value != null)
            {
                form.Icon = (Icon) value;
            }
            value = reader.c( "MaximumSize");
            if( value != null)
            {
                form.MaximumSize = (Size) value;
            }
            value = reader.c( "MinimumSize");
            if( value != null)
            {
                form.MinimumSize = (Size) value;
            }
            value = reader.c( "StartPosition");
            if( value != null)
            {
                form.StartPosition = (FormStartPosition) value;
            }
        }

        /// <summary>
        /// Applies the properties that every factory shares; the Form and control factories all
        /// call it. A value from reader.c is applied only when it is not null.
        /// </summary>
        internal static void ApplyControlResources( ResourceLoader reader, System.Windows.Forms.Control control)
        {
            object value = reader.c( "Location");
            if(value != null) {
                control.Location = (Point) value;
            }
            value = reader.c( "Size");
            if(value != null) {
                control.Size = (Size) value;
            }
            value = reader.c( "TabIndex");
            if(value != null) {
                control.TabIndex = (int) value;
            }
            // Both accessibility strings are assigned unconditionally, so a null from reader.b
            // sets them to null, unlike Text below.
            control.AccessibleDescription = reader.b( "AccessibleDescription");
            control.AccessibleName = reader.b( "AccessibleName");
            // Text is read through reader.b like the accessibility strings, but the control keeps
            // its existing Text when the value is null.
            value = reader.b( "Text");
            if(value != null) {
                control.Text = (string) value;
            }
            value = reader.c( "Anchor");
            if(value != null) {
                control.Anchor = (AnchorStyles) value;
            }
            value = reader.c( "Cursor");
            if(value != null) {
                control.Cursor = (Cursor) value;
            }
            value = reader.c( "Dock");
            if(value != null) {
                control.Dock = (DockStyle) value;
            }
            value = reader.c( "Enabled");
            if(value != null) {
                control.Enabled = (bool) value;
            }
            value = reader.c( "Font");
            if(value != null) {
                control.Font = (Font) value;
            }
            value = reader.c( "ImeMode");
            if(value != null) {
                control.ImeMode = (ImeMode) value;
            }
            value = reader.c( "RightToLeft");
            if(value != null) {
                control.RightToLeft = (RightToLeft) value;
            }
            value = reader.c( "Visible");
            if(value != null) {
                control.Visible = (bool) value;
            }

            // Name
            control.Name = reader.d;
        }

        /// <summary>
        /// TabStop is forced to false after the shared properties, because ApplyControlResources
        /// never sets it. The children are added between SuspendLayout and ResumeLayout so layout
        /// runs once after all of them are in. A null children array makes AddRange throw
        /// ArgumentNullException.
        /// </summary>
        internal static System.Windows.Forms.GroupBox CreateGroupBox( ResourceLoader reader, string name, System.Windows.Forms.Control[] children)
        {
            System.Windows.Forms.GroupBox groupBox = new System.Windows.Forms.GroupBox();
            reader.a( name);
            ApplyControlResources( reader, (System.Windows.Forms.Control) groupBox);

            object value;
            value = reader.c( "BackgroundImage");
            if( value != null)
            {
                groupBox.BackgroundImage = (Image) value;
            }
            groupBox.TabStop = false;

            groupBox.SuspendLayout();
            groupBox.Controls.AddRange( children);
            groupBox.ResumeLayout();

            return groupBox;
        }

        /// <summary>
        /// Applies AutoSize before the shared properties, so the Size from the resources is
        /// assigned with AutoSize already in its final state.
        /// </summary>
        internal static System.Windows.Forms.Label CreateLabel( ResourceLoader reader, string name)
        {
            System.Windows.Forms.Label label = new Label();
            reader.a( name);

            object value;
            value = reader.c( "AutoSize");
            if (value != null) {
                label.AutoSize = (bool) value;
            }

            ApplyControlResources( reader, (System.Windows.Forms.Control) label);

            value = reader.c( "Image");
            if( value != null)
            {
                label.Image = (Image) value;
            }
            value = reader.c( "ImageAlign");
            if( value != null)
            {
                label.ImageAlign = (ContentAlignment) value;
            }
            value = reader.c( "ImageIndex");
            if( value != null)
            {
                label.ImageIndex = (int) value;
            }
            value = reader.c( "TextAlign");
            if( value != null)
            {
                label.TextAlign = (ContentAlignment) value;
            }

            return label;
        }

        /// <summary>
        /// Adds the button-only image, style and alignment entries after the shared ones.
        /// </summary>
        internal static System.Windows.Forms.Button CreateButton( ResourceLoader reader, string name)
        {
            System.Windows.Forms.Button button = new Button();
            reader.a( name);
            ApplyControlResources( reader, (System.Windows.Forms.Control) button);

            object value;
            value = reader.c( "BackgroundImage");
            if( value != null)
            {
                button.BackgroundImage = (Image) value;
            }
            value = reader.c( "FlatStyle");
            if( value != null)
            {
                button.FlatStyle = (FlatStyle) value;
            }
            value = reader.c( "Image");
            if( value != null)
            {
                button.Image = (Image) value;
            }
            value = reader.c( "ImageAlign");
            if( value != null)
            {
                button.ImageAlign = (ContentAlignment) value;
            }
            value = reader.c( "ImageIndex");
            if( value != null)
            {
                button.ImageIndex = (int) value;
            }
            value = reader.c( "TextAlign");
            if( value != null)
            {
                button.TextAlign = (ContentAlignment) value;
            }

            return button;
        }

        /// <summary>
        /// A SelectedIndex from the resources is applied while the control has no tabs yet. The
        /// constructor later sets SelectedIndex to selectedPage.
        /// </summary>
        private static System.Windows.Forms.TabControl CreateTabControl( ResourceLoader reader, string name)
        {
            System.Windows.Forms.TabControl tabControl = new System.Windows.Forms.TabControl();
            reader.a( name);
            ApplyControlResources( reader, (System.Windows.Forms.Control) tabControl);

            object value;
            value = reader.c( "Alignment");
            if( value != null)
            {
                tabControl.Alignment = (TabAlignment) value;
            }
            value = reader.c( "Appearance");
            if( value != null)
            {
                tabControl.Appearance = (TabAppearance) value;
            }
            value = reader.c( "BackgroundImage");
            if( value != null)
            {
                tabControl.BackgroundImage = (Image) value;
            }
            value = reader.c( "ItemSize");
            if( value != null)
            {
                tabControl.ItemSize = (Size) value;
            }
            value = reader.c( "Padding");
            if( value != null)
            {
                // TabControl.Padding is a Point, not a Padding struct, so the value must be a
                // boxed Point.
                tabControl.Padding = (Point) value;
            }
            value = reader.c( "SelectedIndex");
            if( value != null)
            {
                tabControl.SelectedIndex = (int) value;
            }
            value = reader.c( "ShowToolTips");
            if( value != null)
            {
                tabControl.ShowToolTips = (bool) value;
            }

            return tabControl;
        }

        /// <summary>
        /// Shared by CreateComboBox and CreateCommandComboBox so both read the same entries.
        /// DropDownStyle is forced to DropDownList last, so the user can only pick listed items and
        /// no resource entry can change that.
        /// </summary>
        private static void InitComboBox( System.Windows.Forms.ComboBox comboBox, ResourceLoader reader, string name) 
        {
            reader.a( name);
            ApplyControlResources( reader, (System.Windows.Forms.Control) comboBox);

            object value;
            value = reader.c( "BackgroundImage");
            if( value != null)
            {
                comboBox.BackgroundImage = (Image) value;
            }
            value = reader.c( "IntegralHeight");
            if( value != null)
            {
                comboBox.IntegralHeight = (bool) value;
            }
            value = reader.c( "MaxLength");
            if( value != null)
            {
                comboBox.MaxLength = (int) value;
            }
            value = reader.c( "ItemHeight");
            if( value != null)
            {
                comboBox.ItemHeight = (int) value;
            }
            value = reader.c( "MaxDropDownItems");
            if( value != null)
            {
                comboBox.MaxDropDownItems = (int) value;
            }
            comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        }


        internal static System.Windows.Forms.ComboBox CreateComboBox( ResourceLoader reader, string name) 
        {
            System.Windows.Forms.ComboBox comboBox = new System.Windows.Forms.ComboBox();
            InitComboBox( comboBox, reader, name);
            return comboBox;
        }

        /// <summary>
        /// The combo box is initialised before PopulateItems, so items are added with the
        /// DropDownList style already set.
        /// </summary>
        internal static DravoTec.WinForms.CommandComboBox CreateCommandComboBox( ResourceLoader reader, string name, DravoTec.WinForms.CommandCollection commands, int first, int second, int third)
        {
            DravoTec.WinForms.CommandComboBox comboBox = new CommandComboBox( commands);
            InitComboBox( comboBox, reader, name);
            comboBox.PopulateItems( first, second, third);
            return comboBox;
        }

        /// <summary>
        /// The picker takes its three arguments in its constructor and then gets only the shared
        /// Control properties.
        /// </summary>
        internal static DravoTec.WinForms.CommandPickerControl CreateCommandControl( ResourceLoader reader, string name, DravoTec.WinForms.CommandCollection commands, int first, int second)
        {
            DravoTec.WinForms.CommandPickerControl picker = new CommandPickerControl( commands, first, second);
            reader.a( name);
            ApplyControlResources( reader, picker);
            return picker;
        }

        /// <summary>
        /// Adds the strings stored under consecutive keys prefix0, prefix1, prefix2 and so on,
        /// stopping at the first missing key. With prefix "Mode" and entries for "Mode0" and
        /// "Mode1" only, the lookup for "Mode2" returns null and the box holds two items. A gap
        /// ends the list: "Mode3" is never read. An entry that is not a string makes GetString
        /// throw InvalidOperationException.
        /// </summary>
        internal static System.Windows.Forms.ComboBox CreateComboBoxWithItems( ResourceLoader reader, string name, ResourceSet resources, string prefix)
        {
            System.Windows.Forms.ComboBox comboBox = CreateComboBox( reader, name);
            ComboBox.ObjectCollection items = comboBox.Items;
            StringBuilder key = new StringBuilder( prefix);
            int prefixLength = prefix.Length;
            int index = 0;
            string text;

            while( true)
            {
                // Cutting the builder back to the prefix reuses it for each key, so the key goes
                // from "Mode0" to "Mode" to "Mode1".
                key.Length = prefixLength;
                key.Append( index);
                text = resources.GetString( key.ToString());
                if( text == null)
                {
                    break;
                }
                items.Add( text);
                index ++;
            }

            return comboBox;
        }

        /// <summary>
        /// Reads the same button-style entries as CreateRadioButton, after the shared ones.
        /// </summary>
        internal static System.Windows.Forms.CheckBox CreateCheckBox( ResourceLoader reader, string name)
        {
            System.Windows.Forms.CheckBox checkBox = new System.Windows.Forms.CheckBox();
            reader.a( name);
            ApplyControlResources( reader, (System.Windows.Forms.Control) checkBox);

            object value;
            value = reader.c( "Appearance");
            if( value != null)
            {
                checkBox.Appearance = (Appearance) value;
            }
            value = reader.c( "BackgroundImage");
            if( value != null)
            {
                checkBox.BackgroundImage = (Image) value;
            }
            value = reader.c( "CheckAlign");
            if( value != null)
            {
                checkBox.CheckAlign = (ContentAlignment) value;
            }
            value = reader.c( "FlatStyle");
            if( value != null)
            {
                checkBox.FlatStyle = (FlatStyle) value;
            }
            value = reader.c( "Image");
            if( value != null)
            {
                checkBox.Image = (Image) value;
            }
            value = reader.c( "ImageAlign");
            if( value != null)
            {
                checkBox.ImageAlign = (ContentAlignment) value;
            }
            value = reader.c( "ImageIndex");
            if( value != null)
            {
                checkBox.ImageIndex = (int) value;
            }
            value = reader.c( "TextAlign");
            if( value != null)
            {
                checkBox.TextAlign = (ContentAlignment) value;
            }

            return checkBox;
        }

        /// <summary>
        /// Reads the same entries as CreateCheckBox, after the shared ones.
        /// </summary>
        internal static System.Windows.Forms.RadioButton CreateRadioButton( ResourceLoader reader, string name)
        {
            System.Windows.Forms.RadioButton radioButton = new System.Windows.Forms.RadioButton();
            reader.a( name);
            ApplyControlResources( reader, (System.Windows.Forms.Control) radioButton);

            object value;
            value = reader.c( "Appearance");
            if( value != null)
            {
                radioButton.Appearance = (Appearance) value;
            }
            value = reader.c( "BackgroundImage");
            if( value != null)
            {
                radioButton.BackgroundImage = (Image) value;
            }
            value = reader.c( "CheckAlign");
            if( value != null)
            {
                radioButton.CheckAlign = (ContentAlignment) value;
            }
            value = reader.c( "FlatStyle");
            if( value != null)
            {
                radioButton.FlatStyle = (FlatStyle) value;
            }
            value = reader.c( "Image");
            if( value != null)
            {
                radioButton.Image = (Image) value;
            }
            value = reader.c( "ImageAlign");
            if( value != null)
            {
                radioButton.ImageAlign = (ContentAlignment) value;
            }
            value = reader.c( "ImageIndex");
            if( value != null)
            {
                radioButton.ImageIndex = (int) value;
            }
            value = reader.c( "TextAlign");
            if( value != null)
            {
                radioButton.TextAlign = (ContentAlignment) value;
            }

            return radioButton;
        }

        /// <summary>
        /// Applies AutoSize before the shared properties, as CreateLabel does, so the resource Size
        /// is assigned afterwards.
        /// </summary>
        internal static System.Windows.Forms.TextBox CreateTextBox( ResourceLoader reader, string name)
        {
            System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
            reader.a( name);

            object value;
            value = reader.c( "AutoSize");
            if( value != null)
            {
                textBox.AutoSize = (bool) value;
            }

            ApplyControlResources( reader, (System.Windows.Forms.Control) textBox);

            value = reader.c( "BackgroundImage");
            if( value != null)
            {
                textBox.BackgroundImage = (Image) value;
            }
            value = reader.c( "TextAlign");
            if( value != null)
            {
                textBox.TextAlign = (HorizontalAlignment) value;
            }
            value = reader.c( "MaxLength");
            if( value != null)
            {
                textBox.MaxLength = (int) value;
            }
            value = reader.c( "Multiline");
            if( value != null)
            {
                textBox.Multiline = (bool) value;
            }
            value = reader.c( "PasswordChar");
            if( value != null)
            {
                // The value must be a boxed char; any other boxed type throws InvalidCastException
                // when unboxed.
                textBox.PasswordChar = (char) value;
            }
            value = reader.c( "ScrollBars");
            if( value != null)
            {
                textBox.ScrollBars = (ScrollBars) value;
            }
            value = reader.c( "WordWrap");
            if( value != null)
            {
                textBox.WordWrap = (bool) value;
            }

            return textBox;
        }

        /// <summary>
        /// Reads the scroll entries and background image, which match the form-level ones in
        /// ApplyFormResources.
        /// </summary>
        internal static System.Windows.Forms.Panel CreatePanel( ResourceLoader reader, string name)
        {
            System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel();
            reader.a( name);
            ApplyControlResources( reader, (System.Windows.Forms.Control) panel);

            object value;
            value = reader.c( "AutoScroll");
            if( value != null)
            {
                panel.AutoScroll = (bool) value;
            }
            value = reader.c( "AutoScrollMargin");
            if( value != null)
            {
                panel.AutoScrollMargin = (Size) value;
            }
            value = reader.c( "AutoScrollMinSize");
            if( value != null)
            {
                panel.AutoScrollMinSize = (Size) value;
            }
            value = reader.c( "BackgroundImage");
            if( value != null)
            {
                panel.BackgroundImage = (Image) value;
            }

            return panel;
        }

        /// <summary>
        /// Minimum, Maximum and Value are not read here, so the control keeps its defaults (0 to
        /// 100, value 0) unless the caller sets them.
        /// </summary>
        internal static System.Windows.Forms.NumericUpDown CreateNumericUpDown( ResourceLoader reader, string name)
        {
            System.Windows.Forms.NumericUpDown upDown = new System.Windows.Forms.NumericUpDown();
            reader.a( name);
            ApplyControlResources( reader, (System.Windows.Forms.Control) upDown);

            object value;
            value = reader.c( "TextAlign");
            if( value != null)
            {
                upDown.TextAlign = (HorizontalAlignment) value;
            }
            value = reader.c( "ThousandsSeparator");
            if( value != null)
            {
                upDown.ThousandsSeparator = (bool) value;
            }
            value = reader.c( "UpDownAlign");
            if( value != null)
            {
                upDown.UpDownAlign = (LeftRightAlignment) value;
            }

            return upDown;
        }

        /// <summary>
        /// TabStop is forced to false after the resources, as in CreateGroupBox.
        /// </summary>
        internal static System.Windows.Forms.PictureBox CreatePictureBox( ResourceLoader reader, string name)
        {
            System.Windows.Forms.PictureBox pictureBox = new System.Windows.Forms.PictureBox();
            reader.a( name);
            ApplyControlResources( reader, (System.Windows.Forms.Control) pictureBox);

            object value;
            value = reader.c( "BackgroundImage");
            if( value != null)
            {
                pictureBox.BackgroundImage = (Image) value;
            }
            value = reader.c( "Image");
            if( value != null)
            {
                pictureBox.Image = (Image) value;
            }
            value = reader.c( "SizeMode");
            if( value != null)
            {
                pictureBox.SizeMode = (PictureBoxSizeMode) value;
            }

            pictureBox.TabStop = false;

            return pictureBox;
        }

        /// <summary>
        /// Works in two passes over the loaded pages. If any loaded page refuses AllowClose, it
        /// returns false before any page is reset; otherwise it calls Reset on each loaded page.
        /// Pages whose flag is still false are skipped in both passes. For a Chart target it then
        /// sends a CommandUIEventArgs to OnInternalCommand and returns false if that event comes
        /// back Handled. For any other target it returns true once the pages are reset.
        /// </summary>
        private bool ApplyChanges()
        {
			int index;
			int count;

			count = pages.Length;
			for( index = 0; index < count; index ++)
			{
				if( pageLoaded[ index] && !pages[ index].AllowClose())
                {
					return false;
				}
			}

			for( index = 0; index < count; index ++)
			{
				if( pageLoaded[ index])
                {
					pages[ index].Reset();
				}
			}

            DravoTec.WinForms.Chart pane = target as DravoTec.WinForms.Chart;
            if ( pane != null)
            {
                // The cast throws InvalidCastException if uiObject does not implement
                // IHitTestElement.
                CommandUIEventArgs handled = new CommandUIEventArgs( 29696, (IHitTestElement)uiObject);
                pane.OnInternalCommand(handled);
                // A handled command skips RaiseChangedByUser and makes OK leave the dialog open,
                // even though the pages were already reset above.
                if(handled.Handled)
                    return false;
            }
            if( pane != null)
                pane.RaiseChangedByUser();
            return true;
		}

        /// <summary>
        /// Assigning DialogResult on a modal form closes it and ends ShowDialog. When ApplyChanges
        /// returns false, DialogResult stays unset and the dialog stays open.
        /// </summary>
        private void btnOk_Click( object sender, System.EventArgs e)
        {
            if ( this.ApplyChanges() )
                this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The result is ignored; the dialog stays open whether or not ApplyChanges succeeds.
        /// </summary>
        private void btnApply_Click( object sender, System.EventArgs e)
        {
            this.ApplyChanges();
        }
        /// <summary>
        /// Closing a modal form sets DialogResult to Cancel, so ShowConfigDialog returns false.
        /// </summary>
        private void btnCancel_Click( object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
