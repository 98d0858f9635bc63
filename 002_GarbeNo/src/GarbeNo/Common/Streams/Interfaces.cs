/*
 * Stream contracts: a read or write AccessMode, a source that opens a stream, a filter exposing
 * read and write streams with Encrypt, Decrypt and Close, and an opener that maps an archive entry
 * and name to a stream.
 */
using System.IO;
using GarbeNo.PDFMergician.Native;
using NativeEntry = GarbeNo.PDFMergician.Native.ArchiveEntry;

namespace GarbeNo.Common.Streams
{
    public enum AccessMode
    {
        Read = 0,

        Write = 1
    }

    public delegate void NameHandler(StreamItem sender, string name);

    public interface IStreamSource
    {
        Stream OpenStream();
    }

    public interface IStreamFilter
    {
        AccessMode Mode { get; }

        Stream GetReadStream();

        Stream GetWriteStream();

        Stream Encrypt(Stream stream);

        Stream Decrypt(Stream stream);

        void Close();
    }

    public interface IEntryOpener
    {
        Stream OpenEntry(NativeEntry entry, string name);
    }
}
