using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.Exporting.Controls;
using App.Forms.Editors;
using App.Forms.Options;
using App.Forms.Pickers;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Panels
{
    public partial class DiskExportPanel : ExporterControlBase
    {
        private Label folderLabel;
        private Label fileNameLabel;
        private ChoicePicker fileNamePicker;
        private CaptionEditor folderEditor;
        private BorderCheckBox createFolderCheckBox;
        private BorderCheckBox overwriteCheckBox;
        private DiskExporter exporter;
        private TableLayoutPanel layoutTable;
        private Container components;

        public DiskExportPanel()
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
        /// Assumes an exporter is bound. Changed is raised only when the flag actually flips.
        /// </summary>
        private void OnCreateFolderCheckedChanged(object sender, EventArgs e)
        {
            if (exporter.CreateIfNotExists != createFolderCheckBox.Checked)
            {
                exporter.CreateIfNotExists = createFolderCheckBox.Checked;
                RaiseChanged();
            }
        }

        private void OnOverwriteCheckedChanged(object sender, EventArgs e)
        {
            if (exporter.OverwriteExistingFiles != overwriteCheckBox.Checked)
            {
                exporter.OverwriteExistingFiles = overwriteCheckBox.Checked;
                RaiseChanged();
            }
        }

        private void OnFileNameChanged(object sender, EventArgs e)
        {
            RaiseChanged();
        }

        /// <summary>
        /// The folder is committed on both Leave and Validating, so it is saved however focus moves
        /// away.
        /// </summary>
        private void OnFolderLeave(object sender, EventArgs e)
        {
            CommitFolder();
        }

        private void OnFolderValidating(object sender, CancelEventArgs e)
        {
            CommitFolder();
        }

        /// <summary>
        /// Returns an empty string when no exporter or no export node is bound, never null from
        /// these checks.
        /// </summary>
        public string FileExtension
        {
            get
            {
                Exporter current = base.Changed;
                if (current == null || current.ExportNode == null)
                {
                    return string.Empty;
                }
                return current.ExportNode.Extension;
            }
        }
    }
}
