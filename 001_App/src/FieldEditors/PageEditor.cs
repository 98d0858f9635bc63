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
            this.nameLabel = new FieldLabel();
            this.nameEditor = new CaptionEditor();
            this.pathLabel = new FieldLabel();
            this.pathEditor = new CaptionEditor();
            this.preserveLabel = new FieldLabel();
            this.preservePanel = new App.Exporting.Events.PreserveBehaviorPanel();
            this.nameLabel.Text = "Name";
            this.pathLabel.Text = "Template";
            this.preserveLabel.Text = "File names";
            this.nameBinder = new NameBinder(this.nameEditor);
            this.pathBinder = new ExpressionBinder(this.pathEditor);
            this.Name = "PageEditor";
            this.table = LayoutHelper.StackRows(this, this.nameLabel, this.nameEditor, this.pathLabel, this.pathEditor, this.preserveLabel, this.preservePanel);
        }
    }
}
