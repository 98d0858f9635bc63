namespace App.Exporting.Events
{
    using System;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Builds the outlines of a page frame: a sheet with a folded top right corner, the folded
    /// corner itself, and the lines of text laid over the sheet.
    /// </summary>
    public static class FramePathBuilder
    {
        /// <summary>
        /// The parts of a frame.
        /// </summary>
        public enum FramePart
        {
            /// <summary>The sheet, less its folded corner.</summary>
            Body,

            /// <summary>The folded corner.</summary>
            Tab,

            /// <summary>The lines of text on the sheet.</summary>
            Overlay,
        }

        /// <summary>
        /// Creates the path of one part of a frame drawn in a width by height area, inset by the
        /// padding.
        /// </summary>
        public static GraphicsPath CreatePath(int width, int height, Padding padding, FramePart part)
        {
            float left = padding.Left;
            float top = padding.Top;
            float right = Math.Max(left + 1, width - padding.Right);
            float bottom = Math.Max(top + 1, height - padding.Bottom);
            // The fold takes a fifth of the shorter side.
            float fold = Math.Min(right - left, bottom - top) / 5F;

            GraphicsPath path = new GraphicsPath();
            switch (part)
            {
                case FramePart.Body:
                    path.AddPolygon(new System.Drawing.PointF[]
                    {
                        new System.Drawing.PointF(left, top),
                        new System.Drawing.PointF(right - fold, top),
                        new System.Drawing.PointF(right, top + fold),
                        new System.Drawing.PointF(right, bottom),
                        new System.Drawing.PointF(left, bottom),
                    });
                    break;
                case FramePart.Tab:
                    path.AddPolygon(new System.Drawing.PointF[]
                    {
                        new System.Drawing.PointF(right - fold, top),
                        new System.Drawing.PointF(right - fold, top + fold),
                        new System.Drawing.PointF(right, top + fold),
                    });
                    break;
                default:
                    // One line every fold / 2 from below the fold down to the last fold's height,
                    // each a third of that step high.
                    float step = Math.Max(fold / 2F, 3F);
                    for (float y = top + fold + step; y + step / 3F <= bottom - fold; y += step)
                    {
                        path.AddRectangle(new System.Drawing.RectangleF(left + fold / 2F, y, right - left - fold, step / 3F));
                    }
                    break;
            }
            return path;
        }
    }
}
