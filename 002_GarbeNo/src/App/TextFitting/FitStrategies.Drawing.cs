using System.Collections.Generic;
using GarbeNo.PDFMergician.Core;
using TallComponents.PDF.Shapes;

namespace App.TextFitting
{
	abstract partial class FitStrategyBase
	{
		/// <summary>
		/// The box of a flattened widget: a clipped shape collection of the widget's size with its
		/// bottom left at x, y, into which its content is drawn.
		/// </summary>
		internal static ShapeCollection Create(IFieldLayer layer, WidgetContext context, double x, double y)
		{
			ShapeCollection shapes = new ShapeCollection(context.Width, context.Height);
			shapes.X = x;
			shapes.Y = y;
			shapes.Clip = true;
			return shapes;
		}

		/// <summary>
		/// Adds the text to the box: wrapped and sized to fill the box when multi-line, else on one
		/// line sized to fit and centred vertically.
		/// </summary>
		internal static void AddText(ShapeCollection box, WidgetContext context, string text, bool multiLine)
		{
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			if (multiLine)
			{
				box.Add(MultilineFitStrategy.Fit(context, text, box.Width, box.Height));
			}
			else
			{
				box.Add(FontShrinkStrategy.Fit(context, text, box.Width, box.Height));
			}
		}
	}

	sealed partial class ShapeFactory
	{
		/// <summary>
		/// The border of a flattened widget, drawn with its bottom left at x, y; an empty shape
		/// when the widget has no border.
		/// </summary>
		internal static Shape Create(IFieldLayer layer, WidgetContext context, double x, double y)
		{
			ShapeCollection shapes = new ShapeCollection(context.Width, context.Height);
			shapes.X = x;
			shapes.Y = y;
			TallComponents.PDF.Pens.Pen pen = context.BorderPen;
			if (!IsNoPen(pen))
			{
				double inset = GetPenWidth(pen) / 2d;
				shapes.Add(new RectangleShape(inset, inset, context.Width - 2d * inset, context.Height - 2d * inset, pen, null));
			}
			return shapes;
		}
	}

	internal sealed partial class FontShrinkStrategy
	{
		/// <summary>
		/// Padding between the border and the text, in points.
		/// </summary>
		private const double Padding = 2d;

		/// <summary>
		/// One line of text sized to fill the box less its padding, centred across the line and
		/// turned by the widget's quarter turns.
		/// </summary>
		internal static TextShape Fit(WidgetContext context, string text, double width, double height)
		{
			TextShape shape = new TextShape();
			shape.Text = text;
			shape.Font = context.Font;
			shape.TextColor = context.Widget.FontColor;
			int turns = context.QuarterTurns;
			bool upright = turns == 0 || turns == 180;
			FitFontSize(shape, (upright ? width : height) - 2d * Padding, (upright ? height : width) - 2d * Padding);
			double across = shape.MeasuredHeight;
			// The shape turns clockwise about its top left corner, so a counter-clockwise turn is
			// negative; the corner is placed so that the turned line lies in the box.
			shape.Rotation = -turns;
			switch (turns)
			{
				case 90:
					shape.X = (width - across) / 2d;
					shape.Y = Padding;
					break;
				case 180:
					shape.X = width - Padding;
					shape.Y = (height - across) / 2d;
					break;
				case 270:
					shape.X = (width + across) / 2d;
					shape.Y = height - Padding;
					break;
				default:
					shape.X = Padding;
					shape.Y = (height + across) / 2d;
					break;
			}
			return shape;
		}
	}

	internal sealed partial class MultilineFitStrategy
	{
		private const double Padding = 2d;

		/// <summary>
		/// The text wrapped in the box less its padding, at the largest size that fits.
		/// </summary>
		internal static Shape Fit(WidgetContext context, string text, double width, double height)
		{
			MultilineTextShape shape = new MultilineTextShape();
			shape.X = Padding;
			shape.Y = height - Padding;
			shape.Width = width - 2d * Padding;
			// Measured in an open-ended box so the height of all the text counts.
			shape.Height = 100000d;
			shape.MaxFontSize = height;
			Fragment fragment = new Fragment(text, context.Font, 12d);
			fragment.TextColor = context.Widget.FontColor;
			shape.Fragments.Add(fragment);
			List<MultilineTextShape> shapes = new List<MultilineTextShape>();
			shapes.Add(shape);
			FitFontSize(shapes, height - 2d * Padding);
			shape.Height = height - 2d * Padding;
			return shape;
		}
	}
}
