using System;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Raised for each dry run result, together with the node that produced it.
	/// </summary>
	public class DryRunResultEventArgs : EventArgs
	{
		/// <summary>
		/// Stores the <see cref="MergeNode"/>.
		/// </summary>
		private readonly MergeNode mergeNode;

		/// <summary>
		/// Stores the <see cref="DryRunResult"/>.
		/// </summary>
		private readonly DryRunResult result;

		/// <summary>
		/// Constructs a new instance of <see cref="DryRunResultEventArgs"/>.
		/// </summary>
		/// <param name="mergeNode">the resolver</param>
		/// <param name="result">the result for <paramref name="mergeNode"/>.</param>
		internal DryRunResultEventArgs( MergeNode mergeNode, DryRunResult result )
		{
			this.mergeNode = mergeNode;
			this.result = result;
		}

		public MergeNode Node
		{
			get { return mergeNode; }
		}

		public DryRunResult Result
		{
			get { return result; }
		}
	}
}
