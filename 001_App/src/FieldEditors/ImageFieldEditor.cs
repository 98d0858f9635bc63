using System.ComponentModel;
using System.Windows.Forms;
using App.Controls;
using App.Forms.Editors;
using App.Forms.Wrappers;
using App.Support;
using GarbeNo.PDFMergician.Core;
using Image = GarbeNo.PDFMergician.Core.Image;

namespace FieldEditors
{
    /// <summary>
    /// Edits an image field: its name, the expression of the image file's path and its flatten
    /// settings.
    /// </summary>
    public sealed class ImageFieldEditor : MergeNodeControl
    {
        private System.ComponentModel.Container components;
        private TableLayoutPanel table;
        private FieldLabel nameLabel;
        private AutoLayoutPanel nameEditor;
        private FieldLabel pathLabel;
        private ValueEditor pathEditor;
        private FieldLabel flattenLabel;
        private FlattenFieldEditor flattenEditor;
        private Image image;

        public ImageFieldEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from the designer; the image field being edited, null for any other node.
        /// </summary>
        [Browsable(false)]
        public override MergeNode Node
        {
            get { return image; }
            set
            {
                image = value as Image;
                using (new LayoutSuspender(new Control[] { this, table }))
                {
                    nameEditor.SetField(image);
                    pathEditor.Field = image;
                    flattenEditor.EditedField = image;
                    flattenLabel.Visible = image != null && !image.IsFieldArrayField;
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
            this.pathLabel = new FieldLabel();
            this.pathEditor = new ValueEditor();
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
            this.table.Controls.Add(this.pathLabel, 0, 2);
            this.table.Controls.Add(this.pathEditor, 0, 3);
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
            // pathLabel
            // 
            this.pathLabel.Dock = DockStyle.Top;
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.TabIndex = 2;
            this.pathLabel.Text = "Image file";
            // 
            // pathEditor
            // 
            this.pathEditor.Dock = DockStyle.Top;
            this.pathEditor.Name = "pathEditor";
            this.pathEditor.TabIndex = 3;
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
            // ImageFieldEditor
            // 
            this.AutoSize = true;
            this.Controls.Add(this.table);
            this.Name = "ImageFieldEditor";
            this.Size = new System.Drawing.Size(360, 200);
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
