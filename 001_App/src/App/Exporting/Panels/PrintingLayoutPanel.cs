using System.Windows.Forms;
using App.Exporting.Controls;
using App.Forms.Editors;

namespace App.Exporting.Panels
{
    public partial class PrintingLayoutPanel : PrintingOptionsPanel
    {
        private Label documentNameLabel;
        private CaptionEditor documentNameEditor;
        private CaptionEditor statusEditor;
        private TableLayoutPanel statusTable;
        private Label statusLabel;
        private System.ComponentModel.Container components;

        public PrintingLayoutPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the designer-created components before the base control disposes; components
        /// stays null when the designer added none, hence the null check.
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
