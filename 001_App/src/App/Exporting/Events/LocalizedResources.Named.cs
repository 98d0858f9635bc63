namespace App.Exporting.Events {
    
    
    // The members the designer's files call by name, in the shape of the generated ones beside
    // them; their resource file holds each under its name.
    internal sealed partial class LocalizedResources {
        
        internal static string AddDataBoundFieldFailed {
            get {
                return ResourceManager().GetString("AddDataBoundFieldFailed", resourceCulture);
            }
        }
        
        internal static string AllFilesFilter {
            get {
                return ResourceManager().GetString("AllFilesFilter", resourceCulture);
            }
        }
        
        internal static string Barcode128FormField {
            get {
                return ResourceManager().GetString("Barcode128FormField", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap Barcode16x16 {
            get {
                object b = ResourceManager().GetObject("Barcode16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string Barcode2of5InterleavedFormField {
            get {
                return ResourceManager().GetString("Barcode2of5InterleavedFormField", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap Barcode32x32 {
            get {
                object b = ResourceManager().GetObject("Barcode32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string Barcode3of9FormField {
            get {
                return ResourceManager().GetString("Barcode3of9FormField", resourceCulture);
            }
        }
        
        internal static string BarcodeOneCodeFormField {
            get {
                return ResourceManager().GetString("BarcodeOneCodeFormField", resourceCulture);
            }
        }
        
        internal static string BarcodePDF417FormField {
            get {
                return ResourceManager().GetString("BarcodePDF417FormField", resourceCulture);
            }
        }
        
        internal static string BarcodePostNetFormField {
            get {
                return ResourceManager().GetString("BarcodePostNetFormField", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap CheckBox16x16 {
            get {
                object b = ResourceManager().GetObject("CheckBox16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap CheckBox32x32 {
            get {
                object b = ResourceManager().GetObject("CheckBox32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string CheckBoxFormField {
            get {
                return ResourceManager().GetString("CheckBoxFormField", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap ClearItemImage() {
            object b = ResourceManager().GetObject("ClearItemImage", resourceCulture);
            return ((global::System.Drawing.Bitmap)(b));
        }
        
        internal static string ClearItemText() {
            return ResourceManager().GetString("ClearItemText", resourceCulture);
        }
        
        internal static global::System.Drawing.Bitmap ComboBox16x16 {
            get {
                object b = ResourceManager().GetObject("ComboBox16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap ComboBox32x32 {
            get {
                object b = ResourceManager().GetObject("ComboBox32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string ComboBoxFormField {
            get {
                return ResourceManager().GetString("ComboBoxFormField", resourceCulture);
            }
        }
        
        internal static string ConfirmDeleteField {
            get {
                return ResourceManager().GetString("ConfirmDeleteField", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap Copy16x16 {
            get {
                object b = ResourceManager().GetObject("Copy16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string CopyField {
            get {
                return ResourceManager().GetString("CopyField", resourceCulture);
            }
        }
        
        internal static string CopyWidgetLayout {
            get {
                return ResourceManager().GetString("CopyWidgetLayout", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap DataField16x16 {
            get {
                object b = ResourceManager().GetObject("DataField16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap DataField32x32 {
            get {
                object b = ResourceManager().GetObject("DataField32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string DataFileFilter {
            get {
                return ResourceManager().GetString("DataFileFilter", resourceCulture);
            }
        }
        
        internal static string DataFormField {
            get {
                return ResourceManager().GetString("DataFormField", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap DataSource16x16 {
            get {
                object b = ResourceManager().GetObject("DataSource16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap DateTime16x16 {
            get {
                object b = ResourceManager().GetObject("DateTime16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap DateTime32x32 {
            get {
                object b = ResourceManager().GetObject("DateTime32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string DateTimeFormField {
            get {
                return ResourceManager().GetString("DateTimeFormField", resourceCulture);
            }
        }
        
        internal static string DefaultOptionsFormat() {
            return ResourceManager().GetString("DefaultOptionsFormat", resourceCulture);
        }
        
        internal static global::System.Drawing.Bitmap Delete16x16 {
            get {
                object b = ResourceManager().GetObject("Delete16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string DeleteField {
            get {
                return ResourceManager().GetString("DeleteField", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap DiskExportImage {
            get {
                object b = ResourceManager().GetObject("DiskExportImage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string DiskExportLabel {
            get {
                return ResourceManager().GetString("DiskExportLabel", resourceCulture);
            }
        }
        
        internal static string DiskExportTitle {
            get {
                return ResourceManager().GetString("DiskExportTitle", resourceCulture);
            }
        }
        
        internal static string Document {
            get {
                return ResourceManager().GetString("Document", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap DocumentNode16x16 {
            get {
                object b = ResourceManager().GetObject("DocumentNode16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap DocumentNode32x32 {
            get {
                object b = ResourceManager().GetObject("DocumentNode32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string DuplicateField {
            get {
                return ResourceManager().GetString("DuplicateField", resourceCulture);
            }
        }
        
        internal static string DuplicateFieldName {
            get {
                return ResourceManager().GetString("DuplicateFieldName", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap EditItemImage() {
            object b = ResourceManager().GetObject("EditItemImage", resourceCulture);
            return ((global::System.Drawing.Bitmap)(b));
        }
        
        internal static string EditItemText() {
            return ResourceManager().GetString("EditItemText", resourceCulture);
        }
        
        internal static string Export {
            get {
                return ResourceManager().GetString("Export", resourceCulture);
            }
        }
        
        internal static string FieldProperties {
            get {
                return ResourceManager().GetString("FieldProperties", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap ImageField16x16 {
            get {
                object b = ResourceManager().GetObject("ImageField16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap ImageField32x32 {
            get {
                object b = ResourceManager().GetObject("ImageField32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string ImageFormField {
            get {
                return ResourceManager().GetString("ImageFormField", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap ListBox16x16 {
            get {
                object b = ResourceManager().GetObject("ListBox16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap ListBox32x32 {
            get {
                object b = ResourceManager().GetObject("ListBox32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string ListBoxFormField {
            get {
                return ResourceManager().GetString("ListBoxFormField", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap MailExportImage {
            get {
                object b = ResourceManager().GetObject("MailExportImage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string MailExportLabel {
            get {
                return ResourceManager().GetString("MailExportLabel", resourceCulture);
            }
        }
        
        internal static string MailExportTitle {
            get {
                return ResourceManager().GetString("MailExportTitle", resourceCulture);
            }
        }
        
        internal static string NoDefaultText() {
            return ResourceManager().GetString("NoDefaultText", resourceCulture);
        }
        
        internal static global::System.Drawing.Bitmap Numeric16x16 {
            get {
                object b = ResourceManager().GetObject("Numeric16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap Numeric32x32 {
            get {
                object b = ResourceManager().GetObject("Numeric32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string NumericFormField {
            get {
                return ResourceManager().GetString("NumericFormField", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap Page16x16 {
            get {
                object b = ResourceManager().GetObject("Page16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap Page32x32 {
            get {
                object b = ResourceManager().GetObject("Page32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string PageNode {
            get {
                return ResourceManager().GetString("PageNode", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap Password16x16 {
            get {
                object b = ResourceManager().GetObject("Password16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap Password32x32 {
            get {
                object b = ResourceManager().GetObject("Password32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string PasswordFormField {
            get {
                return ResourceManager().GetString("PasswordFormField", resourceCulture);
            }
        }
        
        internal static string PasteField {
            get {
                return ResourceManager().GetString("PasteField", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap PasteFieldImage {
            get {
                object b = ResourceManager().GetObject("PasteFieldImage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap PushButton16x16 {
            get {
                object b = ResourceManager().GetObject("PushButton16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap PushButton32x32 {
            get {
                object b = ResourceManager().GetObject("PushButton32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string PushButtonFormField {
            get {
                return ResourceManager().GetString("PushButtonFormField", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap RadioButton16x16 {
            get {
                object b = ResourceManager().GetObject("RadioButton16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap RadioButton32x32 {
            get {
                object b = ResourceManager().GetObject("RadioButton32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string RadioButtonFormField {
            get {
                return ResourceManager().GetString("RadioButtonFormField", resourceCulture);
            }
        }
        
        internal static string Rotation0() {
            return ResourceManager().GetString("Rotation0", resourceCulture);
        }
        
        internal static string Rotation180() {
            return ResourceManager().GetString("Rotation180", resourceCulture);
        }
        
        internal static string Rotation270() {
            return ResourceManager().GetString("Rotation270", resourceCulture);
        }
        
        internal static string Rotation90() {
            return ResourceManager().GetString("Rotation90", resourceCulture);
        }
        
        internal static string RotationCustom() {
            return ResourceManager().GetString("RotationCustom", resourceCulture);
        }
        
        internal static string SelectDataSource {
            get {
                return ResourceManager().GetString("SelectDataSource", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap SignatureField16x16 {
            get {
                object b = ResourceManager().GetObject("SignatureField16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap SignatureField32x32 {
            get {
                object b = ResourceManager().GetObject("SignatureField32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string SignatureFormField {
            get {
                return ResourceManager().GetString("SignatureFormField", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap TextField16x16 {
            get {
                object b = ResourceManager().GetObject("TextField16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static global::System.Drawing.Bitmap TextField32x32 {
            get {
                object b = ResourceManager().GetObject("TextField32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(b));
            }
        }
        
        internal static string TextFormField {
            get {
                return ResourceManager().GetString("TextFormField", resourceCulture);
            }
        }
        
        internal static string UnableToMergeFromTo {
            get {
                return ResourceManager().GetString("UnableToMergeFromTo", resourceCulture);
            }
        }
        
        internal static string UnableToMergePasswordProtectedFileFromTo {
            get {
                return ResourceManager().GetString("UnableToMergePasswordProtectedFileFromTo", resourceCulture);
            }
        }
    }
}
