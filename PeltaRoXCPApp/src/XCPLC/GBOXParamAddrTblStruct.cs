/*
 * Holds one device's parameter table and moves each parameter group to and from PLC registers at
 * fixed addresses. Each nested struct owns one register range and has its own read, write and
 * default methods, so callers load or save groups one at a time and no shared state links them.
 * Enable flags are marker words such as 0xE0E0 or a 0xE0 high byte, and text is ASCII or
 * default-encoded bytes packed two per register. Reads usually change fields only after the
 * transfer succeeds, while writes pack the fields into short or byte arrays and stop at the first
 * failing transfer.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.XCPLC
{
    [Serializable]
    public struct GBOXParamAddrTblStruct
    {
        //COM1,COM2,COM3参数
        public ComPortTblStruct ComPortTbl;
        //电话
        public List<PhoneStruct> PhoneList;
        //分组号
        public List<byte> StationNumList;
        //看门狗
        public WatchDogStruct WatchDog;
        //禁止短信回复
        public bool ForbidMsgReply;
        //IMSI卡-配置
        public IMSIStruct IMSIWatch;
        //APN
        public EnableFlagStruct APN;
        //APN_Name_Psw
        public EnableName_Psw APN_Name_Psw;
        //DNS
        public EnableFlagStruct DNS;
        //消息 
        public MsgStruct MsgConfig;

        /// <summary>
        /// A default instance of this struct leaves both lists null, so this must run before
        /// PhoneList or StationNumList is used. It resets each group to its defaults;
        /// MsgConfig.Init has an empty body, so the message settings keep their previous values.
        /// </summary>
        public void InitParamTbl()
        {
            ComPortTbl.InitParamTbl();
            PhoneList = new List<PhoneStruct>();
            StationNumList = new List<byte>();
            WatchDog.Init();
            IMSIWatch.Init();
            APN.Init();
            APN_Name_Psw.Init();
            DNS.Init();
            MsgConfig.Init();
        }

        /// <summary>获取DNS地址</summary>
        /// <returns></returns>
        public IPEndPoint GetDNSServer1IP()
        {
            // Pings DNS.Name and takes the address that answers, always with port 502. An empty
            // name or a reply with no address gives IPAddress.Any instead.
            Ping pingSender = new Ping();
            if (DNS.Name != "")
            {
                PingReply reply = pingSender.Send(DNS.Name);
                if (reply.Address == null)
                {
                    return new IPEndPoint(IPAddress.Any, 502);
                }
                return new IPEndPoint(reply.Address, 502);
            }
            return new IPEndPoint(IPAddress.Any, 502);
        }

        //看门狗结构
        [Serializable]
        public struct WatchDogStruct
        {
            /// <summary>
            /// Both watchdogs use the same three-register layout, so these start addresses give the
            /// ranges 1500 to 1502 and 1503 to 1505.
            /// </summary>
            public const int FstGBOXWatchDogParamAddr = 1500;
            public const int FstIMSIWatchDogParamAddr = 1503;
            //使能
            public bool Enable;
            //分组号
            public byte StationNum;
            //时间
            public int RefreshTime;
            //监视寄存器名
            public string RegName;

            /// <summary>检查看门狗监视寄存器名是否有效</summary>
            /// <returns></returns>
            public bool CheckRegName(out ushort Address)
            {
                // Address stays 0 unless every check passes, and GetData then writes that 0 for a
                // disabled watchdog with an invalid name.
                Address = 0;
                LadNode node = new LadNode("");
                // The name is first checked by parsing it as the operand of an "LD" ladder
                // instruction. Only a name that parses, resolves through DllFunc, has Bit_Word set
                // and has OffSet -1 is accepted.
                if (node.EditLadNode("LD " + RegName) == ErrCodeEnum.NoError)
                {
                    MonitorCommStruct stu;
                    if (DllFunc.GetOperandMoniComm(RegName, out stu))
                    {
                        if (stu.Bit_Word && stu.OffSet == -1)
                        {
                            Address = (ushort)stu.FirstAddr;
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>从PLC读取</summary>
            /// <param name="mPLC">PLC</param>
            /// <param name="Addr"></param>
            /// <returns></returns>
            public ErrCodeEnum ReadFromPLC(PLC mPLC, int Addr)
            {
                ErrCodeEnum ret;
                short[] inbuf;
                // Fields are decoded only when the three-register read succeeds, so on error the
                // struct keeps its previous values.
                ret = mPLC.Comms.ReadPLCReg(Addr, 3, out inbuf);
                if (ret == ErrCodeEnum.NoError)
                    Init(inbuf);
                return ret;
            }

            /// <summary>保存到PLC</summary>
            /// <param name="mPLC"></param>
            /// <returns></returns>
            public ErrCodeEnum WriteToPLC(PLC mPLC, int Addr)
            {
                // GetData can throw before anything is sent, so an enabled watchdog with a bad
                // register name writes nothing at all.
                short[] arr = GetData();
                return mPLC.Comms.WritePLCReg(Addr, 3, arr);
            }

            private void Init(short[] Data)
            {
                // Register 0 packs two values: 0xE003 gives Enable true and StationNum 3, and any
                // high byte other than 0xE0 means disabled.
                Enable = (byte)(Data[0] >> 8) == 0xE0;
                StationNum = (byte)(Data[0] & 0xFF);
                // Register 1 counts 50 ms ticks and is read unsigned. For example, 200 ticks gives
                // 200*50/1000 = 10 s, and integer division drops remainders, so 30 ticks gives 1
                // s.
                RefreshTime = (ushort)Data[1] * 50 / 1000;//乘50换算为毫秒，再换算为秒
                // Register 2 holds a register address, which is turned back into a name for
                // display and editing.
                RegName = RegInfo.GetRegName(Data[2], true);
            }

            public void Init()
            {
                Enable = false;
                // Defaults: disabled, station 1, a refresh of 50 s and no monitored register.
                StationNum = 1;
                RefreshTime = 50;
                RegName = "";
            }

            private short[] GetData()
            {
                short[] arr = new short[3];
                // arr[0] starts at 0, so the result has only the 0xE000 marker (when enabled) in
                // the high byte and the station number in the low byte. For example, enabled with
                // station 3 gives 0xE003.
                arr[0] = (short)(arr[0] & 0xFF);
                if (Enable)
                {
                    arr[0] = (short)((ushort)arr[0] | (ushort)0xE000);
                }
                arr[0] = (short)(arr[0] & 0xFF00);
                arr[0] = (short)((ushort)arr[0] | (ushort)StationNum);
                // Seconds are turned back into 50 ms ticks, so 10 s gives 200. The short cast
                // keeps the low 16 bits, and the unsigned read restores values up to 65535 ticks
                // (3276 s).
                arr[1] = (short)(RefreshTime * 1000 / 50);
                ushort Address;
                if (CheckRegName(out Address))
                {
                    arr[2] = (short)Address;
                }
                else
                {
                    // An invalid name is an error only when the watchdog is enabled; when it is
                    // disabled, register 2 is simply written as 0.
                    if (Enable)
                        throw new Exception(string.Format("RegName:{0} is not a valid Coil Register!", RegName));
                }
                return arr;
            }
        }

        //IMSI操作
        [Serializable]
        public struct IMSIStruct
        {
            /// <summary>
            /// The card ID is written at 1510 but read back from 1520. Each area is 8 registers, or
            /// 16 ASCII bytes.
            /// </summary>
            private const int FstWriteIMSICardIDAddr = 1510;
            private const int FstReadIMSICardIDAddr = 1520;

            public WatchDogStruct IMSIWatch;
            public string IMSICardID;

            /// <summary>从PLC读取IMSI参数</summary>
            /// <param name="mPLC"></param>
            public ErrCodeEnum ReadFromPLC(PLC mPLC)
            {
                ErrCodeEnum ret;
                // The IMSI watchdog uses the second watchdog range at 1503. The card ID is read
                // only when that watchdog is enabled, so when it is disabled IMSICardID keeps its
                // old value.
                ret = IMSIWatch.ReadFromPLC(mPLC, WatchDogStruct.FstIMSIWatchDogParamAddr);
                if (ret == ErrCodeEnum.NoError)
                {
                    if (IMSIWatch.Enable)
                        ret = ReadIMSICardID(mPLC, out IMSICardID);
                }
                return ret;
            }

            /// <summary>反映IMSI参数到PLC</summary>
            /// <param name="mPLC"></param>
            public ErrCodeEnum WriteToPLC(PLC mPLC)
            {
                ErrCodeEnum ret;
                // The card ID is written only after the watchdog write succeeds and only when the
                // watchdog is enabled.
                ret = IMSIWatch.WriteToPLC(mPLC, WatchDogStruct.FstIMSIWatchDogParamAddr);
                if (ret == ErrCodeEnum.NoError)
                {
                    if (IMSIWatch.Enable)
                        ret = WriteIMSICardID(mPLC);
                }
                return ret;
            }

            /// <summary>从PLC读取IMSI卡号</summary>
            /// <param name="mPLC"></param>
            /// <param name="CardID"></param>
            /// <returns></returns>
            public static ErrCodeEnum ReadIMSICardID(PLC mPLC, out string CardID)
            {
                CardID = "";
                ErrCodeEnum ret;
                byte[] arr;
                ret = mPLC.Comms.ReadPLCReg(FstReadIMSICardIDAddr, 8, out arr);
                if (ret == ErrCodeEnum.NoError)
                {
                    CardID = Encoding.ASCII.GetString(arr);
                }
                return ret;
            }

            /// <summary>保存IMSI卡号到PLC</summary>
            /// <param name="mPLC"></param>
            public ErrCodeEnum WriteIMSICardID(PLC mPLC)
            {
                byte[] arr = Encoding.ASCII.GetBytes(IMSICardID);
                // The ID is padded with zero bytes or cut to 16 bytes so it fills the 8 registers
                // exactly.
                Array.Resize<byte>(ref arr, 16);
                return mPLC.Comms.WritePLCReg(FstWriteIMSICardIDAddr, 8, arr);
            }

            public void Init()
            {
                IMSIWatch.Init();
                IMSICardID = "";
            }
        }

        //======================================================
        //Enable+Name地址
        [Serializable]
        public struct EnableFlagStruct
        {
            /// <summary>
            /// The enable word sits just before its name area. The name takes 64 registers: 1701 to
            /// 1764 for APN and 1602 to 1665 for DNS.
            /// </summary>
            private const int FstAPNEnableAddr = 1700;
            private const int FstAPNNameAddr = 1701;
            private const int FstDNSEnableAddr = 1601;
            private const int FstDNSNameAddr = 1602;

            public enum FlagEnum
            { 
                APN,DNS
            }
            public bool Enable;
            public string Name;

            /// <summary>
            /// 获取地址
            /// </summary>
            /// <param name="Flag"></param>
            /// <param name="EnableAddr"></param>
            /// <param name="NameAddr"></param>
            private void GetAddr(FlagEnum Flag,out int EnableAddr,out int NameAddr)
            {
                switch (Flag)
                { 
                    case FlagEnum.APN:
                        EnableAddr = FstAPNEnableAddr;
                        NameAddr = FstAPNNameAddr;
                        break;
                    case FlagEnum.DNS:
                        EnableAddr = FstDNSEnableAddr; 
                        NameAddr = FstDNSNameAddr; 
                        break;
                    default:
                        // This branch is reached only when Flag is cast from a number outside the
                        // two enum values.
                        throw new Exception("unknow Flag!");
                }
            }

            /// <summary>从PLC读取</summary>
            /// <param name="mPLC">PLC</param>
            /// <param name="Flag"></param>
            /// <returns></returns>
            public ErrCodeEnum ReadFromPLC(PLC mPLC, FlagEnum Flag)
            {
                short val;
                int EnableAddr, NameAddr;
                GetAddr(Flag, out EnableAddr, out NameAddr);
                ErrCodeEnum ret;
                ret = mPLC.Comms.ReadPLCReg(EnableAddr, out val);
                // Only the exact marker 0xE0E0 counts as enabled; any other value gives a disabled
                // entry with an empty Name.
                Enable = ((ushort)val == 0xE0E0);
                if (Enable)
                {
                    byte[] arr;
                    ret = mPLC.Comms.ReadPLCReg(NameAddr, 64, out arr);
                    // 64 registers are read as 128 ASCII bytes. Unused trailing zero bytes are
                    // trimmed from Name.
                    Name = Encoding.ASCII.GetString(arr).TrimEnd('\0');
                }
                else
                {
                    Name = "";
                }
                return ret;
            }

            /// <summary>保存到PLC</summary>
            /// <param name="mPLC"></param>
            public ErrCodeEnum WriteToPLC(PLC mPLC, FlagEnum Flag)
            {
                int EnableAddr, NameAddr;
                GetAddr(Flag, out EnableAddr, out NameAddr);
                ErrCodeEnum ret;
                // The marker word is always written, but the name registers are written only when
                // enabled, so disabling an entry leaves its old name in the PLC.
                ret = mPLC.Comms.WritePLCReg(EnableAddr, (short)(Enable ? 0xE0E0 : 0));
                if (ret == ErrCodeEnum.NoError) 
                {
                    byte[] arr = Encoding.ASCII.GetBytes(Name);
                    // Names longer than 128 bytes are cut off, and shorter ones are padded with
                    // zero bytes.
                    Array.Resize<byte>(ref arr, 128); 
                    if (Enable)
                    {
                        ret = mPLC.Comms.WritePLCReg(NameAddr, 64, arr);
                    }
                }
                return ret;
            }

            public void Init()
            {
                Enable = false;
                Name = "";
            }
        }

        //======================================================
        //Enable+Name+Psw
        [Serializable]
        public struct EnableName_Psw
        {
            /// <summary>
            /// The layout is the enable word at 1765, a 16-register name at 1766 to 1781 and a
            /// 16-register password at 1782 to 1797, each text field holding 32 bytes.
            /// </summary>
            private const int FstEnableAddr = 1765;
            private const int FstNameAddr = 1766;
            private const int FstPswAddr = 1782;

            public bool Enable;
            public string Name;
            public string Psw;

            /// <summary>从PLC读取</summary>
            /// <param name="mPLC">PLC</param>
            /// <returns></returns>
            public ErrCodeEnum ReadFromPLC(PLC mPLC)
            {
                short val;
                ErrCodeEnum ret;
                ret = mPLC.Comms.ReadPLCReg(FstEnableAddr, out val);
                Enable = ((ushort)val == 0xE0E0);
                if (Enable)
                {
                    byte[] arr;
                    ret = mPLC.Comms.ReadPLCReg(FstNameAddr, 16, out arr);
                    // The name is decoded even if its read failed, but the password is read only
                    // after the name read succeeds. Neither string is trimmed of padding bytes.
                    Name = Encoding.ASCII.GetString(arr);
                    if (ret == ErrCodeEnum.NoError)
                    {
                        ret = mPLC.Comms.ReadPLCReg(FstPswAddr, 16, out arr);
                        Psw = Encoding.ASCII.GetString(arr);
                    }
                }
                else
                {
                    // A disabled entry clears Name and Psw as well as Enable.
                    Init();
                }
                return ret;
            }

            /// <summary>保存到PLC</summary>
            /// <param name="mPLC"></param>
            public ErrCodeEnum WriteToPLC(PLC mPLC)
            {
                ErrCodeEnum ret;
                ret = mPLC.Comms.WritePLCReg(FstEnableAddr, (short)(Enable ? 0xE0E0 : 0));
                if (ret == ErrCodeEnum.NoError)
                {
                    if (Enable)
                    {
                        byte[] arr = Encoding.ASCII.GetBytes(Name);
                        // Both strings are padded or cut to 32 bytes. The password is sent only if
                        // the name write succeeded.
                        Array.Resize<byte>(ref arr, 16 * 2);
                        ret = mPLC.Comms.WritePLCReg(FstNameAddr, 16, arr);
                        if (ret == ErrCodeEnum.NoError)
                        { 
                            arr = Encoding.ASCII.GetBytes(Psw);
                            Array.Resize<byte>(ref arr,16*2);
                            ret = mPLC.Comms.WritePLCReg(FstPswAddr,16, arr); 
                        }
                    }
                }
                return ret;
            }

            public void Init()
            {
                Enable = false;
                Name = "";
                Psw = "";
            }
        }

        //用户自定义消息
        [Serializable]
        public struct UserDefineMsg
        {
            /// <summary>
            /// Each message is a 16-register block: register 0 holds the type, register 1 the
            /// address, register 2 the byte length of the content, and registers 3 to 15 hold up to
            /// 26 content bytes.
            /// </summary>
            public const int DefineMsgConfigAddr = 1804; //消息配置起始地址
            public const int DefineMsgConfigLen = 16;    //消息配置数据量
            private const int MaxContentLen = 26;        //消息内容最大字符个数
            public MsgDefineTypeEnum MsgDefineType;
            public int Address;
            public string MatchContent;

            /// <summary>
            /// The length limit is counted in Encoding.Default bytes, not characters. A string that
            /// encodes to more than 26 bytes is rebuilt from its first 26 bytes only.
            /// </summary>
            public static string CheckMatchContent(string str)
            {
                byte[] arr = Encoding.Default.GetBytes(str);
                if (arr.Length <= MaxContentLen)
                {
                    return str;
                }
                else
                {
                    return Encoding.Default.GetString(arr, 0, MaxContentLen);
                }
            }

            /// <summary>
            /// The array needs at least 16 entries. The length in arr[2] is not used: all 13
            /// content registers are decoded low byte first, so 0x4241 gives "AB", and any zero
            /// padding stays in MatchContent.
            /// </summary>
            public void SetConfigData(short[] arr)
            {
                MsgDefineType = (MsgDefineTypeEnum)(ushort)arr[0];
                Address = arr[1];
                byte[] con = new byte[MaxContentLen];
                int j = 0;
                for (int i = 3; i < DefineMsgConfigLen; i++)
                {
                    con[j++] = (byte)(arr[i]);
                    con[j++] = (byte)(arr[i] >> 8);
                }
                MatchContent = Encoding.Default.GetString(con);
            }

            public short[] GetConfigData()
            {
                short[] arr = new short[DefineMsgConfigLen];
                byte[] con = Encoding.Default.GetBytes(MatchContent);

                arr[0] = (short)(ushort)MsgDefineType;
                arr[1] = (short)Address;
                // The stored length is capped at 26 bytes, so no more than 13 content registers
                // are ever filled.
                if (con.Length > MaxContentLen)
                {
                    arr[2] = MaxContentLen;
                }
                else
                {
                    arr[2] = (short)(con.Length);
                }
                int j = 0;
                // Content is packed two bytes per register, low byte first, rounding the register
                // count up. For example, "ABC" has length 3 and fills arr[3] = 0x4241 and arr[4] =
                // 0x0043; registers after the content stay 0.
                for (int i = 3; i < 3 + (arr[2] + 1) / 2; i++)
                {
                    arr[i] = (short)((j + 1 < con.Length ? con[j + 1] : 0) << 8 | con[j]);
                    j+=2;
                }
                return arr;
            }
        }

        //消息结构
        [Serializable]
        public struct MsgStruct
        {
            private const int TransEnableAddr = 1800;
            private const int DefineMsgEnableAddr = 1803;
            private const int MaxDefineMsgCount = 15;

            public MsgTransEnum TransEnable;
            public int TransAddr;
            
            public void Init()
            { 
            }
            public ErrCodeEnum ReadFromPLC(PLC mPLC)
            {
                //读取转发设置
                ErrCodeEnum ret;
                short[] inbuf = new short[2];
                // The two registers at 1800 and 1801 hold the forwarding mode and the forwarding
                // address. The preallocated inbuf only supplies the count 2 and is replaced by the
                // read.
                ret = mPLC.Comms.ReadPLCReg(TransEnableAddr, inbuf.Length, out inbuf);
                if (ret != ErrCodeEnum.NoError)
                    return ret;
                // The mode is read unsigned, so values such as 0xE0E0 map directly onto
                // MsgTransEnum.
                TransEnable = (MsgTransEnum)(ushort)inbuf[0];
                TransAddr = inbuf[1];
                return ret;
            }

            public ErrCodeEnum WriteToPLC(PLC mPLC)
            {
                //写转发
                ErrCodeEnum ret;
                short[] TransConfig = new short[2];
                TransConfig[0] = (short)(ushort)TransEnable;
                TransConfig[1] = (short)TransAddr;
                // This writes the same two registers that ReadFromPLC reads, in the same order.
                ret = mPLC.Comms.WritePLCReg(TransEnableAddr, TransConfig.Length,TransConfig);
                return ret;
            }
        }

        [Serializable]
        public enum AuthorityEnum : ushort 
        {
            Read_Write=0x0000,
            Read=0x524F,
            Write=0x574F
        }

        /// <summary>定制消息类型枚举</summary>
        public enum MsgDefineTypeEnum : ushort
        { 
            M_Reset=0x4D00,//M复位
            M_Set=0x4D01,//M置位地址
            M_Read=0x4D02,//M读地址
            D_S=0x4401,//D S设置，但是设置多个数据只有第一个有效
            D_D=0x4402,//D D，可以设置多个数据
        }

        //消息转发枚举
        [Serializable]
        public enum MsgTransEnum : ushort
        { 
            None =0x0000,
            Content=0xE000,
            Content_PhoneNum=0xE0E0
        }

        /// <summary>手机号码结构</summary>
        [Serializable]
        public struct PhoneStruct
        {
            /// <summary>
            /// One phone entry in PhoneList: a display name, a number and the access right given to
            /// that number.
            /// </summary>
            public string Name;
            public string PhoneNum;
            public AuthorityEnum Authority;
        }
    }
}
