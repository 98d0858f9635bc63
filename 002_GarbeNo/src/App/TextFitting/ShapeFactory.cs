/*
 * Treats a pen as absent when it is null, has zero or negative width, or has a transparent color.
 */
using TallComponents.PDF.Pens;

namespace App.TextFitting
{
	sealed partial class ShapeFactory : FitStrategyBase
	{
		public ShapeFactory()
		{
		}

		static bool IsNoPen(Pen pen)
		{
			return pen == null || pen.Width <= 0 || pen.Color is TallComponents.PDF.Colors.TransparentColor;
		}
	}
}
