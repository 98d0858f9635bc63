/*
 * A WinForms control showing four rows labelled C, M, Y and K, each with a 0–255 input and a 0–100
 * percent input, exposed as FirstValue to FourthValue. A ChannelBase.ChannelBinding wraps each
 * row's two inputs, and its int conversion is that channel's value. Input edits flow into the
 * matching property setter, and the setters and SetValues pass their change to ᜈᜋ with the
 * binding's ᜈᜑ as the action.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;

namespace App.Forms.Options
{
    public class ChannelPanel : ChannelBase
    {
        private readonly ChannelBase.ChannelBinding cyanBinding;
        private readonly ChannelBase.ChannelBinding magentaBinding;
        private readonly ChannelBase.ChannelBinding yellowBinding;
        private readonly ChannelBase.ChannelBinding blackBinding;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private DevComponents.Editors.IntegerInput cyanInput;
        private DevComponents.Editors.IntegerInput yellowInput;
        private DevComponents.Editors.IntegerInput magentaInput;
        private System.Windows.Forms.Label cyanLabel;
        private System.Windows.Forms.Label magentaLabel;
        private System.Windows.Forms.Label yellowLabel;
        private DevComponents.Editors.IntegerInput yellowPercentInput;
        private DevComponents.Editors.IntegerInput cyanPercentInput;
        private DevComponents.Editors.IntegerInput magentaPercentInput;
        private DevComponents.Editors.IntegerInput blackInput;
        private System.Windows.Forms.Label blackLabel;
        private DevComponents.Editors.IntegerInput blackPercentInput;

        public ChannelPanel()
        {
            // InitializeComponent must run first because it creates the controls that the bindings
            // receive and the handlers below subscribe to; without it those fields are null.
            this.InitializeComponent();
            this.cyanBinding = new ChannelBase.ChannelBinding(this.cyanInput, this.cyanPercentInput);
            this.magentaBinding = new ChannelBase.ChannelBinding(this.magentaInput, this.magentaPercentInput);
            this.yellowBinding = new ChannelBase.ChannelBinding(this.yellowInput, this.yellowPercentInput);
            this.blackBinding = new ChannelBase.ChannelBinding(this.blackInput, this.blackPercentInput);
            // A raw input writes its value unchanged, so cyan at 200 sets FirstValue to 200.
            this.cyanInput.ValueChanged += (sender, e) => this.FirstValue = this.cyanInput.Value;
            this.magentaInput.ValueChanged += (sender, e) => this.SecondValue = this.magentaInput.Value;
            this.yellowInput.ValueChanged += (sender, e) => this.ThirdValue = this.yellowInput.Value;
            this.blackInput.ValueChanged += (sender, e) => this.FourthValue = this.blackInput.Value;
            // A percent value goes through ChannelBase.ᜇᜇ before reaching the same property, so
            // both inputs of a row feed one channel value.
            this.cyanPercentInput.ValueChanged += (sender, e) => this.FirstValue = ChannelBase.ᜇᜇ(this.cyanPercentInput.Value);
            this.magentaPercentInput.ValueChanged += (sender, e) => this.SecondValue = ChannelBase.ᜇᜇ(this.magentaPercentInput.Value);
            this.yellowPercentInput.ValueChanged += (sender, e) => this.ThirdValue = ChannelBase.ᜇᜇ(this.yellowPercentInput.Value);
            this.blackPercentInput.ValueChanged += (sender, e) => this.FourthValue = ChannelBase.ᜇᜇ(this.blackPercentInput.Value);
        }

        /// <summary>
        /// Sets all four channels with a single ᜈᜋ call, and does nothing when every binding
        /// already holds its new value.
        /// </summary>
        public void SetValues(int cyan, int magenta, int yellow, int black)
        {
            if ((int)this.cyanBinding != cyan || (int)this.magentaBinding != magenta || (int)this.yellowBinding != yellow || (int)this.blackBinding != black)
            {
                // The action ignores its argument and uses the captured cyan, magenta, yellow and
                // black, so this 0 only fills ᜈᜋ's value parameter.
                int value = 0;
                Action<int>[] array = new Action<int>[1];
                array[0] = ((int v) => {
                            this.cyanBinding.ᜈᜑ(cyan);
                            this.magentaBinding.ᜈᜑ(magenta);
                            this.yellowBinding.ᜈᜑ(yellow);
                            this.blackBinding.ᜈᜑ(black);
                            });
                this.ᜈᜋ(value, array);
            }
        }

        /// <summary>
        /// Second, Third and Fourth follow this same pattern for magenta, yellow and black.
        /// </summary>
        public int FirstValue
        {
            get
            {
                return (int)this.cyanBinding;
            }
            set
            {
                // An equal value stops here, so with cyan at 128, setting FirstValue to 128 makes
                // no call to ᜈᜋ.
                if ((int)this.cyanBinding != value)
                {
                    this.ᜈᜋ(value, new Action<int>[]
                    {
                        new Action<int>(this.cyanBinding.ᜈᜑ)
                    });
                }
            }
        }

        public int SecondValue
        {
            get
            {
                return (int)this.magentaBinding;
            }
            set
            {
                if ((int)this.magentaBinding != value)
                {
                    this.ᜈᜋ(value, new Action<int>[]
                    {
                        new Action<int>(this.magentaBinding.ᜈᜑ)
                    });
                }
            }
        }

        public int ThirdValue
        {
            get
            {
                return (int)this.yellowBinding;
            }
            set
            {
                if ((int)this.yellowBinding != value)
                {
                    this.ᜈᜋ(value, new Action<int>[]
                    {
                        new Action<int>(this.yellowBinding.ᜈᜑ)
                    });
                }
            }
        }

        public int FourthValue
        {
            get
            {
                return (int)this.blackBinding;
            }
            set
            {
                if ((int)this.blackBinding != value)
                {
                    this.ᜈᜋ(value, new Action<int>[]
                    {
                        new Action<int>(this.blackBinding.ᜈᜑ)
                    });
                }
            }
        }

        /// <summary>
        /// Disposes the container only on an explicit Dispose, then lets the base release the
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a four-row, three-column table: label, a 0–255 input, and a 0–100 input in "P"
        /// format, with rows C, M, Y, K. Layout stays suspended and BeginInit/EndInit bracket the
        /// inputs so settings apply before the first layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.blackPercentInput = new DevComponents.Editors.IntegerInput();
            this.blackInput = new DevComponents.Editors.IntegerInput();
            this.blackLabel = new System.Windows.Forms.Label();
            this.yellowPercentInput = new DevComponents.Editors.IntegerInput();
            this.cyanInput = new DevComponents.Editors.IntegerInput();
            this.yellowInput = new DevComponents.Editors.IntegerInput();
            this.magentaInput = new DevComponents.Editors.IntegerInput();
            this.cyanLabel = new System.Windows.Forms.Label();
            this.magentaLabel = new System.Windows.Forms.Label();
            this.yellowLabel = new System.Windows.Forms.Label();
            this.cyanPercentInput = new DevComponents.Editors.IntegerInput();
            this.magentaPercentInput = new DevComponents.Editors.IntegerInput();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blackPercentInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blackInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yellowPercentInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cyanInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yellowInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.magentaInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cyanPercentInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.magentaPercentInput)).BeginInit();
            this.SuspendLayout();
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40f));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60f));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60f));
            this.tableLayoutPanel.Controls.Add(this.blackPercentInput, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.blackInput, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.blackLabel, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.yellowPercentInput, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.cyanInput, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.yellowInput, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.magentaInput, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.cyanLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.magentaLabel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.yellowLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.cyanPercentInput, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.magentaPercentInput, 2, 1);
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel1";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(160, 104);
            this.tableLayoutPanel.TabIndex = 6;
            this.blackPercentInput.AllowEmptyState = false;
            this.blackPercentInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.blackPercentInput.DisplayFormat = "P";
            this.blackPercentInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.blackPercentInput.Location = new System.Drawing.Point(103, 81);
            this.blackPercentInput.MaxValue = 100;
            this.blackPercentInput.MinValue = 0;
            this.blackPercentInput.Name = "percentK";
            this.blackPercentInput.ShowUpDown = true;
            this.blackPercentInput.Size = new System.Drawing.Size(54, 20);
            this.blackPercentInput.TabIndex = 13;
            this.blackInput.AllowEmptyState = false;
            this.blackInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.blackInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.blackInput.Location = new System.Drawing.Point(43, 81);
            this.blackInput.MaxValue = 255;
            this.blackInput.MinValue = 0;
            this.blackInput.Name = "K";
            this.blackInput.ShowUpDown = true;
            this.blackInput.Size = new System.Drawing.Size(54, 20);
            this.blackInput.TabIndex = 12;
            this.blackLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.blackLabel.AutoSize = true;
            this.blackLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.blackLabel.Location = new System.Drawing.Point(23, 84);
            this.blackLabel.Name = "label6";
            this.blackLabel.Size = new System.Drawing.Size(14, 13);
            this.blackLabel.TabIndex = 11;
            this.blackLabel.Text = "K";
            this.yellowPercentInput.AllowEmptyState = false;
            this.yellowPercentInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.yellowPercentInput.DisplayFormat = "P";
            this.yellowPercentInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.yellowPercentInput.Location = new System.Drawing.Point(103, 55);
            this.yellowPercentInput.MaxValue = 100;
            this.yellowPercentInput.MinValue = 0;
            this.yellowPercentInput.Name = "percentY";
            this.yellowPercentInput.ShowUpDown = true;
            this.yellowPercentInput.Size = new System.Drawing.Size(54, 20);
            this.yellowPercentInput.TabIndex = 10;
            this.cyanInput.AllowEmptyState = false;
            this.cyanInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.cyanInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.cyanInput.Location = new System.Drawing.Point(43, 3);
            this.cyanInput.MaxValue = 255;
            this.cyanInput.MinValue = 0;
            this.cyanInput.Name = "C";
            this.cyanInput.ShowUpDown = true;
            this.cyanInput.Size = new System.Drawing.Size(54, 20);
            this.cyanInput.TabIndex = 3;
            this.yellowInput.AllowEmptyState = false;
            this.yellowInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.yellowInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.yellowInput.Location = new System.Drawing.Point(43, 55);
            this.yellowInput.MaxValue = 255;
            this.yellowInput.MinValue = 0;
            this.yellowInput.Name = "Y";
            this.yellowInput.ShowUpDown = true;
            this.yellowInput.Size = new System.Drawing.Size(54, 20);
            this.yellowInput.TabIndex = 2;
            this.magentaInput.AllowEmptyState = false;
            this.magentaInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.magentaInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.magentaInput.Location = new System.Drawing.Point(43, 29);
            this.magentaInput.MaxValue = 255;
            this.magentaInput.MinValue = 0;
            this.magentaInput.Name = "M";
            this.magentaInput.ShowUpDown = true;
            this.magentaInput.Size = new System.Drawing.Size(54, 20);
            this.magentaInput.TabIndex = 4;
            this.cyanLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cyanLabel.AutoSize = true;
            this.cyanLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cyanLabel.Location = new System.Drawing.Point(23, 6);
            this.cyanLabel.Name = "label1";
            this.cyanLabel.Size = new System.Drawing.Size(14, 13);
            this.cyanLabel.TabIndex = 5;
            this.cyanLabel.Text = "C";
            this.magentaLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.magentaLabel.AutoSize = true;
            this.magentaLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.magentaLabel.Location = new System.Drawing.Point(21, 32);
            this.magentaLabel.Name = "label2";
            this.magentaLabel.Size = new System.Drawing.Size(16, 13);
            this.magentaLabel.TabIndex = 6;
            this.magentaLabel.Text = "M";
            this.yellowLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.yellowLabel.AutoSize = true;
            this.yellowLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.yellowLabel.Location = new System.Drawing.Point(23, 58);
            this.yellowLabel.Name = "label3";
            this.yellowLabel.Size = new System.Drawing.Size(14, 13);
            this.yellowLabel.TabIndex = 7;
            this.yellowLabel.Text = "Y";
            this.cyanPercentInput.AllowEmptyState = false;
            this.cyanPercentInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.cyanPercentInput.DisplayFormat = "P";
            this.cyanPercentInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.cyanPercentInput.Location = new System.Drawing.Point(103, 3);
            this.cyanPercentInput.MaxValue = 100;
            this.cyanPercentInput.MinValue = 0;
            this.cyanPercentInput.Name = "percentC";
            this.cyanPercentInput.ShowUpDown = true;
            this.cyanPercentInput.Size = new System.Drawing.Size(54, 20);
            this.cyanPercentInput.TabIndex = 8;
            this.magentaPercentInput.AllowEmptyState = false;
            this.magentaPercentInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.magentaPercentInput.DisplayFormat = "P";
            this.magentaPercentInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.magentaPercentInput.Location = new System.Drawing.Point(103, 29);
            this.magentaPercentInput.MaxValue = 100;
            this.magentaPercentInput.MinValue = 0;
            this.magentaPercentInput.Name = "percentM";
            this.magentaPercentInput.ShowUpDown = true;
            this.magentaPercentInput.Size = new System.Drawing.Size(54, 20);
            this.magentaPercentInput.TabIndex = 9;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "RGBColorPicker";
            this.Size = new System.Drawing.Size(163, 150);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blackPercentInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blackInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yellowPercentInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cyanInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yellowInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.magentaInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cyanPercentInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.magentaPercentInput)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
