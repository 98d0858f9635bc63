/*
 * An invalid-PDF exception whose message is the DynamicXFADocumentsNotSupported resource string.
 */
using Bindings;

namespace GarbeNo.PDFMergician.Core
{
	public class DynamicXFAException : InvalidPDFException
	{
		public DynamicXFAException()
			: base( ResourceStrings.DynamicXFADocumentsNotSupported )
		{
		}
	}
}
