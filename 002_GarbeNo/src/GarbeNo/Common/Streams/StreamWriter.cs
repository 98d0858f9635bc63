/*
 * Part of StreamWriter, a BufferEntry that holds an entry name, a size and a buffer slot and
 * writes its output little-endian, passing payload data through ProcessChunk in 4096-byte pieces.
 */
using System;
using App.Strings;
using Compression.Buffers;
using GarbeNo.PDFMergician.Native;

namespace GarbeNo.Common.Streams
{
    public partial class StreamWriter : BufferEntry
    {
        public bool IsEmpty
        {
            get { return this.source == null; }
        }

        public void SetName(string name)
        {
            // The name's encoded bytes must fit a 16-bit length, so anything over 65535 bytes
            // throws.
            byte[] bytes = NativeEncoding.GetBytes(name);
            if (bytes.Length > UInt16.MaxValue)
            {
                throw new ArgumentOutOfRangeException(PathStrings.GetString(1622650259));
            }
            nameBytes = bytes;
        }

        public void SetSize(int value)
        {
            // The header and the size field are set together, but GetSize reads the header.
            header.SetSize(value);
            size = value;
        }

        public int GetSize()
        {
            return header.GetSize();
        }

        public NativeSlot Buffer
        {
            get { return slot; }
            set { slot = value; }
        }

        /// <summary>
        /// Little-endian: 0x1234 writes 0x34 then 0x12.
        /// </summary>
        private void WriteShort(int value)
        {
            output.WriteByte((byte)(value & 0xFF));
            output.WriteByte((byte)((value >> 8) & 0xFF));
        }

        private void WriteInt(int value)
        {
            WriteShort(value);
            WriteShort(value >> 16);
        }

        private void WriteLong(long value)
        {
            WriteInt((int)value);
            WriteInt((int)(value >> 32));
        }

        private void WriteData(byte[] data, int offset, int count)
        {
            // Each piece is copied first, so ProcessChunk works on the copy; 10000 bytes go out as
            // 4096, 4096 and 1808.
            byte[] chunk = new byte[4096];
            while (count > 0)
            {
                int length = count < 4096 ? count : 4096;
                Array.Copy(data, offset, chunk, 0, length);
                ProcessChunk(chunk, 0, length);
                output.Write(chunk, 0, length);
                count -= length;
                offset += length;
            }
        }
    }
}
