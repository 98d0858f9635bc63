using System;
using GarbeNo.PDFMergician.Core;

namespace PageMaps
{
	/// <summary>
	/// What a node's commands ask of the view they run in: editing a field, showing a node's
	/// changed settings, and a wait cursor during long work.
	/// </summary>
	public abstract class TMergeContext
	{
		/// <summary>
		/// Opens the field for editing.
		/// </summary>
		public abstract void EditField(Field field);

		/// <summary>
		/// Shows the node's settings again after a command changed them.
		/// </summary>
		public abstract void UpdateEditor(MergeNode node);

		/// <summary>
		/// Shows the wait cursor until the returned scope is disposed.
		/// </summary>
		public virtual IDisposable DoLengthyOperation()
		{
			return new WaitCursorScope();
		}

		private sealed class WaitCursorScope : IDisposable
		{
			private readonly System.Windows.Forms.Cursor previous = System.Windows.Forms.Cursor.Current;

			internal WaitCursorScope()
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			}

			public void Dispose()
			{
				System.Windows.Forms.Cursor.Current = previous;
			}
		}
	}
}
