using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using App.Forms.Options;
using App.Forms.Wrappers;
using App.Support;

using GarbeNo.PDFMergician.Core;
using GarbeNo.PDFMergician.Expressions;

namespace App.Forms.Editors
{
    /// <summary>
    /// Edits the expression a field takes its value from: the text in the box, or in the
    /// expression dialog the button opens. The text is written to the field when the edit ends.
    /// </summary>
    public class ValueEditor : UserControl
    {
        private IContainer components;
        private TableLayoutPanel table;
        private CaptionLabel valueLabel;
        private CaptionEditor valueText;
        private ActionButton expressionButton;
        private StandardField field;

        public ValueEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the field whose value expression is edited; null empties the box.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public StandardField Field
        {
            get { return field; }
            set
            {
                field = value;
                Expression expression = field == null ? null : field.Expression;
                valueText.Text = expression == null ? string.Empty : expression.Text;
                valueText.Enabled = field != null;
                expressionButton.Enabled = field != null;
            }
        }

        /// <summary>
        /// Writes the text as the field's value expression; a field of text with no expression yet
        /// gets one.
        /// </summary>
        internal void ApplyText(string text)
        {
            if (field == null)
            {
                return;
            }
            Expression expression = field.Expression;
            if (expression != null)
            {
                expression.Text = text;
            }
            else if (field is TextBase)
            {
                ((TextBase)field).Text = new ComplexTextExpression(field, text);
            }
        }

        private void OnValueClosing(object sender, CancelEventArgs e)
        {
            ApplyText(valueText.Text);
        }

        private void OnExpressionButtonClick(object sender, EventArgs e)
        {
            using (Dialogs.ExpressionDialog dialog = new Dialogs.ExpressionDialog())
            {
                dialog.ExpressionText = valueText.Text;
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    valueText.Text = dialog.ExpressionText;
                    ApplyText(valueText.Text);
                }
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutHelper.AdjustLayout(this, table);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.table = new TableLayoutPanel();
            this.valueLabel = new CaptionLabel();
            this.valueText = new CaptionEditor();
            this.expressionButton = new ActionButton();
            this.table.SuspendLayout();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.AutoSize = true;
            this.table.ColumnCount = 3;
            this.table.ColumnStyles.Add(new ColumnStyle());
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table.ColumnStyles.Add(new ColumnStyle());
            this.table.Controls.Add(this.valueLabel, 0, 0);
            this.table.Controls.Add(this.valueText, 1, 0);
            this.table.Controls.Add(this.expressionButton, 2, 0);
            this.table.Dock = DockStyle.Top;
            this.table.Name = "table";
            this.table.RowCount = 1;
            this.table.RowStyles.Add(new RowStyle());
            this.table.Size = new Size(360, 29);
            this.table.TabIndex = 0;
            // 
            // valueLabel
            // 
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.TabIndex = 0;
            this.valueLabel.Text = "Value";
            // 
            // valueText
            // 
            this.valueText.Dock = DockStyle.Fill;
            this.valueText.Name = "valueText";
            this.valueText.TabIndex = 1;
            this.valueText.Closing += new CancelEventHandler(this.OnValueClosing);
            // 
            // expressionButton
            // 
            this.expressionButton.AutoSize = true;
            this.expressionButton.Name = "expressionButton";
            this.expressionButton.Size = new Size(26, 23);
            this.expressionButton.TabIndex = 2;
            this.expressionButton.Text = "...";
            this.expressionButton.Click += new EventHandler(this.OnExpressionButtonClick);
            // 
            // ValueEditor
            // 
            this.Controls.Add(this.table);
            this.Name = "ValueEditor";
            this.Size = new Size(360, 29);
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
