using System.Windows.Forms;
using App.Forms.Wrappers;
using FieldEditors;

namespace FieldEditorControls
{
    partial class NumericFieldEditor
    {
        private void InitializeComponent()
        {
            this.m_layout = new TableLayoutPanel();
            this.m_numericLabel = new FieldLabel();
            this.m_numericProperties = new SectionLayoutPanel();
            this.m_propertiesLabel = new FieldLabel();
            this.m_properties = new FlattenFieldEditor();
            this.m_layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_layout
            // 
            this.m_layout.AutoSize = true;
            this.m_layout.ColumnCount = 1;
            this.m_layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_layout.Controls.Add(this.m_numericLabel, 0, 0);
            this.m_layout.Controls.Add(this.m_numericProperties, 0, 1);
            this.m_layout.Controls.Add(this.m_propertiesLabel, 0, 2);
            this.m_layout.Controls.Add(this.m_properties, 0, 3);
            this.m_layout.Dock = DockStyle.Top;
            this.m_layout.Location = new System.Drawing.Point(0, 0);
            this.m_layout.Name = "m_layout";
            this.m_layout.RowCount = 4;
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.Size = new System.Drawing.Size(360, 400);
            this.m_layout.TabIndex = 0;
            // 
            // m_numericLabel
            // 
            this.m_numericLabel.Dock = DockStyle.Top;
            this.m_numericLabel.Name = "m_numericLabel";
            this.m_numericLabel.TabIndex = 0;
            this.m_numericLabel.Text = "Name";
            // 
            // m_numericProperties
            // 
            this.m_numericProperties.Dock = DockStyle.Top;
            this.m_numericProperties.Name = "m_numericProperties";
            this.m_numericProperties.TabIndex = 1;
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
            // NumericFieldEditor
            // 
            this.AutoSize = true;
            this.Controls.Add(this.m_layout);
            this.Name = "NumericFieldEditor";
            this.Size = new System.Drawing.Size(360, 400);
            this.m_layout.ResumeLayout(false);
            this.m_layout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
