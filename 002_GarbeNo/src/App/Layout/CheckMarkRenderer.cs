/*
 * Draws the mark for a checked or indeterminate box into a shape collection; an off state adds
 * nothing. Indeterminate marks are gray and checked ones use the widget's font color. Check,
 * circle, diamond, square and star draw a centered ZapfDingbats glyph from GetGlyph, inset by a
 * margin that grows with a visible border. Every other appearance draws two crossing diagonal
 * lines.
 */
namespace App.Layout
{
	using TallComponents.PDF.Colors;
	using TallComponents.PDF.Fonts;
	using TallComponents.PDF.Pens;
	using TallComponents.PDF.Shapes;

	using GarbeNo.PDFMergician.Core;

	using App.Strings;

	using BorderStyle = TallComponents.PDF.Annotations.BorderStyle;
	using CheckState = TallComponents.PDF.Forms.Fields.CheckState;
	using HorizontalAlignment = TallComponents.PDF.HorizontalAlignment;

	internal sealed class CheckMarkRenderer
	{
		internal static void DrawCheckMark(ShapeCollection shapes, Widget widget, CheckState state, CheckMarkAppearance appearance)
		{
			if (state == CheckState.On || state == CheckState.Indeterminate)
			{
				Color color = null;
				if (state == CheckState.Indeterminate)
				{
					color = (Color)System.Drawing.Color.Gray;
				}
				else
				{
					color = widget.FontColor;
				}

				switch (appearance)
				{
					case CheckMarkAppearance.Check:
					case CheckMarkAppearance.Circle:
					case CheckMarkAppearance.Diamond:
					case CheckMarkAppearance.Square:
					case CheckMarkAppearance.Star:
						// The margin stays zero when either side is 6 points or less, so a tiny
						// box gives its whole area to the glyph. A beveled or inset border counts
						// twice; border width 1 gives a margin of 1+1+1 = 3.
						double margin = 0d;
						if (shapes.Height > 6d && shapes.Width > 6d)
						{
							margin = 1d;
							if (!(widget.BorderColor is TransparentColor))
							{
								margin += widget.BorderWidth;
								if (widget.BorderStyle == BorderStyle.Beveled || widget.BorderStyle == BorderStyle.Inset)
								{
									margin += widget.BorderWidth;
								}
							}
						}

						MultilineTextShape textShape = new MultilineTextShape();
						textShape.X = margin;
						// Y starts at the collection height minus the margin, and the box is
						// 2×margin smaller than the collection each way.
						textShape.Y = shapes.Height - margin;
						textShape.Width = shapes.Width - 2d * margin;
						textShape.Height = shapes.Height - 2d * margin;
						textShape.HorizontalAlignment = HorizontalAlignment.Center;
						textShape.MaxFontSize = 72d;

						Fragment fragment = new Fragment(GetGlyph(appearance), Font.ZapfDingbats, 0d);
						fragment.TextColor = color;
						textShape.Fragments.Add(fragment);

						// Lowers Y by half the unused height, then shrinks the height to the
						// measured value, which centers the glyph vertically. For a box 20 high
						// with a measured height of 12, Y drops by 4.
						double measuredHeight = textShape.MeasuredHeight;
						textShape.Y -= (textShape.Height - measuredHeight) / 2d;
						textShape.Height = measuredHeight;
						shapes.Add(textShape);
						break;

					default:
						// Here the base inset of 1 always applies, and the 6-point size check
						// gates only the second border width for beveled and inset styles.
						double inset = 1d;
						if (!(widget.BorderColor is TransparentColor))
						{
							inset += widget.BorderWidth;
							if (widget.BorderStyle == BorderStyle.Beveled || widget.BorderStyle == BorderStyle.Inset)
							{
								if (shapes.Height > 6d && shapes.Width > 6d)
								{
									inset += widget.BorderWidth;
								}
							}
						}

						// The first line runs from (inset, inset) to the opposite corner, and the
						// second joins the other two corners.
						LineShape line = new LineShape(inset, inset, shapes.Width - inset, shapes.Height - inset, new Pen(color));
						shapes.Add(line);
						line = new LineShape(inset, shapes.Height - inset, shapes.Width - inset, inset, new Pen(color));
						shapes.Add(line);
						break;
				}
			}
		}

		/// <summary>
		/// Maps each appearance to its glyph text from the string tables; an appearance without a
		/// case returns null.
		/// </summary>
		private static string GetGlyph(CheckMarkAppearance appearance)
		{
			string glyph = null;
			switch (appearance)
			{
				case CheckMarkAppearance.Check:
					glyph = StringTable.GetString(1622650363);
					break;
				case CheckMarkAppearance.Circle:
					glyph = StringDecryptor.DecodeString(1622650353);
					break;
				case CheckMarkAppearance.Cross:
					glyph = StringDecoder4.GetString(1622650255);
					break;
				case CheckMarkAppearance.Diamond:
					glyph = StringLookup.GetString(1622650246);
					break;
				case CheckMarkAppearance.Square:
					glyph = StringDecoder3.DecodeString(1622650363);
					break;
				case CheckMarkAppearance.Star:
					glyph = StringTable.GetString(1622650364);
					break;
			}
			return glyph;
		}
	}
}
