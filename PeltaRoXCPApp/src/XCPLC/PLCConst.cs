/*
 * Holds the constants and plain data structs that the PLC communication code shares: status codes,
 * parameter-table offsets, special register addresses, register ranges, register display choices
 * and serializable device records. The structs have no behavior, and values move in and out only
 * through their public fields. Array fields such as BitBuf, WordBuf and CiperCode are references,
 * so copying a struct shares the same array rather than duplicating it. Every enum here is
 * int-backed except UserRegTypeEnum, which is byte-backed.
 */
namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// Members start at 1, so a default-initialized PLCStatusEnum, such as the PLCStatus field of a
    /// new SpecRegStruct, holds 0, which matches no named member.
    /// </summary>
    public enum PLCStatusEnum:int { Stop = 1, Run = 2, DownloadOnline = 3, Offline = 4 }
    [System.Serializable]
    public struct PLCVerInfoStruct
    {
        public PLCSelStruct SelInfo;
        public PLCFWInfoStruct FWInfo;
    }

    /// <summary>
    /// Members are non-consecutive offsets with gaps between them, so Enum.IsDefined returns false
    /// for gap values such as 1 or 101. Renumbering a member changes the offset that code reads or
    /// writes through it.
    /// </summary>
    public  enum ParamAddrTblEnum:int
    {
 
        IP = 0,


        MaskCode = 2,

        Gateway = 4,

        DNS = 6,

        Port = 8,



        TBOXVersion = 10,




        LoginServer1IP = 20,

        LoginServer1Port = 22,

        LoginServer2Name = 30,



        LoginName = 100,






        TBOXDeviceID = 164,




        BaudRate_Parity = 170,

        DataBits_StopBits = 171,




        SendTimeDelay = 172,




        SendProtocalType_ComProtocalType = 180,





        SlaveStationNum_MasterMaskTbl = 256,



        MasterStationNum_IPTbl = 384,



        PhoneCount = 1200,

        PhoneList = 1201,



        ForbidMSGReply = 1600,







        GBOXDeviceID = 60000,


        GBOXVersion = 65000,

    }
    /// <summary>
    /// IsBitAddr and the two buffers are independent fields, and nothing here keeps them
    /// consistent. Both arrays are null until assigned.
    /// </summary>
    public struct RegCommConfigData
    {
        public int Addr;
        public bool IsBitAddr;
        public bool[] BitBuf;
        public System.Int16[] WordBuf;
    }
    [System.Serializable()]
    public struct RegCommentStruct
    {
        public InternalRegTypeEnum InternalRegType;
        public int StartAddr;
        public string ShowRegName;
        public string Comment;

    }
    public struct RegRangeStruct
    {
        public PeltaRo.XCPApp.XCPLC.InternalRegTypeEnum RegType;
        public int NumMin;
        public int NumMax;
    }
    public struct RegRealAddr
    {
        public PeltaRo.XCPApp.XCPLC.InternalRegTypeEnum RegType;
        public int Addr;
    }
    public struct RegSectionDetailStruct
    {
        public int NumMin;
        public int NumMax;
        public int UserNumStart;
    }
    /// <summary>
    /// SecDetail is null in a default instance, so it must be assigned before it is indexed.
    /// </summary>
    public struct RegSectionStruct
    {
        public PeltaRo.XCPApp.XCPLC.InternalRegTypeEnum InternalRegNo;
        public RegSectionDetailStruct[] SecDetail;
    }
    public struct RowSteps
    {
        public int AccSteps;
        public bool Visible;
    }
    [System.Serializable()]
    public struct SLL
    {
        public int R;
        public int C;
        public byte LT;
    }
    [System.Serializable()]
    public struct SLN
    {
        public int R;
        public int C;
        public byte CLT;
        public byte NT;
        public string Inst;
    }

    /// <summary>
    /// Local, OnlyFile and normal are aliases of SourceCode (all 0), so they compare equal to it,
    /// and Enum.ToString on 0 may return any of the four names.
    /// </summary>
    public  enum SaveModeEnum:int  {SourceCode=0,OnlyDownload=1,Local=SourceCode,OnlyFile=SourceCode,normal=SourceCode}
    /// <summary>
    /// Combines the common IP device record with a GBOX parameter table; SeriableTBOXDev below has
    /// the same shape with a TBOX table.
    /// </summary>
    [System.Serializable()]
    public struct SeriableGBOXDev
    {
        public SeriableIPDev IPDev;
        public GBOXParamAddrTblStruct GBOXParamTbl;
    }
    [System.Serializable()]
    public struct SeriableIPDev
    {
        public string GUID;
        public string DeviceName;
        public IPDeviceBase.DeviceTypeEnum DeviceType;
        public string Comment;
        public ParamAddrTblStruct ParamTbl;
    }
    [System.Serializable()]
    public struct SeriableTBOXDev
    {
        public SeriableIPDev IPDev;
        public TBOXParamAddrTblStruct TBOXParamTbl;
    }
    /// <summary>
    /// Members take implicit values from X = 0 through FS = 14, with All = 15, so inserting a
    /// member before All shifts All and every value after the insertion point.
    /// </summary>
    public  enum ShowRegEnum:int
    {

        X,

        Y,

        M,

        S,

        T,

        C,

        D,

        FD,

        M8000,

        D8000,

        FD8000,
        ID,
        QD,
        ED,
        FS,

        All
    }
    public struct ShowRegStruct
    {
        public  string RegName;
        public  int startRegNum;
        public  int count;
        public  PeltaRo.XCPApp.XCPLC.InternalRegTypeEnum InternalRegType;
        public  int InternalRegStartNum;
    }

    /// <summary>
    /// Values are register addresses used as-is; several come in pairs 0x2000 apart, such as
    /// IOSMErr 0x603C and IOSDErr 0x403C, or CANCheckSMErr 0x60F0 and CANCheckSDErr 0x40F0.
    /// </summary>
    public 

enum SpecRegAddrEnum:int  {
        PLCInit = 0x601E,
        ForbidAllOutput = 0x6022,
        IOSMErr = 0x603C,
        IOSDErr = 0x403C,
        CANCheckSMErr = 0x60F0,
        CANCheckSDErr = 0x40F0,
        CurScanCyc = 0x400A,
        ClockInfo = 0x400D,
        PLCType = 0x4014,
        PLCInfo = 0x4015,
        MoniSBlockRunIndex=0x4276,

        LockSign = 0x7402,
        LockPsw = 0x7429,
        /// <summary>
        /// 设备状态器
        /// </summary>
        PLCStatus = 0x4400,
        /// <summary>
        /// 基址组织指针
        /// </summary>
        UserSpaceBaseAddr = 0x4402,
        /// <summary>
        /// 基址表组织
        /// </summary>
        FuncBaseTblLen = 0x4404,
        /// <summary>
        /// 对象表长度
        /// </summary>
        ObjectBaseTblLen = 0x4405,       /// <summary>
        /// 用户程序空间大小
        /// </summary>
        UserSpaceSize = 0x4406,
        /// <summary>
        /// 文件长度
        /// </summary>
        FileRecLen = 0x4407,
        /// <summary>
        /// 参数地址
        /// </summary>
        ParamBaseAddr = 0x4408,
        /// <summary>
        /// 定时器组数最大值
        /// </summary>
        TGCountMax = 0x4409,
        /// <summary>
        /// 硬件状态器
        /// </summary>
        PLCStatusOpt = 0x4428,
        CurLockPsw = 0x440A,
        LockBuf = 0x4429,
        UnLockBuf = 0x442C,
        /// <summary>
        ///写FLSAH的状态
        /// </summary>
        WriteFlashValidate = 0x442F,
        /// <summary>
        /// 工具的当前版本号
        /// </summary>
        SuitableToolVerNo = 0x4412,
        /// <summary>
        /// 工具的版本号
        /// </summary>
        ToolVerNo = 0x4430,
        /// <summary>
        /// 口令对应的密文
        /// </summary>
        CiperCode = 0x4450,
        /// <summary>
        /// 锁级别
        /// </summary>
        PswLevel = 0x4454,
        //以上跟PLC状态相关*************************************
        //以下跟COM口相关
       Com1CommMode=0x68D2,
        /// <summary>
        /// Each COM port owns seven consecutive addresses, and the port blocks step by 0x0A: Com1
        /// starts at 0x68D2, Com2 at 0x68DC and Com3 at 0x68E6. Field offsets match across ports,
        /// so Com3EndChar = 0x68E6 + 5 = 0x68EB, the same +5 offset as Com1EndChar at 0x68D7.
        /// </summary>
        Com2CommMode=0x68DC,
        Com3CommMode=0x68E6,

        Com1Modbus=(0x68D3),
        Com2Modbus=0x68DD,
        Com3Modbus=0x68E7,
        Com1OverTimeChar=0x68D4,
        Com2OverTimeChar=0x68DE,
        Com3OverTimeChar=0x68E8,
        Com1OverTimeResponse=0x68D5,
        Com2OverTimeResponse=0x68DF,
        Com3OverTimeResponse=0x68E9,
        Com1BeginChar=0x68D6,
        Com2BeginChar=0x68E0,
        Com3BeginChar=0x68EA,
        Com1EndChar=0x68D7,
        Com2EndChar=0x68E1,
        Com3EndChar=0x68EB,
        Com1FreeMode=0x68D8,
        Com2FreeMode=0x68E2,
        Com3FreeMode=0x68EC,


        HoldMem_D = 0x68CA,
        HoldMem_Detail_T_C = 0x6943,
        /// <summary>
        /// CAN波特率
        /// </summary>
        CANBaudRate = 0x695F,
        CANNodeInfo = 0x6972,

        /// <summary>
        /// 运行状态
        /// </summary>
        Mdoule1Status = 0x40FA,
        /// <summary>
        /// 模块通道信息
        /// </summary>
        Module1Info = 0x4140,
        BDInfo = 0x41CC,
        BD2Info = 0x4334,
        /// <summary>
        /// 模块配置信息起始地址
        /// </summary>
        ExModule1ConfigInfo = 0x68FA,
        BDModuleConfigInfo = 0x6932,
        BDModule2ConfigInfo = 0x693A,
        IOFilterTime = 0x6800,
        IO_I_Map = 0x680A,
        IO_O_Map = 0x684A,
        IO_I_Prop = 0x688A,
        /// <summary>
        /// MAModuleChannelInfo shares 0x68FA with ExModule1ConfigInfo, so Enum.GetName or ToString
        /// on that value may return either name; compare these by value, not by name.
        /// </summary>
        MAModuleChannelInfo = 0x68FA,
        MAModuleInfoCount = 0x6BDD,
        MAModuleInfo = 0x6BDE,
    }

    /// <summary>
    /// A snapshot whose fields mirror several SpecRegAddrEnum entries. CiperCode is null and
    /// PLCStatus is 0 until filled, and copies of the struct share one CiperCode array.
    /// </summary>
    public struct SpecRegStruct
    {
        public  bool LockSign;
        public  PeltaRo.XCPApp.XCPLC.PLCStatusEnum PLCStatus;
        public  System.UInt16 FuncBaseTblLen;
        public  System.UInt16 ObjectBaseTblLen;
        public  System.UInt16 FileRecLen;
        public  System.UInt16 TGCountMax;
        public  System.UInt32 UserSpaceBaseAddr;
        public  System.UInt16 UserSpaceSize;
        public  System.UInt16 ParamBaseAddr;
        public  System.UInt16 SuitToolVerNo;
        public  byte[] CiperCode;
        public  string CurLockPsw;
        public  System.Int16 CurPswLevel;

    }


    /// <summary>
    /// 通讯站号对应的IP地址
    /// </summary>
    public struct StationNum_IP
    {
        /// <summary>
        /// As a byte, StationNum is limited to 0–255, while Port is an int with no range check
        /// here.
        /// </summary>
        public  byte StationNum;
        public  string IP;
        public  int Port;
    }

    public struct UserRegInfoStruct
    {
        public  int UserRegNo;
        /// <summary>
        /// 设备性质可视化
        /// </summary>
        public  bool UserNoVisual;
        public  string UserRegType;
        public  string UserRegName;
        public  InternalRegTypeEnum InternalRegNo;
        public  string InternalRegName;
        public  int Carry;
        public  int NumMin;
        public  int NumMax;
        public  int UserNumStart;
        //X,Y,M,S
        public  int StartAddr;
        //T,C,D
        public  int Reg_Coil;
    }
    /// <summary>
    /// Byte-backed and numbered 1 to 17, then 22 to 25, with no members for 0 or 18–21. Casting
    /// those numbers still succeeds but yields unnamed values.
    /// </summary>
    public  enum UserRegTypeEnum:byte
    {
        X = 1,
        Y = 2,
        M = 3,
        S = 4,
        T = 5,
        C_16 = 6,
        C_32 = 7,
        C_High=8,
        SM = 9,
        D = 10,
        FD = 11,
        TD = 12,
        CD_16 = 13,
        CD_32 = 14,
        CD_HIGH=15,
        SD = 16,
        SFD = 17,
        ID = 22,
        QD = 23,
        ED = 24,
        FS = 25
    }
}
