using System.ComponentModel;
using System.Windows.Forms;
using App.Controls;
using App.Forms.Editors;
using App.Forms.Wrappers;
using App.Support;
using GarbeNo.PDFMergician.Core;

namespace FieldEditors
{
    /// <summary>
    /// Edits the data node: its name and, through the data source pages, its data source.
    /// </summary>
    public sealed class DataFieldEditor : MergeNodeControl
    {
        private System.ComponentModel.Container components;
        private TableLayoutPanel table;
        private FieldLabel nameLabel;
        private CaptionEditor nameEditor;
        private FieldLabel sourceLabel;
        private DataSourceControls.SourcePageHost sourceHost;
        private Data data;
        private NameBinder nameBinder;

        public DataFieldEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from the designer; the data node being edited, null for any other node.
        /// </summary>
        [Browsable(false)]
        public override MergeNode Node
        {
            get { return data; }
            set
            {
                data = value as Data;
                nameBinder.Node = data;
                sourceHost.Data = data;
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutHelper.AdjustLayout(this, table);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.nameLabel = new FieldLabel();
            this.nameEditor = new CaptionEditor();
            this.sourceLabel = new FieldLabel();
            this.sourceHost = new DataSourceControls.SourcePageHost();
            this.nameLabel.Text = "Name";
            this.sourceLabel.Text = "Data source";
            this.nameBinder = new NameBinder(this.nameEditor);
            this.Name = "DataFieldEditor";
            this.table = LayoutHelper.StackRows(this, this.nameLabel, this.nameEditor, this.sourceLabel, this.sourceHost);
        }
    }
}
