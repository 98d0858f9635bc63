/*
 * Event data that carries the export data and a mutable Cancel flag.
 */
using System;

namespace GarbeNo.PDFMergician.Core
{
	public sealed class ExportEventArgs : EventArgs
	{
		private readonly ExportData exportData;

		private bool cancel;

		internal ExportEventArgs( ExportData exportData )
		{
			this.exportData = exportData;
			this.cancel = false;
		}

		public ExportData Data
		{
			get { return exportData; }
		}

		/// <summary>
		/// Starts false when constructed, and handlers may set it to request cancellation.
		/// </summary>
		public bool Cancel
		{
			get { return cancel; }
			set { cancel = value; }
		}
	}
}
