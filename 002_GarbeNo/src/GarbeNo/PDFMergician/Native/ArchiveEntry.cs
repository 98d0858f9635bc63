/*
 * Holds the metadata of one archive entry: name, sizes, packed time, checksum, extra data, comment
 * and several packed bit fields. Optional values are guarded by bits in _state that their setters
 * raise; until then their getters return -1, or 0 for DosTime. Each property reads the field named
 * in its body, which can differ from the property name; AccessTime, for instance, stores _size.
 * Copying goes through Clone or the copy constructor, and both give the copy its own extra-data
 * array. NormalizePath and IsSupportedMethod are static helpers that need no instance.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using EncodingType = System.Text.Encoding;

namespace GarbeNo.PDFMergician.Native {
    public partial class ArchiveEntry : ICloneable {
        /// <summary>
        /// Bits in _state that record which optional values have been assigned.
        /// </summary>
        [Flags]
        private enum EntryFlags : byte {
            None = 0,
            AccessTime = 1,
            CreationTime = 2,
            Checksum = 4,
            ModifiedTime = 8,
            Offset = 16,
        }

        private EntryFlags _state;
        private ushort _encryptFlags;
        private string _name;
        private ulong _size;
        private ulong _packedSize;
        private ushort _extra;

        private uint _attributes;

        private uint _encodedTime;
        private byte[] _extended;
        private string _comment;
        private Int32 _attr;

        /// <summary>
        /// CompressedLength reports -1 until it is assigned.
        /// </summary>
        private Int64 _delta = -1;
        private Int64 _offset;
        private byte _partId;

        private Int32 _id = -1;
        private NativeLevel _mode = NativeLevel.Search;
        private bool _isNewFile;
        
        /// <summary>
        /// Constructs a new entry from the name <paramref name="fileName"/>
        /// </summary>
        /// <param name="fileName">An absolute or relative path</param>
        public ArchiveEntry(string fileName)
            : this(fileName, 0, 45, NativeLevel.Search) {
        }

        /// <summary>
        /// Same defaults as the public constructor, but with the given index.
        /// </summary>
        internal ArchiveEntry(string fileName, Int32 index)
            : this(fileName, index, 45, NativeLevel.Search) {
        }

        /// <summary>
        /// Copy constructor to make a duplicate of an existing entry instance.
        /// </summary>
        /// <param name="path">The instance to copy from. This instance must not be <see langword="null"/>.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="path"/> is <see langword="null"/>.</exception>
        [Obsolete("Use Clone instead")]
        public ArchiveEntry(ArchiveEntry path) {
            // Copies field by field; ExtraData goes into a new array so the two entries never
            // share it.
            if (path == null) {
                throw new ArgumentNullException("path");
            }
            _state = path._state;
            _name = path._name;
            _size = path._size;
            _packedSize = path._packedSize;
            _attributes = path._attributes;
            _encodedTime = path._encodedTime;
            _mode = path._mode;
            _comment = path._comment;
            _extra = path._extra;
            _id = path._id;
            _attr = path._attr;
            _delta = path._delta;
            _offset = path._offset;
            _encryptFlags = path._encryptFlags;
            _isNewFile = path._isNewFile;
            if (path._extended != null) {
                _extended = new byte[path._extended.Length];
                Array.Copy(path._extended, 0, _extended, 0, path._extended.Length);
            }
        }

        public Boolean HasEncryption {
            // Any nonzero _encryptFlags counts as encrypted.
            get { return _encryptFlags != 0; }
        }

        public Boolean AttrChanged {
            get {
                // Bit 0 of _attr; the setter changes only that bit.
                return (_attr & 1) != 0;
            }
            set {
                if (value) {
                    _attr |= 1;
                }
                else {
                    _attr &= ~1;
                }
            }
        }

        public Boolean AttrCounterSpecified {
            get {
                // Bit 0x800 of _attr, toggled without touching the other bits.
                return (_attr & 0x800) != 0;
            }
            set {
                if (value) {
                    _attr |= 0x800;
                }
                else {
                    _attr &= ~0x800;
                }
            }
        }
        
        internal Byte AttrPartId {
            get { return _partId; }
            set { _partId = value; }
        }
        
        public Int32 AttrCounter {
            // Exposes the whole _attr word, so assigning it also replaces the AttrChanged and
            // AttrCounterSpecified bits.
            get { return _attr; }
            set { _attr = value; }
        }
        
        public Int64 CompressedLength {
            get { return (Int64)_delta; }
            set { _delta = value; }
        }
        
        public Int64 BaseOfLocalHeader {
            get { return (Int64)_offset; }
            set { _offset = value; }
        }
        
        public Int32 FileAttributes {
            get {
                // Returns _id only after this setter has raised the Offset bit in _state, and -1
                // before that.
                if ((_state & EntryFlags.Offset) == 0) {
                    return -1;
                }
                return _id;
            }
            set {
                _id = value;
                _state |= EntryFlags.Offset;
            }
        }
        
        public int PackedExtraBytes {
            // _extra packs two bytes: the low byte is PackedExtraBytes and the high byte is
            // PackedMethod.
            get { return _extra & 0xFF; }
        }
        
        public int PackedMethod {
            get { return (_extra >> 8) & 0xFF; }
            set {
                // Keeps the low byte and replaces the high one: _extra 0x1234 with value 0x56
                // becomes 0x5634, and bits of value above 0xFF are dropped.
                _extra &= 0xFF;
                _extra |= (ushort)((value & 0xFF) << 8);
            }
        }
        
        public void MarkFinished() {
            // Sets the flag that IsFinished reports; this method only ever sets it to true.
            _isNewFile = true;
        }
        
        public Boolean IsFinished() {
            return _isNewFile;
        }

        public bool HasCrc32 {
            get;
            private set;
        }

        public Int64 DosTime {
            get {
                // Returns 0 until set; the setter keeps only the low 32 bits of value.
                if ((_state & EntryFlags.ModifiedTime) == 0) {
                    return 0;
                }
                return _encodedTime;
            }
            set {
                _encodedTime = (uint)value;
                _state |= EntryFlags.ModifiedTime;
            }
        }

        public DateTime AlphaFormatTime {
            get {
                // Decodes _encodedTime as an MS-DOS packed date and time, whether or not DosTime
                // was set. Bits 0-4 hold two-second units, 5-10 minutes, 11-15 hours, 16-20 the
                // day, 21-24 the month and 25-31 the years since 1980. Out-of-range fields are
                // clamped rather than rejected: a seconds field of 31 gives 62, which is cut to
                // 59; month 0 becomes 1; day 31 in a 30-day month becomes 30; day 0 becomes 1.
                uint Second = Math.Min(59, 2 * (_encodedTime & 0x001fu));
                uint Minute = Math.Min(59, (_encodedTime >> 5) & 0x3fu);
                uint Hour = Math.Min(23, (_encodedTime >> 11) & 0x1fu);
                uint Month = Math.Max(1, Math.Min(12, ((_encodedTime >> 21) & 0xFu)));
                uint Year = ((_encodedTime >> 25) & 0x7fu) + 1980;
                int Day = Math.Max(1, Math.Min(DateTime.DaysInMonth((int)Year, (int)Month), (int)(_encodedTime >> 16) & 0x1f));

                return new DateTime((int)Year, (int)Month, Day, (int)Hour, (int)Minute, (int)Second);
            }
        }

        public string Name {
            get { return _name; }
        }

        public Int64 AccessTime {
            get {
                // Stored in _size behind the AccessTime flag; returns -1 until assigned.
                if ((_state & EntryFlags.AccessTime) == 0) {
                    return -1;
                }
                return (Int64)_size;
            }
            set {
                _size = (ulong)value;
                _state |= EntryFlags.AccessTime;
            }
        }
        public Int64 CreationTime {
            get {
                // Stored in _packedSize behind the CreationTime flag; returns -1 until assigned.
                if ((_state & EntryFlags.CreationTime) == 0) {
                    return -1;
                }
                return (Int64)_packedSize;
            }
            set {
                _packedSize = (ulong)value;
                _state |= EntryFlags.CreationTime;
            }
        }
        public Int64 Crc {
            get {
                if ((_state & EntryFlags.Checksum) == 0) {
                    return -1;
                }
                // Kept in the 32-bit _attributes; the setter casts value to uint, so only its low
                // 32 bits are stored.
                return (Int64)(_attributes & 0xFFFFFFFF);
            }
            set {
                if ((_attributes & 0xFFFFFFFF00000000) != 0) {
                    throw new ArgumentOutOfRangeException("value");
                }
                _attributes = (uint)value;
                _state |= EntryFlags.Checksum;
            }
        }
        public NativeLevel Mode {
            get { return _mode; }
            set {
                // Only Search and Level pass IsSupportedMethod; any other mode throws and leaves
                // _mode unchanged.
                if (!IsSupportedMethod(value)) {
                    throw new NotSupportedException("Unsupported mode");
                }
                _mode = value;
            }
        }
        public byte[] ExtraData {
            get { return _extended; }
            set {
                if (value == null) {
                    _extended = null;
                    return;
                }
                // At most 65535 bytes. The array is copied in, so later changes to the caller's
                // array do not reach the entry, but the getter hands out the stored array itself.
                if (value.Length > 65535) {
                    throw new ArgumentOutOfRangeException("value");
                }
                _extended = new byte[value.Length];
                Array.Copy(value, 0, _extended, 0, value.Length);
            }
        }

        public string Comment {
            get { return _comment; }
            set {
                // null is allowed, and the limit counts characters, not encoded bytes.
                if (value != null && value.Length > 65535) {
                    throw new ArgumentOutOfRangeException("value", "comment is too long");
                }
                _comment = value;
            }
        }

        public bool IsDirectory {
            get {
                int index = _name.Length;
                // A name ending in '/' or '\\', or HasAttribute(16) being true, marks a directory;
                // an empty name falls through to the attribute test.
                bool finished = index > 0 && (_name[index - 1] == '/' || _name[index - 1] == '\\') || HasAttribute(16);
                return finished;
            }
        }

        public bool IsFile {
            get {
                // A file is neither a directory nor an entry for which HasAttribute(8) is true.
                return !IsDirectory && !HasAttribute(8);
            }
        }

        public object Clone() {
            // MemberwiseClone copies every field, _partId included; only _extended needs a fresh
            // array so the clone never shares it.
            ArchiveEntry clonedPath = (ArchiveEntry)(MemberwiseClone());
            if (_extended != null) {
                clonedPath._extended = new byte[_extended.Length];
                Array.Copy(_extended, 0, clonedPath._extended, 0, _extended.Length);
            }
            return clonedPath;
        }

        public override string ToString() {
            return _name;
        }

        public static bool IsSupportedMethod(NativeLevel mode) {
            return mode == NativeLevel.Search || mode == NativeLevel.Level;
        }

        public static string NormalizePath(string name) {
            // Turns a path into an archive-style relative name. null becomes empty, any root is
            // cut off, backslashes become '/', and leading slashes are removed, so on Windows
            // "C:\dir\file.pdf" becomes "dir/file.pdf".
            if (name == null) {
                return string.Empty;
            }

            if (System.IO.Path.IsPathRooted(name)) {
                name = name.Substring(System.IO.Path.GetPathRoot(name).Length);
            }

            name = name.Replace(@"\", "/");

            while (name.Length > 0 && name[0] == '/') {
                name = name.Remove(0, 1);
            }

            return name;
        }
    }
}
