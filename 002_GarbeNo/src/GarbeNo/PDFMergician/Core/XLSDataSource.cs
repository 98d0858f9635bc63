using System;
using System.Collections.Generic;
using System.IO;

using ExcelDataReader;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Data source for an Excel workbook (.xls or .xlsx): one table per worksheet, named as the sheet.
	/// </summary>
	public class XLSDataSource : FileDataSource
	{
		public XLSDataSource()
		{
		}

		internal XLSDataSource(XLSDataSource source)
			: base(source)
		{
		}

		public override ReturnT Accept<DataT, ReturnT>(DataSourceVisitor<DataT, ReturnT> visitor, DataT data)
		{
			return visitor.Visit(this, data);
		}

		/// <summary>
		/// Reads every sheet; rows with no value are left out, and every row gets as many cells as
		/// the widest row of its sheet.
		/// </summary>
		protected override void ReadRows(Action<string, List<object[]>> addTable)
		{
			using (FileStream stream = File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
			{
				do
				{
					List<object[]> rows = new List<object[]>();
					int width = 0;
					while (reader.Read())
					{
						object[] values = new object[reader.FieldCount];
						for (int i = 0; i < values.Length; i++)
						{
							values[i] = reader.GetValue(i);
						}
						int used = values.Length;
						while (used > 0 && IsEmpty(values[used - 1]))
						{
							used--;
						}
						if (used > 0)
						{
							width = Math.Max(width, used);
							rows.Add(values);
						}
					}
					for (int i = 0; i < rows.Count; i++)
					{
						object[] row = rows[i];
						Array.Resize(ref row, width);
						rows[i] = row;
					}
					addTable(reader.Name, rows);
				}
				while (reader.NextResult());
			}
		}

		private static bool IsEmpty(object value)
		{
			return value == null || value is DBNull || (value is string && ((string)value).Length == 0);
		}
	}
}
