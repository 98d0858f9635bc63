using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Runtime.InteropServices;
using System.Text;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Data source for an Access database file, read through ODBC with the MDB Tools driver.
	/// </summary>
	public class MDBDataSource : CommonDataSource
	{
		/// <summary>
		/// The name the MDB Tools driver (Debian's odbc-mdbtools) is registered under in odbcinst.ini.
		/// </summary>
		private const string DriverName = "MDBTools";

		private string fileName;

		public MDBDataSource()
		{
		}

		internal MDBDataSource(MDBDataSource source)
			: base(source)
		{
			fileName = source.fileName;
		}

		/// <summary>
		/// Gets or sets the path of the Access database file.
		/// </summary>
		public string FileName
		{
			get { return fileName; }
			set
			{
				fileName = value;
				NotifyPropertyChanged();
			}
		}

		protected override DbProviderFactory CreateFactory()
		{
			return OdbcFactory.Instance;
		}

		public override ReturnT Accept<DataT, ReturnT>(DataSourceVisitor<DataT, ReturnT> visitor, DataT data)
		{
			return visitor.Visit(this, data);
		}

		public override bool SupportsGetTables
		{
			get { return true; }
		}

		public override bool SupportsGetFields
		{
			get { return true; }
		}

		/// <summary>
		/// The ODBC provider has no table-direct commands; a table is read with a SELECT.
		/// </summary>
		public override bool SupportsTableDirect
		{
			get { return false; }
		}

		/// <summary>
		/// Connects to the file through the driver; the builder quotes the path as needed.
		/// </summary>
		protected override string GetConnectionString()
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return null;
			}
			OdbcConnectionStringBuilder builder = new OdbcConnectionStringBuilder();
			builder.Driver = DriverName;
			builder["DBQ"] = fileName;
			return builder.ConnectionString;
		}

		/// <summary>
		/// Lists the user tables from the database's catalog, MSysObjects: the ODBC provider has no
		/// schema collections under Mono. Local tables have type 1; system tables carry flags.
		/// </summary>
		protected override DataTable GetTablesSchema(DbConnection connection)
		{
			DataTable tables = new DataTable("Tables");
			tables.Columns.Add("TABLE_NAME", typeof(string));
			using (DbCommand command = connection.CreateCommand())
			{
				// Only local tables are asked for: the driver fails on some of the other rows' types.
				command.CommandText = "SELECT Name, Type, Flags FROM MSysObjects WHERE Type = 1";
				using (DbDataReader reader = command.ExecuteReader())
				{
					object[] values = new object[3];
					while (reader.Read())
					{
						// The driver hands columns out in order only, so all three are read at once.
						reader.GetValues(values);
						if (Convert.ToInt32(values[2]) == 0)
						{
							tables.Rows.Add(values[0].ToString());
						}
					}
				}
			}
			return tables;
		}

		/// <summary>
		/// The MDB Tools driver does not report the length of a column name, so the provider reads
		/// every name as empty; the names are then asked of the driver with SQLDescribeCol.
		/// </summary>
		internal override FieldInfo[] GetReaderFields(DbCommand command, DbDataReader reader)
		{
			for (int i = 0; i < reader.FieldCount; i++)
			{
				if (reader.GetName(i).Length == 0)
				{
					string[] names = OdbcColumnNames.Describe(GetConnectionString(), command.CommandText);
					if (names == null || names.Length != reader.FieldCount)
					{
						return null;
					}
					FieldInfo[] fields = new FieldInfo[names.Length];
					for (int j = 0; j < names.Length; j++)
					{
						fields[j] = new FieldInfo(names[j], reader.GetDataTypeName(j));
					}
					return fields;
				}
			}
			return null;
		}

		/// <summary>
		/// The column names of a statement's result, straight from the ODBC driver manager.
		/// </summary>
		private static class OdbcColumnNames
		{
			private const short HandleEnvironment = 1;
			private const short HandleConnection = 2;
			private const short HandleStatement = 3;
			private const int AttributeOdbcVersion = 200;
			private const int OdbcVersion3 = 3;
			private const short NullTerminated = -3;

			internal static string[] Describe(string connectionString, string commandText)
			{
				IntPtr environment = IntPtr.Zero, connection = IntPtr.Zero, statement = IntPtr.Zero;
				bool connected = false;
				try
				{
					if (!Succeeded(SQLAllocHandle(HandleEnvironment, IntPtr.Zero, out environment))
						|| !Succeeded(SQLSetEnvAttr(environment, AttributeOdbcVersion, new IntPtr(OdbcVersion3), 0))
						|| !Succeeded(SQLAllocHandle(HandleConnection, environment, out connection)))
					{
						return null;
					}
					short length;
					connected = Succeeded(SQLDriverConnect(connection, IntPtr.Zero, connectionString, NullTerminated,
						new byte[1024], 1024, out length, 0));
					if (!connected
						|| !Succeeded(SQLAllocHandle(HandleStatement, connection, out statement))
						|| !Succeeded(SQLExecDirect(statement, commandText, NullTerminated)))
					{
						return null;
					}
					short count;
					if (!Succeeded(SQLNumResultCols(statement, out count)))
					{
						return null;
					}
					List<string> names = new List<string>(count);
					byte[] buffer = new byte[1024];
					for (ushort column = 1; column <= count; column++)
					{
						short type, digits, nullable;
						UIntPtr size;
						Array.Clear(buffer, 0, buffer.Length);
						if (!Succeeded(SQLDescribeCol(statement, column, buffer, (short)buffer.Length, out length,
							out type, out size, out digits, out nullable)))
						{
							return null;
						}
						int end = Array.IndexOf(buffer, (byte)0);
						names.Add(Encoding.UTF8.GetString(buffer, 0, end < 0 ? buffer.Length : end));
					}
					return names.ToArray();
				}
				finally
				{
					if (statement != IntPtr.Zero)
					{
						SQLFreeHandle(HandleStatement, statement);
					}
					if (connected)
					{
						SQLDisconnect(connection);
					}
					if (connection != IntPtr.Zero)
					{
						SQLFreeHandle(HandleConnection, connection);
					}
					if (environment != IntPtr.Zero)
					{
						SQLFreeHandle(HandleEnvironment, environment);
					}
				}
			}

			private static bool Succeeded(short result)
			{
				return result == 0 || result == 1;
			}

			[DllImport("odbc32.dll")]
			private static extern short SQLAllocHandle(short handleType, IntPtr inputHandle, out IntPtr outputHandle);

			[DllImport("odbc32.dll")]
			private static extern short SQLSetEnvAttr(IntPtr environment, int attribute, IntPtr value, int length);

			[DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
			private static extern short SQLDriverConnect(IntPtr connection, IntPtr window, string inConnectionString,
				short inLength, byte[] outConnectionString, short outMax, out short outLength, ushort completion);

			[DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
			private static extern short SQLExecDirect(IntPtr statement, string text, int length);

			[DllImport("odbc32.dll")]
			private static extern short SQLNumResultCols(IntPtr statement, out short count);

			[DllImport("odbc32.dll")]
			private static extern short SQLDescribeCol(IntPtr statement, ushort column, byte[] name, short bufferLength,
				out short nameLength, out short dataType, out UIntPtr columnSize, out short decimalDigits, out short nullable);

			[DllImport("odbc32.dll")]
			private static extern short SQLDisconnect(IntPtr connection);

			[DllImport("odbc32.dll")]
			private static extern short SQLFreeHandle(short handleType, IntPtr handle);
		}
	}
}
