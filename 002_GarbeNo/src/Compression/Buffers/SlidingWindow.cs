/*
 * Keeps a 32 KiB circular byte buffer. Decompressed output goes in as literal bytes, as
 * back-references copied from earlier output, or straight from an InputSource, and ReadOutput
 * drains it. _wpos is the next write slot, wrapped with BUFMASK. _bytesInWindow counts bytes
 * written but not yet read out: every writer adds to it, ReadOutput subtracts from it, and writers
 * throw once it would pass BUFSIZE. Reset clears both counters, and LoadDictionary may only run
 * while nothing is pending.
 */
using System;

namespace Compression.Buffers {
    public class SlidingWindow {
        private const Int32 BUFSIZE = 0X8000;
        /// <summary>
        /// BUFSIZE is a power of two, so AND with this mask wraps an index: 32768 &amp; 0x7FFF is
        /// 0.
        /// </summary>
        private const Int32 BUFMASK = (Int32)(BUFSIZE-1);

        private Int32 _wpos;

        // How many bytes are in the window?
        private Int32 _bytesInWindow;
        private byte[] _window = new byte[BUFSIZE];

        public SlidingWindow() {
        }

        public void WriteByte(Int32 c) {
            // The counter is bumped before the check, so a write is rejected when 32768 bytes are
            // already pending.
            if (_bytesInWindow++ == BUFSIZE) {
                throw new InvalidOperationException("Window full");
            }

            _window[_wpos++] = (byte)c;
            _wpos &= BUFMASK;
        }

        /// <summary>
        /// Copies one byte at a time and wraps both indices after each step, so a source that
        /// overlaps the bytes being written repeats them; dist is not read here.
        /// </summary>
        private void CircularCopy(Int32 offset, Int32 count, Int32 dist) {
            while (count-- > 0) {
                _window[_wpos++] = _window[offset++];

                _wpos &= BUFMASK;
                offset &= BUFMASK;
            }
        }

        public void CopyMatch(Int32 count, Int32 dist) {
            // Overflow? Should not happen!
            if ((_bytesInWindow = _bytesInWindow+count) > BUFSIZE) {
                throw new InvalidOperationException("Window full");
            }

            // Start of the match, dist bytes behind the write position and wrapped: _wpos 10 with
            // dist 20 gives offset 32758.
            int offset = (_wpos - dist) & BUFMASK;

            // Are we going to stay inside our window?
            int safe = BUFSIZE - count;
            // The wrapping copy is needed when either the source run or the destination run would
            // pass the end of the buffer. With count 100, safe is 32668, so any offset or _wpos
            // above that takes this path.
            if (offset > safe || _wpos >= safe) {
                CircularCopy(offset, count, dist);
            }
            else {
                // When the match is longer than its distance, source and destination overlap, and
                // this forward loop repeats the pattern. With dist 1 and count 5 it writes the
                // previous byte five times, which a block Array.Copy would not do.
                if (count > dist) {
                    while (--count >= 0) {
                        _window[_wpos++] = _window[offset++];
                    }
                }
                else {
                    Array.Copy(_window, offset, _window, _wpos, count);
                    _wpos += count;
                }
            }
        }

        public Int32 ReadFrom(InputSource input, Int32 count) {
            // Reads no more than requested, no more than the free space, and no more than the
            // input has available.
            count = Math.Min(Math.Min(count, BUFSIZE - _bytesInWindow), input.AvailInput);
            Int32 numRead;

            int spaceTillEnd = BUFSIZE - _wpos;
            // The range crosses the buffer end, so the copy fills up to the end first and then
            // continues from index 0; the second part runs only if the first copy was complete.
            if (count > spaceTillEnd) {
                numRead = input.BufferCopy(_window, _wpos, spaceTillEnd);
                if (numRead == spaceTillEnd) {
                    numRead += input.BufferCopy(_window, 0, count - spaceTillEnd);
                }
            }
            else {
                numRead = input.BufferCopy(_window, _wpos, count);
            }

            _wpos = (_wpos + numRead) & BUFMASK;
            _bytesInWindow += numRead;

            return numRead;
        }

        public void LoadDictionary(byte[] output, Int32 offset, Int32 len) {
            if (output == null) {
                throw new ArgumentNullException("No Output");
            }
            if (_bytesInWindow > 0) {
                throw new InvalidOperationException();
            }

            if (len > BUFSIZE) {
                offset += len - BUFSIZE;
                len = BUFSIZE;
            }
            Array.Copy(output, offset, _window, 0, len);
            // Only the write position moves and _bytesInWindow stays zero, so these bytes act as
            // history for CopyMatch and are not returned by ReadOutput. Longer input keeps only
            // its last 32768 bytes, and a full buffer wraps _wpos to 0.
            _wpos = len & BUFMASK;
        }

        public Int32 GetFreeSpace() {
            return BUFSIZE-_bytesInWindow;
        }

        public Int32 GetAvailableBytes() {
            return _bytesInWindow;
        }

        public Int32 ReadOutput(byte[] output, Int32 offset, Int32 len) {
            Int32 start = _wpos;

            // Pending bytes come back oldest first. Asking for more than is pending returns them
            // all, ending at _wpos; otherwise start becomes the end of the oldest len pending
            // bytes.
            if (len > _bytesInWindow) {
                len = _bytesInWindow;
            }
            else {
                // We go back len from start. Negative value is corrected by BUFMASK
                start = _wpos-_bytesInWindow+len & BUFMASK;
            }

            // Currently the window holds the data from somewhere before start... Up until start
            Int32 toCOPY = len;
            // If more bytes are wanted than lie before start, the wrapped part sits at the top of
            // the buffer and is copied first. For example, start 100 and len 300 copy 200 bytes
            // from index 32568, then 100 bytes from index 0.
            Int32 l = toCOPY-start;
            // Copy the last part
            if (l > 0) {
                Array.Copy(_window, BUFSIZE - l, output, offset, l);
                offset += l;
                toCOPY = start;
            }

            // Now copy the real thing
            Array.Copy(_window, start - toCOPY, output, offset, toCOPY);
            _bytesInWindow -= len;

            if (_bytesInWindow < 0) {
                throw new InvalidOperationException();
            }

            return len;
        }

        public void Reset() {
            _bytesInWindow = _wpos = 0;
        }
    }
}
