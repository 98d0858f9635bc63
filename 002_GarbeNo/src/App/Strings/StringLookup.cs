/*
 * Decodes strings from a fixed table by integer id. The static constructor builds a character key
 * from the executing assembly's public key token and allocates a cache. GetString turns the id
 * into a table index by XOR with a constant. It returns the cached string for that index if
 * present; otherwise it XORs each character with a key character and caches the result.
 */
using System.Reflection;

namespace App.Strings
{
	internal sealed class StringLookup
	{
		static StringLookup()
		{
			byte[] token = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
			char[] chars = new char[token.Length];
			for (int i = 0; i < token.Length; i++)
			{
				int b = token[i] & 255;
				// Shift binds tighter than XOR, so this is b ^ (b << 4); for example, b = 1 gives
				// 1 ^ 16 = 17.
				chars[i] = (char)(b ^ b << 4);
			}
			key = chars;
			// One cache slot for each of the 123 entries in Encoded, indexed the same way.
			cache = new string[123];
		}

		internal static string GetString(int id)
		{
			string result;
			// The XORed id must fall in 0 to 122, or the array access throws.
			if ((result = cache[(id ^ 1622650296)]) != null)
			{
				return result;
			}
			char[] array = Encoded[(id ^ 1622650296)].ToCharArray();
			int num = array.Length;
			int num2 = 0;
			while (num2 < num)
			{
				// The key position depends on both the character position and the id.
				array[num2] = (char)((ushort)(array[num2] ^ key[(num2 + id) % key.Length]));
				num2++;
			}
			string result2 = new string(array);
			cache[(id ^ 1622650296)] = result2;
			return result2;
		}

		private static readonly string[] Encoded = new string[]
		{
			/* 0 */ "", "", "", "", "\u0D11ࡆ", "", "", "", "", "",
			/* 10 */ "\u0EE7\u0C53ൽࠥ\u034F", "\u0C52൱", "൸ࠨͅ", "࠵͘इୣ", "ͥौ", "", "", "", "໑\u0C50൲࠸͒", "ౣൾ",
			/* 20 */ "ീ࠾", "ࠍ", "͗ट୶ࣗ\u0EF2", "च\u0B7F࣑\u0EE3ౖ൲͕࠭ग୵࣌", "", "", "", "", "", "\u082F͎ऋ୴ࣖ",
			/* 30 */ "", "", "", "", "", "", "", "", "", "",
			/* 40 */ "", "", "", "", "", "", "", "", "", "࣑\u0EE3్൹࠭͌",
			/* 50 */ "\u0EF2\u0C51൨࠾͘", "", "", "ࡷ", "", "", "୯࣏", "", "໐౭൝ࠕ", "",
			/* 60 */ "", "\u086F", "͔", "", "", "", "", "౬൴͖ࠣर\u0B7B࣏\u0EF2", "", "ࠁ͔ऒ୮࣋\u0EDBౖ൲ࠩ",
			/* 70 */ "", "घ୵࣎\u0EF3ౚ൮", "", "ࣤ\u0EE5\u0C50൱", "໕\u0C50൸࠵", "౬൩\u082E͋छ\u0B79ࣖ", "ി࠼", "", "͠ऋ୮࣍\u0EC5\u0C50൨͕࠭छ", "",
			/* 80 */ "", "", "", "", "", "͈ࠟङ୴ࣃ\u0EE3ొ൮ࠩ", "", "ऋ୴࣋\u0EF4\u0C50൸ࠩ", "", "",
			/* 90 */ "", "", "", "", "", "", "", "", "", "",
			/* 100 */ "", "", "", "", "", "", "", "", "", "ࠐ",
			/* 110 */ "ͤई\u0B7B࣎", "", "", "", "", "౺൪͍࠭ऋ\u0B7Bࣖ\u0EF8్", "", "ࠏͨऐ୮", "͢भ୮࣐", "",
			/* 120 */ "ୡࣙ", "", ""
		};

		private static readonly char[] key;

		private static readonly string[] cache;
	}
}
