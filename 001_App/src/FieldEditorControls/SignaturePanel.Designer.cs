using System.Windows.Forms;
using App.Exporting.Events;
using App.Forms.Editors;
using App.Forms.Wrappers;
using FieldEditors;

namespace FieldEditorControls
{
	partial class SignaturePanel
	{
		private void InitializeComponent()
		{
			this.table = new TableLayoutPanel();
			this.gridLabel = new FieldLabel();
			this.gridPanel = new GridPanel();
			this.signatureView = new SignatureView();
			this.flattenLabel = new FieldLabel();
			this.flattenEditor = new FlattenFieldEditor();
			this.hiddenLabel = new FieldLabel();
			this.alignmentEditor = new AlignmentEditor();
			this.orientationLabel = new FieldLabel();
			this.orientationSection = new OrientationSection();
			this.radioLabel = new FieldLabel();
			this.radioPanel = new RadioPanel();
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
			this.table.Controls.Add(this.gridLabel, 0, 0);
			this.table.Controls.Add(this.gridPanel, 0, 1);
			this.table.Controls.Add(this.signatureView, 0, 2);
			this.table.Controls.Add(this.flattenLabel, 0, 3);
			this.table.Controls.Add(this.flattenEditor, 0, 4);
			this.table.Controls.Add(this.hiddenLabel, 0, 5);
			this.table.Controls.Add(this.alignmentEditor, 0, 6);
			this.table.Controls.Add(this.orientationLabel, 0, 7);
			this.table.Controls.Add(this.orientationSection, 0, 8);
			this.table.Controls.Add(this.radioLabel, 0, 9);
			this.table.Controls.Add(this.radioPanel, 0, 10);
			this.table.Controls.Add(this.dropdownLabel, 0, 11);
			this.table.Controls.Add(this.dropdownPanel, 0, 12);
			this.table.Controls.Add(this.paragraphLabel, 0, 13);
			this.table.Controls.Add(this.paragraphPanel, 0, 14);
			this.table.Dock = DockStyle.Top;
			this.table.Location = new System.Drawing.Point(0, 0);
			this.table.Name = "table";
			this.table.RowCount = 15;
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
			this.table.RowStyles.Add(new RowStyle());
			this.table.Size = new System.Drawing.Size(360, 400);
			this.table.TabIndex = 0;
			// 
			// gridLabel
			// 
			this.gridLabel.Dock = DockStyle.Top;
			this.gridLabel.Name = "gridLabel";
			this.gridLabel.TabIndex = 0;
			this.gridLabel.Text = "Signature";
			// 
			// gridPanel
			// 
			this.gridPanel.Dock = DockStyle.Top;
			this.gridPanel.Name = "gridPanel";
			this.gridPanel.TabIndex = 1;
			// 
			// signatureView
			// 
			this.signatureView.Dock = DockStyle.Top;
			this.signatureView.Name = "signatureView";
			this.signatureView.TabIndex = 2;
			// 
			// flattenLabel
			// 
			this.flattenLabel.Dock = DockStyle.Top;
			this.flattenLabel.Name = "flattenLabel";
			this.flattenLabel.TabIndex = 3;
			this.flattenLabel.Text = "Properties";
			// 
			// flattenEditor
			// 
			this.flattenEditor.Dock = DockStyle.Top;
			this.flattenEditor.Name = "flattenEditor";
			this.flattenEditor.TabIndex = 4;
			// 
			// hiddenLabel
			// 
			this.hiddenLabel.Dock = DockStyle.Top;
			this.hiddenLabel.Name = "hiddenLabel";
			this.hiddenLabel.TabIndex = 5;
			this.hiddenLabel.Text = "Alignment";
			// 
			// alignmentEditor
			// 
			this.alignmentEditor.Dock = DockStyle.Top;
			this.alignmentEditor.Name = "alignmentEditor";
			this.alignmentEditor.TabIndex = 6;
			// 
			// orientationLabel
			// 
			this.orientationLabel.Dock = DockStyle.Top;
			this.orientationLabel.Name = "orientationLabel";
			this.orientationLabel.TabIndex = 7;
			this.orientationLabel.Text = "Orientation";
			// 
			// orientationSection
			// 
			this.orientationSection.Dock = DockStyle.Top;
			this.orientationSection.Name = "orientationSection";
			this.orientationSection.TabIndex = 8;
			// 
			// radioLabel
			// 
			this.radioLabel.Dock = DockStyle.Top;
			this.radioLabel.Name = "radioLabel";
			this.radioLabel.TabIndex = 9;
			this.radioLabel.Text = "Data binding";
			// 
			// radioPanel
			// 
			this.radioPanel.Dock = DockStyle.Top;
			this.radioPanel.Name = "radioPanel";
			this.radioPanel.TabIndex = 10;
			// 
			// dropdownLabel
			// 
			this.dropdownLabel.Dock = DockStyle.Top;
			this.dropdownLabel.Name = "dropdownLabel";
			this.dropdownLabel.TabIndex = 11;
			this.dropdownLabel.Text = "Export values";
			// 
			// dropdownPanel
			// 
			this.dropdownPanel.Dock = DockStyle.Top;
			this.dropdownPanel.Name = "dropdownPanel";
			this.dropdownPanel.TabIndex = 12;
			// 
			// paragraphLabel
			// 
			this.paragraphLabel.Dock = DockStyle.Top;
			this.paragraphLabel.Name = "paragraphLabel";
			this.paragraphLabel.TabIndex = 13;
			this.paragraphLabel.Text = "Paragraph";
			// 
			// paragraphPanel
			// 
			this.paragraphPanel.Dock = DockStyle.Top;
			this.paragraphPanel.Name = "paragraphPanel";
			this.paragraphPanel.TabIndex = 14;
			// 
			// SignaturePanel
			// 
			this.AutoSize = true;
			this.Controls.Add(this.table);
			this.Name = "SignaturePanel";
			this.Size = new System.Drawing.Size(360, 400);
			this.table.ResumeLayout(false);
			this.table.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
