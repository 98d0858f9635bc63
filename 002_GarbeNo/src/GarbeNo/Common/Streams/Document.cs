namespace GarbeNo.Common.Streams
{
	/// <summary>
	/// The document a ReadState belongs to; ReadState only keeps it and hands it back.
	/// </summary>
	public class Document
	{
	}
}
