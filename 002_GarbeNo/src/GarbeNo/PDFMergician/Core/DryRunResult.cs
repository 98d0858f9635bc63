namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Stores the result of a single dry run step.
	/// </summary>
	public abstract class DryRunResult
	{
		/// <summary>
		/// Constructs a new instance of DryRunResult.
		/// </summary>
		protected DryRunResult()
		{
		}
	}
}
