/*
 * Null-tolerant slice: it drops start characters (all of them if start reaches the length), then
 * caps the result at length. A zero or negative argument skips its step.
 */
namespace App.TextFitting
{
	internal static class SubstringHelper
	{
		internal static string Slice(string value, int start, int length)
		{
			if (start > 0 && value != null)
			{
				if (value.Length <= start)
				{
					value = string.Empty;
				}
				else
				{
					value = value.Substring(start);
				}
			}
			if (length > 0 && value != null && value.Length > length)
			{
				value = value.Substring(0, length);
			}
			return value;
		}
	}
}
