using System.Windows.Forms;
using App.Forms.Editors;
using App.Forms.Wrappers;
using App.Support;
using GarbeNo.PDFMergician.Core;

namespace FieldEditorControls
{
    /// <summary>
    /// Provides user interface allowing the user to view and/or edit widget properties.
    /// </summary>
    public sealed partial class WidgetPanel
        : UserControl
    {
        private PushButton pushButton;
        private System.ComponentModel.Container components;
        private CaptionEditor captionEditor;
        private CaptionLabel lblCaption;
        private TableLayoutPanel tableLayout;

        /// <summary>
        /// Intiailize the widget panel.
        /// </summary>
        public WidgetPanel()
        {
            InitializeComponent();
        }

        #region private methods
        /// <summary>
        /// False while no push button is set.
        /// </summary>
        internal bool HasAnyWidgets()
        {
            // The cast to Field selects Field's HasWidgets.
            return (pushButton != null && ((Field)pushButton).HasWidgets);
        }
        #endregion

        #region overrideable methods
        /// <summary>
        /// Override layout to ensure table is sized, positioned and anchored properly.
        /// </summary>
        /// <param name="levent">Layout event arguements.</param>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            // Fits the table after the base layout so that rows shown or hidden later resize the
            // panel.
            LayoutHelper.FitTable(this, tableLayout);
        }

        /// <summary>
        /// Dispose of all resources.
        /// </summary>
        /// <param name="disposing">Indicate if is disposing managed resources.</param>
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
