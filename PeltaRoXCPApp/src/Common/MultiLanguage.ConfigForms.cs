/*
 * Supplies the localized text for the configuration, PLC information and monitoring forms, with
 * one nested struct per form and one string property per message or label. Each property maps to
 * one key in one section of the language ini file. Most getters call IniOpt.ReadLangStrValue the
 * first time they are asked and keep the result in a private backing field of the same struct, so
 * later reads return the stored string without touching the file. The others pass their section,
 * key and backing field by reference to ReadLang. A null backing field means "not yet loaded", and
 * a default instance of any of these structs starts with every string in that state.
 */
using System.Windows.Forms;

namespace PeltaRo.XCPApp.Common
{
    /// <summary>
    /// 多语言类
    /// </summary>
    public static partial class MultiLanguage
    {
        #region 程序独有语言资源结构
        /// <summary>
        /// 工程
        /// </summary>
        public partial struct LangXCPProjectStruct
        {
            /// <summary>
            /// Returns the NeedRestore text from section XCPProject. The language ini is read only
            /// while the cached value is still null; otherwise the stored string is returned
            /// unchanged.
            /// </summary>
            public string NeedRestore
            {
                get
                {
                    // Null is the only "not loaded yet" marker. If ReadLangStrValue itself yields
                    // null, nothing usable is stored, so every later access repeats the lookup
                    // until a non-null string comes back.
                    if (_NeedRestore == null)
                    {
                        // The cache is a field of this struct instance, so a stored value is seen
                        // only through that same instance. Reading the property on a separate copy
                        // of the struct starts from that copy's own field.
                        _NeedRestore = IniOpt.ReadLangStrValue("XCPProject", "NeedRestore");
                    }
                    return _NeedRestore;
                }
            }
        }
        /// <summary>
        /// 公共语言资源结构体
        /// </summary>
        public struct LangSBlockStruct
        {
            /// <summary>
            /// Backing fields for the SBlock texts. Both start null in a default instance of this
            /// value type and are filled only through the ref arguments passed to ReadLang below.
            /// </summary>
            private string _SBlock;
            private string _LimitSBlockCount;
            public string SBlock
            {
                get
                {
                    // Both the section and the key are 'SBlock'. The two arguments are looked up
                    // independently, so the same word can serve as both. Passing _SBlock by ref
                    // lets ReadLang write straight into this instance's field.
                    return ReadLang("SBlock", "SBlock", ref _SBlock);
                }
            }
            public string LimitSBlockCount
            {
                get
                {
                    // Uses the same section as SBlock with a different key, so the two messages
                    // stay separate entries that can be translated on their own.
                    return ReadLang("SBlock", "LimitSBlockCount", ref _LimitSBlockCount);
                }
            }
        }
        /// <summary>
        /// 配置CAN窗体的语言资源结构体
        /// </summary>
        public struct LangConfigCANFormStruct
        {
            /// <summary>
            /// Every property of this struct reads section ConfigCANForm, using a key spelled
            /// exactly like the property name. Renaming a property does not rename the key literal,
            /// so change both together to keep reading the same ini entry.
            /// </summary>
            private string _CANConfigErr;
            /// <summary>
            /// CAN配置程序偏移地址计算出错了，检查是否有冲突配置！
            /// </summary>
            public string CANConfigErr
            {
                get
                {
                    // The first access runs the lookup and stores the result, and later accesses
                    // skip the call. For example, reading CANConfigErr three times on one instance
                    // performs one ini read, provided the first read returns non-null text.
                    if (_CANConfigErr == null)
                    {
                        // The assignment comes before the return, so the first call returns the
                        // same string reference that every later call returns.
                        _CANConfigErr = IniOpt.ReadLangStrValue("ConfigCANForm", "CANConfigErr");
                    }
                    return _CANConfigErr;
                }
            }

            private string _CANInputErr;
            /// <summary>
            /// 要求输入1——127之间的整数，输入错误
            /// </summary>
            public string CANInputErr
            {
                get
                {
                    // This getter produces only the message text. It does not check the 1 to 127
                    // range given in its summary, and nothing else in this struct does either.
                    if (_CANInputErr == null)
                    {
                        _CANInputErr = IniOpt.ReadLangStrValue("ConfigCANForm", "CANInputErr");
                    }
                    return _CANInputErr;
                }
            }
            private string _NodeIDNum;
            /// <summary>
            /// 设备号
            /// </summary>
            public string NodeIDNum
            {
                get
                {
                    if (_NodeIDNum == null)
                    {
                        // Key NodeIDNum in ConfigCANForm supplies the device number label. Its
                        // cache field is independent of RemoteNodeID below, which reads its own
                        // key.
                        _NodeIDNum = IniOpt.ReadLangStrValue("ConfigCANForm", "NodeIDNum");
                    }
                    return _NodeIDNum;
                }
            }
            private string _NeedNum;
            /// <summary>
            /// 当前从站需要用到的局部站号数量
            /// </summary>
            public string NeedNum
            {
                get
                {
                    // A NeedNum property also exists in LangConfigHoldMemFormStruct, but that one
                    // reads section ConfigHoldMemForm. The section argument keeps them apart, so
                    // the two can have different wording and separate caches.
                    if (_NeedNum == null)
                    {
                        _NeedNum = IniOpt.ReadLangStrValue("ConfigCANForm", "NeedNum");
                    }
                    return _NeedNum;
                }
            }
            private string _Configed;
            /// <summary>
            /// 已配置
            /// </summary>
            public string Configed
            {
                get
                {
                    if (_Configed == null)
                    {
                        // Configed and NotConfig read two separate keys, so each status word is
                        // translated on its own. Neither getter builds its text from the other.
                        _Configed = IniOpt.ReadLangStrValue("ConfigCANForm", "Configed");
                    }
                    return _Configed;
                }
            }
            private string _NotConfig;
            /// <summary>
            /// 未配置
            /// </summary>
            public string NotConfig
            {
                get
                {
                    if (_NotConfig == null)
                    {
                        // If ReadLangStrValue returns null for NotConfig, nothing is stored, and
                        // the label is read again on each access instead of being cached.
                        _NotConfig = IniOpt.ReadLangStrValue("ConfigCANForm", "NotConfig");
                    }
                    return _NotConfig;
                }
            }
            private string _SelTreeNode;
            /// <summary>
            /// 请选择设备节点
            /// </summary>
            public string SelTreeNode
            {
                get
                {
                    if (_SelTreeNode == null)
                    {
                        // SelTreeNode is fetched like the others. The getter knows nothing about
                        // any tree selection and returns the same text on every call once loaded.
                        _SelTreeNode = IniOpt.ReadLangStrValue("ConfigCANForm", "SelTreeNode");
                    }
                    return _SelTreeNode;
                }
            }
            private string _TotolNum;
            /// <summary>
            /// 总数为
            /// </summary>
            public string TotolNum
            {
                get
                {
                    if (_TotolNum == null)
                    {
                        // The key literal is 'TotolNum', spelled exactly like the property name.
                        // An ini entry under any other spelling is not matched by this lookup.
                        _TotolNum = IniOpt.ReadLangStrValue("ConfigCANForm", "TotolNum");
                    }
                    return _TotolNum;
                }
            }
            private string _Num;
            /// <summary>
            /// 数
            /// </summary>
            public string Num
            {
                get
                {
                    if (_Num == null)
                    {
                        // The key Num is short and generic, but it belongs to the ConfigCANForm
                        // section, so a Num key in another section does not collide with it.
                        _Num = IniOpt.ReadLangStrValue("ConfigCANForm", "Num");
                    }
                    return _Num;
                }
            }
            private string _LocalAddr;
            /// <summary>
            /// 本站偏移地址
            /// </summary>
            public string LocalAddr
            {
                get
                {
                    if (_LocalAddr == null)
                    {
                        // LocalAddr, RemoteAddr and RemoteNodeID read three unrelated keys. Each
                        // getter touches only its own backing field, so loading one leaves the
                        // other two null until they are requested.
                        _LocalAddr = IniOpt.ReadLangStrValue("ConfigCANForm", "LocalAddr");
                    }
                    return _LocalAddr;
                }
            }
            private string _RemoteAddr;
            /// <summary>
            /// 对象强制软元件
            /// </summary>
            public string RemoteAddr
            {
                get
                {
                    if (_RemoteAddr == null)
                    {
                        _RemoteAddr = IniOpt.ReadLangStrValue("ConfigCANForm", "RemoteAddr");
                    }
                    return _RemoteAddr;
                }
            }
            private string _RemoteNodeID;
            /// <summary>
            /// 对象设备号
            /// </summary>
            public string RemoteNodeID
            {
                get
                {
                    if (_RemoteNodeID == null)
                    {
                        // RemoteNodeID is loaded independently of NodeIDNum, and the two labels
                        // share no field.
                        _RemoteNodeID = IniOpt.ReadLangStrValue("ConfigCANForm", "RemoteNodeID");
                    }
                    return _RemoteNodeID;
                }
            }
            private string _WriteWordItemNum;
            /// <summary>
            /// 写对象数据块数(字)
            /// </summary>
            public string WriteWordItemNum
            {
                get
                {
                    if (_WriteWordItemNum == null)
                    {
                        // The four block-count labels form a grid of write/read by word/bit, each
                        // with its own key. For example, WriteBitItemNum reads key
                        // 'WriteBitItemNum', not 'WriteWordItemNum'. A swapped literal would show
                        // the wrong label without raising any error.
                        _WriteWordItemNum = IniOpt.ReadLangStrValue("ConfigCANForm", "WriteWordItemNum");
                    }
                    return _WriteWordItemNum;
                }
            }
            private string _WriteBitItemNum;
            /// <summary>
            /// 写对象数据块数(位)
            /// </summary>
            public string WriteBitItemNum
            {
                get
                {
                    if (_WriteBitItemNum == null)
                    {
                        _WriteBitItemNum = IniOpt.ReadLangStrValue("ConfigCANForm", "WriteBitItemNum");
                    }
                    return _WriteBitItemNum;
                }
            }
            private string _ReadWordItemNum;
            /// <summary>
            /// 读对象数据块数(字)
            /// </summary>
            public string ReadWordItemNum
            {
                get
                {
                    if (_ReadWordItemNum == null)
                    {
                        // This is the read-side counterpart of WriteWordItemNum. Its field
                        // _ReadWordItemNum is separate, so loading the write label does not
                        // preload this one.
                        _ReadWordItemNum = IniOpt.ReadLangStrValue("ConfigCANForm", "ReadWordItemNum");
                    }
                    return _ReadWordItemNum;
                }
            }
            private string _ReadBitItemNum;
            /// <summary>
            /// 读对象数据块数(位)
            /// </summary>
            public string ReadBitItemNum
            {
                get
                {
                    if (_ReadBitItemNum == null)
                    {
                        // This is the last of the four block-count labels. Like the others, it
                        // returns the stored text as is, with no formatting or count inserted.
                        _ReadBitItemNum = IniOpt.ReadLangStrValue("ConfigCANForm", "ReadBitItemNum");
                    }
                    return _ReadBitItemNum;
                }
            }
        }
        /// <summary>
        /// 配置掉电保持内存窗体的语言资源结构体
        /// </summary>
        public struct LangConfigHoldMemFormStruct
        {
            /// <summary>
            /// All four strings of this struct come from section ConfigHoldMemForm, each keyed by
            /// its own property name.
            /// </summary>
            private string _HoldMemErr;
            /// <summary>
            /// 保持内存越界了，共
            /// </summary>
            public string HoldMemErr
            {
                get
                {
                    if (_HoldMemErr == null)
                    {
                        // HoldMemErr is returned exactly as stored in the ini. The getter adds no
                        // count or number to the text.
                        _HoldMemErr = IniOpt.ReadLangStrValue("ConfigHoldMemForm", "HoldMemErr");
                    }
                    return _HoldMemErr;
                }
            }
            private string _Warning;
            /// <summary>
            /// 警告
            /// </summary>
            public string Warning
            {
                get
                {
                    if (_Warning == null)
                    {
                        // Warning is a key within ConfigHoldMemForm only. A Warning entry in any
                        // other section is a different lookup and does not share this cache.
                        _Warning = IniOpt.ReadLangStrValue("ConfigHoldMemForm", "Warning");
                    }
                    return _Warning;
                }
            }
            private string _InputNumOver;
            /// <summary>
            /// 的保持内存配置大小为负数或0
            /// </summary>
            public string InputNumOver
            {
                get
                {
                    if (_InputNumOver == null)
                    {
                        // The property is tied only to the key literal InputNumOver. The ini entry
                        // under that key, not the summary above, decides what is shown.
                        _InputNumOver = IniOpt.ReadLangStrValue("ConfigHoldMemForm", "InputNumOver");
                    }
                    return _InputNumOver;
                }
            }
            private string _NeedNum;
            /// <summary>
            /// 需要
            /// </summary>
            public string NeedNum
            {
                get
                {
                    if (_NeedNum == null)
                    {
                        // This cache is separate from NeedNum in the CAN struct even though the
                        // key string is the same, because the section argument differs.
                        _NeedNum = IniOpt.ReadLangStrValue("ConfigHoldMemForm", "NeedNum");
                    }
                    return _NeedNum;
                }
            }
        }
        /// <summary>
        /// 配置PLC模块窗口的语言资源结构体
        /// </summary>
        public struct LangConfigPLCModuleFormStruct
        {
            /// <summary>
            /// The three strings here read section ConfigPLCModuleForm. ReadModuleErr and NoModule
            /// also exist as properties in other structs, where they read PLCConfigBaseForm and
            /// PLCModuleInfoForm respectively, so each has its own entry and cache.
            /// </summary>
            private string _ReadModuleErr;
            /// <summary>
            /// PLC上的型号数据读取错误
            /// </summary>
            public string ReadModuleErr
            {
                get
                {
                    if (_ReadModuleErr == null)
                    {
                        _ReadModuleErr = IniOpt.ReadLangStrValue("ConfigPLCModuleForm", "ReadModuleErr");
                    }
                    // Returning the field rather than the call result gives one code path for both
                    // the first read and later reads.
                    return _ReadModuleErr;
                }
            }
            private string _NoModule;
            /// <summary>
            /// 无
            /// </summary>
            public string NoModule
            {
                get
                {
                    if (_NoModule == null)
                    {
                        // This reads key NoModule in ConfigPLCModuleForm. A NoModule read from
                        // another section may return different text, so the two values are not
                        // interchangeable.
                        _NoModule = IniOpt.ReadLangStrValue("ConfigPLCModuleForm", "NoModule");
                    }
                    return _NoModule;
                }
            }
            private string _ConfigModuleErr;
            /// <summary>
            /// 写模块配置失败
            /// </summary>
            public string ConfigModuleErr
            {
                get
                {
                    if (_ConfigModuleErr == null)
                    {
                        // ConfigModuleErr loads once like the others. A null result from the ini
                        // leaves _ConfigModuleErr null and triggers a fresh lookup on the next
                        // read.
                        _ConfigModuleErr = IniOpt.ReadLangStrValue("ConfigPLCModuleForm", "ConfigModuleErr");
                    }
                    return _ConfigModuleErr;
                }
            }
        }
        /// <summary>
        /// 配置PLC串口窗体的语言资源结构体
        /// </summary>
        public struct LangConfigPLCSerialFormStruct
        {
            /// <summary>
            /// The nine serial-port strings are all read from section ConfigPLCSerialForm, with the
            /// property name as the key.
            /// </summary>
            private string _EndCharErr;
            /// <summary>
            /// 参数定义--结束符错误，请输入一个2位数的16进制字符(00~ff)
            /// </summary>
            public string EndCharErr
            {
                get
                {
                    if (_EndCharErr == null)
                    {
                        // EndCharErr and BeginCharErr are paired messages under separate keys. The
                        // getter only fetches text and does not validate any hex value itself.
                        _EndCharErr = IniOpt.ReadLangStrValue("ConfigPLCSerialForm", "EndCharErr");
                    }
                    return _EndCharErr;
                }
            }
            private string _BeginCharErr;
            /// <summary>
            /// 参数定义--起始符错误，请输入一个2位数的16进制字符(00~ff)
            /// </summary>
            public string BeginCharErr
            {
                get
                {
                    if (_BeginCharErr == null)
                    {
                        // BeginCharErr is fetched from its own key, so changing the EndCharErr
                        // entry has no effect on it.
                        _BeginCharErr = IniOpt.ReadLangStrValue("ConfigPLCSerialForm", "BeginCharErr");
                    }
                    return _BeginCharErr;
                }
            }
            private string _ReplyOverTime;
            /// <summary>
            /// 参数定义--应答超时，请输入 0~30000
            /// </summary>
            public string ReplyOverTime
            {
                get
                {
                    if (_ReplyOverTime == null)
                    {
                        // ReplyOverTime and CharOverTime are two keys for two timeout messages.
                        // Nothing here checks the 0 to 30000 range; the getters only load wording.
                        _ReplyOverTime = IniOpt.ReadLangStrValue("ConfigPLCSerialForm", "ReplyOverTime");
                    }
                    return _ReplyOverTime;
                }
            }
            private string _CharOverTime;
            /// <summary>
            /// 参数定义--字符超时，请输入 0~30000
            /// </summary>
            public string CharOverTime
            {
                get
                {
                    if (_CharOverTime == null)
                    {
                        _CharOverTime = IniOpt.ReadLangStrValue("ConfigPLCSerialForm", "CharOverTime");
                    }
                    return _CharOverTime;
                }
            }
            private string _Even;
            /// <summary>
            /// 偶校验
            /// </summary>
            public string Even
            {
                get
                {
                    if (_Even == null)
                    {
                        // Even, Odd and None are three parity labels read from three keys. Each
                        // caches independently, so loading Even leaves _Odd and _None null.
                        _Even = IniOpt.ReadLangStrValue("ConfigPLCSerialForm", "Even");
                    }
                    return _Even;
                }
            }
            private string _Odd;
            /// <summary>
            /// 奇校验
            /// </summary>
            public string Odd
            {
                get
                {
                    if (_Odd == null)
                    {
                        _Odd = IniOpt.ReadLangStrValue("ConfigPLCSerialForm", "Odd");
                    }
                    return _Odd;
                }
            }
            private string _None;
            /// <summary>
            /// 无校验
            /// </summary>
            public string None
            {
                get
                {
                    if (_None == null)
                    {
                        // The property named None reads the key 'None' verbatim. It is a plain
                        // string property that returns whatever that entry holds.
                        _None = IniOpt.ReadLangStrValue("ConfigPLCSerialForm", "None");
                    }
                    return _None;
                }
            }
            private string _Bit;
            /// <summary>
            /// 位
            /// </summary>
            public string Bit
            {
                get
                {
                    if (_Bit == null)
                    {
                        // Bit here reads ConfigPLCSerialForm. LangFreeMonitorFormStruct declares
                        // its own _Bit field, and the two structs keep separate storage.
                        _Bit = IniOpt.ReadLangStrValue("ConfigPLCSerialForm", "Bit");
                    }
                    return _Bit;
                }
            }
            private string _SerialPort1Changed;
            /// <summary>
            /// 串口1设置修改
            /// </summary>
            public string SerialPort1Changed
            {
                get
                {
                    if (_SerialPort1Changed == null)
                    {
                        // SerialPort1Changed reads a single fixed key. The digit 1 is part of the
                        // key string, so no port number is substituted at run time.
                        _SerialPort1Changed = IniOpt.ReadLangStrValue("ConfigPLCSerialForm", "SerialPort1Changed");
                    }
                    return _SerialPort1Changed;
                }
            }
        }
        /// <summary>
        /// 配置密码窗体的语言资源结构体
        /// </summary>
        public struct LangConfigPswFormStruct
        {
            /// <summary>
            /// Section ConfigPswForm supplies all three strings of this struct, each keyed by its
            /// property name.
            /// </summary>
            private string _Err;
            /// <summary>
            /// 错误
            /// </summary>
            public string Err
            {
                get
                {
                    if (_Err == null)
                    {
                        // Err is a generic word, but it belongs to ConfigPswForm, so it shares
                        // neither text nor cache with error labels in other sections.
                        _Err = IniOpt.ReadLangStrValue("ConfigPswForm", "Err");
                    }
                    return _Err;
                }
            }
            private string _Input2PswErr;
            /// <summary>
            /// 上传密码和读取密码需要输入2次，该两次输入的字符串不一样！
            /// </summary>
            public string Input2PswErr
            {
                get
                {
                    if (_Input2PswErr == null)
                    {
                        // Input2PswErr only returns the mismatch message. No comparison of
                        // password entries happens here.
                        _Input2PswErr = IniOpt.ReadLangStrValue("ConfigPswForm", "Input2PswErr");
                    }
                    return _Input2PswErr;
                }
            }
            private string _PswLength;
            /// <summary>
            /// 密码长度必须等于8个字符
            /// </summary>
            public string PswLength
            {
                get
                {
                    if (_PswLength == null)
                    {
                        // PswLength only returns text. The getter does not measure any password or
                        // enforce the eight-character rule named in its summary.
                        _PswLength = IniOpt.ReadLangStrValue("ConfigPswForm", "PswLength");
                    }
                    return _PswLength;
                }
            }
        }
        /// <summary>
        /// PLC配置窗体的语言资源结构体
        /// </summary>
        public struct LangPLCConfigBaseFormStruct
        {
            /// <summary>
            /// This is the largest group for one form: every property reads section
            /// PLCConfigBaseForm, using its own name as the key. Read and write errors come in
            /// matching pairs, such as ReadModuleErr/WriteModuleErr and ReadIOErr/WriteIOErr. Each
            /// half of a pair has its own key and cache.
            /// </summary>
            private string _ReadModuleErr;
            /// <summary>
            /// 读单元配置错误！
            /// </summary>
            public string ReadModuleErr
            {
                get
                {
                    if (_ReadModuleErr == null)
                    {
                        // This ReadModuleErr is separate from the one in
                        // LangConfigPLCModuleFormStruct. Its section argument is
                        // PLCConfigBaseForm, so editing one ini entry does not change the other.
                        _ReadModuleErr = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "ReadModuleErr");
                    }
                    return _ReadModuleErr;
                }
            }
            private string _ReadIOErr;
            /// <summary>
            /// 读I/O端配置错误！
            /// </summary>
            public string ReadIOErr
            {
                get
                {
                    if (_ReadIOErr == null)
                    {
                        // ReadIOErr is the read-side IO message. WriteIOErr further down reads its
                        // own key.
                        _ReadIOErr = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "ReadIOErr");
                    }
                    return _ReadIOErr;
                }
            }
            private string _ReadHoldMemErr;
            /// <summary>
            /// 读保持内存配置错误！
            /// </summary>
            public string ReadHoldMemErr
            {
                get
                {
                    if (_ReadHoldMemErr == null)
                    {
                        // This is the read-side message for hold memory. Its write-side partner,
                        // WriteHoldMemErr, reads a different key, so the two can be worded
                        // separately.
                        _ReadHoldMemErr = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "ReadHoldMemErr");
                    }
                    return _ReadHoldMemErr;
                }
            }
            private string _ReadCANErr;
            /// <summary>
            /// 读CAN配置错误！
            /// </summary>
            public string ReadCANErr
            {
                get
                {
                    if (_ReadCANErr == null)
                    {
                        // ReadCANErr reads the PLCConfigBaseForm section. The CAN form's own
                        // strings are in ConfigCANForm and are not affected by this entry.
                        _ReadCANErr = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "ReadCANErr");
                    }
                    return _ReadCANErr;
                }
            }
            private string _ReadBDErr;
            /// <summary>
            /// 读基本配置错误！
            /// </summary>
            public string ReadBDErr
            {
                get
                {
                    if (_ReadBDErr == null)
                    {
                        // Key ReadBDErr is used as it stands. The text returned is whatever that
                        // entry holds.
                        _ReadBDErr = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "ReadBDErr");
                    }
                    return _ReadBDErr;
                }
            }
            private string _ReadComPortErr;
            /// <summary>
            /// 读串口配置错误！
            /// </summary>
            public string ReadComPortErr
            {
                get
                {
                    if (_ReadComPortErr == null)
                    {
                        // This is the last read-side error. Each read/write pair in this struct
                        // differs only in the Read or Write prefix of the key literal.
                        _ReadComPortErr = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "ReadComPortErr");
                    }
                    return _ReadComPortErr;
                }
            }
            private string _OfflineCantRead;
            /// <summary>
            /// 当前不能读取
            /// </summary>
            public string OfflineCantRead
            {
                get
                {
                    if (_OfflineCantRead == null)
                    {
                        // OfflineCantRead is loaded on demand like the rest. The getter reports
                        // nothing about connection state and returns the same text whatever that
                        // state is.
                        _OfflineCantRead = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "OfflineCantRead");
                    }
                    return _OfflineCantRead;
                }
            }
            private string _WriteModuleErr;
            /// <summary>
            /// 写单元配置错误！
            /// </summary>
            public string WriteModuleErr
            {
                get
                {
                    if (_WriteModuleErr == null)
                    {
                        // The write-side messages start here. They mirror the read-side ones key
                        // for key, with Read replaced by Write in each key literal.
                        _WriteModuleErr = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "WriteModuleErr");
                    }
                    return _WriteModuleErr;
                }
            }
            private string _WriteIOErr;
            /// <summary>
            /// 写I/O端配置错误！
            /// </summary>
            public string WriteIOErr
            {
                get
                {
                    if (_WriteIOErr == null)
                    {
                        _WriteIOErr = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "WriteIOErr");
                    }
                    return _WriteIOErr;
                }
            }
            private string _WriteHoldMemErr;
            /// <summary>
            /// 写保持内存配置错误！
            /// </summary>
            public string WriteHoldMemErr
            {
                get
                {
                    if (_WriteHoldMemErr == null)
                    {
                        _WriteHoldMemErr = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "WriteHoldMemErr");
                    }
                    return _WriteHoldMemErr;
                }
            }
            private string _WriteCANErr;
            /// <summary>
            /// 写CAN配置错误！
            /// </summary>
            public string WriteCANErr
            {
                get
                {
                    if (_WriteCANErr == null)
                    {
                        _WriteCANErr = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "WriteCANErr");
                    }
                    return _WriteCANErr;
                }
            }
            private string _WriteBDErr;
            /// <summary>
            /// 写基本配置错误！
            /// </summary>
            public string WriteBDErr
            {
                get
                {
                    if (_WriteBDErr == null)
                    {
                        _WriteBDErr = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "WriteBDErr");
                    }
                    return _WriteBDErr;
                }
            }
            private string _WriteComPortErr;
            /// <summary>
            /// 写串口配置错误！
            /// </summary>
            public string WriteComPortErr
            {
                get
                {
                    if (_WriteComPortErr == null)
                    {
                        _WriteComPortErr = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "WriteComPortErr");
                    }
                    return _WriteComPortErr;
                }
            }
            private string _OfflineCantWrite;
            /// <summary>
            /// 当前不能写入
            /// </summary>
            public string OfflineCantWrite
            {
                get
                {
                    if (_OfflineCantWrite == null)
                    {
                        // OfflineCantWrite pairs with OfflineCantRead. Each key is read
                        // separately, so an absent write entry does not affect the read text.
                        _OfflineCantWrite = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "OfflineCantWrite");
                    }
                    return _OfflineCantWrite;
                }
            }
            private string _No;
            /// <summary>
            /// 否
            /// </summary>
            public string No
            {
                get
                {
                    if (_No == null)
                    {
                        // No is a one-word label read from key No. Like every other field, its
                        // cache belongs to one instance, so a new struct value reads it again.
                        _No = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "No");
                    }
                    return _No;
                }
            }
            private string _Filter;
            /// <summary>
            /// 滤波
            /// </summary>
            public string Filter
            {
                get
                {
                    if (_Filter == null)
                    {
                        // Filter, Elec and Voltage are three separate label keys. Each returns its
                        // own entry, and none is derived from another.
                        _Filter = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "Filter");
                    }
                    return _Filter;
                }
            }
            private string _Elec;
            /// <summary>
            /// 电流
            /// </summary>
            public string Elec
            {
                get
                {
                    if (_Elec == null)
                    {
                        _Elec = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "Elec");
                    }
                    return _Elec;
                }
            }
            private string _Voltage;
            /// <summary>
            /// 电压
            /// </summary>
            public string Voltage
            {
                get
                {
                    if (_Voltage == null)
                    {
                        _Voltage = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "Voltage");
                    }
                    return _Voltage;
                }
            }
            private string _Set;
            /// <summary>
            /// 设置
            /// </summary>
            public string Set
            {
                get
                {
                    if (_Set == null)
                    {
                        // Set is a plain string label that reads key 'Set'. Despite its name, it
                        // assigns nothing.
                        _Set = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "Set");
                    }
                    return _Set;
                }
            }
            private string _PLCConfig;
            /// <summary>
            /// PLC配置
            /// </summary>
            public string PLCConfig
            {
                get
                {
                    if (_PLCConfig == null)
                    {
                        // PLCConfig, Module, HoldMem, ComPort, Psw, BD, IO and Motion are short
                        // labels. Each is tied to the key of the same name in PLCConfigBaseForm
                        // and loaded only when first requested.
                        _PLCConfig = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "PLCConfig");
                    }
                    return _PLCConfig;
                }
            }
            private string _Module;
            /// <summary>
            /// 单元
            /// </summary>
            public string Module
            {
                get
                {
                    if (_Module == null)
                    {
                        // Module here is a label from PLCConfigBaseForm. ModuleInfo in
                        // LangPLCInfoBaseFormStruct reads a different key in a different section.
                        _Module = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "Module");
                    }
                    return _Module;
                }
            }
            private string _HoldMem;
            /// <summary>
            /// 保持内存
            /// </summary>
            public string HoldMem
            {
                get
                {
                    if (_HoldMem == null)
                    {
                        _HoldMem = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "HoldMem");
                    }
                    return _HoldMem;
                }
            }
            private string _ComPort;
            /// <summary>
            /// 串口
            /// </summary>
            public string ComPort
            {
                get
                {
                    if (_ComPort == null)
                    {
                        // The ComPort label comes from PLCConfigBaseForm, while the serial form's
                        // strings are read from ConfigPLCSerialForm.
                        _ComPort = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "ComPort");
                    }
                    return _ComPort;
                }
            }
            private string _Psw;
            /// <summary>
            /// 密码
            /// </summary>
            public string Psw
            {
                get
                {
                    if (_Psw == null)
                    {
                        // Psw here is a label string from PLCConfigBaseForm. The password messages
                        // of LangConfigPswFormStruct come from a separate section.
                        _Psw = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "Psw");
                    }
                    return _Psw;
                }
            }
            private string _BD;
            /// <summary>
            /// 时钟
            /// </summary>
            public string BD
            {
                get
                {
                    if (_BD == null)
                    {
                        // BD reads key BD. The ini entry decides the returned text, not the
                        // summary above the property.
                        _BD = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "BD");
                    }
                    return _BD;
                }
            }
            private string _IO;
            /// <summary>
            /// IO
            /// </summary>
            public string IO
            {
                get
                {
                    if (_IO == null)
                    {
                        // IO reads key IO. The ini entry decides the displayed text, even if it
                        // holds the same two letters.
                        _IO = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "IO");
                    }
                    return _IO;
                }
            }
            private string _Motion;
            /// <summary>
            /// 运动
            /// </summary>
            public string Motion
            {
                get
                {
                    if (_Motion == null)
                    {
                        // This is the last property of this struct, with the same null check and
                        // single assignment. Adding another label means adding a field, a getter
                        // and a matching ini key.
                        _Motion = IniOpt.ReadLangStrValue("PLCConfigBaseForm", "Motion");
                    }
                    return _Motion;
                }
            }
        }
        /// <summary>
        /// 设置通信串口的语言资源结构体
        /// </summary>
        public struct LangSetComPortFormStruct
        {
            /// <summary>
            /// These three getters pass the lookup to ReadLang with section SetComPortForm, a key,
            /// and the backing field by reference. Whatever ReadLang stores into the ref field is
            /// kept in this instance.
            /// </summary>
            private string _ConnectSucc;
            /// <summary>
            /// PC的端口
            /// </summary>
            public string ConnectSucc
            {
                get
                {
                    return ReadLang("SetComPortForm", "ConnectSucc", ref _ConnectSucc);
                }
            }
            private string _FailSuggest;
            /// <summary>
            /// 手动设置
            /// </summary>
            public string FailSuggest
            {
                get
                {
                    // FailSuggest and FailHelp have the same summary but read two different keys,
                    // so their texts come from separate ini entries.
                    return ReadLang("SetComPortForm", "FailSuggest", ref _FailSuggest);
                }
            }
            private string _FailHelp;
            /// <summary>
            /// 手动设置
            /// </summary>
            public string FailHelp
            {
                get
                {
                    // Passing _FailHelp by ref lets ReadLang update this struct's own field. A
                    // value argument could not change the caller's field.
                    return ReadLang("SetComPortForm", "FailHelp", ref _FailHelp);
                }
            }
        }
        /// <summary>
        /// 显示PLC相关错误代码的窗体的语言资源结构体
        /// </summary>
        public struct LangErrInfoFormStruct
        {
            /// <summary>
            /// This struct holds thirty error texts, each read from section ErrInfoForm with its
            /// property name as the key. Nothing in this struct maps a numeric error code to a
            /// property; each getter just returns the text for one fixed key.
            /// </summary>
            private string _CfgItemNumErr;
            /// <summary>
            /// 施工图中配置的软元件类型的数量跟PLC实际数量不一致
            /// </summary>
            public string CfgItemNumErr
            {
                get
                {
                    if (_CfgItemNumErr == null)
                    {
                        // As with the rest of this struct, the lookup waits until a caller asks
                        // for the message, so error texts that are never requested never touch the
                        // ini.
                        _CfgItemNumErr = IniOpt.ReadLangStrValue("ErrInfoForm", "CfgItemNumErr");
                    }
                    return _CfgItemNumErr;
                }
            }
            private string _DataOverflow;
            /// <summary>
            /// M/I/Q/HM/HR/W/R/MB/IB/QB数据溢出出错
            /// </summary>
            public string DataOverflow
            {
                get
                {
                    if (_DataOverflow == null)
                    {
                        // DataOverflow covers several device types in one message. It is a single
                        // key, so one translation serves all of them.
                        _DataOverflow = IniOpt.ReadLangStrValue("ErrInfoForm", "DataOverflow");
                    }
                    return _DataOverflow;
                }
            }
            private string _ErrAlarm;
            /// <summary>
            /// 错误告警
            /// </summary>
            public string ErrAlarm
            {
                get
                {
                    if (_ErrAlarm == null)
                    {
                        _ErrAlarm = IniOpt.ReadLangStrValue("ErrInfoForm", "ErrAlarm");
                    }
                    return _ErrAlarm;
                }
            }
            private string _BusErr;
            /// <summary>
            /// 系统总线错误
            /// </summary>
            public string BusErr
            {
                get
                {
                    if (_BusErr == null)
                    {
                        // BusErr is cached on the first non-null read. Later reads return the
                        // stored text even if the ini file changes on disk in the meantime.
                        _BusErr = IniOpt.ReadLangStrValue("ErrInfoForm", "BusErr");
                    }
                    return _BusErr;
                }
            }
            private string _InitErr;
            /// <summary>
            /// 初始化配置错误
            /// </summary>
            public string InitErr
            {
                get
                {
                    if (_InitErr == null)
                    {
                        _InitErr = IniOpt.ReadLangStrValue("ErrInfoForm", "InitErr");
                    }
                    return _InitErr;
                }
            }
            private string _NoErr;
            /// <summary>
            /// 无错
            /// </summary>
            public string NoErr
            {
                get
                {
                    if (_NoErr == null)
                    {
                        // NoErr is the text for the no-error case. It is loaded and cached exactly
                        // like the error texts, with no special handling.
                        _NoErr = IniOpt.ReadLangStrValue("ErrInfoForm", "NoErr");
                    }
                    return _NoErr;
                }
            }
            private string _RegOffsetOverflow;
            /// <summary>
            /// 变址偏移量大于2^31-1
            /// </summary>
            public string RegOffsetOverflow
            {
                get
                {
                    if (_RegOffsetOverflow == null)
                    {
                        // RegOffsetOverflow and RegOffsetOverRange are different keys. The
                        // one-word difference in the literal selects a different ini entry.
                        _RegOffsetOverflow = IniOpt.ReadLangStrValue("ErrInfoForm", "RegOffsetOverflow");
                    }
                    return _RegOffsetOverflow;
                }
            }
            private string _RegOffsetOverRange;
            /// <summary>
            /// 变址偏移量溢出范围或与运算目标元素数量不匹配
            /// </summary>
            public string RegOffsetOverRange
            {
                get
                {
                    if (_RegOffsetOverRange == null)
                    {
                        _RegOffsetOverRange = IniOpt.ReadLangStrValue("ErrInfoForm", "RegOffsetOverRange");
                    }
                    return _RegOffsetOverRange;
                }
            }
            private string _Write_ReadFlashErr;
            /// <summary>
            /// 写入/读取FLASH出错
            /// </summary>
            public string Write_ReadFlashErr
            {
                get
                {
                    if (_Write_ReadFlashErr == null)
                    {
                        // The underscore in Write_ReadFlashErr is part of the key. The literal
                        // must match the ini entry character for character.
                        _Write_ReadFlashErr = IniOpt.ReadLangStrValue("ErrInfoForm", "Write_ReadFlashErr");
                    }
                    return _Write_ReadFlashErr;
                }
            }
            private string _ExecCode_CfgTblCheckErr;
            /// <summary>
            /// 执行代码校验或配置信息校验错误
            /// </summary>
            public string ExecCode_CfgTblCheckErr
            {
                get
                {
                    if (_ExecCode_CfgTblCheckErr == null)
                    {
                        _ExecCode_CfgTblCheckErr = IniOpt.ReadLangStrValue("ErrInfoForm", "ExecCode_CfgTblCheckErr");
                    }
                    return _ExecCode_CfgTblCheckErr;
                }
            }
            private string _InterCodeCheckErr;
            /// <summary>
            /// 中间代码校验出错
            /// </summary>
            public string InterCodeCheckErr
            {
                get
                {
                    if (_InterCodeCheckErr == null)
                    {
                        _InterCodeCheckErr = IniOpt.ReadLangStrValue("ErrInfoForm", "InterCodeCheckErr");
                    }
                    return _InterCodeCheckErr;
                }
            }
            private string _ScanOverTime;
            /// <summary>
            /// 扫描超时错误
            /// </summary>
            public string ScanOverTime
            {
                get
                {
                    if (_ScanOverTime == null)
                    {
                        _ScanOverTime = IniOpt.ReadLangStrValue("ErrInfoForm", "ScanOverTime");
                    }
                    return _ScanOverTime;
                }
            }
            private string _SqrtErr;
            /// <summary>
            /// 开平方运算数值小于0
            /// </summary>
            public string SqrtErr
            {
                get
                {
                    if (_SqrtErr == null)
                    {
                        // SqrtErr returns only a message; it performs no arithmetic.
                        _SqrtErr = IniOpt.ReadLangStrValue("ErrInfoForm", "SqrtErr");
                    }
                    return _SqrtErr;
                }
            }
            private string _BCDErr;
            /// <summary>
            /// BCD转换成二进制时BCD码错
            /// </summary>
            public string BCDErr
            {
                get
                {
                    if (_BCDErr == null)
                    {
                        _BCDErr = IniOpt.ReadLangStrValue("ErrInfoForm", "BCDErr");
                    }
                    return _BCDErr;
                }
            }
            private string _EN_DENumOver;
            /// <summary>
            /// 总线单元EN_DE数量错误
            /// </summary>
            public string EN_DENumOver
            {
                get
                {
                    if (_EN_DENumOver == null)
                    {
                        // EN_DENumOver and MRST_MSETErr keep their underscores in both the
                        // property name and the key string.
                        _EN_DENumOver = IniOpt.ReadLangStrValue("ErrInfoForm", "EN_DENumOver");
                    }
                    return _EN_DENumOver;
                }
            }
            private string _MRST_MSETErr;
            /// <summary>
            /// 总线单元MRST_MSET数量错误
            /// </summary>
            public string MRST_MSETErr
            {
                get
                {
                    if (_MRST_MSETErr == null)
                    {
                        _MRST_MSETErr = IniOpt.ReadLangStrValue("ErrInfoForm", "MRST_MSETErr");
                    }
                    return _MRST_MSETErr;
                }
            }
            private string _Div0Err;
            /// <summary>
            /// 除0运算错误
            /// </summary>
            public string Div0Err
            {
                get
                {
                    if (_Div0Err == null)
                    {
                        // Div0Err reads key Div0Err, and the digit is part of the key.
                        _Div0Err = IniOpt.ReadLangStrValue("ErrInfoForm", "Div0Err");
                    }
                    return _Div0Err;
                }
            }
            private string _ModuleNum;
            /// <summary>
            /// 总线单元数量错误
            /// </summary>
            public string ModuleNum
            {
                get
                {
                    if (_ModuleNum == null)
                    {
                        // The key literal is 'ModuleNum', without the Err suffix that most
                        // neighbouring keys carry. The ini entry must use that exact name.
                        _ModuleNum = IniOpt.ReadLangStrValue("ErrInfoForm", "ModuleNum");
                    }
                    return _ModuleNum;
                }
            }
            private string _CANCfgCheckErr;
            /// <summary>
            /// CAN数据块配置错误
            /// </summary>
            public string CANCfgCheckErr
            {
                get
                {
                    if (_CANCfgCheckErr == null)
                    {
                        // CANCfgCheckErr and CANCheckSelfErr are separate keys, each with its own
                        // cache field. Loading one leaves the other null.
                        _CANCfgCheckErr = IniOpt.ReadLangStrValue("ErrInfoForm", "CANCfgCheckErr");
                    }
                    return _CANCfgCheckErr;
                }
            }
            private string _CANCheckSelfErr;
            /// <summary>
            /// CAN自检出错
            /// </summary>
            public string CANCheckSelfErr
            {
                get
                {
                    if (_CANCheckSelfErr == null)
                    {
                        _CANCheckSelfErr = IniOpt.ReadLangStrValue("ErrInfoForm", "CANCheckSelfErr");
                    }
                    return _CANCheckSelfErr;
                }
            }
            private string _SSFDCheckErr;
            /// <summary>
            /// SSFD校验出错
            /// </summary>
            public string SSFDCheckErr
            {
                get
                {
                    if (_SSFDCheckErr == null)
                    {
                        // SSFDCheckErr is used as it stands, for both the property and the key.
                        _SSFDCheckErr = IniOpt.ReadLangStrValue("ErrInfoForm", "SSFDCheckErr");
                    }
                    return _SSFDCheckErr;
                }
            }
            private string _HWDog;
            /// <summary>
            /// 硬件狗故障
            /// </summary>
            public string HWDog
            {
                get
                {
                    if (_HWDog == null)
                    {
                        _HWDog = IniOpt.ReadLangStrValue("ErrInfoForm", "HWDog");
                    }
                    return _HWDog;
                }
            }
            private string _For_NextOverflow;
            /// <summary>
            /// FOR...NEXT指令层数大于8
            /// </summary>
            public string For_NextOverflow
            {
                get
                {
                    if (_For_NextOverflow == null)
                    {
                        // For_NextOverflow only loads the message. This code does not check the
                        // nesting limit of 8 given in the summary.
                        _For_NextOverflow = IniOpt.ReadLangStrValue("ErrInfoForm", "For_NextOverflow");
                    }
                    return _For_NextOverflow;
                }
            }
            private string _OffsetOverflowBit;
            /// <summary>
            /// 变址偏移量范围溢出！(bit)
            /// </summary>
            public string OffsetOverflowBit
            {
                get
                {
                    if (_OffsetOverflowBit == null)
                    {
                        // OffsetOverflowBit and OffsetOverflow differ only by the Bit suffix. That
                        // suffix selects a separate entry, so the bit variant can be worded
                        // differently from the general one.
                        _OffsetOverflowBit = IniOpt.ReadLangStrValue("ErrInfoForm", "OffsetOverflowBit");
                    }
                    return _OffsetOverflowBit;
                }
            }
            private string _OffsetOverflow;
            /// <summary>
            /// 变址偏移量范围溢出！
            /// </summary>
            public string OffsetOverflow
            {
                get
                {
                    if (_OffsetOverflow == null)
                    {
                        _OffsetOverflow = IniOpt.ReadLangStrValue("ErrInfoForm", "OffsetOverflow");
                    }
                    return _OffsetOverflow;
                }
            }
            private string _RamErr;
            /// <summary>
            /// 写读RAM出错
            /// </summary>
            public string RamErr
            {
                get
                {
                    if (_RamErr == null)
                    {
                        _RamErr = IniOpt.ReadLangStrValue("ErrInfoForm", "RamErr");
                    }
                    return _RamErr;
                }
            }
            private string _UserCodeErr;
            /// <summary>
            /// 用户中间代码和设备实际软元件数量不一致
            /// </summary>
            public string UserCodeErr
            {
                get
                {
                    if (_UserCodeErr == null)
                    {
                        // UserCodeErr and NoUserCode read different keys, even though both names
                        // mention user code.
                        _UserCodeErr = IniOpt.ReadLangStrValue("ErrInfoForm", "UserCodeErr");
                    }
                    return _UserCodeErr;
                }
            }
            private string _NoUserCode;
            /// <summary>
            /// 用户中间代码错误，没有转换成执行代码
            /// </summary>
            public string NoUserCode
            {
                get
                {
                    if (_NoUserCode == null)
                    {
                        _NoUserCode = IniOpt.ReadLangStrValue("ErrInfoForm", "NoUserCode");
                    }
                    return _NoUserCode;
                }
            }
            private string _CalcErr;
            /// <summary>
            /// 运算错误
            /// </summary>
            public string CalcErr
            {
                get
                {
                    if (_CalcErr == null)
                    {
                        // CalcErr is separate from the SqrtErr, BCDErr and Div0Err keys above, and
                        // each is loaded on its own.
                        _CalcErr = IniOpt.ReadLangStrValue("ErrInfoForm", "CalcErr");
                    }
                    return _CalcErr;
                }
            }
            private string _ModuleCommsErr;
            /// <summary>
            /// 扩展模块通讯错误
            /// </summary>
            public string ModuleCommsErr
            {
                get
                {
                    if (_ModuleCommsErr == null)
                    {
                        // This is the final error text. Like every getter in this struct, it
                        // touches only its own field and key.
                        _ModuleCommsErr = IniOpt.ReadLangStrValue("ErrInfoForm", "ModuleCommsErr");
                    }
                    return _ModuleCommsErr;
                }
            }
        }
        /// <summary>
        /// 显示PLC信息的窗体的语言资源结构体
        /// </summary>
        public struct LangPLCInfoBaseFormStruct
        {
            /// <summary>
            /// The seven labels of this struct are each read from section PLCInfoBaseForm under
            /// their property names.
            /// </summary>
            private string _ErrInfo;
            /// <summary>
            /// 错误信息
            /// </summary>
            public string ErrInfo
            {
                get
                {
                    if (_ErrInfo == null)
                    {
                        _ErrInfo = IniOpt.ReadLangStrValue("PLCInfoBaseForm", "ErrInfo");
                    }
                    return _ErrInfo;
                }
            }
            private string _ScanCycle;
            /// <summary>
            /// 扫描周期
            /// </summary>
            public string ScanCycle
            {
                get
                {
                    if (_ScanCycle == null)
                    {
                        // ScanCycle here reads PLCInfoBaseForm and is unrelated to ScanOverTime in
                        // ErrInfoForm, since both the section and the key differ.
                        _ScanCycle = IniOpt.ReadLangStrValue("PLCInfoBaseForm", "ScanCycle");
                    }
                    return _ScanCycle;
                }
            }
            private string _ClockInfo;
            /// <summary>
            /// 时钟
            /// </summary>
            public string ClockInfo
            {
                get
                {
                    if (_ClockInfo == null)
                    {
                        // ClockInfo reads PLCInfoBaseForm. It is separate from the BD label in
                        // LangPLCConfigBaseFormStruct, even though both summaries give the same
                        // word.
                        _ClockInfo = IniOpt.ReadLangStrValue("PLCInfoBaseForm", "ClockInfo");
                    }
                    return _ClockInfo;
                }
            }
            private string _ModuleInfo;
            /// <summary>
            /// 单元
            /// </summary>
            public string ModuleInfo
            {
                get
                {
                    if (_ModuleInfo == null)
                    {
                        _ModuleInfo = IniOpt.ReadLangStrValue("PLCInfoBaseForm", "ModuleInfo");
                    }
                    return _ModuleInfo;
                }
            }
            private string _BDInfo;
            /// <summary>
            /// 板卡
            /// </summary>
            public string BDInfo
            {
                get
                {
                    if (_BDInfo == null)
                    {
                        _BDInfo = IniOpt.ReadLangStrValue("PLCInfoBaseForm", "BDInfo");
                    }
                    return _BDInfo;
                }
            }
            private string _PLCSelfInfo;
            /// <summary>
            /// 自描述
            /// </summary>
            public string PLCSelfInfo
            {
                get
                {
                    if (_PLCSelfInfo == null)
                    {
                        _PLCSelfInfo = IniOpt.ReadLangStrValue("PLCInfoBaseForm", "PLCSelfInfo");
                    }
                    return _PLCSelfInfo;
                }
            }
            private string _PLCInfo;
            /// <summary>
            /// PLC信息
            /// </summary>
            public string PLCInfo
            {
                get
                {
                    if (_PLCInfo == null)
                    {
                        // PLCInfo is the last label of this struct. As elsewhere, the text is
                        // cached after the first non-null lookup.
                        _PLCInfo = IniOpt.ReadLangStrValue("PLCInfoBaseForm", "PLCInfo");
                    }
                    return _PLCInfo;
                }
            }
        }
        /// <summary>
        /// 显示PLC功能模块的窗体的语言资源结构体
        /// </summary>
        public struct LangPLCModuleInfoFormStruct
        {
            /// <summary>
            /// This struct holds a single string: NoModule from section PLCModuleInfoForm, cached
            /// separately from the NoModule in LangConfigPLCModuleFormStruct.
            /// </summary>
            private string _NoModule;
            /// <summary>
            /// 无
            /// </summary>
            public string NoModule
            {
                get
                {
                    if (_NoModule == null)
                    {
                        _NoModule = IniOpt.ReadLangStrValue("PLCModuleInfoForm", "NoModule");
                    }
                    return _NoModule;
                }
            }
        }
        /// <summary>
        /// 自由监控窗体的语言资源结构体
        /// </summary>
        public partial struct LangFreeMonitorFormStruct
        {
            /// <summary>
            /// FreeMonitor and OfflineCantFreeMonitor read section FreeMonitorForm, each by its own
            /// key name.
            /// </summary>
            private string _FreeMonitor;
            /// <summary>
            /// 自由监控
            /// </summary>
            public string FreeMonitor
            {
                get
                {
                    if (_FreeMonitor == null)
                    {
                        _FreeMonitor = IniOpt.ReadLangStrValue("FreeMonitorForm", "FreeMonitor");
                    }
                    return _FreeMonitor;
                }
            }
            private string _OfflineCantFreeMonitor;
            /// <summary>
            /// 当前不能自由监控
            /// </summary>
            public string OfflineCantFreeMonitor
            {
                get
                {
                    // Two threads reading at once may both see null and both run the lookup. Each
                    // returns the string from its own lookup, and the later assignment stays in
                    // the field.
                    if (_OfflineCantFreeMonitor == null)
                    {
                        _OfflineCantFreeMonitor = IniOpt.ReadLangStrValue("FreeMonitorForm", "OfflineCantFreeMonitor");
                    }
                    return _OfflineCantFreeMonitor;
                }
            }
            /// <summary>
            /// These are more backing fields of this partial struct. Like every string field, they
            /// start null, which is the state the getters treat as not yet loaded. The two getters
            /// above in this struct do not use them.
            /// </summary>
            private string _NoSelRow;
            private string _FreeMoniStop;
            private string _NoSign;
            private string _NumFormat;
            private string _Bin;
            private string _Dec;
            private string _Hex;
            private string _Float;
            private string _DWord;
            private string _SWord;
            private string _Bit;
            private string _Comment;
            private string _WordLen;
            private string _MoniValue;
            private string _Reg;
        }
        #endregion        
    }
}
