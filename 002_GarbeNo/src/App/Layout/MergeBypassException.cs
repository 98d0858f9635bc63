namespace App.Layout
{
	using GarbeNo.PDFMergician.Core;

	/// <summary>
	/// Raised when a merge is passed through without processing.
	/// </summary>
	internal sealed class MergeBypassException : PassThroughMergeException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MergeBypassException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public MergeBypassException(string message) : base(message)
		{
		}
	}
}
