/*
 * Turns an integer id into a string by XOR-ing stored characters with a key built from the
 * executing assembly's public key token, and keeps each result in a per-slot cache. The static
 * constructor runs first: it builds the key and allocates 110 cache slots, one for each switch
 * case from 0 through 109. GetString maps the id to a slot and returns the cached string if there
 * is one. Otherwise it picks that slot's stored text, decodes it one character at a time, stores
 * the result and returns it.
 */
using System;
using System.Reflection;

namespace App.Strings
{
    /// <summary>
    /// Has no instance state. All work goes through static members, whose results depend on the
    /// strong-name public key token of the assembly that contains this class.
    /// </summary>
    internal sealed class StringDecoder4
    {
        /// <summary>
        /// One key character per public key token byte. The array length sets how often key
        /// characters repeat while a string is decoded.
        /// </summary>
        private static readonly Char[] key;
        /// <summary>
        /// Decoded strings indexed by slot. A null slot has not been decoded yet; once a slot is
        /// filled, later calls for the same id return it without decoding again.
        /// </summary>
        private static readonly String[] cache;

        /// <summary>
        /// Callers pass the slot index XOR-ed with a fixed constant. For example, id 1622650299
        /// gives index 3, because it differs from the constant only in the low two bits.
        /// </summary>
        internal static String GetString(Int32 id)
        {
            // An id whose index falls outside 0..109, including a negative result, makes the cache
            // read below throw IndexOutOfRangeException before any decoding happens.
            Int32 index = id ^ 1622650296;
            String result;
            // A cache hit returns the same String instance that the first successful decode
            // stored.
            if ((result = cache[index]) != null)
                return result;
            String encoded;
            // Each case supplies the stored characters for one slot. The decoded string always has
            // the same length as the stored one, because decoding maps characters one to one.
            switch (index)
            {
                default:
                    encoded = null;
                    break;
                case 0:
                    encoded = "ଗࢨ";
                    break;
                case 1:
                    encoded = "ࣦ\u0EF6ోൽ";
                    break;
                case 2:
                    encoded = "";
                    break;
                case 3:
                    encoded = "౬൵ࠫ\u034Fट୮ࣗ\u0EE5ౚ";
                    break;
                case 4:
                    encoded = "";
                    break;
                case 5:
                    encoded = "";
                    break;
                case 6:
                    encoded = "";
                    break;
                case 7:
                    encoded = "";
                    break;
                case 8:
                    encoded = "";
                    break;
                case 9:
                    encoded = "ࣦອ";
                    break;
                case 10:
                    encoded = "\u0EFF\u0C57";
                    break;
                case 11:
                    encoded = "ో൨";
                    break;
                case 12:
                    encoded = "";
                    break;
                case 13:
                    encoded = "ࠐ͕";
                    break;
                case 14:
                    encoded = "ͽड़";
                    break;
                case 15:
                    encoded = "फ़ଷࢌ";
                    break;
                case 16:
                    encoded = "ପ";
                    break;
                case 17:
                    encoded = "ຸ࢞ౝ൳ࠨ͘ी";
                    break;
                case 18:
                    encoded = "\u0EF5ొൺࠪ̈́ऌ";
                    break;
                case 19:
                    encoded = "౜൳࠹\u034Fऊ";
                    break;
                case 20:
                    encoded = "൯͔ࠣऌ\u0B79ࣇ";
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
                    encoded = "";
                    break;
                case 25:
                    encoded = "࣋\u0EF9\u0C5B൹࠴";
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
                    encoded = "॑";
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
                    encoded = "ࠩ\u034Fऊ୨ࣛ໙\u0C5E൱ࠩ";
                    break;
                case 38:
                    encoded = "";
                    break;
                case 39:
                    encoded = "";
                    break;
                case 40:
                    encoded = "";
                    break;
                case 41:
                    encoded = "";
                    break;
                case 42:
                    encoded = "";
                    break;
                case 43:
                    encoded = "ొ൲͕ࠥ";
                    break;
                case 44:
                    encoded = "൱ࠡ";
                    break;
                case 45:
                    encoded = "࠵ͅ";
                    break;
                case 46:
                    encoded = "̛फ़";
                    break;
                case 47:
                    encoded = "";
                    break;
                case 48:
                    encoded = "୍࣋\u0EF3ో൴";
                    break;
                case 49:
                    encoded = "";
                    break;
                case 50:
                    encoded = "";
                    break;
                case 51:
                    encoded = "౫ൽ\u082E͍छ୩";
                    break;
                case 52:
                    encoded = "";
                    break;
                case 53:
                    encoded = "";
                    break;
                case 54:
                    encoded = "̑ॐନ࣋\u0EF9";
                    break;
                case 55:
                    encoded = "ॆ";
                    break;
                case 56:
                    encoded = "";
                    break;
                case 57:
                    encoded = "";
                    break;
                case 58:
                    encoded = "";
                    break;
                case 59:
                    encoded = "";
                    break;
                case 60:
                    encoded = "ൟࠣ͌ज";
                    break;
                case 61:
                    encoded = "ࡢ̈́ओ୶";
                    break;
                case 62:
                    encoded = "Ͳओ୮࣒ໂౌ൹࠾";
                    break;
                case 63:
                    encoded = "ऽ\u0B79";
                    break;
                case 64:
                    encoded = "";
                    break;
                case 65:
                    encoded = "";
                    break;
                case 66:
                    encoded = "";
                    break;
                case 67:
                    encoded = "౯൝࠘ͩ";
                    break;
                case 68:
                    encoded = "";
                    break;
                case 69:
                    encoded = "";
                    break;
                case 70:
                    encoded = "̐";
                    break;
                case 71:
                    encoded = "ऑ୴";
                    break;
                case 72:
                    encoded = "ୣ";
                    break;
                case 73:
                    encoded = "";
                    break;
                case 74:
                    encoded = "";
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
                    encoded = "";
                    break;
                case 80:
                    encoded = "";
                    break;
                case 81:
                    encoded = "";
                    break;
                case 82:
                    encoded = "\u0EDAౚ൮ࠫ̈́";
                    break;
                case 83:
                    encoded = "";
                    break;
                case 84:
                    encoded = "";
                    break;
                case 85:
                    encoded = "";
                    break;
                case 86:
                    encoded = "";
                    break;
                case 87:
                    encoded = "";
                    break;
                case 88:
                    encoded = "";
                    break;
                case 89:
                    encoded = "";
                    break;
                case 90:
                    encoded = "";
                    break;
                case 91:
                    encoded = "";
                    break;
                case 92:
                    encoded = "";
                    break;
                case 93:
                    encoded = "͕ࠟट୨ࣖ໒ే൬͓ࠣऊ୳࣌\u0EF0౧";
                    break;
                case 94:
                    encoded = "";
                    break;
                case 95:
                    encoded = "";
                    break;
                case 96:
                    encoded = "";
                    break;
                case 97:
                    encoded = "ࢀ";
                    break;
                case 98:
                    encoded = "໕ెൊ͍࠭फ़";
                    break;
                case 99:
                    encoded = "ౖ൱࠼͎ऌ୮࣑ື౬\u0D65\u083F͕छ୷";
                    break;
                case 100:
                    encoded = "൙࠺̀ऒ";
                    break;
                case 101:
                    encoded = "";
                    break;
                case 102:
                    encoded = "";
                    break;
                case 103:
                    encoded = "";
                    break;
                case 104:
                    encoded = "";
                    break;
                case 105:
                    encoded = "࣡ໄో൮ࠥ\u034Fङ";
                    break;
                case 106:
                    encoded = "ະఘ";
                    break;
                case 107:
                    encoded = "ౢ഼";
                    break;
                case 108:
                    encoded = "";
                    break;
                case 109:
                    encoded = "";
                    break;
            }
            // The output buffer is sized from the stored text, since each stored character yields
            // exactly one decoded character.
            Int32 length = encoded.Length;
            Char[] chars = new Char[length];
            // Copies the static key into a local before the loop, which then uses the local array
            // and its length.
            Char[] keyChars = key;
            Int32 keyLength = keyChars.Length;
            // Reaching this loop means the index was within 0..109. The constant's sign bit is
            // clear and the index fits in seven bits, so id is non-negative and far below
            // Int32.MaxValue. That means i + id cannot overflow, and the remainder is a valid key
            // position.
            for (Int32 i = 0; i < length; ++i)
                chars[i] = (Char)(UInt16)(encoded[i] ^ keyChars[(i + id) % keyLength]);
            result = new String(chars);
            // Storing the result makes later calls with this id return it directly instead of
            // decoding again.
            cache[index] = result;
            return result;
        }

        /// <summary>
        /// Runs before the first GetString call, so key and cache are set before GetString reads
        /// them.
        /// </summary>
        static StringDecoder4()
        {
            // Every decoded string depends on the key that signed the assembly; signing it with a
            // different key changes all decoded results.
            Byte[] publicKeyToken = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
            Int32 length = publicKeyToken.Length;
            Char[] chArray = new Char[length];
            for (Int32 index = 0; index < length; index++)
            {
                // Masking with Byte.MaxValue keeps the value within 0..255, which a Byte already
                // is.
                Int32 num = publicKeyToken[index] & Byte.MaxValue;
                // Each character is the byte XOR-ed with itself shifted left four bits. For
                // example, 0x12 gives 0x12 ^ 0x120 = 0x132, and the largest result is 0xFF ^ 0xFF0
                // = 0xF0F, so every key character stays below 0x1000.
                chArray[index] = (Char)(num ^ num << 4);
            }
            key = chArray;
            // The 110 slots match the switch cases 0 through 109, and they start as null, meaning
            // not decoded yet.
            cache = new String[110];
        }
    }
}
