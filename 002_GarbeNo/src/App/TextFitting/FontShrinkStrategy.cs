/*
 * Sizes a shape's font to fill a box. It measures the text at size 10, then divides by the larger
 * of the width and height ratios. Ratios of 2 and 1.5 give size 5.
 */
namespace App.TextFitting
{
	using TallComponents.PDF.Shapes;

	internal sealed partial class FontShrinkStrategy : FitStrategyBase
	{
		private static void FitFontSize(TextShape shape, double width, double height)
		{
			shape.FontSize = 10d;
			double widthRatio = shape.MeasuredWidth / width;
			double heightRatio = shape.MeasuredHeight / height;
			if (widthRatio > heightRatio)
			{
				shape.FontSize = shape.FontSize / widthRatio;
				return;
			}
			shape.FontSize = shape.FontSize / heightRatio;
		}
	}
}
