/*
 * MergeException whose text fills the NodeCannotResolveQuery resource format with the query first,
 * then the node name.
 */
using GarbeNo.LanguageProvider;

namespace GarbeNo.PDFMergician.Core
{
	public class NodeCannotResolveQueryException : MergeException
	{
		internal NodeCannotResolveQueryException(string query, string name)
			: base(string.Format(Resource.NodeCannotResolveQuery, query, name))
		{
		}
	}
}
