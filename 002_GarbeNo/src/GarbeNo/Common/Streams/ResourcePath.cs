/*
 * Turns names into relative, file-safe path strings and checks names against invalid-character
 * sets. The static constructor adds ? and * to the platform's invalid path characters for virtual
 * names, and adds ?, *, \ and : for physical names. Encode strips the base path prefix, then
 * replaces text, hashes, trims slashes, removes marker characters and replaces illegal ones with
 * '_', in that order. Decode runs Encode and then ensures a fixed suffix. BasePath is stored
 * lowercased so the prefix match is case-insensitive.
 */
using System;
using System.IO;
using System.Text;

using App.Strings;
using RandomCore;
using GarbeNo.PDFMergician.Native;

namespace GarbeNo.Common.Streams
{
	public class ResourcePath : ITextCodec
	{
		string _resultDirUrl;
		/// <summary>
		/// Used for virtual names; unlike the physical set, it allows \ and :.
		/// </summary>
		static readonly char[] invalidVirtualPathChars;
		static readonly char[] invalidPathChars;

		static ResourcePath()
		{
			char[] physical = Path.GetInvalidPathChars();
			int length = physical.Length + 2;
			invalidVirtualPathChars = new char[length];
			
			Array.Copy(physical, 0, invalidVirtualPathChars, 0, physical.Length);
			
			invalidVirtualPathChars[length - 1] = '*';
			invalidVirtualPathChars[length - 2] = '?';
			
			length = physical.Length + 4;
			invalidPathChars = new char[length];
			
			Array.Copy(physical, 0, invalidPathChars, 0, physical.Length);
			
			invalidPathChars[length - 1] = ':';
			invalidPathChars[length - 2] = '\\';
			invalidPathChars[length - 3] = '*';
			invalidPathChars[length - 4] = '?';
		}

		public ResourcePath()
		{
		}

		public ResourcePath(String resultDirUrl)
		{
			BasePath = resultDirUrl;
		}

		public String Decode(String name)
		{
			// Decode depends on Encode and rejects an empty result, which includes null input.
			name = Encode(name);

			if (name.Length > 0)
			{
				// The suffix is appended only when it is missing, so calling Decode again on its
				// own output does not double it.
				if (!name.EndsWith(PathStrings.Decode(1622650257)))
				{
					name += StringDecoder3.DecodeString(1622650252);
				}
			}
			else
				throw new InvalidPathException(PathStrings.Decode(1622650258));

			return name;
		}

		public String Encode(String name)
		{
			if (name != null)
			{
				string lowerName = name.ToLower();

				// Both sides are lowercased, but the prefix is cut from the original name, so the
				// remaining text keeps its case.
				if (_resultDirUrl != null && lowerName.IndexOf(_resultDirUrl) == 0)
				{
					name = name.Substring(_resultDirUrl.Length);
				}

				name = name.Replace(StringDecoder.DecodeString(1622650261), StringDecoder2.Decode(1622650255));
				// The replacement runs before hashing, so it changes the hash input rather than
				// the output.
				name = SecurityHttpHandler.GetMD5Hash(name);

				// relative path: no leading /
				while (name.Length > 0)
				{
					if (name[0] != '/')
						break;

					name = name.Remove(0, 1);
				}

				// relative path: no trailing /
				while (name.Length > 0)
				{
					if (name[name.Length - 1] != '/')
						break;

					name = name.Remove(name.Length - 1, 1);
				}

				// Removes one character at each position the search finds, repeating until nothing
				// is found.
				for (int i = name.IndexOf(StringDecoder5.Decode(1622650253)); i >= 0; i = name.IndexOf(StringTable.GetString(1622650261)))
				{
					name = name.Remove(i, 1);
				}

				// legal characters
				name = ReplaceIllegalCharacters(name, '_');
			}
			else
				name = String.Empty;

			return name;
		}

		public String BasePath
		{
			get
			{
				return _resultDirUrl;
			}
			set
			{
				// Stores null as-is, which turns off prefix stripping in Encode.
				_resultDirUrl = value;

				if (_resultDirUrl != null)
					_resultDirUrl = _resultDirUrl.ToLower();
			}
		}

		private static String ReplaceIllegalCharacters(String str, char replaceChar)
		{
			int i = str.IndexOfAny(invalidPathChars);

			if (i >= 0)
			{
				// The builder is created only when there is at least one illegal character, so
				// clean names are returned without copying.
				StringBuilder sb = new StringBuilder(str);

				while (i >= 0)
				{
					sb[i] = replaceChar;

					if (i >= str.Length)
					{
						i = -1;
					}
					else
					{
						// Searches the original string from the next position; this works because
						// each replacement keeps the length unchanged.
						i = str.IndexOfAny(invalidPathChars, i + 1);
					}
				}

				str = sb.ToString();
			}

			// Checked after replacement, so any string longer than 65535 characters throws, even
			// one with no illegal characters.
			if (str.Length > 65535)
			{
				throw new PathTooLongException();
			}

			return str;
		}

		public static bool IsValidName(string name, bool virtualUrl)
		{
			bool b = (name != null);

			if (b)
			{
				if (virtualUrl)
					b = name.IndexOfAny(invalidVirtualPathChars) < 0;
				else
					b = name.IndexOfAny(invalidPathChars) < 0 && name.IndexOf('/') != 0;
			}

			return b;
		}

		public static bool IsValidPath(string name)
		{
			// Gives the same result as IsValidName with virtualUrl set to false.
			bool b = name != null && name.IndexOfAny(invalidPathChars) < 0 && name.IndexOf('/') != 0;

			return b;
		}
	}
}
