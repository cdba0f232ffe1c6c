using System;
using System.Linq;

namespace XNetSocketClient
{
	public enum DeviceType
	{
		PLC_XD,
		PLC_XE,
		GBOX_4G,
		WBOX
	}

	/// <summary>
	/// Register kinds of a PLC. Codes below 0x80 are bit registers, the rest word registers.
	/// </summary>
	public enum PLCRegType : byte
	{
		M = 0x02,
		D = 0x80,
		SSD = 0x82
	}

	/// <summary>
	/// What the socket speaks: CommTcp is one.
	/// </summary>
	public interface IComm
	{
		int Send(byte[] buf, int offset, int size);
		int Recv(byte[] buf, int offset, int size);
		void Close();
	}

	public static class Helper
	{
		/// <summary>
		/// The first count elements in hex, space separated.
		/// </summary>
		public static string ToString<T>(T[] buf, int count)
		{
			return string.Join(" ", buf.Take(count).Select(v => string.Format("{0:X2}", v)));
		}
	}

	static class Win32
	{
		/// <summary>
		/// Managed copy: Mono has no ntdll.
		/// </summary>
		public static unsafe void memcpy(byte* dest, byte* src, int count)
		{
			Buffer.MemoryCopy(src, dest, count, count);
		}
	}

	public static class XNetUtility
	{
		/// <summary>
		/// "a.b.c.d": a.b is the network address, c.d the device address, each part 0..255.
		/// </summary>
		public static void Parse_DevAddr(string addr, out ushort netAddr, out ushort devAddr)
		{
			byte[] parts = Array.ConvertAll(addr.Split('.'), byte.Parse);
			if (parts.Length != 4)
				throw new FormatException("dev addr invalid:" + addr);
			netAddr = (ushort)(parts[0] << 8 | parts[1]);
			devAddr = (ushort)(parts[2] << 8 | parts[3]);
		}

		/// <summary>
		/// A device id is 16 hex digits, 8 bytes.
		/// </summary>
		public static bool FromDevIDString(string str, out byte[] devid)
		{
			devid = null;
			if (str == null || str.Length != 16)
				return false;
			byte[] id = new byte[8];
			for (int i = 0; i < 8; i++)
			{
				if (!byte.TryParse(str.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber, null, out id[i]))
					return false;
			}
			devid = id;
			return true;
		}
	}
}
