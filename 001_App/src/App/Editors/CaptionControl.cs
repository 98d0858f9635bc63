using System.ComponentModel;
using System.Windows.Forms;

namespace App.Editors
{
    /// <summary>
    /// Shows a caption next to a caption editor.
    /// </summary>
    public partial class CaptionControl : UserControl
    {
        #region fields
        /// <summary>
        /// All fields are set by InitializeComponent.
        /// </summary>
        private TableLayoutPanel layout;
        private App.Forms.Wrappers.CaptionLabel captionLabel;
        private App.Forms.Editors.CaptionEditor captionEditor;
        private System.ComponentModel.Container components;
        #endregion

        public CaptionControl()
        {
            InitializeComponent();
        }

        #region Caption
        /// <summary>
        /// Sets the caption text.
        /// </summary>
        public string Caption
        {
            // The caption can only be written; the text is held by captionLabel and cannot be read
            // back through this property.
            set
            {
                captionLabel.Text = value;
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
