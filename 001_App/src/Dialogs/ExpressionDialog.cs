using System;
using System.Drawing;
using System.Windows.Forms;

using App.Forms.Options;
using App.SyntaxHighlighting;

namespace Dialogs
{
    /// <summary>
    /// Edits the text of an expression in a larger box. The window that opens it keeps its size
    /// between uses when it is an <see cref="IExpressionHost"/>.
    /// </summary>
    internal sealed class ExpressionDialog : Activation.ThemedForm
    {
        private InfoBar infoBar;
        private TextBox expressionText;
        private FlowLayoutPanel buttonPanel;
        private ActionButton okButton;
        private ActionButton cancelButton;

        public ExpressionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the text of the expression.
        /// </summary>
        public string ExpressionText
        {
            get { return expressionText.Text; }
            set { expressionText.Text = value; }
        }

        /// <summary>
        /// Takes the size the host kept, if it kept one.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            IExpressionHost host = Owner as IExpressionHost;
            if (host != null && !host.Size.IsEmpty)
            {
                Size = host.Size;
            }
        }

        /// <summary>
        /// Hands the size to the host, whether the dialog was accepted or not.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            IExpressionHost host = Owner as IExpressionHost;
            if (host != null)
            {
                host.Size = Size;
            }
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.infoBar = new InfoBar();
            this.expressionText = new TextBox();
            this.buttonPanel = new FlowLayoutPanel();
            this.okButton = new ActionButton();
            this.cancelButton = new ActionButton();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoBar
            // 
            this.infoBar.Dock = DockStyle.Top;
            this.infoBar.Name = "infoBar";
            this.infoBar.TabIndex = 2;
            // 
            // expressionText
            // 
            this.expressionText.AcceptsReturn = true;
            this.expressionText.Dock = DockStyle.Fill;
            this.expressionText.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.expressionText.Multiline = true;
            this.expressionText.Name = "expressionText";
            this.expressionText.ScrollBars = ScrollBars.Both;
            this.expressionText.TabIndex = 0;
            this.expressionText.WordWrap = false;
            // 
            // buttonPanel
            // 
            this.buttonPanel.AutoSize = true;
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            // 
            // ExpressionDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(480, 260);
            this.Controls.Add(this.expressionText);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.infoBar);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Name = "ExpressionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
