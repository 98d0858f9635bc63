/*
 * Enumerations and buffer contracts for native data: numeric codes, levels, flags, slots, options
 * and formats, plus a reader that turns an id and a byte range into an INativeBuffer.
 */
using System;

namespace GarbeNo.PDFMergician.Native
{
    public enum NativeCode
    {
        None = 0,
        Unused1 = 1,
        Code26113 = 26113,
        Code26114 = 26114,
        Code26115 = 26115,
        Code26121 = 26121,
        Code26126 = 26126,
        Code26127 = 26127,
        Code26128 = 26128,
        Code26370 = 26370,
        Code26400 = 26400,
        Code26401 = 26401,
        Code26625 = 26625,
        /// <summary>
        /// 65535 is the largest 16-bit unsigned value.
        /// </summary>
        Maximum = 65535
    }

    public enum NativeLevel
    {
        None = 0,
        /// <summary>
        /// Level equals None and Search equals Level8, so Enum.ToString on a shared value may
        /// return either name.
        /// </summary>
        Level = None,
        Level8 = 8,
        Search = Level8,
        Level9 = 9,
        Level11 = 11,
        Level99 = 99
    }

    public enum NativeState
    {
        Inactive = 0,
        Active = 1
    }

    [Flags]
    public enum NativeFlags
    {
        Value1 = 1,
        /// <summary>
        /// Value6 is bits 2 and 4 together, so HasFlag(Value6) needs both; there is no zero member.
        /// </summary>
        Value6 = 6,
        Value8 = 8,
        Value16 = 16,
        Value32 = 32,
        Value64 = 64,
        Value128 = 128,
        Value256 = 256,
        Value512 = 512,
        Value1024 = 1024,
        Value2048 = 2048,
        Value4096 = 4096,
        Value8192 = 8192,
        Value16384 = 16384,
        Value32768 = 32768
    }

    internal interface INativeReader
    {
        /// <summary>
        /// The short id matches the type of INativeBuffer.Id.
        /// </summary>
        INativeBuffer Read(short id, byte[] data, int offset, int count);
    }

    public interface INativeBuffer
    {
        short Id { get; }

        void Load(byte[] data, int offset, int count);

        byte[] ToArray();
    }

    /// <summary>
    /// NativeSlot is the type of StreamWriter.Buffer.
    /// </summary>
    public enum NativeSlot
    {
        First = 0,
        Second = 1,
        Third = 2
    }

    public enum NativeOption
    {
        Option00 = 0,
        Option01 = 1,
        Option02 = 2,
        Option03 = 3,
        Option04 = 4,
        Option05 = 5,
        Option06 = 6,
        Option07 = 7,
        Option08 = 8,
        Option09 = 9,
        Option10 = 10,
        Option11 = 11,
        Option12 = 12,
        Option13 = 13,
        Option14 = 14,
        Option15 = 15,
        Option16 = 16,
        Option17 = 17,
        Option18 = 18,
        Option19 = 19,
        /// <summary>
        /// Option99 stands apart from the contiguous run from 0 to 19.
        /// </summary>
        Option99 = 99
    }

    public enum NativeFormat
    {
        Format0 = 0,
        Format1 = 1,
        Format2 = 2,
        Format3 = 3,
        Format4 = 4,
        Format5 = 5
    }
}
