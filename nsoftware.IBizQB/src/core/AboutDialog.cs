using System.Windows.Forms;

namespace nsoftware.core {
	/// <summary>The designer's about box: shows a text and an OK button.</summary>
	public class AboutDialog : Form {
		public AboutDialog(string text) {
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true;
			label.Padding = new Padding(12);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			Controls.Add(label);
			Controls.Add(ok);
			AcceptButton = ok;
			Text = "About";
			// A fixed dialog border with both boxes off and auto-sizing lets the label's text set
			// the dialog's size; the user cannot resize it.
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			StartPosition = FormStartPosition.CenterParent;
		}
	}
}
