/*
 * Finds the largest common fragment font size at which a list of multiline shapes stacks within a
 * height. FitFontSize probes 12 points, brackets by halving or doubling through Fits, then
 * bisects. Fits changes the shapes while measuring, so whichever size was set last stays on them.
 * TrimText cuts leading and trailing characters across fragment and shape boundaries, and
 * CreateContainer returns a top-docked collection.
 */
namespace App.TextFitting
{
	using System.Collections.Generic;

	using TallComponents.PDF.Shapes;

	internal sealed partial class MultilineFitStrategy : FitStrategyBase
	{
		private static void FitFontSize(List<MultilineTextShape> shapes, double maxHeight)
		{
			double low = 12d;
			SetFontSize(shapes, low);
			double height = GetTotalHeight(shapes);
			// A zero height means there is no text to measure, so no size can be bracketed.
			if (height == maxHeight || height == 0d)
			{
				return;
			}

			// The bracket keeps low fitting and high too large. A height of 30 against a maximum
			// of 20 at 12 points tests 6, then 3, until one fits.
			double high;
			if (height > maxHeight)
			{
				high = low;
				low /= 2d;
				while (!Fits(shapes, low, maxHeight))
				{
					high = low;
					low /= 2d;
				}
			}
			else
			{
				high = low * 2d;
				while (Fits(shapes, high, maxHeight))
				{
					low = high;
					high *= 2d;
				}
			}

			// Stops once the bracket is under 0.1 points. Low is set again afterwards because the
			// last Fits call may have left a too-large middle size on the shapes.
			while (high - low >= 0.1)
			{
				double middle = low + (high - low) / 2d;
				if (Fits(shapes, middle, maxHeight))
				{
					low = middle;
				}
				else
				{
					high = middle;
				}
			}

			SetFontSize(shapes, low);
		}

		private static bool Fits(List<MultilineTextShape> shapes, double fontSize, double maxHeight)
		{
			SetFontSize(shapes, fontSize);
			double height = GetTotalHeight(shapes);
			return height <= maxHeight;
		}

		private static double GetTotalHeight(List<MultilineTextShape> shapes)
		{
			double height = 0d;
			foreach (MultilineTextShape shape in shapes)
			{
				height += shape.MeasuredHeight;
			}
			return height;
		}

		private static void SetFontSize(List<MultilineTextShape> shapes, double fontSize)
		{
			foreach (MultilineTextShape shape in shapes)
			{
				foreach (Fragment fragment in shape.Fragments)
				{
					fragment.FontSize = fontSize;
				}
			}
		}

		internal static Shape CreateContainer(double height)
		{
			ShapeCollection container = new ShapeCollection();
			container.Height = height;
			container.Dock = DockStyle.Top;
			return container;
		}

		private static void TrimText(List<MultilineTextShape> shapes, int skip, int maxLength)
		{
			// A shape emptied by skipping is dropped and skipping continues into the next shape; a
			// partly trimmed shape ends the skip.
			while (skip > 0)
			{
				if (shapes.Count == 0)
				{
					return;
				}
				MultilineTextShape first = shapes[0];
				skip -= RemoveLeadingText(first, skip);
				if (first.Fragments.Count == 0)
				{
					shapes.RemoveAt(0);
				}
				else
				{
					skip = 0;
				}
			}

			// A maxLength of zero or less disables trailing trimming. Whole trailing fragments are
			// removed first, then the last one is cut; an excess of 3 on "Hello" leaves "He".
			if (maxLength > 0)
			{
				int excess;
				while ((excess = GetTextLength(shapes) - maxLength) > 0)
				{
					MultilineTextShape last = shapes[shapes.Count - 1];
					if (last.Fragments.Count == 0)
					{
						shapes.RemoveAt(shapes.Count - 1);
						continue;
					}
					Fragment fragment = last.Fragments[last.Fragments.Count - 1];
					string text = fragment.Text;
					int length = text == null ? 0 : text.Length;
					if (length <= excess)
					{
						last.Fragments.RemoveAt(last.Fragments.Count - 1);
					}
					else
					{
						fragment.Text = fragment.Text.Substring(0, length - excess);
					}
				}
			}
		}

		private static int RemoveLeadingText(MultilineTextShape shape, int count)
		{
			int removed = 0;
			for (int i = 0; count > 0 && i < shape.Fragments.Count; i++)
			{
				Fragment fragment = shape.Fragments[i];
				string text = fragment.Text;
				int length = text == null ? 0 : text.Length;
				if (count >= length)
				{
					count -= length;
					removed += length;
					shape.Fragments.RemoveAt(i);
					// Steps back after a removal so the fragment that moved into index i is not
					// skipped.
					i--;
				}
				else
				{
					fragment.Text = SubstringHelper.Slice(text, count, 0);
					removed += count;
					count = 0;
				}
			}
			return removed;
		}

		private static int GetTextLength(List<MultilineTextShape> shapes)
		{
			int length = 0;
			string text;
			foreach (MultilineTextShape shape in shapes)
			{
				foreach (Fragment fragment in shape.Fragments)
				{
					text = fragment.Text;
					length += text == null ? 0 : text.Length;
				}
			}
			return length;
		}
	}
}
