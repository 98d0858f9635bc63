namespace FieldEditors
{
    using System.Windows.Forms;
    using App.Forms.Editors;
    using App.Forms.Wrappers;

    partial class FieldLayoutPanel
    {
        private NameBinder nameBinder;

        /// <summary>
        /// Shows the field's name; an edit of it renames the field.
        /// </summary>
        internal void LoadField(GarbeNo.PDFMergician.Core.Field field)
        {
            this.nameBinder.Node = field;
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.captionFlowPanel = new FlowLayoutPanel();
            this.captionTableLayoutPanel = new TableLayoutPanel();
            this.captionLabel = new CaptionLabel();
            this.captionEditor = new CaptionEditor();
            this.tableLayoutPanel.SuspendLayout();
            this.captionTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.captionTableLayoutPanel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.captionFlowPanel, 0, 1);
            this.tableLayoutPanel.Dock = DockStyle.Top;
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(360, 32);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // captionTableLayoutPanel
            // 
            this.captionTableLayoutPanel.AutoSize = true;
            this.captionTableLayoutPanel.ColumnCount = 2;
            this.captionTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.captionTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.captionTableLayoutPanel.Controls.Add(this.captionLabel, 0, 0);
            this.captionTableLayoutPanel.Controls.Add(this.captionEditor, 1, 0);
            this.captionTableLayoutPanel.Dock = DockStyle.Top;
            this.captionTableLayoutPanel.Name = "captionTableLayoutPanel";
            this.captionTableLayoutPanel.RowCount = 1;
            this.captionTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.captionTableLayoutPanel.TabIndex = 0;
            // 
            // captionLabel
            // 
            this.captionLabel.Name = "captionLabel";
            this.captionLabel.TabIndex = 0;
            this.captionLabel.Text = "Name";
            // 
            // captionEditor
            // 
            this.captionEditor.Dock = DockStyle.Fill;
            this.captionEditor.Name = "captionEditor";
            this.captionEditor.TabIndex = 1;
            this.nameBinder = new NameBinder(this.captionEditor);
            // 
            // captionFlowPanel
            // 
            this.captionFlowPanel.AutoSize = true;
            this.captionFlowPanel.Name = "captionFlowPanel";
            this.captionFlowPanel.TabIndex = 1;
            // 
            // FieldLayoutPanel
            // 
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "FieldLayoutPanel";
            this.Size = new System.Drawing.Size(360, 32);
            this.captionTableLayoutPanel.ResumeLayout(false);
            this.captionTableLayoutPanel.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
