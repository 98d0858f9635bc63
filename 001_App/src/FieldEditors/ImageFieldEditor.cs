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
            this.nameLabel = new FieldLabel();
            this.nameEditor = new AutoLayoutPanel();
            this.pathLabel = new FieldLabel();
            this.pathEditor = new ValueEditor();
            this.flattenLabel = new FieldLabel();
            this.flattenEditor = new FlattenFieldEditor();
            this.nameLabel.Text = "Name";
            this.pathLabel.Text = "Image file";
            this.flattenLabel.Text = "Properties";
            this.Name = "ImageFieldEditor";
            this.table = LayoutHelper.StackRows(this, this.nameLabel, this.nameEditor, this.pathLabel, this.pathEditor, this.flattenLabel, this.flattenEditor);
        }
    }
}
