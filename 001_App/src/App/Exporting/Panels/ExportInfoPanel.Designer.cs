using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.Forms.Editors;
using App.Support;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Panels
{
    public partial class ExportInfoPanel
    {
        private ExpressionBinder titleBinder;
        private ExpressionBinder authorBinder;
        private ExpressionBinder subjectBinder;
        private ExpressionBinder keywordsBinder;

        /// <summary>
        /// Shows the document information of <paramref name="document"/>; null empties the panel.
        /// </summary>
        public void Bind(OutputDocument document)
        {
            this.document = document;
            titleBinder.Expression = document == null ? null : document.Title;
            authorBinder.Expression = document == null ? null : document.Author;
            subjectBinder.Expression = document == null ? null : document.Subject;
            keywordsBinder.Expression = document == null ? null : document.Keywords;
        }

        private void OnInfoClosing(object sender, CancelEventArgs e)
        {
            RaiseChanged();
        }

        private void InitializeComponent()
        {
            this.layoutTable = new TableLayoutPanel();
            this.titleLabel = LayoutHelper.CreateLabel("titleLabel", "Title:");
            this.authorLabel = LayoutHelper.CreateLabel("authorLabel", "Author:");
            this.subjectLabel = LayoutHelper.CreateLabel("subjectLabel", "Subject:");
            this.keywordsLabel = LayoutHelper.CreateLabel("keywordsLabel", "Keywords:");
            this.titleEditor = LayoutHelper.CreateEditor("titleEditor", 0);
            this.authorEditor = LayoutHelper.CreateEditor("authorEditor", 1);
            this.subjectEditor = LayoutHelper.CreateEditor("subjectEditor", 2);
            this.keywordsEditor = LayoutHelper.CreateEditor("keywordsEditor", 3);
            this.layoutTable.SuspendLayout();
            this.SuspendLayout();
            this.layoutTable.AutoSize = true;
            this.layoutTable.ColumnCount = 2;
            this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layoutTable.Controls.Add(this.titleLabel, 0, 0);
            this.layoutTable.Controls.Add(this.titleEditor, 1, 0);
            this.layoutTable.Controls.Add(this.authorLabel, 0, 1);
            this.layoutTable.Controls.Add(this.authorEditor, 1, 1);
            this.layoutTable.Controls.Add(this.subjectLabel, 0, 2);
            this.layoutTable.Controls.Add(this.subjectEditor, 1, 2);
            this.layoutTable.Controls.Add(this.keywordsLabel, 0, 3);
            this.layoutTable.Controls.Add(this.keywordsEditor, 1, 3);
            this.layoutTable.Dock = DockStyle.Top;
            this.layoutTable.Name = "layoutTable";
            this.layoutTable.RowCount = 4;
            for (int i = 0; i < 4; i++)
            {
                this.layoutTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
            this.Controls.Add(this.layoutTable);
            this.Name = "ExportInfoPanel";
            this.Size = new System.Drawing.Size(360, 110);
            this.titleBinder = new ExpressionBinder(this.titleEditor);
            this.authorBinder = new ExpressionBinder(this.authorEditor);
            this.subjectBinder = new ExpressionBinder(this.subjectEditor);
            this.keywordsBinder = new ExpressionBinder(this.keywordsEditor);
            this.titleEditor.Closing += new CancelEventHandler(OnInfoClosing);
            this.authorEditor.Closing += new CancelEventHandler(OnInfoClosing);
            this.subjectEditor.Closing += new CancelEventHandler(OnInfoClosing);
            this.keywordsEditor.Closing += new CancelEventHandler(OnInfoClosing);
            this.layoutTable.ResumeLayout(false);
            this.layoutTable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
