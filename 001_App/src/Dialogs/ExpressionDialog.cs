using System;
using System.Drawing;
using System.Windows.Forms;

using ActiproSoftware.SyntaxEditor;

using App.Forms.Options;
using App.SyntaxHighlighting;

namespace Dialogs
{
    /// <summary>
    /// Edits the text of an expression in a larger box, its references coloured by the styled
    /// language of <see cref="SyntaxLanguageProvider"/>. The window that opens it keeps its size
    /// between uses when it is an <see cref="IExpressionHost"/>.
    /// </summary>
    internal sealed class ExpressionDialog : Activation.ThemedForm
    {
        private InfoBar infoBar;
        private RichTextBox expressionText;
        private readonly SyntaxLanguage language = new SyntaxLanguageProvider().StyledLanguage();
        private bool highlighting;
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
            Highlight();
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

        private void OnExpressionTextChanged(object sender, EventArgs e)
        {
            if (!highlighting)
            {
                Highlight();
            }
        }

        /// <summary>
        /// Colours the text: each scope of the language's states (from its start pattern to its end
        /// pattern) in the colour of its start, then the state's own patterns inside it.
        /// </summary>
        private void Highlight()
        {
            highlighting = true;
            int selectionStart = expressionText.SelectionStart;
            int selectionLength = expressionText.SelectionLength;
            try
            {
                string text = expressionText.Text;
                expressionText.SelectAll();
                expressionText.SelectionColor = expressionText.ForeColor;
                foreach (LexicalState state in language.LexicalStates)
                {
                    foreach (LexicalScope scope in state.LexicalScopes)
                    {
                        if (scope.StartLexicalPatternGroup == null || scope.EndLexicalPatternGroup == null)
                        {
                            continue;
                        }
                        string start = scope.StartLexicalPatternGroup.Pattern;
                        string end = scope.EndLexicalPatternGroup.Pattern;
                        int from = text.IndexOf(start, StringComparison.Ordinal);
                        while (from >= 0)
                        {
                            int to = text.IndexOf(end, from + start.Length, StringComparison.Ordinal);
                            int length = (to < 0 ? text.Length : to + end.Length) - from;
                            Colour(from, length, scope.StartLexicalPatternGroup.Style);
                            foreach (LexicalPatternGroup group in state.LexicalPatternGroups)
                            {
                                int at = text.IndexOf(group.Pattern, from, length, StringComparison.Ordinal);
                                while (at >= 0)
                                {
                                    Colour(at, group.Pattern.Length, group.Style);
                                    at = text.IndexOf(group.Pattern, at + group.Pattern.Length, from + length - at - group.Pattern.Length, StringComparison.Ordinal);
                                }
                            }
                            from = text.IndexOf(start, from + length, StringComparison.Ordinal);
                        }
                    }
                }
            }
            finally
            {
                expressionText.Select(selectionStart, selectionLength);
                highlighting = false;
            }
        }

        private void Colour(int start, int length, HighlightingStyle style)
        {
            if (style != null && length > 0)
            {
                expressionText.Select(start, length);
                expressionText.SelectionColor = style.ForeColor;
            }
        }

        private void InitializeComponent()
        {
            this.infoBar = new InfoBar();
            this.expressionText = new RichTextBox();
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
            this.expressionText.AcceptsTab = false;
            this.expressionText.DetectUrls = false;
            this.expressionText.Dock = DockStyle.Fill;
            this.expressionText.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.expressionText.Multiline = true;
            this.expressionText.Name = "expressionText";
            this.expressionText.ScrollBars = RichTextBoxScrollBars.Both;
            this.expressionText.TextChanged += new EventHandler(this.OnExpressionTextChanged);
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
