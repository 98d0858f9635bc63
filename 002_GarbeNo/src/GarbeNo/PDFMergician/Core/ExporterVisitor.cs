namespace GarbeNo.PDFMergician.Core
{
	/// <typeparam name="DataT">The type of the data type.</typeparam>
	/// <typeparam name="ReturnT">The type of the return value.</typeparam>
	public class ExporterVisitor<DataT, ReturnT>
	{
		/// <summary>
		/// Each Visit returns default(ReturnT), so a subclass overrides only the exporter types it
		/// cares about.
		/// </summary>
		public ExporterVisitor()
		{
		}

		/// <summary>
		/// Visits the specified exporter.
		/// </summary>
		/// <param name="exporter">The exporter to visit.</param>
		/// <param name="data">The data.</param>
		public virtual ReturnT Visit(DiskExporter exporter, DataT data)
		{
			return default(ReturnT);
		}

		/// <summary>
		/// Visits the specified exporter.
		/// </summary>
		/// <param name="exporter">The exporter to visit.</param>
		/// <param name="data">The data.</param>
		public virtual ReturnT Visit(FaxExporter exporter, DataT data)
		{
			return default(ReturnT);
		}

		/// <summary>
		/// Visits the specified exporter.
		/// </summary>
		/// <param name="exporter">The exporter to visit.</param>
		/// <param name="data">The data.</param>
		public virtual ReturnT Visit(PrintExporter exporter, DataT data)
		{
			return default(ReturnT);
		}

		/// <summary>
		/// Visits the specified exporter.
		/// </summary>
		/// <param name="exporter">The exporter to visit.</param>
		/// <param name="data">The data.</param>
		public virtual ReturnT Visit(MailExporter exporter, DataT data)
		{
			return default(ReturnT);
		}
	}
}
