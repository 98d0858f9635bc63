/*
 * MergeException whose text joins the Field resource, the given name and the HasNotBeenSpecified
 * resource.
 */
using GarbeNo.LanguageProvider;

namespace GarbeNo.PDFMergician.Core
{
	public class NotSpecifiedException : MergeException
	{
		internal NotSpecifiedException(string name)
			: base(Resource.Field + name + Resource.HasNotBeenSpecified)
		{
		}
	}
}
