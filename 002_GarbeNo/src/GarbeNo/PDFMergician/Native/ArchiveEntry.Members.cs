using System;

namespace GarbeNo.PDFMergician.Native {
    public partial class ArchiveEntry {
        /// <summary>
        /// Constructs an entry; <paramref name="index"/> and <paramref name="version"/> are packed into
        /// the high and low byte of the made-by field.
        /// </summary>
        internal ArchiveEntry(string fileName, Int32 index, Int32 version, NativeLevel mode) {
            if (fileName == null) {
                throw new ArgumentNullException("fileName");
            }
            if (fileName.Length > 0xFFFF) {
                throw new ArgumentException("Name is too long", "fileName");
            }
            _name = fileName;
            _extra = (ushort)(((index & 0xFF) << 8) | (version & 0xFF));
            _mode = mode;
        }

        /// <summary>
        /// True when the file attributes are known and hold any of the bits in <paramref name="attributes"/>.
        /// </summary>
        private bool HasAttribute(Int32 attributes) {
            return (_state & EntryFlags.Offset) != 0 && (_id & attributes) != 0;
        }
    }
}
