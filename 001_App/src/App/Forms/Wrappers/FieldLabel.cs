using System.Drawing;
using System.Windows.Forms;

namespace App.Forms.Wrappers
{
    /// <summary>
    /// The heading of one section of a field editor: its text over a fading line.
    /// </summary>
    public class FieldLabel : GradientLabel
    {
        public FieldLabel()
        {
            Dock = DockStyle.Top;
            Height = 21;
            Margin = new Padding(3, 6, 3, 3);
            Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
        }

        /// <summary>
        /// Draws the heading as active (the usual text colour) or inactive (grayed).
        /// </summary>
        internal void SetActive(bool active)
        {
            ForeColor = active ? SystemColors.ControlText : SystemColors.GrayText;
        }
    }
}
