/*
 * Converts a value to text and replaces every occurrence of one decoded string with another.
 */
using System;

namespace App.Support
{
	internal static class TextSanitizer
	{
		internal static string Sanitize(object value)
		{
			string text = value.ToString();
			return text.Replace(App.Strings.StringDecoder3.DecodeString(1622650312), App.Strings.StringDecoder4.GetString(1622650322));
		}
	}
}
