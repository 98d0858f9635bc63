using System;
using System.Security.Cryptography;
using System.Text;

namespace GarbeNo.Common.Streams
{
	internal static class SecurityHttpHandler
	{
		/// <summary>
		/// The MD5 hash of the UTF-8 bytes of value, as 32 lower-case hexadecimal digits.
		/// </summary>
		public static String GetMD5Hash(String value)
		{
			using (MD5 md5 = MD5.Create())
			{
				byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(value));
				StringBuilder sb = new StringBuilder(hash.Length * 2);

				foreach (byte b in hash)
				{
					sb.Append(b.ToString("x2"));
				}

				return sb.ToString();
			}
		}
	}
}
