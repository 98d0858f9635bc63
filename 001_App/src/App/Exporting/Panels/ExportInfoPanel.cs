using System.ComponentModel;
using System.Windows.Forms;
using App.Exporting.Controls;
using App.Forms.Editors;
using App.Support;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Panels
{
    public partial class ExportInfoPanel : ExporterControlBase
    {
        private OutputDocument document;
        private Label titleLabel;
        private Label authorLabel;
        private Label subjectLabel;
        private Label keywordsLabel;
        private CaptionEditor titleEditor;
        private CaptionEditor authorEditor;
        private CaptionEditor subjectEditor;
        private CaptionEditor keywordsEditor;
        private TableLayoutPanel layoutTable;
        private Container components;

        public ExportInfoPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This panel always reports read-only, whatever document is bound.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The table is fitted only after the base layout has sized the panel.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutHelper.FitTable(this, layoutTable);
        }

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
