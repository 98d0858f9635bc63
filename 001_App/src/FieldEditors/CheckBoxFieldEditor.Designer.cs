using System.Windows.Forms;
using App.Exporting.Events;
using App.Forms.Editors;
using App.Forms.Wrappers;
using FieldEditorControls;

namespace FieldEditors
{
    partial class CheckBoxFieldEditor
    {
        private void InitializeComponent()
        {
            this.m_layout = new TableLayoutPanel();
            this.m_appearanceLabel = new FieldLabel();
            this.m_appearance = new AutoLayoutPanel();
            this.m_propertiesLabel = new FieldLabel();
            this.m_properties = new FlattenFieldEditor();
            this.m_defaultValueLabel = new FieldLabel();
            this.m_defaultValue = new DefaultValueEditor();
            this.m_orientationLabel = new FieldLabel();
            this.m_orientation = new OrientationSection();
            this.m_dataBindingMatching = new FieldLabel();
            this.m_dataBinding = new RadioPanel();
            this.m_exportValuesLabel = new FieldLabel();
            this.m_exportValues = new DropdownPanel();
            this.m_textAppearance = new FieldLabel();
            this.m_spacing = new ParagraphPanel();
            this.m_layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_layout
            // 
            this.m_layout.AutoSize = true;
            this.m_layout.ColumnCount = 1;
            this.m_layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_layout.Controls.Add(this.m_appearanceLabel, 0, 0);
            this.m_layout.Controls.Add(this.m_appearance, 0, 1);
            this.m_layout.Controls.Add(this.m_propertiesLabel, 0, 2);
            this.m_layout.Controls.Add(this.m_properties, 0, 3);
            this.m_layout.Controls.Add(this.m_defaultValueLabel, 0, 4);
            this.m_layout.Controls.Add(this.m_defaultValue, 0, 5);
            this.m_layout.Controls.Add(this.m_orientationLabel, 0, 6);
            this.m_layout.Controls.Add(this.m_orientation, 0, 7);
            this.m_layout.Controls.Add(this.m_dataBindingMatching, 0, 8);
            this.m_layout.Controls.Add(this.m_dataBinding, 0, 9);
            this.m_layout.Controls.Add(this.m_exportValuesLabel, 0, 10);
            this.m_layout.Controls.Add(this.m_exportValues, 0, 11);
            this.m_layout.Controls.Add(this.m_textAppearance, 0, 12);
            this.m_layout.Controls.Add(this.m_spacing, 0, 13);
            this.m_layout.Dock = DockStyle.Top;
            this.m_layout.Location = new System.Drawing.Point(0, 0);
            this.m_layout.Name = "m_layout";
            this.m_layout.RowCount = 14;
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.Size = new System.Drawing.Size(360, 400);
            this.m_layout.TabIndex = 0;
            // 
            // m_appearanceLabel
            // 
            this.m_appearanceLabel.Dock = DockStyle.Top;
            this.m_appearanceLabel.Name = "m_appearanceLabel";
            this.m_appearanceLabel.TabIndex = 0;
            this.m_appearanceLabel.Text = "Name";
            // 
            // m_appearance
            // 
            this.m_appearance.Dock = DockStyle.Top;
            this.m_appearance.Name = "m_appearance";
            this.m_appearance.TabIndex = 1;
            // 
            // m_propertiesLabel
            // 
            this.m_propertiesLabel.Dock = DockStyle.Top;
            this.m_propertiesLabel.Name = "m_propertiesLabel";
            this.m_propertiesLabel.TabIndex = 2;
            this.m_propertiesLabel.Text = "Properties";
            // 
            // m_properties
            // 
            this.m_properties.Dock = DockStyle.Top;
            this.m_properties.Name = "m_properties";
            this.m_properties.TabIndex = 3;
            // 
            // m_defaultValueLabel
            // 
            this.m_defaultValueLabel.Dock = DockStyle.Top;
            this.m_defaultValueLabel.Name = "m_defaultValueLabel";
            this.m_defaultValueLabel.TabIndex = 4;
            this.m_defaultValueLabel.Text = "Checked when";
            // 
            // m_defaultValue
            // 
            this.m_defaultValue.Dock = DockStyle.Top;
            this.m_defaultValue.Name = "m_defaultValue";
            this.m_defaultValue.TabIndex = 5;
            // 
            // m_orientationLabel
            // 
            this.m_orientationLabel.Dock = DockStyle.Top;
            this.m_orientationLabel.Name = "m_orientationLabel";
            this.m_orientationLabel.TabIndex = 6;
            this.m_orientationLabel.Text = "Orientation";
            // 
            // m_orientation
            // 
            this.m_orientation.Dock = DockStyle.Top;
            this.m_orientation.Name = "m_orientation";
            this.m_orientation.TabIndex = 7;
            // 
            // m_dataBindingMatching
            // 
            this.m_dataBindingMatching.Dock = DockStyle.Top;
            this.m_dataBindingMatching.Name = "m_dataBindingMatching";
            this.m_dataBindingMatching.TabIndex = 8;
            this.m_dataBindingMatching.Text = "Data binding";
            // 
            // m_dataBinding
            // 
            this.m_dataBinding.Dock = DockStyle.Top;
            this.m_dataBinding.Name = "m_dataBinding";
            this.m_dataBinding.TabIndex = 9;
            // 
            // m_exportValuesLabel
            // 
            this.m_exportValuesLabel.Dock = DockStyle.Top;
            this.m_exportValuesLabel.Name = "m_exportValuesLabel";
            this.m_exportValuesLabel.TabIndex = 10;
            this.m_exportValuesLabel.Text = "Export values";
            // 
            // m_exportValues
            // 
            this.m_exportValues.Dock = DockStyle.Top;
            this.m_exportValues.Name = "m_exportValues";
            this.m_exportValues.TabIndex = 11;
            // 
            // m_textAppearance
            // 
            this.m_textAppearance.Dock = DockStyle.Top;
            this.m_textAppearance.Name = "m_textAppearance";
            this.m_textAppearance.TabIndex = 12;
            this.m_textAppearance.Text = "Paragraph";
            // 
            // m_spacing
            // 
            this.m_spacing.Dock = DockStyle.Top;
            this.m_spacing.Name = "m_spacing";
            this.m_spacing.TabIndex = 13;
            // 
            // CheckBoxFieldEditor
            // 
            this.AutoSize = true;
            this.Controls.Add(this.m_layout);
            this.Name = "CheckBoxFieldEditor";
            this.Size = new System.Drawing.Size(360, 400);
            this.m_layout.ResumeLayout(false);
            this.m_layout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
