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
            this.table = new TableLayoutPanel();
            this.nameLabel = new FieldLabel();
            this.nameEditor = new AutoLayoutPanel();
            this.valueLabel = new FieldLabel();
            this.valueEditor = new ValueEditor();
            this.flattenLabel = new FieldLabel();
            this.flattenEditor = new FlattenFieldEditor();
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
            this.table.Controls.Add(this.valueLabel, 0, 2);
            this.table.Controls.Add(this.valueEditor, 0, 3);
            this.table.Controls.Add(this.flattenLabel, 0, 4);
            this.table.Controls.Add(this.flattenEditor, 0, 5);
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
            // valueLabel
            // 
            this.valueLabel.Dock = DockStyle.Top;
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.TabIndex = 2;
            this.valueLabel.Text = "Value";
            // 
            // valueEditor
            // 
            this.valueEditor.Dock = DockStyle.Top;
            this.valueEditor.Name = "valueEditor";
            this.valueEditor.TabIndex = 3;
            // 
            // flattenLabel
            // 
            this.flattenLabel.Dock = DockStyle.Top;
            this.flattenLabel.Name = "flattenLabel";
            this.flattenLabel.TabIndex = 4;
            this.flattenLabel.Text = "Properties";
            // 
            // flattenEditor
            // 
            this.flattenEditor.Dock = DockStyle.Top;
            this.flattenEditor.Name = "flattenEditor";
            this.flattenEditor.TabIndex = 5;
            // 
            // PasswordFieldEditor
            // 
            this.AutoSize = true;
            this.Controls.Add(this.table);
            this.Name = "PasswordFieldEditor";
            this.Size = new System.Drawing.Size(360, 200);
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
