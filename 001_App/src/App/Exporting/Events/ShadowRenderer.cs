/*
 * Paints a two-part frame, a body and a tab, onto a Graphics. Each part's outline comes from
 * FramePathBuilder.CreatePath using the caller's padding widened on every side. Each part is
 * filled with a linear gradient over the full width × height area, then both outlines are stroked
 * with a red pen. When dimmed, a light gray overlay is laid on top. Active and hot choose the
 * colors, and bold chooses the pen width. Smoothing is raised to high quality only for the
 * stroking and overlay, then put back.
 */
namespace App.Exporting.Events
{
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public static class ShadowRenderer
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", 
                Justification = "Does a lot of graphics for GUI stuff")]
        public static void DrawShadowedFrame(Graphics graphics, int width, int height, Padding padding, bool dimmed, bool bold, bool hot, bool active)
        {
            int frameWidth = width;
            int frameHeight = height;

            // Each side grows by 2, so a padding of (5, 5, 5, 5) reaches FramePathBuilder as (7,
            // 7, 7, 7); the same widened padding is used for all three paths.
            Padding framePadding = new Padding(padding.Left + 2, padding.Top + 2, padding.Right + 2, padding.Bottom + 2);

            // The gradient rectangle covers the whole area from the origin rather than a path's
            // own bounds, so body and tab share one coordinate span for their color ramps.
            RectangleF bounds = new RectangleF(0, 0, frameWidth, frameHeight);

            Color startColor = active ? Color.WhiteSmoke : Color.LightGray;

            if (hot)
            {
                // Hot lightens the base one step, and endColor is derived from the result, so the
                // whole body gradient shifts paler.
                startColor = ControlPaint.Light(startColor);
            }

            // With angle 0F the body gradient runs left to right, from startColor to a much
            // lighter tint of it.
            Color endColor = ControlPaint.LightLight(startColor);

            GraphicsPath bodyPath = FramePathBuilder.CreatePath(width, height, framePadding, FramePathBuilder.FramePart.Body);

            using (Brush bodyBrush = new LinearGradientBrush(bounds, startColor, endColor, 0F))
            {
                graphics.FillPath(bodyBrush, bodyPath);
            }

            GraphicsPath tabPath = FramePathBuilder.CreatePath(width, height, framePadding, FramePathBuilder.FramePart.Tab);

            startColor = active ? Color.Red : Color.Gray;

            endColor = ControlPaint.LightLight(startColor);

            // The 45-degree angle makes the tab's gradient run diagonally, unlike the horizontal
            // body gradient.
            using (Brush tabBrush = new LinearGradientBrush(bounds, startColor, endColor, 45))
            {
                graphics.FillPath(tabBrush, tabPath);
            }

            // The fills above use the caller's smoothing mode; only the outlines and the overlay
            // are drawn with HighQuality.
            SmoothingMode previousSmoothingMode = graphics.SmoothingMode;

            try
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;

                // Bold draws a 2-pixel outline, otherwise 1 pixel; both paths are stroked with the
                // same pen.
                using (Pen outlinePen = new Pen(Color.Red, bold ? 2 : 1))
                {
                    graphics.DrawPath(outlinePen, bodyPath);
                    graphics.DrawPath(outlinePen, tabPath);
                }

                if (dimmed)
                {
                    using (Brush overlayBrush = new SolidBrush(Color.LightGray))
                    {
                        // Filled last, so the overlay lies over the body, the tab and their
                        // outlines.
                        graphics.FillPath(overlayBrush, FramePathBuilder.CreatePath(width, height, framePadding, FramePathBuilder.FramePart.Overlay));
                    }
                }
            }
            finally
            {
                // Runs even if drawing throws, so the caller's Graphics keeps its original
                // smoothing mode.
                graphics.SmoothingMode = previousSmoothingMode;
            }
        }
    }
}
