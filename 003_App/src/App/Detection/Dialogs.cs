using System;
using System.Drawing;
using System.Windows.Forms;
using App.Core;

namespace App.Detection
{
    /// <summary>
    /// Asks for a path; the answer is read back from InputText after OK.
    /// </summary>
    internal sealed class InputDialog : Form
    {
        private readonly TextBox _InputBox = new TextBox();

        public InputDialog()
        {
            this._InputBox.SetBounds(8, 8, 376, 20);
            this._InputBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(this._InputBox);
            Dialogs.AddButtons(this, 40);
        }

        internal string InputText
        {
            get { return this._InputBox.Text; }
            set { this._InputBox.Text = value; }
        }
    }

    /// <summary>
    /// Shows an entry: its folder, installed and new version and the release notes of the update.
    /// </summary>
    internal sealed class SetupForm : Form
    {
        private readonly ListView _DetailsView = new ListView();

        public SetupForm()
        {
            this._DetailsView.SetBounds(8, 8, 376, 160);
            this._DetailsView.View = View.Details;
            this._DetailsView.HeaderStyle = ColumnHeaderStyle.None;
            this._DetailsView.Columns.Add(string.Empty, 370);
            this.Controls.Add(this._DetailsView);
            Dialogs.AddButtons(this, 176);
        }

        internal void LoadItem(UpdateItem item)
        {
            this.Text = item.GetSource().GetName();
            this._DetailsView.Items.Add(item.GetSource().GetDescription());
            this._DetailsView.Items.Add(Convert.ToString(item.GetSource().GetVersion()));
            CheckResult result = item.GetInfo();
            if (result != null && result.GetInfo() != null)
            {
                this._DetailsView.Items.Add(result.GetInfo().FileName);
                this._DetailsView.Items.Add(result.GetInfo().ReleaseNotes);
            }
        }
    }

    /// <summary>
    /// Lets the user pick one of the versions an entry can use.
    /// </summary>
    internal sealed class ProductListForm : Form
    {
        private readonly ListBox _ProductList = new ListBox();

        public ProductListForm()
        {
            this._ProductList.SetBounds(8, 8, 376, 160);
            this.Controls.Add(this._ProductList);
            Dialogs.AddButtons(this, 176);
        }

        internal void LoadProducts(UpdateItem item)
        {
            this.Text = item.GetSource().GetName();
            foreach (VersionKey version in item.GetApplicableVersions())
            {
                this._ProductList.Items.Add(version);
            }
            if (this._ProductList.Items.Count > 0)
            {
                this._ProductList.SelectedIndex = 0;
            }
        }

        internal VersionKey SelectedProduct
        {
            get { return (VersionKey)this._ProductList.SelectedItem; }
        }
    }

    /// <summary>
    /// Sets the days between two checks at start; saved on OK.
    /// </summary>
    internal sealed class UpdateFrequencyForm : Form
    {
        private readonly NumericUpDown _DaysBox = new NumericUpDown();

        public UpdateFrequencyForm()
        {
            this._DaysBox.SetBounds(8, 8, 80, 20);
            this._DaysBox.Maximum = 365;
            this._DaysBox.Value = Math.Min(365, Math.Max(0, UpdateSettings.Default.CheckFrequency));
            this.Controls.Add(this._DaysBox);
            Dialogs.AddButtons(this, 40);
        }

        protected override void OnClosed(EventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                UpdateSettings.Default.CheckFrequency = (int)this._DaysBox.Value;
                UpdateSettings.SaveIfLoaded();
            }
            base.OnClosed(e);
        }
    }

    internal static class Dialogs
    {
        /// <summary>
        /// Gives a dialog its OK and Cancel buttons at height top and sizes it around them.
        /// </summary>
        internal static void AddButtons(Form form, int top)
        {
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(224, top, 75, 23);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(309, top, 75, 23);
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.ClientSize = new Size(392, top + 31);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            if (string.IsNullOrEmpty(form.Text))
            {
                form.Text = Application.ProductName;
            }
        }
    }
}
