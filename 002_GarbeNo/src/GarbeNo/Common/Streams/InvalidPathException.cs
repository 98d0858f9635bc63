using System;

namespace GarbeNo.Common.Streams
{
	/// <summary>
	/// Thrown when a name gives no path.
	/// </summary>
	[Serializable]
	public class InvalidPathException : Exception
	{
		public InvalidPathException(String message)
			: base(message)
		{
		}
	}
}
