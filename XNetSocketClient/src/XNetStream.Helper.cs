/*
 * Moves a file's data to or from the device through _net, then polls until the transferred length
 * reaches the expected length. The _byfile methods stage data in a shared temp file and let _net
 * run the transfer, so _fileLock serializes them. ReadWrite runs chunked transfers on a pool
 * thread and polls their CommEnv offset under _tcpLock. Each transfer first calls an Apply command
 * that sets or returns the length, then a Begin command.
 */
using System;
using System.IO;

namespace XNetSocketClient
{
	public partial class XNetStream
	{
		/// <summary>
		/// Loops until getStatus returns exactly length. When progress returns false it calls stop
		/// and returns that value instead, and a value above length throws.
		/// </summary>
		private int wait(int fileNo,int length,Func<int,int> getStatus,Func<int,int> stop,Func<int,int,bool> progress)
		{
			int curLen=0;
			do
			{
				curLen =getStatus(fileNo);
				if(progress!=null && !progress(length,curLen))
				{
					curLen = stop(fileNo);
					return curLen;
				}
				if(curLen>length)
					throw new IndexOutOfRangeException("file offset is larger than file length"); 
			}while(curLen != length);
			return curLen;
		}
		
		private int GetReadWriteStatusByFile(int fileNo)
		{
			int curLen;
			this._net.Cmd_Stream_ReadWrite_Status(1,fileNo,out curLen);
			return curLen;
		}

		private int StopReadWriteByFile(int fileNo)
		{	
			int curLen;
			this._net.Cmd_Stream_Stop(1,fileNo,out curLen);
			return curLen;
		}
		
		private object _fileLock = new object();
		
		private object _tcpLock = new object();
		
		public int Write_byfile(int fileNo, byte[] buf,Func<int,int,bool> progress )
		{	
			lock(_fileLock)
			{		
				// Every call uses this same path, which is why the lock is needed.
				string path =System.Windows.Forms.Application.StartupPath+ "\\tmp\\d.dat";
				File.WriteAllBytes(path,buf);
				
				this._net.Cmd_Stream_Apply_Write(1, fileNo, buf.Length,0,buf.Length);
				this._net.Cmd_Stream_Begin_Write_async(1, fileNo, 0,path);
				
				int ret =wait(fileNo,buf.Length,GetReadWriteStatusByFile,StopReadWriteByFile,progress);
				
				File.Delete(path);
				return ret;
			}
		}
		
		public int Read_byfile(int fileNo,out byte[] buf,Func<int,int,bool> progress)
		{
			lock(_fileLock)
			{
				buf =null;
				string path = System.Windows.Forms.Application.StartupPath+"\\tmp\\d.dat";
				// Starts from an empty file that the async read fills.
				File.WriteAllBytes(path,new byte[0]);
		
				int len;
				this._net.Cmd_Stream_Apply_Read(1, fileNo, out len);
				this._net.Cmd_Stream_Begin_Read_async(1, fileNo, 0,path);
				
				len =wait(fileNo,len,GetReadWriteStatusByFile,StopReadWriteByFile,progress);
				
				buf =File.ReadAllBytes(path);
				File.Delete(path);
				
				return len;
			}
		}
		
		// tcp read/write
		private void ReadWrite(CommEnv env, int fileNo,Func<int,int,bool> progress,Action commAct)
		{	
			lock(_tcpLock)
			{
				// A worker failure is stored here and rethrown on the calling thread by get, which
				// ends the wait.
				Exception exc =null;
				
				// commfunction in async thread.
				System.Threading.ThreadPool.QueueUserWorkItem(
					delegate(object obj)
					{
						env.TcpCommStatus =CommStatus.Comming;
						// Stops after the current chunk once stop has set Stopping, or when all
						// bytes are moved.
						while(env.NeedComm())
						{
							env.CalcPackageBuf();
							
							try
							{	
								commAct();
								env.AddTotalBufOffset();
							}
							catch(Exception ex)
							{	
								exc = ex;
								break;
							}
						}	
						
						env.TcpCommStatus =CommStatus.Stopped;
					});
				
				Func<int,int> get  = (int fileNoIndex) => {
					if(exc!=null)
						throw exc;
					
					return env.TotalBufOffset;
				};
				
				Func<int,int> stop = (int fileNoIndex) => {
						env.TcpCommStatus =CommStatus.Stopping;
						return env.TotalBufOffset;
					};
				
				// With an empty TotalBuf the first poll already returns 0 and the wait ends.
				this.wait(fileNo,env.TotalBuf.Length,get,stop,progress);
			}
		}
		
		public void Write(int fileNo, byte[] buf,Func<int,int,bool> progress)
		{
			CommEnv env =new CommEnv();
			env.TotalBuf =buf;

			this._net.Cmd_Stream_Apply_Write(1, fileNo, buf.Length,0,buf.Length);

			this.ReadWrite(env,fileNo,progress,
				() =>
				{
					// Copies the next chunk out of buf, then sends it with its offset.
					env.TotalBufToPackageBuf();
					this._net.Cmd_Stream_Begin_Write_sync(1, fileNo, env.TotalBufOffset, env.PackageBuf);
				}
			);		
		}
		
		public void Read(int fileNo,out byte[] buf ,Func<int,int,bool> progress)
		{
			int buflen;
			this._net.Cmd_Stream_Apply_Read(1, fileNo, out buflen);
			
			CommEnv env =new CommEnv();
			env.TotalBuf =new byte[buflen];
			
			this.ReadWrite(env,fileNo,progress,
				() =>
				{
					this._net.Cmd_Stream_Begin_Read_sync(1, fileNo, env.TotalBufOffset, env.PackageBuf);
					// Each chunk lands at its offset in TotalBuf before AddTotalBufOffset moves
					// on.
					env.PackageBufToTotalBuf();
				}
			);		
			buf =env.TotalBuf;
		}
		
		
		// default
		public void Write(int fileNo, byte[] buf)
		{
			this._net.Cmd_Stream_Apply_Write(1, fileNo, buf.Length,0,buf.Length);
			// The whole buffer goes in one call, with no progress callback or stop.
			this._net.Cmd_Stream_Begin_Write_sync(1, fileNo, 0,ArraySlice.New(buf));
		}
		
		public void Read(int fileNo,out byte[] buf)
		{
			int buflen;
			this._net.Cmd_Stream_Apply_Read(1, fileNo, out buflen);
			
			ArraySlice<byte> buf2 = ArraySlice.New(new byte[buflen]);
			this._net.Cmd_Stream_Begin_Read_sync(1, fileNo, 0,buf2);
			buf =buf2.RawArray;
		}
	}
}
