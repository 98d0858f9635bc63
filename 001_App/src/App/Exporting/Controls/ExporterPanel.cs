using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.Controls;
using App.Editors;
using App.Exporting.Events;
using App.Exporting.Panels;
using App.Forms.Wrappers;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Controls
{
    public sealed partial class ExporterPanel : DocumentPanelBase
    {
        private Container components;
        private FieldLabel exporterLabel;
        private ExporterPicker exporterPicker;
        private FieldLabel infoLabel;
        private ExportInfoPanel infoPanel;
        private FieldLabel securityLabel;
        private SecurityOptionsPanel securityPanel;
        private TableLayoutPanel layoutTable;
        private ExporterHolder exporterHolder;

        public ExporterPanel()
        {
            InitializeComponent();
            exporterPicker.SelectionChanged += new PageActionHandler(OnExporterSelected);
            securityLabel.Visible = false;
            exporterLabel.Visible = false;
        }

        /// <summary>
        /// The old document is unhooked before the base switch, and the new one is hooked only
        /// after every editor is bound, so no document event reaches a half-bound panel.
        /// </summary>
        protected override void SetDocument(OutputDocument oldDocument, OutputDocument newDocument)
        {
            if (oldDocument != null)
            {
                oldDocument.Changed -= new EventHandler(OnDocumentChanged);
            }
            base.SetDocument(oldDocument, newDocument);
            // Layout of the panel and its table stays suspended until all child editors are
            // rebound, which avoids a relayout after each one.
            using (new LayoutSuspender(new Control[] { this, layoutTable }))
            {
                Exporter exporter = newDocument != null ? newDocument.Exporter : null;
                exporterPicker.Bind(newDocument);
                exporterPicker.SelectType(exporter != null ? exporter.GetType() : null);
                ShowExporter(exporter);
                if (ViewOptions.Instance.ShowText)
                {
                    exporterLabel.SetActive(exporter != null);
                }
                infoPanel.Bind(newDocument);
                securityPanel.Bind(newDocument != null ? newDocument.Security : null);
            }
            if (newDocument != null)
            {
                newDocument.Changed += new EventHandler(OnDocumentChanged);
            }
        }

        private void OnDocumentChanged(object sender, EventArgs e)
        {
            using (new LayoutSuspender(new Control[] { this, layoutTable }))
            {
                // Node is null when no document is bound; the exporter view is then cleared.
                OutputDocument document = (OutputDocument)Node;
                Exporter exporter = document != null ? document.Exporter : null;
                ShowExporter(exporter);
            }
        }

        private void OnExporterSelected(object sender, ExporterChangedEventArgs e)
        {
            OutputDocument document = (OutputDocument)Node;
            if (document != null)
            {
                Exporter exporter = document != null ? document.Exporter : null;
                // A new exporter is created only when the picked type differs from the current
                // one, so picking the same type again keeps its settings.
                if (exporter == null || exporter.GetType() != e.ExporterType)
                {
                    document.Exporter = FieldRegistry.OutputDocumentFieldDefinition.ExporterRegistry.GetFactory(document).CreateExporter(e.ExporterType);
                }
            }
        }

        private void ShowExporter(Exporter exporter)
        {
            // Reference check: showing the same exporter again neither resets the holder nor
            // reruns InitializeExporter, which runs only for a newly shown instance.
            if (exporter != exporterHolder.Changed)
            {
                exporterHolder.Changed = exporter;
                if (exporter != null)
                {
                    OutputDocument document = (OutputDocument)Node;
                    FieldRegistry.OutputDocumentFieldDefinition.ExporterRegistry.GetFactory(document).InitializeExporter(exporter);
                }
                bool supportsSecurity = exporter != null && exporter.SupportsSecurity;
                // The security label is visible only when an exporter exists and reports
                // SupportsSecurity.
                securityLabel.Visible = supportsSecurity;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
