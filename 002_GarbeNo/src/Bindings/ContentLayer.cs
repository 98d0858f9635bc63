/*
 * Wraps a page as a static content layer that exposes the page's size, orientation and boxes,
 * builds a visual layout for it on first request, and can carry one boundary shape. ShowBoundary
 * sets that shape for pages that are not CustomPage, enumeration yields it, and Attach clears it
 * again. Two layers compare equal when they wrap the same page object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.TextFitting;
using GarbeNo.PDFMergician.Core;
using TallComponents.PDF;
using TallComponents.PDF.Shapes;
using Page = TallComponents.PDF.Page;

namespace Bindings
{
    internal sealed class ContentLayer : IEnumerable<Shape>, IEnumerable, IContentLayer, ILayerBase
    {
        private Page page;
        private PageShape boundary;
        private Barcodes.PageLayoutBase visualLayer;

        internal ContentLayer(Page page)
        {
            this.page = page;
        }

        /// <summary>
        /// A page that is a CustomPage counts as empty, and such pages never get a boundary shape
        /// either.
        /// </summary>
        bool IContentLayer.IsEmpty => this.page is CustomPage;

        double IContentLayer.Width => this.page.Width;

        double IContentLayer.Height => this.page.Height;

        public Orientation Orientation
        {
            get
            {
                return this.page.Orientation;
            }
        }

        TallComponents.PDF.Rectangle IContentLayer.MediaBox => this.page.MediaBox;

        TallComponents.PDF.Rectangle IContentLayer.ArtBox => this.page.ArtBox;

        TallComponents.PDF.Rectangle IContentLayer.BleedBox => this.page.BleedBox;

        TallComponents.PDF.Rectangle IContentLayer.CropBox => this.page.CropBox;

        TallComponents.PDF.Rectangle IContentLayer.TrimBox => this.page.TrimBox;

        Barcodes.PageLayoutBase IContentLayer.VisualLayer
        {
            get
            {
                // Created on first access and then kept, so repeated reads return the same layout
                // for this page.
                if (this.visualLayer == null)
                {
                    this.visualLayer = new Barcodes.PageLayout(this.page);
                }
                return this.visualLayer;
            }
        }

        bool ILayerBase.Static => true;

        void ILayerBase.Attach(Page target)
        {
            // Attaching drops any boundary set by ShowBoundary, so enumeration yields no shapes
            // until ShowBoundary is called again.
            this.boundary = null;
        }

        void IContentLayer.ShowBoundary(PageBoundary pageBoundary)
        {
            if (!(this.page is CustomPage))
            {
                // The shape spans the whole page from (0,0) to Width by Height, for example 612 by
                // 792 on such a page; a later call replaces the earlier shape.
                this.boundary = new PageShape(this.page, 0.0, 0.0, this.page.Width, this.page.Height, false, 0.0, pageBoundary);
            }
        }

        void ILayerBase.Apply(TargetDocument target)
        {
        }

        void ILayerBase.Render(Page target, PdfDocument document)
        {
        }

        ILayerBase ILayerBase.Clone()
        {
            // The copy shares the page but starts with no boundary and no visual layout.
            return new ContentLayer(this.page);
        }

        public bool Equals(ILayerBase other)
        {
            ContentLayer layer = other as ContentLayer;
            return layer != null && layer.page == this.page;
        }

        public override bool Equals(object other)
        {
            return this.Equals(other as ILayerBase);
        }

        public override int GetHashCode()
        {
            // Hashing by page matches Equals, which compares page references.
            return this.page.GetHashCode();
        }

        IEnumerator<Shape> IEnumerable<Shape>.GetEnumerator()
        {
            // Yields at most one shape: the boundary, when one is set.
            if (this.boundary != null)
            {
                yield return this.boundary;
            }
            yield break;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<Shape>)this).GetEnumerator();
        }
    }
}
