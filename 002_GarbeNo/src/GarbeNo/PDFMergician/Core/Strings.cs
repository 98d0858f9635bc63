namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// The messages and expression names of the security settings and the signature field.
	/// </summary>
	internal sealed class Strings
	{
		internal static string SecurityIgnored { get { return "Security is set but both passwords are empty."; } }
		internal static string FieldTemplateRequiresWidget_1 { get { return "Field {0} has no widget on its template."; } }
		internal static string PlaceHolder_1 { get { return "{0}"; } }
		internal static string Key_Widget_E_KeyStoreItem { get { return "KeyStore"; } }

		/// <summary>
		/// The names under which the expressions of the core's nodes are shown.
		/// </summary>
		internal sealed class Core
		{
			internal static string Security_UserPassword { get { return "User password"; } }
			internal static string Security_OwnerPassword { get { return "Owner password"; } }
			internal static string Security_AllowPrinting { get { return "Allow printing"; } }
			internal static string Security_AllowContentEdit { get { return "Allow content edit"; } }
			internal static string Security_AllowContentExtraction { get { return "Allow content extraction"; } }
			internal static string Security_AllowFormEdit { get { return "Allow form edit"; } }
			internal static string Security_AllowFormFill { get { return "Allow form fill"; } }
			internal static string Signature_Sign { get { return "Sign"; } }
			internal static string Signature_ContactInfo { get { return "Contact info"; } }
			internal static string Signature_Reason { get { return "Reason"; } }
			internal static string Signature_Location { get { return "Location"; } }
			internal static string Signature_KeyStore { get { return "Key store"; } }
			internal static string Signature_KeyStorePassword { get { return "Key store password"; } }
			internal static string Signature_ShowName { get { return "Show name"; } }
			internal static string Signature_ShowDistinguishedName { get { return "Show distinguished name"; } }
			internal static string Signature_ShowReason { get { return "Show reason"; } }
			internal static string Signature_ShowLocation { get { return "Show location"; } }
			internal static string Signature_ShowDate { get { return "Show date"; } }
			internal static string Signature_ShowLabels { get { return "Show labels"; } }
			internal static string DefaultHeight { get { return "50"; } }
		}
	}
}
