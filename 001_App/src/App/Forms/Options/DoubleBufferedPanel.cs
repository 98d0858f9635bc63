using System.Windows.Forms;

namespace App.Forms.Options
{
    /// <summary>
    /// A double-buffered panel that supports a transparent background.
    /// </summary>
    public class DoubleBufferedPanel : Panel
    {
        /// <summary>
        /// Creates a new instance of the DoubleBufferedPanel class.
        /// </summary>
        public DoubleBufferedPanel()
        {
            // Double buffering with all painting done in WM_PAINT avoids flicker.
            // SupportsTransparentBackColor is required before a BackColor with alpha below 255 can
            // be set.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
