/*
 * Declares fields-only structs and fixed-value enums for the PLC code: saved communication
 * settings, firmware version numbers, error locations for instruction lines and ladder cells,
 * register address bases and parsed register types, ladder node and operand kinds, network
 * traversal pairings, and monitoring requests and results. Most members carry explicit numbers,
 * and several enums give one value more than one name, so other code that stores or compares these
 * values depends on the numbers as written.
 */
using System;
using System.Xml.Serialization;

using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;

namespace PeltaRo.XCPApp.XCPLC
{
    /// <summary>
    /// 可序列化的Modbus信息对象
    /// </summary>
    [Serializable]
    public struct CommModeSerializeStruct
    {
        /// <summary>
        /// CommModeEnum.NotConnect equals Com, so a saved Com value cannot be told apart from
        /// NotConnect.
        /// </summary>
        public CommModeEnum Mode;
        public bool IsLAN;                  //是否本地连接
        public int StationNum;              //调试口通讯站号
        public string IPDevGUID;            //所连接IP设备ID
    }

    /// <summary>
    /// PLC增量固件信息
    /// </summary>
    [Serializable]
    public struct PLCFWInfoStruct
    {
        public short CurPLCType;            //PLC固件类型

        public short CurFWModelNo;

        public short CurFWSerialNo;
        
        public short CurSysFWVerNoMin;      //当前系统固件最小版本号      <=100：正常系统固件；>100：增量系统固件
        
        public short CurSysFWVerNo;         //当前系统固件版本号

        public short CurSerialFWVerNoMin;   //当前串口固件最小版本号

        public short CurSerialFWVerNo;      //当前串口固件版本号
        
        public string CurFWVerMes;          //当前固件版本信息

        public string CurSoftVerMes;        //当前PLCName里时间信息
    }

    /// <summary>
    /// 指令表错误信息
    /// </summary>
    public struct ErrInstInfo
    {
        public int AccSteps;
        public int RowIndex;
        /// <summary>
        /// Err uses the ushort-based ErrCodeEnum, where OK is 0 and means no error.
        /// </summary>
        public ErrCodeEnum Err;
    }

    /// <summary>
    /// 梯节点错误信息
    /// </summary>
    public struct ErrLadNodeInfo
    {
        public int RowIndex;
        public int ColIndex;
        public ErrCodeEnum Err;
    }

    /// <summary>
    /// 原始寄存器地址
    /// </summary>
    public enum InternalRegAddrEnum:int
    {
        /// <summary>
        /// Several names share a value (M and D are 0, X and SD are 0x4000, Y and FD are 0x4800, C
        /// and SSFD are 0x6C00), so ToString or a switch on a raw number cannot tell them apart.
        /// </summary>
        M = 0x0000,
        X = 0x4000,
        Y = 0x4800,
        S = 0x5000,

        T = 0x6400,
        SM = 0x6000,

        C = 0x6C00,
        SSM = 0x7400,

        TG = 0x7800,

        D = 0x0000,
        TD = 0x3000,

        CD = 0x3800,
        SD = 0x4000,
        SSD = 0x4400,
        FD = 0x4800,

        SFD = 0x6800,

        SSFD = 0x6c00,
        ED = 0x7000,
    }

    /// <summary>
    /// 解析后寄存器类型
    /// </summary>
    public enum InternalRegTypeEnum : byte
    {
        /// <summary>
        /// Codes run without gaps from None at 0 to SSFD at 18 and fit in one byte; they are type
        /// codes, not the addresses held in InternalRegAddrEnum.
        /// </summary>
        None = 0,
        X = 1,
        Y = 2,
        M = 3,
        S = 4,
        T = 5,
        C = 6,
        SM = 7,

        D = 8,
        FD = 9,
        TD = 10,
        CD = 11,
        SD = 12,
        SFD = 13,
        ED = 14,

        TG = 15,
        SSM = 16,
        SSD = 17,
        SSFD = 18,
    }

    /// <summary>
    /// 原始变量输入类型信息，内部使用
    /// </summary>
    public struct InternalRegInfoStruct
    {
        public InternalRegTypeEnum InternalRegNo;
        public string InternalRegName;
        public int StartAddr;
        public int Carry;
        public int NumMin;
        public int NumMax;
        public bool Bit_Word;
    }

    /// <summary>
    /// 扫描线宏定义
    /// </summary>
    public enum ConnectLineTypeEnum : byte
    {
        /// <summary>
        /// UP and DOWN are single bits and BOTH is their OR (1 | 2 = 3), so a test with &amp; finds
        /// either direction.
        /// </summary>
        NONE = 0,       //不与上下连接
        CLT_NONE = NONE,
        UP = 1,         //与上面连接
        DOWN = 2,       //与下面连接
        BOTH = 3,       //与上下连接
    }

    /// <summary>
    /// 梯节点类型枚举定义
    /// </summary>
    public enum NodeTypeEnum : byte
    {
        /// <summary>
        /// Several names are aliases (ND_NOP is ND_NONE, ND_MulLine is ND_LIN, ND_CONTACT is
        /// ND_INML), and ND_CN_Top2 through ND_CN_Bottom take 16 to 20 implicitly, filling the gap
        /// before ND_BOX at 21.
        /// </summary>
        ND_NONE = 0,
        ND_NOP = ND_NONE,
        ND_LIN = 1,
        ND_MulLine = ND_LIN,
        ND_INML = 2,
        ND_CONTACT = ND_INML,
        ND_INOT = 3,
        ND_EQ_Left = 4,//比较 左边的=
        ND_EQ_Right = 5,//比较 右边的=
        ND_GE_Left = 6,
        ND_GE_Right = 7,
        ND_NEQ_Left = 8,
        ND_NEQ_Right = 9,
        ND_NGE_Left = 10,
        ND_NGE_Right = 11,
        ND_DI = 12,
        ND_NDI = 13,
        ND_LABEL = 14,
        ND_TMR = 15,
        ND_CN_Top2,
        ND_CN_Top3,
        ND_CN_Mid,
        ND_CN_Frame,
        ND_CN_Bottom,
        ND_BOX = 21,
        ND_OUT_Inst = 22,
        ND_SET_Inst = 23,
        ND_RST_Inst = 24,
        ND_COMMENT = 25,
        ND_G_Left = 26,
        ND_G_Right = 27,
        ND_LE_Left = 28,
        ND_LE_Right = 29,
        ND_UpPulse = 30,
        ND_DownPulse = 31,
        ND_OUTD_Inst = 32,

        /// <summary>
        /// The ND_DW_ comparison pairs repeat the ND_EQ_Left to ND_LE_Right Left/Right pattern,
        /// starting at 33.
        /// </summary>
        ND_DW_EQ_Left = 33,//比较 左边的=
        ND_DW_EQ_Right = 34,//比较 右边的=
        ND_DW_GE_Left = 35,
        ND_DW_GE_Right = 36,
        ND_DW_NEQ_Left = 37,
        ND_DW_NEQ_Right = 38,
        ND_DW_NGE_Left = 39,
        ND_DW_NGE_Right = 40,
        ND_DW_G_Left = 41,
        ND_DW_G_Right = 42,
        ND_DW_LE_Left = 43,
        ND_DW_LE_Right = 44,
        ND_LF_Left = 45,
        ND_DBF_Left = 46,
        ND_TP_Left = 47,
        ND_TP_Right = 48,
        ND_INV_Inst = 49,
        ND_LF_Inst = 50,
        ND_MCR_Inst = 51,
        ND_GROUP_Inst = 52,
        ND_RST2_Inst = 53,
        ND_RSTD_Inst = 54,
        ND_ZRST_Inst = 55,
        ND_SETD_Inst = 56,
    }

    /// <summary>
    /// 操作数内容类型
    /// </summary>
    public enum NodeOperandTypeEnum : byte
    {
        None,           //缺少操作数
        K16,            //整数, k16
        K32,            //长整数, k32
        F32,            //浮点数, f32
        BitReg,         //位编码寄存器
        WordReg,        //字编码寄存器
        ShiftBitReg,    //移位寄存器位,可以指 T,C
        ShiftWordReg,   //移位寄存器字
        BitofWordReg,   //字型位组件,Dn.m
        WordRegbyBit,   //Km.Dn
        BitofShiftWordReg,  //字型移位寄存器位,TnZ.m 
        WordRegbyShiftBit,  //Km.TnZ 
        LabelKind,          //标签类型
        LongWordReg,    //字编码寄存器
        LongShiftWordReg,//移位寄存器字
        BitofLongWordReg,   //字型位组件,Dn.m
        BitofLongShiftWordReg, //字型移位寄存器位,TnZ.m 
        /// <summary>
        /// X0 and NOT_REG add no new values: they alias BitReg (4) and F32 (3), while the members
        /// above are numbered 0 to 16 in order.
        /// </summary>
        X0 = BitReg, NOT_REG = F32,
    }

    /// <summary>
    /// 操作数默认值信息，用于内部和LadNode之间的转换信息
    /// </summary>
    [Serializable]
    public struct OperandCodeDetailType
    {
        public NodeOperandTypeEnum OperandType;
        public InternalRegTypeEnum RegType;
        /// <summary>
        /// RegNo and OffsetNo are 16-bit unsigned, so register and offset numbers range over 0 to
        /// 65535, and BitOffset over 0 to 255.
        /// </summary>
        public UInt16 RegNo;
        public UInt16 OffsetNo;
        public byte BitOffset;
    }

    /// <summary>
    /// 字节组织点到点网络连接类型（第一个字母发起NAT穿越，第二个字母被连接）
    /// </summary>
    public enum P2PNetworkTypeEnum:Int16
    {        
        /// <summary>
        /// Each value packs two NetWorkTypeEnum codes: the high byte is the side that starts
        /// traversal and the low byte the side being connected, so CONE_SYMMETRIC 0x0203 is CONE
        /// (2) then SYMMETRIC (3).
        /// </summary>
        PUBLIC_PUBLIC = 0x0101,           //公网－公网
        PUBLIC_CONE = 0x0102,             //公网－CONE
        PUBLIC_SYMMETRIC = 0x0103,        //公网－对称
        PUBLIC_UNSYMMETRIC = 0x0104,      //公网－非对称
        CONE_PUBLIC = 0x0201,            //CONE－公网
        CONE_CONE = 0x0202,              //CONE-CONE
        CONE_SYMMETRIC = 0x0203,         //CONE-全对称
        CONE_UNSYMMETRIC = 0x0204,       //CONE-非对称
        SYMMETRIC_PUBLIC = 0x0301,       //全对称－公网
        SYMMETRIC_CONE = 0x0302,         //全对称-CONE
        SYMMETRIC_SYMMETRIC = 0x0303,    //全对称-全对称
        SYMMETRIC_UNSYMMETRIC = 0x0304,  //全对称-非对称
        UNSYMMETRIC_PUBLIC = 0x0401,     //非对称－公网
        UNSYMMETRIC_CONE = 0x0402,       //非对称-CONE
        UNSYMMETRIC_SYMMETRIC = 0x0403,  //非对称-全对称
        UNSYMMETRIC_UNSYMMETRIC = 0x0404,//非对称-非对称
    }

    /// <summary>
    /// 穿透底层网络类型
    /// </summary>
    public enum NetWorkTypeEnum:byte
    {
        PUBLIC = 1,                         //公网
        CONE = 2,                           //锥形NAT
        SYMMETRIC = 3,                      //全对称NAT
        UNSYMMETRIC = 4,                    //非对称NAT     
    }

    /// <summary>
    /// 用于监控的通讯值结构
    /// </summary>
    public struct MoniCommValStruct
    {
        public MonitorCommStruct MoniComm;
        /// <summary>
        /// The struct does not allocate these arrays; a default value leaves both bitArr and
        /// WordArr null.
        /// </summary>
        public System.Collections.BitArray bitArr;
        public Int16[] WordArr;
    }

    /// <summary>
    /// 用于监控的通讯结构
    /// </summary>
    [Serializable]
    public struct MonitorCommStruct
    {
        public string OperandString;			//字符串描述
        public InternalRegTypeEnum RegType;		//寄存器类型
        public bool IsFloat;					//左数为浮点数
        public bool ShowBit_Word;               //显示方式为位方式
        public bool Bit_Word;					//监控类型，true为位方式；false为字方式；在寄存器编辑页面描述的最终方式
        public int OffSet;						//地址偏移
        public int BitOffSet;					//位偏移
        public int FirstAddr;					//左数的通讯起始地址
        public int EndAddr;						//右数的通讯结束地址
        public int Count;						//读取字节型或位型寄存器个数，同时如果为浮点数组件，需要*2
    }
}
