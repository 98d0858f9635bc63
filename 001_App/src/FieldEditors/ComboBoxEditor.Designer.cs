using System.Windows.Forms;
using App.Exporting.Events;
using App.Forms.Editors;
using App.Forms.Wrappers;
using FieldEditorControls;

namespace FieldEditors
{
    partial class ComboBoxEditor
    {
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.optionsLabel = new FieldLabel();
            this.optionsEditor = new OptionsEditor();
            this.flattenLabel = new FieldLabel();
            this.flattenEditor = new FlattenFieldEditor();
            this.alignmentLabel = new FieldLabel();
            this.alignmentEditor = new AlignmentEditor();
            this.radioLabel = new FieldLabel();
            this.radioPanel = new RadioPanel();
            this.dropdownLabel = new FieldLabel();
            this.dropdownPanel = new DropdownPanel();
            this.paragraphLabel = new FieldLabel();
            this.paragraphPanel = new ParagraphPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.optionsLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.optionsEditor, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.flattenLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.flattenEditor, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.alignmentLabel, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.alignmentEditor, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.radioLabel, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.radioPanel, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.dropdownLabel, 0, 8);
            this.tableLayoutPanel.Controls.Add(this.dropdownPanel, 0, 9);
            this.tableLayoutPanel.Controls.Add(this.paragraphLabel, 0, 10);
            this.tableLayoutPanel.Controls.Add(this.paragraphPanel, 0, 11);
            this.tableLayoutPanel.Dock = DockStyle.Top;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 12;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(360, 400);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // optionsLabel
            // 
            this.optionsLabel.Dock = DockStyle.Top;
            this.optionsLabel.Name = "optionsLabel";
            this.optionsLabel.TabIndex = 0;
            this.optionsLabel.Text = "Options";
            // 
            // optionsEditor
            // 
            this.optionsEditor.Dock = DockStyle.Top;
            this.optionsEditor.Name = "optionsEditor";
            this.optionsEditor.TabIndex = 1;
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
            // alignmentLabel
            // 
            this.alignmentLabel.Dock = DockStyle.Top;
            this.alignmentLabel.Name = "alignmentLabel";
            this.alignmentLabel.TabIndex = 4;
            this.alignmentLabel.Text = "Alignment";
            // 
            // alignmentEditor
            // 
            this.alignmentEditor.Dock = DockStyle.Top;
            this.alignmentEditor.Name = "alignmentEditor";
            this.alignmentEditor.TabIndex = 5;
            // 
            // radioLabel
            // 
            this.radioLabel.Dock = DockStyle.Top;
            this.radioLabel.Name = "radioLabel";
            this.radioLabel.TabIndex = 6;
            this.radioLabel.Text = "Data binding";
            // 
            // radioPanel
            // 
            this.radioPanel.Dock = DockStyle.Top;
            this.radioPanel.Name = "radioPanel";
            this.radioPanel.TabIndex = 7;
            // 
            // dropdownLabel
            // 
            this.dropdownLabel.Dock = DockStyle.Top;
            this.dropdownLabel.Name = "dropdownLabel";
            this.dropdownLabel.TabIndex = 8;
            this.dropdownLabel.Text = "Export values";
            // 
            // dropdownPanel
            // 
            this.dropdownPanel.Dock = DockStyle.Top;
            this.dropdownPanel.Name = "dropdownPanel";
            this.dropdownPanel.TabIndex = 9;
            // 
            // paragraphLabel
            // 
            this.paragraphLabel.Dock = DockStyle.Top;
            this.paragraphLabel.Name = "paragraphLabel";
            this.paragraphLabel.TabIndex = 10;
            this.paragraphLabel.Text = "Paragraph";
            // 
            // paragraphPanel
            // 
            this.paragraphPanel.Dock = DockStyle.Top;
            this.paragraphPanel.Name = "paragraphPanel";
            this.paragraphPanel.TabIndex = 11;
            // 
            // ComboBoxEditor
            // 
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ComboBoxEditor";
            this.Size = new System.Drawing.Size(360, 400);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
