namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Default names and messages of the core's nodes (plain names, plain texts); each area adds
	/// its own part.
	/// </summary>
	internal static partial class ResourceStrings
	{
		internal static string TextBoxName { get { return "TextBox"; } }
		internal static string PasswordName { get { return "Password"; } }
		internal static string DateTimeName { get { return "DateTime"; } }
		internal static string ImageName { get { return "Image"; } }
		internal static string PushButtonName { get { return "PushButton"; } }
		internal static string CheckBoxName { get { return "CheckBox"; } }
		internal static string ComboBoxName { get { return "ComboBox"; } }
		internal static string ListBoxName { get { return "ListBox"; } }
		internal static string RadioButtonName { get { return "RadioButton"; } }
		internal static string Code128BarcodeField { get { return "Barcode128"; } }
		internal static string Barcode2of5InterleavedName { get { return "Barcode2of5Interleaved"; } }
		internal static string Barcode3of9Name { get { return "Barcode3of9"; } }
		internal static string BarcodeOneCodeName { get { return "BarcodeOneCode"; } }
		internal static string BarcodePDF417Name { get { return "BarcodePDF417"; } }
		internal static string BarcodePostNetName { get { return "BarcodePostNet"; } }
		internal static string Signature_DefaultNameField { get { return "Signature"; } }
		internal static string Key_Widget_E_KeyStoreItem_Description { get { return "The certificate that signs the field"; } }
		internal static string MultiLine { get { return "Multi-line"; } }
		internal static string ImageNotFound { get { return "Image field {0}: the file {1} does not exist."; } }
		internal static string ImagePath { get { return "Image file"; } }
		internal static string TextControlNotSupported { get { return "Field {0} has no field in the template and no widgets of its own."; } }
		internal static string TargetWidgetsOrFieldMissing { get { return "Field {0} has no field in the template and no widgets of its own."; } }
		internal static string NotSupportedBarcodeType { get { return "This barcode type cannot take the place of a template field."; } }
		internal static string NotSupportedBarcodeData { get { return "The data of barcode field {0} cannot be drawn as this barcode type."; } }
	}
}
