using System;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// The state of one merge run: the stage the nodes are in and whether it is a dry run.
	/// </summary>
	public sealed class MergeContext
	{
		private readonly NodeState state;
		private readonly bool dryRun;
		private readonly DryRunResults dryRunResults;

		/// <summary>
		/// Constructs a context for a run in the given <paramref name="state"/>.
		/// </summary>
		/// <param name="state">The stage the nodes are merged in.</param>
		/// <param name="dryRun">True when nothing is to be exported for real.</param>
		internal MergeContext(NodeState state, bool dryRun)
		{
			this.state = state;
			this.dryRun = dryRun;
			dryRunResults = dryRun ? new DryRunResults() : null;
		}

		/// <summary>
		/// The stage the nodes are merged in.
		/// </summary>
		public NodeState State
		{
			get { return state; }
		}

		/// <summary>
		/// True when the exporters only report what they would do.
		/// </summary>
		public bool DryRun
		{
			get { return dryRun; }
		}

		/// <summary>
		/// The results of a dry run; null otherwise.
		/// </summary>
		public DryRunResults DryRunResults
		{
			get { return dryRunResults; }
		}
	}
}
