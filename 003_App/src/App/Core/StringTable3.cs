/*
 * Turns an integer id into a string by XOR-decoding one of 80 hard-coded character sequences with
 * a key built from the executing assembly's public key token. The static constructor builds that
 * key once and allocates the cache; GetString maps the id to a slot, returns the cached string if
 * there is one, and otherwise picks the encoded text with a switch, decodes it, and stores it.
 * Decoding depends on both the slot and the raw id, because the id also sets where in the key each
 * string starts.
 */
using System.Reflection;

namespace App.Core
{
    /// <summary>
    /// Holds only static state and one static lookup method, so every caller shares the same key
    /// and the same cache.
    /// </summary>
    internal sealed class StringTable3
    {
        /// <summary>
        /// Decoding key with one char per byte of the public key token, filled in once by the
        /// static constructor and only read after that.
        /// </summary>
        private static readonly char[] key;
        /// <summary>
        /// One slot per encoded entry, indexed by the value GetString derives from the id; a null
        /// slot means that entry has not been decoded yet.
        /// </summary>
        private static readonly string[] cache;
        /// <summary>
        /// Runs once, before the first GetString call, so key and cache are always set before any
        /// decoding.
        /// </summary>
        static StringTable3()
        {
            byte[] tokenBytes;
            char[] keyChars;
            // The token comes from the assembly that holds this code, so the key, and with it
            // every decoded string, changes if that assembly is signed with a different key.
            int length = (tokenBytes = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken())
                     .Length;
            keyChars = new char[length];
            for (int i = 0; i < length; ++i)
            {
                char[] chars = keyChars;
                int index = i;
                // The mask keeps the value in 0..255 before the shift.
                int value = tokenBytes[i] & 255;
                // Each key char mixes the byte with itself shifted left four bits: byte 0x12 gives
                // 0x12 ^ 0x120 = 0x132, so key chars always fall in 0..0xFFF.
                chars[index] = (char) (value ^ (value << 4));
            }
            key = keyChars;
            // Eighty slots, one for each switch case 0 through 79.
            cache = new string[80];
        }

        internal static string GetString(int id)
        {
            // The XOR constant maps caller ids onto slot numbers: an id of 1178160043 ^ 3 gives
            // num 3. Any id whose num falls outside 0..79 throws IndexOutOfRangeException on the
            // cache read below, before the switch is reached.
            int num = id ^ 1178160043;
            string str;
            // A filled slot is returned as is, so each entry is decoded at most once per run
            // unless the cached string is null.
            if ((str = cache[num]) != null)
            {
                return str;
            }
            else
            {
                string encoded;
                // Picks the encoded text for the slot; the text is only readable after the XOR
                // pass below.
                switch (num)
                {
                    case 0:
                        encoded = "";
                        break;
                    case 1:
                        encoded = "";
                        break;
                    case 2:
                        encoded = "";
                        break;
                    case 3:
                        encoded = "ୟ࣏\u0EF6ౖ൰ࡶ́";
                        break;
                    case 4:
                        encoded = "";
                        break;
                    case 5:
                        encoded = "";
                        break;
                    case 6:
                        encoded = "ࠜͮभ\u0B4E";
                        break;
                    case 7:
                        encoded = "\u0D49ࠢ͊ऐ୵ࣕ\u0EF9";
                        break;
                    case 8:
                        encoded = "\u0C49ൽ͔ࠠछ";
                        break;
                    case 9:
                        encoded = "\u0EF5ొൺࠪ̈́ऌ";
                        break;
                    case 10:
                        encoded = "࣑\u0EF2ౚ൸";
                        break;
                    case 11:
                        encoded = "";
                        break;
                    case 12:
                        encoded = "";
                        break;
                    case 13:
                        encoded = "";
                        break;
                    case 14:
                        encoded = "";
                        break;
                    case 15:
                        encoded = "";
                        break;
                    case 16:
                        encoded = "";
                        break;
                    case 17:
                        encoded = "\u0EF4\u0C50൩͕ࠢ";
                        break;
                    case 18:
                        encoded = "࣍\u0EF1ౙ൯͕ࠩ";
                        break;
                    case 19:
                        encoded = "";
                        break;
                    case 20:
                        encoded = "";
                        break;
                    case 21:
                        encoded = "";
                        break;
                    case 22:
                        encoded = "";
                        break;
                    case 23:
                        encoded = "";
                        break;
                    case 24:
                        encoded = "౨൵ࠢͅऑ୭ࢂ\u0EF1ొ൰ࠠ";
                        break;
                    case 25:
                        encoded = "";
                        break;
                    case 26:
                        encoded = "";
                        break;
                    case 27:
                        encoded = "";
                        break;
                    case 28:
                        encoded = "";
                        break;
                    case 29:
                        encoded = "";
                        break;
                    case 30:
                        encoded = "";
                        break;
                    case 31:
                        encoded = "";
                        break;
                    case 32:
                        encoded = "";
                        break;
                    case 33:
                        encoded = "";
                        break;
                    case 34:
                        encoded = "";
                        break;
                    case 35:
                        encoded = "";
                        break;
                    case 36:
                        encoded = "";
                        break;
                    case 37:
                        encoded = "";
                        break;
                    case 38:
                        encoded = "";
                        break;
                    case 39:
                        encoded = "൙ࠢͅफ़୵ࣄືౌ൨࠾̈́ट୷";
                        break;
                    case 40:
                        encoded = "";
                        break;
                    case 41:
                        encoded = "";
                        break;
                    case 42:
                        encoded = "࣑\u0EE3్൹࠭͌";
                        break;
                    case 43:
                        encoded = "";
                        break;
                    case 44:
                        encoded = "छ୴ࣖ\u0EE5ె";
                        break;
                    case 45:
                        encoded = "";
                        break;
                    case 46:
                        encoded = "";
                        break;
                    case 47:
                        encoded = "ൟࠣ\u034Fघ୳ࣅ";
                        break;
                    case 48:
                        encoded = "";
                        break;
                    case 49:
                        encoded = "\u0EF3\u0C5E൨ࠩ";
                        break;
                    case 50:
                        encoded = "";
                        break;
                    case 51:
                        encoded = "\u0B46";
                        break;
                    case 52:
                        encoded = "ॐୢ࣏\u0EFB";
                        break;
                    case 53:
                        encoded = "";
                        break;
                    case 54:
                        encoded = "ࠩ\u034F॓\u0B4Fࣱ";
                        break;
                    case 55:
                        encoded = "";
                        break;
                    case 56:
                        encoded = "ఐ൯͍ࠥछ୴ࣖ";
                        break;
                    case 57:
                        encoded = "\u0EFB\u0C5Eൾ͍ࠩॏ";
                        break;
                    case 58:
                        encoded = "࣡\u0EF6\u0C51ൿ͍ࠩ";
                        break;
                    case 59:
                        encoded = "";
                        break;
                    case 60:
                        encoded = "";
                        break;
                    case 61:
                        encoded = "";
                        break;
                    case 62:
                        encoded = "";
                        break;
                    case 63:
                        encoded = "";
                        break;
                    case 64:
                        encoded = "";
                        break;
                    case 65:
                        encoded = "\u0EFBౝ൝࠼͑ऍ";
                        break;
                    case 66:
                        encoded = "";
                        break;
                    case 67:
                        encoded = "";
                        break;
                    case 68:
                        encoded = "";
                        break;
                    case 69:
                        encoded = "";
                        break;
                    case 70:
                        encoded = "ࠍ͑ऎ୩ࣤ\u0EF8్൱";
                        break;
                    case 71:
                        encoded = "";
                        break;
                    case 72:
                        encoded = "";
                        break;
                    case 73:
                        encoded = "";
                        break;
                    case 74:
                        encoded = "ࣴ\u0EF2్൯͎ࠥऐ୩࢘";
                        break;
                    case 75:
                        encoded = "";
                        break;
                    case 76:
                        encoded = "";
                        break;
                    case 77:
                        encoded = "";
                        break;
                    case 78:
                        encoded = "";
                        break;
                    case 79:
                        encoded = "൏࠸̀ऊ\u0B7Fࣧ\u0EE5్൳࠾";
                        break;
                    // Only reachable for a num outside 0..79, which the cache read above has
                    // already rejected.
                    default:
                        encoded = null;
                        break;
                }

                char[] chars;
                int length;
                // The decoded text has the same length as the encoded text, since each char is
                // decoded on its own.
                char[] decoded = new char[length = (chars = encoded.ToCharArray()).Length];
                char[] keyChars = key;
                // The key must be nonempty for any nonempty entry, because the loop below takes
                // the index modulo this length.
                int keyLength = keyChars.Length;
                for (int i = 0; i < length; ++i)
                {
                    // The key position starts at the raw id, not at num, and wraps around: with a
                    // key of 8 chars and id % 8 == 3, char 0 uses key[3] and char 5 uses key[0].
                    // Because id here is near 1.18 billion and positive, i + id stays positive and
                    // within int range for any of these short strings.
                    decoded[i] = (char) (chars[i] ^ keyChars[(i + id)%keyLength]);
                }
                // Stores the result before returning it, so later calls with the same id take the
                // cache path above.
                cache[num] = str = new string(decoded);
                return str;
            }
        }
    }
}
