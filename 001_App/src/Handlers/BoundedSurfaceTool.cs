/*
 * A surface tool whose only change is to clamp points to the design surface, from 0 to one less
 * than its width and height.
 */
using System;
using System.Drawing;
using App.Exporting.Paths;
using Visuals;

namespace Handlers
{
    internal sealed class BoundedSurfaceTool : SurfaceTool
    {
        private readonly DesignSurface _surface;

        internal BoundedSurfaceTool(DesignSurface surface, IInputFilter next) : base(surface, next)
        {
            _surface = surface;
        }

        protected override Point ClampPoint(Point point)
        {
            Size size = _surface.Size;
            point.X = Math.Max(0, Math.Min(point.X, size.Width - 1));
            point.Y = Math.Max(0, Math.Min(point.Y, size.Height - 1));
            return point;
        }
    }
}
