using TallComponents.PDF;
using TallComponents.PDF.Colors;
using TallComponents.PDF.Pens;
using TallComponents.PDF.Shapes;

namespace App.TextFitting
{
    /// <summary>
    /// The page boxes a boundary outline can show.
    /// </summary>
    internal enum PageBoundary
    {
        MediaBox,
        CropBox,
        BleedBox,
        TrimBox,
        ArtBox
    }

    /// <summary>
    /// Shapes over an area of a page that outline one of the page's boxes.
    /// </summary>
    internal sealed class PageShape : ShapeCollection
    {
        /// <param name="page">The page whose box is outlined.</param>
        /// <param name="x">Left of the area on the page.</param>
        /// <param name="y">Bottom of the area on the page.</param>
        /// <param name="width">Width of the area.</param>
        /// <param name="height">Height of the area.</param>
        /// <param name="clip">True to clip the outline to the area.</param>
        /// <param name="inset">Distance of the outline inside the box.</param>
        /// <param name="boundary">The box outlined.</param>
        internal PageShape(Page page, double x, double y, double width, double height, bool clip, double inset, PageBoundary boundary)
            : base(width, height)
        {
            X = x;
            Y = y;
            Clip = clip;
            Rectangle box = GetBox(page, boundary);
            Add(new RectangleShape(box.Left - x + inset, box.Bottom - y + inset, box.Width - 2 * inset, box.Height - 2 * inset, new Pen(new RgbColor(128, 128, 128)), null));
        }

        private static Rectangle GetBox(Page page, PageBoundary boundary)
        {
            switch (boundary)
            {
                case PageBoundary.CropBox:
                    return page.CropBox;
                case PageBoundary.BleedBox:
                    return page.BleedBox;
                case PageBoundary.TrimBox:
                    return page.TrimBox;
                case PageBoundary.ArtBox:
                    return page.ArtBox;
                default:
                    return page.MediaBox;
            }
        }
    }
}
