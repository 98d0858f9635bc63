/*
 * A pointer tool that keeps pointer positions inside the design surface. When images are shown and
 * snapping is on, it snaps them to the targets returned by the base tool's GetSnapTargets.
 */
using System;
using System.Drawing;
using App.Editors;
using App.Exporting.Events;
using App.Exporting.Paths;
using Interaction;

namespace Handlers
{
    internal sealed class BoundedPointerTool : PointerTool
    {
        private readonly DesignSurface _surface;

        internal BoundedPointerTool(DesignSurface surface, IInputFilter next) : base(surface, next)
        {
            _surface = surface;
            KeepInside = true;
        }

        protected override Point ClampPointerPosition(Point point)
        {
            Size size = _surface.Size;
            // On a zero-size surface, Min yields -1 and Max lifts it back to 0, so every point
            // collapses to the origin.
            point.X = Math.Max(0, Math.Min(point.X, size.Width - 1));
            point.Y = Math.Max(0, Math.Min(point.Y, size.Height - 1));
            return point;
        }

        protected override Point ApplySnap(Point point)
        {
            if (ViewOptions.Instance.ShowImages && SnapEnabled)
            {
                SharedEdgeDrawer.Snap(ref point, GetSnapTargets());
            }
            return point;
        }
    }
}
