using System;
using TallComponents.PDF.Fonts;
using TallComponents.PDF.Pens;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// What drawing a flattened widget needs: the widget, its field, the font and the border pen.
	/// </summary>
	internal sealed class WidgetContext
	{
		/// <summary>
		/// The font family of flattened text.
		/// </summary>
		internal const string DefaultFontFamily = "Helvetica";

		private readonly Widget widget;
		private readonly StandardField field;
		private Font font;

		internal WidgetContext(Widget widget, StandardField field)
		{
			this.widget = widget;
			this.field = field;
		}

		internal Widget Widget
		{
			get { return widget; }
		}

		internal StandardField Field
		{
			get { return field; }
		}

		internal double Width
		{
			get { return widget.Width; }
		}

		internal double Height
		{
			get { return widget.Height; }
		}

		/// <summary>
		/// The widget's rotation as the nearest quarter turn, counter-clockwise: 0, 90, 180 or 270.
		/// </summary>
		internal int QuarterTurns
		{
			get { return ToQuarterTurns(widget.Orientation); }
		}

		internal static int ToQuarterTurns(int degrees)
		{
			int turns = (int)Math.Round(degrees / 90d) % 4;
			return (turns < 0 ? turns + 4 : turns) * 90;
		}

		internal Font Font
		{
			get
			{
				if (font == null)
				{
					font = Fonts.Default.GetFont(DefaultFontFamily);
				}
				return font;
			}
		}

		/// <summary>
		/// The pen of the border, or null when the widget has none.
		/// </summary>
		internal Pen BorderPen
		{
			get
			{
				if (widget.BorderWidth <= 0 || widget.BorderColor is TallComponents.PDF.Colors.TransparentColor)
				{
					return null;
				}
				Pen pen = new Pen(widget.BorderColor);
				pen.Width = widget.BorderWidth;
				return pen;
			}
		}
	}
}
