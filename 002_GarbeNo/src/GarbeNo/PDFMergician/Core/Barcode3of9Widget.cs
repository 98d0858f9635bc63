using TallComponents.PDF.Forms.Fields.Barcodes;
using TallComponents.PDF.Shapes.Barcodes;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Barcode3of9Widget class.
	/// </summary>
	public sealed class Barcode3of9Widget : BarcodeWidget
	{
        /// <summary>
        /// Creates a new Barcode3of9Widget instance.
        /// </summary>
		public Barcode3of9Widget()
		{
		}

		/// <summary>
		/// Copy constructor; all state lives in the base widget.
		/// </summary>
		internal Barcode3of9Widget(Barcode3of9Widget source)
			: base(source)
		{
		}

        /// <summary>
        /// Wraps a widget read from an existing PDF.
        /// </summary>
        internal Barcode3of9Widget(TallComponents.PDF.Annotations.Widgets.Widget widget)
            : base(widget)
		{
		}
	}
}
