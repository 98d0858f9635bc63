/*
 * Keeps a three-word state seeded from a 12-byte key, advances it one input byte at a time with
 * Mix, and derives an output byte from the third word with NextByte. Seed must run first, since it
 * creates the key array that NextByte, Mix and Reset all use.
 */
using System;
using App.Strings;
using Barcodes;

namespace RandomCore {
        internal class SeedableGenerator
        {
            uint[] key;
            public SeedableGenerator()
            {
            }
            protected byte NextByte()
            {
                // & binds tighter than |, so this keeps the low 16 bits of key[2] and sets bit 1;
                // key[2] = 0x1234 gives 0x1236.
                uint temp = key[2] & 0xffff | 2;
                // temp and temp^1 stay below 0x10000, so the product fits in a uint; the cast
                // keeps bits 8 to 15. For temp 0x1236, 0x1236 * 0x1237 = 21738906, giving 0xB5.
                return (byte)((temp * (temp ^ 1)) >> 8);
            }

            protected void Seed(byte[] binaryKey)
            {
                if (binaryKey == null)
                    throw new ArgumentNullException(StringDecoder2.Decode(1622650275));

                if (binaryKey.Length != 12)
                    throw new InvalidOperationException(StringDecryptor.DecodeString(1622650276));

                // convert 96-bit key into three uints
                key = new uint[3];
                // Each word is built little-endian: bytes 01 02 03 04 become 0x04030201.
                key[0] = ((uint)binaryKey[3] << 24) | ((uint)binaryKey[2] << 16) |
                    ((uint)binaryKey[1] << 8) | binaryKey[0];
                key[1] = ((uint)binaryKey[7] << 24) | ((uint)binaryKey[6] << 16) |
                    ((uint)binaryKey[5] << 8) | binaryKey[4];
                key[2] = ((uint)binaryKey[11] << 24) | ((uint)binaryKey[10] << 16) |
                    ((uint)binaryKey[9] << 8) | binaryKey[8];
            }

            /// <summary>
            /// Updates key information with one byte from the stream.
            /// </summary>
            /// <param name="fromStream">Next input byte.</param>
            protected void Mix(byte fromStream)
            {
                key[0] = BitMixer.Update(key[0], fromStream);
                // Each step reads the word just updated, so these lines must stay in this order.
                key[1] = key[1] + (byte)key[0];
                // The multiply wraps modulo 2^32 rather than failing.
                key[1] = key[1] * 0x08088405 + 1;
                key[2] = BitMixer.Update(key[2], (byte)(key[1] >> 24));
            }

            protected void Reset()
            {
                key[0] = 0;
                key[1] = 0;
                key[2] = 0;
            }
        }
}
