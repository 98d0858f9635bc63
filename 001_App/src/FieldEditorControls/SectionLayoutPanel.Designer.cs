using System.Windows.Forms;

using App.Forms.Editors;
using App.Forms.Wrappers;

using GarbeNo.PDFMergician.Core;

namespace FieldEditorControls
{
    partial class SectionLayoutPanel
    {
        private NameBinder m_nameBinder;

        /// <summary>
        /// Shows the field's name; an edit of it renames the field.
        /// </summary>
        internal void SelectionChanged(Field field)
        {
            m_nameBinder.Node = field;
        }

        private void InitializeComponent()
        {
            this.m_layout = new TableLayoutPanel();
            this.m_contentLayout = new TableLayoutPanel();
            this.m_captionLabel = new CaptionLabel();
            this.m_captionEditor = new CaptionEditor();
            this.m_flowPanel = new FlowLayoutPanel();
            this.m_layout.SuspendLayout();
            this.m_contentLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_layout
            // 
            this.m_layout.AutoSize = true;
            this.m_layout.ColumnCount = 1;
            this.m_layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_layout.Controls.Add(this.m_contentLayout, 0, 0);
            this.m_layout.Controls.Add(this.m_flowPanel, 0, 1);
            this.m_layout.Dock = DockStyle.Top;
            this.m_layout.Name = "m_layout";
            this.m_layout.RowCount = 2;
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.Size = new System.Drawing.Size(360, 32);
            this.m_layout.TabIndex = 0;
            // 
            // m_contentLayout
            // 
            this.m_contentLayout.AutoSize = true;
            this.m_contentLayout.ColumnCount = 2;
            this.m_contentLayout.ColumnStyles.Add(new ColumnStyle());
            this.m_contentLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_contentLayout.Controls.Add(this.m_captionLabel, 0, 0);
            this.m_contentLayout.Controls.Add(this.m_captionEditor, 1, 0);
            this.m_contentLayout.Dock = DockStyle.Top;
            this.m_contentLayout.Name = "m_contentLayout";
            this.m_contentLayout.RowCount = 1;
            this.m_contentLayout.RowStyles.Add(new RowStyle());
            this.m_contentLayout.TabIndex = 0;
            // 
            // m_captionLabel
            // 
            this.m_captionLabel.Name = "m_captionLabel";
            this.m_captionLabel.TabIndex = 0;
            this.m_captionLabel.Text = "Name";
            // 
            // m_captionEditor
            // 
            this.m_captionEditor.Dock = DockStyle.Fill;
            this.m_captionEditor.Name = "m_captionEditor";
            this.m_captionEditor.TabIndex = 1;
            this.m_nameBinder = new NameBinder(this.m_captionEditor);
            // 
            // m_flowPanel
            // 
            this.m_flowPanel.AutoSize = true;
            this.m_flowPanel.Name = "m_flowPanel";
            this.m_flowPanel.TabIndex = 1;
            // 
            // SectionLayoutPanel
            // 
            this.Controls.Add(this.m_layout);
            this.Name = "SectionLayoutPanel";
            this.Size = new System.Drawing.Size(360, 32);
            this.m_contentLayout.ResumeLayout(false);
            this.m_contentLayout.PerformLayout();
            this.m_layout.ResumeLayout(false);
            this.m_layout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
