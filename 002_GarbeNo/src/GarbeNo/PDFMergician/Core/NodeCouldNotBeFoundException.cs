/*
 * MergeException whose text fills the NodeCouldNotBeFound resource format with the given node
 * name.
 */
using GarbeNo.LanguageProvider;

namespace GarbeNo.PDFMergician.Core
{
	public class NodeCouldNotBeFoundException : MergeException
	{
		internal NodeCouldNotBeFoundException(string name)
			: base(string.Format(Resource.NodeCouldNotBeFound, name))
		{
		}
	}
}
