/*
 * Supplies interface text for several edit dialogs, a stop dialog and the main window, with one
 * struct per INI section and each property reading one key from that section through
 * MultiLanguage.IniOpt.ReadLangStrValue. Every getter follows the same lazy pattern: a null
 * backing field means "not read yet", so the first get fetches the string, stores it and returns
 * it, and later gets return the stored value without touching the INI again. The section name is
 * fixed per struct, and each key is a literal equal to the property name, so adding a string takes
 * a field, a getter and a matching INI entry. Because these are structs, the cache belongs to the
 * copy the getter runs on, and a copy taken before a read does its own reading.
 */
namespace PeltaRo.XCPApp.Common
{
    using System;
    using PeltaRo.XCPApp;

    public static partial class MultiLanguage
    {
        public partial struct LangEditFuncBlockInfoFormStruct
        {
            /// <summary>
            /// Reads section "EditFuncBlockInfoForm", key "IsReplaceFile". The section literal is
            /// repeated in every getter below, so renaming the section means editing each of them
            /// together.
            /// </summary>
            public string IsReplaceFile
            {
                // This getter mutates the struct on its first call. If it is called through a
                // readonly field or on a temporary copy, C# runs it on a defensive copy, so the
                // value is stored only in that copy and the next call reads the INI again.
                get
                {
                    // Null is the only "not loaded" marker. Any non-null result, even an empty
                    // string, is kept. A null result leaves the field null, so the next get calls
                    // ReadLangStrValue again.
                    if (this._IsReplaceFile == null)
                    {
                        // Worked case: the first get finds the field null, calls
                        // ReadLangStrValue("EditFuncBlockInfoForm", "IsReplaceFile") and stores
                        // the result. A second get on the same instance skips straight to the
                        // return.
                        this._IsReplaceFile = MultiLanguage.IniOpt.ReadLangStrValue("EditFuncBlockInfoForm", "IsReplaceFile");
                    }
                    return this._IsReplaceFile;
                }
            }

            /// <summary>
            /// Reads key "HintWhenSameName" in the same section. It caches in its own field, so
            /// reading it neither loads nor changes any other cached string.
            /// </summary>
            public string HintWhenSameName
            {
                get
                {
                    if (this._HintWhenSameName == null)
                    {
                        this._HintWhenSameName = MultiLanguage.IniOpt.ReadLangStrValue("EditFuncBlockInfoForm", "HintWhenSameName");
                    }
                    return this._HintWhenSameName;
                }
            }

            /// <summary>
            /// Reads key "HintFuncBName". The lookup uses this literal rather than the property
            /// name, so the INI entry must carry exactly this spelling.
            /// </summary>
            public string HintFuncBName
            {
                get
                {
                    if (this._HintFuncBName == null)
                    {
                        this._HintFuncBName = MultiLanguage.IniOpt.ReadLangStrValue("EditFuncBlockInfoForm", "HintFuncBName");
                    }
                    return this._HintFuncBName;
                }
            }

            /// <summary>
            /// Reads key "FuncNameCantBlank". Nothing here checks or alters the returned text, so
            /// callers receive exactly what ReadLangStrValue returned, including empty text.
            /// </summary>
            public string FuncNameCantBlank
            {
                get
                {
                    if (this._FuncNameCantBlank == null)
                    {
                        this._FuncNameCantBlank = MultiLanguage.IniOpt.ReadLangStrValue("EditFuncBlockInfoForm", "FuncNameCantBlank");
                    }
                    return this._FuncNameCantBlank;
                }
            }
        }

        /// <summary>
        /// Holds the strings for section "EditInitRegRangeForm". All four private fields start null
        /// in a default instance, so a fresh instance reads each key again on its first use. There
        /// are no setters, so a loaded value changes only when the whole instance is replaced.
        /// </summary>
        public struct LangEditInitRegRangeFormStruct
        {
            /// <summary>
            /// These are the backing caches, one per property below. Only the matching getter
            /// writes each field, and null means the value has not been read yet or the read
            /// returned null.
            /// </summary>
            private string _Range;
            private string _OverflowRange;
            private string _EditRegInitValRange;
            private string _AddRegInitValRange;

            /// <summary>
            /// Reads key "Range". Here and throughout, the key matches the property name, which
            /// makes the INI entry easy to find, though only the literal takes part in the lookup.
            /// </summary>
            public string Range
            {
                get
                {
                    if (this._Range == null)
                    {
                        this._Range = MultiLanguage.IniOpt.ReadLangStrValue("EditInitRegRangeForm", "Range");
                    }
                    return this._Range;
                }
            }

            /// <summary>
            /// Reads key "OverflowRange". It follows the same null-then-read path as Range, but the
            /// two caches are separate fields, so one can be loaded while the other is still null.
            /// </summary>
            public string OverflowRange
            {
                get
                {
                    if (this._OverflowRange == null)
                    {
                        this._OverflowRange = MultiLanguage.IniOpt.ReadLangStrValue("EditInitRegRangeForm", "OverflowRange");
                    }
                    return this._OverflowRange;
                }
            }

            /// <summary>
            /// Reads key "EditRegInitValRange" from section "EditInitRegRangeForm". It and
            /// AddRegInitValRange below are each read and cached only on their own first use.
            /// </summary>
            public string EditRegInitValRange
            {
                get
                {
                    if (this._EditRegInitValRange == null)
                    {
                        this._EditRegInitValRange = MultiLanguage.IniOpt.ReadLangStrValue("EditInitRegRangeForm", "EditRegInitValRange");
                    }
                    return this._EditRegInitValRange;
                }
            }

            /// <summary>
            /// Reads key "AddRegInitValRange". Copying the struct after this getter has run copies
            /// the field as well, so the new copy returns the loaded text without another read.
            /// </summary>
            public string AddRegInitValRange
            {
                get
                {
                    if (this._AddRegInitValRange == null)
                    {
                        this._AddRegInitValRange = MultiLanguage.IniOpt.ReadLangStrValue("EditInitRegRangeForm", "AddRegInitValRange");
                    }
                    return this._AddRegInitValRange;
                }
            }
        }

        /// <summary>
        /// Holds every string for section "EditIPDeviceForm", with one private field per property
        /// and the same lazy null check in each getter. The getters are independent, so code that
        /// reads only a few of these keys loads only those. The struct has no setters, so replacing
        /// the instance, for example with a default one, is the only way to clear the cached
        /// values.
        /// </summary>
        public struct LangEditIPDeviceFormStruct
        {
            /// <summary>
            /// Each field stays null until its getter first receives a non-null string. Adding a
            /// key means adding a field here and a getter that tests and fills it.
            /// </summary>
            private string _DeviceType;
            private string _TBOXDefaultNeedEdit;
            private string _TBOXDefault;
            private string _IPDevCantFindInNetwork;
            private string _WriteIPDevSuccess;
            private string _WriteIPDevFailure;
            private string _UseAddrWhenIPDevExist;
            private string _NoExistIPDev;
            private string _Addr;
            private string _RecNum;
            private string _Station_IPRecNum;
            private string _StationNeedNum;
            private string _StationRange;
            private string _ExistStation;
            private string _InputModeShieldTblErr;
            private string _MainShieldTblInputErr;
            private string _Station_IPTblInputErr;
            private string _SendDelayTimeErr;
            private string _MainModeProtocalSelErr;
            private string _ComportProtocalSelErr;
            private string _CheckSelErr;
            private string _StopBitSelErr;
            private string _DataBitSelErr;
            private string _BaudrateSelErr;
            private string _PswLen;
            private string _UserNameLen;
            private string _Server2PortInputErr;
            private string _Server1PortInputErr;
            private string _PortInputErr;
            private string _DNSInputErr;
            private string _GateWayInputErr;
            private string _MaskInputErr;
            private string _Server2IPInputErr;
            private string _Server1IPInputErr;
            private string _IPInputErr;
            private string _ReadDevInfoSuccess;
            private string _UseThisAddrRead;
            private string _CantReadInfoFromDefaultAddr;
            private string _FromAddr;
            private string _StationNum;
            private string _OtherProtocal;
            private string _ModbusProtocal;
            private string _Even;
            private string _Odd;
            private string _None;
            private string _Bit;

            /// <summary>
            /// Worked case: field null → ReadLangStrValue("EditIPDeviceForm", "DeviceType") →
            /// result stored → returned. No fallback text is supplied here, whatever the read
            /// returns.
            /// </summary>
            public string DeviceType
            {
                get
                {
                    if (this._DeviceType == null)
                    {
                        this._DeviceType = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "DeviceType");
                    }
                    return this._DeviceType;
                }
            }

            /// <summary>
            /// Reads key "TBOXDefaultNeedEdit". Despite the shared prefix, it is a separate key
            /// from TBOXDefault below, with its own field, so loading one does not load the other.
            /// </summary>
            public string TBOXDefaultNeedEdit
            {
                get
                {
                    if (this._TBOXDefaultNeedEdit == null)
                    {
                        this._TBOXDefaultNeedEdit = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "TBOXDefaultNeedEdit");
                    }
                    return this._TBOXDefaultNeedEdit;
                }
            }

            /// <summary>
            /// Reads key "TBOXDefault", cached in _TBOXDefault and kept separate from the longer
            /// key above.
            /// </summary>
            public string TBOXDefault
            {
                get
                {
                    if (this._TBOXDefault == null)
                    {
                        this._TBOXDefault = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "TBOXDefault");
                    }
                    return this._TBOXDefault;
                }
            }

            /// <summary>
            /// Reads key "IPDevCantFindInNetwork". If ReadLangStrValue throws, the exception
            /// surfaces at the first get of this property, not when the struct is created.
            /// </summary>
            public string IPDevCantFindInNetwork
            {
                get
                {
                    if (this._IPDevCantFindInNetwork == null)
                    {
                        this._IPDevCantFindInNetwork = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "IPDevCantFindInNetwork");
                    }
                    return this._IPDevCantFindInNetwork;
                }
            }

            /// <summary>
            /// Reads key "WriteIPDevSuccess". WriteIPDevFailure below is a separate key, and each
            /// is read only when its own getter is first used.
            /// </summary>
            public string WriteIPDevSuccess
            {
                get
                {
                    if (this._WriteIPDevSuccess == null)
                    {
                        this._WriteIPDevSuccess = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "WriteIPDevSuccess");
                    }
                    return this._WriteIPDevSuccess;
                }
            }

            /// <summary>
            /// Reads key "WriteIPDevFailure". Once this text is loaded, later reads on the same
            /// instance return the same string reference without another lookup.
            /// </summary>
            public string WriteIPDevFailure
            {
                get
                {
                    if (this._WriteIPDevFailure == null)
                    {
                        this._WriteIPDevFailure = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "WriteIPDevFailure");
                    }
                    return this._WriteIPDevFailure;
                }
            }

            /// <summary>
            /// Reads key "UseAddrWhenIPDevExist". A null read is not cached, so every later get
            /// retries the lookup until a non-null string comes back.
            /// </summary>
            public string UseAddrWhenIPDevExist
            {
                get
                {
                    if (this._UseAddrWhenIPDevExist == null)
                    {
                        this._UseAddrWhenIPDevExist = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "UseAddrWhenIPDevExist");
                    }
                    return this._UseAddrWhenIPDevExist;
                }
            }

            /// <summary>
            /// Reads key "NoExistIPDev". An empty string from the read is stored and returned as
            /// is, and it is never looked up again.
            /// </summary>
            public string NoExistIPDev
            {
                get
                {
                    if (this._NoExistIPDev == null)
                    {
                        this._NoExistIPDev = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "NoExistIPDev");
                    }
                    return this._NoExistIPDev;
                }
            }

            /// <summary>
            /// Reads key "Addr". The short key is matched against the INI exactly as written, with
            /// no section prefix added.
            /// </summary>
            public string Addr
            {
                get
                {
                    if (this._Addr == null)
                    {
                        this._Addr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "Addr");
                    }
                    return this._Addr;
                }
            }

            /// <summary>
            /// Reads key "RecNum". It is distinct from "Station_IPRecNum" below, and each has its
            /// own cache field.
            /// </summary>
            public string RecNum
            {
                get
                {
                    if (this._RecNum == null)
                    {
                        this._RecNum = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "RecNum");
                    }
                    return this._RecNum;
                }
            }

            /// <summary>
            /// Reads key "Station_IPRecNum". The underscore is part of the key literal, so the INI
            /// entry must contain it too.
            /// </summary>
            public string Station_IPRecNum
            {
                get
                {
                    if (this._Station_IPRecNum == null)
                    {
                        this._Station_IPRecNum = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "Station_IPRecNum");
                    }
                    return this._Station_IPRecNum;
                }
            }

            /// <summary>
            /// Reads key "StationNeedNum". Like every getter here, it does no formatting, so any
            /// placeholders in the text are left for the caller to fill.
            /// </summary>
            public string StationNeedNum
            {
                get
                {
                    if (this._StationNeedNum == null)
                    {
                        this._StationNeedNum = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "StationNeedNum");
                    }
                    return this._StationNeedNum;
                }
            }

            /// <summary>
            /// Reads key "StationRange", following the usual path: a null field triggers the read,
            /// and a non-null field is returned directly.
            /// </summary>
            public string StationRange
            {
                get
                {
                    if (this._StationRange == null)
                    {
                        this._StationRange = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "StationRange");
                    }
                    return this._StationRange;
                }
            }

            /// <summary>
            /// Reads key "ExistStation". It is cached per instance, so two separate instances each
            /// perform their own first read.
            /// </summary>
            public string ExistStation
            {
                get
                {
                    if (this._ExistStation == null)
                    {
                        this._ExistStation = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "ExistStation");
                    }
                    return this._ExistStation;
                }
            }

            /// <summary>
            /// Reads key "InputModeShieldTblErr". The getter is the only writer of
            /// _InputModeShieldTblErr.
            /// </summary>
            public string InputModeShieldTblErr
            {
                get
                {
                    if (this._InputModeShieldTblErr == null)
                    {
                        this._InputModeShieldTblErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "InputModeShieldTblErr");
                    }
                    return this._InputModeShieldTblErr;
                }
            }

            /// <summary>
            /// Reads key "MainShieldTblInputErr". The word order differs from the key above
            /// ("TblInputErr" here, "TblErr" there), so the two literals must not be swapped.
            /// </summary>
            public string MainShieldTblInputErr
            {
                get
                {
                    if (this._MainShieldTblInputErr == null)
                    {
                        this._MainShieldTblInputErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "MainShieldTblInputErr");
                    }
                    return this._MainShieldTblInputErr;
                }
            }

            /// <summary>
            /// Reads key "Station_IPTblInputErr", including the underscore, from section
            /// "EditIPDeviceForm".
            /// </summary>
            public string Station_IPTblInputErr
            {
                get
                {
                    if (this._Station_IPTblInputErr == null)
                    {
                        this._Station_IPTblInputErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "Station_IPTblInputErr");
                    }
                    return this._Station_IPTblInputErr;
                }
            }

            /// <summary>
            /// Reads key "SendDelayTimeErr". Because the read is lazy, a later change to the INI is
            /// seen only by instances that have not yet loaded this key.
            /// </summary>
            public string SendDelayTimeErr
            {
                get
                {
                    if (this._SendDelayTimeErr == null)
                    {
                        this._SendDelayTimeErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "SendDelayTimeErr");
                    }
                    return this._SendDelayTimeErr;
                }
            }

            /// <summary>
            /// Reads key "MainModeProtocalSelErr". The spelling "Protocal" is in the literal, so
            /// the INI key must use that spelling as well.
            /// </summary>
            public string MainModeProtocalSelErr
            {
                get
                {
                    if (this._MainModeProtocalSelErr == null)
                    {
                        this._MainModeProtocalSelErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "MainModeProtocalSelErr");
                    }
                    return this._MainModeProtocalSelErr;
                }
            }

            /// <summary>
            /// Reads key "ComportProtocalSelErr", with the same "Protocal" spelling. It is a
            /// separate key and field from MainModeProtocalSelErr.
            /// </summary>
            public string ComportProtocalSelErr
            {
                get
                {
                    if (this._ComportProtocalSelErr == null)
                    {
                        this._ComportProtocalSelErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "ComportProtocalSelErr");
                    }
                    return this._ComportProtocalSelErr;
                }
            }

            /// <summary>
            /// Reads key "CheckSelErr", loaded independently of the stop-bit, data-bit and
            /// baud-rate keys that follow.
            /// </summary>
            public string CheckSelErr
            {
                get
                {
                    if (this._CheckSelErr == null)
                    {
                        this._CheckSelErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "CheckSelErr");
                    }
                    return this._CheckSelErr;
                }
            }

            /// <summary>
            /// Reads key "StopBitSelErr". Calling this getter on a readonly copy stores the result
            /// only in that copy.
            /// </summary>
            public string StopBitSelErr
            {
                get
                {
                    if (this._StopBitSelErr == null)
                    {
                        this._StopBitSelErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "StopBitSelErr");
                    }
                    return this._StopBitSelErr;
                }
            }

            /// <summary>
            /// Reads key "DataBitSelErr". The first get performs one ReadLangStrValue call, and
            /// each later get performs none while the field is non-null.
            /// </summary>
            public string DataBitSelErr
            {
                get
                {
                    if (this._DataBitSelErr == null)
                    {
                        this._DataBitSelErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "DataBitSelErr");
                    }
                    return this._DataBitSelErr;
                }
            }

            /// <summary>
            /// Reads key "BaudrateSelErr". Whatever string is returned first stays for the life of
            /// the instance.
            /// </summary>
            public string BaudrateSelErr
            {
                get
                {
                    if (this._BaudrateSelErr == null)
                    {
                        this._BaudrateSelErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "BaudrateSelErr");
                    }
                    return this._BaudrateSelErr;
                }
            }

            /// <summary>
            /// Reads key "PswLen", used exactly as written with no expansion.
            /// </summary>
            public string PswLen
            {
                get
                {
                    if (this._PswLen == null)
                    {
                        this._PswLen = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "PswLen");
                    }
                    return this._PswLen;
                }
            }

            /// <summary>
            /// Reads key "UserNameLen". It is a separate cache from PswLen, so loading one leaves
            /// the other null until it is read.
            /// </summary>
            public string UserNameLen
            {
                get
                {
                    if (this._UserNameLen == null)
                    {
                        this._UserNameLen = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "UserNameLen");
                    }
                    return this._UserNameLen;
                }
            }

            /// <summary>
            /// Reads key "Server2PortInputErr". Server2 keys are declared before Server1 keys here,
            /// but the declaration order has no effect on lookup.
            /// </summary>
            public string Server2PortInputErr
            {
                get
                {
                    if (this._Server2PortInputErr == null)
                    {
                        this._Server2PortInputErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "Server2PortInputErr");
                    }
                    return this._Server2PortInputErr;
                }
            }

            /// <summary>
            /// Reads key "Server1PortInputErr". Only the digit differs from the key above, so a
            /// typo in either literal would read the wrong INI entry without any error.
            /// </summary>
            public string Server1PortInputErr
            {
                get
                {
                    if (this._Server1PortInputErr == null)
                    {
                        this._Server1PortInputErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "Server1PortInputErr");
                    }
                    return this._Server1PortInputErr;
                }
            }

            /// <summary>
            /// Reads key "PortInputErr", which is separate from the two per-server port keys above.
            /// </summary>
            public string PortInputErr
            {
                get
                {
                    if (this._PortInputErr == null)
                    {
                        this._PortInputErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "PortInputErr");
                    }
                    return this._PortInputErr;
                }
            }

            /// <summary>
            /// Reads key "DNSInputErr". Key case follows the literal, so it is "DNS" in capitals.
            /// </summary>
            public string DNSInputErr
            {
                get
                {
                    if (this._DNSInputErr == null)
                    {
                        this._DNSInputErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "DNSInputErr");
                    }
                    return this._DNSInputErr;
                }
            }

            /// <summary>
            /// Reads key "GateWayInputErr", with a capital W inside "GateWay", as written in the
            /// literal.
            /// </summary>
            public string GateWayInputErr
            {
                get
                {
                    if (this._GateWayInputErr == null)
                    {
                        this._GateWayInputErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "GateWayInputErr");
                    }
                    return this._GateWayInputErr;
                }
            }

            /// <summary>
            /// Reads key "MaskInputErr", following the same null-check-then-read pattern as its
            /// neighbours.
            /// </summary>
            public string MaskInputErr
            {
                get
                {
                    if (this._MaskInputErr == null)
                    {
                        this._MaskInputErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "MaskInputErr");
                    }
                    return this._MaskInputErr;
                }
            }

            /// <summary>
            /// Reads key "Server2IPInputErr". The matching Server1 key follows, and each is read
            /// only on first access.
            /// </summary>
            public string Server2IPInputErr
            {
                get
                {
                    if (this._Server2IPInputErr == null)
                    {
                        this._Server2IPInputErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "Server2IPInputErr");
                    }
                    return this._Server2IPInputErr;
                }
            }

            /// <summary>
            /// Reads key "Server1IPInputErr", cached in its own field and separate from IPInputErr
            /// below.
            /// </summary>
            public string Server1IPInputErr
            {
                get
                {
                    if (this._Server1IPInputErr == null)
                    {
                        this._Server1IPInputErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "Server1IPInputErr");
                    }
                    return this._Server1IPInputErr;
                }
            }

            /// <summary>
            /// Reads key "IPInputErr". A struct copied after this load keeps the text, while a copy
            /// made earlier still has null and will read again.
            /// </summary>
            public string IPInputErr
            {
                get
                {
                    if (this._IPInputErr == null)
                    {
                        this._IPInputErr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "IPInputErr");
                    }
                    return this._IPInputErr;
                }
            }

            /// <summary>
            /// Reads key "ReadDevInfoSuccess". The text is returned unchanged, with nothing
            /// appended or trimmed here.
            /// </summary>
            public string ReadDevInfoSuccess
            {
                get
                {
                    if (this._ReadDevInfoSuccess == null)
                    {
                        this._ReadDevInfoSuccess = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "ReadDevInfoSuccess");
                    }
                    return this._ReadDevInfoSuccess;
                }
            }

            /// <summary>
            /// Reads key "UseThisAddrRead". A null read leaves the field null, so the lookup
            /// repeats on the next access.
            /// </summary>
            public string UseThisAddrRead
            {
                get
                {
                    if (this._UseThisAddrRead == null)
                    {
                        this._UseThisAddrRead = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "UseThisAddrRead");
                    }
                    return this._UseThisAddrRead;
                }
            }

            /// <summary>
            /// Reads key "CantReadInfoFromDefaultAddr", the longest key in this section, and must
            /// match the INI character for character.
            /// </summary>
            public string CantReadInfoFromDefaultAddr
            {
                get
                {
                    if (this._CantReadInfoFromDefaultAddr == null)
                    {
                        this._CantReadInfoFromDefaultAddr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "CantReadInfoFromDefaultAddr");
                    }
                    return this._CantReadInfoFromDefaultAddr;
                }
            }

            /// <summary>
            /// Reads key "FromAddr". It shares no cache with Addr above, even though the names
            /// overlap.
            /// </summary>
            public string FromAddr
            {
                get
                {
                    if (this._FromAddr == null)
                    {
                        this._FromAddr = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "FromAddr");
                    }
                    return this._FromAddr;
                }
            }

            /// <summary>
            /// Reads key "StationNum". It is distinct from StationNeedNum and StationRange, and
            /// each has its own field and read.
            /// </summary>
            public string StationNum
            {
                get
                {
                    if (this._StationNum == null)
                    {
                        this._StationNum = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "StationNum");
                    }
                    return this._StationNum;
                }
            }

            /// <summary>
            /// Reads key "OtherProtocal". As with the other "Protocal" keys, that spelling belongs
            /// to the literal.
            /// </summary>
            public string OtherProtocal
            {
                get
                {
                    if (this._OtherProtocal == null)
                    {
                        this._OtherProtocal = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "OtherProtocal");
                    }
                    return this._OtherProtocal;
                }
            }

            /// <summary>
            /// Reads key "ModbusProtocal", loaded independently of OtherProtocal.
            /// </summary>
            public string ModbusProtocal
            {
                get
                {
                    if (this._ModbusProtocal == null)
                    {
                        this._ModbusProtocal = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "ModbusProtocal");
                    }
                    return this._ModbusProtocal;
                }
            }

            /// <summary>
            /// Reads key "Even". Even, Odd and None are three separate keys, so each costs one
            /// lookup on its first use.
            /// </summary>
            public string Even
            {
                get
                {
                    if (this._Even == null)
                    {
                        this._Even = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "Even");
                    }
                    return this._Even;
                }
            }

            /// <summary>
            /// Reads key "Odd", using the same lazy path and its own field, _Odd.
            /// </summary>
            public string Odd
            {
                get
                {
                    if (this._Odd == null)
                    {
                        this._Odd = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "Odd");
                    }
                    return this._Odd;
                }
            }

            /// <summary>
            /// A member named None is ordinary in C#. Here it is just a string property that reads
            /// key "None".
            /// </summary>
            public string None
            {
                get
                {
                    if (this._None == null)
                    {
                        this._None = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "None");
                    }
                    return this._None;
                }
            }

            /// <summary>
            /// Reads key "Bit", the last key of section "EditIPDeviceForm". It follows the same
            /// pattern as every getter above it.
            /// </summary>
            public string Bit
            {
                get
                {
                    if (this._Bit == null)
                    {
                        this._Bit = MultiLanguage.IniOpt.ReadLangStrValue("EditIPDeviceForm", "Bit");
                    }
                    return this._Bit;
                }
            }
        }

        /// <summary>
        /// Holds the strings for section "EditOperandValForm". It has six private fields and six
        /// getters, all using the same null-marker caching. There are no setters, so the values can
        /// be cleared only by replacing the instance.
        /// </summary>
        public struct LangEditOperandValFormStruct
        {
            /// <summary>
            /// Each field caches one key from "EditOperandValForm" and stays null until its getter
            /// receives a non-null string.
            /// </summary>
            private string _CheckInputRange;
            private string _To;
            private string _EditDWordReg;
            private string _EditSWordReg;
            private string _EditDWordRegOfBit;
            private string _EditSWordRegOfBit;

            /// <summary>
            /// Reads key "CheckInputRange". The text is returned as read, so any range numbers the
            /// caller needs are not added here.
            /// </summary>
            public string CheckInputRange
            {
                get
                {
                    if (this._CheckInputRange == null)
                    {
                        this._CheckInputRange = MultiLanguage.IniOpt.ReadLangStrValue("EditOperandValForm", "CheckInputRange");
                    }
                    return this._CheckInputRange;
                }
            }

            /// <summary>
            /// Reads key "To". A key this short is still matched exactly, so the INI must hold a
            /// "To" entry in this section.
            /// </summary>
            public string To
            {
                get
                {
                    if (this._To == null)
                    {
                        this._To = MultiLanguage.IniOpt.ReadLangStrValue("EditOperandValForm", "To");
                    }
                    return this._To;
                }
            }

            /// <summary>
            /// Reads key "EditDWordReg". It and EditSWordReg below differ by one letter, so a typo
            /// in either literal reads the wrong entry without any error.
            /// </summary>
            public string EditDWordReg
            {
                get
                {
                    if (this._EditDWordReg == null)
                    {
                        this._EditDWordReg = MultiLanguage.IniOpt.ReadLangStrValue("EditOperandValForm", "EditDWordReg");
                    }
                    return this._EditDWordReg;
                }
            }

            /// <summary>
            /// Reads key "EditSWordReg", cached in _EditSWordReg and independent of the DWord key.
            /// </summary>
            public string EditSWordReg
            {
                get
                {
                    if (this._EditSWordReg == null)
                    {
                        this._EditSWordReg = MultiLanguage.IniOpt.ReadLangStrValue("EditOperandValForm", "EditSWordReg");
                    }
                    return this._EditSWordReg;
                }
            }

            /// <summary>
            /// Reads key "EditDWordRegOfBit". It is separate from EditDWordReg, and loading one
            /// does not load the other.
            /// </summary>
            public string EditDWordRegOfBit
            {
                get
                {
                    if (this._EditDWordRegOfBit == null)
                    {
                        this._EditDWordRegOfBit = MultiLanguage.IniOpt.ReadLangStrValue("EditOperandValForm", "EditDWordRegOfBit");
                    }
                    return this._EditDWordRegOfBit;
                }
            }

            /// <summary>
            /// Reads key "EditSWordRegOfBit", the last of the six keys in this struct, using the
            /// same lazy read.
            /// </summary>
            public string EditSWordRegOfBit
            {
                get
                {
                    if (this._EditSWordRegOfBit == null)
                    {
                        this._EditSWordRegOfBit = MultiLanguage.IniOpt.ReadLangStrValue("EditOperandValForm", "EditSWordRegOfBit");
                    }
                    return this._EditSWordRegOfBit;
                }
            }
        }

        /// <summary>
        /// Holds the two strings for section "ForceStopPLCForm", each read on its first get and
        /// cached in this instance.
        /// </summary>
        public struct LangForceStopPLCFormStruct
        {
            /// <summary>
            /// These caches are null in a default instance. A non-null value here means the
            /// matching getter has already read it.
            /// </summary>
            private string _Info;
            private string _SuccessStop;

            /// <summary>
            /// Reads key "Info". Because the struct is small and copyable, each copy keeps whatever
            /// state its fields had when it was copied.
            /// </summary>
            public string Info
            {
                get
                {
                    if (this._Info == null)
                    {
                        this._Info = MultiLanguage.IniOpt.ReadLangStrValue("ForceStopPLCForm", "Info");
                    }
                    return this._Info;
                }
            }

            /// <summary>
            /// Reads key "SuccessStop". Like Info, it returns exactly the string obtained from the
            /// INI.
            /// </summary>
            public string SuccessStop
            {
                get
                {
                    if (this._SuccessStop == null)
                    {
                        this._SuccessStop = MultiLanguage.IniOpt.ReadLangStrValue("ForceStopPLCForm", "SuccessStop");
                    }
                    return this._SuccessStop;
                }
            }
        }

        public partial struct LangMainFormStruct
        {
            /// <summary>
            /// These are the cache fields for section "MainForm". A field stays null until a getter
            /// that writes it runs and receives a non-null string.
            /// </summary>
            private string _CantWhenOffline;
            private string _OfflineNow;
            private string _Stop;
            private string _Run;
            private string _DownloadOnline;
            private string _Offline;
            private string _ScanCyc;
            private string _Station;
            private string _CommMode;
            private string _NoSelPLC;
            private string _PLCInit;
            private string _PLCInitFailure;
            private string _PLCInitSuccess;
            private string _ModuleConfig;
            private string _HoldMemConfig;
            private string _CANConfig;
            private string _BDConfig;
            private string _PswConfig;
            private string _ComPortConfig;
            private string _CleanHoldMem;
            private string _ClosePSW;
            private string _OpenPSW;
            private string _ForbidAllOutput;
            private string _ProcessFreeMonitor;
            private string _ProcessRegMonitor;
            private string _ProcessLadMonitor;
            private string _DownloadCode_Data;
            private string _UploadDCode;
            private string _SecretDownloadCode;
            private string _DownloadCode;
            private string _SecretDownloadCode_Data;
            private string _DOnLineNeedPLCRun;
            private string _UploadCode_Data;
            private string _ReadUserData;
            private string _WriteUserData;
            private string _ShowPLCInfo;
            private string _FreeMonitor;
            private string _RegMonitor;
            private string _Hint;
            private string _NeedDel;
            private string _Row;
            private string _Col;
            private string _Steps;
            private string _ConvComplete;
            private string _OVR;
            private string _Ins;
            private string _SelectPrint;

            /// <summary>
            /// Reads section "MainForm", key "CantWhenOffline". As elsewhere, the section literal
            /// is repeated in each getter of this struct.
            /// </summary>
            public string CantWhenOffline
            {
                get
                {
                    if (this._CantWhenOffline == null)
                    {
                        this._CantWhenOffline = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "CantWhenOffline");
                    }
                    return this._CantWhenOffline;
                }
            }

            /// <summary>
            /// Reads key "OfflineNow", a separate field and lookup from the Offline key below.
            /// </summary>
            public string OfflineNow
            {
                get
                {
                    if (this._OfflineNow == null)
                    {
                        this._OfflineNow = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "OfflineNow");
                    }
                    return this._OfflineNow;
                }
            }

            /// <summary>
            /// Reads key "Stop". It is one lookup on first access, and later accesses return the
            /// cached reference.
            /// </summary>
            public string Stop
            {
                get
                {
                    if (this._Stop == null)
                    {
                        this._Stop = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "Stop");
                    }
                    return this._Stop;
                }
            }

            /// <summary>
            /// Reads key "Run". It is cached independently of Stop, so the two load in whatever
            /// order callers touch them.
            /// </summary>
            public string Run
            {
                get
                {
                    if (this._Run == null)
                    {
                        this._Run = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "Run");
                    }
                    return this._Run;
                }
            }

            /// <summary>
            /// Reads key "DownloadOnline", distinct from DOnLineNeedPLCRun further down.
            /// </summary>
            public string DownloadOnline
            {
                get
                {
                    if (this._DownloadOnline == null)
                    {
                        this._DownloadOnline = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "DownloadOnline");
                    }
                    return this._DownloadOnline;
                }
            }

            /// <summary>
            /// Reads key "Offline". An empty result is still cached and never re-read.
            /// </summary>
            public string Offline
            {
                get
                {
                    if (this._Offline == null)
                    {
                        this._Offline = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "Offline");
                    }
                    return this._Offline;
                }
            }

            /// <summary>
            /// Reads key "ScanCyc", using the name exactly as written in the literal.
            /// </summary>
            public string ScanCyc
            {
                get
                {
                    if (this._ScanCyc == null)
                    {
                        this._ScanCyc = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "ScanCyc");
                    }
                    return this._ScanCyc;
                }
            }

            /// <summary>
            /// Reads key "Station". It shares nothing with the station keys in "EditIPDeviceForm",
            /// since the section differs.
            /// </summary>
            public string Station
            {
                get
                {
                    if (this._Station == null)
                    {
                        this._Station = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "Station");
                    }
                    return this._Station;
                }
            }

            /// <summary>
            /// Reads key "CommMode". A null read is not stored, so the lookup repeats on the next
            /// get.
            /// </summary>
            public string CommMode
            {
                get
                {
                    if (this._CommMode == null)
                    {
                        this._CommMode = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "CommMode");
                    }
                    return this._CommMode;
                }
            }

            /// <summary>
            /// Reads key "NoSelPLC", following the same null-then-read path as every getter above.
            /// </summary>
            public string NoSelPLC
            {
                get
                {
                    if (this._NoSelPLC == null)
                    {
                        this._NoSelPLC = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "NoSelPLC");
                    }
                    return this._NoSelPLC;
                }
            }

            /// <summary>
            /// Reads key "PLCInit". It is separate from PLCInitFailure and PLCInitSuccess, with
            /// three fields and three lookups in all.
            /// </summary>
            public string PLCInit
            {
                get
                {
                    if (this._PLCInit == null)
                    {
                        this._PLCInit = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "PLCInit");
                    }
                    return this._PLCInit;
                }
            }

            /// <summary>
            /// Reads key "PLCInitFailure". It is loaded only when its own getter first runs.
            /// </summary>
            public string PLCInitFailure
            {
                get
                {
                    if (this._PLCInitFailure == null)
                    {
                        this._PLCInitFailure = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "PLCInitFailure");
                    }
                    return this._PLCInitFailure;
                }
            }

            /// <summary>
            /// Reads key "PLCInitSuccess". Whatever text comes back first stays for this instance.
            /// </summary>
            public string PLCInitSuccess
            {
                get
                {
                    if (this._PLCInitSuccess == null)
                    {
                        this._PLCInitSuccess = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "PLCInitSuccess");
                    }
                    return this._PLCInitSuccess;
                }
            }

            /// <summary>
            /// Reads key "ModuleConfig". It is the first of several *Config keys, each with its own
            /// cache field.
            /// </summary>
            public string ModuleConfig
            {
                get
                {
                    if (this._ModuleConfig == null)
                    {
                        this._ModuleConfig = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "ModuleConfig");
                    }
                    return this._ModuleConfig;
                }
            }

            /// <summary>
            /// Reads key "HoldMemConfig", cached in _HoldMemConfig. It is distinct from
            /// CleanHoldMem below.
            /// </summary>
            public string HoldMemConfig
            {
                get
                {
                    if (this._HoldMemConfig == null)
                    {
                        this._HoldMemConfig = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "HoldMemConfig");
                    }
                    return this._HoldMemConfig;
                }
            }

            /// <summary>
            /// Reads key "CANConfig", used exactly as written with no expansion.
            /// </summary>
            public string CANConfig
            {
                get
                {
                    if (this._CANConfig == null)
                    {
                        this._CANConfig = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "CANConfig");
                    }
                    return this._CANConfig;
                }
            }

            /// <summary>
            /// Reads key "BDConfig". The literal stays as written, and the INI must match it.
            /// </summary>
            public string BDConfig
            {
                get
                {
                    if (this._BDConfig == null)
                    {
                        this._BDConfig = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "BDConfig");
                    }
                    return this._BDConfig;
                }
            }

            /// <summary>
            /// Reads key "PswConfig". It is unrelated to the ClosePSW and OpenPSW keys apart from
            /// the shared letters, and the case differs.
            /// </summary>
            public string PswConfig
            {
                get
                {
                    if (this._PswConfig == null)
                    {
                        this._PswConfig = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "PswConfig");
                    }
                    return this._PswConfig;
                }
            }

            /// <summary>
            /// Reads key "ComPortConfig". Its "ComPort" differs in case from the "Comport" in the
            /// EditIPDeviceForm key.
            /// </summary>
            public string ComPortConfig
            {
                get
                {
                    if (this._ComPortConfig == null)
                    {
                        this._ComPortConfig = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "ComPortConfig");
                    }
                    return this._ComPortConfig;
                }
            }

            /// <summary>
            /// Reads key "CleanHoldMem". It loads independently of HoldMemConfig.
            /// </summary>
            public string CleanHoldMem
            {
                get
                {
                    if (this._CleanHoldMem == null)
                    {
                        this._CleanHoldMem = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "CleanHoldMem");
                    }
                    return this._CleanHoldMem;
                }
            }

            /// <summary>
            /// Reads key "ClosePSW". "PSW" is capitalised here, unlike "PswConfig", and the lookup
            /// follows the literal.
            /// </summary>
            public string ClosePSW
            {
                get
                {
                    if (this._ClosePSW == null)
                    {
                        this._ClosePSW = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "ClosePSW");
                    }
                    return this._ClosePSW;
                }
            }

            /// <summary>
            /// Reads key "OpenPSW". It is paired with ClosePSW, but each is read and cached on its
            /// own.
            /// </summary>
            public string OpenPSW
            {
                get
                {
                    if (this._OpenPSW == null)
                    {
                        this._OpenPSW = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "OpenPSW");
                    }
                    return this._OpenPSW;
                }
            }

            /// <summary>
            /// Reads key "ForbidAllOutput", which performs one INI read on first use.
            /// </summary>
            public string ForbidAllOutput
            {
                get
                {
                    if (this._ForbidAllOutput == null)
                    {
                        this._ForbidAllOutput = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "ForbidAllOutput");
                    }
                    return this._ForbidAllOutput;
                }
            }

            /// <summary>
            /// Reads key "ProcessFreeMonitor". It is separate from the plain FreeMonitor key below.
            /// </summary>
            public string ProcessFreeMonitor
            {
                get
                {
                    if (this._ProcessFreeMonitor == null)
                    {
                        this._ProcessFreeMonitor = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "ProcessFreeMonitor");
                    }
                    return this._ProcessFreeMonitor;
                }
            }

            /// <summary>
            /// Reads key "ProcessRegMonitor". It is separate from RegMonitor below, and each has
            /// its own field.
            /// </summary>
            public string ProcessRegMonitor
            {
                get
                {
                    if (this._ProcessRegMonitor == null)
                    {
                        this._ProcessRegMonitor = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "ProcessRegMonitor");
                    }
                    return this._ProcessRegMonitor;
                }
            }

            /// <summary>
            /// Reads key "ProcessLadMonitor", following the same lazy pattern, with nothing
            /// substituted on a null read.
            /// </summary>
            public string ProcessLadMonitor
            {
                get
                {
                    if (this._ProcessLadMonitor == null)
                    {
                        this._ProcessLadMonitor = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "ProcessLadMonitor");
                    }
                    return this._ProcessLadMonitor;
                }
            }

            /// <summary>
            /// Reads key "DownloadCode_Data". The underscore is part of the key, which
            /// distinguishes it from DownloadCode.
            /// </summary>
            public string DownloadCode_Data
            {
                get
                {
                    if (this._DownloadCode_Data == null)
                    {
                        this._DownloadCode_Data = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "DownloadCode_Data");
                    }
                    return this._DownloadCode_Data;
                }
            }

            /// <summary>
            /// Reads key "UploadDCode". It is distinct from UploadCode_Data below.
            /// </summary>
            public string UploadDCode
            {
                get
                {
                    if (this._UploadDCode == null)
                    {
                        this._UploadDCode = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "UploadDCode");
                    }
                    return this._UploadDCode;
                }
            }

            /// <summary>
            /// Reads key "SecretDownloadCode". It is separate from SecretDownloadCode_Data, though
            /// the two names differ only by the suffix.
            /// </summary>
            public string SecretDownloadCode
            {
                get
                {
                    if (this._SecretDownloadCode == null)
                    {
                        this._SecretDownloadCode = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "SecretDownloadCode");
                    }
                    return this._SecretDownloadCode;
                }
            }

            /// <summary>
            /// Reads key "DownloadCode". Its cache is independent of the three longer DownloadCode
            /// keys.
            /// </summary>
            public string DownloadCode
            {
                get
                {
                    if (this._DownloadCode == null)
                    {
                        this._DownloadCode = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "DownloadCode");
                    }
                    return this._DownloadCode;
                }
            }

            /// <summary>
            /// Reads key "SecretDownloadCode_Data", including the underscore suffix.
            /// </summary>
            public string SecretDownloadCode_Data
            {
                get
                {
                    if (this._SecretDownloadCode_Data == null)
                    {
                        this._SecretDownloadCode_Data = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "SecretDownloadCode_Data");
                    }
                    return this._SecretDownloadCode_Data;
                }
            }

            /// <summary>
            /// Reads key "DOnLineNeedPLCRun". The mixed case "DOnLine" is part of the literal and
            /// must match the INI.
            /// </summary>
            public string DOnLineNeedPLCRun
            {
                get
                {
                    if (this._DOnLineNeedPLCRun == null)
                    {
                        this._DOnLineNeedPLCRun = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "DOnLineNeedPLCRun");
                    }
                    return this._DOnLineNeedPLCRun;
                }
            }

            /// <summary>
            /// Reads key "UploadCode_Data", loaded only when this getter first runs.
            /// </summary>
            public string UploadCode_Data
            {
                get
                {
                    if (this._UploadCode_Data == null)
                    {
                        this._UploadCode_Data = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "UploadCode_Data");
                    }
                    return this._UploadCode_Data;
                }
            }

            /// <summary>
            /// Reads key "ReadUserData". It is one of a read/write pair, and each member is cached
            /// separately.
            /// </summary>
            public string ReadUserData
            {
                get
                {
                    if (this._ReadUserData == null)
                    {
                        this._ReadUserData = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "ReadUserData");
                    }
                    return this._ReadUserData;
                }
            }

            /// <summary>
            /// Reads key "WriteUserData", following the same null check and single read as
            /// ReadUserData.
            /// </summary>
            public string WriteUserData
            {
                get
                {
                    if (this._WriteUserData == null)
                    {
                        this._WriteUserData = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "WriteUserData");
                    }
                    return this._WriteUserData;
                }
            }

            /// <summary>
            /// Reads key "ShowPLCInfo". The text is returned unchanged to the caller.
            /// </summary>
            public string ShowPLCInfo
            {
                get
                {
                    if (this._ShowPLCInfo == null)
                    {
                        this._ShowPLCInfo = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "ShowPLCInfo");
                    }
                    return this._ShowPLCInfo;
                }
            }

            /// <summary>
            /// Reads key "FreeMonitor". It is loaded independently of ProcessFreeMonitor above.
            /// </summary>
            public string FreeMonitor
            {
                get
                {
                    if (this._FreeMonitor == null)
                    {
                        this._FreeMonitor = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "FreeMonitor");
                    }
                    return this._FreeMonitor;
                }
            }

            /// <summary>
            /// Reads key "RegMonitor". Calling it on a temporary copy of the struct does not fill
            /// the cache of the original.
            /// </summary>
            public string RegMonitor
            {
                get
                {
                    if (this._RegMonitor == null)
                    {
                        this._RegMonitor = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "RegMonitor");
                    }
                    return this._RegMonitor;
                }
            }

            /// <summary>
            /// Reads key "Hint". A short key like this is still matched only within section
            /// "MainForm".
            /// </summary>
            public string Hint
            {
                get
                {
                    if (this._Hint == null)
                    {
                        this._Hint = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "Hint");
                    }
                    return this._Hint;
                }
            }

            /// <summary>
            /// Reads key "NeedDel". A null read is retried on every get until the read succeeds.
            /// </summary>
            public string NeedDel
            {
                get
                {
                    if (this._NeedDel == null)
                    {
                        this._NeedDel = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "NeedDel");
                    }
                    return this._NeedDel;
                }
            }

            /// <summary>
            /// Reads key "Row". It and Col below are separate keys, read and cached on their own
            /// first use.
            /// </summary>
            public string Row
            {
                get
                {
                    if (this._Row == null)
                    {
                        this._Row = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "Row");
                    }
                    return this._Row;
                }
            }

            /// <summary>
            /// Reads key "Col", cached in _Col and returned directly once it is non-null.
            /// </summary>
            public string Col
            {
                get
                {
                    if (this._Col == null)
                    {
                        this._Col = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "Col");
                    }
                    return this._Col;
                }
            }

            /// <summary>
            /// Reads key "Steps". No number is inserted here, so any count has to be combined with
            /// this text by the caller.
            /// </summary>
            public string Steps
            {
                get
                {
                    if (this._Steps == null)
                    {
                        this._Steps = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "Steps");
                    }
                    return this._Steps;
                }
            }

            /// <summary>
            /// Reads key "ConvComplete", the last getter in this struct. It uses the same
            /// field-null check, single read and cached return as all the others.
            /// </summary>
            public string ConvComplete
            {
                get
                {
                    if (this._ConvComplete == null)
                    {
                        this._ConvComplete = MultiLanguage.IniOpt.ReadLangStrValue("MainForm", "ConvComplete");
                    }
                    return this._ConvComplete;
                }
            }
        }
    }
}
