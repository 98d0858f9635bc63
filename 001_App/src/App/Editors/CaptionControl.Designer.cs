using System.Windows.Forms;

namespace App.Editors
{
    partial class CaptionControl
    {
        private App.Forms.Editors.ExpressionBinder binder;

        /// <summary>
        /// Sets the expression the editor shows; an edit writes its text.
        /// </summary>
        internal GarbeNo.PDFMergician.Expressions.Expression Expression
        {
            set { binder.Expression = value; }
        }

        private void InitializeComponent()
        {
            this.layout = new TableLayoutPanel();
            this.captionLabel = new App.Forms.Wrappers.CaptionLabel();
            this.captionEditor = new App.Forms.Editors.CaptionEditor();
            this.layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // layout
            // 
            this.layout.AutoSize = true;
            this.layout.ColumnCount = 2;
            this.layout.ColumnStyles.Add(new ColumnStyle());
            this.layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layout.Controls.Add(this.captionLabel, 0, 0);
            this.layout.Controls.Add(this.captionEditor, 1, 0);
            this.layout.Dock = DockStyle.Top;
            this.layout.Name = "layout";
            this.layout.RowCount = 1;
            this.layout.RowStyles.Add(new RowStyle());
            this.layout.Size = new System.Drawing.Size(360, 26);
            this.layout.TabIndex = 0;
            // 
            // captionLabel
            // 
            this.captionLabel.Name = "captionLabel";
            this.captionLabel.TabIndex = 0;
            // 
            // captionEditor
            // 
            this.captionEditor.Dock = DockStyle.Fill;
            this.captionEditor.Name = "captionEditor";
            this.captionEditor.TabIndex = 1;
            this.binder = new App.Forms.Editors.ExpressionBinder(this.captionEditor);
            // 
            // CaptionControl
            // 
            this.AutoSize = true;
            this.Controls.Add(this.layout);
            this.Name = "CaptionControl";
            this.Size = new System.Drawing.Size(360, 26);
            this.layout.ResumeLayout(false);
            this.layout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
