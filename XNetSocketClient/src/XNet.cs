using System;
using System.IO;
using System.Text;

namespace XNetSocketClient
{
	/// <summary>
	/// Client of the communication service: each command is one request frame over the IComm,
	/// answered by one reply frame. Both are big endian:
	///   request: length(u16, the bytes after it), address part (XNetConnectParams.SetCommAddr), body
	///   reply:   length(u16), result(u8, 0 is done, else the command failed), body
	/// A frame carries at most 65535 bytes; XNetStream's chunked forms keep under it.
	/// </summary>
	public class XNet
	{
		const byte CmdFind = 0x01;
		const byte CmdConfigCom = 0x02;
		const byte CmdReadBits = 0x03;
		const byte CmdWriteBits = 0x04;
		const byte CmdReadWords = 0x05;
		const byte CmdWriteWords = 0x06;
		const byte CmdApplyWrite = 0x10;
		const byte CmdApplyRead = 0x11;
		const byte CmdWriteChunk = 0x12;
		const byte CmdReadChunk = 0x13;
		const byte CmdWriteFile = 0x14;
		const byte CmdReadFile = 0x15;
		const byte CmdStatus = 0x16;
		const byte CmdStop = 0x17;

		XNetConnectParams _params;
		IComm _comm;
		// one request and its reply at a time: XNetStream sends from a pool thread
		object _lock = new object();

		public XNet(XNetConnectParams param, IComm comm)
		{
			_params = param;
			_comm = comm;
		}

		private BufWriter Begin(byte cmd, int bodyLen)
		{
			BufWriter bw = new BufWriter(new byte[bodyLen + 32]);
			bw.ReserveBytes(2);
			_params.SetCommAddr(bw, cmd);
			return bw;
		}

		private BufReader Exchange(BufWriter bw)
		{
			bw.WriteToOffset(0, (ushort)(bw.Size - 2));
			byte[] reply;
			lock (_lock)
			{
				bw.Send(_comm);
				reply = Recv(2);
				reply = Recv(reply[0] << 8 | reply[1]);
			}
			if (reply[0] != 0)
				throw new Exception(string.Format("xnet command 0x{0:X2} failed, result {1}", bw.buf[2], reply[0]));
			return new BufReader(reply, 1);
		}

		private byte[] Recv(int size)
		{
			byte[] buf = new byte[size];
			if (_comm.Recv(buf, 0, size) != size)
				throw new IOException("xnet connection closed");
			return buf;
		}

		/// <summary>
		/// Opens the COM port when one is given, then asks the service for the device of this type,
		/// serial and model (and id, when given) and takes the address it answers.
		/// </summary>
		public void Connect_Find_Device()
		{
			if (_params.NeedConfigCom())
			{
				BufWriter com = Begin(CmdConfigCom, 1);
				com.Write(_params.ComNum);
				Exchange(com);
			}

			BufWriter bw = Begin(CmdFind, 64);
			bw.Write(_params.Type);
			bw.Write(_params.Serial);
			bw.Write(_params.Model);
			bw.Write((byte)(_params.DevID == null ? 0 : 1));
			if (_params.DevID != null)
				bw.Write(_params.DevID);
			if (_params.IsRemote)
			{
				XNetConnectRemoteParams rp = _params.RemoteParams;
				bw.Write(rp.SaveMode);
				bw.Write(rp.Psw);
				bw.Write(rp.UserName);
				bw.Write(rp.UserPsw);
			}
			BufReader br = Exchange(bw);
			ushort netAddr = br.ReadUInt16();
			_params.SetAddr(netAddr, br.ReadUInt16());
		}

		public void Disconnect()
		{
			_comm.Close();
		}

		private BufWriter RegFrame(byte cmd, byte regType, int offset, int count, int dataLen)
		{
			BufWriter bw = Begin(cmd, 7 + dataLen);
			bw.Write(regType);
			bw.Write(offset);
			bw.Write((ushort)count);
			return bw;
		}

		// bits travel packed, eight to a byte, lowest first
		public void ReadBits(byte regType, int offset, short[] buf)
		{
			BufReader br = Exchange(RegFrame(CmdReadBits, regType, offset, buf.Length, 0));
			Bits bits = new Bits(br.ReadBytes((buf.Length + 7) / 8), buf.Length);
			for (int i = 0; i < buf.Length; i++)
				buf[i] = (short)bits[i];
		}

		public void WriteBits(byte regType, int offset, short[] buf)
		{
			byte[] bits = Bits.ToBits(buf, 0);
			BufWriter bw = RegFrame(CmdWriteBits, regType, offset, buf.Length, bits.Length);
			bw.Write(bits);
			Exchange(bw);
		}

		public void ReadWords(byte regType, int offset, short[] buf)
		{
			BufReader br = Exchange(RegFrame(CmdReadWords, regType, offset, buf.Length, 0));
			for (int i = 0; i < buf.Length; i++)
				buf[i] = (short)br.ReadUInt16();
		}

		public void WriteWords(byte regType, int offset, short[] buf)
		{
			BufWriter bw = RegFrame(CmdWriteWords, regType, offset, buf.Length, buf.Length * 2);
			bw.Write(buf);
			Exchange(bw);
		}

		// Stream commands name an object by its kind and file number.
		private BufWriter StreamFrame(byte cmd, int kind, int fileNo, int bodyLen)
		{
			BufWriter bw = Begin(cmd, 3 + bodyLen);
			bw.Write((byte)kind);
			bw.Write((ushort)fileNo);
			return bw;
		}

		/// <summary>
		/// Announces a write of len bytes at offset into an object of totalLen bytes.
		/// </summary>
		public void Cmd_Stream_Apply_Write(int kind, int fileNo, int totalLen, int offset, int len)
		{
			BufWriter bw = StreamFrame(CmdApplyWrite, kind, fileNo, 12);
			bw.Write(totalLen);
			bw.Write(offset);
			bw.Write(len);
			Exchange(bw);
		}

		public void Cmd_Stream_Apply_Read(int kind, int fileNo, out int len)
		{
			len = Exchange(StreamFrame(CmdApplyRead, kind, fileNo, 0)).ReadInt32();
		}

		public void Cmd_Stream_Begin_Write_sync(int kind, int fileNo, int offset, ArraySlice<byte> data)
		{
			BufWriter bw = StreamFrame(CmdWriteChunk, kind, fileNo, 4 + data.Length);
			bw.Write(offset);
			bw.Write(data);
			Exchange(bw);
		}

		public void Cmd_Stream_Begin_Read_sync(int kind, int fileNo, int offset, ArraySlice<byte> buf)
		{
			BufWriter bw = StreamFrame(CmdReadChunk, kind, fileNo, 6);
			bw.Write(offset);
			bw.Write((ushort)buf.Length);
			buf.Assign(Exchange(bw).ReadBytes(buf.Length), 0, buf.Length);
		}

		/// <summary>
		/// The service takes the bytes from offset on out of the file at path, which lies on its
		/// machine; Cmd_Stream_ReadWrite_Status tells how far it is.
		/// </summary>
		public void Cmd_Stream_Begin_Write_async(int kind, int fileNo, int offset, string path)
		{
			Exchange(FileFrame(CmdWriteFile, kind, fileNo, offset, path));
		}

		/// <summary>
		/// The service writes the object's bytes from offset on into the file at path.
		/// </summary>
		public void Cmd_Stream_Begin_Read_async(int kind, int fileNo, int offset, string path)
		{
			Exchange(FileFrame(CmdReadFile, kind, fileNo, offset, path));
		}

		private BufWriter FileFrame(byte cmd, int kind, int fileNo, int offset, string path)
		{
			byte[] name = Encoding.UTF8.GetBytes(path);
			BufWriter bw = StreamFrame(cmd, kind, fileNo, 4 + name.Length);
			bw.Write(offset);
			bw.Write(name);
			return bw;
		}

		/// <summary>
		/// curLen: the offset up to which the object has been moved.
		/// </summary>
		public void Cmd_Stream_ReadWrite_Status(int kind, int fileNo, out int curLen)
		{
			curLen = Exchange(StreamFrame(CmdStatus, kind, fileNo, 0)).ReadInt32();
		}

		public void Cmd_Stream_Stop(int kind, int fileNo, out int curLen)
		{
			curLen = Exchange(StreamFrame(CmdStop, kind, fileNo, 0)).ReadInt32();
		}
	}
}
