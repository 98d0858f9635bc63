using TallComponents.PDF.Forms.Fields.Barcodes;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// BarcodePostNetWidget class.
	/// </summary>
	public sealed class BarcodePostNetWidget : BarcodeWidget
	{
        /// <summary>
        /// Creates a new BarcodePostNetWidget instance.
        /// </summary>
		public BarcodePostNetWidget()
		{
		}

		/// <summary>
		/// Copy constructor; the base widget copies all state.
		/// </summary>
		internal BarcodePostNetWidget(BarcodePostNetWidget source)
			: base(source)
		{
		}
	}
}
