namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Raised when a template is not a PDF document the library can read.
	/// </summary>
	public class InvalidPDFException : MergeException
	{
		public InvalidPDFException()
		{
		}

		public InvalidPDFException(string message)
			: base(message)
		{
		}
	}
}
