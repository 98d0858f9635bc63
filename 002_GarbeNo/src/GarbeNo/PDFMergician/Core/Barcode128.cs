using System;
using GarbeNo.PDFMergician.Expressions;
using TallComponents.PDF.Forms.Fields.Barcodes;
using TallComponents.PDF.Layout;
using TallComponents.PDF.Shapes;
using TallComponents.PDF.Shapes.Barcodes;
using App.TextFitting;
using Bindings;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>Describes a Code128 barcode.</summary>
    [TargetType(typeof(TallComponents.PDF.Forms.Fields.Barcodes.Code128BarcodeField))]
    public sealed class Barcode128 : Barcode
    {
        /// <summary>Constructs an empty barcode.</summary>
        public Barcode128()
            : base()
        { }

        /// <summary>Constructs a copy of barcode 128.</summary>
        /// <param name="other">The other instance.</param>
        internal Barcode128(Barcode128 other)
            : base(other)
        { }

        /// <summary>Constructs an instance from a name.</summary>
        /// <param name="name">The name of the barcode.</param>
        public Barcode128(String name)
            : base(name)
        { }

        /// <summary>Gets the default name of the object.</summary>
        public override String DefaultName
        {
            get { return ResourceStrings.Code128BarcodeField; }
        }

        // Inherit documentation from base
        protected override Widget CreateWidget()
        {
            // Used when there is no template widget to copy from.
            return new Barcode128Widget();
        }

        // Inherit documentation from base
        protected override BarcodeWidget CreateWidget(TallComponents.PDF.Annotations.Widgets.Widget source)
        {
            return new Barcode128Widget(source);
        }

        // Inherit documentation from base
        protected override Shape CreateShape(String data, BarcodeField templateField, double width, double height)
        {
            // Width and height come from the caller, not from the template.
            Code128BarcodeShape shape = new Code128BarcodeShape(data);
            shape.Width = width;
            shape.Height = height;

            // DataLength is copied only when the template is a Code 128 field; otherwise the shape
            // keeps its own default.
            Code128BarcodeField template = templateField as Code128BarcodeField;
            if (template != null)
            {
                shape.DataLength = template.DataLength;
            }

            return shape;
        }
    }
}
