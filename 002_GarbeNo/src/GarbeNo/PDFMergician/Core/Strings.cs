namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Names and messages of the signature field and of the document security (plain texts).
	/// </summary>
	internal static partial class Strings
	{
		internal const string PlaceHolder_1 = "{0}";
		internal static string FieldTemplateRequiresWidget_1 { get { return "Field {0} has no field in the template and no widgets of its own."; } }
		internal static string Key_Widget_E_KeyStoreItem { get { return "KeyStoreItem"; } }
		internal static string SecurityIgnored { get { return "No password is set; the document is encrypted with empty passwords."; } }

		/// <summary>
		/// Names of the expressions of the core's nodes.
		/// </summary>
		internal static partial class Core
		{
			internal static string DefaultHeight { get { return "40"; } }
			internal static string Signature_Sign { get { return "Sign"; } }
			internal static string Signature_ContactInfo { get { return "Contact info"; } }
			internal static string Signature_Reason { get { return "Reason"; } }
			internal static string Signature_Location { get { return "Location"; } }
			internal static string Signature_KeyStore { get { return "Certificate"; } }
			internal static string Signature_KeyStorePassword { get { return "Certificate password"; } }
			internal static string Signature_ShowName { get { return "Show name"; } }
			internal static string Signature_ShowDistinguishedName { get { return "Show distinguished name"; } }
			internal static string Signature_ShowReason { get { return "Show reason"; } }
			internal static string Signature_ShowLocation { get { return "Show location"; } }
			internal static string Signature_ShowDate { get { return "Show date"; } }
			internal static string Signature_ShowLabels { get { return "Show labels"; } }
			internal static string Security_UserPassword { get { return "User password"; } }
			internal static string Security_OwnerPassword { get { return "Owner password"; } }
			internal static string Security_AllowPrinting { get { return "Allow printing"; } }
			internal static string Security_AllowContentEdit { get { return "Allow content edit"; } }
			internal static string Security_AllowContentExtraction { get { return "Allow content extraction"; } }
			internal static string Security_AllowFormEdit { get { return "Allow form edit"; } }
			internal static string Security_AllowFormFill { get { return "Allow form fill"; } }
		}
	}
}
