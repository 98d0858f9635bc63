using System;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Raised when a data source cannot read its file or its records.
	/// </summary>
	public class DataSourceException : MergeException
	{
		internal const string NotADataFile = "{0} is not a data file; data files end in {1}.";
		internal const string NoTables = "{0} holds no table.";
		internal const string NoSuchTable = "Table {0} is not in {1}.";
		internal const string MissingColumn = "Line {0} of {1} has {2} values, but the file has {3} columns.";
		internal const string UnsupportedCommand = "Only SELECT columns FROM table [WHERE condition] [ORDER BY columns] can be read from {0}.";
		internal const string NoSuchColumn = "Column {0} is not in {1}.";

		internal DataSourceException(string message)
			: base(message)
		{
		}

		internal DataSourceException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
