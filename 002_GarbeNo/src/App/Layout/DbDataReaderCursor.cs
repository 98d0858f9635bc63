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
		private int _currentRecord;

		internal DbDataReaderCursor(DbConnection connection, DbDataReader reader)
		{
			this._connection = connection;
			this._reader = reader;
			// Position starts at -1 so the first successful MoveNext reports 0.
			this._currentRecord = -1;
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
				this._reader.Close();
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
			if (this._reader != null && this._fields != null)
			{
				for (int i = 0; i < this._fields.Count; i++)
				{
					if (this._fields[i].Name == field)
						return this._reader[i];
				}
			}
			return null;
		}

		internal override int Position
		{
			get { return this._currentRecord; }
		}

		internal FieldInfo[] Fields
		{
			get
			{
				return this._fields.ToArray();
			}
		}
	}
}
