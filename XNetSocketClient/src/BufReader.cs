/*
 * Reads big-endian values in sequence from one shared offset that only moves forward, so fields
 * must be read in the order the sender wrote them.
 */
using System;

namespace XNetSocketClient
{
	// big endian unpacker, the counterpart of BufWriter
	public class BufReader
	{
		byte[] _buf;
		int _offset;

		public BufReader(byte[] buf, int offset)
		{
			_buf = buf;
			_offset = offset;
		}

		public ushort ReadUInt16()
		{
			_offset += 2;
			return (ushort)(_buf[_offset - 2] << 8 | _buf[_offset - 1]);
		}

		public int ReadInt32()
		{
			// The first word read is the high half: bytes 00 01 00 02 give 0x00010002.
			return ReadUInt16() << 16 | ReadUInt16();
		}

		public byte[] ReadBytes(int count)
		{
			byte[] val = new byte[count];
			Array.Copy(_buf, _offset, val, 0, count);
			_offset += count;
			return val;
		}
	}
}
