using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Forms.Pickers
{
	/// <summary>
	/// Asks for a name; OK is offered only for a name that is not empty.
	/// </summary>
	public class NameInputForm : Form
	{
		private readonly TextBox nameBox;
		private readonly Button okButton;

		public NameInputForm()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 70);
			Text = Application.ProductName;

			nameBox = new TextBox();
			nameBox.SetBounds(10, 10, 280, 20);
			nameBox.TextChanged += delegate { okButton.Enabled = nameBox.Text.Trim().Length > 0; };
			okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(134, 40, 75, 23);
			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(215, 40, 75, 23);
			Controls.AddRange(new Control[] { nameBox, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public string EnteredName
		{
			get { return nameBox.Text.Trim(); }
			set { nameBox.Text = value; }
		}
	}
}
