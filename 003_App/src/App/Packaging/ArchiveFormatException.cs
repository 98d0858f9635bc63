using System;
using Compression;

namespace App.Packaging
{
	[Serializable]
	public class ArchiveFormatException : ArchiveException
	{
		#region Publics

		public ArchiveFormatException()
		{
		}
		public ArchiveFormatException(string message)
			: base(message)
		{
		}

		#endregion
	}
}
