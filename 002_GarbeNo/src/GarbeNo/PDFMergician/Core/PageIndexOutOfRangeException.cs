/*
 * Parameterless MergeException subtype that adds no message or data of its own.
 */
namespace GarbeNo.PDFMergician.Core
{
	public class PageIndexOutOfRangeException : MergeException
	{
		public PageIndexOutOfRangeException() { }
	}
}
