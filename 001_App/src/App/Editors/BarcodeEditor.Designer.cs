using System.Windows.Forms;

using GarbeNo.PDFMergician.Core;

namespace App.Editors
{
    partial class BarcodeEditor
    {
        /// <summary>
        /// Hands the barcode to the data editor and the options panel.
        /// </summary>
        protected override void OnNodeChanged(Barcode oldNode, Barcode newNode)
        {
            base.OnNodeChanged(oldNode, newNode);
            captionControl.Expression = newNode == null ? null : newNode.Data;
            optionsPanel.CurrentBarcode = newNode;
        }

        private void InitializeComponent()
        {
            this.panel = new Panel();
            this.firstLabel = new App.Forms.Wrappers.FieldLabel();
            this.captionControl = new CaptionControl();
            this.secondLabel = new App.Forms.Wrappers.FieldLabel();
            this.optionsPanel = new BarcodeOptionsPanel();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.AutoSize = true;
            this.panel.Controls.Add(this.optionsPanel);
            this.panel.Controls.Add(this.secondLabel);
            this.panel.Controls.Add(this.captionControl);
            this.panel.Controls.Add(this.firstLabel);
            this.panel.Dock = DockStyle.Top;
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(416, 240);
            this.panel.TabIndex = 0;
            // 
            // firstLabel
            // 
            this.firstLabel.Dock = DockStyle.Top;
            this.firstLabel.Name = "firstLabel";
            this.firstLabel.TabIndex = 0;
            this.firstLabel.Text = "Data";
            // 
            // captionControl
            // 
            this.captionControl.Caption = "Value";
            this.captionControl.Dock = DockStyle.Top;
            this.captionControl.Name = "captionControl";
            this.captionControl.TabIndex = 1;
            // 
            // secondLabel
            // 
            this.secondLabel.Dock = DockStyle.Top;
            this.secondLabel.Name = "secondLabel";
            this.secondLabel.TabIndex = 2;
            this.secondLabel.Text = "Options";
            // 
            // optionsPanel
            // 
            this.optionsPanel.Dock = DockStyle.Top;
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.TabIndex = 3;
            // 
            // BarcodeEditor
            // 
            this.Controls.Add(this.panel);
            this.Name = "BarcodeEditor";
            this.Size = new System.Drawing.Size(416, 240);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
