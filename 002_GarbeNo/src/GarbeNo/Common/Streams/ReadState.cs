/*
 * Tracks one document's read progress: the source format, the current archive entry, the offset
 * within it, whether it is pending, and the retry count. BeginTarget starts a new entry by marking
 * it pending and resetting the offset. SetOffset moves through that entry. Retry counts an attempt
 * and clears pending. Only internal methods change the state; public callers get read-only
 * properties.
 */
using System.Xml;

using GarbeNo.PDFMergician.Native;

namespace GarbeNo.Common.Streams
{
	public class ReadState
	{	
		Document _document;

		ArchiveEntry _destination;
		int _attempts;
		bool _isPending;
		long _offset;
		NativeFormat _source;

		public ReadState(Document document)
		{
			_document = document;
		}

		public NativeFormat Source
		{
			get
			{
				return _source;
			}
		}

		public Document Document
		{
			get
			{
				return _document;
			}
		}

		public ArchiveEntry Destination
		{
			get
			{
				return _destination;
			}
		}

		public int Attempts
		{
			get
			{
				return _attempts;
			}
		}

		public long Offset
		{
			get
			{
				return _offset;
			}
		}

		public bool IsPending
		{
			get
			{
				return _isPending;
			}
		}

		internal void Retry()
		{
			_attempts++;
			// Clears pending, but the destination and offset stay as they were until the next
			// BeginTarget.
			_isPending = false;
		}

		internal void SetSource(NativeFormat source)
		{
			_source = source;
		}


		internal void BeginTarget(ArchiveEntry destination)
		{
			_destination = destination;
			_isPending = true;
			// Each new destination starts reading at offset zero.
			_offset = 0;
		}

		internal void SetOffset(long offset)
		{
			_offset = offset;
		}

	}
}
