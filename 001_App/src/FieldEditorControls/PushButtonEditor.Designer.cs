using System.Windows.Forms;
using App.Exporting.Events;
using App.Forms.Editors;
using App.Forms.Wrappers;
using FieldEditors;

namespace FieldEditorControls
{
    partial class PushButtonEditor
    {
        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.lblBinding = new FieldLabel();
            this.nodeBinder = new NodeBinder();
            this.lblWidgets = new FieldLabel();
            this.widgetPanel = new WidgetPanel();
            this.lblFlatten = new FieldLabel();
            this.flattenEditor = new FlattenFieldEditor();
            this.lblAlignment = new FieldLabel();
            this.alignmentEditor = new AlignmentEditor();
            this.lblOrientation = new FieldLabel();
            this.orientationSection = new OrientationSection();
            this.lblRadio = new FieldLabel();
            this.radioPanel = new RadioPanel();
            this.lblDropdown = new FieldLabel();
            this.dropdownPanel = new DropdownPanel();
            this.lblParagraph = new FieldLabel();
            this.paragraphPanel = new ParagraphPanel();
            this.tableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.AutoSize = true;
            this.tableLayout.ColumnCount = 1;
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayout.Controls.Add(this.lblBinding, 0, 0);
            this.tableLayout.Controls.Add(this.nodeBinder, 0, 1);
            this.tableLayout.Controls.Add(this.lblWidgets, 0, 2);
            this.tableLayout.Controls.Add(this.widgetPanel, 0, 3);
            this.tableLayout.Controls.Add(this.lblFlatten, 0, 4);
            this.tableLayout.Controls.Add(this.flattenEditor, 0, 5);
            this.tableLayout.Controls.Add(this.lblAlignment, 0, 6);
            this.tableLayout.Controls.Add(this.alignmentEditor, 0, 7);
            this.tableLayout.Controls.Add(this.lblOrientation, 0, 8);
            this.tableLayout.Controls.Add(this.orientationSection, 0, 9);
            this.tableLayout.Controls.Add(this.lblRadio, 0, 10);
            this.tableLayout.Controls.Add(this.radioPanel, 0, 11);
            this.tableLayout.Controls.Add(this.lblDropdown, 0, 12);
            this.tableLayout.Controls.Add(this.dropdownPanel, 0, 13);
            this.tableLayout.Controls.Add(this.lblParagraph, 0, 14);
            this.tableLayout.Controls.Add(this.paragraphPanel, 0, 15);
            this.tableLayout.Dock = DockStyle.Top;
            this.tableLayout.Location = new System.Drawing.Point(0, 0);
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 16;
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.Size = new System.Drawing.Size(360, 400);
            this.tableLayout.TabIndex = 0;
            // 
            // lblBinding
            // 
            this.lblBinding.Dock = DockStyle.Top;
            this.lblBinding.Name = "lblBinding";
            this.lblBinding.TabIndex = 0;
            this.lblBinding.Text = "Binding";
            // 
            // nodeBinder
            // 
            this.nodeBinder.Dock = DockStyle.Top;
            this.nodeBinder.Name = "nodeBinder";
            this.nodeBinder.TabIndex = 1;
            // 
            // lblWidgets
            // 
            this.lblWidgets.Dock = DockStyle.Top;
            this.lblWidgets.Name = "lblWidgets";
            this.lblWidgets.TabIndex = 2;
            this.lblWidgets.Text = "Caption";
            // 
            // widgetPanel
            // 
            this.widgetPanel.Dock = DockStyle.Top;
            this.widgetPanel.Name = "widgetPanel";
            this.widgetPanel.TabIndex = 3;
            // 
            // lblFlatten
            // 
            this.lblFlatten.Dock = DockStyle.Top;
            this.lblFlatten.Name = "lblFlatten";
            this.lblFlatten.TabIndex = 4;
            this.lblFlatten.Text = "Properties";
            // 
            // flattenEditor
            // 
            this.flattenEditor.Dock = DockStyle.Top;
            this.flattenEditor.Name = "flattenEditor";
            this.flattenEditor.TabIndex = 5;
            // 
            // lblAlignment
            // 
            this.lblAlignment.Dock = DockStyle.Top;
            this.lblAlignment.Name = "lblAlignment";
            this.lblAlignment.TabIndex = 6;
            this.lblAlignment.Text = "Alignment";
            // 
            // alignmentEditor
            // 
            this.alignmentEditor.Dock = DockStyle.Top;
            this.alignmentEditor.Name = "alignmentEditor";
            this.alignmentEditor.TabIndex = 7;
            // 
            // lblOrientation
            // 
            this.lblOrientation.Dock = DockStyle.Top;
            this.lblOrientation.Name = "lblOrientation";
            this.lblOrientation.TabIndex = 8;
            this.lblOrientation.Text = "Orientation";
            // 
            // orientationSection
            // 
            this.orientationSection.Dock = DockStyle.Top;
            this.orientationSection.Name = "orientationSection";
            this.orientationSection.TabIndex = 9;
            // 
            // lblRadio
            // 
            this.lblRadio.Dock = DockStyle.Top;
            this.lblRadio.Name = "lblRadio";
            this.lblRadio.TabIndex = 10;
            this.lblRadio.Text = "Data binding";
            // 
            // radioPanel
            // 
            this.radioPanel.Dock = DockStyle.Top;
            this.radioPanel.Name = "radioPanel";
            this.radioPanel.TabIndex = 11;
            // 
            // lblDropdown
            // 
            this.lblDropdown.Dock = DockStyle.Top;
            this.lblDropdown.Name = "lblDropdown";
            this.lblDropdown.TabIndex = 12;
            this.lblDropdown.Text = "Export values";
            // 
            // dropdownPanel
            // 
            this.dropdownPanel.Dock = DockStyle.Top;
            this.dropdownPanel.Name = "dropdownPanel";
            this.dropdownPanel.TabIndex = 13;
            // 
            // lblParagraph
            // 
            this.lblParagraph.Dock = DockStyle.Top;
            this.lblParagraph.Name = "lblParagraph";
            this.lblParagraph.TabIndex = 14;
            this.lblParagraph.Text = "Paragraph";
            // 
            // paragraphPanel
            // 
            this.paragraphPanel.Dock = DockStyle.Top;
            this.paragraphPanel.Name = "paragraphPanel";
            this.paragraphPanel.TabIndex = 15;
            // 
            // PushButtonEditor
            // 
            this.AutoSize = true;
            this.Controls.Add(this.tableLayout);
            this.Name = "PushButtonEditor";
            this.Size = new System.Drawing.Size(360, 400);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
