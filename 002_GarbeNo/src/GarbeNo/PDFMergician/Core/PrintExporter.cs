namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Prints pdf pages.
	/// </summary>
	public sealed class PrintExporter : PrintingExporter
	{
		/// <summary>
		/// The public parameterless contructor.
		/// </summary>
		public PrintExporter()
		{
		}

		/// <summary>
		/// The constructor used by <see cref="Exporter.Duplicate"/>.
		/// </summary>
		/// <param name="src">The source.</param>
		internal PrintExporter( PrintExporter src )
			: base( src )
		{
		}

		/// <summary>
		/// Accepts the exporter visitor.
		/// </summary>
		/// <typeparam name="DataT">The type of the data type.</typeparam>
		/// <typeparam name="ReturnT">The type of the return value.</typeparam>
		/// <param name="visitor">The visitor.</param>
		/// <param name="data">The data.</param>
		/// <returns>the same value returned by the 
		/// <see cref="O:ExporterVisitor`2.Visit"/> method corresponding to this type of exporter.</returns>
		public override ReturnT Accept<DataT, ReturnT>( ExporterVisitor<DataT, ReturnT> visitor, DataT data )
		{
			return visitor.Visit( this, data );
		}
	}
}
