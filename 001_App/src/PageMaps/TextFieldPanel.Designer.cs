using System.Windows.Forms;
using App.Exporting.Events;
using App.Forms.Editors;
using App.Forms.Wrappers;
using FieldEditorControls;
using FieldEditors;

namespace PageMaps
{
	partial class TextFieldPanel
	{
		private void InitializeComponent()
		{
			this.table = new TableLayoutPanel();
			this.layoutLabel = new FieldLabel();
			this.layoutPanel = new AutoLayoutPanel();
			this.textLabel = new FieldLabel();
			this.textEditor = new TextFieldEditor();
			this.flattenLabel = new FieldLabel();
			this.flattenEditor = new FlattenFieldEditor();
			this.alignmentLabel = new FieldLabel();
			this.alignmentEditor = new AlignmentEditor();
			this.scrollLabel = new FieldLabel();
			this.scrollEditor = new ScrollEditor();
			this.dropdownLabel = new FieldLabel();
			this.dropdownPanel = new DropdownPanel();
			this.paragraphLabel = new FieldLabel();
			this.paragraphPanel = new ParagraphPanel();
			this.table.SuspendLayout();
			this.SuspendLayout();
			// 
			// table
			// 
			this.table.AutoSize = true;
			this.table.ColumnCount = 1;
			this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.table.Controls.Add(this.layoutLabel, 0, 0);
			this.table.Controls.Add(this.layoutPanel, 0, 1);
			this.table.Controls.Add(this.textLabel, 0, 2);
			this.table.Controls.Add(this.textEditor, 0, 3);
			this.table.Controls.Add(this.flattenLabel, 0, 4);
			this.table.Controls.Add(this.flattenEditor, 0, 5);
			this.table.Controls.Add(this.alignmentLabel, 0, 6);
			this.table.Controls.Add(this.alignmentEditor, 0, 7);
			this.table.Controls.Add(this.scrollLabel, 0, 8);
			this.table.Controls.Add(this.scrollEditor, 0, 9);
			this.table.Controls.Add(this.dropdownLabel, 0, 10);
			this.table.Controls.Add(this.dropdownPanel, 0, 11);
			this.table.Controls.Add(this.paragraphLabel, 0, 12);
			this.table.Controls.Add(this.paragraphPanel, 0, 13);
			this.table.Dock = DockStyle.Top;
			this.table.Location = new System.Drawing.Point(0, 0);
			this.table.Name = "table";
			this.table.RowCount = 14;
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.Size = new System.Drawing.Size(360, 400);
			this.table.TabIndex = 0;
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
			// textLabel
			// 
			this.textLabel.Dock = DockStyle.Top;
			this.textLabel.Name = "textLabel";
			this.textLabel.TabIndex = 2;
			this.textLabel.Text = "Text";
			// 
			// textEditor
			// 
			this.textEditor.Dock = DockStyle.Top;
			this.textEditor.Name = "textEditor";
			this.textEditor.TabIndex = 3;
			// 
			// flattenLabel
			// 
			this.flattenLabel.Dock = DockStyle.Top;
			this.flattenLabel.Name = "flattenLabel";
			this.flattenLabel.TabIndex = 4;
			this.flattenLabel.Text = "Properties";
			// 
			// flattenEditor
			// 
			this.flattenEditor.Dock = DockStyle.Top;
			this.flattenEditor.Name = "flattenEditor";
			this.flattenEditor.TabIndex = 5;
			// 
			// alignmentLabel
			// 
			this.alignmentLabel.Dock = DockStyle.Top;
			this.alignmentLabel.Name = "alignmentLabel";
			this.alignmentLabel.TabIndex = 6;
			this.alignmentLabel.Text = "Alignment";
			// 
			// alignmentEditor
			// 
			this.alignmentEditor.Dock = DockStyle.Top;
			this.alignmentEditor.Name = "alignmentEditor";
			this.alignmentEditor.TabIndex = 7;
			// 
			// scrollLabel
			// 
			this.scrollLabel.Dock = DockStyle.Top;
			this.scrollLabel.Name = "scrollLabel";
			this.scrollLabel.TabIndex = 8;
			this.scrollLabel.Text = "Scrolling";
			// 
			// scrollEditor
			// 
			this.scrollEditor.Dock = DockStyle.Top;
			this.scrollEditor.Name = "scrollEditor";
			this.scrollEditor.TabIndex = 9;
			// 
			// dropdownLabel
			// 
			this.dropdownLabel.Dock = DockStyle.Top;
			this.dropdownLabel.Name = "dropdownLabel";
			this.dropdownLabel.TabIndex = 10;
			this.dropdownLabel.Text = "Export values";
			// 
			// dropdownPanel
			// 
			this.dropdownPanel.Dock = DockStyle.Top;
			this.dropdownPanel.Name = "dropdownPanel";
			this.dropdownPanel.TabIndex = 11;
			// 
			// paragraphLabel
			// 
			this.paragraphLabel.Dock = DockStyle.Top;
			this.paragraphLabel.Name = "paragraphLabel";
			this.paragraphLabel.TabIndex = 12;
			this.paragraphLabel.Text = "Paragraph";
			// 
			// paragraphPanel
			// 
			this.paragraphPanel.Dock = DockStyle.Top;
			this.paragraphPanel.Name = "paragraphPanel";
			this.paragraphPanel.TabIndex = 13;
			// 
			// TextFieldPanel
			// 
			this.AutoSize = true;
			this.Controls.Add(this.table);
			this.Name = "TextFieldPanel";
			this.Size = new System.Drawing.Size(360, 400);
			this.table.ResumeLayout(false);
			this.table.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
