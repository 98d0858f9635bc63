using System.Windows.Forms;
using App.Forms.Wrappers;

namespace FieldEditors
{
    partial class DateFieldEditor
    {
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.layoutLabel = new FieldLabel();
            this.layoutPanel = new FieldLayoutPanel();
            this.flattenLabel = new FieldLabel();
            this.flattenEditor = new FlattenFieldEditor();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.layoutLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.layoutPanel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.flattenLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.flattenEditor, 0, 3);
            this.tableLayoutPanel.Dock = DockStyle.Top;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(360, 400);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // layoutLabel
            // 
            this.layoutLabel.Dock = DockStyle.Top;
            this.layoutLabel.Name = "layoutLabel";
            this.layoutLabel.TabIndex = 0;
            this.layoutLabel.Text = "Name";
            // 
            // layoutPanel
            // 
            this.layoutPanel.Dock = DockStyle.Top;
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.TabIndex = 1;
            // 
            // flattenLabel
            // 
            this.flattenLabel.Dock = DockStyle.Top;
            this.flattenLabel.Name = "flattenLabel";
            this.flattenLabel.TabIndex = 2;
            this.flattenLabel.Text = "Properties";
            // 
            // flattenEditor
            // 
            this.flattenEditor.Dock = DockStyle.Top;
            this.flattenEditor.Name = "flattenEditor";
            this.flattenEditor.TabIndex = 3;
            // 
            // DateFieldEditor
            // 
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "DateFieldEditor";
            this.Size = new System.Drawing.Size(360, 400);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
