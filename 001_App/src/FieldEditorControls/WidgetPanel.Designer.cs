using System.Windows.Forms;
using App.Forms.Editors;
using App.Forms.Wrappers;
using GarbeNo.PDFMergician.Core;

namespace FieldEditorControls
{
    partial class WidgetPanel
    {
        private NameBinder nameBinder;

        /// <summary>
        /// Takes the push button; its name is shown and an edit of it renames the button.
        /// </summary>
        internal void SetPushButton(PushButton value)
        {
            this.pushButton = value;
            this.nameBinder.Node = value;
        }

        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.lblCaption = new CaptionLabel();
            this.captionEditor = new CaptionEditor();
            this.tableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.AutoSize = true;
            this.tableLayout.ColumnCount = 2;
            this.tableLayout.ColumnStyles.Add(new ColumnStyle());
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayout.Controls.Add(this.lblCaption, 0, 0);
            this.tableLayout.Controls.Add(this.captionEditor, 1, 0);
            this.tableLayout.Dock = DockStyle.Top;
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 1;
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.Size = new System.Drawing.Size(360, 26);
            this.tableLayout.TabIndex = 0;
            // 
            // lblCaption
            // 
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "Name";
            // 
            // captionEditor
            // 
            this.captionEditor.Dock = DockStyle.Fill;
            this.captionEditor.Name = "captionEditor";
            this.captionEditor.TabIndex = 1;
            this.nameBinder = new NameBinder(this.captionEditor);
            // 
            // WidgetPanel
            // 
            this.Controls.Add(this.tableLayout);
            this.Name = "WidgetPanel";
            this.Size = new System.Drawing.Size(360, 26);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
