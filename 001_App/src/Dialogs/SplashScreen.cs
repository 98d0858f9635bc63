using System;
using System.Drawing;
using System.Windows.Forms;
using App.Resources;

namespace Dialogs
{
    /// <summary>
    /// Shown while the main window is built: the product name and version on a plain frame,
    /// without a title bar. The main window dismisses it once it is idle.
    /// </summary>
    internal sealed class SplashScreen : Form
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 140);
            BackColor = SystemColors.Window;
            Padding = new Padding(1);

            Label title = new Label();
            title.Dock = DockStyle.Fill;
            title.TextAlign = ContentAlignment.MiddleCenter;
            title.Font = new Font(Font.FontFamily, 16F, FontStyle.Bold);
            title.Text = Application.ProductName;

            Label version = new Label();
            version.Dock = DockStyle.Bottom;
            version.Height = 28;
            version.TextAlign = ContentAlignment.MiddleCenter;
            version.Text = Application.ProductVersion;

            Controls.Add(title);
            Controls.Add(version);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }

        /// <summary>
        /// Closes the splash screen; it is not shown again.
        /// </summary>
        internal void Dismiss()
        {
            Close();
            Dispose();
        }
    }
}
