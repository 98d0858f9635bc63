using System.Windows.Forms;
using App.Exporting.Panels;
using App.Forms.Wrappers;

namespace App.Exporting.Controls
{
    public sealed partial class ExporterPanel
    {
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            App.Support.LayoutHelper.FitTable(this, layoutTable);
        }

        private static FieldLabel CreateLabel(string name, string text)
        {
            FieldLabel label = new FieldLabel();
            label.Dock = DockStyle.Fill;
            label.Name = name;
            label.Text = text;
            return label;
        }

        private void InitializeComponent()
        {
            this.layoutTable = new TableLayoutPanel();
            this.exporterLabel = CreateLabel("exporterLabel", "Output");
            this.exporterPicker = new ExporterPicker();
            this.exporterHolder = new ExporterHolder();
            this.infoLabel = CreateLabel("infoLabel", "Document information");
            this.infoPanel = new ExportInfoPanel();
            this.securityLabel = CreateLabel("securityLabel", "Security");
            this.securityPanel = new SecurityOptionsPanel();
            this.layoutTable.SuspendLayout();
            this.SuspendLayout();
            this.exporterPicker.Dock = DockStyle.Fill;
            this.exporterPicker.TabIndex = 0;
            this.exporterHolder.Dock = DockStyle.Fill;
            this.exporterHolder.TabIndex = 1;
            this.infoPanel.Dock = DockStyle.Fill;
            this.infoPanel.TabIndex = 2;
            this.securityPanel.Dock = DockStyle.Fill;
            this.securityPanel.TabIndex = 3;
            this.layoutTable.AutoSize = true;
            this.layoutTable.ColumnCount = 1;
            this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layoutTable.Controls.Add(this.exporterLabel, 0, 0);
            this.layoutTable.Controls.Add(this.exporterPicker, 0, 1);
            this.layoutTable.Controls.Add(this.exporterHolder, 0, 2);
            this.layoutTable.Controls.Add(this.infoLabel, 0, 3);
            this.layoutTable.Controls.Add(this.infoPanel, 0, 4);
            this.layoutTable.Controls.Add(this.securityLabel, 0, 5);
            this.layoutTable.Controls.Add(this.securityPanel, 0, 6);
            this.layoutTable.Dock = DockStyle.Top;
            this.layoutTable.Name = "layoutTable";
            this.layoutTable.RowCount = 7;
            for (int i = 0; i < 7; i++)
            {
                this.layoutTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
            this.Controls.Add(this.layoutTable);
            this.Name = "ExporterPanel";
            this.Size = new System.Drawing.Size(380, 560);
            this.layoutTable.ResumeLayout(false);
            this.layoutTable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
