namespace App.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up bitmaps.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class ImageResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ImageResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager GetResourceManager() {
            if (object.ReferenceEquals(resourceMan, null)) {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PDFMergicianExpress.Properties.Resources", typeof(ImageResources).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }

        internal static global::System.Drawing.Bitmap LoadBitmap01() {
            object obj = GetResourceManager().GetObject(StringTable4.GetString(2041806097), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap02() {
            object obj = GetResourceManager().GetObject(StringDecoder3.Decode(2041806073), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap03() {
            object obj = GetResourceManager().GetObject(StringDecoder4.DecodeString(2041806085), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap04() {
            object obj = GetResourceManager().GetObject(StringResolver.GetString(664850507), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap05() {
            object obj = GetResourceManager().GetObject(StringTable3.GetString(664850524), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap06() {
            object obj = GetResourceManager().GetObject(StringTable2.GetString(2041806069), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap07() {
            object obj = GetResourceManager().GetObject(StringDecryptor.DecodeString(2041806063), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap08() {
            object obj = GetResourceManager().GetObject(StringResolver.GetString(664850504), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap09() {
            object obj = GetResourceManager().GetObject(StringTable2.GetString(2041806068), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap10() {
            object obj = GetResourceManager().GetObject(StringTable.GetString(2041806063), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap11() {
            object obj = GetResourceManager().GetObject(StringTable4.GetString(2041806099), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap12() {
            object obj = GetResourceManager().GetObject(StringDecoder3.Decode(2041806075), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap13() {
            object obj = GetResourceManager().GetObject(StringDecryptor.DecodeString(2041806062), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap14() {
            object obj = GetResourceManager().GetObject(StringDecoder4.DecodeString(2041806087), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap15() {
            object obj = GetResourceManager().GetObject(StringTable3.GetString(664850522), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap16() {
            object obj = GetResourceManager().GetObject(StringTable.GetString(2041806062), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap17() {
            object obj = GetResourceManager().GetObject(StringDecoder.GetString(2041806102), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap18() {
            object obj = GetResourceManager().GetObject(StringTable4.GetString(2041806098), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap19() {
            object obj = GetResourceManager().GetObject(StringDecoder3.Decode(2041806074), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap20() {
            object obj = GetResourceManager().GetObject(StringDecryptor.DecodeString(2041806057), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap21() {
            object obj = GetResourceManager().GetObject(StringDecoder4.DecodeString(2041806086), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap22() {
            object obj = GetResourceManager().GetObject(StringTable3.GetString(664850523), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap23() {
            object obj = GetResourceManager().GetObject(StringTable2.GetString(2041806070), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap24() {
            object obj = GetResourceManager().GetObject(StringDecoder3.Decode(2041806069), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap25() {
            object obj = GetResourceManager().GetObject(StringDecoder4.DecodeString(2041806081), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap26() {
            object obj = GetResourceManager().GetObject(StringResolver.GetString(664850871), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap27() {
            object obj = GetResourceManager().GetObject(StringTable3.GetString(664850520), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap28() {
            object obj = GetResourceManager().GetObject(StringTable2.GetString(2041806065), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap29() {
            object obj = GetResourceManager().GetObject(StringTable.GetString(2041806056), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap30() {
            object obj = GetResourceManager().GetObject(StringDecoder.GetString(2041806096), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap31() {
            object obj = GetResourceManager().GetObject(StringDecryptor.DecodeString(2041806059), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap32() {
            object obj = GetResourceManager().GetObject(StringResolver.GetString(664850868), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap33() {
            object obj = GetResourceManager().GetObject(StringTable.GetString(2041806059), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap34() {
            object obj = GetResourceManager().GetObject(StringDecoder.GetString(2041806099), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap35() {
            object obj = GetResourceManager().GetObject(StringDecoder2.DecodeString(2041806096), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap36() {
            object obj = GetResourceManager().GetObject(StringTable4.GetString(2041806095), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap37() {
            object obj = GetResourceManager().GetObject(StringTable3.GetString(664850502), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        internal static global::System.Drawing.Bitmap LoadBitmap38() {
            object obj = GetResourceManager().GetObject(StringTable.GetString(2041806058), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
