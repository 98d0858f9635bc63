using System.Windows.Forms;
using App.Forms.Wrappers;
using FieldEditors;

namespace FieldEditorControls
{
    partial class RadioButtonEditor
    {
        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.lblOptions = new FieldLabel();
            this.optionsEditor = new OptionsEditor();
            this.lblFlatten = new FieldLabel();
            this.flattenEditor = new FlattenFieldEditor();
            this.tableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.AutoSize = true;
            this.tableLayout.ColumnCount = 1;
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayout.Controls.Add(this.lblOptions, 0, 0);
            this.tableLayout.Controls.Add(this.optionsEditor, 0, 1);
            this.tableLayout.Controls.Add(this.lblFlatten, 0, 2);
            this.tableLayout.Controls.Add(this.flattenEditor, 0, 3);
            this.tableLayout.Dock = DockStyle.Top;
            this.tableLayout.Location = new System.Drawing.Point(0, 0);
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 4;
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.Size = new System.Drawing.Size(360, 400);
            this.tableLayout.TabIndex = 0;
            // 
            // lblOptions
            // 
            this.lblOptions.Dock = DockStyle.Top;
            this.lblOptions.Name = "lblOptions";
            this.lblOptions.TabIndex = 0;
            this.lblOptions.Text = "Options";
            // 
            // optionsEditor
            // 
            this.optionsEditor.Dock = DockStyle.Top;
            this.optionsEditor.Name = "optionsEditor";
            this.optionsEditor.TabIndex = 1;
            // 
            // lblFlatten
            // 
            this.lblFlatten.Dock = DockStyle.Top;
            this.lblFlatten.Name = "lblFlatten";
            this.lblFlatten.TabIndex = 2;
            this.lblFlatten.Text = "Properties";
            // 
            // flattenEditor
            // 
            this.flattenEditor.Dock = DockStyle.Top;
            this.flattenEditor.Name = "flattenEditor";
            this.flattenEditor.TabIndex = 3;
            // 
            // RadioButtonEditor
            // 
            this.AutoSize = true;
            this.Controls.Add(this.tableLayout);
            this.Name = "RadioButtonEditor";
            this.Size = new System.Drawing.Size(360, 400);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
