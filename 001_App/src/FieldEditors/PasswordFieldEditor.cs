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
    /// Edits a password field: its name, its value expression and its flatten and read-only
    /// settings.
    /// </summary>
    public sealed class PasswordFieldEditor : MergeNodeControl
    {
        private System.ComponentModel.Container components;
        private TableLayoutPanel table;
        private FieldLabel nameLabel;
        private AutoLayoutPanel nameEditor;
        private FieldLabel valueLabel;
        private ValueEditor valueEditor;
        private FieldLabel flattenLabel;
        private FlattenFieldEditor flattenEditor;
        private Password password;

        public PasswordFieldEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from the designer; the password field being edited, null for any other node.
        /// </summary>
        [Browsable(false)]
        public override MergeNode Node
        {
            get { return password; }
            set
            {
                password = value as Password;
                using (new LayoutSuspender(new Control[] { this, table }))
                {
                    nameEditor.SetField(password);
                    valueEditor.Field = password;
                    flattenEditor.EditedField = password;
                    flattenLabel.Visible = password != null && !password.IsFieldArrayField;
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
            this.nameEditor = new AutoLayoutPanel();
            this.valueLabel = new FieldLabel();
            this.valueEditor = new ValueEditor();
            this.flattenLabel = new FieldLabel();
            this.flattenEditor = new FlattenFieldEditor();
            this.nameLabel.Text = "Name";
            this.valueLabel.Text = "Value";
            this.flattenLabel.Text = "Properties";
            this.Name = "PasswordFieldEditor";
            this.table = LayoutHelper.StackRows(this, this.nameLabel, this.nameEditor, this.valueLabel, this.valueEditor, this.flattenLabel, this.flattenEditor);
        }
    }
}
