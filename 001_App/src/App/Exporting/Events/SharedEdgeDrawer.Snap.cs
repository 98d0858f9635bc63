namespace App.Exporting.Events
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using global::Controls;

    internal static partial class SharedEdgeDrawer
    {
        /// <summary>
        /// How near (in pixels) a point must come to an edge to snap to it.
        /// </summary>
        internal const int SnapDistance = 5;

        /// <summary>
        /// Moves the point onto the nearest left or right edge and the nearest top or bottom edge
        /// of the targets, each only when it is within <see cref="SnapDistance"/>.
        /// </summary>
        internal static void Snap(ref Point point, IEnumerable<Rectangle> targets)
        {
            int bestX = SnapDistance + 1;
            int bestY = SnapDistance + 1;
            int x = point.X;
            int y = point.Y;
            foreach (Rectangle target in targets)
            {
                foreach (int edge in new[] { target.Left, target.Right })
                {
                    int distance = Math.Abs(edge - point.X);
                    if (distance < bestX)
                    {
                        bestX = distance;
                        x = edge;
                    }
                }
                foreach (int edge in new[] { target.Top, target.Bottom })
                {
                    int distance = Math.Abs(edge - point.Y);
                    if (distance < bestY)
                    {
                        bestY = distance;
                        y = edge;
                    }
                }
            }
            point = new Point(x, y);
        }

        /// <summary>
        /// Snaps the point to the children of a surface.
        /// </summary>
        internal static void Snap(ref Point point, CompositeControl.ControlCollection children)
        {
            List<Rectangle> targets = new List<Rectangle>();
            foreach (ControlBase child in children)
            {
                if (child.Visible)
                {
                    targets.Add(children.GetBounds(child));
                }
            }
            Snap(ref point, targets);
        }

        /// <summary>
        /// Draws the edges the two rectangles share, each as long as both rectangles together.
        /// </summary>
        internal static void DrawAlignment(Graphics graphics, Pen pen, Rectangle first, Rectangle second)
        {
            DrawSharedEdges(graphics, pen, first, second);
        }
    }
}
