using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC;
using static PeltaRo.XCPApp.Common.MultiLanguage;

namespace PeltaRo.XCPApp.Communication
{
    /// <summary>
    /// Modbus master of one PLC. A request is built as an RTU frame (station, PDU, CRC16 low byte
    /// first); by thisPLC.CommMode it goes over ComPort as it is, or over UDP in Modbus/TCP framing
    /// through the PLC's IP device (GBOX file records in the GBOX's own framing), on the LAN or
    /// through the login server. Every exchange holds LockObject; a request larger than one frame
    /// of RecLen bytes is split. Out buffers are allocated at full size before the first exchange.
    /// </summary>
    public class Modbus
    {
        public enum WriteFlashTypeEnum : short
        {
            File_Psw = 1,
        }

        /// <summary>
        /// 批量读取(ShopMode)的一项：位或字的起始地址和个数
        /// </summary>
        public struct ShopReadStruct
        {
            public int FstAddr;
            public int Count;
            public bool IsBit;
            public short[] WordArr;
            public BitArray BitArr;
        }

        public static object LockObject = new object();
        /// <summary>
        /// Attempts per exchange on the serial port (the UDP client retries on its own).
        /// </summary>
        public static int Retrytimes = 3;

        /// <summary>
        /// 一帧的最大字节数(PLC的文件记录长度0x4407)；一帧中数据占RecLen-12字节
        /// </summary>
        public int RecLen = 64;
        /// <summary>
        /// 为true时，文件读写前先从PLC读取RecLen
        /// </summary>
        public bool NeedReadRecLen = true;

        /// <summary>
        /// File numbers of the batched read's sub-requests (function 0x14): registers and coils.
        /// </summary>
        private const int ShopWordFile = 0xFF03;
        private const int ShopBitFile = 0xFF01;

        private PLC thisPLC;

        public Modbus(PLC mPLC)
        {
            thisPLC = mPLC;
        }

        public static void CRC16(byte[] Data, int Len, out byte High, out byte Low)
        {
            int Crc = 0xFFFF;
            for (int i = 0; i < Len; i++)
            {
                Crc ^= Data[i];
                for (int j = 0; j < 8; j++)
                {
                    Crc = (Crc & 1) != 0 ? (Crc >> 1) ^ 0xA001 : Crc >> 1;
                }
            }
            High = (byte)(Crc >> 8);
            Low = (byte)(Crc & 0xFF);
        }

        #region 读写
        public ErrCodeEnum ModbusReadCoil(int FstAddr, int Count, out byte[] Buffer)
        {
            Buffer = new byte[(Count + 7) / 8];
            ErrCodeEnum E = ErrCodeEnum.OK;
            int Max = DataLen * 8;
            for (int Done = 0; Done < Count && E == ErrCodeEnum.OK; Done += Max)
            {
                int n = Math.Min(Max, Count - Done);
                byte[] Recv;
                E = SendRecv(Pdu(0x01, FstAddr + Done, n, 0), 5 + (n + 7) / 8, out Recv, false);
                if (E == ErrCodeEnum.OK)
                {
                    Array.Copy(Recv, 3, Buffer, Done / 8, (n + 7) / 8);
                }
            }
            return E;
        }

        /// <summary>
        /// Registers come big-endian, two bytes each.
        /// </summary>
        public ErrCodeEnum ModbusReadReg(int FstAddr, int Count, out byte[] Buffer)
        {
            Buffer = new byte[Count * 2];
            ErrCodeEnum E = ErrCodeEnum.OK;
            int Max = DataLen / 2;
            for (int Done = 0; Done < Count && E == ErrCodeEnum.OK; Done += Max)
            {
                int n = Math.Min(Max, Count - Done);
                byte[] Recv;
                E = SendRecv(Pdu(0x03, FstAddr + Done, n, 0), 5 + n * 2, out Recv, false);
                if (E == ErrCodeEnum.OK)
                {
                    Array.Copy(Recv, 3, Buffer, Done * 2, n * 2);
                }
            }
            return E;
        }

        /// <summary>
        /// One coil goes with function 05 (bit 0 of Buffer[0]), more with 0F, the bits packed low
        /// bit first.
        /// </summary>
        public ErrCodeEnum ModbusWriteCoil(int FstAddr, int Count, byte[] Buffer)
        {
            byte[] Recv;
            if (Count == 1)
            {
                return SendRecv(Pdu(0x05, FstAddr, (Buffer[0] & 1) != 0 ? 0xFF00 : 0, 0), 8, out Recv, false);
            }
            ErrCodeEnum E = ErrCodeEnum.OK;
            int Max = DataLen * 8;
            for (int Done = 0; Done < Count && E == ErrCodeEnum.OK; Done += Max)
            {
                int n = Math.Min(Max, Count - Done);
                byte[] Send = Pdu(0x0F, FstAddr + Done, n, (n + 7) / 8);
                Array.Copy(Buffer, Done / 8, Send, 6, (n + 7) / 8);
                E = SendRecv(Send, 8, out Recv, false);
            }
            return E;
        }

        public ErrCodeEnum ModbusWriteReg(int FstAddr, int Count, byte[] Buffer)
        {
            ErrCodeEnum E = ErrCodeEnum.OK;
            int Max = DataLen / 2;
            for (int Done = 0; Done < Count && E == ErrCodeEnum.OK; Done += Max)
            {
                int n = Math.Min(Max, Count - Done);
                byte[] Send = Pdu(0x10, FstAddr + Done, n, n * 2);
                Array.Copy(Buffer, Done * 2, Send, 6, n * 2);
                byte[] Recv;
                E = SendRecv(Send, 8, out Recv, false);
            }
            return E;
        }

        public ErrCodeEnum ModbusWriteSingleReg(int FstAddr, Int16 Val)
        {
            byte[] Recv;
            return SendRecv(Pdu(0x06, FstAddr, (ushort)Val, 0), 8, out Recv, false);
        }

        /// <summary>
        /// Report slave ID (function 0x11). Buffer is the whole reply frame (station, function,
        /// byte count, ID, status, data, 2 check bytes), as CustomProtocol.DeviceInfo reads it.
        /// </summary>
        public ErrCodeEnum ModbusReadDeviceID(out byte[] Buffer)
        {
            ErrCodeEnum E = SendRecv(new byte[] { 0x11 }, 0, out Buffer, false);
            if (E != ErrCodeEnum.OK)
            {
                Buffer = new byte[0];
            }
            return E;
        }

        /// <summary>
        /// 写FLASH校验：在写口令等FLASH参数之前写入0x442F
        /// </summary>
        public ErrCodeEnum WriteFlashValidate(WriteFlashTypeEnum FlashType)
        {
            return ModbusWriteSingleReg((int)SpecRegAddrEnum.WriteFlashValidate, (short)FlashType);
        }
        #endregion

        #region 文件记录
        /// <summary>
        /// Reads Len bytes of file FileNum with function 0x14. Record n holds the bytes from n *
        /// (RecLen - 12); through a GBOX one request covers GBOXDev.PackageCount records. The
        /// progress bar moves one step per request; clearing Comms.IsContinue cancels.
        /// </summary>
        public ErrCodeEnum ModbusReadFile(int FileNum, out byte[] Data, int Len)
        {
            Data = new byte[Len];
            lock (LockObject)
            {
                int RecData, PerFrame;
                bool IsGBOX = InitFileRec(Len, out RecData, out PerFrame);
                ErrCodeEnum E = ErrCodeEnum.OK;
                for (int Done = 0; Done < Len && E == ErrCodeEnum.OK; Done += PerFrame)
                {
                    int n = Math.Min(PerFrame, Len - Done);
                    byte[] Recv;
                    E = SendRecv(FileRecPdu(0x14, FileNum, Done / RecData, n), 7 + (n + 1) / 2 * 2, out Recv, IsGBOX);
                    if (E == ErrCodeEnum.OK)
                    {
                        Array.Copy(Recv, 5, Data, Done, n);
                        E = FileRecStep();
                    }
                }
                return E;
            }
        }

        /// <summary>
        /// Writes Len bytes of Data to file FileNum with function 0x15, record by record as the read
        /// does; an odd last byte is padded with 0. The reply is the request's echo.
        /// </summary>
        public ErrCodeEnum ModbusWriteFile(int FileNum, byte[] Data, int Len)
        {
            lock (LockObject)
            {
                int RecData, PerFrame;
                bool IsGBOX = InitFileRec(Len, out RecData, out PerFrame);
                ErrCodeEnum E = ErrCodeEnum.OK;
                for (int Done = 0; Done < Len && E == ErrCodeEnum.OK; Done += PerFrame)
                {
                    int n = Math.Min(PerFrame, Len - Done);
                    byte[] Send = FileRecPdu(0x15, FileNum, Done / RecData, n);
                    Array.Copy(Data, Done, Send, 9, n);
                    byte[] Recv;
                    E = SendRecv(Send, Send.Length + 3, out Recv, IsGBOX);
                    if (E == ErrCodeEnum.OK)
                    {
                        E = FileRecStep();
                    }
                }
                return E;
            }
        }

        private bool InitFileRec(int Len, out int RecData, out int PerFrame)
        {
            if (NeedReadRecLen)
            {
                thisPLC.Comms.GetOneRecLen();
            }
            RecData = DataLen;
            bool IsGBOX = thisPLC.CommMode.Mode == CommModeEnum.UDP && thisPLC.CommMode.IsGBOX;
            PerFrame = IsGBOX ? GBOXDev.Modbus_RecLen(RecLen) - 12 : RecData;
            ProgressForm.GetInstance().CalcPerStepVal((Len + PerFrame - 1) / PerFrame);
            return IsGBOX;
        }

        private ErrCodeEnum FileRecStep()
        {
            ProgressForm.GetInstance().AddProgressVal();
            return thisPLC.Comms.IsContinue ? ErrCodeEnum.OK : ErrCodeEnum.Cancel;
        }

        /// <summary>
        /// Function, byte count, reference type 6, file, record and record length in registers;
        /// a write (0x15) has room for the data after them.
        /// </summary>
        private static byte[] FileRecPdu(byte Func, int FileNum, int RecNum, int Len)
        {
            int Regs = (Len + 1) / 2;
            byte[] Send = new byte[Func == 0x15 ? 9 + Regs * 2 : 9];
            Send[0] = Func;
            Send[1] = (byte)(Func == 0x15 ? 7 + Regs * 2 : 7);
            Send[2] = 6;
            SetWord(Send, 3, FileNum);
            SetWord(Send, 5, RecNum);
            SetWord(Send, 7, Regs);
            return Send;
        }
        #endregion

        #region 批量读取
        /// <summary>
        /// Whether all entries of both lists fit one batched request and its reply within RecLen
        /// (and the one-byte counts of function 0x14).
        /// </summary>
        public bool CheckSendRecvBuf(List<ShopReadStruct> WordList, List<ShopReadStruct> BitList)
        {
            int Max = Math.Min(RecLen, 250);
            int Recv = 5;
            foreach (ShopReadStruct Item in WordList)
            {
                Recv += 2 + ShopRegs(Item) * 2;
            }
            foreach (ShopReadStruct Item in BitList)
            {
                Recv += 2 + ShopRegs(Item) * 2;
            }
            return 5 + 7 * (WordList.Count + BitList.Count) <= Max && Recv <= Max;
        }

        /// <summary>
        /// Reads every entry in one request of function 0x14, one sub-request per entry (file
        /// ShopWordFile or ShopBitFile, record = first address, length in registers; coils packed
        /// low bit first), and fills each entry's WordArr or BitArr.
        /// </summary>
        public ErrCodeEnum ModbusShopReadRec(List<ShopReadStruct> WordList, List<ShopReadStruct> BitList)
        {
            List<ShopReadStruct> Items = new List<ShopReadStruct>(WordList);
            Items.AddRange(BitList);
            byte[] Send = new byte[2 + Items.Count * 7];
            Send[0] = 0x14;
            Send[1] = (byte)(Items.Count * 7);
            int RecvLen = 5;
            for (int i = 0; i < Items.Count; i++)
            {
                Send[2 + i * 7] = 6;
                SetWord(Send, 3 + i * 7, Items[i].IsBit ? ShopBitFile : ShopWordFile);
                SetWord(Send, 5 + i * 7, Items[i].FstAddr);
                SetWord(Send, 7 + i * 7, ShopRegs(Items[i]));
                RecvLen += 2 + ShopRegs(Items[i]) * 2;
            }
            byte[] Recv;
            ErrCodeEnum E = SendRecv(Send, RecvLen, out Recv, false);
            if (E == ErrCodeEnum.OK)
            {
                int Poi = 5;
                foreach (ShopReadStruct Item in Items)
                {
                    for (int j = 0; j < Item.Count; j++)
                    {
                        if (Item.IsBit)
                        {
                            Item.BitArr[j] = ((Recv[Poi + j / 8] >> (j % 8)) & 1) != 0;
                        }
                        else
                        {
                            Item.WordArr[j] = (short)((Recv[Poi + j * 2] << 8) | Recv[Poi + j * 2 + 1]);
                        }
                    }
                    Poi += 2 + ShopRegs(Item) * 2;
                }
            }
            return E;
        }

        private static int ShopRegs(ShopReadStruct Item)
        {
            return Item.IsBit ? (Item.Count + 15) / 16 : Item.Count;
        }
        #endregion

        #region 帧
        /// <summary>
        /// 一帧中数据的字节数
        /// </summary>
        private int DataLen
        {
            get { return RecLen - 12; }
        }

        private static void SetWord(byte[] Buf, int Index, int Val)
        {
            Buf[Index] = (byte)(Val >> 8);
            Buf[Index + 1] = (byte)Val;
        }

        /// <summary>
        /// Function, address, count or value, and for the multiple writes a byte count with room
        /// for DataBytes bytes of data.
        /// </summary>
        private static byte[] Pdu(byte Func, int Addr, int Val, int DataBytes)
        {
            byte[] Send = new byte[DataBytes > 0 ? 6 + DataBytes : 5];
            Send[0] = Func;
            SetWord(Send, 1, Addr);
            SetWord(Send, 3, Val);
            if (DataBytes > 0)
            {
                Send[5] = (byte)DataBytes;
            }
            return Send;
        }

        /// <summary>
        /// One exchange: Recv is the reply as an RTU frame. RecvLen is its full length, 0 where the
        /// reply's length is not known beforehand. No reply gives ComPort_Timeout; a damaged or short
        /// frame ModBus_CRC; an exception reply the matching ModBus_* code.
        /// </summary>
        private ErrCodeEnum SendRecv(byte[] Pdu, int RecvLen, out byte[] Recv, bool IsGBOXFile)
        {
            byte[] Send = new byte[Pdu.Length + 3];
            Send[0] = thisPLC.CommMode.StationNum;
            Array.Copy(Pdu, 0, Send, 1, Pdu.Length);
            CRC16(Send, Send.Length - 2, out Send[Send.Length - 1], out Send[Send.Length - 2]);
            ErrCodeEnum E = ErrCodeEnum.ComPort_Timeout;
            Recv = new byte[0];
            lock (LockObject)
            {
                bool IsUDP = thisPLC.CommMode.Mode == CommModeEnum.UDP;
                for (int i = 0; i < (IsUDP ? 1 : Retrytimes); i++)
                {
                    E = IsUDP ? UDPSendRecv(Send, RecvLen, out Recv, IsGBOXFile) : ComSendRecv(Send, RecvLen, out Recv);
                    if (E == ErrCodeEnum.OK)
                    {
                        E = CheckRecv(Send, Recv, RecvLen, !IsUDP);
                    }
                    if (E != ErrCodeEnum.ComPort_Timeout && E != ErrCodeEnum.ModBus_CRC)
                    {
                        break;
                    }
                }
            }
            return E;
        }

        private static ErrCodeEnum CheckRecv(byte[] Send, byte[] Recv, int RecvLen, bool HasCRC)
        {
            byte High, Low;
            if (Recv.Length < 5)
            {
                return ErrCodeEnum.ModBus_CRC;
            }
            if (HasCRC)
            {
                CRC16(Recv, Recv.Length - 2, out High, out Low);
                if (Recv[Recv.Length - 2] != Low || Recv[Recv.Length - 1] != High)
                {
                    return ErrCodeEnum.ModBus_CRC;
                }
            }
            if (Recv[0] != Send[0] && Send[0] != 0xFF)
            {
                return ErrCodeEnum.ModBus_DeviceAddr;
            }
            if ((Recv[1] & 0x7F) != Send[1])
            {
                return ErrCodeEnum.ModBus_FuncCode;
            }
            if ((Recv[1] & 0x80) != 0)
            {
                // 异常码1..10依次对应ModBus_FuncCode..ModBus_RecordNum
                return Recv[2] >= 1 && Recv[2] <= 10 ? (ErrCodeEnum)((int)ErrCodeEnum.ModBus_FuncCode + Recv[2] - 1) : ErrCodeEnum.ModBus_Undefined;
            }
            return Recv.Length < RecvLen ? ErrCodeEnum.ModBus_CRC : ErrCodeEnum.OK;
        }

        /// <summary>
        /// RTU over the PC's serial port, opened here when it is closed (and first closed when the
        /// configuration asks for a fresh port on every send).
        /// </summary>
        private ErrCodeEnum ComSendRecv(byte[] Send, int RecvLen, out byte[] Recv)
        {
            Recv = new byte[0];
            if (AppConfig.Comms.IsComClose && ComPort.IsOpening())
            {
                ComPort.Close();
            }
            if (!ComPort.IsOpening())
            {
                ErrCodeEnum E = ComPort.Open();
                if (E != ErrCodeEnum.OK)
                {
                    return E;
                }
            }
            if (!ComPort.SendData(Send, 0, Send.Length))
            {
                return ErrCodeEnum.ComPort_Timeout;
            }
            // A reply of unknown length ends at the gap after its last byte.
            Recv = new byte[RecvLen > 0 ? RecvLen : 256];
            ComPort.ReceiveData(ref Recv, 0, Recv.Length);
            return Recv.Length == 0 ? ErrCodeEnum.ComPort_Timeout : ErrCodeEnum.OK;
        }

        /// <summary>
        /// The frame without station and CRC behind the 7-byte Modbus/TCP header (GBOX file
        /// records in the GBOX's framing), to the device's LAN address or through the server.
        /// </summary>
        private ErrCodeEnum UDPSendRecv(byte[] Send, int RecvLen, out byte[] Recv, bool IsGBOXFile)
        {
            IPDeviceBase Dev = thisPLC.CommMode.Device;
            byte Station = thisPLC.CommMode.StationNum;
            byte[] Tcp, TcpRecv;
            Recv = new byte[0];
            if (IsGBOXFile)
            {
                GBOXDev.ModbusBufToTCPBuf(Send, out Tcp);
            }
            else
            {
                IPDeviceBase.ModbusBufToTCPBuf(Send, out Tcp, Station);
            }
            ErrCodeEnum E;
            if (thisPLC.CommMode.IsLAN)
            {
                lock (Dev.LockObject)
                {
                    Dev.UDP.Connect(Dev.GetIPPoint(true));
                    E = Dev.UDP.Send_Recv_Check(Tcp, out TcpRecv);
                }
            }
            else
            {
                E = WANSendRecv(Dev, Tcp, out TcpRecv);
            }
            if (E != ErrCodeEnum.OK)
            {
                return E == ErrCodeEnum.UDPTimeout ? ErrCodeEnum.ComPort_Timeout : E;
            }
            if (IsGBOXFile)
            {
                Recv = new byte[RecvLen];
                return GBOXDev.TCPBufToModbusBuf(TcpRecv, Recv, Station) ? ErrCodeEnum.OK : ErrCodeEnum.ModBus_CRC;
            }
            if (TcpRecv.Length > 7)
            {
                Recv = new byte[TcpRecv.Length - 4];
                IPDeviceBase.TcpBufToModbusBuf(TcpRecv, Recv);
                Recv[0] = TcpRecv[6];
            }
            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// Outside the LAN: log in to the login server, ask it for the box's address and try a NAT
        /// traversal once; then send straight to the box, or relay through server 1 where the
        /// traversal failed (retrying it after DefaultTransmitCount relayed frames). SoftDev.P2PInfo
        /// tells the status bar where this stands.
        /// </summary>
        private ErrCodeEnum WANSendRecv(IPDeviceBase Dev, byte[] Tcp, out byte[] TcpRecv)
        {
            XCPSoftDev Soft = Dev.SoftDev;
            ErrCodeEnum E = ErrCodeEnum.OK;
            TcpRecv = new byte[0];
            if (!Soft.IsConnectToServer)
            {
                ErrCodeEnum LoginInfo;
                Soft.P2PInfo = LangModbus.LoginNow;
                E = Soft.LoginToServerProcess(out LoginInfo);
                Soft.P2PInfo = E == ErrCodeEnum.OK ? LangModbus.LoginSuccess : ErrString(E);
                if (E != ErrCodeEnum.OK)
                {
                    return E;
                }
            }
            if (!Soft.IsConnectToBOX)
            {
                IPEndPoint Point;
                NetWorkTypeEnum BoxNetWorkType;
                Soft.P2PInfo = LangModbus.AskTBOXInfo;
                E = Soft.GetDeviceInfoFromServer(out Point, out BoxNetWorkType);
                if (E != ErrCodeEnum.OK)
                {
                    Soft.P2PInfo = LangModbus.NoTBOXInfo;
                    return E;
                }
                Dev.SetIPPoint(Point, false);
                Soft.P2PInfo = LangModbus.P2PThroughNow;
                Soft.NATTraversing((P2PNetworkTypeEnum)(((int)Soft.CurNetWorkType << 8) | (int)BoxNetWorkType));
                Soft.IsConnectToBOX = true;
                Soft.CurTransmitCount = 0;
            }
            lock (Dev.LockObject)
            {
                if (Soft.IsTraversing)
                {
                    Soft.P2PInfo = LangModbus.Direct;
                    Dev.UDP.Connect(Dev.GetIPPoint(false));
                    E = Dev.UDP.Send_Recv_Check(Tcp, out TcpRecv);
                }
                else
                {
                    byte[] Relay, RelayRecv;
                    Soft.P2PInfo = LangModbus.Transmit;
                    Soft.TCPBufToTransmitBuf(Dev.GetIPPoint(false), Tcp, out Relay);
                    Dev.UDP.Connect(Soft.ParamTbl.GetLoginServer1IP(), Soft.ParamTbl.GetLoginServer1Port());
                    E = Dev.UDP.Send_Recv_Check(Relay, out RelayRecv);
                    if (E == ErrCodeEnum.OK && (RelayRecv.Length < 9 || RelayRecv[8] != 0x85 || !Soft.TransmitBufToTCPBuf(RelayRecv, out TcpRecv)))
                    {
                        E = ErrCodeEnum.TransmitCmd;
                    }
                    if (++Soft.CurTransmitCount >= XCPSoftDev.DefaultTransmitCount)
                    {
                        Soft.IsConnectToBOX = false;
                    }
                }
            }
            if (E != ErrCodeEnum.OK)
            {
                // 设备地址可能已变化，下次重新向服务器查询
                Soft.IsConnectToBOX = false;
            }
            return E;
        }
        #endregion
    }
}
