/*
 * Fixed-size byte buffer with separate write and read cursors, plus a bit accumulator for
 * variable-width fields. Integers are written low byte first, except by WriteUInt16BigEndian. Bits
 * collect from the low end of pendingBits and leave two bytes at a time. Reads rewind both cursors
 * once the data is consumed. Nothing checks bounds, so writing past the array's end throws
 * IndexOutOfRangeException.
 */
using System;
using System.IO;

namespace Compression.Buffers
{
    /// <summary>
    /// This class mimics many portions of the MemoryStream
    /// class, writing into a fixed internal buffer, and can
    /// also collect bit fields.
    /// </summary>
    public class BitBuffer
    {
        private Byte[] buffer;
        private int readPosition = 0;
        private int writePosition = 0;
        private uint pendingBits = 0;
        private int pendingBitCount = 0;

        public BitBuffer()
            : this(4096)
        { }

        public BitBuffer(Int32 size)
        {
            this.buffer = new Byte[size];
        }

        /// <summary>
        /// The equvilant of MemoryStream.SetLength(0)
        /// </summary>
        public void Reset()
        {
            // Only the cursors and pending bits are cleared; old bytes stay in the array until
            // they are overwritten.
            readPosition = writePosition = pendingBitCount = 0;
            pendingBits = 0;
        }

        // Fast write(byte) call with no type checking.
        public void WriteByte(int value)
        {
            buffer[writePosition++] = (byte)value;
        }

        // Fast write(Int16) call with no type checking.
        public void WriteUInt16(int value)
        {
            buffer[writePosition++] = (byte)value; buffer[writePosition++] = (byte)(value >> 8);
        }

        // Fast write(Int32) call with no type checking.
        public void WriteInt(int value)
        {
            buffer[writePosition++] = (byte)value; buffer[writePosition++] = (byte)(value >> 8);
            buffer[writePosition++] = (byte)(value >> 16); buffer[writePosition++] = (byte)(value >> 24);
        }

        public void WriteBytes(byte[] source, int offset, int count)
        {
            Array.Copy(source, offset, this.buffer, writePosition, count);
            writePosition += count;
        }

        public int BitCount { get { return pendingBitCount; } }

        public void FlushBits()
        {
            if (pendingBitCount > 0)
            {
                this.buffer[writePosition++] = (byte)pendingBits;
                // A second byte goes out only when more than 8 bits are pending, so 5 pending bits
                // add one byte and 12 pending bits add two.
                if (pendingBitCount > 8) buffer[writePosition++] = (byte)(pendingBits >> 8);
            }
            pendingBits = 0; pendingBitCount = 0;
        }

        public void WriteBits(int value, int count)
        {
            // Example: with 12 bits pending, writing 6 bits places them at bits 12 to 17. The
            // count reaches 18, so the low 16 bits go out low byte first, and 2 bits remain
            // pending.
            pendingBits |= (uint)(value << pendingBitCount); pendingBitCount += count;
            if (pendingBitCount >= 16)
            {
                this.buffer[writePosition++] = (byte)pendingBits;
                buffer[writePosition++] = (byte)(pendingBits >> 8);
                pendingBits >>= 16; pendingBitCount -= 16;
            }
        }

        public void WriteUInt16BigEndian(int value)
        {
            buffer[writePosition++] = (byte)(value >> 8); buffer[writePosition++] = (byte)value;
        }

        public bool IsEmpty { get { return writePosition == 0; } }

        // Fast read(byte[],int,int) call with no type checking.
        public int ReadBytes(byte[] destination, int offset, int count)
        {
            // If at least 8 bits are pending, one byte of them is appended first, so completed
            // bits become readable.
            if (pendingBitCount >= 8) {buffer[writePosition++] = (byte)pendingBits; pendingBits >>= 8; pendingBitCount -= 8;}
            // Asking for more than is unread returns all of it and rewinds both cursors; asking
            // for exactly the unread count copies it but leaves the cursors where they are.
            if (count > writePosition-readPosition)
            {
                count = writePosition-readPosition;
                Array.Copy(this.buffer, readPosition, destination, offset, count);
                readPosition = 0; writePosition = 0;
            }
            else {Array.Copy(this.buffer, readPosition, destination, offset, count); readPosition += count;}
            return count;
        }

        public byte[] TakeBytes()
        {
            byte[] result = new byte[writePosition - readPosition];
            Array.Copy(this.buffer, readPosition, result, 0, result.Length);
            readPosition = 0;
            writePosition = 0;
            return result;
        }
    }
}
