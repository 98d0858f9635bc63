/*
 * User control pairing a caption label and a caption editor in a table layout. Each layout pass
 * runs the base layout first, then LayoutHelper.AdjustLayout on the control and its table.
 */
using System.ComponentModel;
using System.Windows.Forms;

using App.Forms.Editors;
using App.Forms.Wrappers;
using App.Support;

namespace FieldEditors
{
    public sealed partial class AutoLayoutPanel : UserControl
    {
        #region Fields

        private Container components;
        private CaptionEditor m_captionEditor;
        private CaptionLabel m_captionLabel;
        private TableLayoutPanel m_layout;

        #endregion

        #region Constructors

        public AutoLayoutPanel()
        {
            InitializeComponent();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Order matters: the adjustment reads bounds set by base.OnLayout.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs args)
        {
            base.OnLayout(args);
            LayoutHelper.AdjustLayout(this, m_layout);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
