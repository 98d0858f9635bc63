using System.Xml.Serialization;
using Rendering;
using TallComponents.PDF.Forms.Fields.Barcodes;
using TallComponents.PDF.Shapes;
using TallComponents.PDF.Shapes.Barcodes;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
    /// BarcodePDF417 class.
	/// </summary>
	public sealed class BarcodePDF417 : Barcode
	{
		/// <summary>
		/// Creates a new BarcodePDF417 instance.
		/// </summary>
		public BarcodePDF417()
		{
		}

		/// <summary>
		/// Copy constructor; the base class copies all state.
		/// </summary>
		internal BarcodePDF417(BarcodePDF417 source)
			: base(source)
		{
		}

		/// <summary>
		/// Creates a new BarcodePDF417 instance
		/// </summary>
		/// <param name="name">BarcodePDF417 name</param>
		public BarcodePDF417(string name)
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
				return ResourceStrings.BarcodePDF417Name;
			}
		}

		protected override Widget CreateWidget()
		{
			return new BarcodePDF417Widget();
		}

		protected override BarcodeWidget CreateWidget(TallComponents.PDF.Annotations.Widgets.Widget source)
		{
			return new BarcodePDF417Widget(source);
		}

		/// <summary>
		/// No template field settings are copied for this type; only the data and the size are
		/// used.
		/// </summary>
		protected override Shape CreateShape(string data, BarcodeField templateField, double width, double height)
		{
			PDF417BarcodeShape shape = new PDF417BarcodeShape(data);
            shape.Width = width;
            shape.Height = height;
			return shape;
		}
	}
}
