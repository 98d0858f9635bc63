/*
 * Decodes stored strings by integer id and caches each result, using a key derived from the
 * executing assembly's public key token. The static constructor builds that key and an empty
 * 107-slot cache before any lookup. Decode maps the id to a slot, returns the cached string if
 * present, and otherwise takes the stored text for that slot and XORs each character with a
 * rotating key character. It then saves the result in the slot. GetString and DecodeString are
 * plain aliases, so all three entry points share the same cache.
 */
using System.Reflection;

namespace App.Strings
{
	sealed class PathStrings
	{
		/// <summary>
		/// One key character per token byte, in token order; the character used cycles with the
		/// character index plus the id.
		/// </summary>
		static char[] key;
		/// <summary>
		/// Holds decoded strings by slot; a null slot means that slot has not been decoded yet.
		/// </summary>
		static string[] resources;
		
		/// <summary>
		/// Runs once before the first Decode, so the key and cache are always ready when a lookup
		/// starts.
		/// </summary>
		static PathStrings ()
		{
			AssemblyName assemblyName;
			byte[] token;

			assemblyName = Assembly.GetExecutingAssembly ().GetName ();
			token = assemblyName.GetPublicKeyToken ();
			int length = token.Length;

			key = new char[length];

			for (int i = 0; i < length; i++) {
				// Each byte is XORed with itself shifted four bits left; for example byte 0x12
				// gives 0x12 ^ 0x120 = 0x132, so key characters can exceed 8 bits.
				key[i] = (char) (token[i] ^ ((token[i] & 0xff) << 4));
			}
			
			// The size matches the switch cases 0 to 106.
			resources = new string[107];
		}

		/// <summary>
		/// Returns the decoded string for an encoded id. The id is both unmasked to find the slot
		/// and reused as the starting offset into the key.
		/// </summary>
		internal static string Decode
		  (int id)
		{
			// Unmasks the id into a slot index; for example 1622650257 gives 41. Ids whose result
			// falls outside 0 to 106 throw IndexOutOfRangeException on the next line.
			int temp = id ^ 1622650296;
			
			string resource;
			
			// An empty string counts as cached here, because only null means not yet decoded.
			if ((resource = resources[temp]) != null)
				return resource;

			// Chooses the stored text for this slot; slots with empty text decode to an empty
			// string.
			switch (temp)
			{
			case 0:
				resource = "ଗࢨ";
				break;
			case 1:
				resource = "ࣖ\u0EF2ే൨ࡣ";
				break;
			case 2:
				resource = "";
				break;
			case 3:
				resource = "్";
				break;
			case 4:
				resource = "";
				break;
			case 5:
				resource = "ࠈ̓";
				break;
			case 6:
				resource = "ͥॊ";
				break;
			case 7:
				resource = "";
				break;
			case 8:
				resource = "";
				break;
			case 9:
				resource = "";
				break;
			case 10:
				resource = "ູో൨\u082F";
				break;
			case 11:
				resource = "";
				break;
			case 12:
				resource = "";
				break;
			case 13:
				resource = "ࡼ";
				break;
			case 14:
				resource = "̑ॎପ\u0892ວ";
				break;
			case 15:
				resource = "";
				break;
			case 16:
				resource = "";
				break;
			case 17:
				resource = "";
				break;
			case 18:
				resource = "";
				break;
			case 19:
				resource = "";
				break;
			case 20:
				resource = "൸͇ࠩऒ\u0B7Bࣖ\u0EF2్";
				break;
			case 21:
				resource = "";
				break;
			case 22:
				resource = "";
				break;
			case 23:
				resource = "";
				break;
			case 24:
				resource = "";
				break;
			case 25:
				resource = "ࣔ\u0EF6\u0C53൩ࠩ";
				break;
			case 26:
				resource = "";
				break;
			case 27:
				resource = "";
				break;
			case 28:
				resource = "";
				break;
			case 29:
				resource = "";
				break;
			case 30:
				resource = "";
				break;
			case 31:
				resource = "";
				break;
			case 32:
				resource = "";
				break;
			case 33:
				resource = "";
				break;
			case 34:
				resource = "";
				break;
			case 35:
				resource = "";
				break;
			case 36:
				resource = "ൺ͍ࠥछ";
				break;
			case 37:
				resource = "";
				break;
			case 38:
				resource = "";
				break;
			case 39:
				resource = "";
				break;
			case 40:
				resource = "\u0B59࣎\u0EF8ౌ൹ࠨ";
				break;
			case 41:
				resource = "ࢍ";
				break;
			case 42:
				resource = "";
				break;
			case 43:
				resource = "౜൳ࠡ͌छ୴ࣖ";
				break;
			case 44:
				resource = "";
				break;
			case 45:
				resource = "࠹\u034Fग୮";
				break;
			case 46:
				resource = "";
				break;
			case 47:
				resource = "";
				break;
			case 48:
				resource = "ପࢌລౖ൲";
				break;
			case 49:
				resource = "";
				break;
			case 50:
				resource = "";
				break;
			case 51:
				resource = "జ";
				break;
			case 52:
				resource = "";
				break;
			case 53:
				resource = "";
				break;
			case 54:
				resource = "";
				break;
			case 55:
				resource = "";
				break;
			case 56:
				resource = "";
				break;
			case 57:
				resource = "";
				break;
			case 58:
				resource = "໔\u0C50൩࠾͈छ୨";
				break;
			case 59:
				resource = "";
				break;
			case 60:
				resource = "";
				break;
			case 61:
				resource = "";
				break;
			case 62:
				resource = "";
				break;
			case 63:
				resource = "";
				break;
			case 64:
				resource = "\u0B34࣒\u0EF3ౙ";
				break;
			case 65:
				resource = "࣡\u0EF8\u0C4F൵ࠩ͒";
				break;
			case 66:
				resource = "";
				break;
			case 67:
				resource = "";
				break;
			case 68:
				resource = "";
				break;
			case 69:
				resource = "";
				break;
			case 70:
				resource = "";
				break;
			case 71:
				resource = "";
				break;
			case 72:
				resource = "";
				break;
			case 73:
				resource = "";
				break;
			case 74:
				resource = "";
				break;
			case 75:
				resource = "";
				break;
			case 76:
				resource = "";
				break;
			case 77:
				resource = "";
				break;
			case 78:
				resource = "";
				break;
			case 79:
				resource = "";
				break;
			case 80:
				resource = "";
				break;
			case 81:
				resource = "";
				break;
			case 82:
				resource = "";
				break;
			case 83:
				resource = "౯൮͍ࠣऑ\u0B7Dࣗ\u0EF2౻൹ࠪ̀ऋ୶ࣖ໙\u0C5E൱ࠩ";
				break;
			case 84:
				resource = "";
				break;
			case 85:
				resource = "";
				break;
			case 86:
				resource = "";
				break;
			case 87:
				resource = "";
				break;
			case 88:
				resource = "";
				break;
			case 89:
				resource = "";
				break;
			case 90:
				resource = "";
				break;
			case 91:
				resource = "";
				break;
			case 92:
				resource = "സࠗ";
				break;
			case 93:
				resource = "";
				break;
			case 94:
				resource = "́";
				break;
			case 95:
				resource = "ऻ୴ࣆື౼൰࠭͒ऍ";
				break;
			case 96:
				resource = "ୡ\u0892ອ";
				break;
			case 97:
				resource = "";
				break;
			case 98:
				resource = "ໞౌ൘\u082E͍";
				break;
			case 99:
				resource = "\u0C76൯ࠟ\u034Fङ";
				break;
			case 100:
				resource = "഼ࡤ";
				break;
			case 101:
				resource = "ࠜ";
				break;
			case 102:
				resource = "";
				break;
			case 103:
				resource = "";
				break;
			case 104:
				resource = "";
				break;
			case 105:
				resource = "";
				break;
			case 106:
				resource = "\u0EFFో൨࠼̛॑ଵ";
				break;
			default:
				resource = null;
				break;
			}

			// The decoded string always has the same length as the stored text.
			int length = resource.Length;
			
			char[] name = new char[length];
			
			for (int i = 0 ; i < length ; i++) {
				// The key index starts at the full id, not the slot, so the same stored text would
				// decode differently under another id.
				name[i] = (char) ((int) resource[i] ^ key[(i + id) % key.Length]);
			}

			resource = new string (name);
			
			// Later calls with this id return the stored result without decoding again.
			resources[temp] = resource;

			return resource;
		}

		/// <summary>
		/// Same as Decode, including the shared cache.
		/// </summary>
		internal static string GetString (int id)
		{
			return Decode (id);
		}

		/// <summary>
		/// Same as Decode, including the shared cache.
		/// </summary>
		internal static string DecodeString (int id)
		{
			return Decode (id);
		}
	}
}
