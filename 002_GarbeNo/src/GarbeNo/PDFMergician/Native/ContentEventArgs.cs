/*
 * Carries a result file name and an optional byte buffer for content events. The one-argument
 * constructor leaves Data null, and Data can be replaced at any time after construction.
 */
using System;

namespace GarbeNo.PDFMergician.Native
{
	public class ContentEventArgs : EventArgs
	{
		String _resultFileName;
		byte[] _buffer;

		public ContentEventArgs(String resultFileName)
		{
			_resultFileName = resultFileName;
		}

		public ContentEventArgs(String resultFileName, byte[] buffer)
		{
			_resultFileName = resultFileName;
			_buffer = buffer;
		}

		public String ResultFileName
		{
			get
			{
				return _resultFileName;
			}
		}

		public byte[] Data
		{
			get
			{
				return _buffer;
			}
			set
			{
				_buffer = value;
			}
		}
	}
}
