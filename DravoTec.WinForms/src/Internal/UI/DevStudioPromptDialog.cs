/*
 * A modal prompt that asks the user to choose between showing the chart and getting more
 * information. It is built from the "UI.DevStudioPrompt" resource set, with four message labels,
 * two radio buttons and an OK button. The button stays disabled until either radio button is
 * clicked. OK then records the choice in ShowMoreInfo and closes the form with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace DravoTec.WinForms.Internal.UI
{
	/// <summary>
	/// The UI form to choose between showing the chart or more information
	/// </summary>
	internal sealed class DevStudioPromptDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton rbShowChart, rbMoreInfo;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Callers read this after the dialog closes; it is true when the more-information option
		/// was chosen.
		/// </summary>
		public bool ShowMoreInfo;

		/// <summary>
		/// Creates the form given the chart
		/// </summary>
		/// <param name="chart">The chart</param>
		public DevStudioPromptDialog(Chart chart)
		{
			ResourceSet res = chart.LoadResourceSet("UI.DevStudioPrompt", typeof(ResourceSetOptimized));
			ResourceLoader reader = new ResourceLoader(res, typeof(DevStudioPromptDialog));
			OptionsDialog.ApplyFormResources(reader, this);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;

			this.SuspendLayout();
			// Adds the labels lbMsg1 through lbMsg4 from the resources.
			for (int n = 1; n <= 4; n++)
				this.Controls.Add(OptionsDialog.CreateLabel(reader, String.Format(System.Globalization.CultureInfo.InvariantCulture, "lbMsg{0}", n)));
			rbShowChart = OptionsDialog.CreateRadioButton(reader, "rbShowChart");
			rbMoreInfo = OptionsDialog.CreateRadioButton(reader, "rbMoreInfo");
			button1 = OptionsDialog.CreateButton(reader, "");
			// Kept disabled so OK cannot be pressed before either option is chosen.
			button1.Enabled = false;
			EventHandler ev = new EventHandler(CheckedChanged);
			// Any click on either option enables OK; no check of which one was clicked is needed.
			rbShowChart.Click += ev;
			rbMoreInfo.Click += ev;
			button1.Click += new EventHandler(OKButtonClick);
			this.Controls.AddRange(new System.Windows.Forms.Control[]{rbShowChart, rbMoreInfo, button1});
			this.ResumeLayout();
		}
		private void CheckedChanged(object sender, EventArgs e)
		{
			button1.Enabled = true;
		}

		private void OKButtonClick(object sender, EventArgs e)
		{
			ShowMoreInfo = rbMoreInfo.Checked;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DevStudioPrompt";
			this.Opacity = 0.75D;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
	}
}
