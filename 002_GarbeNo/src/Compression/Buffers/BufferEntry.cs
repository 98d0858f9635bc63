using System.IO;
using System.Text;
using GarbeNo.Common.Streams;
using GarbeNo.PDFMergician.Native;

namespace Compression.Buffers
{
    /// <summary>
    /// The state of one entry as StreamWriter writes it: its source, name, header, size, slot and
    /// the stream its bytes go to.
    /// </summary>
    public class BufferEntry
    {
        /// <summary>
        /// Encodes entry names into the bytes that are written for them.
        /// </summary>
        protected static readonly Encoding NativeEncoding = Encoding.UTF8;

        protected IStreamSource source;
        protected byte[] nameBytes;
        protected readonly EntryHeader header = new EntryHeader();
        protected int size;
        protected NativeSlot slot;
        protected Stream output;

        /// <summary>
        /// Changes a chunk of entry data in place before it is written. A plain entry writes its data
        /// as it is, so the base leaves the chunk unchanged.
        /// </summary>
        protected virtual void ProcessChunk(byte[] buffer, int offset, int count)
        {
        }

        /// <summary>
        /// The header record of an entry; it holds the entry's size.
        /// </summary>
        protected class EntryHeader
        {
            private int size;

            public void SetSize(int value)
            {
                size = value;
            }

            public int GetSize()
            {
                return size;
            }
        }
    }
}
