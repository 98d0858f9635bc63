/*
 * Gives a BarcodeEditor its own designer setup, which only assigns the control's name and leaves
 * the base editor's label visibility unchanged.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Editors
{
    public  class PlainBarcodeEditor : BarcodeEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public PlainBarcodeEditor()
        {
            // Runs after the base constructor, so the name set here replaces any name the base
            // setup assigned.
            InitializeComponent();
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
            // 
            // AddTextEditControl
            // 
            this.Name = "AddTextEditControl";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
