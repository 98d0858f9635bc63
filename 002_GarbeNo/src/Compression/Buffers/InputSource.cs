using System;

namespace Compression.Buffers {
    /// <summary>
    /// Input bytes not yet taken in: the range of a buffer from which SlidingWindow.ReadFrom copies.
    /// </summary>
    public class InputSource {
        private byte[] _buffer;
        private Int32 _start;
        private Int32 _end;

        public InputSource(byte[] buffer, Int32 offset, Int32 count) {
            _buffer = buffer;
            _start = offset;
            _end = offset + count;
        }

        /// <summary>
        /// How many input bytes are left to copy.
        /// </summary>
        public Int32 AvailInput {
            get { return _end - _start; }
        }

        /// <summary>
        /// Copies up to length input bytes into output at offset, taking them out of the input, and
        /// returns how many were copied.
        /// </summary>
        public Int32 BufferCopy(byte[] output, Int32 offset, Int32 length) {
            length = Math.Min(length, AvailInput);
            Array.Copy(_buffer, _start, output, offset, length);
            _start += length;
            return length;
        }
    }
}
