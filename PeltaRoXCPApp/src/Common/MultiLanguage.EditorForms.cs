/*
 * Supplies the text for several editor, monitor, project-tree and about dialogs, one struct per
 * dialog, each property fetching one entry through IniOpt.ReadLangStrValue with the dialog's
 * section name and the property's own name as the key. Every getter stores the fetched string in a
 * private field of its struct on first use, so later reads return the stored value without another
 * lookup, and a null answer is not kept and is looked up again. Because the structs are value
 * types, that store belongs to the instance whose getter ran; a copy taken earlier keeps its own
 * null fields and does its own lookups. In the about-dialog struct, all texts except Version first
 * ask AppOem.GetAboutForm for a value under MultiLanguage.Nation and use the language entry only
 * when that value is an empty string.
 */
using System;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.Common
{
    public static partial class MultiLanguage
    {
        public partial struct LangFreeMonitorFormStruct
        {
            #region 属性
            // 无选定的行
            public string NoSelRow
            {
                // On the first read _NoSelRow is null, so the getter calls IniOpt.ReadLangStrValue
                // with section "FreeMonitorForm" and key "NoSelRow", stores the answer and returns
                // it. A second read finds the field set and returns it without calling IniOpt
                // again.
                get
                {
                    // The test is for null only, so an empty string from the lookup is stored and
                    // returned like any other text. A null answer leaves the field null, and the
                    // lookup runs again on the next read.
                    if (_NoSelRow == null)
                    {
                        _NoSelRow = IniOpt.ReadLangStrValue("FreeMonitorForm", "NoSelRow");
                    }
                    // Returns whatever the lookup produced, which is null if the lookup gave null;
                    // this getter supplies no default text of its own.
                    return _NoSelRow;
                }
            }

            // 自由监控已停止
            public string FreeMoniStop
            {
                // Same load-once pattern with key "FreeMoniStop". The key is a separate string
                // literal, so renaming the property leaves the lookup unchanged, while editing the
                // literal points the getter at a different entry.
                get
                {
                    if (_FreeMoniStop == null)
                    {
                        _FreeMoniStop = IniOpt.ReadLangStrValue("FreeMonitorForm", "FreeMoniStop");
                    }
                    return _FreeMoniStop;
                }
            }

            // 无符号
            public string NoSign
            {
                // Looks up "NoSign" in section "FreeMonitorForm" once and keeps the result in
                // _NoSign for as long as this struct instance lives.
                get
                {
                    if (_NoSign == null)
                    {
                        _NoSign = IniOpt.ReadLangStrValue("FreeMonitorForm", "NoSign");
                    }
                    return _NoSign;
                }
            }

            // 数值格式
            public string NumFormat
            {
                // After the first non-null read, later changes to the stored language entry are
                // not seen through this instance, because the filled field skips the lookup.
                get
                {
                    if (_NumFormat == null)
                    {
                        _NumFormat = IniOpt.ReadLangStrValue("FreeMonitorForm", "NumFormat");
                    }
                    return _NumFormat;
                }
            }
            // 二进制
            public string Bin
            {
                // Bin, Dec and Hex each keep their own field, so reading one does not load the
                // others. Each costs one IniOpt call on its first read.
                get
                {
                    if (_Bin == null)
                    {
                        _Bin = IniOpt.ReadLangStrValue("FreeMonitorForm", "Bin");
                    }
                    return _Bin;
                }
            }

            // 十进制
            public string Dec
            {
                // Key "Dec" in "FreeMonitorForm". The returned text is passed through untouched:
                // this getter does no trimming, parsing or checking.
                get
                {
                    if (_Dec == null)
                    {
                        _Dec = IniOpt.ReadLangStrValue("FreeMonitorForm", "Dec");
                    }
                    return _Dec;
                }
            }

            // 十六进制
            public string Hex
            {
                // With an empty field, the first access to Hex makes exactly one ReadLangStrValue
                // call. Every later access returns _Hex directly.
                get
                {
                    if (_Hex == null)
                    {
                        _Hex = IniOpt.ReadLangStrValue("FreeMonitorForm", "Hex");
                    }
                    return _Hex;
                }
            }

            // 浮点数
            public string Float
            {
                // Key "Float". Because the struct is a value type, the stored string lands in the
                // instance whose getter ran. A copy made before that read still holds null and
                // will run its own lookup.
                get
                {
                    if (_Float == null)
                    {
                        _Float = IniOpt.ReadLangStrValue("FreeMonitorForm", "Float");
                    }
                    return _Float;
                }
            }

            // 双字
            public string DWord
            {
                // "DWord" and the "SWord" entry below are separate keys in the same section and
                // are stored independently in _DWord and _SWord.
                get
                {
                    if (_DWord == null)
                    {
                        _DWord = IniOpt.ReadLangStrValue("FreeMonitorForm", "DWord");
                    }
                    return _DWord;
                }
            }

            // 单字
            public string SWord
            {
                // Until SWord is first read, _SWord stays null and no lookup is made for it; a
                // dialog that never shows this text never reads it.
                get
                {
                    if (_SWord == null)
                    {
                        _SWord = IniOpt.ReadLangStrValue("FreeMonitorForm", "SWord");
                    }
                    return _SWord;
                }
            }

            // 位
            public string Bit
            {
                // Key "Bit" in "FreeMonitorForm". The "LadForm" bit texts further down use their
                // own keys and section, so this entry is not shared with EditDWordOfBit or
                // EditSWordOfBit.
                get
                {
                    if (_Bit == null)
                    {
                        _Bit = IniOpt.ReadLangStrValue("FreeMonitorForm", "Bit");
                    }
                    return _Bit;
                }
            }

            // 备注
            public string Comment
            {
                // Reads "Comment" from "FreeMonitorForm". Other structs here read a "Comment" key
                // from their own sections ("InitRegValForm", "RegCommentForm", "UsedRegForm"), so
                // each dialog's text can differ, and editing one entry leaves the others
                // unchanged.
                get
                {
                    if (_Comment == null)
                    {
                        _Comment = IniOpt.ReadLangStrValue("FreeMonitorForm", "Comment");
                    }
                    return _Comment;
                }
            }
            // 数据长度
            public string WordLen
            {
                // Key "WordLen". Property name and key string match here, as they do for every
                // property in these structs, so the property name is the entry to look for in the
                // language data.
                get
                {
                    if (_WordLen == null)
                    {
                        _WordLen = IniOpt.ReadLangStrValue("FreeMonitorForm", "WordLen");
                    }
                    return _WordLen;
                }
            }
            // 监控值
            public string MoniValue
            {
                // Loads "MoniValue" from "FreeMonitorForm" on demand. The field keeps the first
                // non-null answer for all later reads.
                get
                {
                    if (_MoniValue == null)
                    {
                        _MoniValue = IniOpt.ReadLangStrValue("FreeMonitorForm", "MoniValue");
                    }
                    return _MoniValue;
                }
            }

            // 寄存器
            public string Reg
            {
                // Key "Reg". Register-related texts in other sections, such as "RegComment" or
                // "UsedReg", are separate entries with separate caches.
                get
                {
                    if (_Reg == null)
                    {
                        _Reg = IniOpt.ReadLangStrValue("FreeMonitorForm", "Reg");
                    }
                    return _Reg;
                }
            }
            #endregion

        }

        /// <summary>
        /// Holds one text, the "FuncBlock" entry of section "FuncBlockForm". A default-constructed
        /// instance starts with the field null, so its first read performs the lookup.
        /// </summary>
        public struct LangFuncBlockFormStruct
        {
            #region 字段
            /// <summary>
            /// Null means not yet loaded. Once a non-null string is read, it stays for the rest of
            /// this instance's life, since no member here sets it back to null.
            /// </summary>
            private string _FuncBlock;
            #endregion
            #region 属性
            // 功能块
            public string FuncBlock
            {
                // PrjTreeForm also has a FuncBlock property, but it reads section "PrjTreeForm".
                // The two entries and their stored values are independent.
                get
                {
                    if (_FuncBlock == null)
                    {
                        _FuncBlock = IniOpt.ReadLangStrValue("FuncBlockForm", "FuncBlock");
                    }
                    return _FuncBlock;
                }
            }
            #endregion
        }

        /// <summary>
        /// Five texts from section "InitRegValForm", each kept in its own private field and loaded
        /// on first use by the matching property.
        /// </summary>
        public struct LangInitRegValFormStruct
        {
            #region 字段

            /// <summary>
            /// Each field backs one property below. Null marks the text as not yet read; any
            /// non-null value, including an empty string, is returned as is.
            /// </summary>
            private string _Comment;
            private string _Point;
            private string _Begin;
            private string _End;
            private string _InivRegValue;
            #endregion

            #region 属性
            // 备注
            public string Comment
            {
                // Key "Comment" in "InitRegValForm". It is not shared with the same-named
                // properties of other structs, which read their own sections.
                get
                {
                    if (_Comment == null)
                    {
                        _Comment = IniOpt.ReadLangStrValue("InitRegValForm", "Comment");
                    }
                    return _Comment;
                }
            }

            // 点数
            public string Point
            {
                // Key "Point". It is fetched once per instance and then served from _Point.
                get
                {
                    if (_Point == null)
                    {
                        _Point = IniOpt.ReadLangStrValue("InitRegValForm", "Point");
                    }
                    return _Point;
                }
            }

            // 起始
            public string Begin
            {
                // Begin and End are separate keys read independently. Reading one leaves the
                // other's field null until that property is requested.
                get
                {
                    if (_Begin == null)
                    {
                        _Begin = IniOpt.ReadLangStrValue("InitRegValForm", "Begin");
                    }
                    return _Begin;
                }
            }

            // 结束
            public string End
            {
                // Key "End" in "InitRegValForm". It follows the same null-then-load rule as Begin
                // above.
                get
                {
                    if (_End == null)
                    {
                        _End = IniOpt.ReadLangStrValue("InitRegValForm", "End");
                    }
                    return _End;
                }
            }

            // 初值
            public string InivRegValue
            {
                // The key is spelled "InivRegValue" exactly like the property. The lookup passes
                // that literal, so an entry spelled differently in the language data counts as a
                // different key.
                get
                {
                    if (_InivRegValue == null)
                    {
                        _InivRegValue = IniOpt.ReadLangStrValue("InitRegValForm", "InivRegValue");
                    }
                    return _InivRegValue;
                }
            }
            #endregion
        }

        /// <summary>
        /// Twenty-four texts from section "LadForm". Each is backed by one of the fields below and
        /// loaded only when its property is first read.
        /// </summary>
        public struct LangLadFormStruct
        {
            #region 字段

            /// <summary>
            /// All twenty-four fields start null in a default instance. An instance whose
            /// properties are never read makes no IniOpt calls at all.
            /// </summary>
            private string _EditRegComment;
            private string _OfValue;
            private string _EditDWord;
            private string _EditSWord;
            private string _EditDWordOfBit;
            private string _EditSWordOfBit;
            private string _Off;
            private string _ON;
            private string _SetBitOfWord;
            private string _SetBitReg;
            private string _InstEdit;
            private string _LadEdit;
            private string _ShowRegComment;
            private string _AddRowComment;
            private string _Cut;
            private string _Copy;
            private string _Paste;
            private string _Search;
            private string _Replace;
            private string _Expand_Collapse;
            private string _ExpandCurrent;
            private string _CollapseCurrent;
            private string _ExpandAll;
            private string _CollapseAll;

            #endregion

            #region 属性

            // 修改寄存器的备注
            public string EditRegComment
            {
                // First read of EditRegComment calls IniOpt.ReadLangStrValue("LadForm",
                // "EditRegComment") and stores the result; later reads return _EditRegComment
                // directly.
                get
                {
                    if (_EditRegComment == null)
                    {
                        _EditRegComment = IniOpt.ReadLangStrValue("LadForm", "EditRegComment");
                    }
                    return _EditRegComment;
                }
            }
            // 的值
            public string OfValue
            {
                // Key "OfValue". The stored text is returned exactly as read, and this getter does
                // no formatting or joining with other strings.
                get
                {
                    if (_OfValue == null)
                    {
                        _OfValue = IniOpt.ReadLangStrValue("LadForm", "OfValue");
                    }
                    return _OfValue;
                }
            }

            // 修改双字
            public string EditDWord
            {
                // EditDWord and EditSWord below read distinct keys, so their texts can be worded
                // differently in the language data.
                get
                {
                    if (_EditDWord == null)
                    {
                        _EditDWord = IniOpt.ReadLangStrValue("LadForm", "EditDWord");
                    }
                    return _EditDWord;
                }
            }
            // 修改单字
            public string EditSWord
            {
                // Key "EditSWord" in "LadForm". Loaded on first access and kept in _EditSWord.
                get
                {
                    if (_EditSWord == null)
                    {
                        _EditSWord = IniOpt.ReadLangStrValue("LadForm", "EditSWord");
                    }
                    return _EditSWord;
                }
            }
            // 修改双字的位
            public string EditDWordOfBit
            {
                // Key "EditDWordOfBit". It is independent of the "Bit" entry in "FreeMonitorForm"
                // despite the similar wording.
                get
                {
                    if (_EditDWordOfBit == null)
                    {
                        _EditDWordOfBit = IniOpt.ReadLangStrValue("LadForm", "EditDWordOfBit");
                    }
                    return _EditDWordOfBit;
                }
            }
            // 修改单字的位
            public string EditSWordOfBit
            {
                // Key "EditSWordOfBit", with the same load-once rule and its own field
                // _EditSWordOfBit.
                get
                {
                    if (_EditSWordOfBit == null)
                    {
                        _EditSWordOfBit = IniOpt.ReadLangStrValue("LadForm", "EditSWordOfBit");
                    }
                    return _EditSWordOfBit;
                }
            }

            // 断开
            public string Off
            {
                // Off and ON read the keys "Off" and "ON" exactly as written, keeping the
                // capitalisation of each property name in the literal passed to IniOpt.
                get
                {
                    if (_Off == null)
                    {
                        _Off = IniOpt.ReadLangStrValue("LadForm", "Off");
                    }
                    return _Off;
                }
            }

            // 接通
            public string ON
            {
                // Key "ON". A null lookup result is not stored, so a missing entry is asked for
                // again on every read of this property.
                get
                {
                    if (_ON == null)
                    {
                        _ON = IniOpt.ReadLangStrValue("LadForm", "ON");
                    }
                    return _ON;
                }
            }

            // ：置位
            public string SetBitOfWord
            {
                // Key "SetBitOfWord". The getter returns the raw entry, so any punctuation it
                // carries comes from the language data, not from this code.
                get
                {
                    if (_SetBitOfWord == null)
                    {
                        _SetBitOfWord = IniOpt.ReadLangStrValue("LadForm", "SetBitOfWord");
                    }
                    return _SetBitOfWord;
                }
            }

            // 不能对
            public string SetBitReg
            {
                // Key "SetBitReg". Loaded once per instance and returned unchanged afterwards.
                get
                {
                    if (_SetBitReg == null)
                    {
                        _SetBitReg = IniOpt.ReadLangStrValue("LadForm", "SetBitReg");
                    }
                    return _SetBitReg;
                }
            }

            // 指令表编辑
            public string InstEdit
            {
                // InstEdit and LadEdit below are separate entries, each cached in its own field on
                // first use.
                get
                {
                    if (_InstEdit == null)
                    {
                        _InstEdit = IniOpt.ReadLangStrValue("LadForm", "InstEdit");
                    }
                    return _InstEdit;
                }
            }

            // 梯形图编辑
            public string LadEdit
            {
                // Key "LadEdit" in "LadForm". The first read makes one lookup; later reads return
                // _LadEdit.
                get
                {
                    if (_LadEdit == null)
                    {
                        _LadEdit = IniOpt.ReadLangStrValue("LadForm", "LadEdit");
                    }
                    return _LadEdit;
                }
            }

            // 显示寄存器备注
            public string ShowRegComment
            {
                // Key "ShowRegComment". Unrelated to the "RegComment" entries of "PrjTreeForm" and
                // "RegCommentForm", which have their own keys and sections.
                get
                {
                    if (_ShowRegComment == null)
                    {
                        _ShowRegComment = IniOpt.ReadLangStrValue("LadForm", "ShowRegComment");
                    }
                    return _ShowRegComment;
                }
            }

            // 添加行备注
            public string AddRowComment
            {
                // Key "AddRowComment", with the same null check and store as the other LadForm
                // texts.
                get
                {
                    if (_AddRowComment == null)
                    {
                        _AddRowComment = IniOpt.ReadLangStrValue("LadForm", "AddRowComment");
                    }
                    return _AddRowComment;
                }
            }

            // 剪切
            public string Cut
            {
                // Cut, Copy and Paste each cost one lookup on first use. After that, every read
                // returns the stored field.
                get
                {
                    if (_Cut == null)
                    {
                        _Cut = IniOpt.ReadLangStrValue("LadForm", "Cut");
                    }
                    return _Cut;
                }
            }
            // 复制
            public string Copy
            {
                // Key "Copy". Stored in _Copy independently of the Cut and Paste texts.
                get
                {
                    if (_Copy == null)
                    {
                        _Copy = IniOpt.ReadLangStrValue("LadForm", "Copy");
                    }
                    return _Copy;
                }
            }
            // 粘贴
            public string Paste
            {
                // Key "Paste". A read before any other LadForm property still performs only this
                // one lookup.
                get
                {
                    if (_Paste == null)
                    {
                        _Paste = IniOpt.ReadLangStrValue("LadForm", "Paste");
                    }
                    return _Paste;
                }
            }
            // 查找
            public string Search
            {
                // Search and Replace below are read from separate keys and do not load each other.
                get
                {
                    if (_Search == null)
                    {
                        _Search = IniOpt.ReadLangStrValue("LadForm", "Search");
                    }
                    return _Search;
                }
            }
            // 替换
            public string Replace
            {
                // Key "Replace" in "LadForm". Kept in _Replace after the first non-null answer.
                get
                {
                    if (_Replace == null)
                    {
                        _Replace = IniOpt.ReadLangStrValue("LadForm", "Replace");
                    }
                    return _Replace;
                }
            }
            // 展开/收缩
            public string Expand_Collapse
            {
                // The underscore is part of both the property name and the key "Expand_Collapse"
                // passed to IniOpt, so the entry in the language data must carry it too.
                get
                {
                    if (_Expand_Collapse == null)
                    {
                        _Expand_Collapse = IniOpt.ReadLangStrValue("LadForm", "Expand_Collapse");
                    }
                    return _Expand_Collapse;
                }
            }
            // 展开当前段
            public string ExpandCurrent
            {
                // Key "ExpandCurrent". It pairs with CollapseCurrent below, but each entry is
                // fetched only when its own property is read.
                get
                {
                    if (_ExpandCurrent == null)
                    {
                        _ExpandCurrent = IniOpt.ReadLangStrValue("LadForm", "ExpandCurrent");
                    }
                    return _ExpandCurrent;
                }
            }
            // 收缩当前段
            public string CollapseCurrent
            {
                // Key "CollapseCurrent", stored in _CollapseCurrent on first use.
                get
                {
                    if (_CollapseCurrent == null)
                    {
                        _CollapseCurrent = IniOpt.ReadLangStrValue("LadForm", "CollapseCurrent");
                    }
                    return _CollapseCurrent;
                }
            }
            // 展开所有
            public string ExpandAll
            {
                // Key "ExpandAll". The same lazy load as the other LadForm texts.
                get
                {
                    if (_ExpandAll == null)
                    {
                        _ExpandAll = IniOpt.ReadLangStrValue("LadForm", "ExpandAll");
                    }
                    return _ExpandAll;
                }
            }

            // 收缩所有
            public string CollapseAll
            {
                // Key "CollapseAll", the last of the twenty-four LadForm texts. It is loaded and
                // stored like the rest.
                get
                {
                    if (_CollapseAll == null)
                    {
                        _CollapseAll = IniOpt.ReadLangStrValue("LadForm", "CollapseAll");
                    }
                    return _CollapseAll;
                }
            }


            #endregion
        }

        /// <summary>
        /// Forty-five texts from section "PrjTreeForm", each behind its own field and getter.
        /// Copying an instance copies all forty-five fields, including any text already loaded, and
        /// the copy then fills its still-null fields on its own.
        /// </summary>
        public struct LangPrjTreeFormStruct
        {
            #region 字段
            /// <summary>
            /// Each field here backs the property of the same name without the leading underscore.
            /// Null means the text has not been fetched yet.
            /// </summary>
            private string _EditPLCName;
            private string _EditPLCNameErr;
            private string _Station;
            private string _HintWhenRemoveFuncBlock;
            private string _ExportFuncB;
            private string _RemoveFuncBFromPrj;
            private string _RemoveFuncBFromPLC;
            private string _IncFuncBFromPrj;
            private string _IncFuncBFromDisk;
            private string _AddNewFuncB;
            private string _AddT_MSGCfgB;
            private string _AddT_PLSCfgB;
            private string _AddT_MODCfgB;
            private string _AddT_COMMCfgB;
            private string _AddT_CONVCfgB;
            private string _AddCfgBToLad;
            private string _DeleteCfgB;
            private string _AskDeleteCfgB;
            private string _AskDeleteSBlock;
            private string _AddSBlock;
            private string _AddSBlockToLad;
            private string _DeleteSBlock;
            private string _DelTBOXDev;
            private string _EditTBOXDev;
            private string _DelPLC;
            private string _AddPLC;
            private string _EditPLCModel;
            private string _EditPLCCommsMode;
            private string _Record;
            private string _SetRegInitValue;
            private string _DataMonitor;
            private string _FreeMonitor;
            private string _UsedReg;
            private string _RegComment;
            private string _InstList;
            private string _Ladder;
            private string _Code;
            private string _Project;
            private string _FuncBlock;
            private string _CfgBlock;
            private string _SBlock;
            private string _SBlockRepeatUse;
            private string _SBlockPlaceErr;
            private string _ConnectToGBOX;
            private string _DisconnectToGBOX;
            #endregion
            #region 属性

            // 修改机型名称
            public string EditPLCName
            {
                // First read calls IniOpt.ReadLangStrValue("PrjTreeForm", "EditPLCName") and keeps
                // the answer in _EditPLCName.
                get
                {
                    if (_EditPLCName == null)
                    {
                        _EditPLCName = IniOpt.ReadLangStrValue("PrjTreeForm", "EditPLCName");
                    }
                    return _EditPLCName;
                }
            }
            // 修改名称错误
            public string EditPLCNameErr
            {
                // Key "EditPLCNameErr". It is a separate entry from EditPLCName, so the two texts
                // are loaded and stored independently.
                get
                {
                    if (_EditPLCNameErr == null)
                    {
                        _EditPLCNameErr = IniOpt.ReadLangStrValue("PrjTreeForm", "EditPLCNameErr");
                    }
                    return _EditPLCNameErr;
                }
            }

            // 站号
            public string Station
            {
                // Key "Station". Loaded once per instance; an empty string from the lookup is
                // stored and not re-read.
                get
                {
                    if (_Station == null)
                    {
                        _Station = IniOpt.ReadLangStrValue("PrjTreeForm", "Station");
                    }
                    return _Station;
                }
            }

            // 执行此操作，当前项目中用该功能块程序的机型也会错误。\r\n确定要执行此操作吗？
            public string HintWhenRemoveFuncBlock
            {
                // Key "HintWhenRemoveFuncBlock". The getter returns the entry as read and does not
                // process any line-break sequences the text may contain.
                get
                {
                    if (_HintWhenRemoveFuncBlock == null)
                    {
                        _HintWhenRemoveFuncBlock = IniOpt.ReadLangStrValue("PrjTreeForm", "HintWhenRemoveFuncBlock");
                    } 
                    return _HintWhenRemoveFuncBlock;
                }
            }

            // 导出功能块程序
            public string ExportFuncB
            {
                // Key "ExportFuncB", with the same null-then-load rule as the other PrjTreeForm
                // texts.
                get
                {
                    if (_ExportFuncB == null)
                    {
                        _ExportFuncB = IniOpt.ReadLangStrValue("PrjTreeForm", "ExportFuncB");
                    }
                    return _ExportFuncB;
                }
            }

            // 移除功能块程序（只从项目中移除）
            public string RemoveFuncBFromPrj
            {
                // RemoveFuncBFromPrj and RemoveFuncBFromPLC below read different keys, so their
                // two texts can be worded separately.
                get
                {
                    if (_RemoveFuncBFromPrj == null)
                    {
                        _RemoveFuncBFromPrj = IniOpt.ReadLangStrValue("PrjTreeForm", "RemoveFuncBFromPrj");
                    }
                    return _RemoveFuncBFromPrj;
                }
            }

            // 移除功能块程序（只从机型中移除）
            public string RemoveFuncBFromPLC
            {
                // Key "RemoveFuncBFromPLC", kept in _RemoveFuncBFromPLC after the first non-null
                // read.
                get
                {
                    if (_RemoveFuncBFromPLC == null)
                    {
                        _RemoveFuncBFromPLC = IniOpt.ReadLangStrValue("PrjTreeForm", "RemoveFuncBFromPLC");
                    }
                    return _RemoveFuncBFromPLC;
                }
            }

            // 从项目中引入功能块程序
            public string IncFuncBFromPrj
            {
                // Key "IncFuncBFromPrj". Independent of the IncFuncBFromDisk entry that follows.
                get
                {
                    if (_IncFuncBFromPrj == null)
                    {
                        _IncFuncBFromPrj = IniOpt.ReadLangStrValue("PrjTreeForm", "IncFuncBFromPrj");
                    }
                    return _IncFuncBFromPrj;
                }
            }

            // 从磁盘引入功能块程序
            public string IncFuncBFromDisk
            {
                // Key "IncFuncBFromDisk". It is loaded only when this property is read.
                get
                {
                    if (_IncFuncBFromDisk == null)
                    {
                        _IncFuncBFromDisk = IniOpt.ReadLangStrValue("PrjTreeForm", "IncFuncBFromDisk");
                    }
                    return _IncFuncBFromDisk;
                }
            }

            // 新建功能块程序
            public string AddNewFuncB
            {
                // Key "AddNewFuncB". A single lookup on first access, then served from the field.
                get
                {
                    if (_AddNewFuncB == null)
                    {
                        _AddNewFuncB = IniOpt.ReadLangStrValue("PrjTreeForm", "AddNewFuncB");
                    }
                    return _AddNewFuncB;
                }
            }
            // 新建本机通信配置功能块程序
            public string AddT_MSGCfgB
            {
                // The five AddT_…CfgB properties each pass their full name, underscore included,
                // as the key: "AddT_MSGCfgB" here.
                get
                {
                    if (_AddT_MSGCfgB == null)
                    {
                        _AddT_MSGCfgB = IniOpt.ReadLangStrValue("PrjTreeForm", "AddT_MSGCfgB");
                    }
                    return _AddT_MSGCfgB;
                }
            }

            // 新建脉冲配置功能块程序
            public string AddT_PLSCfgB
            {
                // Key "AddT_PLSCfgB", stored in _AddT_PLSCfgB.
                get
                {
                    if (_AddT_PLSCfgB == null)
                    {
                        _AddT_PLSCfgB = IniOpt.ReadLangStrValue("PrjTreeForm", "AddT_PLSCfgB");
                    }
                    return _AddT_PLSCfgB;
                }
            }

            // 新建模拟量配置功能块程序
            public string AddT_MODCfgB
            {
                // Key "AddT_MODCfgB". Loaded independently of the other AddT_ entries.
                get
                {
                    if (_AddT_MODCfgB == null)
                    {
                        _AddT_MODCfgB = IniOpt.ReadLangStrValue("PrjTreeForm", "AddT_MODCfgB");
                    }
                    return _AddT_MODCfgB;
                }
            }

            // 新建通讯配置功能块程序
            public string AddT_COMMCfgB
            {
                // Key "AddT_COMMCfgB", with the same null check and store.
                get
                {
                    if (_AddT_COMMCfgB == null)
                    {
                        _AddT_COMMCfgB = IniOpt.ReadLangStrValue("PrjTreeForm", "AddT_COMMCfgB");
                    }
                    return _AddT_COMMCfgB;
                }
            }

            // 新建通讯数据转换表功能块程序
            public string AddT_CONVCfgB
            {
                // Key "AddT_CONVCfgB", the last of the AddT_ entries. Read once and then kept.
                get
                {
                    if (_AddT_CONVCfgB == null)
                    {
                        _AddT_CONVCfgB = IniOpt.ReadLangStrValue("PrjTreeForm", "AddT_CONVCfgB");
                    }
                    return _AddT_CONVCfgB;
                }
            }

            // 引入配置功能块参数到梯形图
            public string AddCfgBToLad
            {
                // Key "AddCfgBToLad". Distinct from "AddSBlockToLad" below, although both texts
                // share similar wording.
                get
                {
                    if (_AddCfgBToLad == null)
                    {
                        _AddCfgBToLad = IniOpt.ReadLangStrValue("PrjTreeForm", "AddCfgBToLad");
                    }
                    return _AddCfgBToLad;
                }
            }

            // 删除配置功能块
            public string DeleteCfgB
            {
                // Key "DeleteCfgB". AskDeleteCfgB is a separate entry, loaded separately.
                get
                {
                    if (_DeleteCfgB == null)
                    {
                        _DeleteCfgB = IniOpt.ReadLangStrValue("PrjTreeForm", "DeleteCfgB");
                    }
                    return _DeleteCfgB;
                }
            }
            // 是否确定删除同名的配置功能块
            public string AskDeleteCfgB
            {
                // Key "AskDeleteCfgB". The text is returned as read, and any question wording is
                // whatever the language data holds.
                get
                {
                    if (_AskDeleteCfgB == null)
                    {
                        _AskDeleteCfgB = IniOpt.ReadLangStrValue("PrjTreeForm", "AskDeleteCfgB");
                    }
                    return _AskDeleteCfgB;
                }
            }

            // 是否确定删除安全设置SD程序
            public string AskDeleteSBlock
            {
                // Key "AskDeleteSBlock", stored in _AskDeleteSBlock on first use.
                get
                {
                    if (_AskDeleteSBlock == null)
                    {
                        _AskDeleteSBlock = IniOpt.ReadLangStrValue("PrjTreeForm", "AskDeleteSBlock");
                    }
                    return _AskDeleteSBlock;
                }
            }

            // 添加安全设置SD程序
            public string AddSBlock
            {
                // Key "AddSBlock". One lookup per instance until a non-null answer is stored.
                get
                {
                    if (_AddSBlock == null)
                    {
                        _AddSBlock = IniOpt.ReadLangStrValue("PrjTreeForm", "AddSBlock");
                    }
                    return _AddSBlock;
                }
            }
            // 引入安全设置SD程序到梯形图
            public string AddSBlockToLad
            {
                // Key "AddSBlockToLad", loaded independently of AddCfgBToLad above.
                get
                {
                    if (_AddSBlockToLad == null)
                    {
                        _AddSBlockToLad = IniOpt.ReadLangStrValue("PrjTreeForm", "AddSBlockToLad");
                    }
                    return _AddSBlockToLad;
                }
            }
            // 删除安全设置SD程序
            public string DeleteSBlock
            {
                // Key "DeleteSBlock", with the same load-once behaviour.
                get
                {
                    if (_DeleteSBlock == null)
                    {
                        _DeleteSBlock = IniOpt.ReadLangStrValue("PrjTreeForm", "DeleteSBlock");
                    }
                    return _DeleteSBlock;
                }
            }

            // 删除输入数值设置器
            public string DelTBOXDev
            {
                // DelTBOXDev and EditTBOXDev below read keys "DelTBOXDev" and "EditTBOXDev"
                // exactly as spelled.
                get
                {
                    if (_DelTBOXDev == null)
                    {
                        _DelTBOXDev = IniOpt.ReadLangStrValue("PrjTreeForm", "DelTBOXDev");
                    }
                    return _DelTBOXDev;
                }
            }

            // 编辑输入数值设置器
            public string EditTBOXDev
            {
                // Key "EditTBOXDev", stored in _EditTBOXDev after the first read.
                get
                {
                    if (_EditTBOXDev == null)
                    {
                        _EditTBOXDev = IniOpt.ReadLangStrValue("PrjTreeForm", "EditTBOXDev");
                    }
                    return _EditTBOXDev;
                }
            }

            // 删除机型
            public string DelPLC
            {
                // Key "DelPLC". AddPLC, EditPLCModel and EditPLCCommsMode below each have their
                // own entry and field.
                get
                {
                    if (_DelPLC == null)
                    {
                        _DelPLC = IniOpt.ReadLangStrValue("PrjTreeForm", "DelPLC");
                    }
                    return _DelPLC;
                }
            }

            // 添加机型
            public string AddPLC
            {
                // Key "AddPLC". Loaded on first access only.
                get
                {
                    if (_AddPLC == null)
                    {
                        _AddPLC = IniOpt.ReadLangStrValue("PrjTreeForm", "AddPLC");
                    }
                    return _AddPLC;
                }
            }

            // 修改机型
            public string EditPLCModel
            {
                // Key "EditPLCModel". Unrelated to "EditPLCName" above despite the similar name.
                get
                {
                    if (_EditPLCModel == null)
                    {
                        _EditPLCModel = IniOpt.ReadLangStrValue("PrjTreeForm", "EditPLCModel");
                    }
                    return _EditPLCModel;
                }
            }

            // 修改机型通讯方式
            public string EditPLCCommsMode
            {
                // Key "EditPLCCommsMode", with the same null check and store.
                get
                {
                    if (_EditPLCCommsMode == null)
                    {
                        _EditPLCCommsMode = IniOpt.ReadLangStrValue("PrjTreeForm", "EditPLCCommsMode");
                    }
                    return _EditPLCCommsMode;
                }
            }
            // 记录
            public string Record
            {
                // Key "Record" in "PrjTreeForm". SetPLCCommentForm below reads a "Record" key from
                // its own section, so the two can differ.
                get
                {
                    if (_Record == null)
                    {
                        _Record = IniOpt.ReadLangStrValue("PrjTreeForm", "Record");
                    }
                    return _Record;
                }
            }
            // 寄存器初始数值
            public string SetRegInitValue
            {
                // Key "SetRegInitValue". It is separate from the "InitRegValForm" entries read by
                // LangInitRegValFormStruct.
                get
                {
                    if (_SetRegInitValue == null)
                    {
                        _SetRegInitValue = IniOpt.ReadLangStrValue("PrjTreeForm", "SetRegInitValue");
                    }
                    return _SetRegInitValue;
                }
            }

            // 点动监控
            public string DataMonitor
            {
                // Key "DataMonitor". Loaded once, then served from _DataMonitor.
                get
                {
                    if (_DataMonitor == null)
                    {
                        _DataMonitor = IniOpt.ReadLangStrValue("PrjTreeForm", "DataMonitor");
                    }
                    return _DataMonitor;
                }
            }
            // 自由监控
            public string FreeMonitor
            {
                // Key "FreeMonitor". It is not the same entry as anything in section
                // "FreeMonitorForm".
                get
                {
                    if (_FreeMonitor == null)
                    {
                        _FreeMonitor = IniOpt.ReadLangStrValue("PrjTreeForm", "FreeMonitor");
                    }
                    return _FreeMonitor;
                }
            }

            //已用寄存器
            public string UsedReg
            {
                // Key "UsedReg" in "PrjTreeForm". LangUsedRegFormStruct reads "UsedReg" from
                // "UsedRegForm", a separate entry.
                get
                {
                    if (_UsedReg == null)
                    {
                        _UsedReg = IniOpt.ReadLangStrValue("PrjTreeForm", "UsedReg");
                    }
                    return _UsedReg;
                }
            }
            // 寄存器备注
            public string RegComment
            {
                // Key "RegComment" in "PrjTreeForm". LangRegCommentFormStruct reads its own
                // "RegComment" from "RegCommentForm".
                get
                {
                    if (_RegComment == null)
                    {
                        _RegComment = IniOpt.ReadLangStrValue("PrjTreeForm", "RegComment");
                    }
                    return _RegComment;
                }
            }
            // 指令表
            public string InstList
            {
                // Key "InstList". Loaded on first access and kept.
                get
                {
                    if (_InstList == null)
                    {
                        _InstList = IniOpt.ReadLangStrValue("PrjTreeForm", "InstList");
                    }
                    return _InstList;
                }
            }

            // 梯形图
            public string Ladder
            {
                // Key "Ladder". It is distinct from "LadEdit" in section "LadForm".
                get
                {
                    if (_Ladder == null)
                    {
                        _Ladder = IniOpt.ReadLangStrValue("PrjTreeForm", "Ladder");
                    }
                    return _Ladder;
                }
            }
            // 代码编辑
            public string Code
            {
                // Key "Code", with the same load-once behaviour as the other texts.
                get
                {
                    if (_Code == null)
                    {
                        _Code = IniOpt.ReadLangStrValue("PrjTreeForm", "Code");
                    }
                    return _Code;
                }
            }
            // 项目
            public string Project
            {
                // Key "Project", stored in _Project after the first non-null read.
                get
                {
                    if (_Project == null)
                    {
                        _Project = IniOpt.ReadLangStrValue("PrjTreeForm", "Project");
                    }
                    return _Project;
                }
            }

            // 功能块
            public string FuncBlock
            {
                // Key "FuncBlock" in "PrjTreeForm". LangFuncBlockFormStruct reads the same key
                // from "FuncBlockForm", and each keeps its own copy.
                get
                {
                    if (_FuncBlock == null)
                    {
                        _FuncBlock = IniOpt.ReadLangStrValue("PrjTreeForm", "FuncBlock");
                    }
                    return _FuncBlock;
                }
            }
            // 配置功能块
            public string CfgBlock
            {
                // Key "CfgBlock". Loaded on demand only.
                get
                {
                    if (_CfgBlock == null)
                    {
                        _CfgBlock = IniOpt.ReadLangStrValue("PrjTreeForm", "CfgBlock");
                    }
                    return _CfgBlock;
                }
            }
            // 安全设置SD程序
            public string SBlock
            {
                // Key "SBlock". SBlockRepeatUse and SBlockPlaceErr below are separate entries,
                // each loaded by its own property.
                get
                {
                    if (_SBlock == null)
                    {
                        _SBlock = IniOpt.ReadLangStrValue("PrjTreeForm", "SBlock");
                    }
                    return _SBlock;
                }
            }

            // 此机型已使用过安全设置SD程序，一个机型只能有一个安全设置SD程序。
            public string SBlockRepeatUse
            {
                // Key "SBlockRepeatUse". This getter only supplies the text and makes no check of
                // its own.
                get
                {
                    if (_SBlockRepeatUse == null)
                    {
                        _SBlockRepeatUse = IniOpt.ReadLangStrValue("PrjTreeForm", "SBlockRepeatUse");
                    }
                    return _SBlockRepeatUse;
                }
            }
            // 安全设置SD程序只能放在梯形图的第一段
            public string SBlockPlaceErr
            {
                // Key "SBlockPlaceErr". The text is returned as stored, and this getter enforces
                // nothing.
                get
                {
                    if (_SBlockPlaceErr == null)
                    {
                        _SBlockPlaceErr = IniOpt.ReadLangStrValue("PrjTreeForm", "SBlockPlaceErr");
                    }
                    return _SBlockPlaceErr;
                }
            }
            // 与G-BOX连接
            public string ConnectToGBOX
            {
                // Key "ConnectToGBOX". Loaded independently of DisconnectToGBOX.
                get
                {
                    if (_ConnectToGBOX == null)
                    {
                        _ConnectToGBOX = IniOpt.ReadLangStrValue("PrjTreeForm", "ConnectToGBOX");
                    }
                    return _ConnectToGBOX;
                }
            }

            // 与G-BOX断开
            public string DisconnectToGBOX
            {
                // Key "DisconnectToGBOX", the last PrjTreeForm text. It is read once and then
                // kept.
                get
                {
                    if (_DisconnectToGBOX == null)
                    {
                        _DisconnectToGBOX = IniOpt.ReadLangStrValue("PrjTreeForm", "DisconnectToGBOX");
                    }
                    return _DisconnectToGBOX;
                }
            }

            #endregion
        }

        /// <summary>
        /// Two texts from section "RegCommentForm", each loaded on first use.
        /// </summary>
        public struct LangRegCommentFormStruct
        {
            #region 字段

            /// <summary>
            /// Both fields start null and are filled by their getters. A non-null value is never
            /// replaced afterwards.
            /// </summary>
            private string _Comment;
            private string _RegComment;
            #endregion
            #region 属性
            // 备注
            public string Comment
            {
                // Key "Comment" in "RegCommentForm". It is not shared with the "Comment" entries
                // of the other dialog sections.
                get
                {
                    if (_Comment == null)
                    {
                        _Comment = IniOpt.ReadLangStrValue("RegCommentForm", "Comment");
                    }
                    return _Comment;
                }
            }
            // 寄存器备注显示
            public string RegComment
            {
                // Key "RegComment" in "RegCommentForm". It is independent of PrjTreeForm's
                // RegComment text.
                get
                {
                    if (_RegComment == null)
                    {
                        _RegComment = IniOpt.ReadLangStrValue("RegCommentForm", "RegComment");
                    }
                    return _RegComment;
                }
            }
            #endregion

        }

        /// <summary>
        /// Five texts from section "RegMonitorForm". Each field stays null until its property is
        /// read.
        /// </summary>
        public struct LangRegMonitorFormStruct
        {
            #region 字段

            /// <summary>
            /// Field names match the property names with a leading underscore, including the
            /// lower-case _hint.
            /// </summary>
            private string _CantRegMonitorWhenOffline;
            private string _RegMonitorWhenStop;
            private string _InputValErr;
            private string _hint;
            private string _RegMonitor;
            #endregion

            #region 属性

            // 不能进行寄存器监控，因为通讯没有连接
            public string CantRegMonitorWhenOffline
            {
                // Key "CantRegMonitorWhenOffline". The getter only returns the text; it does not
                // test the connection state itself.
                get
                {
                    if (_CantRegMonitorWhenOffline == null)
                    {
                        _CantRegMonitorWhenOffline = IniOpt.ReadLangStrValue("RegMonitorForm", "CantRegMonitorWhenOffline");
                    }
                    return _CantRegMonitorWhenOffline;
                }
            }

            // 点击修改已使监控暂停
            public string RegMonitorWhenStop
            {
                // Key "RegMonitorWhenStop". Loaded once and then served from _RegMonitorWhenStop.
                get
                {
                    if (_RegMonitorWhenStop == null)
                    {
                        _RegMonitorWhenStop = IniOpt.ReadLangStrValue("RegMonitorForm", "RegMonitorWhenStop");
                    }
                    return _RegMonitorWhenStop;
                }
            }
            // 输入数值不符合要求
            public string InputValErr
            {
                // Key "InputValErr". This getter only returns the message and performs no
                // validation.
                get
                {
                    if (_InputValErr == null)
                    {
                        _InputValErr = IniOpt.ReadLangStrValue("RegMonitorForm", "InputValErr");
                    }
                    return _InputValErr;
                }
            }
            // 提示：
            public string hint
            {
                // Key "hint", lower-case in both the property and the literal passed to IniOpt.
                get
                {
                    if (_hint == null)
                    {
                        _hint = IniOpt.ReadLangStrValue("RegMonitorForm", "hint");
                    }
                    return _hint;
                }
            }
            // 寄存器自由监控表
            public string RegMonitor
            {
                // Key "RegMonitor" in "RegMonitorForm". It is separate from the "FreeMonitor"
                // entry in "PrjTreeForm".
                get
                {
                    if (_RegMonitor == null)
                    {
                        _RegMonitor = IniOpt.ReadLangStrValue("RegMonitorForm", "RegMonitor");
                    }
                    return _RegMonitor;
                }
            }
            #endregion

        }

        /// <summary>
        /// Holds one text, "Record" from section "SetPLCCommentForm".
        /// </summary>
        public struct LangSetPLCCommentFormStruct
        {
            #region 字段

            /// <summary>
            /// Null until the first read of Record; after that it keeps the first non-null answer.
            /// </summary>
            private string _Record;
            #endregion
            #region 属性

            // 记录
            public string Record
            {
                // Key "Record" in "SetPLCCommentForm". It is independent of PrjTreeForm's Record,
                // which reads a different section.
                get
                {
                    if (_Record == null)
                    {
                        _Record = IniOpt.ReadLangStrValue("SetPLCCommentForm", "Record");
                    }
                    return _Record;
                }
            }
            #endregion
        }

        /// <summary>
        /// Two texts from section "UsedRegForm", each with its own field.
        /// </summary>
        public struct LangUsedRegFormStruct
        {
            #region 字段
            /// <summary>
            /// Both fields start null. A lookup answer of null leaves them null, so the lookup is
            /// retried on the next read.
            /// </summary>
            private string _UsedReg;
            private string _Comment;
            #endregion
            #region 属性
            // 已用寄存器
            public string UsedReg
            {
                // Key "UsedReg" in "UsedRegForm". It is not shared with the "UsedReg" entry in
                // "PrjTreeForm".
                get
                {
                    if (_UsedReg == null)
                    {
                        _UsedReg = IniOpt.ReadLangStrValue("UsedRegForm", "UsedReg");
                    }
                    return _UsedReg;
                }
            }

            // 备注
            public string Comment
            {
                // Key "Comment" in "UsedRegForm". It follows the same load-once rule as the other
                // Comment properties, with its own section.
                get
                {
                    if (_Comment == null)
                    {
                        _Comment = IniOpt.ReadLangStrValue("UsedRegForm", "Comment");
                    }
                    return _Comment;
                }
            }
            #endregion

        }

        /// <summary>
        /// Six about-dialog texts. Version reads only the language data through ReadLang, while the
        /// other five first ask AppOem.GetAboutForm for a value under the current
        /// MultiLanguage.Nation.
        /// </summary>
        public struct LangAboutFormStruct
        {
            #region 字段
            /// <summary>
            /// These fields are passed by reference to ReadLang rather than being tested in the
            /// getters themselves.
            /// </summary>
            private string _Version;
            private string _About;
            private string _ProductName;
            private string _Copyright;
            private string _CompanyName;
            private string _Description;

            #endregion

            #region 属性

            // 版本
            public string Version
            {
                // Version has no AppOem step: it goes straight to ReadLang with section
                // "AboutForm", key "Version" and a reference to _Version.
                get
                {
                    return ReadLang("AboutForm", "Version", ref _Version);
                }
            }

            // 关于
            public string About
            {
                // For example, if AppOem.GetAboutForm returns "X" for the current Nation, About
                // returns "X" and ReadLang is not called. If it returns "", the ReadLang path runs
                // with key "About".
                get
                {
                    // The AppOem value is fetched again on every read and is never stored in
                    // _About; only the fallback path passes the field on.
                    string s=AppOem.GetAboutForm(MultiLanguage.Nation, "About");
                    // The comparison is with the empty string only. A null from GetAboutForm is
                    // not equal to "", so it is returned as is rather than falling back to
                    // ReadLang.
                    if (s != "")
                        return s;
                    return ReadLang("AboutForm", "About", ref _About);
                }
            }

            // 产品名称
            public string ProductName
            {
                get
                {
                    // The same AppOem-first rule with key "ProductName": a non-empty AppOem answer
                    // wins, and an empty one leads to ReadLang with _ProductName.
                    string s = AppOem.GetAboutForm(MultiLanguage.Nation, "ProductName");
                    if (s != "")
                        return s;
                    return ReadLang("AboutForm", "ProductName", ref _ProductName);
                }
            }
            // 版权
            public string Copyright
            {
                get
                {
                    string s = AppOem.GetAboutForm(MultiLanguage.Nation, "Copyright");
                    if (s != "")
                        return s;
                    return ReadLang("AboutForm", "Copyright", ref _Copyright);
                }
            }
            // 公司
            public string CompanyName
            {
                get
                {
                    // Key "CompanyName". The same two-step lookup, with _CompanyName passed to
                    // ReadLang only when AppOem returns "".
                    string s = AppOem.GetAboutForm(MultiLanguage.Nation, "CompanyName");
                    if (s != "")
                        return s;
                    return ReadLang("AboutForm", "CompanyName", ref _CompanyName);
                }
            }

            // 说明
            public string Description
            {
                get
                {
                    // Key "Description". This is the last of the five AppOem-first texts, with the
                    // same empty-string test before falling back.
                    string s = AppOem.GetAboutForm(MultiLanguage.Nation, "Description");
                    if (s != "")
                        return s;
                    return ReadLang("AboutForm", "Description", ref _Description);
                }
            }
            #endregion
        }

        /// <summary>
        /// Four texts from section "EditFreeMoniForm", each loaded the first time its property is
        /// read.
        /// </summary>
        public struct LangEditFreeMoniFormStruct
        {
            #region 字段

            /// <summary>
            /// Each field is null until its getter runs and keeps the first non-null text
            /// afterwards.
            /// </summary>
            private string _Num;
            private string _MonitorBit;
            private string _MonitorNumNeedNum;
            private string _InputErr;
            #endregion

            #region 属性
            // 点数
            public string Num
            {
                // Key "Num" in "EditFreeMoniForm". It is separate from the "Point" entry of
                // "InitRegValForm".
                get
                {
                    if (_Num == null)
                    {
                        _Num = IniOpt.ReadLangStrValue("EditFreeMoniForm", "Num");
                    }
                    return _Num;
                }
            }

            // 监控位数
            public string MonitorBit
            {
                // Key "MonitorBit". Loaded on demand into _MonitorBit.
                get
                {
                    if (_MonitorBit == null)
                    {
                        _MonitorBit = IniOpt.ReadLangStrValue("EditFreeMoniForm", "MonitorBit");
                    }
                    return _MonitorBit;
                }
            }

            // 位数与点数不匹配
            public string MonitorNumNeedNum
            {
                // Key "MonitorNumNeedNum". This getter only supplies the message and does not
                // compare any counts.
                get
                {
                    if (_MonitorNumNeedNum == null)
                    {
                        _MonitorNumNeedNum = IniOpt.ReadLangStrValue("EditFreeMoniForm", "MonitorNumNeedNum");
                    }
                    return _MonitorNumNeedNum;
                }
            }

            // 输入错误
            public string InputErr
            {
                // Key "InputErr". It is independent of "InputValErr" in "RegMonitorForm", even
                // though both name input errors.
                get
                {
                    if (_InputErr == null)
                    {
                        _InputErr = IniOpt.ReadLangStrValue("EditFreeMoniForm", "InputErr");
                    }
                    return _InputErr;
                }
            }
            #endregion

        }

        // 修改功能块程序字段的多语言翻译结构体
        public partial struct LangEditFuncBlockInfoFormStruct
        {
            #region 字段
            /// <summary>
            /// _Err and _Ask back the two properties below and follow the same
            /// null-means-not-loaded rule as the other structs.
            /// </summary>
            private string _Err;
            private string _Ask;
            private string _IsReplaceFile;
            private string _HintWhenSameName;
            private string _HintFuncBName;
            private string _FuncNameCantBlank;
            #endregion

            #region 属性
            // 错误
            public string Err
            {
                // Key "Err" in section "EditFuncBlockInfoForm". It is fetched on first read and
                // then returned from _Err.
                get
                {
                    if (_Err == null)
                    {
                        _Err = IniOpt.ReadLangStrValue("EditFuncBlockInfoForm", "Err");
                    }
                    return _Err;
                }
            }
            // 询问
            public string Ask
            {
                // Key "Ask" in "EditFuncBlockInfoForm". The same load-once pattern: one lookup,
                // then the stored string on every later read.
                get
                {
                    if (_Ask == null)
                    {
                        _Ask = IniOpt.ReadLangStrValue("EditFuncBlockInfoForm", "Ask");
                    }
                    return _Ask;
                }
            }
            #endregion

        }
    }
}
