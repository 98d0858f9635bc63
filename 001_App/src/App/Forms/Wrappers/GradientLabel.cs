using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Forms.Wrappers
{
    /// <summary>
    /// Define a separator control since there is not one in devcomponents
    /// </summary>
    public class GradientLabel : Control
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GradientLabel()
        {
            // Needed so that a transparent BackColor is accepted.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Draw the control
        /// </summary>
        /// <param name="e">Event object that contains the graphics to draw on</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            //
            // Draw the text
            //
            Graphics graphics = e.Graphics;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Far;
            // The text is bottom-aligned in the area above the 2-pixel strip that holds the line.
            Rectangle textBounds = new Rectangle(0, 0, Width, Height - 2);
            using (SolidBrush textBrush = new SolidBrush(ForeColor))
            {
                graphics.DrawString(Text, Font, textBrush, textBounds, format);
            }

            //
            // Draw the separator line
            //
            Color startColor = ForeColor;
            Color endColor = BackColor;
            // The line fades from ForeColor on the left to BackColor on the right.
            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(Point.Empty, new Point(Width, 0), startColor, endColor))
            {
                using (Pen pen = new Pen(gradientBrush, 1f))
                {
                    graphics.DrawLine(pen, 0, Height - 2, Width, Height - 2);
                }
            }
            
            // now call the base method
            base.OnPaint(e);
        }

        /// <summary>
        /// Measures the text wrapped at the proposed width.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            using (Graphics graphics = CreateGraphics())
            {
                int width = proposedSize.Width;
                if (width == 0)
                {
                    width = int.MaxValue;
                }
                SizeF textSize = graphics.MeasureString(Text, Font, proposedSize.Width);
                return textSize.ToSize();
            }
        }
    }
}
