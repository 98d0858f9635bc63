namespace App.Layout
{
	using System;


	/// <summary>
	/// Represents a forward-only set of merge records.
	/// </summary>
	internal abstract class RecordCursor : IDisposable
	{
		internal abstract int Position
		{
			get;
		}

		internal abstract bool MoveNext();

		internal abstract void Close();

		internal abstract object GetValue(string field);

		/// <summary>
		/// The names and types of the record's fields.
		/// </summary>
		internal abstract GarbeNo.PDFMergician.Core.FieldInfo[] Fields
		{
			get;
		}

		/// <summary>
		/// Dispose closes the cursor, so a using block releases the reader and connection.
		/// </summary>
		protected RecordCursor()
		{
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public virtual void Dispose()
		{
			this.Close();
		}
	}
}
