/*
 * Supplies localized message text for editor, communication, conversion and file errors through
 * read-only static properties of the partial MultiLanguage class, each keyed by a string literal
 * that equals the property's own name. The first group asks ReadLang for entries in the "Error"
 * section and passes the matching underscore-prefixed backing field by reference, so ReadLang can
 * write into that field. The second group reads the "DevError" section itself through
 * IniOpt.ReadLangStrValue, storing the result in its backing field and fetching again only while
 * that field is still null. No getter formats, trims or checks the text it hands back.
 */
namespace PeltaRo.XCPApp.Common
{
    /// <summary>
    /// 多语言类
    /// </summary>
    public static partial class MultiLanguage
    {
        /// <summary>
        /// 错误编辑-K1和PTO资源冲突
        /// </summary>
        public static string ErrStrERR_PTO_K1_ConflictResources
        {
            get
            {
                // The ref argument gives ReadLang write access to
                // _ErrStrERR_PTO_K1_ConflictResources, and ReadLang's return value is passed on
                // unchanged. The section "Error" and the key literal are what is looked up, not
                // the property name.
                return ReadLang("Error", "ErrStrERR_PTO_K1_ConflictResources", ref _ErrStrERR_PTO_K1_ConflictResources);
            }
        }
        /// <summary>
        /// 错误编辑-脉冲口中断和特殊功能模块脉冲口资源冲突
        /// </summary>
        public static string ErrStrERR_ExternInt_ConflictResources
        {
            // The same shape as the other "Error" getters: one ReadLang call that receives the
            // section, a key equal to the property name, and the backing field by reference.
            get
            {
                return ReadLang("Error", "ErrStrERR_ExternInt_ConflictResources", ref _ErrStrERR_ExternInt_ConflictResources);
            }
        }
        /// <summary>
        /// 错误编辑-PLSAY和脉宽调制输出
        /// </summary>
        public static string ErrStrERR_PLSAY_ConflictResources
        {
            get
            {
                // Because the field is passed with ref, it has to be an assignable static field; a
                // readonly or const declaration would not compile here.
                return ReadLang("Error", "ErrStrERR_PLSAY_ConflictResources", ref _ErrStrERR_PLSAY_ConflictResources);
            }
        }
        /// <summary>
        /// 错误编辑-PTOA和运动控制资源地址冲突
        /// </summary>
        public static string ErrStrERR_PTOA_ConflictResources
        {
            get
            {
                // Renaming this property does not change the lookup, because the key is the string
                // literal; renaming the literal without renaming the language entry changes which
                // text ReadLang is asked for.
                return ReadLang("Error", "ErrStrERR_PTOA_ConflictResources", ref _ErrStrERR_PTOA_ConflictResources);
            }
        }
        /// <summary>
        /// 错误编辑-PTO_K2和特殊功能模块脉冲口资源冲突
        /// </summary>
        public static string ErrStrERR_PTO_K2_ConflictResources
        {
            get
            {
                // This group always passes "Error" as the section, while the getters further down
                // use "DevError"; keep the section literal in step with the neighbours when adding
                // a similar entry.
                return ReadLang("Error", "ErrStrERR_PTO_K2_ConflictResources", ref _ErrStrERR_PTO_K2_ConflictResources);
            }
        }
        /// <summary>
        /// 错误编辑-DSPLSR和pid自整定冲突
        /// </summary>
        public static string ErrStrERR_DSPLSR_ConflictResources
        {
            // The getter has no branch of its own, so every read goes through ReadLang; any reuse
            // of a previously loaded value depends on what ReadLang does with the ref field.
            get
            {
                return ReadLang("Error", "ErrStrERR_DSPLSR_ConflictResources", ref _ErrStrERR_DSPLSR_ConflictResources);
            }
        }
        /// <summary>
        /// 错误编辑-DSPLSA和pid自整定冲突
        /// </summary>
        public static string ErrStrERR_DSPLSA_ConflictResources
        {
            get
            {
                // The returned string is whatever ReadLang produces for this key, including null
                // or an empty value, since nothing here checks it.
                return ReadLang("Error", "ErrStrERR_DSPLSA_ConflictResources", ref _ErrStrERR_DSPLSA_ConflictResources);
            }
        }
        /// <summary>
        /// 错误编辑-运动控制资源冲突
        /// </summary>
        public static string ErrStrERR_MotionCnotrol_ConflictResources
        {
            get
            {
                // The key literal is spelled letter for letter like the property name, so a search
                // for the property name also finds the language key.
                return ReadLang("Error", "ErrStrERR_MotionCnotrol_ConflictResources", ref _ErrStrERR_MotionCnotrol_ConflictResources);
            }
        }
        /// <summary>
        /// 错误编辑-高速BD点和普通的脉冲口资源冲突
        /// </summary>
        public static string ErrStrERR_BDAndPulsePort_ConflictResources
        {
            get
            {
                // A call with side effects through ref: after this returns,
                // _ErrStrERR_BDAndPulsePort_ConflictResources holds whatever ReadLang stored in
                // it, which other members of the class can read.
                return ReadLang("Error", "ErrStrERR_BDAndPulsePort_ConflictResources", ref _ErrStrERR_BDAndPulsePort_ConflictResources);
            }
        }
        /// <summary>
        /// 错误编辑-HSC_SETCD不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_HSC_SETCD
        {
            get {
                // Written on a compact layout, but the behaviour matches the other "Error"
                // getters: section, key equal to the name, and the backing field by reference.
                return ReadLang("Error", "ErrStrUnsupportERR_HSC_SETCD", ref _ErrStrUnsupportERR_HSC_SETCD);
            }
        }
        /// <summary>
        /// 错误编辑-HSCR不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_HSCR
        {
            get
            {
                // Every getter of this group has the same three-argument call; only the key and
                // the referenced field differ, and those two must belong to the same property.
                return ReadLang("Error", "ErrStrUnsupportERR_HSCR", ref _ErrStrUnsupportERR_HSCR);
            }
        }
        /// <summary>
        /// 错误编辑-MOV_HSC不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_MOV_HSC
        {
            // Pairing matters: if the key and the referenced field came from different properties,
            // the text loaded for one key would be written into another property's field.
            get
            {
                return ReadLang("Error", "ErrStrUnsupportERR_MOV_HSC", ref _ErrStrUnsupportERR_MOV_HSC);
            }
        }
        /// <summary>
        /// 错误编辑-HCNT不支持小型机XD系列
        /// </summary>
        public static string ErrStrUnsupportERR_HCNT
        {
            get
            {
                // The result goes straight back to the caller, so UI code that shows this message
                // sees exactly the language entry text.
                return ReadLang("Error", "ErrStrUnsupportERR_HCNT", ref _ErrStrUnsupportERR_HCNT);
            }
        }
        /// <summary>
        /// 错误编辑-HCNT24-超过24个不支持
        /// </summary>
        public static string ErrStrUnsupportERR_HCNT24
        {
            get
            {
                // Same ReadLang pattern; the string literal and _ErrStrUnsupportERR_HCNT24 both
                // follow the property name exactly.
                return ReadLang("Error", "ErrStrUnsupportERR_HCNT24", ref _ErrStrUnsupportERR_HCNT24);
            }
        }
        /// <summary>
        /// 错误编辑-STR不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_STR
        {
            get
            {
                // No exception handling here, so any exception thrown by ReadLang reaches the
                // caller of this property.
                return ReadLang("Error", "ErrStrUnsupportERR_STR", ref _ErrStrUnsupportERR_STR);
            }
        }
        /// <summary>
        /// 错误编辑-STRR不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_STRR
        {
            get
            {
                // Section "Error", key "ErrStrUnsupportERR_STRR", field passed by ref, result
                // returned as is.
                return ReadLang("Error", "ErrStrUnsupportERR_STRR", ref _ErrStrUnsupportERR_STRR);
            }
        }
        /// <summary>
        /// 错误编辑-STRS不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_STRS
        {
            get
            {
                // Reading this property can change shared static state, because the ref field may
                // be assigned during the call.
                return ReadLang("Error", "ErrStrUnsupportERR_STRS", ref _ErrStrUnsupportERR_STRS);
            }
        }
        /// <summary>
        /// 错误编辑-PLSR不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_PLSR
        {
            get
            {
                // Copying this getter for a new message needs three consistent edits: the property
                // name, the key literal and the ref field.
                return ReadLang("Error", "ErrStrUnsupportERR_PLSR", ref _ErrStrUnsupportERR_PLSR);
            }
        }
        /// <summary>
        /// 错误编辑-DRVI不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_DRVI
        {
            get
            {
                // The value comes from ReadLang on each access; this getter stores nothing itself
                // apart from what ReadLang writes through the ref field.
                return ReadLang("Error", "ErrStrUnsupportERR_DRVI", ref _ErrStrUnsupportERR_DRVI);
            }
        }
        /// <summary>
        /// 错误编辑-DRVA不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_DRVA
        {
            get
            {
                // Same lookup shape; the ref field _ErrStrUnsupportERR_DRVA ties this property to
                // its own storage slot.
                return ReadLang("Error", "ErrStrUnsupportERR_DRVA", ref _ErrStrUnsupportERR_DRVA);
            }
        }
        /// <summary>
        /// 错误编辑-PLSY不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_PLSY
        {
            get
            {
                // Example: reading ErrStrUnsupportERR_PLSY calls ReadLang("Error",
                // "ErrStrUnsupportERR_PLSY", ref _ErrStrUnsupportERR_PLSY) and returns its result
                // directly.
                return ReadLang("Error", "ErrStrUnsupportERR_PLSY", ref _ErrStrUnsupportERR_PLSY);
            }
        }
        /// <summary>
        /// 错误编辑-MPLSR不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_MPLSR
        {
            get
            {
                // The key carries the full property name, including the ErrStrUnsupportERR_
                // prefix, rather than only the instruction name.
                return ReadLang("Error", "ErrStrUnsupportERR_MPLSR", ref _ErrStrUnsupportERR_MPLSR);
            }
        }
        /// <summary>
        /// 错误编辑-PLSA不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_PLSA
        {
            get
            {
                // No null guard before the call, unlike the "DevError" getters, so the caching
                // decision is left entirely to ReadLang.
                return ReadLang("Error", "ErrStrUnsupportERR_PLSA", ref _ErrStrUnsupportERR_PLSA);
            }
        }
        /// <summary>
        /// 错误编辑-PLSAY不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_PLSAY
        {
            get
            {
                // The key and field for ErrStrUnsupportERR_PLSAY are distinct from those of
                // ErrStrERR_PLSAY_ConflictResources above, so the two messages load and store
                // independently.
                return ReadLang("Error", "ErrStrUnsupportERR_PLSAY", ref _ErrStrUnsupportERR_PLSAY);
            }
        }
        /// <summary>
        /// 错误编辑-MPLSRY不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_MPLSRY
        {
            get
            {
                // Same pattern; keep the key literal and the ref field in step if this property is
                // renamed.
                return ReadLang("Error", "ErrStrUnsupportERR_MPLSRY", ref _ErrStrUnsupportERR_MPLSRY);
            }
        }
        /// <summary>
        /// 错误编辑-PLSF不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_PLSF
        {
            get
            {
                // Any exception raised while reading the language data inside ReadLang passes
                // straight through this getter.
                return ReadLang("Error", "ErrStrUnsupportERR_PLSF", ref _ErrStrUnsupportERR_PLSF);
            }
        }
        /// <summary>
        /// 错误编辑-ZRN不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_ZRN
        {
            get
            {
                // A static property with only a getter, so callers cannot overwrite the text; the
                // only write path shown is the ref field given to ReadLang.
                return ReadLang("Error", "ErrStrUnsupportERR_ZRN", ref _ErrStrUnsupportERR_ZRN);
            }
        }
        /// <summary>
        /// 错误编辑-PWM不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_PWM
        {
            get
            {
                // Returns ReadLang's result for the "Error" section key "ErrStrUnsupportERR_PWM"
                // without altering it.
                return ReadLang("Error", "ErrStrUnsupportERR_PWM", ref _ErrStrUnsupportERR_PWM);
            }
        }
        /// <summary>
        /// 错误编辑-FRQM不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_FRQM
        {
            get
            {
                // Same single-call getter; the ref field _ErrStrUnsupportERR_FRQM is handed over
                // on every access.
                return ReadLang("Error", "ErrStrUnsupportERR_FRQM", ref _ErrStrUnsupportERR_FRQM);
            }
        }
        /// <summary>
        /// 错误编辑-FOLLOW不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_FOLLOW
        {
            get
            {
                // Each access repeats the ReadLang call, so cost and freshness of the text depend
                // on ReadLang's handling of the ref field.
                return ReadLang("Error", "ErrStrUnsupportERR_FOLLOW", ref _ErrStrUnsupportERR_FOLLOW);
            }
        }
        /// <summary>
        /// 错误编辑-PTO_K1不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_PTO_K1
        {
            get
            {
                // Key "ErrStrUnsupportERR_PTO_K1" differs from the conflict key
                // "ErrStrERR_PTO_K1_ConflictResources", so each message has its own language
                // entry.
                return ReadLang("Error", "ErrStrUnsupportERR_PTO_K1", ref _ErrStrUnsupportERR_PTO_K1);
            }
        }
        /// <summary>
        /// 错误编辑-PTOA_K1不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_PTOA_K1
        {
            get
            {
                // Same pattern; the field name is the property name with a leading underscore, as
                // in every getter of this group.
                return ReadLang("Error", "ErrStrUnsupportERR_PTOA_K1", ref _ErrStrUnsupportERR_PTOA_K1);
            }
        }
        /// <summary>
        /// 错误编辑-PTO_K2不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_PTO_K2
        {
            get
            {
                // Returns the text for "ErrStrUnsupportERR_PTO_K2" from the "Error" section; the
                // result is not formatted or trimmed.
                return ReadLang("Error", "ErrStrUnsupportERR_PTO_K2", ref _ErrStrUnsupportERR_PTO_K2);
            }
        }
        /// <summary>
        /// 错误编辑-PTF不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_PTF
        {
            get
            {
                // One ReadLang call per read, with this property's own key and backing field.
                return ReadLang("Error", "ErrStrUnsupportERR_PTF", ref _ErrStrUnsupportERR_PTF);
            }
        }
        /// <summary>
        /// 错误编辑-DSZR不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_DSZR
        {
            get
            {
                // Same lookup shape; swapping the ref field for another property's field would
                // make two properties share one stored value.
                return ReadLang("Error", "ErrStrUnsupportERR_DSZR", ref _ErrStrUnsupportERR_DSZR);
            }
        }
        /// <summary>
        /// 错误编辑-DSPLSR不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_DSPLSR
        {
            get
            {
                // Separate from ErrStrERR_DSPLSR_ConflictResources: a different key and a
                // different ref field.
                return ReadLang("Error", "ErrStrUnsupportERR_DSPLSR", ref _ErrStrUnsupportERR_DSPLSR);
            }
        }
        /// <summary>
        /// 错误编辑-DSMPLSR不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_DSMPLSR
        {
            get
            {
                // Section "Error", key equal to the name, backing field by reference, value
                // returned unchanged.
                return ReadLang("Error", "ErrStrUnsupportERR_DSMPLSR", ref _ErrStrUnsupportERR_DSMPLSR);
            }
        }
        /// <summary>
        /// 错误编辑-DSMPLSRY不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_DSMPLSRY
        {
            get
            {
                // The getter adds no logic beyond forwarding, so its behaviour changes only if
                // ReadLang changes.
                return ReadLang("Error", "ErrStrUnsupportERR_DSMPLSRY", ref _ErrStrUnsupportERR_DSMPLSRY);
            }
        }
        /// <summary>
        /// 错误编辑-DSPLSA不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_DSPLSA
        {
            get
            {
                // Distinct key and field from ErrStrERR_DSPLSA_ConflictResources, so the two texts
                // can differ per language.
                return ReadLang("Error", "ErrStrUnsupportERR_DSPLSA", ref _ErrStrUnsupportERR_DSPLSA);
            }
        }
        /// <summary>
        /// 错误编辑-DSMPLSA不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_DSMPLSA
        {
            get
            {
                // Same single ReadLang call; the string literal must keep matching the entry in
                // the language data for text to be found.
                return ReadLang("Error", "ErrStrUnsupportERR_DSMPLSA", ref _ErrStrUnsupportERR_DSMPLSA);
            }
        }
        /// <summary>
        /// 错误编辑-DSMPLSAY不支持小型机
        /// </summary>
        public static string ErrStrUnsupportERR_DSMPLSAY
        {
            get
            {
                // Last getter of the "Error" group; the following getters switch to the "DevError"
                // section and do their own null check.
                return ReadLang("Error", "ErrStrUnsupportERR_DSMPLSAY", ref _ErrStrUnsupportERR_DSMPLSAY);
            }
        }
        /// <summary>
        /// 错误编辑-复制失败.
        /// </summary>
        public static string ErrStrApp_Copy {
            // Lazy load: the first read fetches from IniOpt and stores the text, and later reads
            // return the stored string.
            get {
                // A null field means nothing is stored yet. Example: first read finds
                // _ErrStrApp_Copy null, calls IniOpt once and keeps the text; a second read sees a
                // non-null field and skips IniOpt.
                if (_ErrStrApp_Copy == null) {
                    _ErrStrApp_Copy = IniOpt.ReadLangStrValue("DevError", "ErrStrApp_Copy");
                }
                return _ErrStrApp_Copy;
            }
        }

        /// <summary>
        /// 错误编辑-粘贴失败.
        /// </summary>
        public static string ErrStrApp_Paste {
            get {
                if (_ErrStrApp_Paste == null) {
                    // If ReadLangStrValue returns null, the field stays null and the next access
                    // tries the read again.
                    _ErrStrApp_Paste = IniOpt.ReadLangStrValue("DevError", "ErrStrApp_Paste");
                }
                // Returns the stored field, so text changed in the language file after a
                // successful first read is not picked up here unless the field is reset.
                return _ErrStrApp_Paste;
            }
        }

        /// <summary>
        /// 错误编辑-文件已经被打开或者文件夹已经存在.
        /// </summary>
        public static string Err_App_File_Folder {
            get {
                // The null test is the only guard, so an empty string counts as loaded and is not
                // fetched again.
                if (_Err_App_File_Folder == null) {
                    _Err_App_File_Folder = IniOpt.ReadLangStrValue("DevError", "Err_App_File_Folder");
                }
                return _Err_App_File_Folder;
            }
        }

        /// <summary>
        /// 错误编辑-和电脑上其它应用程序的冲突.
        /// </summary>
        public static string ErrClipBoard {
            get {
                if (_ErrClipBoard == null) {
                    // Section "DevError" with key "ErrClipBoard"; the result is stored first and
                    // then returned through the same field.
                    _ErrClipBoard = IniOpt.ReadLangStrValue("DevError", "ErrClipBoard");
                }
                return _ErrClipBoard;
            }
        }

        /// <summary>
        /// 错误编辑-无法进行文件读或写操作.
        /// </summary>
        public static string ErrFileReadWrite {
            // Same lazy pattern; the first successful read pays the IniOpt cost and later reads
            // are a field access.
            get {
                if (_ErrFileReadWrite == null) {
                    _ErrFileReadWrite = IniOpt.ReadLangStrValue("DevError", "ErrFileReadWrite");
                }
                return _ErrFileReadWrite;
            }
        }

        /// <summary>
        /// 错误通讯 - {0}\n\n请核实通讯方式或修改通讯延时.
        /// </summary>
        public static string Err_ComPort_Timeout {
            get {
                // The stored text is returned without substitution; if it holds a {0} placeholder,
                // the caller has to fill it in.
                if (_Err_ComPort_Timeout == null) {
                    _Err_ComPort_Timeout = IniOpt.ReadLangStrValue("DevError", "Err_ComPort_Timeout");
                }
                return _Err_ComPort_Timeout;
            }
        }

        /// <summary>
        /// 错误通讯 - 串口打开时发生错误.
        /// </summary>
        public static string ErrComPort_OpenError {
            get {
                if (_ErrComPort_OpenError == null) {
                    // Assigning before returning means the value fetched now is also what later
                    // reads get.
                    _ErrComPort_OpenError = IniOpt.ReadLangStrValue("DevError", "ErrComPort_OpenError");
                }
                return _ErrComPort_OpenError;
            }
        }

        /// <summary>
        /// 错误通讯 - 当前串口已打开，不能进行定制.
        /// </summary>
        public static string ErrComPort_HasOpened {
            // Same lazy load from the "DevError" section; the property is read-only, so callers
            // cannot replace the cached text.
            get {
                if (_ErrComPort_HasOpened == null) {
                    _ErrComPort_HasOpened = IniOpt.ReadLangStrValue("DevError", "ErrComPort_HasOpened");
                }
                return _ErrComPort_HasOpened;
            }
        }

        /// <summary>
        /// 错误通讯 - 未检测到任何串口.
        /// </summary>
        public static string ErrComPort_NotExist {
            get {
                // Null means not yet loaded; after one non-null read, IniOpt is not called again
                // by this getter.
                if (_ErrComPort_NotExist == null) {
                    _ErrComPort_NotExist = IniOpt.ReadLangStrValue("DevError", "ErrComPort_NotExist");
                }
                return _ErrComPort_NotExist;
            }
        }

        /// <summary>
        /// 错误通讯 - 未响应.
        /// </summary>
        public static string ErrCommFast {
            get {
                if (_ErrCommFast == null) {
                    // The key literal "ErrCommFast" must match the entry name in the language
                    // data; the property name itself is not used for the lookup.
                    _ErrCommFast = IniOpt.ReadLangStrValue("DevError", "ErrCommFast");
                }
                return _ErrCommFast;
            }
        }

        /// <summary>
        /// 错误通讯 - 通讯异常编码03(PLC侧接收的调制解调器校验错误).
        /// </summary>
        public static string ErrModBus_CRC {
            get {
                if (_ErrModBus_CRC == null) {
                    _ErrModBus_CRC = IniOpt.ReadLangStrValue("DevError", "ErrModBus_CRC");
                }
                // Returns the cached string; any exception from IniOpt on the first read reaches
                // the caller, and the field stays null.
                return _ErrModBus_CRC;
            }
        }

        /// <summary>
        /// 错误通讯 - 通讯异常编码05(PLC侧对应的设备号错误，例如通讯另一端的PLC机型不是XCP系列PLC).
        /// </summary>
        public static string ErrModBus_DeviceAddr {
            // Same lazy pattern as the other ModBus messages; each has its own key and backing
            // field.
            get {
                if (_ErrModBus_DeviceAddr == null) {
                    _ErrModBus_DeviceAddr = IniOpt.ReadLangStrValue("DevError", "ErrModBus_DeviceAddr");
                }
                return _ErrModBus_DeviceAddr;
            }
        }

        /// <summary>
        /// 错误通讯 - 通讯异常编码06(PLC侧对应设备不支持改功能码，可能是串口调试工具接收PLC数据使用功能码3，PLC通讯程序只支持15或17).
        /// </summary>
        public static string ErrModBus_FuncCode {
            get {
                if (_ErrModBus_FuncCode == null) {
                    // Only a null field triggers the read, so a value already stored is reused as
                    // is.
                    _ErrModBus_FuncCode = IniOpt.ReadLangStrValue("DevError", "ErrModBus_FuncCode");
                }
                return _ErrModBus_FuncCode;
            }
        }

        /// <summary>
        /// 错误通讯 - 通讯异常编码01(校验数据不通过，例如串行数据留有没有发送出去的byte).
        /// </summary>
        public static string ErrModBus_RegAddr {
            get {
                if (_ErrModBus_RegAddr == null) {
                    // The key "ErrModBus_RegAddr" is looked up in "DevError"; a null result leaves
                    // the field null for another try.
                    _ErrModBus_RegAddr = IniOpt.ReadLangStrValue("DevError", "ErrModBus_RegAddr");
                }
                return _ErrModBus_RegAddr;
            }
        }

        /// <summary>
        /// 错误通讯 - 通讯异常编码02(通讯数据格式错误，可以采用拉高延时参数解决通讯中接收不全数据问题).
        /// </summary>
        public static string ErrModBus_RegData {
            // Lazy load of the "ErrModBus_RegData" entry on the first read.
            get {
                if (_ErrModBus_RegData == null) {
                    _ErrModBus_RegData = IniOpt.ReadLangStrValue("DevError", "ErrModBus_RegData");
                }
                return _ErrModBus_RegData;
            }
        }

        /// <summary>
        /// 错误通讯 - 通讯异常编码04(清空程序，上传数据时，PLC不是STOP状态).
        /// </summary>
        public static string ErrModBus_FlashWrite {
            get {
                if (_ErrModBus_FlashWrite == null) {
                    _ErrModBus_FlashWrite = IniOpt.ReadLangStrValue("DevError", "ErrModBus_FlashWrite");
                }
                // After the first non-null read this return serves every later access with the
                // same string instance.
                return _ErrModBus_FlashWrite;
            }
        }

        /// <summary>
        /// 错误通讯 - 通讯异常编码02(读PLC不支持).
        /// </summary>
        public static string ErrModBus_ReadReg {
            // Same null-check, read, store and return sequence as its neighbours.
            get {
                if (_ErrModBus_ReadReg == null) {
                    _ErrModBus_ReadReg = IniOpt.ReadLangStrValue("DevError", "ErrModBus_ReadReg");
                }
                return _ErrModBus_ReadReg;
            }
        }

        /// <summary>
        /// 错误通讯 - 通讯异常编码03(写PLC不支持).
        /// </summary>
        public static string ErrModBus_WriteReg {
            get {
                if (_ErrModBus_WriteReg == null) {
                    // The section argument "DevError" differs from the "Error" section used by the
                    // ReadLang getters above.
                    _ErrModBus_WriteReg = IniOpt.ReadLangStrValue("DevError", "ErrModBus_WriteReg");
                }
                return _ErrModBus_WriteReg;
            }
        }

        /// <summary>
        /// 错误通讯 - 通讯异常编码04(PLC只有一个文件，也就是附属功能码只能为00或者字节也为00).
        /// </summary>
        public static string ErrModBus_ReadFile {
            get {
                if (_ErrModBus_ReadFile == null) {
                    _ErrModBus_ReadFile = IniOpt.ReadLangStrValue("DevError", "ErrModBus_ReadFile");
                }
                // Returns the stored text or null if IniOpt gave nothing; callers that show it
                // directly should expect either.
                return _ErrModBus_ReadFile;
            }
        }

        /// <summary>
        /// 错误通讯 - 通讯异常编码05(PLC只有一个文件，也就是附属功能码只能为00或者字节也为00).
        /// </summary>
        public static string ErrModBus_WirteFile {
            get {
                if (_ErrModBus_WirteFile == null) {
                    // The key literal keeps the exact spelling of the property name,
                    // ErrModBus_WirteFile, so the lookup and the property stay paired.
                    _ErrModBus_WirteFile = IniOpt.ReadLangStrValue("DevError", "ErrModBus_WirteFile");
                }
                return _ErrModBus_WirteFile;
            }
        }

        /// <summary>
        /// 错误通讯 - 通讯异常编码07(该通讯只支持单工，如果采用RS485转USB通讯超过2台PLC可能出现该提示，因为总线上出现两台及以上PLC发送数据的情况).
        /// </summary>
        public static string ErrModBus_Undefined {
            get {
                // A null field means not yet loaded; once set, later reads skip IniOpt.
                if (_ErrModBus_Undefined == null) {
                    _ErrModBus_Undefined = IniOpt.ReadLangStrValue("DevError", "ErrModBus_Undefined");
                }
                return _ErrModBus_Undefined;
            }
        }

        /// <summary>
        /// 错误通讯 - 通讯异常编码15(非法文件数 , 读写和写的附属功能码只能为00或者字节也为01).
        /// </summary>
        public static string ErrModBus_FileNum {
            get {
                if (_ErrModBus_FileNum == null) {
                    // Store-then-return keeps the field and the returned value the same on the
                    // first call.
                    _ErrModBus_FileNum = IniOpt.ReadLangStrValue("DevError", "ErrModBus_FileNum");
                }
                return _ErrModBus_FileNum;
            }
        }

        /// <summary>
        /// 错误通讯 - 通讯异常编码16(非法记录数 , 读写和写的附属功能码只能为00或者字节也为01).
        /// </summary>
        public static string ErrModBus_RecordNum {
            get {
                if (_ErrModBus_RecordNum == null) {
                    // Key "ErrModBus_RecordNum" in "DevError"; a null result leaves the field null
                    // so the next read repeats the lookup.
                    _ErrModBus_RecordNum = IniOpt.ReadLangStrValue("DevError", "ErrModBus_RecordNum");
                }
                return _ErrModBus_RecordNum;
            }
        }

        /// <summary>
        /// 发生了错误，寄存器信息无法全部得到!.
        /// </summary>
        public static string ErrRegInit {
            // Same lazy load; the text is fetched once and reused while the field stays non-null.
            get {
                if (_ErrRegInit == null) {
                    _ErrRegInit = IniOpt.ReadLangStrValue("DevError", "ErrRegInit");
                }
                return _ErrRegInit;
            }
        }

        /// <summary>
        /// 通讯错误!运行模式启动失败.
        /// </summary>
        public static string ErrPLCRun {
            get {
                if (_ErrPLCRun == null) {
                    // The assignment fills the cache field that the following return reads.
                    _ErrPLCRun = IniOpt.ReadLangStrValue("DevError", "ErrPLCRun");
                }
                return _ErrPLCRun;
            }
        }

        /// <summary>
        /// 通讯错误!停止模式启动失败.
        /// </summary>
        public static string ErrPLCStop {
            // Same lazy pattern; the text is returned as stored, without formatting.
            get {
                if (_ErrPLCStop == null) {
                    _ErrPLCStop = IniOpt.ReadLangStrValue("DevError", "ErrPLCStop");
                }
                return _ErrPLCStop;
            }
        }

        /// <summary>
        /// 通讯错误!正在执行强制下载程序操作，不能启用下载程序在线修改功能.
        /// </summary>
        public static string ErrPLCDownloadOnline {
            get {
                // Only null triggers a read, so an entry that loads as an empty string is kept and
                // returned empty.
                if (_ErrPLCDownloadOnline == null) {
                    _ErrPLCDownloadOnline = IniOpt.ReadLangStrValue("DevError", "ErrPLCDownloadOnline");
                }
                return _ErrPLCDownloadOnline;
            }
        }

        /// <summary>
        /// 错误编辑-PLC信息不一致，请重新采集寄存器信息列表!.
        /// </summary>
        public static string ErrModel_Serial {
            get {
                if (_ErrModel_Serial == null) {
                    _ErrModel_Serial = IniOpt.ReadLangStrValue("DevError", "ErrModel_Serial");
                }
                // Returns the cached field; renaming the property does not touch the
                // "ErrModel_Serial" key.
                return _ErrModel_Serial;
            }
        }

        /// <summary>
        /// 错误编辑-PLC系统版本不兼容，请先向PLC上载程序!.
        /// </summary>
        public static string ErrFWSysVersion {
            // First read loads the "DevError" entry, later reads reuse it.
            get {
                if (_ErrFWSysVersion == null) {
                    _ErrFWSysVersion = IniOpt.ReadLangStrValue("DevError", "ErrFWSysVersion");
                }
                return _ErrFWSysVersion;
            }
        }

        /// <summary>
        /// 信功能编辑-工程软件版本和PLC软件不兼容，请先向PLC上载程序!.
        /// </summary>
        public static string ErrSoftSysVersion {
            get {
                if (_ErrSoftSysVersion == null) {
                    // The key and field both follow the property name ErrSoftSysVersion, keeping
                    // lookup and storage paired.
                    _ErrSoftSysVersion = IniOpt.ReadLangStrValue("DevError", "ErrSoftSysVersion");
                }
                return _ErrSoftSysVersion;
            }
        }

        /// <summary>
        /// 错误编辑-PLC序列号版本不兼容，请先向PLC上载程序!.
        /// </summary>
        public static string ErrFWSerialVersion {
            get {
                if (_ErrFWSerialVersion == null) {
                    // Example: if the lookup returns null on the first read, _ErrFWSerialVersion
                    // stays null and the second read calls IniOpt again.
                    _ErrFWSerialVersion = IniOpt.ReadLangStrValue("DevError", "ErrFWSerialVersion");
                }
                return _ErrFWSerialVersion;
            }
        }

        /// <summary>
        /// 错误编辑-序列号版本和当前编辑器版本不兼容!.
        /// </summary>
        public static string ErrSoftSerialVersion {
            // Same lazy load as ErrFWSerialVersion, but with its own key and field, so the two
            // messages never share text.
            get {
                if (_ErrSoftSerialVersion == null) {
                    _ErrSoftSerialVersion = IniOpt.ReadLangStrValue("DevError", "ErrSoftSerialVersion");
                }
                return _ErrSoftSerialVersion;
            }
        }

        /// <summary>
        /// 错误编辑-开始擦除闪存,请等待擦除成功后再操作!校验错误，请重新操作，或请联系技术支持!.
        /// </summary>
        public static string ErrWriteFlashValidate {
            get {
                if (_ErrWriteFlashValidate == null) {
                    // Stores the "ErrWriteFlashValidate" text on the first successful read.
                    _ErrWriteFlashValidate = IniOpt.ReadLangStrValue("DevError", "ErrWriteFlashValidate");
                }
                return _ErrWriteFlashValidate;
            }
        }

        /// <summary>
        /// 转换为字节码，梯形图节点链检查错误.
        /// </summary>
        public static string ErrAllLadNodesCheck {
            // Lazy load of the conversion error text from the "DevError" section.
            get {
                if (_ErrAllLadNodesCheck == null) {
                    _ErrAllLadNodesCheck = IniOpt.ReadLangStrValue("DevError", "ErrAllLadNodesCheck");
                }
                return _ErrAllLadNodesCheck;
            }
        }

        /// <summary>
        /// 转换为字节码，指令列表检查错误，可能是你编写的LAD程序未使用断路结束指令生成的指令of.
        /// </summary>
        public static string ErrAllInstListCheck {
            get {
                if (_ErrAllInstListCheck == null) {
                    // Key "ErrAllInstListCheck"; a null result leaves the field null for the next
                    // attempt.
                    _ErrAllInstListCheck = IniOpt.ReadLangStrValue("DevError", "ErrAllInstListCheck");
                }
                return _ErrAllInstListCheck;
            }
        }

        /// <summary>
        /// 转换为中间码，程序转换出错.
        /// </summary>
        public static string ErrLadToInternal {
            get {
                if (_ErrLadToInternal == null) {
                    _ErrLadToInternal = IniOpt.ReadLangStrValue("DevError", "ErrLadToInternal");
                }
                // Returns the cached string unchanged, or null if no text was found.
                return _ErrLadToInternal;
            }
        }

        /// <summary>
        /// 锁顺控程序出现错误.
        /// </summary>
        public static string ErrLockPsw {
            // Same null-check, read and store sequence as the other getters of this group.
            get {
                if (_ErrLockPsw == null) {
                    _ErrLockPsw = IniOpt.ReadLangStrValue("DevError", "ErrLockPsw");
                }
                return _ErrLockPsw;
            }
        }

        /// <summary>
        /// 解锁顺控程序出现错误.
        /// </summary>
        public static string ErrUnLockPsw {
            get {
                // Writes the fetched text into _ErrUnLockPsw so later reads skip IniOpt.
                if (_ErrUnLockPsw == null) {
                    _ErrUnLockPsw = IniOpt.ReadLangStrValue("DevError", "ErrUnLockPsw");
                }
                return _ErrUnLockPsw;
            }
        }

        /// <summary>
        /// 梯形图转换失败，请检查状态对流程图连接，跳转指令连接，子程序的调用和返回是否正确!.
        /// </summary>
        public static string ErrGramCheck {
            // Lazy load; the first read pays for the IniOpt lookup.
            get {
                if (_ErrGramCheck == null) {
                    _ErrGramCheck = IniOpt.ReadLangStrValue("DevError", "ErrGramCheck");
                }
                return _ErrGramCheck;
            }
        }

        /// <summary>
        /// 转换为机器码发生错误，中间代码为空!.
        /// </summary>
        public static string ErrInternalCodeNull {
            // A non-null field means already loaded; only null triggers the read.
            get {
                if (_ErrInternalCodeNull == null) {
                    _ErrInternalCodeNull = IniOpt.ReadLangStrValue("DevError", "ErrInternalCodeNull");
                }
                return _ErrInternalCodeNull;
            }
        }

        /// <summary>
        /// 转换为机器码发生错误，无法创建临时文件!.
        /// </summary>
        public static string ErrSaveInternalCode {
            get {
                if (_ErrSaveInternalCode == null) {
                    // The key literal equals the property name, as in the other getters.
                    _ErrSaveInternalCode = IniOpt.ReadLangStrValue("DevError", "ErrSaveInternalCode");
                }
                return _ErrSaveInternalCode;
            }
        }

        /// <summary>
        /// 转换为机器码发生错误，程序句柄数超过50个!.
        /// </summary>
        public static string ErrTGCountMax {
            get {
                if (_ErrTGCountMax == null) {
                    _ErrTGCountMax = IniOpt.ReadLangStrValue("DevError", "ErrTGCountMax");
                }
                // Returns the stored message; any numeric limit in the text comes from the
                // language data, and nothing here computes or checks it.
                return _ErrTGCountMax;
            }
        }

        /// <summary>
        /// 转换为机器码发生错误，程序步数超过15998步!.
        /// </summary>
        public static string ErrRowCountMax {
            get {
                if (_ErrRowCountMax == null) {
                    _ErrRowCountMax = IniOpt.ReadLangStrValue("DevError", "ErrRowCountMax");
                }
                // Same as ErrTGCountMax: the text is returned as loaded, and no limit is checked
                // in this getter.
                return _ErrRowCountMax;
            }
        }

        /// <summary>
        /// 生成机器码出现错误.
        /// </summary>
        public static string ErrInternalToFlowCode {
            get {
                if (_ErrInternalToFlowCode == null) {
                    // Store-then-return makes the first and later reads give the same string.
                    _ErrInternalToFlowCode = IniOpt.ReadLangStrValue("DevError", "ErrInternalToFlowCode");
                }
                return _ErrInternalToFlowCode;
            }
        }

        /// <summary>
        /// 生成头文件出现错误.
        /// </summary>
        public static string ErrCreateProjectHead {
            // Same lazy pattern; each property has its own key, so no two messages share a cache
            // slot.
            get {
                if (_ErrCreateProjectHead == null) {
                    _ErrCreateProjectHead = IniOpt.ReadLangStrValue("DevError", "ErrCreateProjectHead");
                }
                return _ErrCreateProjectHead;
            }
        }

        /// <summary>
        /// 生成执行代码出现错误.
        /// </summary>
        public static string ErrCreateExeCode {
            get {
                if (_ErrCreateExeCode == null) {
                    // Key "ErrCreateExeCode" read from "DevError" on the first access.
                    _ErrCreateExeCode = IniOpt.ReadLangStrValue("DevError", "ErrCreateExeCode");
                }
                return _ErrCreateExeCode;
            }
        }

        /// <summary>
        /// 生成TG文件出现错误.
        /// </summary>
        public static string ErrCreateTGFile {
            get {
                if (_ErrCreateTGFile == null) {
                    _ErrCreateTGFile = IniOpt.ReadLangStrValue("DevError", "ErrCreateTGFile");
                }
                // Returns the cached value; null only while no text has been loaded.
                return _ErrCreateTGFile;
            }
        }

        /// <summary>
        /// 用户应用程序编程空间超出容量。请精简您的程序，或减少程序容量！.
        /// </summary>
        public static string ErrUserSpace {
            // Lazy load; the read-only property keeps callers from overwriting the cached text.
            get {
                if (_ErrUserSpace == null) {
                    _ErrUserSpace = IniOpt.ReadLangStrValue("DevError", "ErrUserSpace");
                }
                return _ErrUserSpace;
            }
        }

        /// <summary>
        /// 您已点击“取消”按钮。.
        /// </summary>
        public static string ErrCancel {
            get {
                // Only null triggers the lookup; an empty string would be treated as loaded.
                if (_ErrCancel == null) {
                    _ErrCancel = IniOpt.ReadLangStrValue("DevError", "ErrCancel");
                }
                return _ErrCancel;
            }
        }

        /// <summary>
        /// 监控错误，寄存器地址超过范围.
        /// </summary>
        public static string ErrRegMoni {
            get {
                if (_ErrRegMoni == null) {
                    // Assigns the fetched text to _ErrRegMoni for reuse by later reads.
                    _ErrRegMoni = IniOpt.ReadLangStrValue("DevError", "ErrRegMoni");
                }
                return _ErrRegMoni;
            }
        }

        /// <summary>
        /// 保存PLC信息失败!.
        /// </summary>
        public static string ErrSavePLCInfo {
            get {
                if (_ErrSavePLCInfo == null) {
                    _ErrSavePLCInfo = IniOpt.ReadLangStrValue("DevError", "ErrSavePLCInfo");
                }
                // Returns the stored message for saving PLC info without changing it.
                return _ErrSavePLCInfo;
            }
        }

        /// <summary>
        /// 保存梯形图内容失败!.
        /// </summary>
        public static string ErrSaveLadNodes {
            // Same lazy load; the save-failure messages each use their own key and backing field.
            get {
                if (_ErrSaveLadNodes == null) {
                    _ErrSaveLadNodes = IniOpt.ReadLangStrValue("DevError", "ErrSaveLadNodes");
                }
                return _ErrSaveLadNodes;
            }
        }

        /// <summary>
        /// 保存设备信息配置失败!.
        /// </summary>
        public static string ErrSaveConfigData {
            get {
                // A null field means not loaded; after one non-null read this branch is skipped.
                if (_ErrSaveConfigData == null) {
                    _ErrSaveConfigData = IniOpt.ReadLangStrValue("DevError", "ErrSaveConfigData");
                }
                return _ErrSaveConfigData;
            }
        }

        /// <summary>
        /// 保存寄存器注释失败!.
        /// </summary>
        public static string ErrSaveRegComment {
            get {
                if (_ErrSaveRegComment == null) {
                    // Lookup key "ErrSaveRegComment" in section "DevError".
                    _ErrSaveRegComment = IniOpt.ReadLangStrValue("DevError", "ErrSaveRegComment");
                }
                return _ErrSaveRegComment;
            }
        }

        /// <summary>
        /// 保存监控组列表失败!.
        /// </summary>
        public static string ErrSaveFreeMoniList {
            get {
                if (_ErrSaveFreeMoniList == null) {
                    _ErrSaveFreeMoniList = IniOpt.ReadLangStrValue("DevError", "ErrSaveFreeMoniList");
                }
                // Returns the cached text; the same string instance is given back on each later
                // read.
                return _ErrSaveFreeMoniList;
            }
        }

        /// <summary>
        /// 保存扩展数据失败!.
        /// </summary>
        public static string ErrSaveLadDataExtend {
            // Same null-check, read and store sequence.
            get {
                if (_ErrSaveLadDataExtend == null) {
                    _ErrSaveLadDataExtend = IniOpt.ReadLangStrValue("DevError", "ErrSaveLadDataExtend");
                }
                return _ErrSaveLadDataExtend;
            }
        }

        /// <summary>
        /// 保存下载专有字节码失败!.
        /// </summary>
        public static string ErrSaveOnlyDownload {
            get {
                // The field is filled here so the return below and later reads use the same value.
                if (_ErrSaveOnlyDownload == null) {
                    _ErrSaveOnlyDownload = IniOpt.ReadLangStrValue("DevError", "ErrSaveOnlyDownload");
                }
                return _ErrSaveOnlyDownload;
            }
        }

        /// <summary>
        /// 读取PLC信息失败!.
        /// </summary>
        public static string ErrOpenPLCInfo {
            get {
                if (_ErrOpenPLCInfo == null) {
                    _ErrOpenPLCInfo = IniOpt.ReadLangStrValue("DevError", "ErrOpenPLCInfo");
                }
                // Returns the stored open-failure text, or null if the lookup gave none.
                return _ErrOpenPLCInfo;
            }
        }

        /// <summary>
        /// 读取阶梯图内容失败!.
        /// </summary>
        public static string ErrOpenLadNodes {
            // Lazy load; the open-failure messages mirror the save-failure ones, each with its own
            // key.
            get {
                if (_ErrOpenLadNodes == null) {
                    _ErrOpenLadNodes = IniOpt.ReadLangStrValue("DevError", "ErrOpenLadNodes");
                }
                return _ErrOpenLadNodes;
            }
        }

        /// <summary>
        /// 打开设备信息配置失败!.
        /// </summary>
        public static string ErrOpenConfigData {
            get {
                // Only null triggers the read from "DevError".
                if (_ErrOpenConfigData == null) {
                    _ErrOpenConfigData = IniOpt.ReadLangStrValue("DevError", "ErrOpenConfigData");
                }
                return _ErrOpenConfigData;
            }
        }

        /// <summary>
        /// 打开寄存器注释失败!.
        /// </summary>
        public static string ErrOpenRegComment {
            get {
                if (_ErrOpenRegComment == null) {
                    // Key "ErrOpenRegComment"; a null result means the next access retries.
                    _ErrOpenRegComment = IniOpt.ReadLangStrValue("DevError", "ErrOpenRegComment");
                }
                return _ErrOpenRegComment;
            }
        }

        /// <summary>
        /// 打开监控组列表失败!.
        /// </summary>
        public static string ErrOpenFreeMoniList {
            get {
                if (_ErrOpenFreeMoniList == null) {
                    _ErrOpenFreeMoniList = IniOpt.ReadLangStrValue("DevError", "ErrOpenFreeMoniList");
                }
                // Returns the cached value unchanged.
                return _ErrOpenFreeMoniList;
            }
        }

        /// <summary>
        /// 打开扩展数据失败!.
        /// </summary>
        public static string ErrOpenLadDataExtend {
            // Same lazy pattern as the other open-failure getters.
            get {
                if (_ErrOpenLadDataExtend == null) {
                    _ErrOpenLadDataExtend = IniOpt.ReadLangStrValue("DevError", "ErrOpenLadDataExtend");
                }
                return _ErrOpenLadDataExtend;
            }
        }

        /// <summary>
        /// 文件格式不正确!.
        /// </summary>
        public static string ErrFileNoCompatible {
            get {
                // First read stores the "ErrFileNoCompatible" text; later reads skip IniOpt.
                if (_ErrFileNoCompatible == null) {
                    _ErrFileNoCompatible = IniOpt.ReadLangStrValue("DevError", "ErrFileNoCompatible");
                }
                return _ErrFileNoCompatible;
            }
        }

        /// <summary>
        /// 文件格式不正确，文件版本太旧!.
        /// </summary>
        public static string ErrFileFormatOld {
            get {
                if (_ErrFileFormatOld == null) {
                    _ErrFileFormatOld = IniOpt.ReadLangStrValue("DevError", "ErrFileFormatOld");
                }
                // Returns the stored text; which of the old and new format messages to show is
                // decided elsewhere, not in this getter.
                return _ErrFileFormatOld;
            }
        }

        /// <summary>
        /// XCP-Pro目前这个版本无法打开这个文件，请使用更高级的版本，文件版本太新!.
        /// </summary>
        public static string ErrFileFormatNew {
            // Same lazy load, kept separate from ErrFileFormatOld by key and field.
            get {
                if (_ErrFileFormatNew == null) {
                    _ErrFileFormatNew = IniOpt.ReadLangStrValue("DevError", "ErrFileFormatNew");
                }
                return _ErrFileFormatNew;
            }
        }

        /// <summary>
        /// 配置文件格式不正确，文件版本太旧!.
        /// </summary>
        public static string ErrCfgFileFormatOld {
            get {
                if (_ErrCfgFileFormatOld == null) {
                    // Key "ErrCfgFileFormatOld" in "DevError", distinct from the project-file key
                    // "ErrFileFormatOld".
                    _ErrCfgFileFormatOld = IniOpt.ReadLangStrValue("DevError", "ErrCfgFileFormatOld");
                }
                return _ErrCfgFileFormatOld;
            }
        }

        /// <summary>
        /// XCP-Pro目前这个版本无法打开这个配置文件，请使用更高级的版本，文件版本太新!.
        /// </summary>
        public static string ErrCfgFileFormatNew {
            get {
                if (_ErrCfgFileFormatNew == null) {
                    _ErrCfgFileFormatNew = IniOpt.ReadLangStrValue("DevError", "ErrCfgFileFormatNew");
                }
                // Returns the cached configuration-file message as loaded.
                return _ErrCfgFileFormatNew;
            }
        }

        /// <summary>
        /// 保存工程信息失败!.
        /// </summary>
        public static string ErrSavePrjInfo {
            // Lazy load on first access, then the cached field is reused.
            get {
                if (_ErrSavePrjInfo == null) {
                    _ErrSavePrjInfo = IniOpt.ReadLangStrValue("DevError", "ErrSavePrjInfo");
                }
                return _ErrSavePrjInfo;
            }
        }

        /// <summary>
        /// 保存备份数据失败!.
        /// </summary>
        public static string ErrSaveBackup {
            get {
                // Assigns the fetched text so the next read skips IniOpt.
                if (_ErrSaveBackup == null) {
                    _ErrSaveBackup = IniOpt.ReadLangStrValue("DevError", "ErrSaveBackup");
                }
                return _ErrSaveBackup;
            }
        }

        /// <summary>
        /// 保存配置流程图数据失败!.
        /// </summary>
        public static string ErrSaveConfigBlcok {
            get {
                if (_ErrSaveConfigBlcok == null) {
                    _ErrSaveConfigBlcok = IniOpt.ReadLangStrValue("DevError", "ErrSaveConfigBlcok");
                }
                // The key spelling matches the property name ErrSaveConfigBlcok exactly; changing
                // one without the other breaks the pairing.
                return _ErrSaveConfigBlcok;
            }
        }

        /// <summary>
        /// 保存顺控程序流程图数据失败!.
        /// </summary>
        public static string ErrSaveSequenceBlcok {
            // Same lazy pattern and the same key spelling rule as ErrSaveConfigBlcok.
            get {
                if (_ErrSaveSequenceBlcok == null) {
                    _ErrSaveSequenceBlcok = IniOpt.ReadLangStrValue("DevError", "ErrSaveSequenceBlcok");
                }
                return _ErrSaveSequenceBlcok;
            }
        }

        /// <summary>
        /// 打开工程信息失败!.
        /// </summary>
        public static string ErrOpenPrjInfo {
            get {
                // Null means not loaded; the first non-null read ends the lookups.
                if (_ErrOpenPrjInfo == null) {
                    _ErrOpenPrjInfo = IniOpt.ReadLangStrValue("DevError", "ErrOpenPrjInfo");
                }
                return _ErrOpenPrjInfo;
            }
        }

        /// <summary>
        /// 打开XCP系列配置文件出错!.
        /// </summary>
        public static string ErrOpenXCPConfigFile {
            get {
                if (_ErrOpenXCPConfigFile == null) {
                    _ErrOpenXCPConfigFile = IniOpt.ReadLangStrValue("DevError", "ErrOpenXCPConfigFile");
                }
                // Returns the stored text or null; nothing here falls back to a default.
                return _ErrOpenXCPConfigFile;
            }
        }

        /// <summary>
        /// 无法打开设备IP矩阵配置文件!.
        /// </summary>
        public static string ErrOpenIPDevices {
            // Lazy load of the "ErrOpenIPDevices" entry.
            get {
                if (_ErrOpenIPDevices == null) {
                    _ErrOpenIPDevices = IniOpt.ReadLangStrValue("DevError", "ErrOpenIPDevices");
                }
                return _ErrOpenIPDevices;
            }
        }

        /// <summary>
        /// 打开1.2版的文件失败!.
        /// </summary>
        public static string ErrOpenOldXCPFile {
            get {
                if (_ErrOpenOldXCPFile == null) {
                    // Writes the fetched text to _ErrOpenOldXCPFile for later reads.
                    _ErrOpenOldXCPFile = IniOpt.ReadLangStrValue("DevError", "ErrOpenOldXCPFile");
                }
                return _ErrOpenOldXCPFile;
            }
        }

        /// <summary>
        /// 打开配置流程图数据失败!.
        /// </summary>
        public static string ErrOpenConfigBlcok {
            get {
                if (_ErrOpenConfigBlcok == null) {
                    _ErrOpenConfigBlcok = IniOpt.ReadLangStrValue("DevError", "ErrOpenConfigBlcok");
                }
                // Returns the cached message for the configuration flow-chart open failure.
                return _ErrOpenConfigBlcok;
            }
        }

        /// <summary>
        /// 打开顺控程序流程图失败!.
        /// </summary>
        public static string ErrOpenSequenceBlcok {
            // Same lazy pattern; each flow-chart message has its own key.
            get {
                if (_ErrOpenSequenceBlcok == null) {
                    _ErrOpenSequenceBlcok = IniOpt.ReadLangStrValue("DevError", "ErrOpenSequenceBlcok");
                }
                return _ErrOpenSequenceBlcok;
            }
        }

        /// <summary>
        /// 搜索设备超时.
        /// </summary>
        public static string ErrUDPTimeout {
            get {
                if (_ErrUDPTimeout == null) {
                    // Only a null field triggers the lookup of "ErrUDPTimeout".
                    _ErrUDPTimeout = IniOpt.ReadLangStrValue("DevError", "ErrUDPTimeout");
                }
                return _ErrUDPTimeout;
            }
        }

        /// <summary>
        /// 通过网口发送广播数据报时出错!.
        /// </summary>
        public static string ErrUDPBroadcast {
            get {
                if (_ErrUDPBroadcast == null) {
                    _ErrUDPBroadcast = IniOpt.ReadLangStrValue("DevError", "ErrUDPBroadcast");
                }
                // Returns the cached broadcast error text unchanged.
                return _ErrUDPBroadcast;
            }
        }

        /// <summary>
        /// 远程主机强迫关闭了一个现有的连接!.
        /// </summary>
        public static string ErrRemoteHostClose {
            // Same null-check, read, store and return sequence as the rest of this group.
            get {
                if (_ErrRemoteHostClose == null) {
                    _ErrRemoteHostClose = IniOpt.ReadLangStrValue("DevError", "ErrRemoteHostClose");
                }
                return _ErrRemoteHostClose;
            }
        }

        /// <summary>
        /// 登录IP=[{0}]设备失败(选择该IP后，搜索设备超时)!.
        /// </summary>
        public static string ErrLoginServer1 {
            get {
                if (_ErrLoginServer1 == null) {
                    // The stored text is returned without substitution; if it holds a {0}
                    // placeholder, the caller supplies the value.
                    _ErrLoginServer1 = IniOpt.ReadLangStrValue("DevError", "ErrLoginServer1");
                }
                return _ErrLoginServer1;
            }
        }

        /// <summary>
        /// 登录IP=[{0}]设备失败！当前设备不是XCP系列PLC或通讯身份验证失败!.
        /// </summary>
        public static string ErrLoginServer2 {
            get {
                if (_ErrLoginServer2 == null) {
                    _ErrLoginServer2 = IniOpt.ReadLangStrValue("DevError", "ErrLoginServer2");
                }
                // Like ErrLoginServer1, returns the raw text with any {0} placeholder left in
                // place for the caller to fill.
                return _ErrLoginServer2;
            }
        }

    }



}
