using TallComponents.PDF;
using TallComponents.PDF.Shapes;

namespace Barcodes
{
    /// <summary>
    /// Lays out shapes over a whole page: the visual data of a page's content layer.
    /// </summary>
    internal abstract class PageLayoutBase
    {
        /// <summary>
        /// A new, empty collection the size of the page, from its bottom left corner.
        /// </summary>
        internal abstract ShapeCollection Add();
    }

    internal sealed class PageLayout : PageLayoutBase
    {
        private readonly Page page;

        internal PageLayout(Page page)
        {
            this.page = page;
        }

        internal override ShapeCollection Add()
        {
            return new ShapeCollection(page.Width, page.Height);
        }
    }
}
