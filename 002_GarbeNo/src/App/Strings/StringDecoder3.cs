/*
 * Maps an integer id to a string by undoing an XOR against a key built from the executing
 * assembly's public key token, and memoizes each result. The static constructor runs before the
 * first call and fills both shared fields: the key characters and a 119-slot cache. DecodeString
 * turns the id into a slot index, returns a cached string when one is present, and otherwise picks
 * the stored character sequence for that slot. It then XORs each character with a key character
 * chosen from the id and the position, and stores the result before returning it.
 */
namespace App.Strings {
    internal sealed class StringDecoder3 {
        /// <summary>
        /// One char per byte of the public key token, filled once by the static constructor and
        /// only read afterwards; its length sets the period at which key characters repeat during
        /// decoding.
        /// </summary>
        private static readonly char[] key;
        /// <summary>
        /// Decoded strings indexed by slot, 0 to 118; a null entry means that slot has not been
        /// decoded yet.
        /// </summary>
        private static readonly string[] cache;

        /// <summary>
        /// Callers pass the id, not the slot index; the id itself is also used again below to
        /// offset the key position.
        /// </summary>
        internal static string DecodeString(int id) {
            // XOR with the constant gives the slot index. The constant's low seven bits are zero,
            // so every slot 0 to 118 comes from a positive id. For example, index 5 corresponds to
            // id 1622650301, since only the low bits differ. Any id whose index falls outside 0 to
            // 118, including a negative index, throws IndexOutOfRangeException at the cache lookup
            // below, before the switch is reached.
            int index = id ^ 1622650296;
            string cached;
            // Only a null slot counts as not yet decoded, so any stored string, whatever its
            // length, is returned without decoding it again.
            if ((cached = cache[index]) != null) {
                return cached;
            }
            string encoded;
            // Each case holds the stored characters for one slot; cases 0 to 118 line up with the
            // 119 cache slots allocated in the static constructor.
            switch (index) {
            default:
                encoded = null;
                break;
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
                encoded = "";
                break;
            case 4:
                encoded = "\u0D11ࡆ";
                break;
            case 5:
                encoded = "ࠡ͌ओ୷";
                break;
            case 6:
                encoded = "ͩश";
                break;
            case 7:
                encoded = "ऍ୩";
                break;
            case 8:
                encoded = "\u0B5E\u0890";
                break;
            case 9:
                encoded = "";
                break;
            case 10:
                encoded = "";
                break;
            case 11:
                encoded = "ఓ഼";
                break;
            case 12:
                encoded = "";
                break;
            case 13:
                encoded = "ࠐ̑";
                break;
            case 14:
                encoded = "ͽघ";
                break;
            case 15:
                encoded = "";
                break;
            case 16:
                encoded = "\u0B5E";
                break;
            case 17:
                encoded = "\u0892";
                break;
            case 18:
                encoded = "";
                break;
            case 19:
                encoded = "ౌ൳࠹͓झ\u0B7F";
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
                encoded = "";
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
                encoded = "ൿ͔ࠣऐ୮";
                break;
            case 29:
                encoded = "࠺̀ऒ୯ࣇ";
                break;
            case 30:
                encoded = "ͽ";
                break;
            case 31:
                encoded = "च\u0B7Bࣖ\u0EF6";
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
                encoded = "͇ग୶ࣇ໙\u0C5E൱ࠩ";
                break;
            case 39:
                encoded = "छ୴ࣖ\u0EE5ె\u0D52࠭͌छ";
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
                encoded = "";
                break;
            case 44:
                encoded = "";
                break;
            case 45:
                encoded = "";
                break;
            case 46:
                encoded = "";
                break;
            case 47:
                encoded = "";
                break;
            case 48:
                encoded = "";
                break;
            case 49:
                encoded = "";
                break;
            case 50:
                encoded = "";
                break;
            case 51:
                encoded = "";
                break;
            case 52:
                encoded = "ള";
                break;
            case 53:
                encoded = "";
                break;
            case 54:
                encoded = "";
                break;
            case 55:
                encoded = "ऎ୮";
                break;
            case 56:
                encoded = "୪࣋\u0EF4\u0C5E";
                break;
            case 57:
                encoded = "";
                break;
            case 58:
                encoded = "ືట഼";
                break;
            case 59:
                encoded = "౷൹ࠥ͆ख୮";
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
                encoded = "ହ";
                break;
            case 65:
                encoded = "";
                break;
            case 66:
                encoded = "";
                break;
            case 67:
                encoded = "\u0C51";
                break;
            case 68:
                encoded = "";
                break;
            case 69:
                encoded = "࠘̈́आ୮";
                break;
            case 70:
                encoded = "";
                break;
            case 71:
                encoded = "व\u0B7Fࣛໄో൳࠾̈́";
                break;
            case 72:
                encoded = "";
                break;
            case 73:
                encoded = "";
                break;
            case 74:
                encoded = "";
                break;
            case 75:
                encoded = "ౝ൳ࠨ͘";
                break;
            case 76:
                encoded = "";
                break;
            case 77:
                encoded = "ࠎ͂झ";
                break;
            case 78:
                encoded = "͢ऑ୪࣋\u0EF2ౌ";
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
                encoded = "";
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
                encoded = "\u0D50ࠥ͒ऊ\u0B58࣍\u0EEF౻൹ࠪ̀ऋ୶ࣖ໙\u0C5E൱ࠩ";
                break;
            case 93:
                encoded = "";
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
                encoded = "";
                break;
            case 98:
                encoded = "";
                break;
            case 99:
                encoded = "";
                break;
            case 100:
                encoded = "";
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
                encoded = "";
                break;
            case 106:
                encoded = "";
                break;
            case 107:
                encoded = "ఛ";
                break;
            case 108:
                encoded = "";
                break;
            case 109:
                encoded = "";
                break;
            case 110:
                encoded = "͢ऽ୲ࣃ\u0EE5";
                break;
            case 111:
                encoded = "ऽୖ࣌\u0EF0";
                break;
            case 112:
                encoded = "ଽ";
                break;
            case 113:
                encoded = "";
                break;
            case 114:
                encoded = "\u0EBE";
                break;
            case 115:
                encoded = "\u0C71൳ࠢ̈́";
                break;
            case 116:
                encoded = "";
                break;
            case 117:
                encoded = "";
                break;
            case 118:
                encoded = "";
                break;
            }
            // The output has the same length as the stored sequence, because decoding replaces
            // each character one for one.
            string text = encoded;
            int length;
            char[] chars = new char[length = text.Length];
            char[] keyChars = key;
            int keyLength = keyChars.Length;
            // The loop advances with i = 1 + i, which has the same effect as i++.
            for (int i = 0; i < length; i = 1 + i) {
                // The key position is (i + id) % keyLength, so it depends on the id as well as on
                // the character position, and it wraps around the key. Example: with an 8-char key
                // and id 1622650301, id % 8 is 5, so characters 0 to 3 use key positions 5, 6, 7
                // and 0. Because id is positive and i is small, the sum does not overflow and the
                // remainder is never negative. If the key were empty, the modulo would throw
                // DivideByZeroException for any non-empty sequence.
                chars[i] = (char)(ushort)(text[i] ^ keyChars[(i + id) % keyLength]);
            }

            // The result is stored before it is returned, so later calls with the same id skip
            // decoding. Calls on several threads without a lock may each decode the same slot;
            // each one stores an equal string, so the last write changes nothing.
            cached = new string(chars);
            cache[index] = cached;
            return cached;
        }
        /// <summary>
        /// This constructor runs once, before the first DecodeString call, so key and cache are
        /// always set when decoding starts.
        /// </summary>
        static StringDecoder3() {
            byte[] token;
            char[] keyChars;
            // The token comes from the assembly that contains this class, so the key and therefore
            // every decoded string depend on how that assembly is signed.
            int length = (token = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken()).Length;
            keyChars = new char[length];
            for (int i = 0; i < length; i++) {
                char[] target = keyChars;
                int position = i;
                // A byte is always 0 to 255, so the mask leaves the value unchanged and the result
                // is never negative.
                int value = token[i] & 255;
                // Shift binds tighter than XOR, so this computes value ^ (value << 4), which
                // spreads the byte over 12 bits. Example: for 0x12, the shift gives 0x120, and
                // 0x12 ^ 0x120 is 0x132. The largest possible result is 0xFFF, which fits in a
                // char.
                target[position] = (char)(value ^ value << 4);
            }

            key = keyChars;
            // The size 119 matches the slot indexes 0 to 118 handled by the switch; any other
            // index fails at the array lookup.
            cache = new string[119];
            return;
        }
    }
}
