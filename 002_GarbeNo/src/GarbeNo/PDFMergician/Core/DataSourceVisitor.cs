namespace GarbeNo.PDFMergician.Core
{
	/// <typeparam name="DataT">The type of the data type.</typeparam>
	/// <typeparam name="ReturnT">The type of the return value.</typeparam>
	public class DataSourceVisitor<DataT, ReturnT>
	{
		/// <summary>
		/// Each Visit returns default(ReturnT), so a subclass overrides only the source types it
		/// cares about.
		/// </summary>
		public DataSourceVisitor()
		{
		}

		/// <summary>
		/// Visits the specified data source.
		/// </summary>
		/// <param name="dataSource">The data source to visit.</param>
		/// <param name="data">The data.</param>
		public virtual ReturnT Visit(CSVDataSource dataSource, DataT data)
		{
			return default(ReturnT);
		}

		/// <summary>
		/// Visits the specified data source.
		/// </summary>
		/// <param name="dataSource">The data source to visit.</param>
		/// <param name="data">The data.</param>
		public virtual ReturnT Visit(XLSDataSource dataSource, DataT data)
		{
			return default(ReturnT);
		}

		/// <summary>
		/// Visits the specified data source.
		/// </summary>
		/// <param name="dataSource">The data source to visit.</param>
		/// <param name="data">The data.</param>
		public virtual ReturnT Visit(MDBDataSource dataSource, DataT data)
		{
			return default(ReturnT);
		}

		/// <summary>
		/// Visits the specified data source.
		/// </summary>
		/// <param name="dataSource">The data source to visit.</param>
		/// <param name="data">The data.</param>
		public virtual ReturnT Visit(OleDbDataSource dataSource, DataT data)
		{
			return default(ReturnT);
		}
	}
}
