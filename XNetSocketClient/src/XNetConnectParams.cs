/*
 * Holds the addresses and device identity needed to reach a device, either directly or through
 * remote parameters, and writes the command header for both cases. SetCommAddr is where these
 * fields reach a packet.
 */
using System;

namespace XNetSocketClient
{
	[Serializable]public class XNetConnectParams
	{
		public byte ComNum;
		public byte[] DevID;
		public XNetConnectRemoteParams RemoteParams;
		
		// compute fields
		public ushort NetAddr;
		public ushort DevAddr;
		public byte Type;
		public byte Serial;
		public byte Model;
		
		public bool IsRemote{get{return this.RemoteParams!=null;}}
		
		public void SetAddr(ushort netAddr,ushort devAddr)
		{
			this.NetAddr=netAddr;
			this.DevAddr=devAddr;

			// Keeps the remote copy in step so that SetCommAddr writes the same addresses.
			if(this.IsRemote)
			{
				RemoteParams.NetAddr =NetAddr;
				RemoteParams.DevAddr =DevAddr;				
			}
		}
		
		public XNetConnectParams(string addr,DeviceType devtype)
		{
			ushort netAddr;
			ushort devAddr;
			XNetUtility.Parse_DevAddr(addr,out netAddr,out devAddr);		

			this.SetAddr(netAddr,devAddr);	
			Device_Type_Serial_Model.Init(devtype,out Type,out Serial,out Model);
		}

		public XNetConnectParams(int comnum,DeviceType devtype,string devid,XNetConnectRemoteParams rparms)
		{	
			ComNum=(byte)comnum;		
			Device_Type_Serial_Model.Init(devtype,out Type,out Serial,out Model);			
			if(!string.IsNullOrEmpty(devid))
			{	
				XNetUtility.FromDevIDString(devid,out DevID);
				if(!XNetUtility.FromDevIDString(devid,out DevID))
				{
					throw new Exception("dev id invalid:"+ devid);
				}
			}
			
			this.RemoteParams =rparms;
		}
		
		public void SetCommAddr(BufWriter bw,byte cmdCode)
		{
			if(RemoteParams!=null)
			{
				// Remote commands set bit 0x20 of the command code, e.g. 0x01 becomes 0x21, then
				// add the remote DevID before the two addresses.
				bw.Write((byte)(cmdCode | 0x20));
				bw.Write(RemoteParams.DevID);						
				bw.Write(RemoteParams.NetAddr);
				bw.Write(RemoteParams.DevAddr);
			}
			else 
			{
				bw.Write(cmdCode);
				bw.Write(this.NetAddr);
				bw.Write(this.DevAddr);
			}
		}
		
		public bool NeedConfigCom()
		{
			// Zero means no port is set.
			return this.ComNum!=0;	
		}
	}
}
