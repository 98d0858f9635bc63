/*
 * Immutable text with a start and a length, stored as given without any range check. IsEmpty looks
 * only at the text, not at the length.
 */
namespace App.TextFitting
{
	internal sealed class TextSlice
	{
		private readonly string _text;
		private readonly int _start;
		private readonly int _length;

		internal TextSlice(string text, int start, int length)
		{
			_text = text;
			_start = start;
			_length = length;
		}

		internal bool IsEmpty
		{
			get { return string.IsNullOrEmpty(_text); }
		}

		internal string Text
		{
			get { return _text; }
		}

		internal int Start
		{
			get { return _start; }
		}

		internal int Length
		{
			get { return _length; }
		}
	}
}
