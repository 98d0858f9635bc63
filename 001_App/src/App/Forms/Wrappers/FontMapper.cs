using System.Collections.Generic;

using SmtpMail;

using TallComponents.PDF.Fonts;

namespace ᜐᜁ
{
    /// <summary>
    /// The fonts a font picker lists: the library's font catalog, with its entries as
    /// <see cref="FontItem"/>s.
    /// </summary>
    public class FontMapper : FontCatalog
    {
        public FontMapper()
        {
        }

        /// <summary>
        /// The standard fonts, the default first.
        /// </summary>
        public FontItem[] ᜈ()
        {
            return ToItems(AllFonts);
        }

        /// <summary>
        /// The fonts that load from font files, in name order.
        /// </summary>
        public FontItem[] ᜇ()
        {
            List<FontEntry> entries = new List<FontEntry>();
            if (AllEntries != null)
            {
                entries.AddRange(AllEntries);
            }
            entries.Sort();
            return ToItems(entries);
        }

        /// <summary>
        /// The fonts of the catalog with this name.
        /// </summary>
        public FontItem[] ᜇ(string fontName)
        {
            List<FontEntry> entries = new List<FontEntry>();
            foreach (FontEntry entry in AllFonts)
            {
                if (entry.FontName == fontName)
                {
                    entries.Add(entry);
                }
            }
            if (AllEntries != null)
            {
                foreach (FontEntry entry in AllEntries)
                {
                    if (entry.FontName == fontName)
                    {
                        entries.Add(entry);
                    }
                }
            }
            return ToItems(entries);
        }

        protected override FontEntry CreateFontEntry(string fontName, Font font)
        {
            return new FontItem(fontName, string.Empty, font);
        }

        protected override FontEntry CreateEntry(string fontName, string fontLocation, Font font)
        {
            return new FontItem(fontName, fontLocation, font);
        }

        protected override FontEntry CreateFileEntry(string fontName, string fontLocation)
        {
            return new FontItem(fontName, fontLocation, null);
        }

        private static FontItem[] ToItems(IEnumerable<FontEntry> entries)
        {
            List<FontItem> items = new List<FontItem>();
            foreach (FontEntry entry in entries)
            {
                items.Add((FontItem)entry);
            }
            return items.ToArray();
        }
    }

    /// <summary>
    /// One font of a <see cref="FontMapper"/>; a list shows its name.
    /// </summary>
    public class FontItem : FontEntry
    {
        internal FontItem(string fontName, string fontLocation, Font font)
            : base(fontName, fontLocation, font)
        {
        }

        public override string ToString()
        {
            return FontName;
        }
    }
}
