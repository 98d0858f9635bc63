namespace FieldEditors
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using GarbeNo.PDFMergician.Core;

    public sealed partial class FieldLayoutPanel : System.Windows.Forms.UserControl
    {
        #region Fields (6)

        private System.ComponentModel.Container components;
        private App.Forms.Editors.CaptionEditor captionEditor;
        private System.Windows.Forms.TableLayoutPanel captionTableLayoutPanel;
        private App.Forms.Wrappers.CaptionLabel captionLabel;
        private System.Windows.Forms.FlowLayoutPanel captionFlowPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

        #endregion Fields

        #region Constructors (1)

        public FieldLayoutPanel()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods (2)

        protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Runs after the base layout so the helper works from the table's settled size.
            App.Support.LayoutHelper.AdjustLayout(this, this.tableLayoutPanel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
