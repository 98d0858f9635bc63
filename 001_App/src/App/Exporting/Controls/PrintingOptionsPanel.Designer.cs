using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.Forms.Editors;
using App.Support;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Controls
{
    public partial class PrintingOptionsPanel
    {
        private ExpressionBinder printerBinder;
        private ExpressionBinder copiesBinder;
        private ExpressionBinder paperSizeBinder;

        /// <summary>
        /// Shows the printing exporter given: printer, copies, paper size and the three page flags.
        /// </summary>
        protected override void OnExporterChanged()
        {
            exporter = base.Changed as PrintingExporter;
            if (exporter == null)
            {
                return;
            }
            printerBinder.Expression = exporter.Printer;
            copiesBinder.Expression = exporter.Copies;
            paperSizeBinder.Expression = exporter.PaperSize;
            rotatePagesCheckBox.Checked = GetFlag(exporter.AutoRotate);
            fitPagesCheckBox.Checked = GetFlag(exporter.ScaleToFit);
            centerOnPageCheckBox.Checked = GetFlag(exporter.CenterOnPage);
        }

        private static bool GetFlag(GarbeNo.PDFMergician.Expressions.BooleanExpression expression)
        {
            return string.Equals(expression.Text, bool.TrueString, StringComparison.InvariantCultureIgnoreCase);
        }

        private void OnPrinterPicked(string printer)
        {
            printerEditor.Text = printer;
            if (exporter != null && exporter.Printer.Text != printer)
            {
                exporter.Printer.Text = printer;
                RaiseChanged();
            }
        }

        private void OnPrinterPopupOpen(object sender, PopupOpenEventArgs e)
        {
            ChoiceList.Fill(buttonItem, GetPrinterChoices(), OnPrinterPicked);
        }

        private void OnEditorClosing(object sender, CancelEventArgs e)
        {
            RaiseChanged();
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.layoutTable = new TableLayoutPanel();
            this.printerLabel = LayoutHelper.CreateLabel("printerLabel", "Printer:");
            this.printerEditor = LayoutHelper.CreateEditor("printerEditor", 0);
            this.propertiesPanel = new ItemPanel();
            this.buttonItem = new ButtonItem();
            this.printersLabel = LayoutHelper.CreateLabel("printersLabel", string.Empty);
            this.actionLabel = LayoutHelper.CreateLabel("actionLabel", "Copies:");
            this.copiesEditor = LayoutHelper.CreateEditor("copiesEditor", 1);
            this.fileNameLabel = LayoutHelper.CreateLabel("fileNameLabel", "Paper size:");
            this.rangeEditor = LayoutHelper.CreateEditor("rangeEditor", 2);
            this.rotatePagesCheckBox = LayoutHelper.CreateCheckBox("rotatePagesCheckBox", "Rotate pages to fit the paper", 3);
            this.fitPagesCheckBox = LayoutHelper.CreateCheckBox("fitPagesCheckBox", "Scale pages to the paper", 4);
            this.centerOnPageCheckBox = LayoutHelper.CreateCheckBox("centerOnPageCheckBox", "Center pages on the paper", 5);
            this.toolTip = new ToolTip(this.components);
            this.layoutTable.SuspendLayout();
            this.SuspendLayout();
            this.buttonItem.Name = "buttonItem";
            this.buttonItem.Text = "...";
            this.buttonItem.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(OnPrinterPopupOpen);
            this.buttonItem.SubItems.Add(new ButtonItem());
            this.propertiesPanel.Dock = DockStyle.Fill;
            this.propertiesPanel.GripStyle = ToolStripGripStyle.Hidden;
            this.propertiesPanel.Items.Add(this.buttonItem);
            this.propertiesPanel.Name = "propertiesPanel";
            this.toolTip.SetToolTip(this.printerEditor, "The printer's name; empty for the default printer");
            this.rotatePagesCheckBox.CheckedChanged += new EventHandler(OnRotatePagesChanged);
            this.fitPagesCheckBox.CheckedChanged += new EventHandler(OnFitPagesChanged);
            this.centerOnPageCheckBox.CheckedChanged += new EventHandler(OnCenterOnPageChanged);
            this.layoutTable.AutoSize = true;
            this.layoutTable.ColumnCount = 3;
            this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.layoutTable.Controls.Add(this.printerLabel, 0, 0);
            this.layoutTable.Controls.Add(this.printerEditor, 1, 0);
            this.layoutTable.Controls.Add(this.propertiesPanel, 2, 0);
            this.layoutTable.Controls.Add(this.actionLabel, 0, 1);
            this.layoutTable.Controls.Add(this.copiesEditor, 1, 1);
            this.layoutTable.Controls.Add(this.fileNameLabel, 0, 2);
            this.layoutTable.Controls.Add(this.rangeEditor, 1, 2);
            this.layoutTable.Controls.Add(this.rotatePagesCheckBox, 1, 3);
            this.layoutTable.Controls.Add(this.fitPagesCheckBox, 1, 4);
            this.layoutTable.Controls.Add(this.centerOnPageCheckBox, 1, 5);
            this.layoutTable.Controls.Add(this.printersLabel, 1, 6);
            this.layoutTable.Dock = DockStyle.Top;
            this.layoutTable.Name = "layoutTable";
            this.layoutTable.RowCount = 7;
            for (int i = 0; i < 7; i++)
            {
                this.layoutTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
            this.Controls.Add(this.layoutTable);
            this.Name = "PrintingOptionsPanel";
            this.Size = new System.Drawing.Size(360, 200);
            this.printerBinder = new ExpressionBinder(this.printerEditor);
            this.copiesBinder = new ExpressionBinder(this.copiesEditor);
            this.paperSizeBinder = new ExpressionBinder(this.rangeEditor);
            this.printerEditor.Closing += new CancelEventHandler(OnEditorClosing);
            this.copiesEditor.Closing += new CancelEventHandler(OnEditorClosing);
            this.rangeEditor.Closing += new CancelEventHandler(OnEditorClosing);
            this.layoutTable.ResumeLayout(false);
            this.layoutTable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            App.Support.LayoutHelper.FitTable(this, layoutTable);
        }
    }
}
