using TallComponents.PDF;

namespace Visuals
{
	/// <summary>
	/// Maps rectangles given in the coordinates of a PDF page to the coordinates of the page as it
	/// is shown: one point is one pixel, measured from the corner of the page's crop box.
	/// </summary>
	public class PageTransform
	{
		private readonly Page page;

		public PageTransform(Page page)
		{
			this.page = page;
		}

		public Page GetPage()
		{
			return page;
		}

		public Rectangle Transform(Rectangle bounds)
		{
			Rectangle crop = page.CropBox;
			return new Rectangle(bounds.Left - crop.Left, bounds.Bottom - crop.Bottom, bounds.Width, bounds.Height);
		}
	}
}
