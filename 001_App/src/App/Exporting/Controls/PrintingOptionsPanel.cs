using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using App.Exporting.Panels;
using App.Forms.Editors;
using App.Resources;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Controls
{
    public partial class PrintingOptionsPanel : ExporterControlBase
    {
        private PrintingExporter exporter;
        private CaptionEditor printerEditor;
        private CaptionEditor copiesEditor;
        private Label fileNameLabel;
        private Label printersLabel;
        private Label actionLabel;
        private CaptionEditor rangeEditor;
        private Label printerLabel;
        private CheckBoxX rotatePagesCheckBox;
        private CheckBoxX fitPagesCheckBox;
        private CheckBoxX centerOnPageCheckBox;
        private ItemPanel propertiesPanel;
        private ToolTip toolTip;
        private ButtonItem buttonItem;
        private TableLayoutPanel layoutTable;
        private IContainer components;

        public PrintingOptionsPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides the inherited Changed, which holds the Exporter, with a string view of the file
        /// name label; callers holding the base type still get the exporter.
        /// </summary>
        public new string Changed
        {
            get
            {
                return fileNameLabel.Text;
            }
            set
            {
                fileNameLabel.Text = value;
            }
        }

        /// <summary>
        /// The first choice is a fixed default entry placed ahead of every installed printer, so it
        /// always sits at index 0; subclasses may override the list.
        /// </summary>
        internal virtual ChoiceList.ChoiceItem[] GetPrinterChoices()
        {
            List<ChoiceList.ChoiceItem> choices = new List<ChoiceList.ChoiceItem>();
            choices.Add(new ChoiceList.ChoiceItem(StringTable3.GetString(664850474), StringTable.GetString(2041806149)));
            // Installed printers are enumerated on each call, so a printer added after start-up
            // shows up the next time the list is built.
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                choices.Add(new ChoiceList.ChoiceItem(printer, printer));
            }
            return choices.ToArray();
        }

        /// <summary>
        /// With no exporter bound, the change is dropped. The flag is stored as bool.ToString text
        /// ("True" or "False") and written only when it differs, so an unchanged value is never
        /// reassigned.
        /// </summary>
        private void OnRotatePagesChanged(object sender, EventArgs e)
        {
            if (exporter != null)
            {
                string text = rotatePagesCheckBox.Checked.ToString();
                if (exporter.AutoRotate.Text != text)
                {
                    exporter.AutoRotate.Text = text;
                }
            }
        }

        private void OnFitPagesChanged(object sender, EventArgs e)
        {
            if (exporter != null)
            {
                string text = fitPagesCheckBox.Checked.ToString();
                if (exporter.ScaleToFit.Text != text)
                {
                    exporter.ScaleToFit.Text = text;
                }
            }
        }

        private void OnCenterOnPageChanged(object sender, EventArgs e)
        {
            if (exporter != null)
            {
                string text = centerOnPageCheckBox.Checked.ToString();
                if (exporter.CenterOnPage.Text != text)
                {
                    exporter.CenterOnPage.Text = text;
                }
            }
        }
    }
}
