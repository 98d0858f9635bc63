using System.Reflection;

namespace App.Strings {
	/// <summary>
	/// Turns small numbered entries into readable text by XOR-ing stored character data with a key
	/// built from the running assembly's public key token, and keeps each result after its first
	/// use.
	/// </summary>
	internal sealed class StringDecoder {
		/// <summary>
		/// Holds one key character per public key token byte, built once in the static constructor;
		/// its length sets the period at which key characters repeat.
		/// </summary>
		private static readonly char[] key;

		/// <summary>
		/// Has one slot per switch case, 123 in all, indexed by the unmasked index; a null slot
		/// means that entry has not been decoded yet.
		/// </summary>
		private static readonly string[] cache;

		internal static string DecodeString(int id) {
			// Callers pass the index XOR-ed with this constant, so the same XOR recovers the
			// 0-based table index; any id whose result falls outside 0 to 122 throws at the cache
			// lookup, before the switch runs.
			int index = id ^ 1622650296;
			string result;
			// Returns a cached string, so the XOR loop runs only the first time each entry is
			// requested.
			if ((result = cache[index]) != null)
				return result;
			string encodedText;
			// Picks the stored character data for the index.
			switch (index) {
			case 0:
				encodedText = "ଗࢨ";
				break;
			case 1:
				encodedText = "";
				break;
			case 2:
				encodedText = "";
				break;
			case 3:
				encodedText = "";
				break;
			case 4:
				encodedText = "";
				break;
			case 5:
				encodedText = "";
				break;
			case 6:
				encodedText = "͠फ\u0B4E࣪ື";
				break;
			case 7:
				encodedText = "";
				break;
			case 8:
				encodedText = "ୣࣛ";
				break;
			case 9:
				encodedText = "ࣦລ";
				break;
			case 10:
				encodedText = "ວ";
				break;
			case 11:
				encodedText = "";
				break;
			case 12:
				encodedText = "";
				break;
			case 13:
				encodedText = "ࡦ̏ऊ୮ࣁ";
				break;
			case 14:
				encodedText = "";
				break;
			case 15:
				encodedText = "";
				break;
			case 16:
				encodedText = "";
				break;
			case 17:
				encodedText = "࢞\u0EF5\u0C50൸࠵̟";
				break;
			case 18:
				encodedText = "";
				break;
			case 19:
				encodedText = "\u0C49ൽ͔ࠠछ";
				break;
			case 20:
				encodedText = "";
				break;
			case 21:
				encodedText = "";
				break;
			case 22:
				encodedText = "";
				break;
			case 23:
				encodedText = "";
				break;
			case 24:
				encodedText = "";
				break;
			case 25:
				encodedText = "";
				break;
			case 26:
				encodedText = "\u0EF5ొൺࠪ̈́ऌ";
				break;
			case 27:
				encodedText = "";
				break;
			case 28:
				encodedText = "";
				break;
			case 29:
				encodedText = "";
				break;
			case 30:
				encodedText = "";
				break;
			case 31:
				encodedText = "";
				break;
			case 32:
				encodedText = "";
				break;
			case 33:
				encodedText = "";
				break;
			case 34:
				encodedText = "";
				break;
			case 35:
				encodedText = "ౚ൲࠸͓इ";
				break;
			case 36:
				encodedText = "";
				break;
			case 37:
				encodedText = "";
				break;
			case 38:
				encodedText = "";
				break;
			case 39:
				encodedText = "";
				break;
			case 40:
				encodedText = "";
				break;
			case 41:
				encodedText = "";
				break;
			case 42:
				encodedText = "";
				break;
			case 43:
				encodedText = "";
				break;
			case 44:
				encodedText = "ൿ͔ࠣऐ୮";
				break;
			case 45:
				encodedText = "ࠐ";
				break;
			case 46:
				encodedText = "";
				break;
			case 47:
				encodedText = "";
				break;
			case 48:
				encodedText = "ଢ଼ࣰ໖౦ര࠷̑ः";
				break;
			case 49:
				encodedText = "࢞\u0EF9ొ൰̟ࠠ";
				break;
			case 50:
				encodedText = "໎ౚ൯";
				break;
			case 51:
				encodedText = "";
				break;
			case 52:
				encodedText = "";
				break;
			case 53:
				encodedText = "";
				break;
			case 54:
				encodedText = "";
				break;
			case 55:
				encodedText = "";
				break;
			case 56:
				encodedText = "";
				break;
			case 57:
				encodedText = "";
				break;
			case 58:
				encodedText = "";
				break;
			case 59:
				encodedText = "";
				break;
			case 60:
				encodedText = "";
				break;
			case 61:
				encodedText = "";
				break;
			case 62:
				encodedText = "";
				break;
			case 63:
				encodedText = "";
				break;
			case 64:
				encodedText = "";
				break;
			case 65:
				encodedText = "";
				break;
			case 66:
				encodedText = "";
				break;
			case 67:
				encodedText = "";
				break;
			case 68:
				encodedText = "ൺ͍ࠥछ";
				break;
			case 69:
				encodedText = "ࠊ͈ऒ\u0B7F";
				break;
			case 70:
				encodedText = "";
				break;
			case 71:
				encodedText = "";
				break;
			case 72:
				encodedText = "\u0B4Aࣣໃ౷";
				break;
			case 73:
				encodedText = "ࣲ\u0EE5ౖ൲࠸̈́ऌ";
				break;
			case 74:
				encodedText = "";
				break;
			case 75:
				encodedText = "";
				break;
			case 76:
				encodedText = "";
				break;
			case 77:
				encodedText = "";
				break;
			case 78:
				encodedText = "͘छ୩";
				break;
			case 79:
				encodedText = "ऊ୨ࣗ\u0EF2";
				break;
			case 80:
				encodedText = "";
				break;
			case 81:
				encodedText = "";
				break;
			case 82:
				encodedText = "";
				break;
			case 83:
				encodedText = "వ";
				break;
			case 84:
				encodedText = "ണ";
				break;
			case 85:
				encodedText = "";
				break;
			case 86:
				encodedText = "";
				break;
			case 87:
				encodedText = "";
				break;
			case 88:
				encodedText = "";
				break;
			case 89:
				encodedText = "";
				break;
			case 90:
				encodedText = "";
				break;
			case 91:
				encodedText = "";
				break;
			case 92:
				encodedText = "";
				break;
			case 93:
				encodedText = "";
				break;
			case 94:
				encodedText = "";
				break;
			case 95:
				encodedText = "";
				break;
			case 96:
				encodedText = "";
				break;
			case 97:
				encodedText = "";
				break;
			case 98:
				encodedText = "";
				break;
			case 99:
				encodedText = "";
				break;
			case 100:
				encodedText = "ൎࠩ͂छ୳ࣔ\u0EF2";
				break;
			case 101:
				encodedText = "";
				break;
			case 102:
				encodedText = "";
				break;
			case 103:
				encodedText = "";
				break;
			case 104:
				encodedText = "";
				break;
			case 105:
				encodedText = "";
				break;
			case 106:
				encodedText = "\u0EC7\u0C5E൨ࠤ";
				break;
			case 107:
				encodedText = "క";
				break;
			case 108:
				encodedText = "";
				break;
			case 109:
				encodedText = "ࡠ́";
				break;
			case 110:
				encodedText = "͗ट୨";
				break;
			case 111:
				encodedText = "ई\u0B78";
				break;
			case 112:
				encodedText = "\u0B53࣑໔\u0C57ൽ࠾";
				break;
			case 113:
				encodedText = "࣫\u0EE4\u0C73൲ࠫ";
				break;
			case 114:
				encodedText = "໙";
				break;
			case 115:
				encodedText = "";
				break;
			case 116:
				encodedText = "൨";
				break;
			case 117:
				encodedText = "";
				break;
			case 118:
				encodedText = "͚ॎ୧ࢂ\u0EBFౄഭ࠱̈";
				break;
			case 119:
				encodedText = "";
				break;
			case 120:
				encodedText = "";
				break;
			case 121:
				encodedText = "࣫\u0EF9ౌ൨͍࠭ऒୖ࣍\u0EF4\u0C5E൨͎ࠥऐ";
				break;
			case 122:
				encodedText = "";
				break;
			// Indexes outside the table already fail at the cache lookup, so this branch is not
			// reached with a valid index.
			default:
				encodedText = null;
				break;
			}
			string encoded = encodedText;
			int length;
			// The output has exactly as many characters as the stored data, since each character
			// is transformed on its own.
			char[] decoded = new char[length = encoded.Length];
			char[] keyChars = key;
			int keyLength = keyChars.Length;
			for (int i = 0; i < length; i++)
				decoded[i] = (char)(encoded[i] ^ keyChars[(i + id) % keyLength]);
			result = new string(decoded);
			// Stores the result under the unmasked index so that later calls with the same id
			// return at the early check.
			cache[index] = result;
			return result;
		}

		/// <summary>
		/// Runs once before the first decode. It fills both static fields, so the key must exist
		/// before any lookup uses it.
		/// </summary>
		static StringDecoder() {
			byte[] token;
			char[] keyChars;
			int length;
			// The key depends on the identity the assembly is signed with. Strings decoded under a
			// different token would come out as different characters.
			keyChars = new char[length = (token = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken()).Length];
			for (int i = 0; i < length; i++) {
				// Masks the byte to the range 0 to 255 so that the shift below works on an
				// unsigned value.
				int b = token[i] & 255;
				// XOR-ing the byte with itself shifted left by four gives a value below 4096. For
				// example, byte 0x12 gives 0x012 ^ 0x120 = 0x132.
				keyChars[i] = (char)(b ^ (b << 4));
			}
			key = keyChars;
			// Allocates one slot per table entry, all initially null, matching the 123 switch
			// cases.
			cache = new string[123];
		}
	}
}
