using System;
using App.TextFitting;
using TallComponents.PDF.Forms.Fields.Barcodes;
using TallComponents.PDF.Shapes;

namespace GarbeNo.PDFMergician.Core
{
	public abstract partial class Barcode
	{
		/// <summary>
		/// Tells that a barcode kind cannot take the place of a template field.
		/// </summary>
		protected static string NotSupportedBarcodeType
		{
			get { return ResourceStrings.NotSupportedBarcodeType; }
		}

		/// <summary>
		/// Tells that the data of barcode field {0} cannot be drawn by its kind.
		/// </summary>
		protected static string NotSupportedType
		{
			get { return ResourceStrings.NotSupportedBarcodeData; }
		}

		/// <summary>
		/// Draws the barcode of the value into the widget's box on the layer: the bars, the text
		/// above, below, left or right of them when <see cref="TextLocation"/> asks for it, and the border.
		/// </summary>
		private void AddBarcode(IFieldLayer layer, BarcodeWidget widget, BarcodeField templateField, string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			WidgetContext widgetContext = new WidgetContext(widget, this);
			ShapeCollection box = FitStrategyBase.Create(layer, widgetContext, widget.Left, widget.Bottom);

			TextLocation location = SupportsTextLocation ? TextLocation : TextLocation.None;
			double textHeight = 0;
			TextShape text = null;
			if (location != TextLocation.None)
			{
				text = new TextShape();
				text.Text = value;
				text.Font = widgetContext.Font;
				text.FontSize = Math.Min(10d, widget.Height / 4d);
				text.TextColor = widget.FontColor;
				textHeight = text.MeasuredHeight;
				text.X = Math.Max(0d, (widget.Width - text.MeasuredWidth) / 2d);
			}

			bool embedded = location == TextLocation.AboveEmbedded || location == TextLocation.BelowEmbedded;
			// Left and right text stands beside the bars, centred in the box's height.
			bool beside = location == TextLocation.Left || location == TextLocation.Right;
			double textWidth = beside ? text.MeasuredWidth : 0;
			double barsHeight = embedded || beside ? widget.Height : widget.Height - textHeight;
			Shape bars = CreateShape(value, templateField, widget.Width - textWidth, barsHeight);
			bars.X = location == TextLocation.Left ? textWidth : 0;
			bars.Y = text != null && !embedded && !beside && location != TextLocation.Above ? textHeight : 0;
			box.Add(bars);

			if (text != null)
			{
				bool above = location == TextLocation.Above || location == TextLocation.AboveEmbedded;
				text.Y = above ? widget.Height : textHeight;
				if (beside)
				{
					text.X = location == TextLocation.Left ? 0 : widget.Width - textWidth;
					text.Y = (widget.Height + textHeight) / 2d;
				}
				if (embedded)
				{
					// The text is set on a white band cut out of the bars.
					box.Add(new RectangleShape(text.X, text.Y - textHeight, text.MeasuredWidth, textHeight, null,
						new TallComponents.PDF.Brushes.SolidBrush(TallComponents.PDF.Colors.RgbColor.White)));
				}
				box.Add(text);
			}

			layer.Add(box);
			if (SupportsBorder)
			{
				layer.Add(ShapeFactory.Create(layer, widgetContext, widget.Left, widget.Bottom));
			}
		}
	}
}
