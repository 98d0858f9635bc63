namespace App.Layout
{
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;

	using System.Drawing.Imaging;

	using GarbeNo.PDFMergician.Core;

	/// <summary>
	/// Forward-only cursor over a data reader that also owns the connection and closes both
	/// together.
	/// </summary>
	internal sealed class DbDataReaderCursor : RecordCursor
	{
		private DbConnection _connection;
		private DbDataReader _reader;
		private List<FieldInfo> _fields;
		private object[] _values;
		private int _currentRecord;

		internal DbDataReaderCursor(DbConnection connection, DbDataReader reader)
			: this(connection, reader, null)
		{
		}

		/// <summary>
		/// Takes the given fields where a provider reports no usable column names; null takes the
		/// reader's own.
		/// </summary>
		internal DbDataReaderCursor(DbConnection connection, DbDataReader reader, FieldInfo[] fields)
		{
			this._connection = connection;
			this._reader = reader;
			// Position starts at -1 so the first successful MoveNext reports 0.
			this._currentRecord = -1;
			if (fields != null)
			{
				this._fields = new List<FieldInfo>(fields);
				return;
			}
			int fieldCount = reader.FieldCount;
			this._fields = new List<FieldInfo>(fieldCount);
			for (int i = 0; i < fieldCount; i++)
			{
				// Field names are captured once, so GetValue matches against this snapshot.
				this._fields.Add(new FieldInfo(reader.GetName(i), reader.GetDataTypeName(i)));
			}
		}

		internal override bool MoveNext()
		{
			bool data = this._reader.Read();
			if (data)
			{
				this._currentRecord++;
				// The record's values are read once, in column order, which is the only order
				// some ODBC drivers hand them out in; GetValue then takes them in any order.
				this._values = new object[this._reader.FieldCount];
				this._reader.GetValues(this._values);
			}
			return data;
		}

		/// <summary>
		/// Close can be called more than once; the references are nulled after the first call.
		/// </summary>
		internal override void Close()
		{
			if (this._reader != null)
			{
				// Dispose rather than Close: an ODBC reader's Close fails on drivers that cannot
				// report further results (SQLMoreResults), as MDB Tools'.
				this._reader.Dispose();
			}
			if (this._connection != null)
			{
				this._connection.Close();
			}
			this._connection = null;
			this._reader = null;
		}

		/// <summary>
		/// Names match ordinally and case-sensitively; the first match wins and an unknown name or
		/// a closed cursor returns null.
		/// </summary>
		internal override object GetValue(string field)
		{
			if (this._reader != null && this._fields != null && this._values != null)
			{
				for (int i = 0; i < this._fields.Count; i++)
				{
					if (this._fields[i].Name == field)
						return this._values[i];
				}
			}
			return null;
		}

		internal override int Position
		{
			get { return this._currentRecord; }
		}

		internal override FieldInfo[] Fields
		{
			get
			{
				return this._fields.ToArray();
			}
		}
	}
}
