/*
 * Lets the user edit a barcode's border, orientation and text location by handing the barcode to
 * two child editors and mapping its TextLocation to a drop-down entry. Setting CurrentBarcode is
 * the entry point. It stores the barcode, shows or hides the border editor, passes the barcode to
 * both child editors and selects the matching combo entry. Edits come back through the combo's
 * SelectedIndexChanged handler, which writes the chosen location straight onto the stored barcode.
 * The combo holds TextLocationItem entries, whose ToString supplies the label that is shown.
 */
using System;
using System.Windows.Forms;
using Controls;
using System.Data.OleDb;
using TallComponents.PDF.Kit;
using GarbeNo.PDFMergician.Core;
using TallComponents.PDF.Kit.Actions;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;

namespace App.Editors
{
    /// <summary>
    /// Edits the border, orientation and text location of a barcode.
    /// </summary>
    public  class BarcodeOptionsPanel : System.Windows.Forms.UserControl
    {
        #region bordersPanel
        private FieldEditors.BorderSettingsPanel bordersPanel;
        #endregion

        #region sizePanel
        private FieldEditorControls.OrientationEditor sizePanel;
        #endregion

        #region barcode
        private Barcode barcode;
        #endregion

        #region textPanel
        private System.Windows.Forms.Panel textPanel;
        #endregion

        #region textLocationLabel
        private System.Windows.Forms.Label textLocationLabel;
        #endregion

        #region textLocationCombo
        private System.Windows.Forms.ComboBox textLocationCombo;
        #endregion

        #region textPanelLayout
        private System.Windows.Forms.TableLayoutPanel textPanelLayout;
        #endregion

        #region components
        private System.ComponentModel.Container components;
        #endregion


        public BarcodeOptionsPanel()
        {
            InitializeComponent();

            // The combo is filled once, after InitializeComponent has created it, with one entry
            // for each of five TextLocation values. CurrentBarcode can only select a location that
            // appears in this list.
            textLocationCombo.Items.Add(new TextLocationItem(App.Resources.StringDecoder.GetString(2041806246), TextLocation.Top));
            textLocationCombo.Items.Add(new TextLocationItem(App.Resources.StringTable.GetString(2041806239), TextLocation.Bottom));
            textLocationCombo.Items.Add(new TextLocationItem(App.Resources.StringTable2.GetString(2041806241), TextLocation.Left));
            textLocationCombo.Items.Add(new TextLocationItem(App.Resources.StringTable3.GetString(664850666), TextLocation.Right));
            textLocationCombo.Items.Add(new TextLocationItem(App.Resources.StringResolver.GetString(664850641), TextLocation.None));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// All three sections dock to the top. WinForms docks the last-added control first, so
        /// adding textPanel, sizePanel and bordersPanel in that order puts bordersPanel at the top
        /// and textPanel at the bottom, which matches their locations 0, 60 and 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.bordersPanel = new FieldEditors.BorderSettingsPanel();
            this.sizePanel = new FieldEditorControls.OrientationEditor();
            this.textPanel = new System.Windows.Forms.Panel();
            this.textLocationCombo = new System.Windows.Forms.ComboBox();
            this.textLocationLabel = new System.Windows.Forms.Label();
            this.textPanelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.textPanel.SuspendLayout();
            this.textPanelLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // bordersPanel
            // 
            this.bordersPanel.AutoSize = true;
            this.bordersPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bordersPanel.LoadField(null);
            this.bordersPanel.Location = new System.Drawing.Point(0, 0);
            this.bordersPanel.Name = "bordersPanel";
            this.bordersPanel.Padding = new System.Windows.Forms.Padding(4);
            this.bordersPanel.Size = new System.Drawing.Size(416, 60);
            this.bordersPanel.TabIndex = 5;
            // 
            // sizePanel
            // 
            this.sizePanel.AutoSize = true;
            this.sizePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.sizePanel.SetField(null);
            this.sizePanel.Location = new System.Drawing.Point(0, 60);
            this.sizePanel.Name = "sizePanel";
            this.sizePanel.Size = new System.Drawing.Size(416, 40);
            this.sizePanel.TabIndex = 6;
            // 
            // textPanel
            // 
            this.textPanel.AutoSize = true;
            this.textPanel.Controls.Add(this.textPanelLayout);
            this.textPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.textPanel.Location = new System.Drawing.Point(0, 100);
            this.textPanel.Name = "textPanel";
            this.textPanel.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.textPanel.Size = new System.Drawing.Size(416, 44);
            this.textPanel.TabIndex = 7;
            // 
            // textLocationCombo
            // 
            this.textLocationCombo.Dock = System.Windows.Forms.DockStyle.Top;
            this.textLocationCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.textLocationCombo.FormattingEnabled = true;
            this.textLocationCombo.Location = new System.Drawing.Point(3, 16);
            this.textLocationCombo.Name = "textLocationCombo";
            this.textLocationCombo.Size = new System.Drawing.Size(410, 21);
            this.textLocationCombo.TabIndex = 1;
            this.textLocationCombo.SelectedIndexChanged += new System.EventHandler(this.textLocationCombo_SelectedIndexChanged);
            // 
            // textLocationLabel
            // 
            this.textLocationLabel.AutoSize = true;
            this.textLocationLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.textLocationLabel.Location = new System.Drawing.Point(3, 0);
            this.textLocationLabel.Name = "textLocationLabel";
            this.textLocationLabel.Size = new System.Drawing.Size(410, 13);
            this.textLocationLabel.TabIndex = 0;
            this.textLocationLabel.Text = "textlocationLabel";
            // 
            // textPanelLayout
            // 
            this.textPanelLayout.AutoSize = true;
            this.textPanelLayout.ColumnCount = 1;
            this.textPanelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.textPanelLayout.Controls.Add(this.textLocationLabel, 0, 0);
            this.textPanelLayout.Controls.Add(this.textLocationCombo, 0, 1);
            this.textPanelLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.textPanelLayout.Location = new System.Drawing.Point(0, 4);
            this.textPanelLayout.Name = "textPanelLayout";
            this.textPanelLayout.RowCount = 2;
            this.textPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.textPanelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.textPanelLayout.Size = new System.Drawing.Size(416, 40);
            this.textPanelLayout.TabIndex = 2;
            // 
            // Control1
            // 
            this.AutoSize = true;
            this.Controls.Add(this.textPanel);
            this.Controls.Add(this.sizePanel);
            this.Controls.Add(this.bordersPanel);
            this.Name = "Control1";
            this.Size = new System.Drawing.Size(416, 376);
            this.textPanel.ResumeLayout(false);
            this.textPanel.PerformLayout();
            this.textPanelLayout.ResumeLayout(false);
            this.textPanelLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region CurrentBarcode
        /// <summary>
        /// Gets or sets the selected <see cref="Barcode"/>.
        /// </summary>
        public Barcode CurrentBarcode
        {
            get
            {
                return barcode;
            }
            set
            {   
                // The field is assigned before the combo selection changes. When the selection
                // change raises SelectedIndexChanged, the handler therefore writes onto the new
                // barcode, not the previous one.
                barcode = value;

                // The border editor is hidden for null or for a barcode without border support,
                // but it still receives the value on the next line.
                this.bordersPanel.Visible = value != null && value.SupportsBorder;

                bordersPanel.LoadField(value);

                sizePanel.SetField(value);
                
                // With a null barcode, the text location label and combo keep their previous
                // visibility and selection.
                if (value != null)
                {
                    if (value.SupportsTextLocation)
                    {
                        // Selects the first entry whose location equals the barcode's. If no entry
                        // matches, the earlier selection stays.
                        foreach(TextLocationItem w in textLocationCombo.Items)
                        {
                            if (w.GetLocation() == value.TextLocation)
                            {
                                // Setting SelectedItem raises SelectedIndexChanged when the index
                                // changes, which assigns this same location back to the barcode.
                                textLocationCombo.SelectedItem = w;
                                break;
                            }
                        }
                        
                        textLocationLabel.Visible = true;
                        textLocationCombo.Visible = true;
                    }
                    else
                    {
                        textLocationLabel.Visible = false;
                        textLocationCombo.Visible = false;
                    }
                }
            }
        }
        #endregion

        private void textLocationCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (barcode != null)
            {
                // Writes the chosen entry's location onto the current barcode. While no barcode is
                // set, a selection change is ignored.
                barcode.TextLocation = ((TextLocationItem)textLocationCombo.SelectedItem).GetLocation();
            }
        }

        /// <summary>
        /// Pairs a display label with a TextLocation. ToString returns the label, which is the text
        /// the combo shows.
        /// </summary>
        private class TextLocationItem
        {
            #region label
            private readonly string label;
            #endregion

            #region location
            private readonly TextLocation location;
            #endregion


            public TextLocationItem(string label, TextLocation location)
            {
                this.label = label;
                this.location = location;
            }

            #region GetLabel
            public string GetLabel()
            {
                return label;
            }
            #endregion

            #region GetLocation
            public TextLocation GetLocation()
            {
                return location;
            }
            #endregion

            public override string ToString()
            {
                return GetLabel();
            }
        }
    }
}
