using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SmtpMail {
    public partial class FontCatalog {
        /// <summary>
        /// True when the catalog already holds a font of this name, so no file needs to be found for
        /// it.
        /// </summary>
        private bool IsFontPresent(string fontName) {
            return _fonts.Any(entry => entry.FontName == fontName)
                || (AllEntries != null && AllEntries.Any(entry => entry.FontName == fontName));
        }

        /// <summary>
        /// The entries that load from a font file, ordered by font name.
        /// </summary>
        private List<FontEntry> SortFilesFonts() {
            var fonts = new List<FontEntry>();

            if (AllEntries != null) {
                foreach (var entry in AllEntries) {
                    if (entry.HasFile) {
                        fonts.Add(entry);
                    }
                }
            }

            fonts.Sort();
            return fonts;
        }

        /// <summary>
        /// The registry names most font files relative to the Windows fonts folder; a rooted path is
        /// kept as it is.
        /// </summary>
        private static string EnsureAbsolutePath(string fontFile) {
            if (Path.IsPathRooted(fontFile)) {
                return fontFile;
            }

            return Path.Combine(WindowsFontsFolderPath, fontFile);
        }
    }
}
