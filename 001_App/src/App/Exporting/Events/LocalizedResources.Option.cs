namespace App.Exporting.Events {
    
    
    // The names the option field's definition (FieldRegistry.OptionFieldDefinition) calls. The
    // resource file holds no pictures of options, so an option shows the picture of the field it
    // belongs to: a radio button's, or a combo box's (which list boxes share).
    internal sealed partial class LocalizedResources {
        
        internal static string OptionFormField {
            get {
                return "Option";
            }
        }
        
        internal static global::System.Drawing.Bitmap Option16x16 {
            get {
                return RadioButton16x16;
            }
        }
        
        internal static global::System.Drawing.Bitmap Option32x32 {
            get {
                return RadioButton32x32;
            }
        }
        
        internal static global::System.Drawing.Bitmap RadioButtonOption16x16 {
            get {
                return RadioButton16x16;
            }
        }
        
        internal static global::System.Drawing.Bitmap ComboBoxOption16x16 {
            get {
                return ComboBox16x16;
            }
        }
    }
}
