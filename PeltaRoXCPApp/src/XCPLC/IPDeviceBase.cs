/*
 * Holds what every IP device shares (identity, parameter table, endpoints and the UDP link) and
 * supplies static helpers for Modbus TCP framing. InitTCPHeader writes the 7-byte header and
 * advances a transaction counter shared by all instances. CheckHeader compares a reply's first
 * four bytes with its request. ModbusBufToTCPBuf and TcpBufToModbusBuf move the payload between
 * address-first frames with two trailing check bytes and TCP frames. Fields marked NonSerialized
 * are not stored with the object, so LockObject and the UDP object come back null after
 * deserialization.
 */
using System;
using System.Windows.Forms;
using System.Net;
using PeltaRo.XCPApp.Communication;
using static PeltaRo.XCPApp.Common.MultiLanguage;
using PeltaRo.XCPApp.Common;

//存储所有IP设备共有属性及操作
namespace PeltaRo.XCPApp.XCPLC
{
    [Serializable]
    public class IPDeviceBase
    {
        public struct DeviceTypeStruct
        {
            public IPEndPoint IPPoint;
            public DeviceTypeEnum Type;
            public byte[] Data;
        }

        public enum DeviceTypeEnum
        {
            GBox_Slave = 0xE0,

            TBox_Master = 0x00,         //直接使用TBox类型
            TBox_Slave = 0x01,

            All_TBox = 0x0F,            //All_TBox包含主机和从机

            PLC = 0x10,
            Module = 0x11,
            Screen = 0x12,              //该类型包含所有屏类型

            TBOX_PLC_Module_Screen = 0x1F,  //31

            XCPSoftware = 0x20,
            HMI_SCADA = 0x21,
            AllIPDevice = 0xFF,
        }

        /// <summary>
        /// Offset of the first payload byte, just past the 7-byte header that InitTCPHeader builds.
        /// </summary>
        protected const int DataIndex = 7;
        /// <summary>
        /// Transaction number stamped into bytes 0-1 of each header. It is static, so frames built
        /// for any device draw from the same sequence.
        /// </summary>
        [NonSerialized]
        protected static UInt16 CommuFlag;
        
        [NonSerialized]
        public object LockObject;
        public string GUID;
        public string DeviceName;
        public DeviceTypeEnum DeviceType;

        //所有IP设备的共有属性
        public ParamAddrTblStruct ParamTbl;

        public string Comment;
        [NonSerialized]
        private IPEndPoint _OutsidePoint;

        public IPEndPoint GetIPPoint(bool IsLan)
        {
            if (IsLan)
            {
                // The LAN endpoint is rebuilt from the table's IP on every call and always uses
                // port 502, independent of the port that SetIPPoint stores.
                return new IPEndPoint(IPAddress.Parse(ParamTbl.GetIP()), 502);
            }
            else
            {
                // The non-LAN endpoint lives only in memory and is null until SetIPPoint is called
                // with IsLan false.
                return _OutsidePoint;
            }
        }
        public void SetIPPoint(IPEndPoint mPoint, bool IsLan)
        {
            if (IsLan)
            {
                ParamTbl.SetIP(mPoint.Address.ToString());
                ParamTbl.SetPort(mPoint.Port);
            }
            else
            {
                _OutsidePoint = mPoint;
            }
        }

        /// <summary>
        /// 所有IP设备共有属性的初始化
        /// </summary>
        public IPDeviceBase()
        {
            LockObject = new object();
            GUID = Guid.NewGuid().ToString();
            
            ParamTbl.InitParamTbl();
        }

        //方便调试配置工具和SDK之间的通讯检查
        [NonSerialized]
        public NetWorkTypeEnum CurNetWorkType;
        [NonSerialized]
        public XCPSoftDev SoftDev;
        [NonSerialized]
        protected UDPClass _UDP;
        public UDPClass UDP { get { return _UDP; } }

        //类型转文字
        public static string GetDeviceTypeName(DeviceTypeEnum DevType)
        {
            switch (DevType)
            {
                case DeviceTypeEnum.TBox_Master:
                    return "TBOX-Master";
                case DeviceTypeEnum.TBox_Slave:
                    return "TBox-Slave";
                case DeviceTypeEnum.All_TBox:
                    return "All-TBox";
                case DeviceTypeEnum.PLC:
                    return "PLC";
                case DeviceTypeEnum.Module:
                    return "Module";
                case DeviceTypeEnum.Screen:
                    return "Screen";
                case DeviceTypeEnum.TBOX_PLC_Module_Screen:
                    return "TBOX-PLC-Module-Screen";
                case DeviceTypeEnum.XCPSoftware:
                    return "XCPSoftware";
                case DeviceTypeEnum.HMI_SCADA:
                    return "HMI/SCADA";
                case DeviceTypeEnum.AllIPDevice:
                    return "AllIPDevice";
                default:
                    break;
            }
            // Any value without a case, GBox_Slave included, falls through to this text.
            return "Unknow IP Device";
        }

        /// <summary>
        /// ModBus帧格式转换为TCP帧格式
        /// </summary>
        public static void ModbusBufToTCPBuf(byte[] Data, out byte[] TCPBuf, byte StationNum)
        {
            // Drops the leading address byte and the two trailing check bytes. An 8-byte frame
            // gives dataLen 5 and a 12-byte TCPBuf, with Data[1..5] copied to TCPBuf[7..11];
            // StationNum takes the place of Data[0] in byte 6.
            UInt16 dataLen = (UInt16)(Data.Length - 3);
            TCPBuf = new byte[dataLen + 7];
            for (int i = 1; i < Data.Length - 2; i++)
            {
                TCPBuf[6 + i] = Data[i];
            }
            InitTCPHeader(TCPBuf, dataLen, StationNum);
        }

        /// <summary>
        /// TCP帧格式转换为ModBus帧格式
        /// </summary>
        public static void TcpBufToModbusBuf(byte[] Data, byte[] NewBuf)
        {
            // Copies NewBuf.Length-3 payload bytes from Data[7] onward into NewBuf[1] onward,
            // stopping early if Data is shorter. NewBuf[0] and its last two bytes are left for the
            // caller.
            for (int i = DataIndex; i < (NewBuf.Length - 3) + DataIndex && i < Data.Length; i++)
            {
                NewBuf[1 + i - DataIndex] = Data[i];
            }
        }

        /// <summary>
        /// 构造发送帧的头地址
        /// </summary>
        protected static void InitTCPHeader(byte[] Data, UInt16 Len, byte StationNum)
        {
            Data[0] = (byte)(CommuFlag >> 8);
            Data[1] = (byte)(CommuFlag & 0xFF);
            Data[2] = 0;
            Data[3] = 0;

            // The length field counts the station byte as well as the Len payload bytes, so a Len
            // of 4 is sent as 5.
            Len++;
            Data[4] = (byte)(Len >> 8);
            Data[5] = (byte)(Len & 0xFF);

            //站号
            Data[6] = StationNum;

            // Wraps from 0xFFFF back to 0. The counter advances whether or not the frame is ever
            // sent.
            if (CommuFlag == 0xFFFF)
            {
                CommuFlag = 0;
            }
            else
            {
                CommuFlag++;
            }
        }

        /// <summary>
        /// 判断是否是合法的包头
        /// </summary>
        public static bool CheckHeader(byte[] SendData, byte[] RecvData)
        {
            // Only the transaction number and the two zero bytes are compared, so both arrays need
            // at least four bytes.
            for (int i = 0; i < 4; i++)
            {
                if (SendData[i] != RecvData[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
