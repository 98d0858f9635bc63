/*
 * User control that groups a caption label, a caption editor and a flow panel in table layouts. On
 * every layout pass, after the base layout, it calls LayoutHelper.AdjustLayout on itself and its
 * outer table layout.
 */
using System.ComponentModel;
using System.Windows.Forms;

using App.Forms.Editors;
using App.Forms.Wrappers;
using App.Support;

namespace FieldEditorControls
{
    public sealed partial class SectionLayoutPanel : UserControl
    {
        #region Fields

        private Container components;
        private CaptionEditor m_captionEditor;
        private TableLayoutPanel m_contentLayout;
        private CaptionLabel m_captionLabel;
        private FlowLayoutPanel m_flowPanel;
        private TableLayoutPanel m_layout;

        #endregion

        #region Constructors

        public SectionLayoutPanel()
        {
            InitializeComponent();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Base layout comes first, so LayoutHelper works on positions the base pass has just set.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs args)
        {
            base.OnLayout(args);
            LayoutHelper.AdjustLayout(this, m_layout);
        }

        /// <summary>
        /// Frees designer components only on explicit disposal, not from a finalizer.
        /// </summary>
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
