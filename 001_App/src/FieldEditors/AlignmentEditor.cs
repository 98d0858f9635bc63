using System;
using System.ComponentModel;
using System.Windows.Forms;

using App.Forms.Options;
using App.Forms.Wrappers;
using App.Support;

using GarbeNo.PDFMergician.Core;

using HorizontalAlignment = GarbeNo.PDFMergician.Core.HorizontalAlignment;

namespace FieldEditors
{
    /// <summary>
    /// Edits how the text of a field's first widget is aligned: left, centred or right.
    /// </summary>
    public sealed class AlignmentEditor : UserControl
    {
        private IContainer components;
        private TableLayoutPanel table;
        private CaptionLabel alignmentLabel;
        private EnumComboBox<HorizontalAlignment> alignmentList;
        private StandardField field;
        private bool loading;

        public AlignmentEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the alignment of the field's first widget.
        /// </summary>
        internal void SetField(StandardField value)
        {
            field = value;
            loading = true;
            try
            {
                alignmentList.Enabled = IsAvailable();
                if (IsAvailable())
                {
                    alignmentList.SelectedValue = field.Widgets[0].Alignment;
                }
            }
            finally
            {
                loading = false;
            }
        }

        /// <summary>
        /// The same as <see cref="SetField"/>.
        /// </summary>
        internal void LoadField(StandardField value)
        {
            SetField(value);
        }

        /// <summary>
        /// The same as <see cref="SetField"/>.
        /// </summary>
        internal void SelectionChanged(StandardField value)
        {
            SetField(value);
        }

        /// <summary>
        /// True for a field that has widgets and does not take its look from the template.
        /// </summary>
        internal bool IsAvailable()
        {
            return field != null && field.HasWidgets && !field.UseStyles;
        }

        /// <summary>
        /// The same as <see cref="IsAvailable"/>.
        /// </summary>
        internal bool HasContent()
        {
            return IsAvailable();
        }

        /// <summary>
        /// The same as <see cref="IsAvailable"/>.
        /// </summary>
        internal bool HasSettings()
        {
            return IsAvailable();
        }

        /// <summary>
        /// The same as <see cref="IsAvailable"/>.
        /// </summary>
        internal bool IsReadonlyState()
        {
            return IsAvailable();
        }

        private void OnAlignmentSelected(object sender, EventArgs e)
        {
            if (!loading && IsAvailable() && alignmentList.SelectedItem != null)
            {
                field.Widgets[0].Alignment = alignmentList.SelectedValue;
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
            this.alignmentLabel = new CaptionLabel();
            this.alignmentList = new AlignmentList();
            this.table.SuspendLayout();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.AutoSize = true;
            this.table.ColumnCount = 2;
            this.table.ColumnStyles.Add(new ColumnStyle());
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table.Controls.Add(this.alignmentLabel, 0, 0);
            this.table.Controls.Add(this.alignmentList, 1, 0);
            this.table.Dock = DockStyle.Top;
            this.table.Name = "table";
            this.table.RowCount = 1;
            this.table.RowStyles.Add(new RowStyle());
            this.table.Size = new System.Drawing.Size(360, 27);
            this.table.TabIndex = 0;
            // 
            // alignmentLabel
            // 
            this.alignmentLabel.Name = "alignmentLabel";
            this.alignmentLabel.TabIndex = 0;
            this.alignmentLabel.Text = "Text";
            // 
            // alignmentList
            // 
            this.alignmentList.Dock = DockStyle.Fill;
            this.alignmentList.Name = "alignmentList";
            this.alignmentList.TabIndex = 1;
            this.alignmentList.SelectedIndexChanged += new EventHandler(this.OnAlignmentSelected);
            // 
            // AlignmentEditor
            // 
            this.Controls.Add(this.table);
            this.Name = "AlignmentEditor";
            this.Size = new System.Drawing.Size(360, 27);
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The three alignments, in the order they read.
        /// </summary>
        private sealed class AlignmentList : EnumComboBox<HorizontalAlignment>
        {
            public AlignmentList()
                : base(ComboBoxStyle.DropDownList)
            {
                AddItem("Left", HorizontalAlignment.Left);
                AddItem("Center", HorizontalAlignment.Center);
                AddItem("Right", HorizontalAlignment.Right);
            }
        }
    }
}
