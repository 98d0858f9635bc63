namespace Bindings
{
    /// <summary>
    /// The plain-named messages and default names of the nodes that read them from this namespace.
    /// </summary>
    internal sealed class ResourceStrings
    {
        internal static string BackCoverPage { get { return "BackCoverPage"; } }
        internal static string Code128BarcodeField { get { return "Code128"; } }
        internal static string DynamicXFADocumentsNotSupported { get { return "Dynamic XFA documents are not supported."; } }
        internal static string Key_Widget_E_KeyStoreItem_Description { get { return "The certificate that signs the document."; } }
        internal static string Signature_DefaultNameField { get { return "Signature"; } }
        internal static string TargetWidgetsOrFieldMissing { get { return "The field {0} has no widgets and the template has no such field."; } }
    }
}
