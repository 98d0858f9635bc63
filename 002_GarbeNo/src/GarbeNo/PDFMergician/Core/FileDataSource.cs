using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

using App.Layout;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Data source read whole from a file into tables: the first row holds the field names when
	/// <see cref="Header"/> is set, else the fields are named F1, F2, ... An SQL command is a
	/// SELECT on one table with an optional WHERE condition and ORDER BY list.
	/// </summary>
	public abstract class FileDataSource : DataSource
	{
		private static readonly Regex selectPattern = new Regex(
			@"^\s*SELECT\s+(?<distinct>DISTINCT\s+)?(?<columns>.+?)\s+FROM\s+(?<table>\[(?:[^\]]|\]\])*\]|""[^""]*""|[^\s;]+)" +
			@"(?:\s+WHERE\s+(?<where>.+?))?(?:\s+ORDER\s+BY\s+(?<order>.+?))?\s*;?\s*$",
			RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);

		private string fileName;
		private bool header = true;

		protected FileDataSource()
		{
		}

		protected FileDataSource(FileDataSource source)
			: base(source)
		{
			fileName = source.fileName;
			header = source.header;
		}

		/// <summary>
		/// Gets or sets the path of the data file.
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

		/// <summary>
		/// Gets or sets whether the first row of each table holds the field names.
		/// </summary>
		[DefaultValue(true)]
		public bool Header
		{
			get { return header; }
			set
			{
				header = value;
				NotifyPropertyChanged();
			}
		}

		public override bool IsConfigured
		{
			get { return !string.IsNullOrEmpty(fileName) && base.IsConfigured; }
		}

		public override bool SupportsGetTables
		{
			get { return true; }
		}

		public override bool SupportsGetFields
		{
			get { return true; }
		}

		public override bool SupportsTableDirect
		{
			get { return true; }
		}

		/// <summary>
		/// Reads the file's rows, one list per table, each row as its cells' values.
		/// </summary>
		protected abstract void ReadRows(Action<string, List<object[]>> addTable);

		protected override string[] ReadTableNames()
		{
			List<string> names = new List<string>();
			foreach (DataTable table in ReadTables().Tables)
			{
				names.Add(table.TableName);
			}
			return names.ToArray();
		}

		protected override FieldInfo[] ReadFields(string table)
		{
			return GetFields(FindTable(ReadTables(), table));
		}

		internal override RecordCursor OpenCursor()
		{
			DataSet tables = ReadTables();
			DataTable records = QueryMethod == QueryMethod.Table ? FindTable(tables, Table) : Select(tables);
			return new DbDataReaderCursor(null, records.CreateDataReader(), GetFields(records));
		}

		/// <summary>
		/// Reads the file into one data table per table of the file.
		/// </summary>
		private DataSet ReadTables()
		{
			DataSet tables = new DataSet();
			tables.Locale = CultureInfo.InvariantCulture;
			ReadRows(delegate(string name, List<object[]> rows)
			{
				tables.Tables.Add(CreateTable(name, rows));
			});
			return tables;
		}

		/// <summary>
		/// Makes a table of the rows, its columns named by the first row where there is a header.
		/// A column whose values are all of one type gets that type, any other holds text.
		/// </summary>
		private DataTable CreateTable(string name, List<object[]> rows)
		{
			DataTable table = new DataTable(name);
			table.Locale = CultureInfo.InvariantCulture;
			int count = rows.Count == 0 ? 0 : rows[0].Length;
			int first = header && rows.Count > 0 ? 1 : 0;
			for (int i = 0; i < count; i++)
			{
				string columnName = first == 1 && rows[0][i] != null ? rows[0][i].ToString().Trim() : "";
				if (columnName.Length == 0 || table.Columns.Contains(columnName))
				{
					columnName = "F" + (i + 1).ToString(CultureInfo.InvariantCulture);
				}
				table.Columns.Add(columnName, GetColumnType(rows, first, i));
			}
			for (int r = first; r < rows.Count; r++)
			{
				DataRow row = table.NewRow();
				for (int i = 0; i < count; i++)
				{
					object value = rows[r][i];
					row[i] = value == null || value is DBNull ? DBNull.Value
						: table.Columns[i].DataType == typeof(string) ? Convert.ToString(value, CultureInfo.InvariantCulture) : value;
				}
				table.Rows.Add(row);
			}
			return table;
		}

		private static Type GetColumnType(List<object[]> rows, int first, int column)
		{
			Type type = null;
			for (int r = first; r < rows.Count; r++)
			{
				object value = rows[r][column];
				if (value == null || value is DBNull)
				{
					continue;
				}
				if (type == null)
				{
					type = value.GetType();
				}
				else if (type != value.GetType())
				{
					return typeof(string);
				}
			}
			return type ?? typeof(string);
		}

		private static FieldInfo[] GetFields(DataTable table)
		{
			FieldInfo[] fields = new FieldInfo[table.Columns.Count];
			for (int i = 0; i < fields.Length; i++)
			{
				fields[i] = new FieldInfo(table.Columns[i].ColumnName, table.Columns[i].DataType.Name);
			}
			return fields;
		}

		private DataTable FindTable(DataSet tables, string name)
		{
			string unquoted = name != null && name.Length > 1 && (name[0] == '[' || name[0] == '"')
				? name.Substring(1, name.Length - 2).Replace("]]", "]") : name;
			foreach (DataTable table in tables.Tables)
			{
				if (string.Equals(table.TableName, unquoted, StringComparison.OrdinalIgnoreCase))
				{
					return table;
				}
			}
			throw new DataSourceException(string.Format(DataSourceException.NoSuchTable, name, fileName));
		}

		/// <summary>
		/// Runs the SQL command on the tables: the WHERE condition and ORDER BY list are those of a
		/// data view, and each ? takes the next value the command references.
		/// </summary>
		private DataTable Select(DataSet tables)
		{
			List<object> values = new List<object>();
			string text = EvaluateCommand(values);
			Match match = selectPattern.Match(text);
			if (!match.Success)
			{
				throw new DataSourceException(string.Format(DataSourceException.UnsupportedCommand, fileName));
			}
			DataTable table = FindTable(tables, match.Groups["table"].Value);
			DataView view = new DataView(table);
			int next = 0;
			int count = table.Columns.Count;
			if (match.Groups["where"].Success)
			{
				view.RowFilter = FillValues(match.Groups["where"].Value, values, ref next, table);
			}
			if (match.Groups["order"].Success)
			{
				view.Sort = match.Groups["order"].Value;
			}
			string columns = match.Groups["columns"].Value.Trim();
			List<string> names = new List<string>();
			if (columns != "*")
			{
				foreach (string column in columns.Split(','))
				{
					string name = column.Trim();
					if (name.StartsWith("[") && name.EndsWith("]"))
					{
						name = name.Substring(1, name.Length - 2).Replace("]]", "]");
					}
					if (!table.Columns.Contains(name))
					{
						throw new DataSourceException(string.Format(DataSourceException.NoSuchColumn, name, table.TableName));
					}
					names.Add(table.Columns[name].ColumnName);
				}
			}
			else
			{
				for (int i = 0; i < count; i++)
				{
					names.Add(table.Columns[i].ColumnName);
				}
			}
			return view.ToTable(table.TableName, match.Groups["distinct"].Success, names.ToArray());
		}

		/// <summary>
		/// Puts a column holding each value in place of the ? marks outside quoted text, so no
		/// value enters the filter text.
		/// </summary>
		private static string FillValues(string condition, List<object> values, ref int next, DataTable table)
		{
			StringBuilder result = new StringBuilder();
			char quote = '\0';
			foreach (char c in condition)
			{
				if (quote != '\0')
				{
					if (c == quote)
					{
						quote = '\0';
					}
					result.Append(c);
				}
				else if (c == '\'' || c == '#' || c == '[')
				{
					quote = c == '[' ? ']' : c;
					result.Append(c);
				}
				else if (c == '?' && next < values.Count)
				{
					object value = values[next];
					DataColumn column = new DataColumn("__p" + next++, value == null || value is DBNull ? typeof(object) : value.GetType());
					column.DefaultValue = value ?? DBNull.Value;
					table.Columns.Add(column);
					result.Append("[" + column.ColumnName + "]");
				}
				else
				{
					result.Append(c);
				}
			}
			return result.ToString();
		}
	}
}
