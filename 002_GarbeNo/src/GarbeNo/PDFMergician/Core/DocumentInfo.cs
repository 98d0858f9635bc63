/*
 * Holds the document title, author, subject and keywords as expressions.
 */
using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{
	public class DocumentInfo
	{
		public DocumentInfo()
		{
		}
		
		/// <summary>
		/// Each of these four getters returns null and each setter discards the value, so nothing
		/// is stored.
		/// </summary>
		public Expression Title
		{
			get { return null; }
			set { }
		}
		
		public Expression Author
		{
			get { return null; }
			set { }
		}
		
		public Expression Subject
		{
			get { return null; }
			set { }
		}
		
		public Expression Keywords
		{
			get { return null; }
			set { }
		}
	}
}
