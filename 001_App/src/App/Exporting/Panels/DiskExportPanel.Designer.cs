using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.Forms.Editors;
using App.Forms.Options;
using App.Forms.Pickers;
using App.Support;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Panels
{
    public partial class DiskExportPanel
    {
        /// <summary>
        /// Shows the disk exporter given: its folder, file name and the two flags.
        /// </summary>
        protected override void OnExporterChanged()
        {
            exporter = Changed as DiskExporter;
            if (exporter == null)
            {
                return;
            }
            folderEditor.Text = exporter.Folder.Text ?? string.Empty;
            fileNamePicker.Expression = exporter.File;
            createFolderCheckBox.Checked = exporter.CreateIfNotExists;
            overwriteCheckBox.Checked = exporter.OverwriteExistingFiles;
        }

        /// <summary>
        /// Writes the folder into the exporter when it differs; Changed is raised then.
        /// </summary>
        private void CommitFolder()
        {
            if (exporter != null && exporter.Folder.Text != folderEditor.Text)
            {
                exporter.Folder.Text = folderEditor.Text;
                RaiseChanged();
            }
        }

        private void InitializeComponent()
        {
            this.layoutTable = new TableLayoutPanel();
            this.folderLabel = LayoutHelper.CreateLabel("folderLabel", "Folder:");
            this.folderEditor = LayoutHelper.CreateEditor("folderEditor", 0);
            this.fileNameLabel = LayoutHelper.CreateLabel("fileNameLabel", "File name:");
            this.fileNamePicker = new ChoicePicker();
            this.createFolderCheckBox = new BorderCheckBox();
            this.overwriteCheckBox = new BorderCheckBox();
            this.layoutTable.SuspendLayout();
            this.SuspendLayout();
            this.folderEditor.Leave += new EventHandler(OnFolderLeave);
            // The caption editor ends its edit (focus leaving or Enter) through Closing.
            this.folderEditor.Closing += new CancelEventHandler(OnFolderValidating);
            this.fileNamePicker.Dock = DockStyle.Fill;
            this.fileNamePicker.Name = "fileNamePicker";
            this.fileNamePicker.TabIndex = 1;
            this.fileNamePicker.Changed += new EventHandler(OnFileNameChanged);
            this.createFolderCheckBox.Name = "createFolderCheckBox";
            this.createFolderCheckBox.TabIndex = 2;
            this.createFolderCheckBox.Text = "Create the folder if it does not exist";
            this.createFolderCheckBox.CheckedChanged += new EventHandler(OnCreateFolderCheckedChanged);
            this.overwriteCheckBox.Name = "overwriteCheckBox";
            this.overwriteCheckBox.TabIndex = 3;
            this.overwriteCheckBox.Text = "Overwrite existing files";
            this.overwriteCheckBox.CheckedChanged += new EventHandler(OnOverwriteCheckedChanged);
            this.layoutTable.AutoSize = true;
            this.layoutTable.ColumnCount = 2;
            this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layoutTable.Controls.Add(this.folderLabel, 0, 0);
            this.layoutTable.Controls.Add(this.folderEditor, 1, 0);
            this.layoutTable.Controls.Add(this.fileNameLabel, 0, 1);
            this.layoutTable.Controls.Add(this.fileNamePicker, 1, 1);
            this.layoutTable.Controls.Add(this.createFolderCheckBox, 1, 2);
            this.layoutTable.Controls.Add(this.overwriteCheckBox, 1, 3);
            this.layoutTable.Dock = DockStyle.Top;
            this.layoutTable.Name = "layoutTable";
            this.layoutTable.RowCount = 4;
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.Controls.Add(this.layoutTable);
            this.Name = "DiskExportPanel";
            this.Size = new System.Drawing.Size(360, 110);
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
