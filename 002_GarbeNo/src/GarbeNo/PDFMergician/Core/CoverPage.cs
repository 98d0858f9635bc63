namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// A cover of the kind <typeparamref name="T"/>: every page of a PDF file.
	/// </summary>
	public abstract class CoverPage<T> : PageNode<T> where T : CoverPage<T>, new()
	{
		protected CoverPage()
		{
		}

		protected CoverPage(T other)
			: base(other)
		{
		}

		/// <summary>
		/// Constructs a cover from the PDF file at <paramref name="path"/>.
		/// </summary>
		protected CoverPage(string path)
		{
			// The path is stored as expression text, so tags in it resolve during merge.
			Path.Text = path;
		}

		public override bool EntireDocument
		{
			get { return true; }
		}
	}
}
