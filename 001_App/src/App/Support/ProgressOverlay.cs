using System.Drawing;
using System.Windows.Forms;

namespace App.Support
{
    /// <summary>
    /// The band of messages laid over the bottom of the main window. It is made on first show and
    /// then only shown and hidden.
    /// </summary>
    internal static class ProgressOverlay
    {
        private static Panel overlay;

        internal static void SetVisible(bool visible)
        {
            if (overlay == null || overlay.IsDisposed)
            {
                Form owner = GetMainWindow();
                if (!visible || owner == null)
                {
                    return;
                }
                overlay = new Panel();
                overlay.Dock = DockStyle.Bottom;
                overlay.Height = 24;
                overlay.BackColor = SystemColors.Info;
                overlay.ForeColor = SystemColors.InfoText;
                owner.Controls.Add(overlay);
            }
            overlay.Visible = visible;
            if (visible)
            {
                overlay.BringToFront();
            }
        }

        /// <summary>
        /// The first open window that stands on its own: no owner, shown in the task bar.
        /// </summary>
        private static Form GetMainWindow()
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Owner == null && form.ShowInTaskbar && !form.Modal)
                {
                    return form;
                }
            }
            return null;
        }
    }
}
