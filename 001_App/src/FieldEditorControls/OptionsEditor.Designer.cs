using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using App.Forms.Editors;
using App.Forms.Options;
using App.Forms.Wrappers;
using GarbeNo.PDFMergician.Core;

namespace FieldEditorControls
{
    partial class OptionsEditor
    {
        private ExpressionBinder selectionBinder;

        /// <summary>
        /// Sets the field whose options are displayed (for edit): its selection expression, whether
        /// the option must exist, its binding method and its options.
        /// </summary>
        public partial OptionsField Options
        {
            set
            {
                if (this.options != null)
                {
                    this.options.Changed -= OnFieldChanged;
                }

                this.options = value;

                using var suspender = new LayoutSuspender([this, this.tableLayout]);

                this.selectionBinder.Expression = value == null ? null : value.OptionExpression;
                this.chkMustExist.Checked = value != null && value.OptionMustExist;
                this.optAsText.Checked = value != null && value.BindingMethod == BindingMethod.Text;
                this.optAsRadio.Checked = value != null && value.BindingMethod == BindingMethod.Radio;
                this.UpdateDefaultText(value == null ? null : value.Options);

                if (this.options != null)
                {
                    this.options.Changed += OnFieldChanged;
                }

                UpdateFormFields();
            }
        }

        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.lblOptionsHeader = new GradientLabel();
            this.lblSelection = new CaptionLabel();
            this.captionEditor = new CaptionEditor();
            this.chkMustExist = new CheckBoxX();
            this.lblDefaultOptions = new CaptionLabel();
            this.lblDefault = new CaptionLabel();
            this.cmbDefault = new DefaultComboBox();
            this.lblBindingHeader = new GradientLabel();
            this.optAsText = new ModeRadioButton();
            this.optAsRadio = new ModeRadioButton();
            this.tableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.AutoSize = true;
            this.tableLayout.ColumnCount = 2;
            this.tableLayout.ColumnStyles.Add(new ColumnStyle());
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayout.Controls.Add(this.lblBindingHeader, 0, 0);
            this.tableLayout.Controls.Add(this.optAsText, 0, 1);
            this.tableLayout.Controls.Add(this.optAsRadio, 1, 1);
            this.tableLayout.Controls.Add(this.lblOptionsHeader, 0, 2);
            this.tableLayout.Controls.Add(this.lblSelection, 0, 3);
            this.tableLayout.Controls.Add(this.captionEditor, 1, 3);
            this.tableLayout.Controls.Add(this.chkMustExist, 0, 4);
            this.tableLayout.Controls.Add(this.lblDefaultOptions, 0, 5);
            this.tableLayout.Controls.Add(this.lblDefault, 0, 6);
            this.tableLayout.Controls.Add(this.cmbDefault, 1, 6);
            this.tableLayout.SetColumnSpan(this.lblBindingHeader, 2);
            this.tableLayout.SetColumnSpan(this.lblOptionsHeader, 2);
            this.tableLayout.SetColumnSpan(this.chkMustExist, 2);
            this.tableLayout.SetColumnSpan(this.lblDefaultOptions, 2);
            this.tableLayout.Dock = DockStyle.Top;
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 7;
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.Size = new System.Drawing.Size(360, 160);
            this.tableLayout.TabIndex = 0;
            // 
            // lblBindingHeader
            // 
            this.lblBindingHeader.Dock = DockStyle.Top;
            this.lblBindingHeader.Name = "lblBindingHeader";
            this.lblBindingHeader.Size = new System.Drawing.Size(354, 21);
            this.lblBindingHeader.TabIndex = 0;
            this.lblBindingHeader.Text = "Binding";
            // 
            // optAsText
            // 
            this.optAsText.Name = "optAsText";
            this.optAsText.TabIndex = 1;
            this.optAsText.Text = "Text";
            this.optAsText.CheckedChanged += new EventHandler(this.SelectedBindingMethod_Changed);
            // 
            // optAsRadio
            // 
            this.optAsRadio.Name = "optAsRadio";
            this.optAsRadio.TabIndex = 2;
            this.optAsRadio.Text = "Option";
            this.optAsRadio.CheckedChanged += new EventHandler(this.SelectedBindingMethod_Changed);
            // 
            // lblOptionsHeader
            // 
            this.lblOptionsHeader.Dock = DockStyle.Top;
            this.lblOptionsHeader.Name = "lblOptionsHeader";
            this.lblOptionsHeader.Size = new System.Drawing.Size(354, 21);
            this.lblOptionsHeader.TabIndex = 3;
            this.lblOptionsHeader.Text = "Options";
            // 
            // lblSelection
            // 
            this.lblSelection.Name = "lblSelection";
            this.lblSelection.TabIndex = 4;
            this.lblSelection.Text = "Value";
            // 
            // captionEditor
            // 
            this.captionEditor.Dock = DockStyle.Fill;
            this.captionEditor.Name = "captionEditor";
            this.captionEditor.TabIndex = 5;
            this.selectionBinder = new ExpressionBinder(this.captionEditor);
            // 
            // chkMustExist
            // 
            this.chkMustExist.AutoSize = true;
            this.chkMustExist.Name = "chkMustExist";
            this.chkMustExist.TabIndex = 6;
            this.chkMustExist.Text = "Option must exist";
            this.chkMustExist.CheckedChanged += new EventHandler(this.OnOptionMustExist);
            // 
            // lblDefaultOptions
            // 
            this.lblDefaultOptions.Name = "lblDefaultOptions";
            this.lblDefaultOptions.TabIndex = 7;
            // 
            // lblDefault
            // 
            this.lblDefault.Name = "lblDefault";
            this.lblDefault.TabIndex = 8;
            this.lblDefault.Text = "Default";
            // 
            // cmbDefault
            // 
            this.cmbDefault.Dock = DockStyle.Fill;
            this.cmbDefault.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDefault.Name = "cmbDefault";
            this.cmbDefault.TabIndex = 9;
            this.cmbDefault.SelectedIndexChanged += new EventHandler(this.DefaultSelection_Changed);
            // 
            // OptionsEditor
            // 
            this.Controls.Add(this.tableLayout);
            this.Name = "OptionsEditor";
            this.Size = new System.Drawing.Size(360, 160);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
