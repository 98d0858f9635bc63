/*
 * Combines a check box and a numeric up-down into one input whose integer Value uses 0 to mean
 * that the box is checked. Checking the box disables the number, and a change to either control is
 * raised again as this control's own ValueChanged event. The Value setter writes the number first
 * and then the check state, so the CheckedChanged handler sees the new number. ValueOnSecondRow
 * moves the number from beside the check box to below it in the two-column, two-row layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace App.Forms.Wrappers
{
    public class CheckableNumericInput : UserControl
    {
        private System.Windows.Forms.CheckBox autoCheckBox;
        private System.Windows.Forms.NumericUpDown valueControl;
        private TableLayoutPanel layoutPanel;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Backing delegate for ValueChanged; handlers attached through the event accessors are
        /// invoked by OnValueChanged.
        /// </summary>
        private EventHandler valueChanged;

        public CheckableNumericInput()
        {
            InitializeComponent();
        }

        public event EventHandler ValueChanged
        {
            add
            {
                this.valueChanged += value;
            }
            remove
            {
                this.valueChanged -= value;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.autoCheckBox = new System.Windows.Forms.CheckBox();
            this.valueControl = new System.Windows.Forms.NumericUpDown();
            this.layoutPanel = new TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.valueControl)).BeginInit();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // auto check box
            //		
            this.autoCheckBox.AutoSize = true;
            this.autoCheckBox.Location = new System.Drawing.Point(3, 3);
            this.autoCheckBox.Name = App.Resources.StringDecoder.GetString(2041806264);
            this.autoCheckBox.Size = new System.Drawing.Size(73, 17);
            this.autoCheckBox.TabIndex = 0;
            this.autoCheckBox.Text = App.Resources.StringDecoder4.DecodeString(2041806266);
            this.autoCheckBox.CheckedChanged += new System.EventHandler(this.AutoCheckBox_CheckedChanged);
            //
            // value control
            //
            this.valueControl.Location = new System.Drawing.Point(82, 3);
            this.valueControl.Name = App.Resources.StringTable4.GetString(2041806274);
            this.valueControl.Size = new System.Drawing.Size(48, 20);
            this.valueControl.TabIndex = 1;
            this.valueControl.ValueChanged += new System.EventHandler(this.ValueControl_ValueChanged);
            //
            // layout panel
            //
            layoutPanel.AutoSize = true;
            layoutPanel.ColumnCount = 2;
            layoutPanel.ColumnStyles.Add(new ColumnStyle());
            layoutPanel.ColumnStyles.Add(new ColumnStyle());
            layoutPanel.Controls.Add(this.valueControl, 1, 0);
            layoutPanel.Controls.Add(this.autoCheckBox,0,0);
            layoutPanel.Dock = DockStyle.Top;
            layoutPanel.Location = new Point(0,0);
            layoutPanel.Name = App.Resources.StringTable.GetString(2041806261);
            layoutPanel.RowCount = 2;
            layoutPanel.RowStyles.Add(new RowStyle());
            layoutPanel.RowStyles.Add(new RowStyle());
            layoutPanel.Size = new System.Drawing.Size(343, 26);
            layoutPanel.TabIndex = 3;
            //
            // Control
            //
            this.AutoSize = true;
            this.Controls.Add(layoutPanel);
            this.Name = App.Resources.StringTable3.GetString(664850569);
            this.Size = new System.Drawing.Size(343, 162);
            ((System.ComponentModel.ISupportInitialize)(this.valueControl)).EndInit();
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public int Value
        {
            get
            {
                // Reads 0 whenever the box is checked, whatever number is shown.
                if (this.autoCheckBox.Checked)
                {
                    return 0;
                }
                else
                {
                    return (int)this.valueControl.Value;
                }
            }
            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException for a value outside its
                // Minimum..Maximum. Setting 0 checks the box, and the box's handler then replaces
                // the 0 with 16, so the number shows 16, disabled, while the getter returns 0.
                this.valueControl.Value = value;
                this.autoCheckBox.Checked = (value == 0);

                this.UpdateEnabledState();
            }
        }

        [Category("Appearance")]
        public FlatStyle CheckFlatStyle
        {
            get
            {
                return this.autoCheckBox.FlatStyle;
            }
            set
            {
                this.autoCheckBox.FlatStyle = value;
            }
        }

        [Category("Appearance")]
        public bool ValueOnSecondRow
        {
            get
            {
                return layoutPanel.GetRow(valueControl) > 0;
            }
            set
            {
                // Layout is suspended so the cell move and relayout happen once; column 0 row 1
                // puts the number under the check box, and column 1 row 0 puts it beside the box.
                SuspendLayout();
                if (value)
                {
                    layoutPanel.SetCellPosition(valueControl, new TableLayoutPanelCellPosition(0, 1));
                }
                else
                {
                    layoutPanel.SetCellPosition(valueControl, new TableLayoutPanelCellPosition(1, 0));
                }
                ResumeLayout(true);
            }
        }

        #region Event Handling

        private void AutoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checking with 0 in the number puts 16 there, so unchecking later shows a usable
            // number instead of a 0 that Value would read back the same as checked. Setting 16
            // raises the number's ValueChanged as well, so subscribers can be notified twice here.
            if (this.autoCheckBox.Checked && this.valueControl.Value == 0)
            {
                this.valueControl.Value = 16;
            }

            this.UpdateEnabledState();

            this.OnValueChanged();
        }

        private void UpdateEnabledState()
        {
            this.valueControl.Enabled = (this.autoCheckBox.Checked == false);
        }

        /// <summary>
        /// Sends this control as the sender, not the inner check box or up-down.
        /// </summary>
        private void OnValueChanged()
        {
            if (this.valueChanged != null)
            {
                this.valueChanged(this, new EventArgs());
            }
        }

        private void ValueControl_ValueChanged(object sender, EventArgs e)
        {
            this.OnValueChanged();
        }
        #endregion
    }
}
