using System.ComponentModel;
using System.Windows.Forms;
using App.Controls;
using App.Forms.Editors;
using App.Forms.Wrappers;
using App.Support;
using GarbeNo.PDFMergician.Core;

namespace FieldEditors
{
    /// <summary>
    /// Edits a page: its name, the expression of its template file's path and how the names of
    /// the documents made from it are kept.
    /// </summary>
    public sealed class PageEditor : MergeNodeControl
    {
        private System.ComponentModel.Container components;
        private TableLayoutPanel table;
        private FieldLabel nameLabel;
        private CaptionEditor nameEditor;
        private FieldLabel pathLabel;
        private CaptionEditor pathEditor;
        private FieldLabel preserveLabel;
        private App.Exporting.Events.PreserveBehaviorPanel preservePanel;
        private Page page;
        private NameBinder nameBinder;
        private ExpressionBinder pathBinder;

        public PageEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from the designer; the page being edited, null for any other node.
        /// </summary>
        [Browsable(false)]
        public override MergeNode Node
        {
            get { return page; }
            set
            {
                page = value as Page;
                nameBinder.Node = page;
                pathBinder.Expression = page == null ? null : page.Path;
                if (page != null)
                {
                    preservePanel.Node = page;
                }
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutHelper.AdjustLayout(this, table);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.table = new TableLayoutPanel();
            this.nameLabel = new FieldLabel();
            this.nameEditor = new CaptionEditor();
            this.pathLabel = new FieldLabel();
            this.pathEditor = new CaptionEditor();
            this.preserveLabel = new FieldLabel();
            this.preservePanel = new App.Exporting.Events.PreserveBehaviorPanel();
            this.table.SuspendLayout();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.AutoSize = true;
            this.table.ColumnCount = 1;
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table.Controls.Add(this.nameLabel, 0, 0);
            this.table.Controls.Add(this.nameEditor, 0, 1);
            this.table.Controls.Add(this.pathLabel, 0, 2);
            this.table.Controls.Add(this.pathEditor, 0, 3);
            this.table.Controls.Add(this.preserveLabel, 0, 4);
            this.table.Controls.Add(this.preservePanel, 0, 5);
            this.table.Dock = DockStyle.Top;
            this.table.Name = "table";
            this.table.RowCount = 6;
            this.table.RowStyles.Add(new RowStyle());
            this.table.RowStyles.Add(new RowStyle());
            this.table.RowStyles.Add(new RowStyle());
            this.table.RowStyles.Add(new RowStyle());
            this.table.RowStyles.Add(new RowStyle());
            this.table.RowStyles.Add(new RowStyle());
            this.table.Size = new System.Drawing.Size(360, 200);
            this.table.TabIndex = 0;
            // 
            // nameLabel
            // 
            this.nameLabel.Dock = DockStyle.Top;
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Name";
            // 
            // nameEditor
            // 
            this.nameEditor.Dock = DockStyle.Top;
            this.nameEditor.Name = "nameEditor";
            this.nameEditor.TabIndex = 1;
            // 
            // pathLabel
            // 
            this.pathLabel.Dock = DockStyle.Top;
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.TabIndex = 2;
            this.pathLabel.Text = "Template";
            // 
            // pathEditor
            // 
            this.pathEditor.Dock = DockStyle.Top;
            this.pathEditor.Name = "pathEditor";
            this.pathEditor.TabIndex = 3;
            // 
            // preserveLabel
            // 
            this.preserveLabel.Dock = DockStyle.Top;
            this.preserveLabel.Name = "preserveLabel";
            this.preserveLabel.TabIndex = 4;
            this.preserveLabel.Text = "File names";
            // 
            // preservePanel
            // 
            this.preservePanel.Dock = DockStyle.Top;
            this.preservePanel.Name = "preservePanel";
            this.preservePanel.TabIndex = 5;
            this.nameBinder = new NameBinder(this.nameEditor);
            this.pathBinder = new ExpressionBinder(this.pathEditor);
            // 
            // PageEditor
            // 
            this.AutoSize = true;
            this.Controls.Add(this.table);
            this.Name = "PageEditor";
            this.Size = new System.Drawing.Size(360, 200);
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
