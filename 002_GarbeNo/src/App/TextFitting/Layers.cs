/*
 * Declares the layer contracts for a PDF page: ILayerBase gives every layer shape enumeration,
 * page attachment, cloning and rendering, and the content and field layers extend it with page
 * geometry or form fields. Both derived interfaces repeat IEnumerable<Shape>, which ILayerBase
 * already brings.
 */
using System.Collections.Generic;
using Barcodes;
using GarbeNo.PDFMergician.Core;
using TallComponents.PDF.Shapes;
using VisualData = Barcodes.PageLayoutBase;

namespace App.TextFitting
{
    internal interface IContentLayer : IEnumerable<Shape>, ILayerBase
    {
        bool IsEmpty { get; }

        double Width { get; }

        double Height { get; }

        /// <summary>
        /// The five rectangles are the standard PDF page boundary boxes.
        /// </summary>
        TallComponents.PDF.Rectangle MediaBox { get; }

        TallComponents.PDF.Rectangle ArtBox { get; }

        TallComponents.PDF.Rectangle CropBox { get; }

        TallComponents.PDF.Rectangle BleedBox { get; }

        TallComponents.PDF.Rectangle TrimBox { get; }

        /// <summary>
        /// VisualData is the using alias for Barcodes.PageLayoutBase.
        /// </summary>
        VisualData VisualLayer { get; }

        void ShowBoundary(PageBoundary boundary);
    }

    internal interface ILayerBase : IEnumerable<Shape>
    {
        bool Static { get; }

        void Attach(TallComponents.PDF.Page page);

        /// <summary>
        /// This overload takes an ILayerBase and is distinct from object.Equals.
        /// </summary>
        bool Equals(ILayerBase other);

        void Apply(TargetDocument target);

        void Render(TallComponents.PDF.Page page, PdfDocument document);

        ILayerBase Clone();
    }

    internal interface IFieldLayer : IEnumerable<Shape>, ILayerBase
    {
        void Prepare(bool flatten, TargetDocument target);

        void Add(TallComponents.PDF.Annotations.Widgets.Widget widget);

        void Add(Shape shape);

        TallComponents.PDF.Forms.Fields.Field this[string name] { get; }

        void Merge(TargetDocument target, bool flatten);

        IEnumerable<TallComponents.PDF.Forms.Fields.ValueField> Values { get; }
    }
}
