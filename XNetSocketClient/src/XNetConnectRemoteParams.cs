/*
 * Holds the settings for connecting to a remote device: a device ID parsed from text, a save-mode
 * byte, and three ASCII credentials stored at fixed widths of 8, 32 and 8 bytes. The constructor
 * throws if the ID doesn't parse or a credential is too long, and leaves NetAddr and DevAddr at
 * zero.
 */
using System;
using System.Text;

namespace XNetSocketClient
{
	[Serializable]public class XNetConnectRemoteParams
	{
		public ushort	NetAddr;
		public ushort	DevAddr;
		public byte[]	DevID;
		public byte 	SaveMode;
		public byte[] 	Psw;
		public byte[] 	UserName;
		public byte[] 	UserPsw;
		
		/// <summary>
		/// Strings are encoded as ASCII and length-checked, then sized to fixed widths by
		/// Array.Resize, which pads with zero bytes or truncates.
		/// </summary>
		public XNetConnectRemoteParams(string devid, int savemode,string psw,string username,string userpsw)
		{	
			if(!XNetUtility.FromDevIDString(devid,out DevID))
			{
				throw new Exception("dev id invalid:"+ devid);
			}
			// The cast keeps only the low 8 bits, so 258 becomes 2.
			SaveMode =(byte)savemode;
			
			this.Psw =System.Text.Encoding.ASCII.GetBytes(psw);
			this.UserName =System.Text.Encoding.ASCII.GetBytes(username);
			this.UserPsw =System.Text.Encoding.ASCII.GetBytes(userpsw);
			
			if(this.Psw.Length>8)
				throw new Exception("psw length invalid");
				
			if(this.UserName.Length>32)
				throw new Exception("user name length invalid");
				
			if(this.UserPsw.Length>8)
				throw new Exception("user psw length invalid");
			
			// A 3-byte password "abc" becomes those 3 bytes followed by 5 zero bytes.
			Array.Resize<byte>(ref this.Psw,8);
			Array.Resize<byte>(ref this.UserName,32);
			Array.Resize<byte>(ref this.UserPsw,8);
		}
	}
}
