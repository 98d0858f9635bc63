/*
 * A rectangle tool whose pointer positions are clamped to the design surface. When images are
 * shown and snapping is enabled, the positions are also snapped against the surface's children.
 */
using System;
using System.Drawing;
using App.Editors;
using App.Exporting.Events;
using App.Exporting.Paths;
using Controls;
using Handlers;
using Visuals;

namespace App.SyntaxHighlighting
{
    internal sealed class SnapBoundedTool : RectangleTool
    {
        private readonly DesignSurface _surface;

        internal SnapBoundedTool(DesignSurface surface, ControlHost host, IInputFilter next) : base(host, next)
        {
            _surface = surface;
        }

        protected override Point ClampPointer(Point point)
        {
            Size size = _surface.Size;
            // Clamps to the range 0 to Width - 1. On a surface 200 wide, x = 250 becomes 199 and x
            // = -5 becomes 0. A zero-size surface clamps every coordinate to 0.
            point.X = Math.Max(0, Math.Min(point.X, size.Width - 1));
            point.Y = Math.Max(0, Math.Min(point.Y, size.Height - 1));
            return point;
        }

        protected override Point ApplySnapping(Point point)
        {
            if (ViewOptions.Instance.ShowImages && SnapEnabled)
            {
                SharedEdgeDrawer.Snap(ref point, _surface.Children);
            }
            return point;
        }
    }
}
