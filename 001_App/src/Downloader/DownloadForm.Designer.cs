using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Downloader
{
    public partial class DownloadForm
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadForm));
            pictureBox1 = new PictureBox();
            label1 = new Label();
            backgroundWorker1 = new BackgroundWorker();
            (
                (System.ComponentModel.ISupportInitialize)(
                    pictureBox1
                )
            ).BeginInit();
            SuspendLayout();
            //
            // pictureBox1
            //
            pictureBox1.Image = (Image)(
                resources.GetObject(
                    "pictureBox1.Image"
                )
            );
            pictureBox1.Location = new Point(
                16, 40
            );
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(
                272, 72
            );
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(
                16, 16
            );
            label1.Name = "label1";
            label1.Size = new Size(
                184, 13
            );
            label1.TabIndex = 1;
            label1.Text = "Locating latest update version...";
            //
            // backgroundWorker1
            //
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(
                this.Download
            );
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(
                this.Result
            );
            //
            // DownloadForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(
                6F, 13F
            );
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(
                ((int)(
                    (Byte)(
                        239
                    )
                )), ((int)(
                    (Byte)(
                        239
                    )
                )), ((int)(
                    (Byte)(
                        239
                    )
                ))
            );
            ClientSize = new System.Drawing.Size(
                306, 126
            );
            Controls.Add(label1);
            Controls.Add(pictureBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DownloadUriControl";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            (
                (System.ComponentModel.ISupportInitialize)(
                    pictureBox1
                )
            ).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;
        private Label label1;
        private BackgroundWorker backgroundWorker1;
    }
}
