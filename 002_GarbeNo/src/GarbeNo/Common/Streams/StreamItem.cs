namespace GarbeNo.Common.Streams
{
	/// <summary>
	/// The item that raises a NameHandler; no caller reads a member of it.
	/// </summary>
	public class StreamItem
	{
	}
}
