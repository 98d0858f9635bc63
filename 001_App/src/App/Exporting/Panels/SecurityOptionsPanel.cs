using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.Exporting.Controls;
using App.Forms.Editors;
using App.Forms.Options;
using App.Forms.Wrappers;
using App.Support;
using GarbeNo.PDFMergician.Core;
using GarbeNo.PDFMergician.Expressions;

namespace App.Exporting.Panels
{
    public partial class SecurityOptionsPanel : ExporterControlBase
    {
        private Security security;
        private Container components;
        private TableLayoutPanel permissionsTable;
        private BorderCheckBox securityCheckBox;
        private Label ownerPasswordLabel;
        private CaptionEditor ownerPasswordEditor;
        private Label userPasswordLabel;
        private CaptionEditor userPasswordEditor;
        private Label encryptionLabel;
        private StyledCheckBox aesCheckBox;
        private StyledCheckBox rc4CheckBox;
        private Label permissionsLabel;
        private BorderCheckBox allowPrintingCheckBox;
        private BorderCheckBox allowFormFillCheckBox;
        private BorderCheckBox allowContentExtractionCheckBox;
        private BorderCheckBox allowFormEditCheckBox;
        private BorderCheckBox allowContentEditCheckBox;
        private TableLayoutPanel layoutTable;

        public SecurityOptionsPanel()
        {
            InitializeComponent();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutHelper.FitTable(this, layoutTable);
        }

        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Requires security to be bound. It shows the permission table only while security is
        /// switched on.
        /// </summary>
        private void UpdateControls()
        {
            securityCheckBox.Checked = security.SecurityMode != SecurityMode.None;
            aesCheckBox.Checked = security.SecurityMode == SecurityMode.Aes;
            rc4CheckBox.Checked = security.SecurityMode == SecurityMode.Rc4;
            permissionsTable.Visible = securityCheckBox.Checked;
        }

        private static bool GetValue(BooleanExpression expression)
        {
            return expression.Evaluate();
        }

        /// <summary>
        /// The comparison ignores case, so "true" and "True" count as equal and the expression text
        /// is left as it is.
        /// </summary>
        private static void SetValue(BooleanExpression expression, bool value)
        {
            string text = value.ToString();
            if (!string.Equals(expression.Text, text, StringComparison.InvariantCultureIgnoreCase))
            {
                expression.Text = text;
            }
        }

        /// <summary>
        /// RC4 wins whenever its box is checked, and AES is the fallback when security is on. For
        /// example, checking AES while RC4 is still checked keeps Rc4, and UpdateControls then
        /// clears AES.
        /// </summary>
        private SecurityMode SelectedMode
        {
            get
            {
                if (securityCheckBox.Checked)
                {
                    if (rc4CheckBox.Checked)
                    {
                        return SecurityMode.Rc4;
                    }
                    return SecurityMode.Aes;
                }
                return SecurityMode.None;
            }
        }

        /// <summary>
        /// All three toggles share one path: derive the mode from the boxes, store it, then resync
        /// the boxes so AES and RC4 never show as checked together. A handler raised again by that
        /// resync derives the same mode.
        /// </summary>
        private void OnSecurityToggled(object sender, EventArgs e)
        {
            security.SecurityMode = SelectedMode;
            UpdateControls();
        }

        private void OnAesToggled(object sender, EventArgs e)
        {
            security.SecurityMode = SelectedMode;
            UpdateControls();
        }

        private void OnRc4Toggled(object sender, EventArgs e)
        {
            security.SecurityMode = SelectedMode;
            UpdateControls();
        }

        private void OnAllowPrintingChanged(object sender, EventArgs e)
        {
            SetValue(security.AllowPrinting, allowPrintingCheckBox.Checked);
        }

        private void OnAllowFormFillChanged(object sender, EventArgs e)
        {
            SetValue(security.AllowFormFill, allowFormFillCheckBox.Checked);
        }

        private void OnAllowContentExtractionChanged(object sender, EventArgs e)
        {
            SetValue(security.AllowContentExtraction, allowContentExtractionCheckBox.Checked);
        }

        private void OnAllowFormEditChanged(object sender, EventArgs e)
        {
            SetValue(security.AllowFormEdit, allowFormEditCheckBox.Checked);
        }

        private void OnAllowContentEditChanged(object sender, EventArgs e)
        {
            SetValue(security.AllowContentEdit, allowContentEditCheckBox.Checked);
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
