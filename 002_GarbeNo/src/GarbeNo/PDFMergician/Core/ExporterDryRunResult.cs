namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Dry run result for an <see cref="Exporter"/>
	/// </summary>
	public abstract class ExporterDryRunResult : DryRunResult
	{
		/// <summary>
		/// Both values are fixed when the result is built.
		/// </summary>
		private readonly int pageCount;
		private readonly string pdfPath;

		/// <summary>
		/// Constructs a new instance of <see cref="ExporterDryRunResult"/>.
		/// </summary>
		/// <param name="pageCount">the page count for the data that was exported</param>
		/// <param name="pdfPath">the path where the data was exported ad</param>
		protected ExporterDryRunResult(int pageCount, string pdfPath)
		{
			this.pageCount = pageCount;
			this.pdfPath = pdfPath;
		}

		/// <summary>
		/// Gets the total number of pages exported by the exporter during
		/// the dry run.
		/// </summary>
		public int PageCount
		{
			get { return pageCount; }
		}

		/// <summary>
		/// Gets the path to the dry run result PDF. Will be a file in the system
		/// temporary directory.
		/// </summary>
		public string PdfPath
		{
			get { return pdfPath; }
		}
	}
}
