/*
 * Turns binding expressions into Bindings.DataReference values and provides the small types around
 * them. Parse peels an expression in a fixed order: the wrapper, then the fallback after '|', then
 * an optional type name wrapped around the body, then the key before ':', then a format after ','.
 * The other types enumerate layers, build one PDF document lazily per exporter until reset, format
 * query descriptions, and split e-mail lists. FontSettings marks its owner dirty on every real
 * change and searches a project and its parents for font files. AssemblyResolver is a process-wide
 * singleton that answers runtime assembly lookups from the assemblies it has loaded itself.
 */
using System;
using System.Collections.Generic;

namespace App.Support {
    internal static partial class ExpressionParser {
        /// <summary>
        /// Pairs every plain and every Is-prefixed coercion target with its type name, decoded once
        /// when the class is initialised.
        /// </summary>
        private static readonly App.Layout.CacheEntry<CoercionTarget, string>[] TypeNames = new App.Layout.CacheEntry<CoercionTarget, string>[] {
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.None, App.Strings.PathStrings.DecodeString(1622650292)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.Bool, App.Strings.StringDecoder4.GetString(1622650335)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.IsBool, App.Strings.StringDecoder2.Decode(1622650317)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.Byte, App.Strings.StringLookup.GetString(1622650316)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.IsByte, App.Strings.StringDecoder5.Decode(1622650313)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.Char, App.Strings.StringDecoder3.DecodeString(1622650326)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.IsChar, App.Strings.StringDecoder.DecodeString(1622650312)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.Date, App.Strings.StringTable.GetString(1622650304)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.IsDate, App.Strings.StringDecryptor2.DecryptString(1622650329)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.Double, App.Strings.StringDecryptor.DecodeString(1622650315)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.IsDouble, App.Strings.PathStrings.DecodeString(1622650330)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.Decimal, App.Strings.StringDecoder4.GetString(1622650320)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.IsDecimal, App.Strings.StringDecoder2.Decode(1622650318)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.Int, App.Strings.StringLookup.GetString(1622650317)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.IsInt, App.Strings.StringDecoder5.Decode(1622650314)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.Long, App.Strings.StringDecoder3.DecodeString(1622650327)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.IsLong, App.Strings.StringDecoder.DecodeString(1622650313)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.Short, App.Strings.StringTable.GetString(1622650305)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.IsShort, App.Strings.StringDecryptor2.DecryptString(1622650330)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.Single, App.Strings.StringDecryptor.DecodeString(1622650316)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.IsSingle, App.Strings.PathStrings.DecodeString(1622650331)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.String, App.Strings.StringDecoder4.GetString(1622650321)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.IsString, App.Strings.StringDecoder2.Decode(1622650319)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.String, App.Strings.StringLookup.GetString(1622650318)),
            App.Layout.TupleFactory.MakePair<CoercionTarget, string>(CoercionTarget.IsString, App.Strings.StringDecoder5.Decode(1622650315))
        };

        /// <summary>
        /// Worked example: "${Int(Amount:qty,0.00)|0}" gives backup "0", type Int, key "Amount",
        /// value "qty" and format "0.00"; "${name}" gives only value "name", with key, backup and
        /// format null and type None.
        /// </summary>
        internal static Bindings.DataReference Parse(string expression) {
            if (expression.Length == 0 || expression[0] != '$') {
                // Only the leading '$' is checked; an empty string or any other first character is
                // rejected with an ArgumentException before any substring is taken.
                throw new System.ArgumentException(string.Concat(App.Strings.StringTable.GetString(1622650318), '$'), App.Strings.StringDecoder2.Decode(1622650316));
            }
            // Drops the first two characters and the last one, so "${Int(a:b)}" becomes
            // "Int(a:b)", then trims the remaining body.
            expression = expression.Substring(2, expression.Length - 3).Trim();
            string backup = null;
            int backupSeparatorIndex = expression.IndexOf('|');
            // The fallback is split off only when '|' is past index 0, so a leading '|' stays part
            // of the expression; the split happens first, so '(' or ':' inside the fallback never
            // affect the parsing below.
            if (backupSeparatorIndex > 0) {
                backup = expression.Substring(backupSeparatorIndex + 1).Trim();
                expression = expression.Substring(0, backupSeparatorIndex).Trim();
                // An empty fallback, as in "a|", is stored as null rather than as an empty string.
                if (backup.Length == 0) {
                    backup = null;
                }
            }
            CoercionTarget tokenType = CoercionTarget.None;
            int typeSeparatorIndex = expression.IndexOf('(');
            int valueSeparatorIndex = expression.IndexOf(':');
            if (typeSeparatorIndex > 0) {
                // The parentheses count as a type wrapper only when '(' comes before the first ':'
                // (or there is no ':') and the body ends with ')'; "key:f(x)" therefore keeps its
                // parentheses inside the value.
                if (typeSeparatorIndex < valueSeparatorIndex || valueSeparatorIndex < 0) {
                    if (expression[expression.Length - 1] == ')') {
                        // The text before '(' is the type name; after the wrapper is removed the
                        // ':' position is searched again, because the old index referred to the
                        // longer string.
                        tokenType = ParseTarget(expression.Substring(0, typeSeparatorIndex).Trim());
                        expression = expression.Substring(typeSeparatorIndex + 1);
                        expression = expression.Substring(0, expression.Length - 1).Trim();
                        valueSeparatorIndex = expression.IndexOf(':');
                    }
                }
            }
            // Without a ':' there is no key; a blank key such as in ":value" also becomes null.
            string key = valueSeparatorIndex >= 0 ? expression.Substring(0, valueSeparatorIndex).Trim() : string.Empty;
            if (key.Length == 0) {
                key = null;
            }
            // Everything after the first ':' is the value, so further colons stay in it.
            string value = valueSeparatorIndex >= 0 ? expression.Substring(valueSeparatorIndex + 1).Trim() : expression;
            string format = null;
            if (tokenType != CoercionTarget.None) {
                // A format is split off only for typed expressions and only at a comma past index
                // 0; untyped values keep their commas intact.
                int formatSeparatorIndex = value.IndexOf(',');
                if (formatSeparatorIndex > 0) {
                    format = value.Substring(formatSeparatorIndex + 1).Trim();
                    value = value.Substring(0, formatSeparatorIndex).Trim();
                }
            }
            return new Bindings.DataReference(key, value, backup, tokenType, format);
        }
    }
}


namespace Bindings {
    internal sealed partial class ItemCollection : System.Collections.Generic.IEnumerable<App.TextFitting.ILayerBase> {
        /// <summary>
        /// Each entry pairs a LayerOrder with a layer; enumeration exposes only the layers, in list
        /// order.
        /// </summary>
        private readonly System.Collections.Generic.List<App.Layout.CacheEntry<LayerOrder, App.TextFitting.ILayerBase>> items;

        internal ItemCollection() {
            items = new System.Collections.Generic.List<App.Layout.CacheEntry<LayerOrder, App.TextFitting.ILayerBase>>();
        }

        /// <summary>
        /// Yields lazily, so changing the list while an enumeration is in progress makes the List
        /// enumerator throw on the next step.
        /// </summary>
        System.Collections.Generic.IEnumerator<App.TextFitting.ILayerBase> System.Collections.Generic.IEnumerable<App.TextFitting.ILayerBase>.GetEnumerator() {
            foreach (App.Layout.CacheEntry<LayerOrder, App.TextFitting.ILayerBase> pair in items) { yield return pair.Value; }
        }

        /// <summary>
        /// The non-generic enumerator reuses the typed one, so both yield the same sequence.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return ((System.Collections.Generic.IEnumerable<App.TextFitting.ILayerBase>)this).GetEnumerator();
        }
    }
}


namespace Bindings {
    internal sealed partial class PdfExporter : GarbeNo.PDFMergician.Core.ExportData {
        /// <summary>
        /// Constant extension, separate from the overridden Extension property, which returns its
        /// own decoded text.
        /// </summary>
        internal const string DefaultExtension = ".pdf";
        private readonly GarbeNo.PDFMergician.Core.TargetDocument target;
        private readonly App.TextFitting.ILayerBase layer;
        /// <summary>
        /// Created on first use by Document and cleared by Reset; null means no document exists
        /// yet.
        /// </summary>
        private GarbeNo.PDFMergician.Core.PdfDocument document;

        internal PdfExporter(GarbeNo.PDFMergician.Core.TargetDocument target, App.TextFitting.ILayerBase layer) {
            this.target = target;
            this.layer = layer;
        }

        internal GarbeNo.PDFMergician.Core.TargetDocument Target {
            get { return target; }
        }

        internal App.TextFitting.ILayerBase Layer {
            get { return layer; }
        }

        public override string ContentType {
            get { return App.Strings.StringDecryptor.DecodeString(1622650350); }
        }

        public override string Extension {
            get { return App.Strings.StringDecoder2.Decode(1622650359); }
        }

        /// <summary>
        /// Reset any created documents
        /// </summary>
        public override void Reset() {
            // The next access to Document builds a fresh document from target and layer.
            document = null;
        }

        private GarbeNo.PDFMergician.Core.PdfDocument Document {
            get {
                // Built at most once between resets; every later read returns the same instance.
                if (document == null) document = target.CreateDocument(layer);
                return document;
            }
        }
    }
}


namespace Bindings {
    internal sealed class CustomPage : TallComponents.PDF.Page {

        /// <summary>
        /// Passes the page dimensions straight to the base page constructor.
        /// </summary>
        internal CustomPage(double width, double height)
            : base(width, height) {
        }

        /// <summary>
        /// Passes a predefined page size to the base constructor.
        /// </summary>
        internal CustomPage(TallComponents.PDF.PageSize size)
            : base(size) {
        }
    }
}


namespace App.TextFitting {
    internal sealed class FormattedNameQuery : GarbeNo.PDFMergician.Expressions.Query {
        private readonly GarbeNo.PDFMergician.Core.MergeNode node;
        private readonly string format;

        internal FormattedNameQuery(GarbeNo.PDFMergician.Core.MergeNode node, string name, string format)
            : base(name) {
            this.node = node;
            this.format = format;
        }

        public override string Description {
            // The format is applied on each read with the node's current name as {0}; for example,
            // format "Pages of {0}" with node name "Invoice" gives "Pages of Invoice".
            get { return string.Format(format, node.Name); }
        }
    }
}


namespace App.TextFitting {
    internal sealed class MailAddressParser {
        internal static void AddAddresses(System.Net.Mail.MailAddressCollection to, string addressesAsString) {
            if (addressesAsString != null) {
                addressesAsString = addressesAsString.Trim();
                if (addressesAsString.Length > 0) {
                    foreach (string emailAddress in addressesAsString.Split(';')) {
                        // The blank check uses a trimmed copy, but the untrimmed entry is passed
                        // on; a malformed address makes the MailAddress constructor throw, and the
                        // entries before it stay in the collection.
                        if (emailAddress.Trim().Length > 0) to.Add(ToMailAddress(emailAddress));
                    }
                }
            }
        }

        internal static System.Net.Mail.MailAddress ToMailAddress(string address) {
            return new System.Net.Mail.MailAddress(address);
        }
    }
}


namespace App.TextFitting {
    internal sealed class FontSettings {
        internal const string DefaultFontName = "Courier";
        /// <summary>
        /// Notified through SetDirty whenever the family or the font file actually changes.
        /// </summary>
        private readonly App.Layout.IDirtyable owner;
        private string fontFile;
        private string fontFamily = App.Strings.StringTable.GetString(1622650354);

        internal FontSettings(App.Layout.IDirtyable owner) {
            this.owner = owner;
        }

        /// <summary>
        /// Copies the family and file from source without notifying the owner.
        /// </summary>
        internal FontSettings(App.Layout.IDirtyable owner, FontSettings source) {
            fontFamily = App.Strings.PathStrings.DecodeString(1622650242);
            this.owner = owner;
            fontFamily = source.fontFamily;
            fontFile = source.fontFile;
        }

        /// <summary>
        /// Get or set the default font used, not
        /// taking any of the containing elements defaults into consideration yet.
        /// </summary>
        internal string FontFamily {
            get { return fontFamily; }

            set {
                // Only a real change marks the owner dirty; setting the same value again does
                // nothing.
                if (fontFamily != value) {
                    fontFamily = value;
                    owner.SetDirty();
                }
            }
        }

        /// <summary>
        ///   Gets or sets the font file name
        /// </summary>
        internal string FontFile {
            get { return fontFile; }

            set {
                // A change between null and empty is ignored, so neither one marks the owner
                // dirty.
                if (!string.IsNullOrEmpty(fontFile) || !string.IsNullOrEmpty(value)) {
                    if (fontFile != value) {
                        fontFile = value;
                        owner.SetDirty();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the font for a given project
        /// </summary>
        internal TallComponents.PDF.Fonts.Font ResolveFont(GarbeNo.PDFMergician.Core.ProjectBase project) {
            // Searches the project's directory first, then each parent project's directory in
            // turn, and takes the first directory that contains FontFile.
            if (!string.IsNullOrEmpty(FontFile)) {
                while (project != null) {
                    string directory = GetDirectory(project);
                    // The walk stops at the first project with no path, even if its parents have
                    // one.
                    if (directory == null) break;
                    string fontPath = System.IO.Path.Combine(directory, FontFile);
                    if (System.IO.File.Exists(fontPath)) {
                        // When the path ends with the decoded suffix, the file is loaded under
                        // this family name; otherwise the file is loaded without a family name.
                        if (fontPath.ToLower().EndsWith(App.Strings.StringDecoder2.Decode(1622650354))) {
                            return TallComponents.PDF.Fonts.Font.TrueType(fontPath, this.FontFamily);
                        } else {
                            return TallComponents.PDF.Fonts.Font.TrueType(fontPath);
                        }
                    }
                    // Moves up one level; a project without a parent ends the loop.
                    project = project.Parent != null ? project.Parent.ProjectNode : null;
                }
            }
            // Reached when FontFile is empty or no directory in the chain contains it; the default
            // font set then resolves the font by family name.
            return GarbeNo.PDFMergician.Core.Fonts.Default.GetFont(this.FontFamily);
        }

        /// <summary>
        /// Sets a value to the Fonts path property; if
        /// no value is given it attempt to resolve it based on the Font property.
        /// </summary>
        internal void ResolveFontFile(GarbeNo.PDFMergician.Core.ProjectBase project) {
            // Runs only when no font file is set, so an existing FontFile is never replaced.
            if (string.IsNullOrEmpty(FontFile)) {
                string fontPath = GarbeNo.PDFMergician.Core.Fonts.Default.GetSystemFontPath(this.FontFamily);
                if (fontPath != null) {
                    // A system font path wins over any project directory, and only its file name
                    // is stored.
                    FontFile = System.IO.Path.GetFileName(fontPath);
                } else {
                    string basePath;
                    // Looks in the project's directory and then each parent's directory until one
                    // yields a path or a project has no path.
                    while ((basePath = GetDirectory(project)) != null) {
                        fontPath = GarbeNo.PDFMergician.Core.Fonts.Default.FindFontPath(fontFamily, basePath);
                        if (fontPath != null) {
                            FontFile = System.IO.Path.GetFileName(fontPath);
                            return;
                        }
                        project = project.Parent != null ? project.Parent.ProjectNode : null;
                    }
                    // Nothing was found, so the file stays unset; changing empty to null does not
                    // mark the owner dirty.
                    FontFile = null;
                }
            }
        }

        /// <summary>
        /// Returns the folder that holds the project's file, or null when there is no project or
        /// its path is empty.
        /// </summary>
        private string GetDirectory(GarbeNo.PDFMergician.Core.ProjectBase project) {
            if (project != null && !string.IsNullOrEmpty(project.Path)) {
                return System.IO.Path.GetDirectoryName(project.Path);
            }
            return null;
        }
    }
}


namespace Bindings {
    internal sealed class AssemblyResolver {
        /// <summary>
        /// Paths already loaded, so repeated calls with the same path return at once.
        /// </summary>
        private readonly System.Collections.Generic.List<string> loadedPaths = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Loaded assemblies keyed by their full display name; AssemblyResolve requests are
        /// answered from this map.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, System.Reflection.Assembly> assemblies = new System.Collections.Generic.Dictionary<string, System.Reflection.Assembly>();
        /// <summary>
        /// Private constructor to hinder instantiation from outside.
        /// </summary>
        private AssemblyResolver() {
            // Subscribed once, when the singleton is created, and never removed, so the handler
            // lives as long as the application domain.
            System.AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
        }

        /// <summary>
        /// A private singleton instance of this class.
        /// </summary>
        private static readonly AssemblyResolver instance = new AssemblyResolver();

        /// <summary>
        /// Matches only on the exact full name the runtime asks for; returning null lets the
        /// runtime go on to other resolvers or fail.
        /// </summary>
        private System.Reflection.Assembly OnAssemblyResolve(object sender, System.ResolveEventArgs args) {
            System.Reflection.Assembly result;
            if (assemblies.TryGetValue(args.Name, out result)) return result;
            return null;
        }

        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        internal static AssemblyResolver Instance {
            get { return instance; }
        }

        /// <summary>
        /// Loads an assembly from an assembly name of via its path
        /// </summary>
        internal void LoadAssembly(string path) {
            // Locking serialises loads, so the path list and the name map are updated together.
            lock (this) {
                if (loadedPaths.Contains(path)) return;
                try {
                    System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                    System.Reflection.Assembly result;
                    // An existing file is loaded from its bytes with the executing assembly's
                    // evidence; any other string is treated as an assembly name.
                    if (System.IO.File.Exists(path)) {
                        result = System.AppDomain.CurrentDomain.Load(ReadAllBytes(path), null, executingAssembly.Evidence);
                    } else result = System.AppDomain.CurrentDomain.Load(path);
                    // The path is recorded only after a load succeeds, so a failed path is tried
                    // again on the next call.
                    loadedPaths.Add(path);
                    // A later load with the same full name replaces the earlier entry.
                    assemblies[result.FullName] = result;
                } catch (System.Exception e) {
                    // Any load failure is wrapped in ExpressionResolverException, with the path
                    // appended to the message and the original exception kept as the inner cause.
                    throw new GarbeNo.PDFMergician.Expressions.ExpressionResolverException(App.Strings.StringDecryptor.DecodeString(1622650327) + path, e);
                }
            }
        }

        private static byte[] ReadAllBytes(string path) {
            using (var stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read)) {
                // The buffer is sized to the whole file, so files over int.MaxValue bytes cannot
                // be handled by this cast.
                var buffer = new byte[(int)stream.Length];
                stream.Read(buffer, 0, buffer.Length);
                return buffer;
            }
        }
    }
}
