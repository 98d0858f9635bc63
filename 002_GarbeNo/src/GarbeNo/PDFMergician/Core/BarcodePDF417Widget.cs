using TallComponents.PDF.Forms.Fields.Barcodes;
using TallComponents.PDF.Shapes.Barcodes;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// BarcodePDF417Widget class.
	/// </summary>
	public sealed class BarcodePDF417Widget : BarcodeWidget
	{
        /// <summary>
        /// Creates a new BarcodePDF417Widget instance.
        /// </summary>
		public BarcodePDF417Widget()
		{
		}

		/// <summary>
		/// Copy constructor; all state lives in the base widget.
		/// </summary>
		internal BarcodePDF417Widget(BarcodePDF417Widget source)
			: base(source)
		{
		}

        /// <summary>
        /// Wraps a widget read from an existing PDF.
        /// </summary>
        internal BarcodePDF417Widget(TallComponents.PDF.Annotations.Widgets.Widget widget)
            : base(widget)
		{
		}
	}
}
