namespace PeltaRo.XCPApp.Common
{
    /// <summary>
    /// Stored as ushort. Ranges group the kinds: 100s are compile errors, 300s resource conflicts,
    /// 400s model-unsupported, 1000 and up application errors.
    /// </summary>
    public enum ErrCodeEnum : ushort
    {
        OK = 0, //正确
        NoErr = OK, NoError = OK, NONE_ERR = OK,

        #region 编译错误，用来标识梯节点内容是否有错误

        NoInst = 100, //指令表缺少指令或有错误指令（不在Standard中）

        InstPosErr = 101, //指令不按照规定排列，指令在操作数之后
        ConstantKNotMatch = 102, //K1-4表示操作数类型为准但是却为位元件
        InstErr = 103, //指令表标示只能是大写字母
        LackOp = 104, //指令缺少操作数，并且不是部分特殊指令
        OpWithoutVal = 105, //操作数有限制却就一个操作数比如SFT，MOV都是两个操作数以上

        OpTypeErr = 106, //操作数类型错误( 写反了)
        UnwantedOp = 107, //操作数过多，有些操作数是无用空置的
        NumberLenErr = 108, //数据过长

        InstStringLenErr = 109, //指令过长
        Over5Op = 110, //操作数过多
        OffTypeErr = 111, //修饰符类型操作数错误

        OffRangeOver = 112, //修饰符类型操作数的范围过大，比如寄存器表示32位，修饰符过大
        Op1Op2TypeNotSame = 113, //操作数1和2类型必须一致，比如监控所有时候的X和Y，S和M
        Op1BigThanOp2 = 114, //操作数1不能大于操作数2，比如连续监控时候左边参数大于右边参数
        BitOfRegRangeOver = 115, //位元件位范围超限
        OpValErr = 116, //操作数的值超出有效范围（支持运算的寄存器地址以及操作数偏移不得≥1000）
        BorHOpOver = 117, //B,H类型修饰符后面不能再添加修饰符
        LRBrackMatchErr = 118, //操作数中左括号和右括号不匹配
        LBrackOverOne = 119, //操作数中左括号小于1
        RBrackOverOne = 120, //操作数中右括号小于1
        DotOverOne = 121, //操作数中点大于1
        OpStringLenErr = 122, //操作数长度过长或者过短
        OpNumErr = 123, //操作数数值错误
        BitOpErr = 124, //指令不允许操作位
        OpBanConstant = 125, //不允许具有常数
        OpBan32Constant = 126, //不允许具有32bit常数
        OpBanLabel = 127, //不允许具有标签
        EleNotExist = 128, //不支持该元件
        OffNumTypeErr = 129, //修饰符后面必须是整数
        BitRangeErr = 130, //字元件的位只能是0-15
        FirstLetterErr = 131, //第一位必须是字母

        BeforeLBracketHasLBracket = 132, //左括号前面仍然是左括号
        BeforeLBracketHasRBracket = 133, //左括号前面是右括号
        BeforeLBracketHasDot = 134, //左括号前面是点
        BeforeLBracketWantRBracket = 135, //左括号前面缺少右括号
        /// <summary>
        /// 166 is not assigned; 167 follows 165 directly.
        /// </summary>
        BeforeRBracketHasRBracket = 136, //右括号前面是右括号
        BeforeRBracketHasDot = 137, //右括号前面是点
        AfterRBracketHasOther = 138, //右括号后面有其他字符
        WordbyBitHasDot = 139, //位做为字类型操作数不允许有小数点
        AfterRBracketDotOrNone = 140,
        OpTypeBanLabel = 141, //操作数类型不允许为标签
        OpTypeBanILabel = 142, //操作数类型不允许为内部标签
        OpTypeBanPLabel = 143, //操作数类型不允许为外部标签

        PLabelNumErr = 144, //外部标签P后面必须是数字

        PLabelRangeOver = 145, //外部标签P范围过大
        ILabelLenErr = 146, //内部标签I后面必须是2个整数
        ILabelNumErr = 147, //内部标签I后面必须是数字
        ILabelSecondRangeOver = 148, //内部标签第二个范围过大
        ILabelFirstRangeOver = 149, //内部标签第一个范围过大
        NoRangeNotMatchOpType = 150, //无范围标签类型与操作数类型（位类型、字类型）不匹配
        EleOpSignErr = 151, //元件之后 出现了错误符号

        NotSupportBitEleType = 152, //不支持的 位 元件
        NotSupportWordEleType = 153, //不支持的 字 元件
        NotSupportOffBitEleType = 154, //不支持的 偏移位元件
        NotSupportOffWordEleType = 155, //不支持的 偏移字元件

        NotSupportBitOfWord = 156, //不支持位做为字类型，比如MOV [Y.3]、[Y.2-Y.4]、一个操作数中含有多个寄存器地址
        NotSupportWordCombyBit = 157, //不支持字总体做为位类型 ，比如：D/T/C、数字类型，浮点类型、指定的寄存器类型比如X0.2
        NotSupportBitOfOffWord = 158, //不支持位做为偏移字类型，比如MOV ,D[Y.3]，或者操作数对应多个偏移寄寄存器
        NotSupportWordCombyOffBit = 159, //不支持字做为偏移位：比如D[±],K,浮点类型
        BitNumErr = 160, //位不能相加
        DotMoreThanOne = 161,
        BracketNotMatch = 162,
        NotSupportOpType = 163,
        ConstantRangeOver = 164,
        OffAfterRBracketHasOther = 165,
        OffAfterRBracketNotDot = 167,
        EleTypeNotMatch = 168,                 // 元件类型不匹配
        EleSpecErr = 169, //元件T n,n>=10
        OffOverSpecRange = 170, //修饰范围，DX0，DM0，DY0，DT,DC
        EleNoNumber = 171, //元件后面缺少数字
        OffNoNumber = 172, //修饰符后面缺少数字
        NumOverSpecRange = 173, //元件后面数字过大：X/Y0..35 ，shift寄储器 0-255，标志位M,S 2047
        #endregion

        #region 最终连接错误，表明无法将梯图指令表生成可用的内部编码
        UnknowErr = 174, //未知错误
        ConstantNoNum = 175, //常数没有数字
        InterFileDestroy = 176, //内部文件损坏
        AddrFileOpenFail = 177, //JDL设备文件打开失败 
        AddrGreatNum = 178, //地址个数过多
        ExtAddrGreatNum = 179, //扩展设备个数过多
        /// <summary>
        /// 180 is not assigned.
        /// </summary>
        FunAddrGreatArrNum = 181, //所选功能地址范围大于文件可定义范围
        FunAddrGreat100 = 182, //所选功能地址范围大于1-100
        TTableNoInstCode = 183, //跳转表或子程序中没有操作码
        ParamGreatTotal = 184, //参数过多，超出了编译器系统数据栈容量
        NotExistLabel = 185, //不存在该标签(PID)
        XYNotOctLetter = 186, //XY元件后面的数字必须是8进制
        UserCodeOverFlow = 187, //用户空间满
        NoInstTempl = 188, //无指令模板

        NoIndirectFuncAddr = 189, //寄存器变址时，无下接功能地址
        ReadIniFile = 190, //PLC参数文件读取错误
        InstTempl = 191, //指令模板文件读取错误
        NoFuncAddr = 192, //间接地址为0（原来是指针，改成其他元件了）
        NoDirectAddr = 193, //直接地址为0（没有该元件）
        CantOpenInterFile = 194, //不能打开内部支持文件，比如MTWD.Ini,MTWD-B.Ini
        CantOpenConfigFile = 195, //不能打开功能文件
        CantOpenTerFile = 196, //不能打开触摸屏文件
        CantOpenProjFile = 197, //不能打开工程文件
        InteruptSign = 198, //中断符号标志错误
        STLFollowEnd = 199, //有STL的语句块没有STLE
        CantOpenInteruptFile = 200, //不能打开中断设置文件

        NoMatchForNext = 201, //For比Next多
        CantUseSpec = 202, //不可采用特指
        NoMatchSTL_STLE = 203, //STL和STLE个数不一样
        ForNextOverFlow = 204, //FOR NEXT嵌套超过5次
        STL_STLEOverFlow = 205, //STL STLE嵌套超过5次
        CantSupportInterVer = 206, //程序中包含此版本程序不支持的功能

        SpecFunc = 207, //!!!导出内码不支持该功能块
        ModelNoSupportFunc = 208, //!!!机型不支持该功能块

        ModelNoReg = 209, //!!!机型不支持该寄存器
        CantOpenTGFile = 210, //不能打开TG文件
        InstLong = 211, //行指令表过长！
        RowNodesLarge12 = 212, //单元连接个数大于了12个
        OpenFileFailure = 213, // panic in trace:!!!CreateFile (return): The process cannot access the file because it is being used by another process

        NotConnectWithRightMasterLine = 214, //未连接右侧主母线

        NodeErr = 215, //节点出错
        MC_Over = 216, //MC超出范围
        VerticalLineInCompareNode = 217, //比较节点包含竖线
        LeftNotConnect = 218, //左节点未连接
        RightNotConnect = 219, //右节点未连接
        LeftMidNotConnect = 220, //左中节点未连接
        LeftBottomNotConnect = 221, //左下节点未连接
        SelfConnect = 222, //自连接
        FlowPending = 223, //流向未定，需人工介入
        FlowCanNotSure = 224, //流向不定
        Top2NodeNotComplete = 225, //二重线缺右侧连接
        Top3NodeNotComplete = 226, //三重线不完整
        MidShouldNotAppear = 227, //中间线不应该出现
        BottomShouldNotAppear = 228, //底部线不应该出现
        FrameShouldNotAppear = 229, //边框线不应该出现
        LeftIsML = 230, //左侧是母线
        LeftMidIsML = 231, //左中是母线
        LeftBottomIsML = 232, //左下是母线
        NodeAlone = 233, //单节点
        LinkLogicError = 234, //连接逻辑错误

        MCSLarger10 = 235, //MC模式数目大于10
        MCRLargerMCS = 236,//MCR模式数量大于MCS数量

        #endregion

        #region 资源冲突错误
        ERR_SINGLECOUNT_ConflictResources = 300,//单相计数
        ERR_DOUBLECOUNT_ConflictResources = 301,//双向计数                       
        ERR_ABCOUNT_ConflictResources = 302,//AB 计数                           
        ERR_HTMR_ConflictResources = 303,//HTMR资源冲突                      
        ERR_PLSR_ConflictResources = 304,//PLSR资源冲突                      
        ERR_DRVI_ConflictResources = 305,//DRVI资源冲突                      
        ERR_DRVA_ConflictResources = 306,//DRVA资源冲突                      
        ERR_PLSY_ConflictResources = 307,//PLSY资源冲突                      
        ERR_MPLSR_ConflictResources = 308,//MPLSR资源冲突                     
        ERR_PLSA_ConflictResources = 309,//PLSA资源冲突                      
        ERR_MPLSRY_ConflictResources = 310,//MPLSRY资源冲突                    
        ERR_PLSF_ConflictResources = 311,//PLSF资源冲突                      
        ERR_ZRN_ConflictResources = 312,//ZRN资源冲突                      
        ERR_PWM_ConflictResources = 313,//PWM资源冲突                      
        ERR_FRQM_ConflictResources = 314,//FRQM资源冲突                     
        ERR_SequenceFPGAPulse_ConflictResources = 315,//连续FPGA实现的脉冲资源冲突          
        ERR_Gram_HSC24_Unsupport = 316,//Gram版化妆机不支持24倍频。              
        ERR_FOLLOW_ConflictResources = 317,//FOLLOW功能占用相应脉冲资源  
        ERR_PTF_ConflictResources = 318,//PTF功能占用相应脉冲资源
        ERR_DSZR_ConflictResources = 319,//DSZR功能占用相应脉冲资源
        ERR_PTO_K1_ConflictResources = 320,//PTO指令占用中断资源
        ERR_ExternInt_ConflictResources = 321,//动作指令和脉冲映射同时占用了中断资源
        ERR_PLSAY_ConflictResources = 322,//PLSAY资源冲突   
        ERR_PTOA_ConflictResources = 323, //PTOA资源冲突
        ERR_PTO_K2_ConflictResources = 324,//PTO指令占用中断资源
        ERR_DSPLSR_ConflictResources = 325,//DSPLSR资源冲突
        ERR_DSPLSA_ConflictResources = 326,//DSPLSA资源冲突
        ERR_MotionCnotrol_ConflictResources = 327, //脉冲输出类型重复指定
        ERR_BDAndPulsePort_ConflictResources = 328, //扩展板和本体上都有对应的输出
        #endregion

        #region 机型不支持错误
        UnsupportERR_HSC_SETCD = 400,//机型不支持HSC_SETCD，某些应用模式，Gram模式
        UnsupportERR_HSCR = 401,//某些机型不支高速计数器复位和启动
        UnsupportERR_MOV_HSC = 402,//某些机型不支高速计数器复位和启动

        UnsupportERR_HCNT = 403,//机型不支HCNT
        UnsupportERR_HCNT24 = 404,//某些版本机型不支持24倍频

        UnsupportERR_STR = 405,//指令执行过程中和指令执行后，源操作数保持不变,主要是机型支持
        UnsupportERR_STRR = 406,//指令执行过程中和指令执行后，源操作数保持不变,主要是机型支持
        UnsupportERR_STRS = 407,//指令执行过程中和指令执行后，源操作数保持不变,主要是机型支持

        UnsupportERR_PLSR = 408,//PLSR Dn.1不支持特指方式，PLSR V压根就不支持，某些版本机型支持
        UnsupportERR_DRVI = 409,//DRVI Dn.1不支持特指方式，PLSR V压根就不支持，某些版本机型支持
        UnsupportERR_DRVA = 410,//DRVA Dn.1不支持特指方式，PLSR V压根就不支持，某些版本机型支持
        UnsupportERR_PLSY = 411,//DRVA Dn.1不支持特指方式，PLSR V压根就不支持，某些版本机型支持
        UnsupportERR_MPLSR = 412,//DRVA Dn.1不支持特指方式，PLSR V压根就不支持，某些版本机型支持
        UnsupportERR_PLSA = 413,//DRVA Dn.1不支持特指方式，PLSR V压根就不支持，某些版本机型支持
        UnsupportERR_PLSAY = 414,//DRVA Dn.1不支持特指方式，PLSR V压根就不支持，某些版本机型支持                
        UnsupportERR_MPLSRY = 415,//MPLSRY Dn.1不支持特指方式
        UnsupportERR_PLSF = 416,//某些机型不支持JUMP后面接PLSF
        UnsupportERR_ZRN = 417,//某些机型不支持ZRN：输出的模式N中，进行原点复位时回原点Dn.3＝0指定D0,1指定D2号,不支持D0.5,不支持D0.0-4位，没有RDZ.2 F.M[]指定
        UnsupportERR_PWM = 418,//某些机型不支持PWM：输出的模式N中，进行原点复位时回原点Dn.3＝0指定D0,1指定D2号,不支持D0.5,不支持D0.0-4位，没有RDZ.2 F.M[]指定
        UnsupportERR_FRQM = 419,//某些机型不支持FRQM
        UnsupportERR_FOLLOW = 420,//某些机型不支持FOLLOW
        UnsupportERR_PTO_K1 = 421,//某些机型不支持DVBD电子编码器的S0.40,S0.41
        UnsupportERR_PTOA_K1 = 422,//某些机型不支持PTOA
        UnsupportERR_PTO_K2 = 423,//还有变址修饰符
        UnsupportERR_PTF = 424,//某些机型不支持PTF
        UnsupportERR_DSZR = 425,//某些机型不支持DSZR
        UnsupportERR_DSPLSR = 426,//某些机型不支持DSPLSR
        UnsupportERR_DSMPLSR = 427,//某些机型不支持DSMPLSR
        UnsupportERR_DSMPLSRY = 428,//某些机型不支持DSMPLSRY
        UnsupportERR_DSPLSA = 429,//某些机型不支持DSPLSA
        UnsupportERR_DSMPLSA = 430,//某些机型不支持DSMPLSA
        UnsupportERR_DSMPLSAY = 431,//某些机型不支持DSMPLSAY
        #endregion

        #region 异常信息列表
        App_Copy = 1000, //不支持【复制】功能
        App_Paste = 1001, //不支持【粘贴】功能
        App_File_Folder = 1002, //不支持【文件夹】功能
        FileReadWrite = 1003, //对文件进行读写操作时出错
        ClipBoard = 1004, //在使用剪贴板时出错
        ComPort_Timeout = 1005, //通讯异常，操作超时
        ComPort_OpenError = 1006, //通讯端口打开错误
        ComPort_HasOpened = 1007, //通讯端口已经打开
        ComPort_NotExist = 1008, //通讯端口不存在
        CommFast = 1009, //通讯速度不支持！
        ModBus_CRC = 1010, //CRC校验错误
        ModBus_DeviceAddr = 1011, //设备站号码错误
        ModBus_FuncCode = 1012, //功能码错误
        ModBus_RegAddr = 1013, //寄存器地址错误
        ModBus_RegData = 1014, //寄存器数值错误
        ModBus_ReadReg = 1015, //读寄存器错误
        ModBus_WriteReg = 1016, //写寄存器错误
        ModBus_ReadFile = 1017, //读参数错误
        ModBus_WirteFile = 1018, //写参数错误
        ModBus_FlashWrite = 1019, //清参数失败
        ModBus_FileNum = 1020, //文件编号错误
        ModBus_RecordNum = 1021, //记录号错误
        ModBus_Undefined = 1022, //未定义错误
        RegInit = 1023, //PLC寄存器初始化错误
        PLCRun = 1024, //控制PLC运行异常
        PLCStop = 1025, //控制PLC停止异常
        PLCDownloadOnline = 1026, //程序在线下载时出错
        Model_Serial = 1027, //两连接对象之机型及系列不匹配
        FWSysVersion = 1028, //固件系统版本不匹配
        SoftSysVersion = 1029, //编译器系统版本不匹配
        FWSerialVersion = 1030, //固件SERIAL版本不匹配
        SoftSerialVersion = 1031, //编译器SERIAL版本不匹配
        WriteFlashValidate = 1032, //写FLASH校验异常！
        AllLadNodesCheck = 1033, //梯形图检查时出错
        AllInstListCheck = 1034, //指令表检查时出错
        LadToInternal = 1035, //梯形图转换成内码时出错
        InstToInternal = 1036, //指令表转换成内码时出错
        LockPsw = 1037, //加锁失败，设备有误或者密码不一致
        UnLockPsw = 1038, //解锁失败，设备有误或者密码不一致
        GramCheck = 1039, //它机型程序机型不一致是否继续下载程序？

        InternalCodeNull = 1040, //内部编码为空
        SaveInternalCode = 1041, //保存内部编码文件到当前目录
        TGCountMax = 1042, //TG触点数超出范围
        RowCountMax = 1043, //梯形图航数超出范围

        InternalToFlowCode = 1044, //内部编码转换为流程编码时出错！ 
        CreateExeCode = 1045, //创建可执行代码文件时出错
        CreateTGFile = 1046, //创建TG文件时出错
        CreateProjectHead = 1047, //创建配置项头文件时出错
        UserSpace = 1048, //程序剩余空间大小
        Cancel = 1049, //用户取消此次操作
        RegMoni = 1050, //寄存器监视出错
        SavePLCInfo = 1051, //保存PLCInfo出错
        SaveLadNodes = 1052, //保存梯形图信息出错
        SaveConfigData = 1053, //保存系统区信息出错
        SaveRegComment = 1054, //保存注释信息出错
        SaveFreeMoniList = 1055, //保存任意监视信息出错
        SaveLadDataExtend = 1056, //保存上排注释信息出错
        SaveOnlyDownload = 1057, //保存注释信息出错
        SavePrjInfo = 1058, //保存工程信息出错
        SaveBackup = 1059, //保存程序备份信息出错
        SaveConfigBlcok = 1060, //保存可配置功能块信息出错
        SaveSequenceBlcok = 1061, //保存时序块信息出错
                                 
        OpenPLCInfo = 1062, //加载PLCInfo出错
        OpenLadNodes = 1063, //加载梯形图信息出错
        OpenConfigData = 1064, //加载系统区信息出错
        OpenRegComment = 1065, //加载注释信息出错
        OpenFreeMoniList = 1066, //加载任意监视信息出错
        OpenLadDataExtend = 1067, //加载上排注释信息出错
        OpenIPDevices = 1068, //加载IP设备信息出错
        OpenPrjInfo = 1069, //加载工程信息出错
        OpenOldXCPFile = 1070, //打开旧版本的工程文件，无法使用
        OpenConfigBlcok = 1071, //打开配置块信息错误
        OpenSequenceBlcok = 1072, //打开时序块配置信息错误

        FileNoCompatible = 1073,//程序不兼容
        FileFormatOld = 1074, //文件格式较老，正在转换为2008格式
        FileFormatNew = 1075, //文件格式过于新，不能进行转换
        CfgFileFormatOld = 1076,//配置文件格式较老，兼容问题可能导致出错
        CfgFileFormatNew = 1077,//配置文件格式较新或无法打开配置文件
        OpenXCPConfigFile = 1078,//打开XCP软件配置文件错误

        UDPTimeout = 1079,//UDP通讯超时
        UDPBroadcast = 1080,//UDP通讯广播发送数据时超时
        RemoteHostClose = 1081,//远端网络数据连接被关闭
        LoginServer1 = 1082,//设备验证服务器时出错
        LoginServer2 = 1083,//手机验证服务器时超时

        RegisterNetworkType = 1084,//设备注册到服务器
        GetDeviceInfoFromServer = 1085,//服务器中获得设备信息
        TransmitCmd = 1086,//指令发送失败
        HeartCmdToServer = 1087,//发送心跳包到服务器
        PunchHole = 1088,//发送穿洞指令失败
        NATTraversing = 1089,//NAT穿越时失败    
        ConnectGPRS = 1090,//使用GPRS链接失败
        DisconnectGPRS = 1091,//关闭GPRS时失败
        GetNextServerInfo = 1092,//获得特定服务器信息失败
        WakeUp = 1093,//唤醒DTU失败!可能授权数据已过期,请重新打开连接

        NotSupportFuncB = 1094,//程序中包含此版本编译器不支持的功能块
        FuncBCompile = 1095,//编译功能块时出错,请重启你的XCP辅助程序
        FuncBLink = 1096,//功能块链接时出错
        NotSupportSBlock = 1097, //程序中包含此版本编译器或固件不支持的时序块功能
        NotSupportModel = 1098, //程序中包含此机型不支持的功能
        Expand_Collapse = 1099,//使用梯形图折叠功能时错误
        CantFindBlock = 1100,//试图打开文件时，找不到或文件指定的位置不正确
        Common = 1101,//常见错误（暂时）
        /// <summary>
        /// Marks the end of the list; keep it after every real code.
        /// </summary>
        BackupPrj = 1102,
        LastErr = 1103,
        #endregion
    }

    /// <summary>
    /// 错误级别，从低到高
    /// </summary>
    public enum ErrRankEnum
    {
        /// <summary>
        /// Ordered from least to most severe, so levels can be compared numerically.
        /// </summary>
        Warn = 0,           //:提示信息，无连接影响
        ErrSuccess = Warn,
        CommonErr = 1,      //常见：可能是其他错误由于错误代码不是错误码，可能致使程序继续执行连锁反应
        CompileErr = 2,     //编译错误:不连锁，导致无法继续编译
    }
}
