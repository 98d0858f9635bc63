/*
 * Widget for interleaved 2-of-5 barcodes that adds no state and only routes construction to
 * BarcodeWidget: blank, as a copy, or from an existing PDF widget.
 */
using TallComponents.PDF.Forms.Fields.Barcodes;
using TallComponents.PDF.Shapes.Barcodes;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Barcode2of5InterleavedWidget class.
	/// </summary>
	public sealed class Barcode2of5InterleavedWidget : BarcodeWidget
	{
        /// <summary>
        /// Creates a new Barcode2of5InterleavedWidget instance.
        /// </summary>
		public Barcode2of5InterleavedWidget()
		{
		}

		internal Barcode2of5InterleavedWidget(Barcode2of5InterleavedWidget source)
			: base(source)
		{
		}

        internal Barcode2of5InterleavedWidget(TallComponents.PDF.Annotations.Widgets.Widget widget)
            : base(widget)
		{
		}
	}
}
