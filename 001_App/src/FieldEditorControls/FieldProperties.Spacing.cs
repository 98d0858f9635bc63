/*
 * Edits a text field's line spacing, first-line indentation and hanging indentation, reading and
 * writing all three on the field's first widget. Setting TextField moves the project Dirty
 * subscription from the previous field's top project to the new one, fills the three inputs from
 * the first widget, and then recomputes which inputs are enabled. Each ValueChanged handler writes
 * its input straight back to the first widget. Dirty events re-run the enable check, so the
 * indentation inputs follow later changes to the field's flatten and multiline settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using App.Resources;

using DevComponents.Editors;

using GarbeNo.PDFMergician.Core;

using TextBox = GarbeNo.PDFMergician.Core.TextBox;

namespace FieldEditorControls
{
    public class ParagraphFormatEditor : UserControl
    {
        #region Fields

        /// <summary>
        /// Field being edited; while it is null, or has no widgets, the ValueChanged handlers write
        /// nothing.
        /// </summary>
        private TextBox m_textBox;

        private IContainer components;
        private TableLayoutPanel m_layout;
        private Label m_labelSpacing;
        private Label m_labelHangingIndentation;
        private Label m_labelFirstLineIndentation;
        private DoubleInput m_spacing;
        private DoubleInput m_firstLineIndentationSpacing;
        private DoubleInput m_hangingIndentationSpacing;

        #endregion

        #region Constructors

        public ParagraphFormatEditor()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        [Browsable(false)]
        [ReadOnly(true)]
        public TextBox TextField
        {
            get { return m_textBox; }
            set
            {
                // Reassigning the same field is a no-op, so the Dirty handler is never attached
                // twice to one project and the inputs are not reloaded.
                if (m_textBox != value)
                {
                    // Detach from the old project first, or its Dirty events would keep calling
                    // UpdateState for a field no longer shown.
                    if (m_textBox != null)
                    {
                        ProjectBase project = m_textBox.TopProjectNode;
                        if (project != null)
                        {
                            project.Dirty -= ActiveProject_Dirty;
                        }
                    }

                    // Assigned before the inputs are filled, so any ValueChanged raised by those
                    // assignments finds this field and writes the same value back to its widget.
                    m_textBox = value;
                    if (value != null)
                    {
                        ProjectBase project = value.TopProjectNode;
                        if (project != null)
                        {
                            project.Dirty += ActiveProject_Dirty;
                        }

                        // With no widgets the inputs keep whatever values they held before.
                        if (value.HasWidgets)
                        {
                            Widget widget = value.Widgets[0];

                            m_spacing.Value = widget.LineSpacing;
                            m_firstLineIndentationSpacing.Value = widget.FirstLineIndentation;
                            m_hangingIndentationSpacing.Value = widget.HangIndentation;
                        }
                    }

                    // Also runs for null, where UpdateState does nothing and the enabled flags
                    // stay as they were.
                    UpdateState();
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Line spacing is left enabled; only the two indentation labels and inputs are toggled.
        /// </summary>
        private void UpdateState()
        {
            if (m_textBox != null)
            {
                // Indentation is editable only when the field is flattened and its MultiLine
                // setting evaluates to true; for example, a flattened single-line field disables
                // both indentation inputs.
                bool enabled = ((Field)m_textBox).Flatten && m_textBox.MultiLine.Evaluate();
                m_labelFirstLineIndentation.Enabled = m_firstLineIndentationSpacing.Enabled =
                    m_labelHangingIndentation.Enabled = m_hangingIndentationSpacing.Enabled = enabled;
            }
        }

        #endregion

        #region Event Handlers

        private void ActiveProject_Dirty(object sender, DirtyEventArgs args)
        {
            UpdateState();
        }

        private void m_spacing_ValueChanged(object sender, EventArgs args)
        {
            if (m_textBox != null && m_textBox.HasWidgets)
            {
                m_textBox.Widgets[0].LineSpacing = m_spacing.Value;
            }
        }

        private void m_firstLineIndentationSpacing_ValueChanged(object sender, EventArgs args)
        {
            if (m_textBox != null && m_textBox.HasWidgets)
            {
                m_textBox.Widgets[0].FirstLineIndentation = m_firstLineIndentationSpacing.Value;
            }
        }

        private void m_hangingIndentationSpacing_ValueChanged(object sender, EventArgs args)
        {
            if (m_textBox != null && m_textBox.HasWidgets)
            {
                m_textBox.Widgets[0].HangIndentation = m_hangingIndentationSpacing.Value;
            }
        }
        #endregion

        #region Component Designer generated code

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
            this.m_layout = new TableLayoutPanel();
            this.m_labelFirstLineIndentation = new Label();
            this.m_labelSpacing = new Label();
            this.m_labelHangingIndentation = new Label();
            this.m_spacing = new DoubleInput();
            this.m_firstLineIndentationSpacing = new DoubleInput();
            this.m_hangingIndentationSpacing = new DoubleInput();
            this.m_layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_layout
            // 
            this.m_layout.AutoSize = true;
            this.m_layout.ColumnCount = 1;
            this.m_layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_layout.Controls.Add(this.m_labelFirstLineIndentation, 0, 2);
            this.m_layout.Controls.Add(this.m_labelSpacing, 0, 0);
            this.m_layout.Controls.Add(this.m_labelHangingIndentation, 0, 4);
            this.m_layout.Controls.Add(this.m_spacing, 0, 1);
            this.m_layout.Controls.Add(this.m_firstLineIndentationSpacing, 0, 3);
            this.m_layout.Controls.Add(this.m_hangingIndentationSpacing, 0, 5);
            this.m_layout.Dock = DockStyle.Top;
            this.m_layout.Location = new Point(0, 0);
            this.m_layout.Name = StringTable2.GetString(2041806221);
            this.m_layout.RowCount = 6;
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.Size = new Size(380, 117);
            this.m_layout.TabIndex = 0;
            // 
            // m_labelFirstLineIndentation
            // 
            this.m_labelFirstLineIndentation.AutoSize = true;
            this.m_labelFirstLineIndentation.Location = new Point(0, 39);
            this.m_labelFirstLineIndentation.Margin = new Padding(0);
            this.m_labelFirstLineIndentation.Name = StringTable2.GetString(2041806212);
            this.m_labelFirstLineIndentation.Size = new Size(94, 13);
            this.m_labelFirstLineIndentation.TabIndex = 2;
            this.m_labelFirstLineIndentation.Text = StringDecoder3.Decode(2041806212);
            // 
            // m_labelSpacing
            // 
            this.m_labelSpacing.AutoSize = true;
            this.m_labelSpacing.Location = new Point(0, 0);
            this.m_labelSpacing.Margin = new Padding(0);
            this.m_labelSpacing.Name = StringDecoder3.Decode(2041806215);
            this.m_labelSpacing.Size = new Size(67, 13);
            this.m_labelSpacing.TabIndex = 0;
            this.m_labelSpacing.Text = StringTable2.GetString(2041806215);
            // 
            // m_labelHangingIndentation
            // 
            this.m_labelHangingIndentation.AutoSize = true;
            this.m_labelHangingIndentation.Location = new Point(0, 78);
            this.m_labelHangingIndentation.Margin = new Padding(0);
            this.m_labelHangingIndentation.Name = StringTable2.GetString(2041806214);
            this.m_labelHangingIndentation.Size = new Size(195, 13);
            this.m_labelHangingIndentation.TabIndex = 4;
            this.m_labelHangingIndentation.Text = StringDecoder3.Decode(2041806214);
            // 
            // m_spacing
            // 
            this.m_spacing.AllowEmptyState = false;
            this.m_spacing.BackgroundStyle.Class = StringDecoder3.Decode(2041806269);
            this.m_spacing.DisplayFormat = StringTable2.GetString(2041806209);
            this.m_spacing.Increment = 1D;
            this.m_spacing.Location = new Point(3, 16);
            this.m_spacing.Name = StringDecoder3.Decode(2041806209);
            this.m_spacing.ShowUpDown = true;
            this.m_spacing.Size = new Size(80, 20);
            this.m_spacing.TabIndex = 1;
            this.m_spacing.Value = 0D;
            this.m_spacing.WatermarkEnabled = false;
            this.m_spacing.ValueChanged += new EventHandler(this.m_spacing_ValueChanged);
            // 
            // m_firstLineIndentationSpacing
            // 
            this.m_firstLineIndentationSpacing.AllowEmptyState = false;
            this.m_firstLineIndentationSpacing.BackgroundStyle.Class = StringDecoder2.DecodeString(2041806283);
            this.m_firstLineIndentationSpacing.DisplayFormat = StringResolver.GetString(664850632);
            this.m_firstLineIndentationSpacing.Increment = 1D;
            this.m_firstLineIndentationSpacing.Location = new Point(3, 55);
            this.m_firstLineIndentationSpacing.Name = StringDecoder2.DecodeString(2041806235);
            this.m_firstLineIndentationSpacing.ShowUpDown = true;
            this.m_firstLineIndentationSpacing.Size = new Size(80, 20);
            this.m_firstLineIndentationSpacing.TabIndex = 3;
            this.m_firstLineIndentationSpacing.Value = 0D;
            this.m_firstLineIndentationSpacing.WatermarkEnabled = false;
            this.m_firstLineIndentationSpacing.ValueChanged += new EventHandler(this.m_firstLineIndentationSpacing_ValueChanged);
            // 
            // m_hangingIndentationSpacing
            // 
            this.m_hangingIndentationSpacing.AllowEmptyState = false;
            this.m_hangingIndentationSpacing.BackgroundStyle.Class = StringTable.GetString(2041806274);
            this.m_hangingIndentationSpacing.DisplayFormat = StringDecryptor.DecodeString(2041806216);
            this.m_hangingIndentationSpacing.Increment = 1D;
            this.m_hangingIndentationSpacing.Location = new Point(3, 94);
            this.m_hangingIndentationSpacing.LockUpdateChecked = true;
            this.m_hangingIndentationSpacing.Name = StringDecoder3.Decode(2041806208);
            this.m_hangingIndentationSpacing.ShowUpDown = true;
            this.m_hangingIndentationSpacing.Size = new Size(80, 20);
            this.m_hangingIndentationSpacing.TabIndex = 5;
            this.m_hangingIndentationSpacing.Value = 0D;
            this.m_hangingIndentationSpacing.WatermarkEnabled = false;
            this.m_hangingIndentationSpacing.ValueChanged += new EventHandler(this.m_hangingIndentationSpacing_ValueChanged);
            // 
            // ParagraphFormatEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_layout);
            this.Name = StringTable2.GetString(2041806208);
            this.Size = new Size(380, 198);
            this.m_layout.ResumeLayout(false);
            this.m_layout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
