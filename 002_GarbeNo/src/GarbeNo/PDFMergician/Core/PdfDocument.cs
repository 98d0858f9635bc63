using System.IO;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// A PDF document of the library: the PDF library's document under the core's name.
	/// </summary>
	public class PdfDocument : TallComponents.PDF.Document
	{
		/// <summary>
		/// Constructs a new, empty document.
		/// </summary>
		public PdfDocument()
		{
		}

		/// <summary>
		/// Constructs a document read from the given <paramref name="stream"/>.
		/// </summary>
		public PdfDocument(Stream stream) : base(stream)
		{
		}
	}
}
