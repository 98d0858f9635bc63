using TallComponents.PDF.Forms.Fields.Barcodes;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// BarcodeOneCodeWidget class.
	/// </summary>
	public sealed class BarcodeOneCodeWidget : BarcodeWidget
	{
        /// <summary>
        /// Creates a new BarcodeOneCodeWidget instance.
        /// </summary>
		public BarcodeOneCodeWidget()
		{
		}

		/// <summary>
		/// Copy constructor; the base widget copies all state.
		/// </summary>
		internal BarcodeOneCodeWidget(BarcodeOneCodeWidget source)
			: base(source)
		{
		}
	}
}
