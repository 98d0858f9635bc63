namespace Bindings {
    internal sealed partial class ItemCollection {
        /// <summary>
        /// A copy in the same order: layers added as owned are cloned, the others are shared.
        /// </summary>
        internal ItemCollection(ItemCollection source) {
            items = new System.Collections.Generic.List<App.Layout.CacheEntry<LayerOrder, App.TextFitting.ILayerBase>>(source.items.Count);
            foreach (App.Layout.CacheEntry<LayerOrder, App.TextFitting.ILayerBase> pair in source.items) {
                App.Layout.TaggedCacheEntry<LayerOrder, App.TextFitting.ILayerBase, bool> owned = pair as App.Layout.TaggedCacheEntry<LayerOrder, App.TextFitting.ILayerBase, bool>;
                items.Add(owned != null && owned.Key ? App.Layout.TupleFactory.MakeTriple(pair.Key, pair.Value.Clone(), true) : pair);
            }
        }

        internal int Count {
            get { return items.Count; }
        }

        internal App.TextFitting.ILayerBase this[int index] {
            get { return items[index].Value; }
        }

        /// <summary>
        /// Adds a layer after those of the same or a lower order.
        /// </summary>
        /// <param name="owned">True when a copy of this collection gets its own clone of the layer.</param>
        internal void Add(App.TextFitting.ILayerBase layer, LayerOrder order, bool owned) {
            int index = items.Count;
            while (index > 0 && items[index - 1].Key > order) { index--; }
            items.Insert(index, App.Layout.TupleFactory.MakeTriple(order, layer, owned));
        }

        /// <summary>
        /// The position of the first layer equal to the given one, or -1.
        /// </summary>
        internal int IndexOfKey(App.TextFitting.ILayerBase layer) {
            for (int i = 0; i < items.Count; i++) {
                if (items[i].Value.Equals(layer)) { return i; }
            }
            return -1;
        }
    }

    internal sealed partial class PdfExporter {
        /// <summary>
        /// The number of pages of the document.
        /// </summary>
        public override int PageCount {
            get { return Document.Pages.Count; }
        }

        /// <summary>
        /// Writes the document as PDF; ApplySecurity has set its security and document info.
        /// </summary>
        public override void Write(System.IO.Stream destination, bool keepOpen) {
            try {
                Document.Write(destination);
            } finally {
                if (!keepOpen) destination.Close();
            }
        }

        /// <summary>
        /// Takes the passwords and permissions (null when its mode is None) and the title, subject,
        /// author and keywords of the output document; with no output document the document keeps
        /// none.
        /// </summary>
        internal override void ApplySecurity(GarbeNo.PDFMergician.Core.MergeContext context, GarbeNo.PDFMergician.Core.OutputDocument output) {
            if (output == null) {
                Document.Security = null;
                return;
            }
            Document.Security = output.Security.CreateSecurity(context);
            TallComponents.PDF.DocumentInfo info = Document.DocumentInfo;
            if (!output.Title.IsEmpty()) info.Title = output.Title.Evaluate();
            if (!output.Subject.IsEmpty()) info.Subject = output.Subject.Evaluate();
            if (!output.Author.IsEmpty()) info.Author = output.Author.Evaluate();
            if (!output.Keywords.IsEmpty()) info.Keywords = output.Keywords.Evaluate();
        }
    }
}
