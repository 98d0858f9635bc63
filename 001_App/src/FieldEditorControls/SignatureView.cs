/*
 * Lays out a single-column table whose first row holds the name details label and whose next six
 * rows hold value views for a signature's display settings. SetSignature copies those six settings
 * into the views, and OnLayout refits the table to the control whenever layout runs.
 */
using System.Drawing;
using System.Windows.Forms;
using App.Forms.Editors;
using App.Resources;
using App.Support;
using GarbeNo.PDFMergician.Core;

namespace FieldEditorControls
{
    /// <summary>
    /// Provide element editor UI for signature field.
    /// </summary>
    public sealed class SignatureView
        : UserControl
    {
        private System.ComponentModel.Container components;
        private TableLayoutPanel tableLayout;
        private TextFieldView showName;
        private TextFieldView showDistinguishedName;
        private TextFieldView showReason;
        private TextFieldView showLocation;
        private TextFieldView showDate;
        private TextFieldView showLabels;
        private FlowLayoutPanel nameDetails;
        private Label lblNameDetails;

        /// <summary>
        /// Intiailize the signature field element editor.
        /// </summary>
        public SignatureView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Dispose of all resources.
        /// </summary>
        /// <param name="disposing">Indicate if is disposing managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing is true; the child controls
            // added to Controls are left to the base dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize the signature field element editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.showName = new TextFieldView();
            this.showDistinguishedName = new TextFieldView();
            this.showReason = new TextFieldView();
            this.showLocation = new TextFieldView();
            this.showDate = new TextFieldView();
            this.showLabels = new TextFieldView();
            this.nameDetails = new FlowLayoutPanel();
            this.lblNameDetails = new Label();
            this.tableLayout.SuspendLayout();
            this.nameDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.AutoSize = true;
            this.tableLayout.ColumnCount = 1;
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayout.Controls.Add(this.showName, 0, 1);
            this.tableLayout.Controls.Add(this.showDistinguishedName, 0, 2);
            this.tableLayout.Controls.Add(this.showReason, 0, 3);
            this.tableLayout.Controls.Add(this.showLocation, 0, 4);
            this.tableLayout.Controls.Add(this.showDate, 0, 5);
            this.tableLayout.Controls.Add(this.showLabels, 0, 6);
            this.tableLayout.Controls.Add(this.nameDetails, 0, 0);
            this.tableLayout.Dock = DockStyle.Top;
            this.tableLayout.Location = new Point(0, 0);
            this.tableLayout.Name = StringTable2.GetString(2041806221);
            this.tableLayout.RowCount = 7;
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.Size = new Size(345, 151);
            this.tableLayout.TabIndex = 0;
            // 
            // showName
            // 
            this.showName.AutoSize = true;
            this.showName.Value = null;
            this.showName.Location = new Point(11, 16);
            this.showName.Margin = new Padding(11, 3, 3, 3);
            this.showName.Name = StringDecoder2.DecodeString(2041806226);
            this.showName.Size = new Size(84, 17);
            this.showName.TabIndex = 0;
            this.showName.Text = StringResolver.GetString(664850494);
            // 
            // showDistinguishedName
            // 
            this.showDistinguishedName.AutoSize = true;
            this.showDistinguishedName.Value = null;
            this.showDistinguishedName.Location = new Point(11, 39);
            this.showDistinguishedName.Margin = new Padding(11, 3, 3, 3);
            this.showDistinguishedName.Name = StringDecoder3.Decode(2041806206);
            this.showDistinguishedName.Size = new Size(148, 17);
            this.showDistinguishedName.TabIndex = 1;
            this.showDistinguishedName.Text = StringTable2.GetString(2041806200);
            // 
            // showReason
            // 
            this.showReason.AutoSize = true;
            this.showReason.Value = null;
            this.showReason.Location = new Point(11, 62);
            this.showReason.Margin = new Padding(11, 3, 3, 3);
            this.showReason.Name = StringDecoder4.DecodeString(2041806205);
            this.showReason.Size = new Size(93, 17);
            this.showReason.TabIndex = 2;
            this.showReason.Text = StringDecoder.GetString(2041806212);
            // 
            // showLocation
            // 
            this.showLocation.AutoSize = true;
            this.showLocation.Value = null;
            this.showLocation.Location = new Point(11, 85);
            this.showLocation.Margin = new Padding(11, 3, 3, 3);
            this.showLocation.Name = StringTable3.GetString(664850631);
            this.showLocation.Size = new Size(97, 17);
            this.showLocation.TabIndex = 3;
            this.showLocation.Text = StringTable4.GetString(2041806223);
            // 
            // showDate
            // 
            this.showDate.AutoSize = true;
            this.showDate.Value = null;
            this.showDate.Location = new Point(11, 108);
            this.showDate.Margin = new Padding(11, 3, 3, 3);
            this.showDate.Name = StringTable.GetString(2041806201);
            this.showDate.Size = new Size(79, 17);
            this.showDate.TabIndex = 4;
            this.showDate.Text = StringDecryptor.DecodeString(2041806204);
            // 
            // showLabels
            // 
            this.showLabels.AutoSize = true;
            this.showLabels.Value = null;
            this.showLabels.Location = new Point(11, 131);
            this.showLabels.Margin = new Padding(11, 3, 3, 3);
            this.showLabels.Name = StringDecoder2.DecodeString(2041806221);
            this.showLabels.Size = new Size(87, 17);
            this.showLabels.TabIndex = 5;
            this.showLabels.Text = StringResolver.GetString(664850495);
            // 
            // nameDetails
            // 
            this.nameDetails.AutoSize = true;
            this.nameDetails.Controls.Add(this.lblNameDetails);
            this.nameDetails.Location = new Point(0, 0);
            this.nameDetails.Margin = new Padding(0);
            this.nameDetails.Name = StringTable4.GetString(2041806222);
            this.nameDetails.Size = new Size(121, 13);
            this.nameDetails.TabIndex = 6;
            // 
            // lblNameDetails
            // 
            this.lblNameDetails.AutoSize = true;
            this.lblNameDetails.Location = new Point(3, 0);
            this.lblNameDetails.Name = StringTable3.GetString(664850628);
            this.lblNameDetails.Size = new Size(115, 13);
            this.lblNameDetails.TabIndex = 0;
            this.lblNameDetails.Text = StringTable4.GetString(2041806217);
            // 
            // SignatureView
            // 
            this.Controls.Add(this.tableLayout);
            this.Name = StringDecoder2.DecodeString(2041806220);
            this.Size = new Size(345, 238);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.nameDetails.ResumeLayout(false);
            this.nameDetails.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region private methods
        /// <summary>
        /// Update the signature field display parameters.
        /// </summary>
        /// <param name="signature">Field whose display parameters are to be edited.</param>
        internal void SetSignature(Signature signature)
        {
            // With a null signature each view's Value becomes null, the same state
            // InitializeComponent leaves them in, so passing null clears the display.
            showName.Value = signature?.ShowName;
            showDistinguishedName.Value = signature?.ShowDistinguishedName;
            showReason.Value = signature?.ShowReason;
            showLocation.Value = signature?.ShowLocation;
            showDate.Value = signature?.ShowDate;
            showLabels.Value = signature?.ShowLabels;
        }
        #endregion

        #region overrideable methods
        /// <summary>
        /// Override layout to ensure table is sized, positioned and anchored properly.
        /// </summary>
        /// <param name="levent">Layout event arguements.</param>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Base layout runs first, then the table is refit on every layout pass, including the
            // one PerformLayout raises at the end of InitializeComponent.
            base.OnLayout(levent);

            LayoutHelper.FitTable(this, tableLayout);
        }
        #endregion
    }
}
