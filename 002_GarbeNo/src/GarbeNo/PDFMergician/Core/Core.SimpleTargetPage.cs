/*
 * Wraps one source PDF page as a set of merge layers: a content layer and a field layer, both
 * built over the same library page and kept in one ordered collection. A copy shares the page but
 * gets its own layer collection. GetPage clones the page into whatever target document the caller
 * passes in.
 */
using TallComponents.PDF;
using App.TextFitting;
using Bindings;

namespace GarbeNo.PDFMergician.Core
{
    public sealed class SimpleTargetPage : IPageLayers
    {
        private readonly TallComponents.PDF.Page _page;
        private readonly ContentLayer _contentLayer;
        private readonly FieldLayer _fieldLayer;
        private readonly ItemCollection _layers;

        internal SimpleTargetPage(TallComponents.PDF.Page page)
        {
            _page = page;
            _contentLayer = new ContentLayer(page);
            _fieldLayer = new FieldLayer(page);
            _layers = new ItemCollection();
            // Both layers are registered here with their layer order, and the copy constructor
            // later looks them up again by position.
            _layers.Add(_contentLayer, LayerOrder.Content, true);
            _layers.Add(_fieldLayer, LayerOrder.Fields, true);
        }

        private SimpleTargetPage(SimpleTargetPage original)
        {
            _page = original._page;
            _layers = new ItemCollection(original._layers);
            // Finds where each of the original's layers sits in the original collection and takes
            // the item at that same position in the new collection. This only works if the copied
            // collection keeps the original order.
            _contentLayer = (ContentLayer)_layers[original._layers.IndexOfKey(original._contentLayer)];
            _fieldLayer = (FieldLayer)_layers[original._layers.IndexOfKey(original._fieldLayer)];
        }

        IPageLayers IPageLayers.Copy()
        {
            return new SimpleTargetPage(this);
        }

        IContentLayer IPageLayers.ContentLayer
        {
            get { return _contentLayer; }
        }

        internal IFieldLayer FieldLayerAccess
        {
            get { return _fieldLayer; }
        }

        internal ItemCollection Layers
        {
            get { return _layers; }
        }

        IFieldLayer IPageLayers.FieldLayer
        {
            get { return _fieldLayer; }
        }

        ItemCollection IPageLayers.Layers
        {
            get { return _layers; }
        }

        PdfDocument IPageLayers.GetDocument()
        {
            // Returns a new, empty document on every call; nothing is stored on this instance.
            return new PdfDocument();
        }

        TallComponents.PDF.Page IPageLayers.GetPage(PdfDocument targetDocument, bool cloneFields)
        {
            TallComponents.PDF.Page result;
            if (cloneFields)
            {
                // PreserveLinks is used only when fields are wanted; otherwise the page is cloned
                // with no extra settings.
                result = _page.Clone(PageCloneSettings.PreserveLinks);
            }
            else
            {
                result = _page.Clone(PageCloneSettings.None);
            }

            // The clone is added to the target document's pages before it is returned, so the
            // caller gets a page already owned by that document.
            targetDocument.Pages.Add(result);
            return result;
        }

        void IPageLayers.Reset()
        {
        }
    }
}
