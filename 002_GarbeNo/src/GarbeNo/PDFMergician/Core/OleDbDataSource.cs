/*
 * Data source that connects through the OLE DB provider. CommonDataSource does the generic work,
 * and this class adds the provider factory, the visitor dispatch and how table names are read from
 * the schema.
 */
using System.Data.Common;
using System.Data.OleDb;

namespace GarbeNo.PDFMergician.Core
{
	public class OleDbDataSource : CommonDataSource
	{
		public OleDbDataSource()
		{
		}

		internal OleDbDataSource(OleDbDataSource source)
			: base(source)
		{
		}
		protected override DbProviderFactory CreateFactory()
		{
			// The provide factory factory is a singleton in nature so we always provide the same instance.
			return OleDbFactory.Instance;
		}

		public override ReturnT Accept<DataT, ReturnT>(DataSourceVisitor<DataT, ReturnT> visitor, DataT data)
		{
			// Double dispatch: the visitor's OleDbDataSource overload is chosen.
			return visitor.Visit(this, data);
		}

		public override bool SupportsGetTables
		{
			get
			{
				return true;
			}
		}
		public override bool SupportsGetFields
		{
			get
			{
				return true;
			}
		}
		public override bool SupportsTableDirect
		{
			get
			{
				return true;
			}
		}

		protected override System.Data.DataTable GetTablesSchema(DbConnection connection)
		{
			// The four restrictions are catalog, schema, table name and table type, so only
			// entries of type TABLE are listed and views and system tables are left out.
			return connection.GetSchema("Tables", new string[] { null, null, null, "TABLE" });
		}

		protected override string GetTableName(System.Data.DataRow row)
		{
			return row["TABLE_NAME"].ToString();
		}
	}
}
