using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using App.Layout;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Data source read through an ADO.NET provider: the subclass gives the provider factory and
	/// says which of the listing and table access calls the provider supports.
	/// </summary>
	public abstract class CommonDataSource : DataSource
	{
		private string connectionString;

		protected CommonDataSource()
		{
		}

		protected CommonDataSource(CommonDataSource source)
			: base(source)
		{
			connectionString = source.connectionString;
		}

		/// <summary>
		/// Gets or sets the provider's connection string.
		/// </summary>
		public string ConnectionString
		{
			get { return connectionString; }
			set
			{
				connectionString = value;
				NotifyPropertyChanged();
			}
		}

		public override bool IsConfigured
		{
			get { return !string.IsNullOrEmpty(GetConnectionString()) && base.IsConfigured; }
		}

		protected abstract DbProviderFactory CreateFactory();

		/// <summary>
		/// Gets the connection string the connection is opened with.
		/// </summary>
		protected virtual string GetConnectionString()
		{
			return connectionString;
		}

		/// <summary>
		/// Gets the provider's table list, one row per table.
		/// </summary>
		protected virtual DataTable GetTablesSchema(DbConnection connection)
		{
			return connection.GetSchema("Tables");
		}

		protected virtual string GetTableName(DataRow row)
		{
			return row["TABLE_NAME"].ToString();
		}

		/// <summary>
		/// Gets the fields of the records the reader returns, or null to take the reader's own
		/// names and types.
		/// </summary>
		internal virtual FieldInfo[] GetReaderFields(DbCommand command, DbDataReader reader)
		{
			return null;
		}

		protected DbConnection OpenConnection()
		{
			DbConnection connection = CreateFactory().CreateConnection();
			try
			{
				connection.ConnectionString = GetConnectionString();
				connection.Open();
			}
			catch
			{
				connection.Dispose();
				throw;
			}
			return connection;
		}

		protected override string[] ReadTableNames()
		{
			using (DbConnection connection = OpenConnection())
			{
				List<string> names = new List<string>();
				foreach (DataRow row in GetTablesSchema(connection).Rows)
				{
					names.Add(GetTableName(row));
				}
				return names.ToArray();
			}
		}

		protected override FieldInfo[] ReadFields(string table)
		{
			using (RecordCursor cursor = Open(QueryMethod.Table, table))
			{
				return cursor.Fields;
			}
		}

		internal override RecordCursor OpenCursor()
		{
			return Open(QueryMethod, Table);
		}

		/// <summary>
		/// Runs the command for a table or the SQL command; the cursor owns the connection.
		/// </summary>
		private RecordCursor Open(QueryMethod method, string table)
		{
			DbConnection connection = OpenConnection();
			try
			{
				DbCommand command = connection.CreateCommand();
				if (method == QueryMethod.Table)
				{
					if (SupportsTableDirect)
					{
						command.CommandType = CommandType.TableDirect;
						command.CommandText = table;
					}
					else
					{
						command.CommandText = "SELECT * FROM " + QuoteTableName(table);
					}
				}
				else
				{
					List<object> values = new List<object>();
					command.CommandText = EvaluateCommand(values);
					foreach (object value in values)
					{
						DbParameter parameter = command.CreateParameter();
						parameter.Value = value ?? DBNull.Value;
						command.Parameters.Add(parameter);
					}
				}
				DbDataReader reader = command.ExecuteReader();
				return new DbDataReaderCursor(connection, reader, GetReaderFields(command, reader));
			}
			catch
			{
				connection.Dispose();
				throw;
			}
		}
	}
}
