/*
 * Draws a line along each edge of the first rectangle that lines up with a parallel edge of the
 * second, stretched across the two rectangles' union.
 */
namespace App.Exporting.Events
{
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    internal static partial class SharedEdgeDrawer
    {
        private static void DrawSharedEdges(Graphics graphics, Pen pen, Rectangle first, Rectangle second)
        {
            // Example: first (0,0,10,10) and second (10,0,10,20). Right 10 matches second.Left,
            // giving x=10 from y 0 to 20. Top 0 matches second.Top, giving y=0 from x 0 to 20.
            Rectangle union = Rectangle.Union(first, second);

            // Left
            if (first.Left == second.Left || first.Left == second.Right)
            {
                graphics.DrawLine(pen, first.Left, union.Top, first.Left, union.Bottom);
            }

            // Right
            if (first.Right == second.Left || first.Right == second.Right)
            {
                // Right
                graphics.DrawLine(pen, first.Right, union.Top, first.Right, union.Bottom);
            }

            // Top
            if (first.Top == second.Top || first.Top == second.Bottom)
            {
                // Top
                graphics.DrawLine(pen, union.Left, first.Top, union.Right, first.Top);
            }

            // Bottom
            if (first.Bottom == second.Top || first.Bottom == second.Bottom)
            {
                // Bottom
                graphics.DrawLine(pen, union.Left, first.Bottom, union.Right, first.Bottom);
            }
        }
    }
}
