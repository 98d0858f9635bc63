using System.Drawing;
using System.Windows.Forms;

namespace Activation
{
    public partial class CollapsiblePanel
    {
        /// <summary>
        /// Paints the caption strip: its background in the caption back color, framed in the
        /// caption border color.
        /// </summary>
        private void CaptionPanel_Paint(object sender, PaintEventArgs e)
        {
            Rectangle bounds = this.captionPanel.ClientRectangle;

            using (Brush backBrush = new SolidBrush(this.captionBackColor))
            {
                e.Graphics.FillRectangle(backBrush, bounds);
            }

            using (Pen borderPen = new Pen(this.captionBorderColor))
            {
                e.Graphics.DrawRectangle(borderPen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
        }
    }
}
