/*
 * Edits the border of a field's first widget: a check box switches the border on or off, and a
 * color picker sets its color. LoadField must be called first; it stores the field and copies the
 * widget's border state into both controls. After that, each control's change handler writes
 * straight back to the widget. CanEditBorder tells callers whether the field has widgets and does
 * not use styles.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using App.Forms.Options;
using App.Forms.Wrappers;
using App.Resources;

using GarbeNo.PDFMergician.Core;

namespace FieldEditors
{
    public sealed class BorderSettingsPanel : UserControl
    {
        #region Fields

        private Container components;
        private BorderCheckBox m_borderCheck;
        private Label m_labelColor;
        private ColorPicker m_colorEdit;
        private Panel m_panelTop;
        private Panel m_panelInner;
        private FlowLayoutPanel m_flowPanel;
        private Panel m_panelBottom;
        private TableLayoutPanel m_layout;
        private GradientLabel m_caption;

        /// <summary>
        /// Null until LoadField runs; the handlers write nothing while it is null or has no
        /// widgets.
        /// </summary>
        private StandardField m_field;

        #endregion

        #region Constructors

        public BorderSettingsPanel()
        {
            InitializeComponent();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// A null field, or one without widgets, is stored but leaves both controls and their
        /// enabled states unchanged.
        /// </summary>
        internal void LoadField(StandardField field)
        {
            m_field = field;
            if (m_field != null && m_field.HasWidgets)
            {
                Widget widget = m_field.Widgets[0];
                // The handler is detached while Checked is set so that loading does not write
                // back. For example, a widget with BorderWidth 3 loads as checked and keeps width
                // 3, where the handler would have reset it to 1.
                m_borderCheck.CheckedChanged -= new EventHandler(this.m_borderCheck_CheckedChanged);
                m_borderCheck.Checked = widget.BorderWidth > 0;
                m_borderCheck.CheckedChanged += new EventHandler(this.m_borderCheck_CheckedChanged);

                // No handler is detached here, so any ColorChanged this raises writes the same
                // color back to the widget.
                m_colorEdit.Color = widget.BorderColor;

                UpdateState();
            }
        }

        /// <summary>
        /// False also when the field uses styles, even if it has widgets.
        /// </summary>
        internal bool CanEditBorder()
        {
            return m_field != null && m_field.HasWidgets && !m_field.UseStyles;
        }

        /// <summary>
        /// The color picker and its label are enabled only while the border check box is checked.
        /// </summary>
        private void UpdateState()
        {
            bool enabled = m_borderCheck.Checked;
            m_colorEdit.Enabled = enabled;
            m_labelColor.Enabled = enabled;
        }

        #endregion

        #region Event Handlers

        private void m_borderCheck_CheckedChanged(object sender, EventArgs args)
        {
            if (m_field != null && m_field.HasWidgets)
            {
                Widget widget = m_field.Widgets[0];

                // The check box maps to a fixed width: checked gives 1, unchecked gives 0.
                widget.BorderWidth = m_borderCheck.Checked ? 1 : 0;
                UpdateState();
            }
        }

        private void m_colorEdit_ColorChanged(object sender, EventArgs args)
        {
            if (m_field != null && m_field.HasWidgets)
            {
                Widget widget = m_field.Widgets[0];
                widget.BorderColor = m_colorEdit.Color;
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
            this.m_borderCheck = new BorderCheckBox();
            this.m_labelColor = new Label();
            this.m_panelTop = new Panel();
            this.m_panelInner = new Panel();
            this.m_flowPanel = new FlowLayoutPanel();
            this.m_panelBottom = new Panel();
            this.m_layout = new TableLayoutPanel();
            this.m_colorEdit = new ColorPicker();
            this.m_caption = new GradientLabel();
            this.m_panelTop.SuspendLayout();
            this.m_layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_borderCheck
            // 
            this.m_borderCheck.AutoSize = true;
            this.m_layout.SetColumnSpan(this.m_borderCheck, 2);
            this.m_borderCheck.Location = new Point(3, 30);
            this.m_borderCheck.Name = StringTable4.GetString(2041806233);
            this.m_borderCheck.Padding = new Padding(4, 0, 0, 0);
            this.m_borderCheck.Size = new Size(56, 15);
            this.m_borderCheck.TabIndex = 0;
            this.m_borderCheck.Text = StringDecoder4.DecodeString(2041806230);
            this.m_borderCheck.CheckedChanged += new EventHandler(this.m_borderCheck_CheckedChanged);
            // 
            // m_labelColor
            // 
            this.m_labelColor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.m_labelColor.AutoSize = true;
            this.m_labelColor.Location = new Point(25, 48);
            this.m_labelColor.Name = StringDecoder.GetString(2041806230);
            this.m_labelColor.Size = new Size(31, 22);
            this.m_labelColor.TabIndex = 2;
            this.m_labelColor.Text = StringDecoder4.DecodeString(2041806225);
            this.m_labelColor.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_panelTop
            // 
            this.m_panelTop.AutoSize = true;
            this.m_panelTop.Controls.Add(this.m_panelInner);
            this.m_panelTop.Controls.Add(this.m_flowPanel);
            this.m_panelTop.Dock = DockStyle.Top;
            this.m_panelTop.Location = new Point(0, 0);
            this.m_panelTop.Name = StringDecoder.GetString(2041806225);
            this.m_panelTop.Size = new Size(264, 0);
            this.m_panelTop.TabIndex = 4;
            // 
            // m_panelInner
            // 
            this.m_panelInner.AutoSize = true;
            this.m_panelInner.Dock = DockStyle.Top;
            this.m_panelInner.Location = new Point(0, 0);
            this.m_panelInner.Name = StringTable.GetString(2041806226);
            this.m_panelInner.Size = new Size(264, 0);
            this.m_panelInner.TabIndex = 1;
            // 
            // m_flowPanel
            // 
            this.m_flowPanel.AutoSize = true;
            this.m_flowPanel.Dock = DockStyle.Top;
            this.m_flowPanel.Location = new Point(0, 0);
            this.m_flowPanel.Name = StringTable2.GetString(2041806231);
            this.m_flowPanel.Size = new Size(264, 0);
            this.m_flowPanel.TabIndex = 0;
            // 
            // m_panelBottom
            // 
            this.m_panelBottom.AutoSize = true;
            this.m_panelBottom.Dock = DockStyle.Top;
            this.m_panelBottom.Location = new Point(0, 0);
            this.m_panelBottom.Name = StringTable3.GetString(664850647);
            this.m_panelBottom.Size = new Size(264, 0);
            this.m_panelBottom.TabIndex = 5;
            // 
            // m_layout
            // 
            this.m_layout.AutoSize = true;
            this.m_layout.ColumnCount = 2;
            this.m_layout.ColumnStyles.Add(new ColumnStyle());
            this.m_layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_layout.Controls.Add(this.m_colorEdit, 0, 2);
            this.m_layout.Controls.Add(this.m_labelColor, 1, 2);
            this.m_layout.Controls.Add(this.m_borderCheck, 0, 1);
            this.m_layout.Controls.Add(this.m_caption, 0, 0);
            this.m_layout.Dock = DockStyle.Top;
            this.m_layout.Location = new Point(0, 0);
            this.m_layout.Name = StringResolver.GetString(664850648);
            this.m_layout.RowCount = 4;
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.RowStyles.Add(new RowStyle());
            this.m_layout.Size = new Size(264, 70);
            this.m_layout.TabIndex = 6;
            // 
            // m_colorEdit
            // 
            this.m_colorEdit.Location = new Point(3, 51);
            this.m_colorEdit.Name = StringDecoder4.DecodeString(2041806224);
            this.m_colorEdit.Size = new Size(16, 16);
            this.m_colorEdit.TabIndex = 1;
            this.m_colorEdit.ColorChanged += new EventHandler(this.m_colorEdit_ColorChanged);
            // 
            // m_caption
            // 
            this.m_layout.SetColumnSpan(this.m_caption, 2);
            this.m_caption.Dock = DockStyle.Top;
            this.m_caption.Location = new Point(3, 3);
            this.m_caption.Name = StringTable4.GetString(2041806232);
            this.m_caption.Size = new Size(258, 21);
            this.m_caption.TabIndex = 3;
            this.m_caption.Text = StringTable3.GetString(664850644);
            // 
            // BorderSettingsPanel
            // 
            this.AutoSize = true;
            this.Controls.Add(this.m_layout);
            this.Controls.Add(this.m_panelTop);
            this.Controls.Add(this.m_panelBottom);
            this.Name = StringTable.GetString(2041806221);
            this.Size = new Size(264, 70);
            this.m_panelTop.ResumeLayout(false);
            this.m_panelTop.PerformLayout();
            this.m_layout.ResumeLayout(false);
            this.m_layout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
