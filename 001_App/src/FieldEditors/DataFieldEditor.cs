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
            this.table = new TableLayoutPanel();
            this.nameLabel = new FieldLabel();
            this.nameEditor = new CaptionEditor();
            this.sourceLabel = new FieldLabel();
            this.sourceHost = new DataSourceControls.SourcePageHost();
            this.table.SuspendLayout();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.AutoSize = true;
            this.table.ColumnCount = 1;
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table.Controls.Add(this.nameLabel, 0, 0);
            this.table.Controls.Add(this.nameEditor, 0, 1);
            this.table.Controls.Add(this.sourceLabel, 0, 2);
            this.table.Controls.Add(this.sourceHost, 0, 3);
            this.table.Dock = DockStyle.Top;
            this.table.Name = "table";
            this.table.RowCount = 4;
            this.table.RowStyles.Add(new RowStyle());
            this.table.RowStyles.Add(new RowStyle());
            this.table.RowStyles.Add(new RowStyle());
            this.table.RowStyles.Add(new RowStyle());
            this.table.Size = new System.Drawing.Size(360, 200);
            this.table.TabIndex = 0;
            // 
            // nameLabel
            // 
            this.nameLabel.Dock = DockStyle.Top;
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Name";
            // 
            // nameEditor
            // 
            this.nameEditor.Dock = DockStyle.Top;
            this.nameEditor.Name = "nameEditor";
            this.nameEditor.TabIndex = 1;
            // 
            // sourceLabel
            // 
            this.sourceLabel.Dock = DockStyle.Top;
            this.sourceLabel.Name = "sourceLabel";
            this.sourceLabel.TabIndex = 2;
            this.sourceLabel.Text = "Data source";
            // 
            // sourceHost
            // 
            this.sourceHost.Dock = DockStyle.Top;
            this.sourceHost.Name = "sourceHost";
            this.sourceHost.TabIndex = 3;
            this.nameBinder = new NameBinder(this.nameEditor);
            // 
            // DataFieldEditor
            // 
            this.AutoSize = true;
            this.Controls.Add(this.table);
            this.Name = "DataFieldEditor";
            this.Size = new System.Drawing.Size(360, 200);
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
