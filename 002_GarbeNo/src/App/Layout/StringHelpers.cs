namespace App.Layout
{
	using System;

	internal static class StringHelpers
	{
		/// <summary>
		/// Returns the <see cref="string"/> value, or an empty string when the value is <c>null</c>.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		internal static string NullToEmpty(string value)
		{
			return value ?? string.Empty;
		}

		/// <summary>
		/// Replaces the <see cref="string"/> value <c>\n</c> with the value <see cref="Environment.NewLine"/>
		/// </summary>
		/// <param name="value">The string.</param>
		/// <returns></returns>
		internal static string NormalizeNewlines(string value)
		{
			// Replaces the two-character sequence backslash-n, not an actual line feed.
			return value.Replace(@"\n", Environment.NewLine);
		}

		/// <summary>
		/// Returns the reverse of a specified <see cref="String"/>.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		internal static string Reverse(string value)
		{
			// Reverses UTF-16 code units, so surrogate pairs and combining marks are split.
			char[] chars = value.ToCharArray();
			Array.Reverse(chars);
			return new string(chars);
		}
	}
}
