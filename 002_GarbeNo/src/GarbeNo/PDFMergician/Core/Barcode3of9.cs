/*
 * Adapts the 3-of-9 barcode kind to the Barcode base in the same way as the other barcode kinds.
 * It provides a resource-string default name, widget factories for new and imported widgets, and a
 * shape factory. That factory sizes the shape and copies checksum, data length and wide-to-narrow
 * ratio from the template field when it is a Code3of9BarcodeField.
 */
using System.Xml.Serialization;
using App.TextFitting;
using Rendering;
using TallComponents.PDF.Forms.Fields.Barcodes;
using TallComponents.PDF.Shapes;
using TallComponents.PDF.Shapes.Barcodes;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
    /// Barcode3of9 class.
	/// </summary>
	[TargetType(typeof(Code3of9BarcodeField))]
	public sealed class Barcode3of9 : Barcode
	{
		/// <summary>
		/// Creates a new Barcode3of9 instance.
		/// </summary>
		public Barcode3of9()
		{
		}

		internal Barcode3of9(Barcode3of9 source)
			: base(source)
		{
		}

        public Barcode3of9(string name)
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
				return ResourceStrings.Barcode3of9Name;
			}
		}

		protected override Widget CreateWidget()
		{
			return new Barcode3of9Widget();
		}

		protected override BarcodeWidget CreateWidget(TallComponents.PDF.Annotations.Widgets.Widget source)
		{
			return new Barcode3of9Widget(source);
		}

		protected override Shape CreateShape(string data, BarcodeField templateField, double width, double height)
		{
			// The cast comes before the shape is built, but its settings are used only if the
			// template really is a Code3of9BarcodeField.
			var bcf = templateField as Code3of9BarcodeField;

			Code3of9BarcodeShape shape = new Code3of9BarcodeShape(data);
            shape.Width = width;
            shape.Height = height;
			if (null != bcf)
			{
				shape.Checksum = bcf.Checksum;
				shape.DataLength = bcf.DataLength;
				shape.WideNarrowRatio = bcf.WideNarrowRatio;
			}

			return shape;
		}
	}
}
