/*
 * Turns numeric identifiers into strings by looking up a stored character sequence and XOR-ing it
 * with a key built once from this assembly's public key token. GetString maps the identifier to a
 * table index and returns a cached result when one is present. On a miss it picks the stored
 * sequence from a switch, passes a fresh copy of its characters to Decrypt with the original
 * identifier as the key offset, and stores the result. The static constructor fills both the key
 * and the 126-slot cache before any lookup. Every decoded result therefore depends on the key the
 * assembly was signed with, and re-signing with a different key changes all of them.
 */
using System.Reflection;

namespace App.Strings
{
    /// <summary>
    /// Decodes stored strings using a key derived from the public key token
    /// of this assembly.
    /// </summary>
    internal sealed class StringTable
    {
        /// <summary>
        /// Holds one entry per public key token byte. Each entry fits in 12 bits, because a byte
        /// XOR-ed with itself shifted left by four never exceeds 0xFFF, so decoding only ever flips
        /// the low 12 bits of a stored character.
        /// </summary>
        static readonly char[] key;

        /// <summary>
        /// Runs once, before the first GetString call. Key and cache are static readonly, so only
        /// this constructor can assign them, and both are ready before any lookup reads them.
        /// </summary>
        static StringTable()
        {
            // The token depends on the strong-name key the assembly was signed with. An unsigned
            // assembly yields an empty token, which leaves the key empty and makes the modulo in
            // Decrypt divide by zero for any non-empty entry.
            var publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();

            var length = publicKey.Length;
            key = new char[length];
            // Worked example: a token byte 0x12 gives 0x12 ^ 0x120 = 0x132, so each key entry
            // mixes the byte with a copy of itself moved four bits up.
            for (int i = 0; i < length; ++i)
                key[i] = (char)(publicKey[i] ^ (publicKey[i] << 4));
            
            // Sized 125 + 1 so that indices 0 through 125, the cases handled in GetString, each
            // have a slot. The array length must grow whenever the switch grows, or new indices
            // will throw on the cache access.
            cache = new string[125 + 1];
        }

        /// <summary>
        /// Decodes a sequence of characters with the assembly key.
        /// </summary>
        /// 
        /// <param name="seed">Offset into the key.</param>
        /// <param name="chars">Characters to decode.</param>
        /// <returns>The decoded string.</returns>
        static string Decrypt(int seed, char[] chars)
        {
            // Works in place on the caller's array. The key position starts at seed and wraps
            // around, so character i uses key[(i + seed) % key.Length]. Because XOR undoes itself,
            // applying the same key and seed to decoded text gives the stored text back, and that
            // is the only way a new entry could be produced. The modulo result stays non-negative
            // only while i + seed is non-negative, which holds for the identifiers GetString
            // passes.
            for (int i = 0; i < chars.Length; ++i)
                chars[i] = (char)(chars[i] ^ key[(i + seed) % key.Length]);
            // Builds a new string from the decoded characters, so later changes to the array do
            // not affect the returned value.
            return new string(chars);
        }

        /// <summary>
        /// Returns the decoded string for the given identifier, caching it.
        /// </summary>
        /// 
        /// <param name="id">The string identifier.</param>
        /// <returns>A decoded string.</returns>
        internal static string GetString(int id)
        {
            // The identifier is XOR-ed with a fixed constant to get the table index. For example,
            // index 3 corresponds to id 1622650299, because the constant's low three bits are
            // zero. An id whose index falls outside 0..125, including a negative one, makes the
            // cache access below throw IndexOutOfRangeException before the switch is reached.
            int index = id ^ 1622650296;

            // Decrypt never returns null, so after the first successful decode every later call
            // for that index returns here. The check and the later store are not synchronized. Two
            // threads that miss at the same time both decode and both store equal strings, and the
            // last write remains.
            if (cache[index] != null)
                return cache[index];

            string encoded = null;
            // Each case from 0 to 125 assigns one stored sequence. Several of these sequences are
            // empty, and an empty sequence passes through Decrypt without touching the key.
            switch (index)
            {
                case 0:
                    encoded = "ଗࢨ";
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
                    encoded = "୷࣋\u0EEFౚ൸";
                    break;
                case 9:
                    encoded = "";
                    break;
                case 10:
                    encoded = "ຫ౼\u0D53ࠈͤी";
                    break;
                case 11:
                    encoded = "ః\u0D51ࠟͦी";
                    break;
                case 12:
                    encoded = "";
                    break;
                case 13:
                    encoded = "ࠨͅ";
                    break;
                case 14:
                    encoded = "̀ओ";
                    break;
                case 15:
                    encoded = "";
                    break;
                case 16:
                    encoded = "";
                    break;
                case 17:
                    encoded = "";
                    break;
                case 18:
                    encoded = "ຬ";
                    break;
                case 19:
                    encoded = "ౣ൪";
                    break;
                case 20:
                    encoded = "ീࠐ";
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
                    encoded = "\u0B78ࣗ\u0EF1ౙ൹࠾";
                    break;
                case 25:
                    encoded = "ࣔ\u0EF6\u0C53൩ࠩ";
                    break;
                case 26:
                    encoded = "";
                    break;
                case 27:
                    encoded = "";
                    break;
                case 28:
                    encoded = "൳͇ࠪऍ\u0B7Fࣖ";
                    break;
                case 29:
                    encoded = "";
                    break;
                case 30:
                    encoded = "̈́ऐ୮࣐\u0EEE";
                    break;
                case 31:
                    encoded = "ऑ୯ࣖໄో൮ࠩ̀ओ";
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
                    encoded = "";
                    break;
                case 40:
                    encoded = "୴ࣃ\u0EFAౚ";
                    break;
                case 41:
                    encoded = "ࣄ\u0EFE\u0C53൹";
                    break;
                case 42:
                    encoded = "";
                    break;
                case 43:
                    encoded = "";
                    break;
                case 44:
                    encoded = "഼ࡰ̌ी\u0B3A";
                    break;
                case 45:
                    encoded = "ࡣ̎";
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
                    encoded = "\u0C4F൵\u082F̀";
                    break;
                case 52:
                    encoded = "ൿࠡ";
                    break;
                case 53:
                    encoded = "࠹͌";
                    break;
                case 54:
                    encoded = "͇ऊ";
                    break;
                case 55:
                    encoded = "ज़";
                    break;
                case 56:
                    encoded = "୷";
                    break;
                case 57:
                    encoded = "࣋\u0EF9";
                    break;
                case 58:
                    encoded = "";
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
                    encoded = "\u0B54࣍";
                    break;
                case 65:
                    encoded = "";
                    break;
                case 66:
                    encoded = "";
                    break;
                case 67:
                    encoded = "ఋ";
                    break;
                case 68:
                    encoded = "ൔ";
                    break;
                case 69:
                    encoded = "";
                    break;
                case 70:
                    encoded = "";
                    break;
                case 71:
                    encoded = "";
                    break;
                case 72:
                    encoded = "ୂ࣪\u0EE3\u0C52൰";
                    break;
                case 73:
                    encoded = "";
                    break;
                case 74:
                    encoded = "໔\u0C50൩࠾͈छ୨";
                    break;
                case 75:
                    encoded = "ః൹ࠡ͑ऊୣ࢜";
                    break;
                case 76:
                    encoded = "";
                    break;
                case 77:
                    encoded = "";
                    break;
                case 78:
                    encoded = "͇ऌ୵࣏";
                    break;
                case 79:
                    encoded = "भ୷ࣖ\u0EE7౬൹࠾͗छ୨";
                    break;
                case 80:
                    encoded = "\u0B4E࣍";
                    break;
                case 81:
                    encoded = "̌क्\u0B4F";
                    break;
                case 82:
                    encoded = "໖ొ൨ࠤ͎ऌ";
                    break;
                case 83:
                    encoded = "ോࠪ";
                    break;
                case 84:
                    encoded = "൚ࠃͭऺୟࣰ";
                    break;
                case 85:
                    encoded = "";
                    break;
                case 86:
                    encoded = "";
                    break;
                case 87:
                    encoded = "ॎ";
                    break;
                case 88:
                    encoded = "୵ࣄ\u0EF1";
                    break;
                case 89:
                    encoded = "࣌";
                    break;
                case 90:
                    encoded = "";
                    break;
                case 91:
                    encoded = "";
                    break;
                case 92:
                    encoded = "\u0D52ࡣ̀";
                    break;
                case 93:
                    encoded = "ࡁ";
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
                    encoded = "";
                    break;
                case 108:
                    encoded = "";
                    break;
                case 109:
                    encoded = "";
                    break;
                case 110:
                    encoded = "";
                    break;
                case 111:
                    encoded = "";
                    break;
                case 112:
                    encoded = "";
                    break;
                case 113:
                    encoded = "";
                    break;
                case 114:
                    encoded = "";
                    break;
                case 115:
                    encoded = "౨൴͓ࠩछ\u0B59࣎\u0EF6ొ൯ࠩͤओ୪ࣖ\u0EEE";
                    break;
                case 116:
                    encoded = "ീ";
                    break;
                case 117:
                    encoded = "ࠉ͗ट୶ࣗ\u0EF6ో൳࠾";
                    break;
                case 118:
                    encoded = "";
                    break;
                case 119:
                    encoded = "";
                    break;
                case 120:
                    encoded = "\u0B59ࣦ\u0EF6ో൹";
                    break;
                case 121:
                    encoded = "࣡ໄ\u0C57൳࠾͕";
                    break;
                case 122:
                    encoded = "ົట";
                    break;
                case 123:
                    encoded = "";
                    break;
                case 124:
                    encoded = "൧";
                    break;
                case 125:
                    encoded = "ࡴ̑";
                    break;
                default:
                    encoded = null;
                    break;
            }

            // ToCharArray hands Decrypt a new array, so the in-place XOR never alters the literal,
            // and a second decode of the same index starts again from the stored characters. The
            // seed is the caller's id rather than the index. A stored sequence therefore decodes
            // correctly only under the id it was produced for. The assignment stores and returns
            // the decoded string in one expression.
            return cache[index] = Decrypt(id, encoded.ToCharArray());
        }

        /// <summary>
        /// Holds decoded strings by index. GetString fills it lazily and nothing clears it, so each
        /// decoded value stays referenced for as long as the type remains loaded.
        /// </summary>
        static readonly string[] cache;
    }
}
