/*
 * Common base for barcode widgets. The XmlInclude list lets XmlSerializer write and read each
 * concrete widget type through this base type, so any new barcode widget must be listed here too.
 */
using System.Xml.Serialization;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// BarcodeWidget class.
	/// </summary>
	[
	XmlInclude(typeof(Barcode128Widget)),
	XmlInclude(typeof(BarcodePostNetWidget)),
	XmlInclude(typeof(BarcodeOneCodeWidget)),
	XmlInclude(typeof(Barcode3of9Widget)),
	XmlInclude(typeof(BarcodePDF417Widget)),
	XmlInclude(typeof(Barcode2of5InterleavedWidget)),
	]
	public abstract class BarcodeWidget : Widget
	{
		protected BarcodeWidget()
		{
		}

		protected BarcodeWidget(BarcodeWidget source)
			: base(source)
		{
		}

        internal BarcodeWidget(TallComponents.PDF.Annotations.Widgets.Widget widget)
            : base(widget)
		{
		}
	}
}
