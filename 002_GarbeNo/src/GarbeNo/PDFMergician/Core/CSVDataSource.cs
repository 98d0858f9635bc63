using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Data source for a comma-separated file: one table, named as the file, one record a line.
	/// Values may be enclosed in double quotes, which may hold commas, line breaks and doubled
	/// quotes. Every line must have as many values as the first.
	/// </summary>
	public class CSVDataSource : FileDataSource
	{
		public CSVDataSource()
		{
		}

		internal CSVDataSource(CSVDataSource source)
			: base(source)
		{
		}

		public override ReturnT Accept<DataT, ReturnT>(DataSourceVisitor<DataT, ReturnT> visitor, DataT data)
		{
			return visitor.Visit(this, data);
		}

		protected override void ReadRows(Action<string, List<object[]>> addTable)
		{
			List<object[]> rows = new List<object[]>();
			using (StreamReader reader = new StreamReader(FileName, Encoding.UTF8, true))
			{
				int line = 1;
				while (reader.Peek() >= 0)
				{
					int first = line;
					object[] values = ReadRecord(reader, ref line);
					if (values.Length == 1 && ((string)values[0]).Length == 0)
					{ // blank lines hold no record
						continue;
					}
					if (rows.Count > 0 && values.Length != rows[0].Length)
					{
						throw new DataSourceException(string.Format(DataSourceException.MissingColumn, first, FileName,
							values.Length, rows[0].Length));
					}
					rows.Add(values);
				}
			}
			addTable(Path.GetFileName(FileName), rows);
		}

		/// <summary>
		/// Reads the values of one record, up to the end of a line that is outside quotes.
		/// </summary>
		private static object[] ReadRecord(StreamReader reader, ref int line)
		{
			List<object> values = new List<object>();
			StringBuilder value = new StringBuilder();
			bool quoted = false;
			int c;
			while ((c = reader.Read()) >= 0)
			{
				if (quoted)
				{
					if (c == '"')
					{
						if (reader.Peek() == '"')
						{
							value.Append((char)reader.Read());
						}
						else
						{
							quoted = false;
						}
					}
					else
					{
						if (c == '\n')
						{
							line++;
						}
						value.Append((char)c);
					}
				}
				else if (c == '"')
				{
					quoted = true;
				}
				else if (c == ',')
				{
					values.Add(value.ToString());
					value.Length = 0;
				}
				else if (c == '\r' || c == '\n')
				{
					if (c == '\r' && reader.Peek() == '\n')
					{
						reader.Read();
					}
					line++;
					break;
				}
				else
				{
					value.Append((char)c);
				}
			}
			values.Add(value.ToString());
			return values.ToArray();
		}
	}
}
