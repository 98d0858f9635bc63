using System;
using System.IO;
using System.IO.Compression;
using ArchiveEntry = GarbeNo.PDFMergician.Native.ArchiveEntry;

namespace App.Packaging
{
	[Serializable]
	public class ArchiveException : Exception
	{
		public ArchiveException()
		{
		}
		public ArchiveException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// Reads the entries of a zip archive one after the other.
	/// </summary>
	internal sealed class ArchiveReader : IDisposable
	{
		readonly ZipArchive archive;
		int next;
		Stream current;

		/// <exception cref="ArchiveFormatException">The stream holds no zip archive.</exception>
		internal ArchiveReader(Stream input)
		{
			try
			{
				archive = new ZipArchive(input, ZipArchiveMode.Read, true);
			}
			catch ( InvalidDataException ex )
			{
				throw new ArchiveFormatException(ex.Message);
			}
		}

		/// <summary>
		/// Moves to the next entry, whose content <see cref="Read"/> then returns; null at the end.
		/// </summary>
		internal ArchiveEntry GetNextFile()
		{
			CloseCurrent();
			if ( next >= archive.Entries.Count )
				return null;
			ZipArchiveEntry entry = archive.Entries[next++];
			current = entry.Open();
			return new ArchiveEntry(entry.FullName);
		}

		internal int Read(byte[] buffer, int offset, int count)
		{
			if ( current == null )
				return 0;
			try
			{
				return current.Read(buffer, offset, count);
			}
			catch ( InvalidDataException ex )
			{
				throw new ArchiveFormatException(ex.Message);
			}
		}

		public void Dispose()
		{
			CloseCurrent();
			archive.Dispose();
		}

		void CloseCurrent()
		{
			if ( current != null )
				current.Close();
			current = null;
		}
	}

	/// <summary>
	/// The method forms the updater calls on an archive entry.
	/// </summary>
	internal static class ArchiveEntryForms
	{
		internal static bool IsFile(this ArchiveEntry entry)
		{
			return entry.IsFile;
		}

		internal static string GetName(this ArchiveEntry entry)
		{
			return entry.Name;
		}
	}
}
