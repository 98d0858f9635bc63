/*
 * Declares ItemKind and IItemProvider, which loads and saves NativeEntry values (an alias for
 * ArchiveEntry) by name, with overloads taking a flag and a settable ITextCodec.
 */
using RandomCore;
using GarbeNo.PDFMergician.Native;
using NativeEntry = GarbeNo.PDFMergician.Native.ArchiveEntry;

namespace Compression.Buffers
{
    public enum ItemKind
    {
        Default = 0,

        Alternate = 1,

        Custom = 2
    }

    public interface IItemProvider
    {
        NativeEntry Load(string name);

        NativeEntry Load(string name, bool flag);

        NativeEntry Save(string name);

        NativeEntry Save(string name, bool flag);

        ITextCodec Codec { get; set; }
    }
}
