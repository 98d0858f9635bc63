using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using App.Layout;
using GarbeNo.PDFMergician.Expressions;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Where the data node's records come from: a table of the source or an SQL command, read one
	/// record at a time during a merge.
	/// </summary>
	[XmlInclude(typeof(CSVDataSource))]
	[XmlInclude(typeof(XLSDataSource))]
	[XmlInclude(typeof(MDBDataSource))]
	[XmlInclude(typeof(OleDbDataSource))]
	public abstract class DataSource : MergeNodeElement<MergeNode>, IDbDataSource
	{
		/// <summary>
		/// The file extensions <see cref="CreateFromDataFile"/> knows, in the order they are offered.
		/// </summary>
		private static readonly string[] dataFileExtensions = new string[] { ".csv", ".xls", ".xlsx", ".mdb" };

		private SQLExpression command;
		private QueryMethod queryMethod;
		private string table;

		protected DataSource()
		{
			command = new SQLExpression(this);
		}

		protected DataSource(DataSource source)
			: this()
		{
			command.Text = source.command.Text;
			queryMethod = source.queryMethod;
			table = source.table;
		}

		/// <summary>
		/// Gets the extensions of the data files a source can be made from, each with its dot.
		/// </summary>
		public static string[] DataFileExtensions
		{
			get { return (string[])dataFileExtensions.Clone(); }
		}

		/// <summary>
		/// Makes the source that reads the given data file, set to the file's first table. The file
		/// is read here, so a file that cannot be read throws before anyone uses the source.
		/// </summary>
		/// <param name="fileName">A comma-separated, Excel or Access file.</param>
		public static DataSource CreateFromDataFile(string fileName)
		{
			string path = Path.GetFullPath(fileName);
			DataSource source;
			switch (Path.GetExtension(path).ToLowerInvariant())
			{
				case ".csv":
					source = new CSVDataSource { FileName = path };
					break;
				case ".xls":
				case ".xlsx":
					source = new XLSDataSource { FileName = path };
					break;
				case ".mdb":
					source = new MDBDataSource { FileName = path };
					break;
				default:
					throw new DataSourceException(string.Format(DataSourceException.NotADataFile, fileName,
						string.Join(", ", dataFileExtensions)));
			}
			string[] tables = source.GetTables();
			if (tables.Length == 0)
			{
				throw new DataSourceException(string.Format(DataSourceException.NoTables, fileName));
			}
			source.QueryMethod = QueryMethod.Table;
			source.Table = tables[0];
			return source;
		}

		/// <summary>
		/// Gets whether the source names where its records are and which of them to read.
		/// </summary>
		public virtual bool IsConfigured
		{
			get
			{
				return queryMethod == QueryMethod.Table ? !string.IsNullOrEmpty(table) : !Expression.IsEmpty(command);
			}
		}

		/// <summary>
		/// Accepts the data source visitor.
		/// </summary>
		/// <returns>The value of the visitor's Visit for this kind of source.</returns>
		public abstract ReturnT Accept<DataT, ReturnT>(DataSourceVisitor<DataT, ReturnT> visitor, DataT data);

		/// <summary>
		/// Gets or sets the SQL command read when <see cref="QueryMethod"/> is SQL.
		/// </summary>
		public SQLExpression Command
		{
			get { return command; }
			set
			{
				command = value;
				if (command != null)
				{
					command.ExpressionResolver = this;
				}
				NotifyPropertyChanged();
			}
		}

		public QueryMethod QueryMethod
		{
			get { return queryMethod; }
			set
			{
				queryMethod = value;
				NotifyPropertyChanged();
			}
		}

		public string Table
		{
			get { return table; }
			set
			{
				table = value;
				NotifyPropertyChanged();
			}
		}

		public virtual bool SupportsGetTables
		{
			get { return false; }
		}

		public virtual bool SupportsGetFields
		{
			get { return false; }
		}

		public virtual bool SupportsTableDirect
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the tables of the source; empty where the source cannot list them.
		/// </summary>
		public string[] GetTables()
		{
			return SupportsGetTables ? ReadTableNames() : new string[0];
		}

		/// <summary>
		/// Gets the fields of a table; empty where the source cannot list them.
		/// </summary>
		public FieldInfo[] GetFields(string table)
		{
			return SupportsGetFields ? ReadFields(table) : new FieldInfo[0];
		}

		/// <summary>
		/// Gets the fields of the records the source reads: those of the table, or those the SQL
		/// command returns.
		/// </summary>
		[XmlIgnore]
		public FieldInfo[] Fields
		{
			get
			{
				if (!IsConfigured)
				{
					return new FieldInfo[0];
				}
				if (queryMethod == QueryMethod.Table && SupportsGetFields)
				{
					return ReadFields(table);
				}
				using (RecordCursor cursor = OpenCursor())
				{
					return cursor.Fields;
				}
			}
		}

		public override void VisitExpressions<T>(IExpressionVisitor<T> visitor, T data)
		{
			if (queryMethod == QueryMethod.SQL)
			{
				visitor.Invoke(command, "SQL", ExpressionFlags.None, data);
			}
		}

		protected abstract string[] ReadTableNames();

		protected abstract FieldInfo[] ReadFields(string table);

		/// <summary>
		/// Opens the records of the table or of the SQL command, positioned before the first.
		/// </summary>
		internal abstract RecordCursor OpenCursor();

		/// <summary>
		/// Evaluates the SQL command: its text with a ? for each value it references, and those values.
		/// </summary>
		protected string EvaluateCommand(List<object> values)
		{
			return command.Evaluate(values);
		}

		/// <summary>
		/// Encloses a table name in brackets for a command built from it.
		/// </summary>
		protected static string QuoteTableName(string name)
		{
			return "[" + name.Replace("]", "]]") + "]";
		}
	}
}
