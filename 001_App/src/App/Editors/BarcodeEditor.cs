using System.Windows.Forms;
using System.ComponentModel;

using DevComponents.DotNetBar;

namespace App.Editors
{
    /// <summary>
    /// A base class for controls used to edit barcodes.
    /// </summary>
    public partial class BarcodeEditor : BarcodeEditorBase
    {
        #region panel
        /// <summary>
        /// Fields for child controls are assigned by InitializeComponent and stay null until it has
        /// run.
        /// </summary>
        private Panel panel;
        #endregion

        #region captionControl
        private CaptionControl captionControl;
        #endregion


        /// <summary>
        /// Initializes an <see cref="BarcodeEditor"/> instance.
        /// </summary>
        public BarcodeEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used..
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; child controls are disposed by
            // base.Dispose through the Controls collection.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        #region components
        private System.ComponentModel.Container components = null;
        #endregion

        #region firstLabel
        private App.Forms.Wrappers.FieldLabel firstLabel;
        #endregion

        #region secondLabel
        private App.Forms.Wrappers.FieldLabel secondLabel;
        #endregion

        #region optionsPanel
        private BarcodeOptionsPanel optionsPanel;
        #endregion

        #region LabelVisible
        /// <summary>
        /// Gets or sets if the <see cref="secondLabel"/> is visible.
        /// </summary>
        protected virtual bool LabelVisible
        {
            get
            {
                // This reads secondLabel directly, so it must not be used before
                // InitializeComponent has created the label.
                return secondLabel.Visible;
            }
            set
            {
                secondLabel.Visible = value;
            }
        }
        #endregion
    }
}
