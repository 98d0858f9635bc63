using System;
using App.Core;

namespace App.Packaging
{
	public sealed class ByteBufferReader : IDisposable
	{
		#region Publics

		public ByteBufferReader()
		{
			Reset();
		}

		public ByteBufferReader(byte[] source)
		{
			if ( source == null )
				this.buffer = new byte[0];
			else
				this.buffer = source;
		}

		public void Reset()
		{
			if ( buffer == null || buffer.Length != 0 )
			{
				buffer = new byte[0];
			}
		}

		public int GetTrailerLength()
		{
			return start;
		}

		public int GetRemainingBytes()
		{
			if ( end > buffer.Length || end < 4 )
			{
				throw new ArchiveFormatException(StringDecoder3.DecryptString(1178160056));
			}
			return end + start - index;
		}

		public bool SeekEntry(int tag)
		{
			end = buffer.Length;
			start = 0;
			index = 0;
			var s = end;
			var l = tag - 1;
			while ( l != tag && index < buffer.Length-3 )
			{
				l = ReadHeaderShort();
				s = ReadHeaderShort();
				if ( l != tag )
					index += s;
			}
			var found = l == tag && !(index+s > buffer.Length);
			if ( found )
			{
				end = index;
				start = s;
			}
			return found;
		}

		public long ReadInt64()
		{
			CheckBuffer(8);
			return (long)(UInt32)ReadInt32() | ((long)ReadInt32())<<32;
		}

		public int ReadInt32()
		{
			CheckBuffer(4);
			var i = buffer[index] + (buffer[index+1]<<8) + (buffer[index+2]<<16) + (buffer[index+3]<<24);
			index+=4;
			return i;
		}

		public int ReadInt16()
		{
			CheckBuffer(2);
			var s = buffer[index] + (buffer[index+1]<<8);
			index+=2;
			return s;
		}

		public int ReadByte()
		{
			var b = -1;
			if ( index < buffer.Length && end+start>index )
			{
				b = buffer[index];
				index++;
			}
			return  b;
		}

		public void Skip(int bytes)
		{
			CheckBuffer(bytes);
			index += bytes;
		}

		public void Dispose()
		{
			if ( stream != null )
				stream.Close();
		}

		#endregion

		#region Internals

		int index;
		int end;
		int start;
		System.IO.MemoryStream stream;
		byte[] buffer;

		void CheckBuffer(int length)
		{
			if ( end > buffer.Length || end < 4 )
			{
				throw new ArchiveFormatException(StringTable2.Lookup(1178160038));
			}
			if ( index > end+start-length )
			{
				throw new ArchiveFormatException(StringDecoder2.Decode(1178160063));
			}
		}

		int ReadHeaderShort()
		{
			if ( index > buffer.Length-2 )
			{
				throw new ArchiveFormatException(StringLookup.StringTable.GetString(1178160010));
			}
			var s = buffer[index] + (buffer[index+1]<<8);
			index+=2;
			return s;
		}

		#endregion
	}

}
