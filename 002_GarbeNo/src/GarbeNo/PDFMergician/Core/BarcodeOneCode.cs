using System;
using Barcodes;
using Rendering;
using SmtpMail;
using TallComponents.PDF.Forms.Fields.Barcodes;
using TallComponents.PDF.Shapes;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
    /// BarcodeOneCode class.
	/// </summary>
	public sealed class BarcodeOneCode : Barcode
	{
		/// <summary>
		/// Creates a new BarcodeOneCode instance.
		/// </summary>
		public BarcodeOneCode()
		{
		}

		/// <summary>
		/// Copy constructor; the base class copies all state.
		/// </summary>
		internal BarcodeOneCode(BarcodeOneCode source)
			: base(source)
		{
		}

		/// <summary>
		/// Creates a new BarcodeOneCode instance
		/// </summary>
		/// <param name="name">BarcodeOneCode name</param>
		public BarcodeOneCode(string name)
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
				return ResourceStrings.BarcodeOneCodeName;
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

		/// <summary>
		/// Only new widgets can be created; a widget cannot be built from an existing PDF widget of
		/// this type.
		/// </summary>
		protected override Widget CreateWidget()
		{
			return new BarcodeOneCodeWidget();
		}

		/// <summary>
		/// Always throws, so this barcode cannot be taken over from a widget in an existing
		/// template.
		/// </summary>
		protected override BarcodeWidget CreateWidget(TallComponents.PDF.Annotations.Widgets.Widget source)
		{
			throw new NotSupportedException(NotSupportedBarcodeType);
		}

		protected override Shape CreateShape(string data, BarcodeField templateField, double width, double height)
		{
			// Width and height go into the constructor here, unlike the other barcode shapes,
			// which set them afterwards.
			OneCodeBarcodeShape shape = new OneCodeBarcodeShape(width, height);
			shape.ZipCode = data;
			// Data the shape cannot encode raises a warning event; it is logged against this
			// node's name rather than failing the merge.
			shape.AddOverflowHandler(new EventHandler<WarningEventArgs>(HandleUnsupportedBarcodeDataType));
			return shape;
		}

		private void HandleUnsupportedBarcodeDataType(object sender, WarningEventArgs e)
		{
            Log(Severity.Warning, string.Format(NotSupportedType, this.Name));
		}
	}
}
