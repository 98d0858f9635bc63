/*
 * Page node whose path constructor stores the given path as the text of the inherited Path
 * expression.
 */
using GarbeNo.LanguageProvider;

namespace GarbeNo.PDFMergician.Core
{

	public sealed class Page : PageNode<Page>
	{
		public Page()
		{
		}

        internal Page(Page item) : base(item)
        {
        }

		public Page(string path)
			: this()
		{
			Path.Text = path;
		}

		public override string DefaultName
		{
			get
			{
				return Resource.DefaultPageName;
			}
		}
	}
}
