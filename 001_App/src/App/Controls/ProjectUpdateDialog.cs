/*
 * A modal dialog that lists merge sources by description and node names and, on OK, runs each
 * source's SynchronizeTemplate on a background worker. That work is wrapped in the project's
 * BeginUpdate and EndUpdate. OK is enabled only when a project was given and there is at least one
 * source. While the worker runs, both buttons are disabled, and the disabled Cancel button acts as
 * the busy flag that the closing handler checks. Completion sets DialogResult to Abort on error or
 * OK otherwise, then closes the dialog.
 */
namespace App.Controls
{
    using App.Resources;
    using System;
    using System.Runtime.CompilerServices;

    public class ProjectUpdateDialog : System.Windows.Forms.Form
    {
        #region Fields (12)

        private readonly GarbeNo.PDFMergician.Core.Project project;
        private readonly MergeSource[] mergeSources;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Label sourcesLabel;
        private DevComponents.DotNetBar.Controls.ListViewEx sourcesListView;
        private App.Forms.Options.ActionButton okButton;
        private App.Forms.Options.ActionButton cancelButton;
        private System.Windows.Forms.ColumnHeader descriptionColumnHeader;
        private System.Windows.Forms.Label progressLabel;
        private System.ComponentModel.BackgroundWorker worker;
        private System.Windows.Forms.ColumnHeader nodesColumnHeader;

        #endregion Fields

        #region Constructors (2)

        /// <summary>
        /// Passes a null project and an empty array, so the constructor leaves OK disabled.
        /// </summary>
        [System.Obsolete("Designer ctor")]
        public ProjectUpdateDialog() : this((GarbeNo.PDFMergician.Core.Project)null, new MergeSource[0]) { }

        public ProjectUpdateDialog(GarbeNo.PDFMergician.Core.Project project, MergeSource[] mergeSources)
        {
            this.project = project;
            this.mergeSources = mergeSources;
            this.InitializeComponent();
            // Batches the item adds so the list view redraws once instead of once per source.
            this.sourcesListView.BeginUpdate();
            System.Windows.Forms.ListViewItem item;

            foreach (MergeSource source in mergeSources)
            {
                item = new System.Windows.Forms.ListViewItem(source.Description);
                item.SubItems.Add(source.NodeNames);
                this.sourcesListView.Items.Add(item);
            }

            this.sourcesListView.EndUpdate();
            // Sizes both columns to their content, then adds 10 pixels of padding to each.
            this.sourcesListView.AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle.ColumnContent);
            this.descriptionColumnHeader.Width = this.descriptionColumnHeader.Width + 10;
            this.nodesColumnHeader.Width = this.nodesColumnHeader.Width + 10;
            this.okButton.Enabled = project != null && mergeSources.Length > 0;
        }

        #endregion Constructors

        #region Methods (5)

        /// <summary>
        /// RunWorkerAsync throws if the worker is already busy; disabling OK here keeps a second
        /// click from starting it again.
        /// </summary>
        private void OkButtonClick(object sender, System.EventArgs e)
        {
            this.okButton.Enabled = false;
            this.cancelButton.Enabled = false;
            this.progressLabel.Visible = true;
            this.worker.RunWorkerAsync();
        }

        private void DialogFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closes are blocked while the work runs; WorkerCompleted enables Cancel again before
            // it closes the dialog.
            if (this.cancelButton.Enabled == false && e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs off the UI thread. If one source throws, the remaining sources are skipped, the
        /// finally still ends the project update, and the exception reaches WorkerCompleted as
        /// e.Error.
        /// </summary>
        private void WorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                this.project.BeginUpdate();
                foreach (MergeSource source in mergeSources)
                {
                    source.SynchronizeTemplate();
                }
            }
            finally
            {
                this.project.EndUpdate();
            }
        }

        private void WorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Close reports UserClosing, so DialogFormClosing would cancel it if Cancel were still
            // disabled.
            this.cancelButton.Enabled = true;
            // Abort marks a failed synchronization; OK means every source was synchronized.
            this.DialogResult = e.Error != null ? System.Windows.Forms.DialogResult.Abort : System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods

        #region Designer

        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectUpdateDialog));
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.sourcesLabel = new System.Windows.Forms.Label();
            this.sourcesListView = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.descriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.nodesColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.okButton = new App.Forms.Options.ActionButton();
            this.cancelButton = new App.Forms.Options.ActionButton();
            this.progressLabel = new System.Windows.Forms.Label();
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabel.Location = new System.Drawing.Point(8, 8);
            this.descriptionLabel.Name = App.Resources.StringTable2.GetString(2041806250);
            this.descriptionLabel.Size = new System.Drawing.Size(474, 40);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = App.Resources.StringDecoder3.Decode(2041806241);
            // 
            // sourcesLabel
            // 
            this.sourcesLabel.AutoSize = true;
            this.sourcesLabel.Location = new System.Drawing.Point(8, 56);
            this.sourcesLabel.Name = App.Resources.StringTable2.GetString(2041806245);
            this.sourcesLabel.Size = new System.Drawing.Size(52, 13);
            this.sourcesLabel.TabIndex = 3;
            this.sourcesLabel.Text = App.Resources.StringDecoder3.Decode(2041806240);
            // 
            // sourcesListView
            // 
            this.sourcesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sourcesListView.Border.Class = App.Resources.StringDecoder3.Decode(2041806243);
            this.sourcesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.descriptionColumnHeader,
            this.nodesColumnHeader});
            this.sourcesListView.Location = new System.Drawing.Point(8, 72);
            this.sourcesListView.Name = App.Resources.StringTable4.GetString(2041806244);
            this.sourcesListView.Size = new System.Drawing.Size(474, 208);
            this.sourcesListView.TabIndex = 4;
            this.sourcesListView.UseCompatibleStateImageBehavior = false;
            this.sourcesListView.View = System.Windows.Forms.View.Details;
            // 
            // descriptionColumnHeader
            // 
            this.descriptionColumnHeader.Text = App.Resources.StringDecoder4.DecodeString(2041806240);
            this.descriptionColumnHeader.Width = 300;
            // 
            // nodesColumnHeader
            // 
            this.nodesColumnHeader.Text = App.Resources.StringDecryptor.DecodeString(2041806253);
            // 
            // okButton
            // 
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.okButton.Location = new System.Drawing.Point(314, 288);
            this.okButton.Name = App.Resources.StringTable3.GetString(664850659);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = App.Resources.StringTable4.GetString(2041806247);
            this.okButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(402, 288);
            this.cancelButton.Name = App.Resources.StringDecoder2.DecodeString(2041806332);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = App.Resources.StringResolver.GetString(664850664);
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = true;
            this.progressLabel.Location = new System.Drawing.Point(8, 288);
            this.progressLabel.Name = App.Resources.StringDecoder2.DecodeString(2041806256);
            this.progressLabel.Size = new System.Drawing.Size(85, 13);
            this.progressLabel.TabIndex = 5;
            this.progressLabel.Text = App.Resources.StringResolver.GetString(664850665);
            this.progressLabel.Visible = false;
            // 
            // worker
            // 
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.WorkerDoWork);
            this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.WorkerCompleted);
            // 
            // ProjectUpdateDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(492, 318);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.sourcesListView);
            this.Controls.Add(this.sourcesLabel);
            this.Controls.Add(this.descriptionLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(App.Resources.StringTable2.GetString(2041806261))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 350);
            this.Name = App.Resources.StringDecoder4.DecodeString(2041806243);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = App.Resources.StringTable4.GetString(2041806246);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogFormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Designer
    }
}
