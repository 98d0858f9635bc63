namespace App.Exporting.Events
{
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// The paths of a page drawn as a sheet with a folded corner: the shape itself comes from
    /// <see cref="FramePathBuilder"/>, under the names the page panels use.
    /// </summary>
    public static class PageShape
    {
        public enum PagePart
        {
            /// <summary>The sheet (the frame's body).</summary>
            Outline,

            /// <summary>The folded corner (the frame's tab).</summary>
            Marker,

            /// <summary>The text lines drawn on the sheet (the frame's overlay).</summary>
            TextArea,
        }

        public static GraphicsPath CreatePath(int width, int height, Padding padding, PagePart part)
        {
            FramePathBuilder.FramePart framePart;
            switch (part)
            {
                case PagePart.Marker:
                    framePart = FramePathBuilder.FramePart.Tab;
                    break;
                case PagePart.TextArea:
                    framePart = FramePathBuilder.FramePart.Overlay;
                    break;
                default:
                    framePart = FramePathBuilder.FramePart.Body;
                    break;
            }
            return FramePathBuilder.CreatePath(width, height, padding, framePart);
        }
    }
}
