using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.Exporting.Controls;
using App.Forms.Editors;
using App.Support;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Panels
{
    public partial class PrintingLayoutPanel
    {
        private ExpressionBinder documentNameBinder;
        private ExpressionBinder statusBinder;

        /// <summary>
        /// Shows the printing settings and, for a fax, the recipient's name and number; the
        /// recipient rows are hidden for a printer.
        /// </summary>
        protected override void OnExporterChanged()
        {
            base.OnExporterChanged();
            FaxExporter fax = ((ExporterControlBase)this).Changed as FaxExporter;
            documentNameBinder.Expression = fax == null ? null : fax.RecipientName;
            statusBinder.Expression = fax == null ? null : fax.RecipientNumber;
            statusTable.Visible = fax != null;
        }

        private void OnRecipientClosing(object sender, CancelEventArgs e)
        {
            RaiseChanged();
        }

        private void InitializeComponent()
        {
            this.statusTable = new TableLayoutPanel();
            this.documentNameLabel = LayoutHelper.CreateLabel("documentNameLabel", "Recipient:");
            this.documentNameEditor = LayoutHelper.CreateEditor("documentNameEditor", 0);
            this.statusLabel = LayoutHelper.CreateLabel("statusLabel", "Fax number:");
            this.statusEditor = LayoutHelper.CreateEditor("statusEditor", 1);
            this.statusTable.SuspendLayout();
            this.SuspendLayout();
            this.documentNameEditor.Closing += new CancelEventHandler(OnRecipientClosing);
            this.statusEditor.Closing += new CancelEventHandler(OnRecipientClosing);
            this.statusTable.AutoSize = true;
            this.statusTable.ColumnCount = 2;
            this.statusTable.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.statusTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.statusTable.Controls.Add(this.documentNameLabel, 0, 0);
            this.statusTable.Controls.Add(this.documentNameEditor, 1, 0);
            this.statusTable.Controls.Add(this.statusLabel, 0, 1);
            this.statusTable.Controls.Add(this.statusEditor, 1, 1);
            this.statusTable.Dock = DockStyle.Top;
            this.statusTable.Name = "statusTable";
            this.statusTable.RowCount = 2;
            this.statusTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.statusTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.statusTable.Visible = false;
            this.Controls.Add(this.statusTable);
            this.Name = "PrintingLayoutPanel";
            this.documentNameBinder = new ExpressionBinder(this.documentNameEditor);
            this.statusBinder = new ExpressionBinder(this.statusEditor);
            this.statusTable.ResumeLayout(false);
            this.statusTable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
