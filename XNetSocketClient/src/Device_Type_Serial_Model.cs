/*
 * Maps a DeviceType to the type, serial and model bytes stored in the connection parameters. The
 * two box types share type 0x14 and differ only by serial, and any other value throws.
 */
using System;

namespace XNetSocketClient
{	
	public struct Device_Type_Serial_Model
	{	
		public static void Init(DeviceType devtype,out byte type,out byte serial,out byte model)
		{
			switch(devtype)
			{
				case DeviceType.PLC_XD:
					type=0x03;
					serial=0x00;
					model=0x00;
					break;
					
				case DeviceType.PLC_XE:
					type=0x04;
					serial=0x00;
					model=0x00;
					break;
					
				case DeviceType.GBOX_4G:
					type=0x14;
					serial=0x01;
					model=0x00;
					break;
					
				case DeviceType.WBOX:
					type=0x14;
					serial=0x02;
					model=0x00;
					break;
					
				default:
					throw new Exception("unimplement devtype:"+ devtype);
			}
		}
	}
}
