/*
 * Maintains a list of fonts for PDF output, seeded with the fourteen standard PDF fonts, and
 * locates TrueType files for other font names. FindFontFile tries three sources in order: a
 * presence check, the Windows font registry key, and then .ttc collections in a hint folder.
 * ScanFolder builds entries from .ttf and .ttc files and skips files whose reading throws. Entries
 * are made through virtual factory methods, and the constructor is protected, so a derived class
 * creates the catalog and may substitute its own FontEntry types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.Win32;
using TallComponents.PDF.Fonts;

namespace SmtpMail {
    public partial class FontCatalog {
        // ReSharper disable InconsistentNaming
        private const string WindowsFontsRegistryKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";
        /// <summary>
        /// Appended to a font name to form the registry value name, so "X" is looked up as "X
        /// (TrueType)".
        /// </summary>
        private const string WindowsFontsRegistryKeyTrueTypeSuffix = " (TrueType)";
        private const string TrueTypeCollectionFileType = ".ttc";
        private readonly List<FontEntry> _fonts;
        private FontEntry _defaultFont;
        private List<FontEntry> _sortedFonts;

        protected FontCatalog() {
            // _defaultFont is assigned inside GetDefaultFonts, so DefaultFont is Courier once
            // construction ends.
            _fonts = GetDefaultFonts();
        }

        public FontEntry[] AllFonts {
            // Returns a copy, so callers cannot change the catalog's list through it.
            get { return _fonts.ToArray(); }
        }

        public static bool TryStripSubsetPrefix(Font font, out string postScriptFontName) {
            postScriptFontName = font.Name;

            // A subset name has a six-character tag and '+' before the real name, so at least
            // eight characters are needed for one character to remain: "ABCDEF+Name" gives "Name".
            // When there is no '+' at index 6, the out value is the full name and the result is
            // false.
            if (postScriptFontName.Length < 8) {
                return false;
            }

            if (postScriptFontName[6] == '+') {
                postScriptFontName = postScriptFontName.Substring(7);
                return true;
            }

            return false;
        }

        public FontEntry[] AllEntries { get; private set; }

        private List<FontEntry> SortedFonts {
            get {
                // Sorted on first use and cached; later changes to _fonts show up only after
                // _sortedFonts is reset to null.
                if (_sortedFonts == null) {
                    _sortedFonts = SortFilesFonts();
                }

                return _sortedFonts;
            }
        }

        public FontEntry[] ScanFolder(string path) {
            var result = new List<FontEntry>();

            foreach (string file in Directory.GetFiles(path, "*.ttf")) {
                try {
                    // A .ttf file is loaded right away to read its name, so its entry carries the
                    // Font object.
                    var testfont = Font.TrueType(file);
                    result.Add(CreateEntry(testfont.Name, file, testfont));
                }
                catch {
                }
            }

            foreach (var file in Directory.GetFiles(path, "*.ttc")) {
                try {
                    // A .ttc collection gets one entry per face name and no Font; each face is
                    // loaded later by FontEntry.
                    foreach (var fontName in Font.GetTrueTypeFontNames(file)) {
                        result.Add(CreateFileEntry(fontName, file));
                    }
                }
                catch {
                }
            }

            return result.ToArray();
        }

        public FontEntry DefaultFont {
            get { return _defaultFont; }
        }

        public string FindFontFile(string fontName, string fontFilenameHint) {
            // First attempt: Check if the font can be found as it is...
            if (IsFontPresent(fontName)) {
                // Returns null both when IsFontPresent finds the name and when no file is found,
                // so null alone does not tell the two apart. A registry hit wins over the hint
                // folder.
                return null;
            }

            var filename = ResolveFontFromRegistry(fontName);
            if (filename != null) {
                return filename;
            }

            // Finally, see if we can find it in the hint folder
            filename = ResolveFontInFile(fontName, fontFilenameHint);
            if (filename != null) {
                return filename;
            }

            return null;
        }

        /// <summary>
        /// Virtual factories for the three kinds of entry: built-in font only, file with a loaded
        /// Font, and file to be loaded later.
        /// </summary>
        protected virtual FontEntry CreateFontEntry(string fontName, Font font) {
            return new FontEntry(fontName, font);
        }

        protected virtual FontEntry CreateEntry(string fontName, string fontLocation, Font font) {
            return new FontEntry(fontName, fontLocation, font);
        }

        protected virtual FontEntry CreateFileEntry(string fontName, string fontLocation) {
            return new FontEntry(fontName, fontLocation);
        }

        private List<FontEntry> GetDefaultFonts() {
            var fonts = new List<FontEntry>();

            // The first entry, Courier, also becomes the default font.
            fonts.Add(_defaultFont = CreateFontEntry("Courier", Font.Courier));
            fonts.Add(CreateFontEntry("Courier,Bold", Font.CourierBold));
            fonts.Add(CreateFontEntry("Courier,Italic", Font.CourierOblique));
            fonts.Add(CreateFontEntry("Courier,BoldItalic", Font.CourierBoldOblique));
            fonts.Add(CreateFontEntry("Helvetica", Font.Helvetica));
            fonts.Add(CreateFontEntry("Helvetica,Bold", Font.HelveticaBold));
            fonts.Add(CreateFontEntry("Helvetica,Italic", Font.HelveticaOblique));
            fonts.Add(CreateFontEntry("Helvetica,BoldItalic", Font.HelveticaBoldOblique));
            fonts.Add(CreateFontEntry("Symbol", Font.Symbol));
            fonts.Add(CreateFontEntry("Times", Font.TimesRoman));
            fonts.Add(CreateFontEntry("Times,Bold", Font.TimesBold));
            fonts.Add(CreateFontEntry("Times,Italic", Font.TimesItalic));
            fonts.Add(CreateFontEntry("Times,BoldItalic", Font.TimesBoldItalic));
            fonts.Add(CreateFontEntry("Dingbats", Font.ZapfDingbats));

            return fonts;
        }

        private static string ResolveFontFromRegistry(string fontName) {
            // Next, look in the Windows Font List in the registry...
            string registrySubKeyName = fontName + WindowsFontsRegistryKeyTrueTypeSuffix;
            
            // An empty machine name makes the remote-registry call open the local
            // HKEY_LOCAL_MACHINE hive.
            RegistryKey remoteRegistryKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, string.Empty);
            RegistryKey registryFontList = remoteRegistryKey.OpenSubKey(WindowsFontsRegistryKey);

            // The subkey is a separate handle, so the base key can be closed before values are
            // read.
            remoteRegistryKey.Close();
            
            object registryValue = registryFontList.GetValue(registrySubKeyName);
            if (registryValue == null) {
                // Falls back to the value name fontName + ".ttc".
                registrySubKeyName = fontName;
                registrySubKeyName = registrySubKeyName + TrueTypeCollectionFileType;

                registryValue = registryFontList.GetValue(registrySubKeyName);
            }
            
            registryFontList.Close();
            
            if (registryValue != null) {
                // Values that are not strings are ignored; a string is made absolute by
                // EnsureAbsolutePath.
                string intermediateValue = registryValue as string;
                if (intermediateValue != null) {
                    return EnsureAbsolutePath(intermediateValue);
                }
            }
            
            return null;
        }

        private static string ResolveFontInFile(string fontName, string fontFolder) {
            // Let's just give it a try...
            foreach (var filename in Directory.GetFiles(fontFolder, "*.ttc")) {
                try {
                    var names = Font.GetTrueTypeFontNames(filename);
                    // Exact, case-sensitive match on the face name. The first matching file wins,
                    // and files that throw while being read are skipped.
                    if (names.Any(name => name == fontName)) {
                        return filename;
                    }
                }
                catch {
                }
            }

            return null;
        }

        public static string WindowsFontsFolderPath {
            get {
                string systemFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
                // Fonts sits beside the system folder, so "C:\Windows\System32" gives
                // "C:\Windows\Fonts".
                string windowsFolder = Directory.GetParent(systemFolder).FullName;
                return Path.Combine(windowsFolder, "Fonts");
            }
        }

        // ReSharper restore InconsistentNaming

        // ReSharper disable UnusedMember.Local
        private static Dictionary<Font, string> CreateFontToNameDictionaryFrom(Dictionary<string, Font> stdFonts) {
            // Inverts the map; two names that share one Font make Dictionary.Add throw
            // ArgumentException.
            var dictionary = new Dictionary<Font, string>();
            foreach (var pair in stdFonts) {
                dictionary.Add(pair.Value, pair.Key);
            }

            return dictionary;
        }
        // ReSharper restore UnusedMember.Local
    }
}
