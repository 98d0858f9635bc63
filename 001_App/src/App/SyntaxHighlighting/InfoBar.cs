/*
 * Shows one label filling a 494-by-21 panel with the system info color, and re-raises label clicks
 * as the panel's Click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Resources;

namespace App.SyntaxHighlighting
{
	public class InfoBar : UserControl
	{
		public InfoBar()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The label is docked to fill the whole control, so without this forwarding the control's
		/// own Click would never fire.
		/// </summary>
		private void InfoLabel_Click(object sender, EventArgs e)
		{
			base.OnClick(EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.infoLabel = new Label();
			base.SuspendLayout();
			this.infoLabel.Dock = DockStyle.Fill;
			this.infoLabel.Location = new Point(0, 0);
			this.infoLabel.Name = StringTable3.GetString(664850628);
			this.infoLabel.Size = new Size(494, 21);
			this.infoLabel.TabIndex = 0;
			this.infoLabel.Text = StringTable4.GetString(2041806103);
			this.infoLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.infoLabel.Click += this.InfoLabel_Click;
			base.AutoScaleDimensions = new SizeF(6F, 13F);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Info;
			this.Controls.Add(this.infoLabel);
			this.Name = StringTable4.GetString(2041806102);
			this.Size = new Size(494, 21);
			base.ResumeLayout(false);
		}

		private IContainer components;

		private Label infoLabel;
	}
}
