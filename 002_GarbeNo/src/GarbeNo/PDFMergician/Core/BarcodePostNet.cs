using System;
using Barcodes;
using Rendering;
using SmtpMail;
using TallComponents.PDF.Forms.Fields.Barcodes;
using TallComponents.PDF.Shapes;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// BarcodePostNet class.
	/// </summary>
	public sealed class BarcodePostNet : Barcode
	{
		/// <summary>
		/// Creates a new PostNetBarcode instance.
		/// </summary>
		public BarcodePostNet()
		{
		}

		/// <summary>
		/// Copy constructor; the base class copies all state.
		/// </summary>
		internal BarcodePostNet(BarcodePostNet source)
			: base(source)
		{
		}

		/// <summary>
		/// Creates a new BarcodePostNet instance
		/// </summary>
		/// <param name="name">PostNet name</param>
		public BarcodePostNet(string name)
			: base(name)
		{
		}

		/// <summary>
		/// Gets the default name of the barcode
		/// </summary>
		/// <value>The default name</value>
		public override string DefaultName
		{
			get
			{
				return ResourceStrings.BarcodePostNetName;
			}
		}

		/// <summary>
		/// Gets whether barcode supports text location
		/// </summary>
		/// <value>true if barcode support text location; false otherwise</value>
		public override bool SupportsTextLocation
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets whether barcode supports a border
		/// </summary>
		/// <value>true if barcode support a border; false otherwise</value>
		public override bool SupportsBorder
		{
			get
			{
				return false;
			}
		}

		protected override Widget CreateWidget()
		{
			return new BarcodePostNetWidget();
		}

		/// <summary>
		/// Always throws, so this barcode cannot be created from an existing PDF widget.
		/// </summary>
		protected override BarcodeWidget CreateWidget(TallComponents.PDF.Annotations.Widgets.Widget source)
		{
			throw new NotSupportedException(NotSupportedType);
		}

		protected override Shape CreateShape(string data, BarcodeField templateField, double width, double height)
		{
			// Size goes into the constructor; the data is assigned as a zip code.
			PostnetBarcode shape = new PostnetBarcode(width, height);
            //set the data
			shape.ZipCode = data;
			// Overflowing or unsupported data is logged as a warning instead of stopping the
			// merge.
			shape.AddOverflowHandler(new EventHandler<WarningEventArgs>(HandleUnsupportedBarcodeDataType));
			return shape;
		}

		private void HandleUnsupportedBarcodeDataType(object sender, WarningEventArgs e)
		{
            Log(Severity.Warning, string.Format(NotSupportedType, this.Name));
		}
	}
}
