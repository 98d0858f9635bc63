/*
 * Supplies the interleaved 2-of-5 barcode kind to the shared Barcode base. It takes its default
 * name from a resource string and builds matching widgets, either new ones or ones wrapping an
 * imported PDF widget. It also turns merge data into a barcode shape sized to the given width and
 * height. When the template field is of the matching PDF type, its checksum, data length and
 * wide-to-narrow ratio are copied onto the shape; otherwise the shape keeps the library's own
 * settings.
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
    /// Barcode2of5Interleaved class.
	/// </summary>
	[TargetType(typeof(Code2of5InterleavedBarcodeField))]
	public sealed class Barcode2of5Interleaved : Barcode
	{
		/// <summary>
		/// Creates a new Barcode2of5Interleaved instance.
		/// </summary>
		public Barcode2of5Interleaved()
		{
		}

		/// <summary>
		/// This type adds no fields, so copying is left entirely to the base constructor.
		/// </summary>
		internal Barcode2of5Interleaved(Barcode2of5Interleaved source)
			: base(source)
		{
		}

		/// <summary>
		/// Creates a new Barcode2of5Interleaved instance
		/// </summary>
		/// <param name="name">Barcode2of5Interleaved name</param>
		public Barcode2of5Interleaved(string name)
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
				return ResourceStrings.Barcode2of5InterleavedName;
			}
		}

		protected override Widget CreateWidget()
		{
			return new Barcode2of5InterleavedWidget();
		}

		protected override BarcodeWidget CreateWidget(TallComponents.PDF.Annotations.Widgets.Widget source)
		{
			return new Barcode2of5InterleavedWidget(source);
		}

		protected override Shape CreateShape(string data, BarcodeField templateField, double width, double height)
		{
			Code2of5InterleavedBarcodeShape shape = new Code2of5InterleavedBarcodeShape(data);
            shape.Width = width;
            shape.Height = height;

			// The template may be null or another field type; the cast then gives null and the
			// settings copy below is skipped.
			var bcf = templateField as Code2of5InterleavedBarcodeField;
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
