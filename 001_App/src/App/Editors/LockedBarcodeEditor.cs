using System.ComponentModel;
using System.Windows.Forms;

namespace App.Editors
{
    /// <summary>
    /// A barcode editor whose second label is always hidden.
    /// </summary>
    public class LockedBarcodeEditor : BarcodeEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public LockedBarcodeEditor()
        {
            InitializeComponent();
            // This goes through the override, so the base label is hidden right after it has been
            // created.
            this.LabelVisible = false;
        }

        /// <summary>
        /// Always false.
        /// </summary>
        protected override bool LabelVisible
        {
            get
            {
                return false;
            }
            // Any value passed in is ignored and the label is forced hidden, which keeps the
            // getter's false true.
            set
            {
                base.LabelVisible = false;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = App.Resources.StringDecryptor.DecodeString(2041806250);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
