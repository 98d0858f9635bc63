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
            this.nameLabel = new FieldLabel();
            this.nameEditor = new CaptionEditor();
            this.optionNameLabel = new FieldLabel();
            this.optionNameEditor = new CaptionEditor();
            this.optionTextLabel = new FieldLabel();
            this.optionTextEditor = new CaptionEditor();
            this.selectedLabel = new FieldLabel();
            this.selectedEditor = new CaptionEditor();
            this.nameLabel.Text = "Name";
            this.optionNameLabel.Text = "Export value";
            this.optionTextLabel.Text = "Text";
            this.selectedLabel.Text = "Selected when";
            this.nameBinder = new NameBinder(this.nameEditor);
            this.optionNameBinder = new ExpressionBinder(this.optionNameEditor);
            this.optionTextBinder = new ExpressionBinder(this.optionTextEditor);
            this.selectedBinder = new ExpressionBinder(this.selectedEditor);
            this.Name = "OptionEditor";
            this.table = LayoutHelper.StackRows(this, this.nameLabel, this.nameEditor, this.optionNameLabel, this.optionNameEditor, this.optionTextLabel, this.optionTextEditor, this.selectedLabel, this.selectedEditor);
        }
    }
}
