using System.Windows.Forms;

using App.Forms.Editors;
using App.Forms.Wrappers;

using GarbeNo.PDFMergician.Core;

namespace FieldEditors
{
    partial class AutoLayoutPanel
    {
        private NameBinder m_nameBinder;

        /// <summary>
        /// Shows the field's name; an edit of it renames the field.
        /// </summary>
        internal void SetField(Field field)
        {
            m_nameBinder.Node = field;
        }

        /// <summary>
        /// The same as <see cref="SetField"/>.
        /// </summary>
        internal void SelectionChanged(Field field)
        {
            SetField(field);
        }

        private void InitializeComponent()
        {
            this.m_layout = new TableLayoutPanel();
            this.m_captionLabel = new CaptionLabel();
            this.m_captionEditor = new CaptionEditor();
            this.m_layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_layout
            // 
            this.m_layout.AutoSize = true;
            this.m_layout.ColumnCount = 2;
            this.m_layout.ColumnStyles.Add(new ColumnStyle());
            this.m_layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_layout.Controls.Add(this.m_captionLabel, 0, 0);
            this.m_layout.Controls.Add(this.m_captionEditor, 1, 0);
            this.m_layout.Dock = DockStyle.Top;
            this.m_layout.Location = new System.Drawing.Point(0, 0);
            this.m_layout.Name = "m_layout";
            this.m_layout.RowCount = 1;
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.Size = new System.Drawing.Size(360, 26);
            this.m_layout.TabIndex = 0;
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
            // AutoLayoutPanel
            // 
            this.Controls.Add(this.m_layout);
            this.Name = "AutoLayoutPanel";
            this.Size = new System.Drawing.Size(360, 26);
            this.m_layout.ResumeLayout(false);
            this.m_layout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
