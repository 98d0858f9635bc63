/*
 * Contracts linking merge nodes to page layers and form fields: IPageLayers groups a page's
 * content and field layers, IFieldMerger finds fields and the layers behind a widget, and
 * ILayerContext registers, resolves and binds merge nodes against a target document.
 */
using App.TextFitting;
using GarbeNo.PDFMergician.Core;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Forms.Fields;
using Field = TallComponents.PDF.Forms.Fields.Field;
using Widget = TallComponents.PDF.Annotations.Widgets.Widget;

namespace Bindings
{
    internal delegate void ContentHandler<T>(OutputDocument document, T data);

    internal interface IPageLayers
    {
        IContentLayer ContentLayer { get; }

        IFieldLayer FieldLayer { get; }

        ItemCollection Layers { get; }

        IPageLayers Copy();

        PdfDocument GetDocument();

        TallComponents.PDF.Page GetPage(PdfDocument document, bool create);

        void Reset();
    }

    /// <summary>
    /// Through ISynchronizableFieldContainerNode, implementers also provide Compare.
    /// </summary>
    internal interface IFieldMerger : ISynchronizableFieldContainerNode
    {
        Field GetField(string name);

        Field FindField(string name);

        IPageLayers GetLayer(Widget widget);

        /// <summary>
        /// The handler is given a TemplateNode together with the data.
        /// </summary>
        void Visit<T>(TemplateFixupHandler<T> handler, T data);
    }

    /// <summary>
    /// Content is zero; Fields up to Overlay count up from it, and Underlay and Background count
    /// down.
    /// </summary>
    internal enum LayerOrder
    {
        Overlay = 3,
        ImposedPages = 2,
        Fields = 1,
        Content = 0,
        Underlay = -1,
        Background = -2
    }

    internal interface ILayerContext
    {
        TargetDocument TargetDocument { get; }

        void Register(MergeNode node, bool flag);

        TargetDocument Resolve(MergeNode node, IPageLayers layers);

        void Bind(MergeNode node, Field field);
    }
}
