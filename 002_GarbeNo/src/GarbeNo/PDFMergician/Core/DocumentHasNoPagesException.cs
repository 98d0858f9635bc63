using App.Strings;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Identifies an error condition in which a document has no pages.
	/// </summary>
	public class DocumentHasNoPagesException : MergeException
	{
		/// <summary>
		/// Constructs a new DocumentHasNoPagesException.
		/// </summary>
		public DocumentHasNoPagesException()
			: base( StringDecoder.DecodeString(1622650245) )
		{
		}
	}
}
