namespace GarbeNo.PDFMergician.Core
{
	internal static partial class ResourceStrings
	{
		internal static string BackCoverPage { get { return "BackCoverPage"; } }
		internal static string DynamicXFADocumentsNotSupported { get { return "Dynamic XFA documents are not supported."; } }
	}
}
