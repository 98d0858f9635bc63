namespace FieldEditors
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using GarbeNo.PDFMergician.Core;

    public sealed partial class DateFieldEditor : App.Controls.MergeNodeControl
    {
        #region Fields (7)

        private System.ComponentModel.Container components;
        private FieldLayoutPanel layoutPanel;
        private App.Forms.Wrappers.FieldLabel layoutLabel;
        private FlattenFieldEditor flattenEditor;
        private App.Forms.Wrappers.FieldLabel flattenLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private GarbeNo.PDFMergician.Core.DateTime dateTime;

        #endregion Fields

        #region Constructors (1)

        public DateFieldEditor()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods (2)

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
        {
            base.OnLayout(e);
            App.Support.LayoutHelper.AdjustLayout(this, this.tableLayoutPanel);
        }

        #endregion Methods

        #region Properties (1)

        /// <summary>
        /// Hidden from the property grid because it is set at run time to the node being edited.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override GarbeNo.PDFMergician.Core.MergeNode Node
        {
            get
            {
                return this.dateTime;
            }
            set
            {
                // Any node that is not a Core.DateTime becomes null here, and the dereference a
                // few steps down then throws, so only DateTime nodes may be assigned.
                this.dateTime = value as GarbeNo.PDFMergician.Core.DateTime;
                this.layoutPanel.LoadField(this.dateTime);
                this.flattenEditor.EditedField = this.dateTime;
                // The flatten label shows only for fields that are not field-array fields.
                this.flattenLabel.Visible = this.dateTime.IsFieldArrayField == false;
            }
        }

        #endregion Properties
    }
}
