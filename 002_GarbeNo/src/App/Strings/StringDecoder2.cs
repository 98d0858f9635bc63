namespace App.Strings
{
	internal sealed class StringDecoder2
	{
		private static readonly char[] key;

		private static readonly string[] cache;

		internal static string Decode(int id)
		{
			int index = id ^ 0x60B7ADB8;
			string cached;
			if ((cached = cache[index]) != null)
			{
				return cached;
			}
			string encoded;
			switch (index)
			{
			default:
				encoded = null;
				break;
			case 0:
				encoded = "\u0B54";
				break;
			case 1:
				encoded = "࣑\u0efeౘ൲ࠩ\u0345";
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
				encoded = "ࡠ";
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
				encoded = "";
				break;
			case 10:
				encoded = "";
				break;
			case 11:
				encoded = "౻മ";
				break;
			case 12:
				encoded = "";
				break;
			case 13:
				encoded = "ࡦ\u030fऊ୮ࣁ";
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
				encoded = "";
				break;
			case 18:
				encoded = "";
				break;
			case 19:
				encoded = "ౣ൩࠷\u0311ॄୢ\u0896\u0eea";
				break;
			case 20:
				encoded = "ഠ\u082e͎चୣ࢜";
				break;
			case 21:
				encoded = "\u0347ࠣघ୩ࣇ\u0ee3";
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
				encoded = "ࣔ\u0ef6\u0c53൩ࠩ";
				break;
			case 26:
				encoded = "\u0ee4ో൮ࠩ\u0340ओ";
				break;
			case 27:
				encoded = "\u0c54൹࠵\u0365ट୮ࣃ";
				break;
			case 28:
				encoded = "൰ࠩ\u0357छ୶";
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
				encoded = "\u0efbౚ൲\u0355ࠫख";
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
				encoded = "छ୴ࣖ\u0ee5ె";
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
				encoded = "൹\u0355ࠢऌୣ࣬\u0ef6\u0c52൹";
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
				encoded = "വ";
				break;
			case 53:
				encoded = "";
				break;
			case 54:
				encoded = "";
				break;
			case 55:
				encoded = "॑";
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
				encoded = "\u0c4f൨";
				break;
			case 60:
				encoded = "൱";
				break;
			case 61:
				encoded = "ࠡ͌";
				break;
			case 62:
				encoded = "͈ऐ";
				break;
			case 63:
				encoded = "इ\u0b7e";
				break;
			case 64:
				encoded = "";
				break;
			case 65:
				encoded = "ࢅູ";
				break;
			case 66:
				encoded = "";
				break;
			case 67:
				encoded = "";
				break;
			case 68:
				encoded = "ൈࠍͣलୟ";
				break;
			case 69:
				encoded = "";
				break;
			case 70:
				encoded = "ͧग୶ࣇ";
				break;
			case 71:
				encoded = "";
				break;
			case 72:
				encoded = "\u0b53࣏\u0ef6ౘ൹";
				break;
			case 73:
				encoded = "";
				break;
			case 74:
				encoded = "ູో൨\u082f";
				break;
			case 75:
				encoded = "౬൹ࠠ̈́झ୮ࣇ\u0ef3";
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
				encoded = "ॐ୪ࣆ\u0ef1";
				break;
			case 80:
				encoded = "";
				break;
			case 81:
				encoded = "";
				break;
			case 82:
				encoded = "\u0ef9\u0c50";
				break;
			case 83:
				encoded = "ౙൽࠠ͒छ";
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
				encoded = "";
				break;
			case 108:
				encoded = "";
				break;
			case 109:
				encoded = "";
				break;
			case 110:
				encoded = "̃";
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
				encoded = "";
				break;
			case 116:
				encoded = "൨͙ࠩऊ";
				break;
			case 117:
				encoded = "ࠅ़͒୵࣍\u0efb";
				break;
			case 118:
				encoded = "";
				break;
			case 119:
				encoded = "ष୩ࣱ\u0ee3్൵ࠢ\u0346";
				break;
			case 120:
				encoded = "\u0b59";
				break;
			case 121:
				encoded = "";
				break;
			case 122:
				encoded = "ໃ";
				break;
			case 123:
				encoded = "";
				break;
			case 124:
				encoded = "";
				break;
			case 125:
				encoded = "ࡨ";
				break;
			case 126:
				encoded = "\u035c";
				break;
			case 127:
				encoded = "";
				break;
			case 128:
				encoded = "";
				break;
			case 129:
				encoded = "";
				break;
			case 130:
				encoded = "ຣఋയ";
				break;
			}
			string source = encoded;
			int length;
			char[] result = new char[length = source.Length];
			char[] keyChars = key;
			int keyLength = keyChars.Length;
			for (int i = 0; i < length; i++)
			{
				result[i] = (char)(ushort)(source[i] ^ keyChars[(i + id) % keyLength]);
			}
			cached = new string(result);
			cache[index] = cached;
			return cached;
		}

		static StringDecoder2()
		{
			byte[] array = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
			int num;
			char[] array2 = new char[num = array.Length];
			for (int i = 0; i < num; i++)
			{
				array2[i] = (char)((array[i] & 0xFF) ^ ((array[i] & 0xFF) << 4));
			}
			key = array2;
			cache = new string[131];
		}
	}
}
