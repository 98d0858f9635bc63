using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.Forms.Editors;
using App.Support;
using App.Forms.Options;
using App.Forms.Wrappers;
using GarbeNo.PDFMergician.Core;

namespace App.Exporting.Panels
{
    public partial class SecurityOptionsPanel
    {
        private ExpressionBinder ownerPasswordBinder;
        private ExpressionBinder userPasswordBinder;

        /// <summary>
        /// Shows the security settings given; null empties and disables the panel. The boxes are
        /// set with their handlers off, so showing the settings writes nothing back.
        /// </summary>
        public void Bind(Security security)
        {
            this.security = security;
            Enabled = security != null;
            ownerPasswordBinder.Expression = security == null ? null : security.OwnerPassword;
            userPasswordBinder.Expression = security == null ? null : security.UserPassword;
            AttachHandlers(false);
            try
            {
                if (security != null)
                {
                    UpdateControls();
                    allowPrintingCheckBox.Checked = GetValue(security.AllowPrinting);
                    allowFormFillCheckBox.Checked = GetValue(security.AllowFormFill);
                    allowContentExtractionCheckBox.Checked = GetValue(security.AllowContentExtraction);
                    allowFormEditCheckBox.Checked = GetValue(security.AllowFormEdit);
                    allowContentEditCheckBox.Checked = GetValue(security.AllowContentEdit);
                }
            }
            finally
            {
                AttachHandlers(true);
            }
        }

        private void AttachHandlers(bool attach)
        {
            EventHandler[] handlers = new EventHandler[] { OnSecurityToggled, OnAesToggled, OnRc4Toggled,
                OnAllowPrintingChanged, OnAllowFormFillChanged, OnAllowContentExtractionChanged, OnAllowFormEditChanged, OnAllowContentEditChanged };
            System.Windows.Forms.CheckBox[] boxes = new System.Windows.Forms.CheckBox[] { securityCheckBox, aesCheckBox, rc4CheckBox,
                allowPrintingCheckBox, allowFormFillCheckBox, allowContentExtractionCheckBox, allowFormEditCheckBox, allowContentEditCheckBox };
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].CheckedChanged -= handlers[i];
                if (attach)
                {
                    boxes[i].CheckedChanged += handlers[i];
                }
            }
        }

        private static BorderCheckBox CreateCheckBox(string name, string text, int tabIndex)
        {
            BorderCheckBox box = new BorderCheckBox();
            box.Name = name;
            box.TabIndex = tabIndex;
            box.Text = text;
            return box;
        }

        private void InitializeComponent()
        {
            this.layoutTable = new TableLayoutPanel();
            this.permissionsTable = new TableLayoutPanel();
            this.securityCheckBox = CreateCheckBox("securityCheckBox", "Encrypt the document", 0);
            this.ownerPasswordLabel = LayoutHelper.CreateLabel("ownerPasswordLabel", "Owner password:");
            this.ownerPasswordEditor = new CaptionEditor();
            this.userPasswordLabel = LayoutHelper.CreateLabel("userPasswordLabel", "User password:");
            this.userPasswordEditor = new CaptionEditor();
            this.encryptionLabel = LayoutHelper.CreateLabel("encryptionLabel", "Encryption:");
            this.aesCheckBox = new StyledCheckBox();
            this.rc4CheckBox = new StyledCheckBox();
            this.permissionsLabel = LayoutHelper.CreateLabel("permissionsLabel", "Permissions:");
            this.allowPrintingCheckBox = CreateCheckBox("allowPrintingCheckBox", "Printing", 5);
            this.allowFormFillCheckBox = CreateCheckBox("allowFormFillCheckBox", "Filling in forms", 6);
            this.allowContentExtractionCheckBox = CreateCheckBox("allowContentExtractionCheckBox", "Copying content", 7);
            this.allowFormEditCheckBox = CreateCheckBox("allowFormEditCheckBox", "Editing forms", 8);
            this.allowContentEditCheckBox = CreateCheckBox("allowContentEditCheckBox", "Editing content", 9);
            this.layoutTable.SuspendLayout();
            this.permissionsTable.SuspendLayout();
            this.SuspendLayout();
            this.ownerPasswordEditor.Dock = DockStyle.Fill;
            this.ownerPasswordEditor.Name = "ownerPasswordEditor";
            this.ownerPasswordEditor.TabIndex = 1;
            this.userPasswordEditor.Dock = DockStyle.Fill;
            this.userPasswordEditor.Name = "userPasswordEditor";
            this.userPasswordEditor.TabIndex = 2;
            this.aesCheckBox.AutoSize = true;
            this.aesCheckBox.Name = "aesCheckBox";
            this.aesCheckBox.TabIndex = 3;
            this.aesCheckBox.Text = "AES (128 bit)";
            this.rc4CheckBox.AutoSize = true;
            this.rc4CheckBox.Name = "rc4CheckBox";
            this.rc4CheckBox.TabIndex = 4;
            this.rc4CheckBox.Text = "RC4 (40 bit)";
            FlowLayoutPanel encryptionPanel = new FlowLayoutPanel();
            encryptionPanel.AutoSize = true;
            encryptionPanel.Dock = DockStyle.Fill;
            encryptionPanel.Controls.Add(this.aesCheckBox);
            encryptionPanel.Controls.Add(this.rc4CheckBox);
            this.permissionsTable.AutoSize = true;
            this.permissionsTable.ColumnCount = 2;
            this.permissionsTable.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.permissionsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.permissionsTable.Controls.Add(this.ownerPasswordLabel, 0, 0);
            this.permissionsTable.Controls.Add(this.ownerPasswordEditor, 1, 0);
            this.permissionsTable.Controls.Add(this.userPasswordLabel, 0, 1);
            this.permissionsTable.Controls.Add(this.userPasswordEditor, 1, 1);
            this.permissionsTable.Controls.Add(this.encryptionLabel, 0, 2);
            this.permissionsTable.Controls.Add(encryptionPanel, 1, 2);
            this.permissionsTable.Controls.Add(this.permissionsLabel, 0, 3);
            this.permissionsTable.Controls.Add(this.allowPrintingCheckBox, 1, 3);
            this.permissionsTable.Controls.Add(this.allowFormFillCheckBox, 1, 4);
            this.permissionsTable.Controls.Add(this.allowContentExtractionCheckBox, 1, 5);
            this.permissionsTable.Controls.Add(this.allowFormEditCheckBox, 1, 6);
            this.permissionsTable.Controls.Add(this.allowContentEditCheckBox, 1, 7);
            this.permissionsTable.Dock = DockStyle.Fill;
            this.permissionsTable.Name = "permissionsTable";
            this.permissionsTable.RowCount = 8;
            for (int i = 0; i < 8; i++)
            {
                this.permissionsTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
            this.layoutTable.AutoSize = true;
            this.layoutTable.ColumnCount = 1;
            this.layoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layoutTable.Controls.Add(this.securityCheckBox, 0, 0);
            this.layoutTable.Controls.Add(this.permissionsTable, 0, 1);
            this.layoutTable.Dock = DockStyle.Top;
            this.layoutTable.Name = "layoutTable";
            this.layoutTable.RowCount = 2;
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.layoutTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.Controls.Add(this.layoutTable);
            this.Name = "SecurityOptionsPanel";
            this.Size = new System.Drawing.Size(360, 250);
            this.ownerPasswordBinder = new ExpressionBinder(this.ownerPasswordEditor);
            this.userPasswordBinder = new ExpressionBinder(this.userPasswordEditor);
            AttachHandlers(true);
            this.permissionsTable.ResumeLayout(false);
            this.permissionsTable.PerformLayout();
            this.layoutTable.ResumeLayout(false);
            this.layoutTable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
