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
    /// Edits an option of a combo box, list box or radio button: its name (fixed for options read
    /// from the template), the expressions of its name and text, and when it is selected.
    /// </summary>
    public sealed class OptionEditor : MergeNodeControl
    {
        private System.ComponentModel.Container components;
        private TableLayoutPanel table;
        private FieldLabel nameLabel;
        private CaptionEditor nameEditor;
        private FieldLabel optionNameLabel;
        private CaptionEditor optionNameEditor;
        private FieldLabel optionTextLabel;
        private CaptionEditor optionTextEditor;
        private FieldLabel selectedLabel;
        private CaptionEditor selectedEditor;
        private Option option;
        private NameBinder nameBinder;
        private ExpressionBinder optionNameBinder;
        private ExpressionBinder optionTextBinder;
        private ExpressionBinder selectedBinder;

        public OptionEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from the designer; the option being edited, null for any other node.
        /// </summary>
        [Browsable(false)]
        public override MergeNode Node
        {
            get { return option; }
            set
            {
                option = value as Option;
                using (new LayoutSuspender(new Control[] { this, table }))
                {
                    nameBinder.Node = option;
                    nameEditor.IsReadOnly = option != null && option.NameReadOnly;
                    optionNameBinder.Expression = option == null ? null : option.OptionNameExpression;
                    optionTextBinder.Expression = option == null ? null : option.OptionTextExpression;
                    selectedBinder.Expression = option == null ? null : option.SelectedExpression;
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
            this.optionNameLabel = new FieldLabel();
            this.optionNameEditor = new CaptionEditor();
            this.optionTextLabel = new FieldLabel();
            this.optionTextEditor = new CaptionEditor();
            this.selectedLabel = new FieldLabel();
            this.selectedEditor = new CaptionEditor();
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
            this.table.Controls.Add(this.optionNameLabel, 0, 2);
            this.table.Controls.Add(this.optionNameEditor, 0, 3);
            this.table.Controls.Add(this.optionTextLabel, 0, 4);
            this.table.Controls.Add(this.optionTextEditor, 0, 5);
            this.table.Controls.Add(this.selectedLabel, 0, 6);
            this.table.Controls.Add(this.selectedEditor, 0, 7);
            this.table.Dock = DockStyle.Top;
            this.table.Name = "table";
            this.table.RowCount = 8;
            this.table.RowStyles.Add(new RowStyle());
            this.table.RowStyles.Add(new RowStyle());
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
            // optionNameLabel
            // 
            this.optionNameLabel.Dock = DockStyle.Top;
            this.optionNameLabel.Name = "optionNameLabel";
            this.optionNameLabel.TabIndex = 2;
            this.optionNameLabel.Text = "Export value";
            // 
            // optionNameEditor
            // 
            this.optionNameEditor.Dock = DockStyle.Top;
            this.optionNameEditor.Name = "optionNameEditor";
            this.optionNameEditor.TabIndex = 3;
            // 
            // optionTextLabel
            // 
            this.optionTextLabel.Dock = DockStyle.Top;
            this.optionTextLabel.Name = "optionTextLabel";
            this.optionTextLabel.TabIndex = 4;
            this.optionTextLabel.Text = "Text";
            // 
            // optionTextEditor
            // 
            this.optionTextEditor.Dock = DockStyle.Top;
            this.optionTextEditor.Name = "optionTextEditor";
            this.optionTextEditor.TabIndex = 5;
            // 
            // selectedLabel
            // 
            this.selectedLabel.Dock = DockStyle.Top;
            this.selectedLabel.Name = "selectedLabel";
            this.selectedLabel.TabIndex = 6;
            this.selectedLabel.Text = "Selected when";
            // 
            // selectedEditor
            // 
            this.selectedEditor.Dock = DockStyle.Top;
            this.selectedEditor.Name = "selectedEditor";
            this.selectedEditor.TabIndex = 7;
            this.nameBinder = new NameBinder(this.nameEditor);
            this.optionNameBinder = new ExpressionBinder(this.optionNameEditor);
            this.optionTextBinder = new ExpressionBinder(this.optionTextEditor);
            this.selectedBinder = new ExpressionBinder(this.selectedEditor);
            // 
            // OptionEditor
            // 
            this.AutoSize = true;
            this.Controls.Add(this.table);
            this.Name = "OptionEditor";
            this.Size = new System.Drawing.Size(360, 200);
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
