/*
 * Supplies the application's localized text as read-only string properties, grouped into nested
 * structs, one for each language-file section such as Common, Utility, Modbus, PLCComms, PLC or
 * XCPProject. Each property has a private backing field that starts null. The first read fetches
 * the text for its section and key, stores it in that field, and later reads return the stored
 * string without fetching again. LangCommonStruct routes this through ReadLang with the field
 * passed by ref, while each other struct calls MultiLanguage.IniOpt.ReadLangStrValue directly and
 * does its own null test. The caches live inside struct instances, so a fresh default instance
 * starts with every field null and reads each key again.
 */
using System;
using System.Xml.Serialization;


namespace PeltaRo.XCPApp.Common
{
    /// <summary>
    /// 多语言常量
    /// </summary>
    /// <remarks>
    /// 因为多语言是可以在程序运行中动态改变的，因此不能把常量的值定义为const，这不符合需求；
    /// 于是把常量定义为类，并把它设为static，这样类内的多语言常量，几乎可以看做和const具有相同的功能了。
    /// </remarks>
    public static partial class MultiLanguage
    {

        #region ===每一节多语言常量的类定义===

        /// <summary>
        /// Common节的常量
        /// </summary>
        public struct LangCommonStruct
        {
            /// <summary>
            /// Cache for CurDevice. Like every field in this struct it is private and has no
            /// setter, so only the ReadLang call in its getter can change it. Both
            /// default(LangCommonStruct) and new LangCommonStruct() leave it null.
            /// </summary>
            private string _CurDevice;
            /// <summary>
            /// Get-only property for the Common/CurDevice text. In this struct the key literal
            /// matches the property name. Renaming the property in code does not rename the key in
            /// the language file unless the string literal is changed to match.
            /// </summary>
            public string CurDevice
            {
                // The field is passed by ref, so whatever ReadLang stores lands in this instance's
                // own field. Because this is a struct, a read made through a copy fills only that
                // copy. Copies include a value returned from a property and the defensive copy C#
                // makes when a non-readonly member is called on a readonly field. The next read on
                // the original then calls ReadLang again.
                get { return ReadLang("Common", "CurDevice", ref this._CurDevice); }
            }

            /// <summary>
            /// Cache for NeedPLC. Every getter in this struct repeats the literal "Common". A typo
            /// in one literal would send only that one key to a different section, and the compiler
            /// cannot catch it.
            /// </summary>
            private string _NeedPLC;
            public string NeedPLC
            {
                // ReadLang receives the section, the key and the cache field together. Whether it
                // returns the cached value or reads it again is decided inside ReadLang, not here.
                get { return ReadLang("Common", "NeedPLC", ref this._NeedPLC); }
            }

            private string _SaveBy;
            public string SaveBy
            {
                // Each key has its own field. Reading SaveBy fills only _SaveBy and leaves the
                // other Common fields as they were.
                get { return ReadLang("Common", "SaveBy", ref this._SaveBy); }
            }

            private string _CreateUDPErr;
            public string CreateUDPErr
            {
                // The getter returns only the message text. Any error detail shown next to it has
                // to be added by the code that displays it.
                get { return ReadLang("Common", "CreateUDPErr", ref this._CreateUDPErr); }
            }

            private string _NoData;
            public string NoData
            {
                // The key passed is "NoData", exactly as written. Keys in this file are passed
                // with their original capitalization and spelling.
                get { return ReadLang("Common", "NoData", ref this._NoData); }
            }

            private string _GBOXVerOld;
            public string GBOXVerOld
            {
                // GBOXVerOld and TBOXVerOld are two unrelated keys with separate caches. Loading
                // one never fills the other.
                get { return ReadLang("Common", "GBOXVerOld", ref this._GBOXVerOld); }
            }

            private string _TBOXVerOld;
            public string TBOXVerOld
            {
                // Same call shape as GBOXVerOld, with only the key literal changed. A copied
                // getter must have both its key literal and its ref field updated, or it will show
                // or cache the wrong text.
                get { return ReadLang("Common", "TBOXVerOld", ref this._TBOXVerOld); }
            }

            private string _PLCNoSupport;
            public string PLCNoSupport
            {
                // The ref argument must name this property's own field. Passing another property's
                // field would make two properties share, and overwrite, one cache slot.
                get { return ReadLang("Common", "PLCNoSupport", ref this._PLCNoSupport); }
            }

            private string _HelpNotExist;
            public string HelpNotExist
            {
                get { return ReadLang("Common", "HelpNotExist", ref this._HelpNotExist); }
            }

            private string _CantGetUpdateInfo;
            public string CantGetUpdateInfo
            {
                // A getter gives no sign of failure. Whether a missing key yields null, an empty
                // string or something else depends on ReadLang.
                get { return ReadLang("Common", "CantGetUpdateInfo", ref this._CantGetUpdateInfo); }
            }

            private string _NewSoftUpdate;
            public string NewSoftUpdate
            {
                // NewSoftUpdate and NeedtUpdate are two separate keys, each with its own field.
                get { return ReadLang("Common", "NewSoftUpdate", ref this._NewSoftUpdate); }
            }

            private string _NeedtUpdate;
            public string NeedtUpdate
            {
                // The key literal is "NeedtUpdate", spelled like the property. The language file
                // entry must use this exact spelling for the lookup to find it.
                get { return ReadLang("Common", "NeedtUpdate", ref this._NeedtUpdate); }
            }

            private string _PLCFWOld;
            public string PLCFWOld
            {
                // PLCFWOld and PLCFWNew are two keys and two caches. The getter does no version
                // comparison; it only supplies the text.
                get { return ReadLang("Common", "PLCFWOld", ref this._PLCFWOld); }
            }

            private string _PLCFWNew;
            public string PLCFWNew
            {
                get { return ReadLang("Common", "PLCFWNew", ref this._PLCFWNew); }
            }

            private string _IsContinue;
            public string IsContinue
            {
                // Only the prompt text is supplied here. Showing it as a question and acting on
                // the answer is up to the caller.
                get { return ReadLang("Common", "IsContinue", ref this._IsContinue); }
            }

            private string _FileReadOnly;
            public string FileReadOnly
            {
                // Same pattern: the section literal "Common", the key, and the ref to its own
                // field.
                get { return ReadLang("Common", "FileReadOnly", ref this._FileReadOnly); }
            }

            private string _ResourceConflict;
            public string ResourceConflict
            {
                // Each read after the first goes back through ReadLang with the same ref field.
                // The cache check happens in that helper, not in this getter.
                get { return ReadLang("Common", "ResourceConflict", ref this._ResourceConflict); }
            }

            private string _UseMACfgExe;
            public string UseMACfgExe
            {
                // Last member of this struct. A new Common text follows the same shape: a private
                // string field, a get-only property, and a ReadLang call with "Common", the key,
                // and ref to that field.
                get { return ReadLang("Common", "UseMACfgExe", ref this._UseMACfgExe); }
            }

        }
        /// <summary>
        /// Utility节的常量
        /// </summary>
        public struct LangUtilityStruct
        {
            /// <summary>
            /// From this struct onward the lazy load is written out in each getter: a null test,
            /// one call to MultiLanguage.IniOpt.ReadLangStrValue with the section and key, then a
            /// return of the field.
            /// </summary>
            private string _hint;
            /// <summary>
            /// 提示
            /// </summary>
            public string hint
            {
                // Only a getter is defined, so callers cannot assign the text. The one writer of
                // _hint is the line below.
                get
                {
                    // Null means "not loaded yet". If ReadLangStrValue returns null, nothing is
                    // cached and every later read calls it again. Any non-null result is kept for
                    // the life of this instance, whatever its content.
                    if (this._hint == null)
                    {
                        // If ReadLangStrValue throws, the assignment never happens and _hint stays
                        // null. The exception leaves the getter, so the next read retries from the
                        // start.
                        this._hint = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "hint");
                    }
                    // Returns the field itself, so repeated reads on one instance give back the
                    // same string reference.
                    return this._hint;
                }
            }

            /// <summary>
            /// Utility and XCPProject both have an Ask property. They pass different sections,
            /// "Utility" and "XCPProject", and cache in different structs, so their texts can
            /// differ and loading one never fills the other.
            /// </summary>
            private string _Ask;
            /// <summary>
            /// 提问
            /// </summary>
            public string Ask
            {
                get
                {
                    if (this._Ask == null)
                    {
                        this._Ask = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "Ask");
                    }
                    return this._Ask;
                }
            }

            /// <summary>
            /// Also declared in LangFuncBlockLstStruct. The two Err properties read the keys from
            /// their own sections and cache them apart.
            /// </summary>
            private string _Err;
            /// <summary>
            /// 错误
            /// </summary>
            public string Err
            {
                get
                {
                    if (this._Err == null)
                    {
                        this._Err = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "Err");
                    }
                    return this._Err;
                }
            }

            /// <summary>
            /// The stored text is returned as is. Any detail appended after it, as the trailing
            /// colon in the summary suggests, must be added by the caller.
            /// </summary>
            private string _InputErr;
            /// <summary>
            /// 输入项目不正确：
            /// </summary>
            public string InputErr
            {
                get
                {
                    // The check tests for null only, so a non-null value is never reloaded. An
                    // instance that has loaded InputErr keeps that text until the instance itself
                    // is replaced.
                    if (this._InputErr == null)
                    {
                        this._InputErr = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "InputErr");
                    }
                    return this._InputErr;
                }
            }

            /// <summary>
            /// Row and RowNum are two different keys in the same section, with independent caches.
            /// </summary>
            private string _Row;
            /// <summary>
            /// 行
            /// </summary>
            public string Row
            {
                get
                {
                    if (this._Row == null)
                    {
                        this._Row = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "Row");
                    }
                    return this._Row;
                }
            }

            /// <summary>
            /// Col has its own field, separate from Row. Both are filled on first read, each
            /// independently.
            /// </summary>
            private string _Col;
            /// <summary>
            /// 列
            /// </summary>
            public string Col
            {
                get
                {
                    if (this._Col == null)
                    {
                        this._Col = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "Col");
                    }
                    return this._Col;
                }
            }

            private string _Retry;
            /// <summary>
            /// 共试
            /// </summary>
            public string Retry
            {
                get
                {
                    // Example trace: the first read finds _Retry null, calls
                    // ReadLangStrValue("Utility", "Retry") and stores the result. The second read
                    // finds the field set and returns it without using IniOpt.
                    if (this._Retry == null)
                    {
                        this._Retry = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "Retry");
                    }
                    return this._Retry;
                }
            }

            /// <summary>
            /// The getter supplies the message only. The check for empty rows it describes is done
            /// elsewhere.
            /// </summary>
            private string _NotAllow;
            /// <summary>
            /// 项目中不允许有空行。
            /// </summary>
            public string NotAllow
            {
                get
                {
                    if (this._NotAllow == null)
                    {
                        this._NotAllow = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "NotAllow");
                    }
                    return this._NotAllow;
                }
            }

            /// <summary>
            /// The trailing colon in the summary means callers usually append a limit after this
            /// text. The getter appends nothing.
            /// </summary>
            private string _NotLarge;
            /// <summary>
            /// 不能大于:
            /// </summary>
            public string NotLarge
            {
                get
                {
                    if (this._NotLarge == null)
                    {
                        this._NotLarge = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "NotLarge");
                    }
                    return this._NotLarge;
                }
            }

            /// <summary>
            /// Same lazy pattern: the field stays null until the first read.
            /// </summary>
            private string _NotEmpty;
            /// <summary>
            /// 不能为空
            /// </summary>
            public string NotEmpty
            {
                get
                {
                    if (this._NotEmpty == null)
                    {
                        this._NotEmpty = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "NotEmpty");
                    }
                    return this._NotEmpty;
                }
            }

            /// <summary>
            /// Only the message is loaded here. The R/D/E input check it refers to is not done in
            /// this getter.
            /// </summary>
            private string _InputRegErr;
            /// <summary>
            /// R/D/E需要1个数值，而不是表达式或寄存器
            /// </summary>
            public string InputRegErr
            {
                get
                {
                    if (this._InputRegErr == null)
                    {
                        this._InputRegErr = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "InputRegErr");
                    }
                    return this._InputRegErr;
                }
            }

            /// <summary>
            /// Inside LangUtilityStruct the simple name Type binds to this string property. Code
            /// added to this struct that needs System.Type must write the full name.
            /// </summary>
            private string _Type;
            /// <summary>
            /// 种类
            /// </summary>
            public string Type
            {
                get
                {
                    if (this._Type == null)
                    {
                        this._Type = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "Type");
                    }
                    return this._Type;
                }
            }

            /// <summary>
            /// RowNum sits next to StepNum. Each has its own key and cache, and reading one leaves
            /// the other null.
            /// </summary>
            private string _RowNum;
            /// <summary>
            /// 行数
            /// </summary>
            public string RowNum
            {
                get
                {
                    if (this._RowNum == null)
                    {
                        this._RowNum = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "RowNum");
                    }
                    return this._RowNum;
                }
            }

            private string _StepNum;
            /// <summary>
            /// 步数
            /// </summary>
            public string StepNum
            {
                get
                {
                    // The null test, the ReadLangStrValue call and the return must stay in this
                    // order. Returning before loading would give null on the first read.
                    if (this._StepNum == null)
                    {
                        this._StepNum = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "StepNum");
                    }
                    return this._StepNum;
                }
            }

            private string _Search;
            /// <summary>
            /// 搜索
            /// </summary>
            public string Search
            {
                get
                {
                    if (this._Search == null)
                    {
                        this._Search = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "Search");
                    }
                    return this._Search;
                }
            }

            /// <summary>
            /// Last Utility text. Adding a member means copying this block and changing the field
            /// name, key literal and property name together.
            /// </summary>
            private string _Success;
            /// <summary>
            /// 成功
            /// </summary>
            public string Success
            {
                get
                {
                    if (this._Success == null)
                    {
                        this._Success = MultiLanguage.IniOpt.ReadLangStrValue("Utility", "Success");
                    }
                    // Repeated reads return the same reference. Any change to the language only
                    // shows after this instance is replaced by a fresh one.
                    return this._Success;
                }
            }

        }

        /// <summary>
        /// Modbus节的常量
        /// </summary>
        public struct LangModbusStruct
        {
            /// <summary>
            /// Modbus section: the same inline lazy cache, with the section literal "Modbus" in
            /// every getter of this struct.
            /// </summary>
            private string _Transmit;
            /// <summary>
            /// 透传模式
            /// </summary>
            public string Transmit
            {
                get
                {
                    // Nothing here locks. If two threads read Transmit for the first time
                    // together, both may call ReadLangStrValue and both store a result; the last
                    // write stays.
                    if (this._Transmit == null)
                    {
                        this._Transmit = MultiLanguage.IniOpt.ReadLangStrValue("Modbus", "Transmit");
                    }
                    return this._Transmit;
                }
            }

            /// <summary>
            /// Direct and Transmit are two separate keys under "Modbus", with separate caches.
            /// </summary>
            private string _Direct;
            /// <summary>
            /// 正式模式
            /// </summary>
            public string Direct
            {
                get
                {
                    if (this._Direct == null)
                    {
                        this._Direct = MultiLanguage.IniOpt.ReadLangStrValue("Modbus", "Direct");
                    }
                    return this._Direct;
                }
            }

            /// <summary>
            /// P2PSuccess and LoginSuccess are separate keys. Both may express success, but each is
            /// loaded and cached on its own.
            /// </summary>
            private string _P2PSuccess;
            /// <summary>
            /// 连接成功
            /// </summary>
            public string P2PSuccess
            {
                get
                {
                    if (this._P2PSuccess == null)
                    {
                        this._P2PSuccess = MultiLanguage.IniOpt.ReadLangStrValue("Modbus", "P2PSuccess");
                    }
                    return this._P2PSuccess;
                }
            }

            /// <summary>
            /// The summary ends in a colon. Any IP text is appended by the caller; the getter
            /// returns only the label.
            /// </summary>
            private string _NoTBOXInfo;
            /// <summary>
            /// 不存在由操作员指定的TBOX的IP:
            /// </summary>
            public string NoTBOXInfo
            {
                get
                {
                    if (this._NoTBOXInfo == null)
                    {
                        this._NoTBOXInfo = MultiLanguage.IniOpt.ReadLangStrValue("Modbus", "NoTBOXInfo");
                    }
                    return this._NoTBOXInfo;
                }
            }

            /// <summary>
            /// Progress text only. The getter starts no communication.
            /// </summary>
            private string _P2PThroughNow;
            /// <summary>
            /// 正在建立JE5U/H5U和TBOX透传通信...
            /// </summary>
            public string P2PThroughNow
            {
                get
                {
                    if (this._P2PThroughNow == null)
                    {
                        this._P2PThroughNow = MultiLanguage.IniOpt.ReadLangStrValue("Modbus", "P2PThroughNow");
                    }
                    return this._P2PThroughNow;
                }
            }

            /// <summary>
            /// Only the question text is returned. Any search that follows the answer is performed
            /// by the caller.
            /// </summary>
            private string _AskTBOXInfo;
            /// <summary>
            /// 请问您想搜索局域网内的XINJE TBOX吗?
            /// </summary>
            public string AskTBOXInfo
            {
                get
                {
                    if (this._AskTBOXInfo == null)
                    {
                        this._AskTBOXInfo = MultiLanguage.IniOpt.ReadLangStrValue("Modbus", "AskTBOXInfo");
                    }
                    return this._AskTBOXInfo;
                }
            }

            private string _LoginSuccess;
            /// <summary>
            /// 登陆成功
            /// </summary>
            public string LoginSuccess
            {
                get
                {
                    if (this._LoginSuccess == null)
                    {
                        this._LoginSuccess = MultiLanguage.IniOpt.ReadLangStrValue("Modbus", "LoginSuccess");
                    }
                    return this._LoginSuccess;
                }
            }

            /// <summary>
            /// The last Modbus text follows the same shape: field, null test, load, return.
            /// </summary>
            private string _LoginNow;
            /// <summary>
            /// 正在与远程tbox通讯，请稍等...
            /// </summary>
            public string LoginNow
            {
                get
                {
                    if (this._LoginNow == null)
                    {
                        this._LoginNow = MultiLanguage.IniOpt.ReadLangStrValue("Modbus", "LoginNow");
                    }
                    return this._LoginNow;
                }
            }

        }

        /// <summary>
        /// PLCComms节的常量
        /// </summary>
        public struct LangPLCCommsStruct
        {
            /// <summary>
            /// PLCComms section: a long list of progress and prompt texts, all loaded lazily with
            /// the literal "PLCComms".
            /// </summary>
            private string _DownloadDataNow;
            /// <summary>
            /// 正在下载工程...
            /// </summary>
            public string DownloadDataNow
            {
                get
                {
                    if (this._DownloadDataNow == null)
                    {
                        // Loaded only on first use. A text never shown costs no language-file
                        // read.
                        this._DownloadDataNow = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "DownloadDataNow");
                    }
                    return this._DownloadDataNow;
                }
            }

            private string _UploadDataNow;
            /// <summary>
            /// 正在上载工程...
            /// </summary>
            public string UploadDataNow
            {
                get
                {
                    if (this._UploadDataNow == null)
                    {
                        this._UploadDataNow = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "UploadDataNow");
                    }
                    return this._UploadDataNow;
                }
            }

            /// <summary>
            /// DownloadNow and DownloadDataNow are separate keys, even though both concern
            /// downloading.
            /// </summary>
            private string _DownloadNow;
            /// <summary>
            /// 正在作下载操作,请勿进行其他操作...
            /// </summary>
            public string DownloadNow
            {
                get
                {
                    if (this._DownloadNow == null)
                    {
                        this._DownloadNow = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "DownloadNow");
                    }
                    return this._DownloadNow;
                }
            }

            private string _UploadNow;
            /// <summary>
            /// 正在作上载操作,请勿进行其他操作...
            /// </summary>
            public string UploadNow
            {
                get
                {
                    if (this._UploadNow == null)
                    {
                        this._UploadNow = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "UploadNow");
                    }
                    return this._UploadNow;
                }
            }

            /// <summary>
            /// Each getter is independent. Reading UploadSuccess does not preload UploadDataNow or
            /// UploadNow.
            /// </summary>
            private string _UploadSuccess;
            /// <summary>
            /// 上载工程数据成功!
            /// </summary>
            public string UploadSuccess
            {
                get
                {
                    if (this._UploadSuccess == null)
                    {
                        this._UploadSuccess = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "UploadSuccess");
                    }
                    return this._UploadSuccess;
                }
            }

            /// <summary>
            /// ConvertToInstList and ConvertToLadder are two keys. The getter converts nothing and
            /// only returns the status text.
            /// </summary>
            private string _ConvertToInstList;
            /// <summary>
            /// 正在将上载程序转换成指令列表。
            /// </summary>
            public string ConvertToInstList
            {
                get
                {
                    if (this._ConvertToInstList == null)
                    {
                        this._ConvertToInstList = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "ConvertToInstList");
                    }
                    return this._ConvertToInstList;
                }
            }

            private string _ConvertToLadder;
            /// <summary>
            /// 正在将上载程序转换成梯形图显示。
            /// </summary>
            public string ConvertToLadder
            {
                get
                {
                    if (this._ConvertToLadder == null)
                    {
                        this._ConvertToLadder = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "ConvertToLadder");
                    }
                    return this._ConvertToLadder;
                }
            }

            private string _ReadModelInfo;
            /// <summary>
            /// 正在读取PLC型号规格...
            /// </summary>
            public string ReadModelInfo
            {
                get
                {
                    if (this._ReadModelInfo == null)
                    {
                        this._ReadModelInfo = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "ReadModelInfo");
                    }
                    return this._ReadModelInfo;
                }
            }

            /// <summary>
            /// Same pattern. The field stays null until the first read of PrepareUpload.
            /// </summary>
            private string _PrepareUpload;
            /// <summary>
            /// 准备上载-
            /// </summary>
            public string PrepareUpload
            {
                get
                {
                    if (this._PrepareUpload == null)
                    {
                        this._PrepareUpload = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "PrepareUpload");
                    }
                    return this._PrepareUpload;
                }
            }

            private string _DownloadSuccess;
            /// <summary>
            /// 下载工程数据成功
            /// </summary>
            public string DownloadSuccess
            {
                get
                {
                    if (this._DownloadSuccess == null)
                    {
                        this._DownloadSuccess = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "DownloadSuccess");
                    }
                    return this._DownloadSuccess;
                }
            }

            private string _DownloadCode;
            /// <summary>
            /// 正在下载程序代码..
            /// </summary>
            public string DownloadCode
            {
                get
                {
                    if (this._DownloadCode == null)
                    {
                        this._DownloadCode = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "DownloadCode");
                    }
                    return this._DownloadCode;
                }
            }

            /// <summary>
            /// Only the prompt text is loaded. Mapping a yes or no answer to a password download or
            /// a forced download is done by the code that shows it.
            /// </summary>
            private string _AskIsNeedSecretDownload;
            /// <summary>
            /// 请问是否需要密码下载？选择“是”，则密码下载；选择“否”，则强制下载。强制下载时应该保证密码已知，否则加密信息将会被破坏，该操作将会导致以后无法对该PLC执行加密操作。
            /// </summary>
            public string AskIsNeedSecretDownload
            {
                get
                {
                    if (this._AskIsNeedSecretDownload == null)
                    {
                        // This value is cached like the short ones. Its length makes no difference
                        // to how it is loaded or stored.
                        this._AskIsNeedSecretDownload = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "AskIsNeedSecretDownload");
                    }
                    return this._AskIsNeedSecretDownload;
                }
            }

            private string _PrepareDownload;
            /// <summary>
            /// 准备下载...
            /// </summary>
            public string PrepareDownload
            {
                get
                {
                    if (this._PrepareDownload == null)
                    {
                        this._PrepareDownload = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "PrepareDownload");
                    }
                    return this._PrepareDownload;
                }
            }

            private string _CompileNow;
            /// <summary>
            /// 程序编译中...
            /// </summary>
            public string CompileNow
            {
                get
                {
                    if (this._CompileNow == null)
                    {
                        this._CompileNow = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "CompileNow");
                    }
                    return this._CompileNow;
                }
            }

            /// <summary>
            /// AskIsContinueWhenLock and AskIsContinueWhenRun are separate keys, each with its own
            /// cache.
            /// </summary>
            private string _AskIsContinueWhenLock;
            /// <summary>
            /// 该PLC程序已锁住，不能上载，是否继续操作？
            /// </summary>
            public string AskIsContinueWhenLock
            {
                get
                {
                    if (this._AskIsContinueWhenLock == null)
                    {
                        this._AskIsContinueWhenLock = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "AskIsContinueWhenLock");
                    }
                    return this._AskIsContinueWhenLock;
                }
            }

            private string _AskIsContinueWhenRun;
            /// <summary>
            /// 该PLC正在运行，确认要继续其它操作吗？
            /// </summary>
            public string AskIsContinueWhenRun
            {
                get
                {
                    if (this._AskIsContinueWhenRun == null)
                    {
                        this._AskIsContinueWhenRun = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "AskIsContinueWhenRun");
                    }
                    return this._AskIsContinueWhenRun;
                }
            }

            /// <summary>
            /// The key literal keeps its underscores: "CheckModel_Serial_Version".
            /// </summary>
            private string _CheckModel_Serial_Version;
            /// <summary>
            /// 编译检查机型、规格、版本
            /// </summary>
            public string CheckModel_Serial_Version
            {
                get
                {
                    if (this._CheckModel_Serial_Version == null)
                    {
                        this._CheckModel_Serial_Version = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "CheckModel_Serial_Version");
                    }
                    return this._CheckModel_Serial_Version;
                }
            }

            /// <summary>
            /// Only the message is returned. Selecting the PLC model and compiling are done
            /// elsewhere.
            /// </summary>
            private string _AutoSelectPLCVer;
            /// <summary>
            /// 您选择的PLC机型规格或者版本与实际PLC型号规格不符，将自动按照实际的PLC机型,机身规格和版本进行编译，编译完可以重新选择实际的PLC机型,机身规格或者版本。
            /// </summary>
            public string AutoSelectPLCVer
            {
                get
                {
                    if (this._AutoSelectPLCVer == null)
                    {
                        this._AutoSelectPLCVer = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "AutoSelectPLCVer");
                    }
                    return this._AutoSelectPLCVer;
                }
            }

            /// <summary>
            /// UserProgramSize, PLCProgramSize and UsedPercent are three independent label keys.
            /// These getters compute no sizes or percentages.
            /// </summary>
            private string _UserProgramSize;
            /// <summary>
            /// 用户程序大小
            /// </summary>
            public string UserProgramSize
            {
                get
                {
                    if (this._UserProgramSize == null)
                    {
                        this._UserProgramSize = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "UserProgramSize");
                    }
                    return this._UserProgramSize;
                }
            }

            private string _PLCProgramSize;
            /// <summary>
            /// PLC程序容量
            /// </summary>
            public string PLCProgramSize
            {
                get
                {
                    if (this._PLCProgramSize == null)
                    {
                        this._PLCProgramSize = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "PLCProgramSize");
                    }
                    return this._PLCProgramSize;
                }
            }

            private string _UsedPercent;
            /// <summary>
            /// 程序使用率
            /// </summary>
            public string UsedPercent
            {
                get
                {
                    if (this._UsedPercent == null)
                    {
                        this._UsedPercent = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "UsedPercent");
                    }
                    return this._UsedPercent;
                }
            }

            /// <summary>
            /// Last PLCComms text. It is loaded on first read and kept afterwards.
            /// </summary>
            private string _SelectPsw;
            /// <summary>
            /// 加密下载需要先选择一个密码区!
            /// </summary>
            public string SelectPsw
            {
                get
                {
                    if (this._SelectPsw == null)
                    {
                        this._SelectPsw = MultiLanguage.IniOpt.ReadLangStrValue("PLCComms", "SelectPsw");
                    }
                    return this._SelectPsw;
                }
            }

        }


        /// <summary>
        /// FuncBlockLst节的常量
        /// </summary>
        public struct LangFuncBlockLstStruct
        {
            /// <summary>
            /// FuncBlockLst section. The key begins with a lowercase letter,
            /// "hintWhenNameConflict", matching the property name exactly.
            /// </summary>
            private string _hintWhenNameConflict;
            /// <summary>
            /// 原因:名称有冲突，程序内存在该名称的元素，选择"是"强制执行，选择"否"则返回，请修改名称
            /// </summary>
            public string hintWhenNameConflict
            {
                get
                {
                    if (this._hintWhenNameConflict == null)
                    {
                        this._hintWhenNameConflict = MultiLanguage.IniOpt.ReadLangStrValue("FuncBlockLst", "hintWhenNameConflict");
                    }
                    return this._hintWhenNameConflict;
                }
            }

            /// <summary>
            /// Same inline pattern, with the section literal "FuncBlockLst".
            /// </summary>
            private string _FuncBlockName;
            /// <summary>
            /// 功能块名
            /// </summary>
            public string FuncBlockName
            {
                get
                {
                    if (this._FuncBlockName == null)
                    {
                        this._FuncBlockName = MultiLanguage.IniOpt.ReadLangStrValue("FuncBlockLst", "FuncBlockName");
                    }
                    return this._FuncBlockName;
                }
            }

            /// <summary>
            /// Shares its name with LangUtilityStruct.Err but reads ("FuncBlockLst", "Err") and
            /// caches in this struct only.
            /// </summary>
            private string _Err;
            /// <summary>
            /// 错误
            /// </summary>
            public string Err
            {
                get
                {
                    if (this._Err == null)
                    {
                        this._Err = MultiLanguage.IniOpt.ReadLangStrValue("FuncBlockLst", "Err");
                    }
                    return this._Err;
                }
            }

        }

        /// <summary>
        /// 梯形图上各种提示文本
        /// </summary>
        public struct LangLadStruct
        {
            /// <summary>
            /// This struct passes section "Lad", while LangLadNodeStruct passes "LadNode". They are
            /// two distinct sections in the language file.
            /// </summary>
            private string _PasteErr;
            /// <summary>
            /// 粘贴失败,目的位置器件数量不足不够!
            /// </summary>
            public string PasteErr
            {
                get
                {
                    if (this._PasteErr == null)
                    {
                        this._PasteErr = MultiLanguage.IniOpt.ReadLangStrValue("Lad", "PasteErr");
                    }
                    return this._PasteErr;
                }
            }

            /// <summary>
            /// Only the confirmation text is returned. The deletion it describes is carried out by
            /// other code.
            /// </summary>
            private string _DeleteHint;
            /// <summary>
            /// 提示:删除将一起删除该行所有节点,是否确认删除?
            /// </summary>
            public string DeleteHint
            {
                get
                {
                    if (this._DeleteHint == null)
                    {
                        this._DeleteHint = MultiLanguage.IniOpt.ReadLangStrValue("Lad", "DeleteHint");
                    }
                    return this._DeleteHint;
                }
            }

        }

        /// <summary>
        /// Ladder节的常量
        /// </summary>
        public struct LangLadNodeStruct
        {
            /// <summary>
            /// The section string passed is "LadNode", so entries for this struct must be in that
            /// section, whatever the summary says.
            /// </summary>
            private string _InstName;
            /// <summary>
            /// 指令名
            /// </summary>
            public string InstName
            {
                get
                {
                    if (this._InstName == null)
                    {
                        this._InstName = MultiLanguage.IniOpt.ReadLangStrValue("LadNode", "InstName");
                    }
                    return this._InstName;
                }
            }

            /// <summary>
            /// The summary ends in a colon, so any error detail is appended by the caller.
            /// </summary>
            private string _NodeErrInfo;
            /// <summary>
            ///指令内容有错误:
            /// </summary>
            public string NodeErrInfo
            {
                get
                {
                    if (this._NodeErrInfo == null)
                    {
                        this._NodeErrInfo = MultiLanguage.IniOpt.ReadLangStrValue("LadNode", "NodeErrInfo");
                    }
                    return this._NodeErrInfo;
                }
            }

            /// <summary>
            /// Comment here is only a text key, "Comment", in the "LadNode" section.
            /// </summary>
            private string _Comment;
            /// <summary>
            /// 注释
            /// </summary>
            public string Comment
            {
                get
                {
                    if (this._Comment == null)
                    {
                        this._Comment = MultiLanguage.IniOpt.ReadLangStrValue("LadNode", "Comment");
                    }
                    return this._Comment;
                }
            }

        }


        /// <summary>
        /// PLC节的常量
        /// </summary>
        public struct LangPLCStruct
        {
            /// <summary>
            /// PLC section. Keys are passed with their prefixes and underscores exactly as in the
            /// property names, for example "C_AB_Phase".
            /// </summary>
            private string _C_AB_Phase;
            /// <summary>
            /// A相,B相和Z相  
            /// </summary>
            public string C_AB_Phase
            {
                get
                {
                    if (this._C_AB_Phase == null)
                    {
                        this._C_AB_Phase = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "C_AB_Phase");
                    }
                    return this._C_AB_Phase;
                }
            }

            /// <summary>
            /// C_AB_Phase, C_Double_Phase and C_Single_Phase are three independent keys. Each fills
            /// only its own field.
            /// </summary>
            private string _C_Double_Phase;
            /// <summary>
            /// A相,B相 
            /// </summary>
            public string C_Double_Phase
            {
                get
                {
                    if (this._C_Double_Phase == null)
                    {
                        this._C_Double_Phase = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "C_Double_Phase");
                    }
                    return this._C_Double_Phase;
                }
            }

            private string _C_Single_Phase;
            /// <summary>
            /// 脉冲,方向   
            /// </summary>
            public string C_Single_Phase
            {
                get
                {
                    if (this._C_Single_Phase == null)
                    {
                        this._C_Single_Phase = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "C_Single_Phase");
                    }
                    return this._C_Single_Phase;
                }
            }

            /// <summary>
            /// C_32_Phase and C_16_Phase are labels only. The getters return text, not numeric
            /// widths.
            /// </summary>
            private string _C_32_Phase;
            /// <summary>
            /// 32位
            /// </summary>
            public string C_32_Phase
            {
                get
                {
                    if (this._C_32_Phase == null)
                    {
                        this._C_32_Phase = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "C_32_Phase");
                    }
                    return this._C_32_Phase;
                }
            }

            private string _C_16_Phase;
            /// <summary>
            /// 16位
            /// </summary>
            public string C_16_Phase
            {
                get
                {
                    if (this._C_16_Phase == null)
                    {
                        this._C_16_Phase = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "C_16_Phase");
                    }
                    return this._C_16_Phase;
                }
            }

            /// <summary>
            /// The summary names 1 ms, 10 ms and 100 ms time bases, but the getter returns just one
            /// label string for T_ExactTime.
            /// </summary>
            private string _T_ExactTime;
            /// <summary>
            ///  精确时基 (1毫秒,10毫秒和100毫秒三个时基)
            /// </summary>
            public string T_ExactTime
            {
                get
                {
                    if (this._T_ExactTime == null)
                    {
                        this._T_ExactTime = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "T_ExactTime");
                    }
                    return this._T_ExactTime;
                }
            }

            /// <summary>
            /// There are six keys T_1ms, T_10ms and T_100ms, each with _Hold or _NoHold, and each
            /// caches separately. Reading T_10ms_Hold once leaves the other five fields null until
            /// their own first read.
            /// </summary>
            private string _T_1ms_Hold;
            /// <summary>
            ///  非精确时基1毫秒,保持型
            /// </summary>
            public string T_1ms_Hold
            {
                get
                {
                    if (this._T_1ms_Hold == null)
                    {
                        this._T_1ms_Hold = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "T_1ms_Hold");
                    }
                    return this._T_1ms_Hold;
                }
            }

            private string _T_1ms_NoHold;
            /// <summary>
            /// 非精确时基1毫秒,非保持型                   
            /// </summary>
            public string T_1ms_NoHold
            {
                get
                {
                    if (this._T_1ms_NoHold == null)
                    {
                        this._T_1ms_NoHold = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "T_1ms_NoHold");
                    }
                    return this._T_1ms_NoHold;
                }
            }

            /// <summary>
            /// Same pattern as the 1 ms pair, with "10ms" in the key literal.
            /// </summary>
            private string _T_10ms_Hold;
            /// <summary>
            /// 非精确时基10ms,保持型
            /// </summary>
            public string T_10ms_Hold
            {
                get
                {
                    if (this._T_10ms_Hold == null)
                    {
                        this._T_10ms_Hold = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "T_10ms_Hold");
                    }
                    return this._T_10ms_Hold;
                }
            }

            private string _T_10ms_NoHold;
            /// <summary>
            /// 非精确时基10ms,非保持型
            /// </summary>
            public string T_10ms_NoHold
            {
                get
                {
                    if (this._T_10ms_NoHold == null)
                    {
                        this._T_10ms_NoHold = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "T_10ms_NoHold");
                    }
                    return this._T_10ms_NoHold;
                }
            }

            /// <summary>
            /// Same pattern as the 1 ms pair, with "100ms" in the key literal.
            /// </summary>
            private string _T_100ms_Hold;
            /// <summary>
            /// 非精确时基100ms,保持型
            /// </summary>
            public string T_100ms_Hold
            {
                get
                {
                    if (this._T_100ms_Hold == null)
                    {
                        this._T_100ms_Hold = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "T_100ms_Hold");
                    }
                    return this._T_100ms_Hold;
                }
            }

            private string _T_100ms_NoHold;
            /// <summary>
            /// 非精确时基100ms,非保持型
            /// </summary>
            public string T_100ms_NoHold
            {
                get
                {
                    if (this._T_100ms_NoHold == null)
                    {
                        this._T_100ms_NoHold = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "T_100ms_NoHold");
                    }
                    return this._T_100ms_NoHold;
                }
            }

            /// <summary>
            /// Status text only. The getter clears no memory.
            /// </summary>
            private string _ClearHoldMemNow;
            /// <summary>
            /// 正在清除掉电保持元件... 
            /// </summary>
            public string ClearHoldMemNow
            {
                get
                {
                    if (this._ClearHoldMemNow == null)
                    {
                        this._ClearHoldMemNow = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "ClearHoldMemNow");
                    }
                    return this._ClearHoldMemNow;
                }
            }

            /// <summary>
            /// DataMonitor and FreeMonitor are separate keys. XCPProject also has
            /// FreeMonitorChanged, which is a different key in a different section.
            /// </summary>
            private string _DataMonitor;
            /// <summary>
            /// 数据监控
            /// </summary>
            public string DataMonitor
            {
                get
                {
                    if (this._DataMonitor == null)
                    {
                        this._DataMonitor = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "DataMonitor");
                    }
                    return this._DataMonitor;
                }
            }

            private string _FreeMonitor;
            /// <summary>
            /// 自由监视
            /// </summary>
            public string FreeMonitor
            {
                get
                {
                    if (this._FreeMonitor == null)
                    {
                        this._FreeMonitor = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "FreeMonitor");
                    }
                    return this._FreeMonitor;
                }
            }

            /// <summary>
            /// The key literal is "PLCInfo", whatever the summary wording.
            /// </summary>
            private string _PLCInfo;
            /// <summary>
            ///	PLC设置
            /// </summary>
            public string PLCInfo
            {
                get
                {
                    if (this._PLCInfo == null)
                    {
                        this._PLCInfo = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "PLCInfo");
                    }
                    return this._PLCInfo;
                }
            }

            /// <summary>
            /// The summary ends in a colon. The caller appends the actual date; the getter returns
            /// only the label.
            /// </summary>
            private string _CreateDate;
            /// <summary>
            /// 创建日期:
            /// </summary>
            public string CreateDate
            {
                get
                {
                    if (this._CreateDate == null)
                    {
                        this._CreateDate = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "CreateDate");
                    }
                    return this._CreateDate;
                }
            }

            /// <summary>
            /// Label text, with the value appended by the caller as for CreateDate.
            /// </summary>
            private string _CreatePerson;
            /// <summary>
            /// 编码人员:
            /// </summary>
            public string CreatePerson
            {
                get
                {
                    if (this._CreatePerson == null)
                    {
                        this._CreatePerson = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "CreatePerson");
                    }
                    return this._CreatePerson;
                }
            }

            private string _PrjComment;
            /// <summary>
            /// 工程备注:
            /// </summary>
            public string PrjComment
            {
                get
                {
                    if (this._PrjComment == null)
                    {
                        this._PrjComment = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "PrjComment");
                    }
                    return this._PrjComment;
                }
            }

            /// <summary>
            /// Notice in the "PLC" section is separate from Utility.hint and XCPProject.Hint. Each
            /// reads its own section and key.
            /// </summary>
            private string _Notice;
            /// <summary>
            /// 提示:
            /// </summary>
            public string Notice
            {
                get
                {
                    if (this._Notice == null)
                    {
                        this._Notice = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "Notice");
                    }
                    return this._Notice;
                }
            }

            /// <summary>
            /// outerNet and innerNet use lowercase keys, passed exactly as written.
            /// </summary>
            private string _outerNet;
            /// <summary>
            /// 外网
            /// </summary>
            public string outerNet
            {
                get
                {
                    if (this._outerNet == null)
                    {
                        this._outerNet = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "outerNet");
                    }
                    return this._outerNet;
                }
            }

            private string _innerNet;
            /// <summary>
            /// 内网
            /// </summary>
            public string innerNet
            {
                get
                {
                    if (this._innerNet == null)
                    {
                        this._innerNet = MultiLanguage.IniOpt.ReadLangStrValue("PLC", "innerNet");
                    }
                    return this._innerNet;
                }
            }
        }

        /// <summary>
        /// RegMoni节的常量
        /// </summary>
        public struct LangRegMoniStruct
        {
            /// <summary>
            /// RegMoni section with a single key. The getter only supplies the message and checks
            /// no address range itself.
            /// </summary>
            private string _RegAddrOverflow;
            /// <summary>
            /// 地址超出范围
            /// </summary>
            public string RegAddrOverflow
            {
                get
                {
                    if (this._RegAddrOverflow == null)
                    {
                        this._RegAddrOverflow = MultiLanguage.IniOpt.ReadLangStrValue("RegMoni", "RegAddrOverflow");
                    }
                    return this._RegAddrOverflow;
                }
            }

        }

        /// <summary>
        /// TBOXDev节的常量
        /// </summary>
        public struct LangTBOXDevStruct
        {
            /// <summary>
            /// TBOXDev section with one long message. Any address in the displayed text comes from
            /// the language file; this getter adds none.
            /// </summary>
            private string _SwitchOnDefaultIPPoi;
            /// <summary>
            /// 对网口用网线连接到本地PC的模式来说，如果TBOX要使用默认IP(192.168.1.3)，必须把开关拨到"默认IP"位置上，并重新上电，TBOX就变为默认IP了。
            /// </summary>
            public string SwitchOnDefaultIPPoi
            {
                get
                {
                    if (this._SwitchOnDefaultIPPoi == null)
                    {
                        this._SwitchOnDefaultIPPoi = MultiLanguage.IniOpt.ReadLangStrValue("TBOXDev", "SwitchOnDefaultIPPoi");
                    }
                    return this._SwitchOnDefaultIPPoi;
                }
            }

        }
        /// <summary>
        /// XCPProject节的常量
        /// </summary>
        public partial struct LangXCPProjectStruct
        {
            /// <summary>
            /// LangXCPProjectStruct is partial. Members from all its partial declarations make up
            /// one struct, and each instance holds all their fields.
            /// </summary>
            private string _CantOpen;
            /// <summary>
            /// 该工程文件的格式高于当前程序支持的最大版本号，不能打开。当前XCPPro软件的最大工程文件版本为{0},而您想要打开的工程文件版本为{1}。
            /// </summary>
            public string CantOpen
            {
                get
                {
                    if (this._CantOpen == null)
                    {
                        // The summary shows {0} and {1} placeholders. If the loaded text contains
                        // them, a later string.Format call must pass two arguments. This getter
                        // formats nothing and returns the raw text.
                        this._CantOpen = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "CantOpen");
                    }
                    return this._CantOpen;
                }
            }

            /// <summary>
            /// Same two-placeholder shape as CantOpen, under the key "HintOldVersion". The cached
            /// text is unformatted, so each format call works on the same template.
            /// </summary>
            private string _HintOldVersion;
            /// <summary>
            /// 该工程文件的格式低于当前程序支持的最小版本号，不能打开。当前XCPPro软件的最小工程文件版本为{0},而您想要打开的工程文件版本为{1}。请使用老版本编程软件打开工程文件并读取信息另存为当前版本。
            /// </summary>
            public string HintOldVersion
            {
                get
                {
                    if (this._HintOldVersion == null)
                    {
                        this._HintOldVersion = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "HintOldVersion");
                    }
                    return this._HintOldVersion;
                }
            }

            /// <summary>
            /// The summary ends in a colon. The missing path is appended by the caller.
            /// </summary>
            private string _FileNotExist;
            /// <summary>
            /// 指定工程文件路径在硬盘上无法找到：
            /// </summary>
            public string FileNotExist
            {
                get
                {
                    if (this._FileNotExist == null)
                    {
                        this._FileNotExist = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "FileNotExist");
                    }
                    return this._FileNotExist;
                }
            }

            /// <summary>
            /// Key "Hint" with a capital H in section "XCPProject", separate from Utility's
            /// lowercase "hint".
            /// </summary>
            private string _Hint;
            /// <summary>
            /// 提示
            /// </summary>
            public string Hint
            {
                get
                {
                    if (this._Hint == null)
                    {
                        this._Hint = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "Hint");
                    }
                    return this._Hint;
                }
            }

            private string _Ask;
            /// <summary>
            /// 提问
            /// </summary>
            public string Ask
            {
                get
                {
                    if (this._Ask == null)
                    {
                        this._Ask = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "Ask");
                    }
                    return this._Ask;
                }
            }

            /// <summary>
            /// CurAppSaveFileVer and OpenSaveFileVer are two labels. Neither getter reads a version
            /// number; the caller supplies it.
            /// </summary>
            private string _CurAppSaveFileVer;
            /// <summary>
            /// 当前软件保存工程文件的版本:
            /// </summary>
            public string CurAppSaveFileVer
            {
                get
                {
                    if (this._CurAppSaveFileVer == null)
                    {
                        this._CurAppSaveFileVer = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "CurAppSaveFileVer");
                    }
                    return this._CurAppSaveFileVer;
                }
            }

            private string _OpenSaveFileVer;
            /// <summary>
            /// 打开的文件保存时的版本:
            /// </summary>
            public string OpenSaveFileVer
            {
                get
                {
                    if (this._OpenSaveFileVer == null)
                    {
                        this._OpenSaveFileVer = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "OpenSaveFileVer");
                    }
                    return this._OpenSaveFileVer;
                }
            }

            /// <summary>
            /// Only the question text is returned. Whether a save follows depends on the caller
            /// acting on the answer.
            /// </summary>
            private string _AskNeedSave;
            /// <summary>
            /// 经过只读转换后，工程文件需要保存，用该版本编程软件读取工程并保存，是否继续保存?
            /// </summary>
            public string AskNeedSave
            {
                get
                {
                    if (this._AskNeedSave == null)
                    {
                        this._AskNeedSave = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "AskNeedSave");
                    }
                    return this._AskNeedSave;
                }
            }

            /// <summary>
            /// SaveError and SavePrjFailure are separate keys, each cached in its own field.
            /// </summary>
            private string _SaveError;
            /// <summary>
            /// 写入工程文件错误:磁盘满或递盘!
            /// </summary>
            public string SaveError
            {
                get
                {
                    if (this._SaveError == null)
                    {
                        this._SaveError = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "SaveError");
                    }
                    return this._SaveError;
                }
            }

            private string _SavePrjFailure;
            /// <summary>
            /// 保存工程文件发生了下面的错误:
            /// </summary>
            public string SavePrjFailure
            {
                get
                {
                    if (this._SavePrjFailure == null)
                    {
                        this._SavePrjFailure = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "SavePrjFailure");
                    }
                    return this._SavePrjFailure;
                }
            }

            /// <summary>
            /// This begins a run of *Changed keys: CommModeChanged, CFuncBChanged, IPDevLstChanged,
            /// PrjChanged and more. Each is a separate key with its own null-initialized field.
            /// </summary>
            private string _CommModeChanged;
            /// <summary>
            /// 通信设置属性发生变化
            /// </summary>
            public string CommModeChanged
            {
                get
                {
                    if (this._CommModeChanged == null)
                    {
                        this._CommModeChanged = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "CommModeChanged");
                    }
                    return this._CommModeChanged;
                }
            }

            private string _CFuncBChanged;
            /// <summary>
            /// 自定义功能块发生变化
            /// </summary>
            public string CFuncBChanged
            {
                get
                {
                    if (this._CFuncBChanged == null)
                    {
                        this._CFuncBChanged = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "CFuncBChanged");
                    }
                    return this._CFuncBChanged;
                }
            }

            private string _IPDevLstChanged;
            /// <summary>
            /// IP设备列表发生变化
            /// </summary>
            public string IPDevLstChanged
            {
                get
                {
                    if (this._IPDevLstChanged == null)
                    {
                        this._IPDevLstChanged = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "IPDevLstChanged");
                    }
                    return this._IPDevLstChanged;
                }
            }

            /// <summary>
            /// The getter returns only the label. Detecting a change to the program is done
            /// elsewhere.
            /// </summary>
            private string _PrjChanged;
            /// <summary>
            /// 程序发生变化
            /// </summary>
            public string PrjChanged
            {
                get
                {
                    if (this._PrjChanged == null)
                    {
                        this._PrjChanged = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "PrjChanged");
                    }
                    return this._PrjChanged;
                }
            }

            private string _PLCModelChanged;
            /// <summary>
            /// PLC机型和规格发生变化
            /// </summary>
            public string PLCModelChanged
            {
                get
                {
                    if (this._PLCModelChanged == null)
                    {
                        this._PLCModelChanged = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "PLCModelChanged");
                    }
                    return this._PLCModelChanged;
                }
            }

            private string _PLCConfigChanged;
            /// <summary>
            /// PLC配置发生变化
            /// </summary>
            public string PLCConfigChanged
            {
                get
                {
                    if (this._PLCConfigChanged == null)
                    {
                        this._PLCConfigChanged = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "PLCConfigChanged");
                    }
                    return this._PLCConfigChanged;
                }
            }

            /// <summary>
            /// FreeMonitorChanged reads "XCPProject", not "PLC". It does not share a cache with
            /// LangPLCStruct.FreeMonitor.
            /// </summary>
            private string _FreeMonitorChanged;
            /// <summary>
            /// 自由监控列表发生变化
            /// </summary>
            public string FreeMonitorChanged
            {
                get
                {
                    if (this._FreeMonitorChanged == null)
                    {
                        this._FreeMonitorChanged = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "FreeMonitorChanged");
                    }
                    return this._FreeMonitorChanged;
                }
            }

            private string _PLCRecordChanged;
            /// <summary>
            /// PLC允许记录次数发生变化
            /// </summary>
            public string PLCRecordChanged
            {
                get
                {
                    if (this._PLCRecordChanged == null)
                    {
                        this._PLCRecordChanged = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "PLCRecordChanged");
                    }
                    return this._PLCRecordChanged;
                }
            }

            private string _RegInitValueChanged;
            /// <summary>
            /// 寄存器初值发生变化
            /// </summary>
            public string RegInitValueChanged
            {
                get
                {
                    if (this._RegInitValueChanged == null)
                    {
                        this._RegInitValueChanged = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "RegInitValueChanged");
                    }
                    return this._RegInitValueChanged;
                }
            }

            private string _RegCommentChanged;
            /// <summary>
            /// 寄存器注释发生变化
            /// </summary>
            public string RegCommentChanged
            {
                get
                {
                    if (this._RegCommentChanged == null)
                    {
                        this._RegCommentChanged = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "RegCommentChanged");
                    }
                    return this._RegCommentChanged;
                }
            }

            /// <summary>
            /// Last *Changed text. It loads on first read and keeps its value for this instance
            /// from then on.
            /// </summary>
            private string _CodeChanged;
            /// <summary>
            /// 注释、梯形图和指令发生变化
            /// </summary>
            public string CodeChanged
            {
                get
                {
                    if (this._CodeChanged == null)
                    {
                        this._CodeChanged = MultiLanguage.IniOpt.ReadLangStrValue("XCPProject", "CodeChanged");
                    }
                    return this._CodeChanged;
                }
            }

            private string _NeedRestore;

        }
        #endregion

    }
}
