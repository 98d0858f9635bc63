/*
 * Shows a modal wait dialog while an expression is evaluated to text and the pages for that text
 * are counted. The work runs on a BackgroundWorker. ShowModal displays the form only when the
 * expression text is non-empty. OnShown starts the worker; OnDoWork fills evaluatedText, pageCount
 * and pageRectangles; OnRunWorkerCompleted closes the form. Any failure shows an error box and
 * turns the returned result into Cancel, otherwise it stays OK. Callers read PageCount and
 * EvaluatedText after ShowModal returns.
 */
namespace Handlers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    using global::TallComponents.PDF;

    using DevComponents.DotNetBar;

    using App.Exporting.Events;

    using GarbeNo.PDFMergician;
    using GarbeNo.PDFMergician.Core;
    using GarbeNo.PDFMergician.Expressions;

    public partial class EvaluationDialog : Office2007Form
    {
        private readonly Project project;

        private readonly Expression expression;

        /// <summary>
        /// Stays 0 unless TemplateNode.GetPageCount succeeds.
        /// </summary>
        private int pageCount;

        /// <summary>
        /// Empty until evaluation succeeds; if only page counting fails it still holds the
        /// evaluated text.
        /// </summary>
        private string evaluatedText;

        /// <summary>
        /// OK from the constructor; any failure in OnDoWork sets Cancel, and both ShowModal
        /// overloads return it.
        /// </summary>
        private DialogResult result;

        private IContainer components;

        private Label messageLabel;

        private ProgressBar progressBar;

        private BackgroundWorker worker;

        [Obsolete("Use ctor with params")]
        public EvaluationDialog()
            : this(null, null)
        {
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Disposed in dispose method")]
        public EvaluationDialog(Project project, Expression expression)
        {
            evaluatedText = string.Empty;
            pageRectangles = new List<Rectangle>();
            result = DialogResult.OK;

            this.project = project;
            this.expression = expression;

            this.InitializeComponent();

            this.TitleText = Application.ProductName;
            // The designer label text holds a {0} placeholder that receives the expression text,
            // giving "Please wait while merging 'name'...".
            this.messageLabel.Text = string.Format(this.messageLabel.Text, expression.Text);
        }

        public int PageCount
        {
            get
            {
                return this.pageCount;
            }
        }

        public string EvaluatedText
        {
            get
            {
                return this.evaluatedText;
            }
        }

        public DialogResult ShowModal()
        {
            // With null or empty text the dialog never opens and the worker never runs, so OK is
            // returned with PageCount 0 and EvaluatedText empty.
            if (!string.IsNullOrEmpty(this.expression.Text))
            {
                this.ShowDialog();
            }
            return this.result;
        }

        public DialogResult ShowModal(IWin32Window owner)
        {
            if (!string.IsNullOrEmpty(this.expression.Text))
            {
                this.ShowDialog(owner);
            }
            return this.result;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Starting the worker only after the form is shown lets the Close in
            // OnRunWorkerCompleted end the ShowDialog call.
            this.worker.RunWorkerAsync();
        }

        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // A result that is not a string throws an InvalidCastException here, which the
                // outer catch reports like any evaluation failure.
                this.evaluatedText = (string) this.expression.Evaluate(EvaluationFlags.None);

                // Page-count failures are caught separately so their message names the evaluated
                // text, while evaluation failures name the raw expression text.
                try
                {
                    this.pageCount = TemplateNode.GetPageCount(this.project, this.evaluatedText, this.pageRectangles);
                }
                catch (PasswordProtectedPDFException)
                {
                    // The password case must stay ahead of the general catch; its message carries
                    // no exception text.
                    this.result = DialogResult.Cancel;
                    MessageBoxEx.Show(string.Format(LocalizedResources.UnableToMergePasswordProtectedFileFromTo, this.evaluatedText),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception countException)
                {
                    this.result = DialogResult.Cancel;
                    MessageBoxEx.Show(string.Format(LocalizedResources.UnableToMergeFromTo, this.evaluatedText, countException.Message),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception evaluationException)
            {
                this.result = DialogResult.Cancel;
                MessageBoxEx.Show(string.Format(LocalizedResources.UnableToMergeFromTo, this.expression.Text, evaluationException.Message),
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reached after every run, because OnDoWork catches all exceptions and only changes
            // result.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Needed for GUI components")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvaluationDialog));
            this.messageLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            //
            // label1
            // 
            this.messageLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(104, 16);
            this.messageLabel.Margin = new System.Windows.Forms.Padding(11);
            this.messageLabel.Name = "label1";
            this.messageLabel.Size = new System.Drawing.Size(175, 13);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "Please wait while merging \'{0}\'...";
            // 
            // progressBar1
            // 
            this.progressBar.Location = new System.Drawing.Point(24, 40);
            this.progressBar.Margin = new System.Windows.Forms.Padding(32, 11, 32, 11);
            this.progressBar.Name = "progressBar1";
            this.progressBar.Size = new System.Drawing.Size(336, 15);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 1;
            // 
            // backgroundWorker1
            // 
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnDoWork);
            this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnRunWorkerCompleted);
            // 
            // ProgressMergeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(389, 68);
            this.ControlBox = false;
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 0);
            this.Name = "ProgressMergeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Please Wait";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
