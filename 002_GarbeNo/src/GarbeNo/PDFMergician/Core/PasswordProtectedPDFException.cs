namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Raised when a template PDF opens only with a password.
	/// </summary>
	public class PasswordProtectedPDFException : InvalidPDFException
	{
		public PasswordProtectedPDFException()
		{
		}

		public PasswordProtectedPDFException(string message)
			: base(message)
		{
		}
	}
}
