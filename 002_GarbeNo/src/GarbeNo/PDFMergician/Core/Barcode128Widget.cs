using GarbeNo.PDFMergician.Expressions;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields.Barcodes;
using TallComponents.PDF.Layout;
using TallComponents.PDF.Shapes;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>Class that describes a barcode above a field.</summary>
    public sealed class Barcode128Widget : BarcodeWidget
    {
        /// <summary>Constructs an empty barcode above field.</summary>
        public Barcode128Widget()
            : base()
        { }

        /// <summary>Constructs a copy of barcode above field.</summary>
		/// <param name="other">The other instance.</param>
        internal Barcode128Widget(Barcode128Widget other)
            : base(other)
        { }

        /// <summary>Constructs an instance from an underlying PDF .NET widget.</summary>
        /// <param name="widget">The underlying widget.</param>
        internal Barcode128Widget(TallComponents.PDF.Annotations.Widgets.Widget widget)
            : base(widget)
        { }
    }
}
