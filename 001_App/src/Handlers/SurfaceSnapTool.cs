/*
 * A snap tool tied to a design surface. It keeps its own reference to the surface and adds no
 * behaviour beyond the base tool.
 */
using App.Exporting.Paths;
using Visuals;

namespace Handlers
{
    internal sealed class SurfaceSnapTool : SnapTool
    {
        private readonly DesignSurface _surface;

        internal SurfaceSnapTool(DesignSurface surface, IInputFilter next) : base(surface, next)
        {
            _surface = surface;
        }
    }
}
