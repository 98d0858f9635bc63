/*
 * Edits one 0 to 255 value through a byte editor and a percent editor that a ChannelBinding ties
 * together. Value is the single entry point both editors write through.
 */
using System;
using System.ComponentModel;
using App.Resources;

namespace App.Forms.Options
{
    /// <summary>
    /// A picker for a single gray value.
    /// </summary>
    public class ValueInputPanel : ChannelBase
    {
        /// <summary>
        /// Holds the value shared by the two editors; its int conversion is what Value returns.
        /// </summary>
        private readonly ChannelBase.ChannelBinding binding;
        private IContainer components;
        private DevComponents.Editors.IntegerInput percentInput;
        private System.Windows.Forms.Label valueLabel;
        private DevComponents.Editors.IntegerInput byteInput;
        private System.Windows.Forms.TableLayoutPanel layoutPanel;

        /// <summary>
        /// Creates a new instance of the ValueInputPanel class.
        /// </summary>
        public ValueInputPanel()
        {
            InitializeComponent();
            binding = new ChannelBase.ChannelBinding(byteInput, percentInput);
            // Each editor's change goes through the Value setter. The percent editor's 0 to 100
            // reading is converted with PercentToByte first.
            byteInput.ValueChanged += delegate { Value = (int) byteInput.Value; };
            percentInput.ValueChanged += delegate { Value = ChannelBase.PercentToByte(percentInput.Value); };
        }

        /// <summary>
        /// Gets or sets the selected gray value.
        /// </summary>
        public int Value
        {
            get
            {
                return (int) binding;
            }
            set
            {
                // Equal values are skipped, so an editor that reports a value already held does
                // not apply it again. Otherwise ApplyValue receives the new value and the
                // binding's setter.
                if ((int) binding != value)
                {
                    ApplyValue(value, new Action<int>[] { binding.SetValue });
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Generated Code

        private void InitializeComponent()
        {
            percentInput = new DevComponents.Editors.IntegerInput();
            valueLabel = new System.Windows.Forms.Label();
            byteInput = new DevComponents.Editors.IntegerInput();
            layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(percentInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(byteInput)).BeginInit();
            layoutPanel.SuspendLayout();
            SuspendLayout();
            // percentInput
            percentInput.AllowEmptyState = false;
            percentInput.BackgroundStyle.Class = StringDecoder2.DecodeString(2041806283);
            percentInput.DisplayFormat = StringResolver.GetString(664850674);
            percentInput.Dock = System.Windows.Forms.DockStyle.Top;
            percentInput.Location = new System.Drawing.Point(103, 3);
            percentInput.MaxValue = 100;
            percentInput.MinValue = 0;
            percentInput.Name = StringTable.GetString(2041806270);
            percentInput.ShowUpDown = true;
            percentInput.Size = new System.Drawing.Size(54, 20);
            percentInput.TabIndex = 8;
            // valueLabel
            valueLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            valueLabel.AutoSize = true;
            valueLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            valueLabel.Location = new System.Drawing.Point(8, 6);
            valueLabel.Name = StringResolver.GetString(664850675);
            valueLabel.Size = new System.Drawing.Size(29, 13);
            valueLabel.TabIndex = 5;
            valueLabel.Text = StringDecoder2.DecodeString(2041806282);
            // byteInput
            byteInput.AllowEmptyState = false;
            byteInput.BackgroundStyle.Class = StringDecoder2.DecodeString(2041806283);
            byteInput.Dock = System.Windows.Forms.DockStyle.Top;
            byteInput.Location = new System.Drawing.Point(43, 3);
            byteInput.MaxValue = 255;
            byteInput.MinValue = 0;
            byteInput.Name = StringDecryptor.DecodeString(2041806282);
            byteInput.ShowUpDown = true;
            byteInput.Size = new System.Drawing.Size(54, 20);
            byteInput.TabIndex = 3;
            // layoutPanel
            layoutPanel.AutoSize = true;
            layoutPanel.ColumnCount = 3;
            layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            layoutPanel.Controls.Add(byteInput, 1, 0);
            layoutPanel.Controls.Add(valueLabel, 0, 0);
            layoutPanel.Controls.Add(percentInput, 2, 0);
            layoutPanel.Location = new System.Drawing.Point(0, 0);
            layoutPanel.Name = StringDecoder4.DecodeString(2041806274);
            layoutPanel.RowCount = 1;
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            layoutPanel.Size = new System.Drawing.Size(160, 26);
            layoutPanel.TabIndex = 6;
            // ValueInputPanel
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(layoutPanel);
            Name = StringDecoder4.DecodeString(2041806269);
            Size = new System.Drawing.Size(163, 150);
            ((System.ComponentModel.ISupportInitialize)(percentInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(byteInput)).EndInit();
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
