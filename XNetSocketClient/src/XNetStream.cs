/*
 * Wraps an XNet connection for stream transfers. CommEnv holds the per-transfer state, which
 * splits TotalBuf into PackageBuf chunks advanced by TotalBufOffset.
 */
using System;

namespace XNetSocketClient
{
	public partial class XNetStream
	{
		public XNet _net;
		
		public XNetStream(XNet net)
		{
			this._net =net;
		}

		public class CommEnv
		{
			public byte[] TotalBuf;
			public int TotalBufOffset;
			
			public ArraySlice<byte> PackageBuf;	
			/// <summary>
			/// Read when a CommEnv is built to size its PackageBuf array.
			/// </summary>
			public static int DefaultPerPackageLen=20*1024;
			
			public CommStatus TcpCommStatus;
			public CommEnv()
			{	
				this.PackageBuf= ArraySlice.New(new byte[DefaultPerPackageLen],0,DefaultPerPackageLen);
			}
			
			public void CalcPackageBuf()
			{
				// Chunk length is whatever remains, capped at DefaultPerPackageLen: 50000 bytes go
				// as 20480, 20480, 9040.
				int len = this.TotalBuf.Length - this.TotalBufOffset;
				if(len > DefaultPerPackageLen)
					len = DefaultPerPackageLen;
				this.PackageBuf.Length=len;
			}
			
			public void AddTotalBufOffset()
			{
				this.TotalBufOffset+=this.PackageBuf.Length;
			}
			
			public void TotalBufToPackageBuf()
			{
				this.PackageBuf.Assign(this.TotalBuf,this.TotalBufOffset,this.PackageBuf.Length);
			}
			
			public void PackageBufToTotalBuf()
			{
				this.PackageBuf.CopyTo(this.TotalBuf, TotalBufOffset);
			}
			
			public bool NeedComm()
			{
				// Stopping is set by the polling thread.
				return this.TcpCommStatus!=CommStatus.Stopping && this.TotalBufOffset<this.TotalBuf.Length;
			}
		}
		
		public enum CommStatus:int
		{
			Comming,
			Stopping,
			Stopped
		}
	}
}
