/*
 * Turns error codes into message strings, sets the current thread's UI culture from the configured
 * language, and loads the language library from an INI file. ErrString is a flat switch: most
 * codes return a static string member of this class as is, while a few build text at call time
 * from project or PLC state or from LangManager. LangAppStruct holds no data and reads LangManager
 * every time a property is accessed, so its text follows whatever LangManager holds when it is
 * read. SetNationFromRegedit changes the culture and then records it in Nation. InitLanguage
 * creates IniOpt first and then runs LangManager.Init.
 */
using System;
using System.Text;

namespace PeltaRo.XCPApp.Common
{
    //语言类
    public static partial class MultiLanguage
    {
        #region  变量

        /// <summary>
        /// Language code that starts as "en". SetNationFromRegedit writes to Nation rather than to
        /// this field directly.
        /// </summary>
        private static string m_Nation = "en";

        //语言选项集合
        public struct LangAppStruct
        {
            /// <summary>
            /// Each access calls LangManager.IniString with section "APP" and the key named after
            /// the property, and nothing is cached. A value read after LangManager changes language
            /// shows the new text. ErrString reads this property through LangApp for
            /// ErrCodeEnum.NotSupportModel.
            /// </summary>
            public string UnsupportModel
            {
                get { return LangManager.IniString("APP", "UnsupportModel"); }
            }
            /// <summary>
            /// Same live lookup as UnsupportModel, under key "FCBCompatible" in section "APP".
            /// </summary>
            public string FCBCompatible
            {
                get { return LangManager.IniString("APP", "FCBCompatible"); }
            }
            /// <summary>
            /// Same live lookup, under key "SkipCondition" in section "APP". Like the other two
            /// properties, it does one IniString call per read.
            /// </summary>
            public string SkipCondition
            {
                get { return LangManager.IniString("APP", "SkipCondition"); }
            }
        }
        #endregion

        #region   方法
        /// <summary>
        /// 根据错误代码返回对应的提示信息
        /// </summary>
        public static string ErrString(ErrCodeEnum ErrCode)
        {
            // Every case returns at once, so there is no fall-through and the order of cases has
            // no effect. A code gets a specific message only if it has a case here. Any other
            // value, including an enum member added later or an integer cast to ErrCodeEnum,
            // reaches default.
            switch (ErrCode)
            {
                case ErrCodeEnum.OK:
                    // Success returns ErrStrNull, so callers that show ErrString for every result
                    // get that member instead of an error text.
                    return ErrStrNull;
                #region 指令
                // Codes about the instruction itself, such as a missing instruction, a wrong
                // position, or too many or too few operands. Each one returns the member whose
                // name follows ErrStr with the code name.
                case ErrCodeEnum.NoInst:
                    return ErrStrNoInst;
                case ErrCodeEnum.InstPosErr:
                    return ErrStrInstPosErr;
                case ErrCodeEnum.ConstantKNotMatch:
                    return ErrStrConstantKNotMatch;
                case ErrCodeEnum.InstErr:
                    return ErrStrInstErr;
                case ErrCodeEnum.LackOp:
                    return ErrStrLackOp;
                case ErrCodeEnum.OpWithoutVal:
                    return ErrStrOpWithoutVal;
                case ErrCodeEnum.OpTypeErr:
                    return ErrStrOpTypeErr;
                case ErrCodeEnum.UnwantedOp:
                    return ErrStrUnwantedOp;
                case ErrCodeEnum.NumberLenErr:
                    return ErrStrNumberLenErr;
                case ErrCodeEnum.InstStringLenErr:
                    return ErrStrInstStringLenErr;
                case ErrCodeEnum.Over5Op:
                    return ErrStrOver5Op;
                #endregion
                #region  操作数
                // Operand-syntax codes: offsets, brackets, dots, bit and word element kinds, label
                // forms and number ranges. The mapping stays one code to one ErrStr member of the
                // same suffix, so a new operand check needs an enum value, a string member and a
                // case.
                case ErrCodeEnum.OffTypeErr:
                    return ErrStrOffTypeErr;
                case ErrCodeEnum.OffRangeOver:
                    return ErrStrOffRangeOver;
                case ErrCodeEnum.Op1Op2TypeNotSame:
                    return ErrStrOp1Op2TypeNotSame;
                case ErrCodeEnum.Op1BigThanOp2:
                    return ErrStrOp1BigThanOp2;
                case ErrCodeEnum.BitOfRegRangeOver:
                    return ErrStrBitOfRegRangeOver;
                case ErrCodeEnum.OpValErr:
                    return ErrStrOpValErr;
                case ErrCodeEnum.BorHOpOver:
                    return ErrStrBorHOpOver;
                case ErrCodeEnum.LRBrackMatchErr:
                    return ErrStrLRBrackMatchErr;
                case ErrCodeEnum.LBrackOverOne:
                    return ErrStrLBrackOverOne;
                case ErrCodeEnum.RBrackOverOne:
                    return ErrStrRBrackOverOne;
                case ErrCodeEnum.DotOverOne:
                    return ErrStrDotOverOne;
                case ErrCodeEnum.OpStringLenErr:
                    return ErrStrOpStringLenErr;
                case ErrCodeEnum.OpNumErr:
                    return ErrStrOpNumErr;
                case ErrCodeEnum.BitOpErr:
                    return ErrStrBitOpErr;
                case ErrCodeEnum.OpBanConstant:
                    return ErrStrOpBanConstant;
                case ErrCodeEnum.OpBan32Constant:
                    return ErrStrOpBan32Constant;
                case ErrCodeEnum.OpBanLabel:
                    return ErrStrOpBanLabel;
                case ErrCodeEnum.EleNotExist:
                    return ErrStrEleNotExist;
                case ErrCodeEnum.OffNumTypeErr:
                    return ErrStrOffNumTypeErr;
                case ErrCodeEnum.BitRangeErr:
                    return ErrStrBitRangeErr;
                case ErrCodeEnum.FirstLetterErr:
                    return ErrStrFirstLetterErr;
                case ErrCodeEnum.BeforeLBracketHasLBracket:
                    return ErrStrBeforeLBracketHasLBracket;
                case ErrCodeEnum.BeforeLBracketHasRBracket:
                    return ErrStrBeforeLBracketHasRBracket;
                case ErrCodeEnum.BeforeLBracketHasDot:
                    return ErrStrBeforeLBracketHasDot;
                case ErrCodeEnum.BeforeLBracketWantRBracket:
                    return ErrStrBeforeLBracketWantRBracket;
                case ErrCodeEnum.BeforeRBracketHasRBracket:
                    return ErrStrBeforeRBracketHasRBracket;
                case ErrCodeEnum.BeforeRBracketHasDot:
                    return ErrStrBeforeRBracketHasDot;
                case ErrCodeEnum.AfterRBracketHasOther:
                    return ErrStrAfterRBracketHasOther;
                case ErrCodeEnum.WordbyBitHasDot:
                    return ErrStrWordbyBitHasDot;
                case ErrCodeEnum.AfterRBracketDotOrNone:
                    return ErrStrAfterRBracketDotOrNone;
                case ErrCodeEnum.OpTypeBanLabel:
                    return ErrStrOpTypeBanLabel;
                case ErrCodeEnum.OpTypeBanILabel:
                    return ErrStrOpTypeBanILabel;
                case ErrCodeEnum.OpTypeBanPLabel:
                    return ErrStrOpTypeBanPLabel;
                case ErrCodeEnum.PLabelNumErr:
                    return ErrStrPLabelNumErr;
                case ErrCodeEnum.PLabelRangeOver:
                    return ErrStrPLabelRangeOver;
                case ErrCodeEnum.ILabelLenErr:
                    return ErrStrILabelLenErr;
                case ErrCodeEnum.ILabelNumErr:
                    return ErrStrILabelNumErr;
                case ErrCodeEnum.ILabelSecondRangeOver:
                    return ErrStrILabelSecondRangeOver;
                case ErrCodeEnum.ILabelFirstRangeOver:
                    return ErrStrILabelFirstRangeOver;
                case ErrCodeEnum.NoRangeNotMatchOpType:
                    return ErrStrNoRangeNotMatchOpType;
                case ErrCodeEnum.EleOpSignErr:
                    return ErrStrEleOpSignErr;
                case ErrCodeEnum.NotSupportBitEleType:
                    return ErrStrNotSupportBitEleType;
                case ErrCodeEnum.NotSupportWordEleType:
                    return ErrStrNotSupportWordEleType;
                case ErrCodeEnum.NotSupportOffBitEleType:
                    return ErrStrNotSupportOffBitEleType;
                case ErrCodeEnum.NotSupportOffWordEleType:
                    return ErrStrNotSupportOffWordEleType;
                case ErrCodeEnum.NotSupportBitOfWord:
                    return ErrStrNotSupportBitOfWord;
                case ErrCodeEnum.NotSupportWordCombyBit:
                    return ErrStrNotSupportWordCombyBit;
                case ErrCodeEnum.NotSupportBitOfOffWord:
                    return ErrStrNotSupportBitOfOffWord;
                case ErrCodeEnum.NotSupportWordCombyOffBit:
                    return ErrStrNotSupportWordCombyOffBit;
                case ErrCodeEnum.BitNumErr:
                    return ErrStrBitNumErr;
                case ErrCodeEnum.DotMoreThanOne:
                    return ErrStrDotMoreThanOne;
                case ErrCodeEnum.BracketNotMatch:
                    return ErrStrBracketNotMatch;
                case ErrCodeEnum.NotSupportOpType:
                    return ErrStrNotSupportOpType;
                case ErrCodeEnum.ConstantRangeOver:
                    return ErrStrConstantRangeOver;
                case ErrCodeEnum.OffAfterRBracketHasOther:
                    return ErrStrOffAfterRBracketHasOther;
                case ErrCodeEnum.OffAfterRBracketNotDot:
                    return ErrStrOffAfterRBracketNotDot;
                case ErrCodeEnum.EleTypeNotMatch:
                    return ErrStrEleTypeNotMatch;
                case ErrCodeEnum.EleNoNumber:
                    return ErrStrEleNoNumber;
                case ErrCodeEnum.OffNoNumber:
                    return ErrStrOffNoNumber;
                case ErrCodeEnum.NumOverSpecRange:
                    return ErrStrNumOverSpecRange;
                case ErrCodeEnum.EleSpecErr:
                    return ErrStrEleSpecErr;
                case ErrCodeEnum.OffOverSpecRange:
                    return ErrStrOffOverSpecRange;
                #endregion
                #region 内部操作
                // Two codes for internal conditions sit in their own group. They still use the
                // same one-case-per-member mapping.
                case ErrCodeEnum.UnknowErr:
                    return ErrStrUnknowErr;
                case ErrCodeEnum.ConstantNoNum:
                    return ErrStrConstantNoNum;
                #endregion
                #region 指令生成
                // Codes raised while building instruction output: address and parameter limits,
                // missing templates, and INI read failures. Each returns its matching ErrStr
                // member unchanged.
                case ErrCodeEnum.InterFileDestroy:
                    return ErrStrInterFileDestroy;
                case ErrCodeEnum.AddrFileOpenFail:
                    return ErrStrAddrFileOpenFail;
                case ErrCodeEnum.AddrGreatNum:
                    return ErrStrAddrGreatNum;
                case ErrCodeEnum.ExtAddrGreatNum:
                    return ErrStrExtAddrGreatNum;
                case ErrCodeEnum.FunAddrGreatArrNum:
                    return ErrStrFunAddrGreatArrNum;
                case ErrCodeEnum.FunAddrGreat100:
                    return ErrStrFunAddrGreat100;
                case ErrCodeEnum.TTableNoInstCode:
                    return ErrStrTTableNoInstCode;
                case ErrCodeEnum.ParamGreatTotal:
                    return ErrStrParamGreatTotal;
                case ErrCodeEnum.NotExistLabel:
                    return ErrStrNotExistLabel;
                case ErrCodeEnum.XYNotOctLetter:
                    return ErrStrXYNotOctLetter;
                case ErrCodeEnum.UserCodeOverFlow:
                    return ErrStrUserCodeOverFlow;
                case ErrCodeEnum.NoInstTempl:
                    return ErrStrNoInstTempl;
                case ErrCodeEnum.NoIndirectFuncAddr:
                    return ErrStrNoIndirectFuncAddr;
                case ErrCodeEnum.ReadIniFile:
                    return ErrStrReadIniFile;
                case ErrCodeEnum.InstTempl:
                    return ErrStrInstTempl;
                #endregion
                #region 配置错误
                // Configuration and file-open codes, plus structure-pairing codes such as FOR/NEXT
                // and STL/STLE matching and their overflows.
                case ErrCodeEnum.NoFuncAddr:
                    return ErrStrNoFuncAddr;
                case ErrCodeEnum.NoDirectAddr:
                    return ErrStrNoDirectAddr;
                case ErrCodeEnum.CantOpenInterFile:
                    return ErrStrCantOpenInterFile;
                case ErrCodeEnum.CantOpenConfigFile:
                    return ErrStrCantOpenConfigFile;
                case ErrCodeEnum.CantOpenTerFile:
                    return ErrStrCantOpenTerFile;
                case ErrCodeEnum.CantOpenProjFile:
                    return ErrStrCantOpenProjFile;
                case ErrCodeEnum.InteruptSign:
                    return ErrStrInteruptSign;
                case ErrCodeEnum.STLFollowEnd:
                    return ErrStrSTLFollowEnd;
                case ErrCodeEnum.CantOpenInteruptFile:
                    return ErrStrCantOpenInteruptFile;
                case ErrCodeEnum.NoMatchForNext:
                    return ErrStrNoMatchForNext;
                case ErrCodeEnum.CantUseSpec:
                    return ErrStrCantUseSpec;
                case ErrCodeEnum.NoMatchSTL_STLE:
                    return ErrStrNoMatchSTL_STLE;
                case ErrCodeEnum.ForNextOverFlow:
                    return ErrStrForNextOverFlow;
                case ErrCodeEnum.STL_STLEOverFlow:
                    return ErrStrSTL_STLEOverFlow;
                case ErrCodeEnum.CantSupportInterVer:
                    return ErrStrCantSupportInterVer;
                case ErrCodeEnum.SpecFunc:
                    return ErrStrSpecFunc;
                case ErrCodeEnum.ModelNoSupportFunc:
                    return ErrStrModelNoSupportFunc;
                case ErrCodeEnum.ModelNoReg:
                    return ErrStrModelNoReg;
                #endregion
                #region 连接错误
                // Ladder connection codes about node wiring, such as unconnected sides, self
                // connection, lone nodes and flow that cannot be settled. The names map directly
                // with the ErrStr prefix.
                case ErrCodeEnum.InstLong:
                    return ErrStrInstLong;
                case ErrCodeEnum.RowNodesLarge12:
                    return ErrStrRowNodesLarge12;
                case ErrCodeEnum.OpenFileFailure:
                    return ErrStrOpenFileFailure;
                case ErrCodeEnum.NotConnectWithRightMasterLine:
                    return ErrStrNotConnectWithRightMasterLine;
                case ErrCodeEnum.NodeErr:
                    return ErrStrNodeErr;
                case ErrCodeEnum.MC_Over:
                    return ErrStrMC_Over;
                case ErrCodeEnum.VerticalLineInCompareNode:
                    return ErrStrVerticalLineInCompareNode;
                case ErrCodeEnum.LeftNotConnect:
                    return ErrStrLeftNotConnect;
                case ErrCodeEnum.RightNotConnect:
                    return ErrStrRightNotConnect;
                case ErrCodeEnum.LeftMidNotConnect:
                    return ErrStrLeftMidNotConnect;
                case ErrCodeEnum.LeftBottomNotConnect:
                    return ErrStrLeftBottomNotConnect;
                case ErrCodeEnum.SelfConnect:
                    return ErrStrSelfConnect;
                case ErrCodeEnum.FlowPending:
                    return ErrStrFlowPending;
                case ErrCodeEnum.FlowCanNotSure:
                    return ErrStrFlowCanNotSure;
                case ErrCodeEnum.Top2NodeNotComplete:
                    return ErrStrTop2NodeNotComplete;
                case ErrCodeEnum.Top3NodeNotComplete:
                    return ErrStrTop3NodeNotComplete;
                case ErrCodeEnum.MidShouldNotAppear:
                    return ErrStrMidShouldNotAppear;
                case ErrCodeEnum.BottomShouldNotAppear:
                    return ErrStrBottomShouldNotAppear;
                case ErrCodeEnum.FrameShouldNotAppear:
                    return ErrStrFrameShouldNotAppear;
                case ErrCodeEnum.LeftIsML:
                    return ErrStrLeftIsML;
                case ErrCodeEnum.LeftMidIsML:
                    return ErrStrLeftMidIsML;
                case ErrCodeEnum.LeftBottomIsML:
                    return ErrStrLeftBottomIsML;
                case ErrCodeEnum.NodeAlone:
                    return ErrStrNodeAlone;

                case ErrCodeEnum.LinkLogicError:
                    return ErrStrLinkLogicError;
                #endregion
                #region 指令资源验证
                // Resource-conflict codes for named instructions. Each code has its own case and
                // its own ErrStr member, so changing the text for one instruction needs no change
                // to the others.
                case ErrCodeEnum.ERR_SINGLECOUNT_ConflictResources:
                    return ErrStrERR_SINGLECOUNT_ConflictResources;
                case ErrCodeEnum.ERR_DOUBLECOUNT_ConflictResources:
                    return ErrStrERR_DOUBLECOUNT_ConflictResources;
                case ErrCodeEnum.ERR_ABCOUNT_ConflictResources:
                    return ErrStrERR_ABCOUNT_ConflictResources;
                case ErrCodeEnum.ERR_HTMR_ConflictResources:
                    return ErrStrERR_HTMR_ConflictResources;
                case ErrCodeEnum.ERR_PLSR_ConflictResources:
                    return ErrStrERR_PLSR_ConflictResources;
                case ErrCodeEnum.ERR_DRVI_ConflictResources:
                    return ErrStrERR_DRVI_ConflictResources;
                case ErrCodeEnum.ERR_DRVA_ConflictResources:
                    return ErrStrERR_DRVA_ConflictResources;
                case ErrCodeEnum.ERR_PLSY_ConflictResources:
                    return ErrStrERR_PLSY_ConflictResources;
                case ErrCodeEnum.ERR_MPLSR_ConflictResources:
                    return ErrStrERR_MPLSR_ConflictResources;
                case ErrCodeEnum.ERR_PLSA_ConflictResources:
                    return ErrStrERR_PLSA_ConflictResources;
                case ErrCodeEnum.ERR_MPLSRY_ConflictResources:
                    return ErrStrERR_MPLSRY_ConflictResources;
                case ErrCodeEnum.ERR_PLSF_ConflictResources:
                    return ErrStrERR_PLSF_ConflictResources;
                case ErrCodeEnum.ERR_ZRN_ConflictResources:
                    return ErrStrERR_ZRN_ConflictResources;
                case ErrCodeEnum.ERR_PWM_ConflictResources:
                    return ErrStrERR_PWM_ConflictResources;
                case ErrCodeEnum.ERR_FRQM_ConflictResources:
                    return ErrStrERR_FRQM_ConflictResources;
                case ErrCodeEnum.ERR_SequenceFPGAPulse_ConflictResources:
                    return ErrStrERR_SequenceFPGAPulse_ConflictResources;
                case ErrCodeEnum.ERR_Gram_HSC24_Unsupport:
                    return ErrStrERR_Gram_HSC24_Unsupport;

                case ErrCodeEnum.ERR_FOLLOW_ConflictResources:
                    return ErrStrERR_FOLLOW_ConflictResources;
                case ErrCodeEnum.ERR_PTF_ConflictResources:
                    return ErrStrERR_PTF_ConflictResources;
                case ErrCodeEnum.ERR_DSZR_ConflictResources:
                    return ErrStrERR_DSZR_ConflictResources;
                case ErrCodeEnum.ERR_PTO_K1_ConflictResources:
                    return ErrStrERR_PTO_K1_ConflictResources;
                case ErrCodeEnum.ERR_ExternInt_ConflictResources:
                    return ErrStrERR_ExternInt_ConflictResources;
                case ErrCodeEnum.ERR_PLSAY_ConflictResources:
                    return ErrStrERR_PLSAY_ConflictResources;
                case ErrCodeEnum.ERR_PTOA_ConflictResources:
                    return ErrStrERR_PTOA_ConflictResources;
                case ErrCodeEnum.ERR_PTO_K2_ConflictResources:
                    return ErrStrERR_PTO_K2_ConflictResources;
                case ErrCodeEnum.ERR_DSPLSR_ConflictResources:
                    return ErrStrERR_DSPLSR_ConflictResources;
                case ErrCodeEnum.ERR_DSPLSA_ConflictResources:
                    return ErrStrERR_DSPLSA_ConflictResources;

                case ErrCodeEnum.ERR_MotionCnotrol_ConflictResources:
                    return ErrStrERR_MotionCnotrol_ConflictResources;
                case ErrCodeEnum.ERR_BDAndPulsePort_ConflictResources:
                    return ErrStrERR_BDAndPulsePort_ConflictResources;
                // Codes for instructions the selected target does not support. Names keep the
                // Unsupport prefix in both the enum and the ErrStr member.
                case ErrCodeEnum.UnsupportERR_HSC_SETCD:
                    return ErrStrUnsupportERR_HSC_SETCD;
                case ErrCodeEnum.UnsupportERR_HSCR:
                    return ErrStrUnsupportERR_HSCR;
                case ErrCodeEnum.UnsupportERR_MOV_HSC:
                    return ErrStrUnsupportERR_MOV_HSC;
                case ErrCodeEnum.UnsupportERR_HCNT:
                    return ErrStrUnsupportERR_HCNT;
                case ErrCodeEnum.UnsupportERR_HCNT24:
                    return ErrStrUnsupportERR_HCNT24;
                case ErrCodeEnum.UnsupportERR_STR:
                    return ErrStrUnsupportERR_STR;
                case ErrCodeEnum.UnsupportERR_STRR:
                    return ErrStrUnsupportERR_STRR;
                case ErrCodeEnum.UnsupportERR_STRS:
                    return ErrStrUnsupportERR_STRS;
                case ErrCodeEnum.UnsupportERR_PLSR:
                    return ErrStrUnsupportERR_PLSR;
                case ErrCodeEnum.UnsupportERR_DRVI:
                    return ErrStrUnsupportERR_DRVI;
                case ErrCodeEnum.UnsupportERR_DRVA:
                    return ErrStrUnsupportERR_DRVA;
                case ErrCodeEnum.UnsupportERR_PLSY:
                    return ErrStrUnsupportERR_PLSY;
                case ErrCodeEnum.UnsupportERR_MPLSR:
                    return ErrStrUnsupportERR_MPLSR;
                case ErrCodeEnum.UnsupportERR_PLSA:
                    return ErrStrUnsupportERR_PLSA;
                case ErrCodeEnum.UnsupportERR_PLSAY:
                    return ErrStrUnsupportERR_PLSAY;
                case ErrCodeEnum.UnsupportERR_MPLSRY:
                    return ErrStrUnsupportERR_MPLSRY;
                case ErrCodeEnum.UnsupportERR_PLSF:
                    return ErrStrUnsupportERR_PLSF;
                case ErrCodeEnum.UnsupportERR_ZRN:
                    return ErrStrUnsupportERR_ZRN;
                case ErrCodeEnum.UnsupportERR_PWM:
                    return ErrStrUnsupportERR_PWM;
                case ErrCodeEnum.UnsupportERR_FRQM:
                    return ErrStrUnsupportERR_FRQM;
                case ErrCodeEnum.UnsupportERR_FOLLOW:
                    return ErrStrUnsupportERR_FOLLOW;
                case ErrCodeEnum.UnsupportERR_PTO_K1:
                    return ErrStrUnsupportERR_PTO_K1;
                case ErrCodeEnum.UnsupportERR_PTOA_K1:
                    return ErrStrUnsupportERR_PTOA_K1;
                case ErrCodeEnum.UnsupportERR_PTO_K2:
                    return ErrStrUnsupportERR_PTO_K2;
                case ErrCodeEnum.UnsupportERR_PTF:
                    return ErrStrUnsupportERR_PTF;
                case ErrCodeEnum.UnsupportERR_DSZR:
                    return ErrStrUnsupportERR_DSZR;
                case ErrCodeEnum.UnsupportERR_DSPLSR:
                    return ErrStrUnsupportERR_DSPLSR;
                case ErrCodeEnum.UnsupportERR_DSMPLSR:
                    return ErrStrUnsupportERR_DSMPLSR;
                case ErrCodeEnum.UnsupportERR_DSMPLSRY:
                    return ErrStrUnsupportERR_DSMPLSRY;
                case ErrCodeEnum.UnsupportERR_DSPLSA:
                    return ErrStrUnsupportERR_DSPLSA;
                case ErrCodeEnum.UnsupportERR_DSMPLSA:
                    return ErrStrUnsupportERR_DSMPLSA;
                case ErrCodeEnum.UnsupportERR_DSMPLSAY:
                    return ErrStrUnsupportERR_DSMPLSAY;
                #endregion
                #region 文件操作
                // From this group on, member names stop following a single pattern. Some use
                // ErrStr, some Err_ and some Err, so a new case must name the exact member and not
                // one built from the code name.
                case ErrCodeEnum.App_Copy:
                    return ErrStrApp_Copy;
                case ErrCodeEnum.App_Paste:
                    return ErrStrApp_Paste;
                case ErrCodeEnum.App_File_Folder:
                    return Err_App_File_Folder;
                case ErrCodeEnum.FileReadWrite:
                    return ErrFileReadWrite;
                case ErrCodeEnum.ClipBoard:
                    return ErrClipBoard;
                #endregion
                #region 通讯操作
                // Serial-port and Modbus reply codes. They map to members named with the code name
                // after the Err prefix.
                case ErrCodeEnum.ComPort_Timeout:
                    return Err_ComPort_Timeout;
                case ErrCodeEnum.ComPort_OpenError:
                    return ErrComPort_OpenError;
                case ErrCodeEnum.ComPort_HasOpened:
                    return ErrComPort_HasOpened;
                case ErrCodeEnum.ComPort_NotExist:
                    return ErrComPort_NotExist;
                case ErrCodeEnum.CommFast:
                    return ErrCommFast;
                case ErrCodeEnum.ModBus_CRC:
                    return ErrModBus_CRC;
                case ErrCodeEnum.ModBus_DeviceAddr:
                    return ErrModBus_DeviceAddr;
                case ErrCodeEnum.ModBus_FuncCode:
                    return ErrModBus_FuncCode;
                case ErrCodeEnum.ModBus_RegAddr:
                    return ErrModBus_RegAddr;
                case ErrCodeEnum.ModBus_RegData:
                    return ErrModBus_RegData;
                case ErrCodeEnum.ModBus_ReadReg:
                    return ErrModBus_ReadReg;
                case ErrCodeEnum.ModBus_WriteReg:
                    return ErrModBus_WriteReg;
                case ErrCodeEnum.ModBus_ReadFile:
                    return ErrModBus_ReadFile;
                case ErrCodeEnum.ModBus_FlashWrite:
                    return ErrModBus_FlashWrite;
                case ErrCodeEnum.ModBus_FileNum:
                    return ErrModBus_FileNum;
                case ErrCodeEnum.ModBus_RecordNum:
                    return ErrModBus_RecordNum;
                case ErrCodeEnum.ModBus_Undefined:
                    return ErrModBus_Undefined;
                #endregion
                #region PLC操作
                // PLC operation codes. Four version codes below differ from the rest because they
                // add text taken from the active PLC at call time.
                case ErrCodeEnum.RegInit:
                    return ErrRegInit;
                case ErrCodeEnum.PLCRun:
                    return ErrPLCRun;
                case ErrCodeEnum.PLCStop:
                    return ErrPLCStop;
                case ErrCodeEnum.PLCDownloadOnline:
                    return ErrPLCDownloadOnline;
                case ErrCodeEnum.Model_Serial:
                    return ErrModel_Serial;
                case ErrCodeEnum.FWSysVersion:
                    // Adds the selected firmware version message straight after the base text,
                    // with no separator. This reads XCPProject.ActivePLC.VerInfo.SelInfo when the
                    // method is called, so ActivePLC and VerInfo must be non-null for this code.
                    // Otherwise the member access throws NullReferenceException out of ErrString.
                    return ErrFWSysVersion + XCPProject.ActivePLC.VerInfo.SelInfo.FWVerMes;
                case ErrCodeEnum.SoftSysVersion:
                    // Appends FWInfo.CurSoftVerMes rather than SelInfo. The software-version codes
                    // report the current software version text while the firmware codes report the
                    // selected one.
                    return ErrSoftSysVersion + XCPProject.ActivePLC.VerInfo.FWInfo.CurSoftVerMes;
                case ErrCodeEnum.FWSerialVersion:
                    // Serial-version variant that uses the same SelInfo.FWVerMes suffix and the
                    // same non-null requirement as FWSysVersion.
                    return ErrFWSerialVersion + XCPProject.ActivePLC.VerInfo.SelInfo.FWVerMes;
                case ErrCodeEnum.SoftSerialVersion:
                    // Pairs with SoftSysVersion and also appends FWInfo.CurSoftVerMes.
                    return ErrSoftSerialVersion + XCPProject.ActivePLC.VerInfo.FWInfo.CurSoftVerMes;
                case ErrCodeEnum.WriteFlashValidate:
                    return ErrWriteFlashValidate;
                case ErrCodeEnum.AllLadNodesCheck:
                    return ErrAllLadNodesCheck;
                case ErrCodeEnum.AllInstListCheck:
                    return ErrAllInstListCheck;
                case ErrCodeEnum.LadToInternal:
                    return ErrLadToInternal;
                case ErrCodeEnum.LockPsw:
                    return ErrLockPsw;
                case ErrCodeEnum.UnLockPsw:
                    return ErrUnLockPsw;
                case ErrCodeEnum.GramCheck:
                    return ErrGramCheck;
                case ErrCodeEnum.InternalCodeNull:
                    return ErrInternalCodeNull;
                case ErrCodeEnum.SaveInternalCode:
                    return ErrSaveInternalCode;
                case ErrCodeEnum.TGCountMax:
                    return ErrTGCountMax;
                case ErrCodeEnum.RowCountMax:
                    return ErrRowCountMax;
                case ErrCodeEnum.InternalToFlowCode:
                    return ErrInternalToFlowCode;
                case ErrCodeEnum.CreateExeCode:
                    return ErrCreateExeCode;
                case ErrCodeEnum.CreateTGFile:
                    return ErrCreateTGFile;
                case ErrCodeEnum.CreateProjectHead:
                    return ErrCreateProjectHead;
                case ErrCodeEnum.UserSpace:
                    return ErrUserSpace;
                case ErrCodeEnum.Cancel:
                    return ErrCancel;

                case ErrCodeEnum.RegMoni:
                    return ErrRegMoni;
                #endregion
                #region 工程文件操作
                // Project-file save and open codes. Each direction has its own member, so save and
                // open failures of the same block can show different text.
                case ErrCodeEnum.SavePLCInfo:
                    return ErrSavePLCInfo;
                case ErrCodeEnum.SaveLadNodes:
                    return ErrSaveLadNodes;
                case ErrCodeEnum.SaveConfigData:
                    return ErrSaveConfigData;
                case ErrCodeEnum.SaveRegComment:
                    return ErrSaveRegComment;
                case ErrCodeEnum.SaveFreeMoniList:
                    return ErrSaveFreeMoniList;
                case ErrCodeEnum.SaveLadDataExtend:
                    return ErrSaveLadDataExtend;
                case ErrCodeEnum.SaveOnlyDownload:
                    return ErrSaveOnlyDownload;
                case ErrCodeEnum.SavePrjInfo:
                    return ErrSavePrjInfo;
                case ErrCodeEnum.SaveBackup:
                    return ErrSaveBackup;
                case ErrCodeEnum.SaveConfigBlcok:
                    return ErrSaveConfigBlcok;
                case ErrCodeEnum.SaveSequenceBlcok:
                    return ErrSaveSequenceBlcok;
                case ErrCodeEnum.OpenPLCInfo:
                    return ErrOpenPLCInfo;
                case ErrCodeEnum.OpenLadNodes:
                    return ErrOpenLadNodes;
                case ErrCodeEnum.OpenConfigData:
                    return ErrOpenConfigData;
                case ErrCodeEnum.OpenRegComment:
                    return ErrOpenRegComment;
                case ErrCodeEnum.OpenFreeMoniList:
                    return ErrOpenFreeMoniList;
                case ErrCodeEnum.OpenLadDataExtend:
                    return ErrOpenLadDataExtend;
                case ErrCodeEnum.OpenPrjInfo:
                    return ErrOpenPrjInfo;
                case ErrCodeEnum.OpenOldXCPFile:
                    return ErrOpenOldXCPFile;
                case ErrCodeEnum.OpenConfigBlcok:
                    return ErrOpenConfigBlcok;
                case ErrCodeEnum.OpenSequenceBlcok:
                    return ErrOpenSequenceBlcok;
                case ErrCodeEnum.FileFormatNew:
                    // Builds a three-line message: the base text, a space and CRLF, then "This
                    // File Version:" with XCPProject.CurFileVersion, then CRLF and "Support File
                    // Version:" with the literal 1.7. If CurFileVersion renders as 1.9, the last
                    // two lines read "This File Version:1.9" and "Support File Version:1.7". The
                    // double 1.7 is formatted with the thread's CurrentCulture, not the
                    // CurrentUICulture set by SetNationFromRegedit. A culture that uses a comma
                    // decimal separator would print "1,7".
                    return ErrFileFormatNew + " \r\n" + "This File Version:" + XCPProject.CurFileVersion + "\r\n" + "Support File Version:" + 1.7;
                case ErrCodeEnum.FileNoCompatible:
                    return ErrFileNoCompatible;
                case ErrCodeEnum.FileFormatOld:
                    return ErrFileFormatOld;
                case ErrCodeEnum.CfgFileFormatNew:
                    return ErrCfgFileFormatNew;
                case ErrCodeEnum.CfgFileFormatOld:
                    return ErrCfgFileFormatOld;
                case ErrCodeEnum.OpenXCPConfigFile:
                    return ErrOpenXCPConfigFile;
                #endregion
                #region 网络操作
                case ErrCodeEnum.OpenIPDevices:
                    return ErrOpenIPDevices;
                case ErrCodeEnum.UDPTimeout:
                    return ErrUDPTimeout;
                case ErrCodeEnum.UDPBroadcast:
                    return ErrUDPBroadcast;
                case ErrCodeEnum.RemoteHostClose:
                    return ErrRemoteHostClose;
                case ErrCodeEnum.LoginServer1:
                    return ErrLoginServer1;
                case ErrCodeEnum.LoginServer2:
                    return ErrLoginServer2;
                case ErrCodeEnum.RegisterNetworkType:
                    return ErrRegisterNetworkType;
                case ErrCodeEnum.GetDeviceInfoFromServer:
                    return ErrGetDeviceInfoFromServer;
                case ErrCodeEnum.TransmitCmd:
                    return ErrTransmitCmd;
                case ErrCodeEnum.HeartCmdToServer:
                    return ErrHeartCmdToServer;
                case ErrCodeEnum.PunchHole:
                    return ErrPunchHole;
                case ErrCodeEnum.NATTraversing:
                    return ErrNATTraversing;
                case ErrCodeEnum.ConnectGPRS:
                    return ErrConnectGPRS;
                case ErrCodeEnum.DisconnectGPRS:
                    return ErrDisconnectGPRS;
                case ErrCodeEnum.GetNextServerInfo:
                    return ErrGetNextServerInfo;
                case ErrCodeEnum.WakeUp:
                    return ErrWakeUp;
                #endregion
                case ErrCodeEnum.NotSupportFuncB:
                    return ErrNotSupportFuncB;
                case ErrCodeEnum.FuncBCompile:
                    return ErrFuncBCompile;
                case ErrCodeEnum.FuncBLink:
                    return ErrFuncBLink;
                case ErrCodeEnum.NotSupportSBlock:
                    return ErrNotSupportSBlock;
                case ErrCodeEnum.NotSupportModel:
                    // This is the one case that reads through LangApp, so its text comes from
                    // LangManager's "APP"/"UnsupportModel" entry at call time rather than from a
                    // static member of this class.
                    return LangApp.UnsupportModel;
                case ErrCodeEnum.Expand_Collapse:
                    return ErrExpand_Collapse;
                default:
                    // Catch-all for any value without a case. ErrString therefore never throws for
                    // an unknown code, but such a code shows only the generic ErrStrNotDefine text
                    // until a case is added.
                    return ErrStrNotDefine;
            }
        }

        //初始化语言
        private static bool initString()
        {
            return true;
        }
        /// <summary>
        /// Reads AppConfig.Language and uses its first two letters, lowercased, to choose the
        /// thread's UI culture. zh maps to "zh-CHS", de to "de" and pt to "pt", and every other
        /// prefix maps to "en". An empty setting leaves the culture as it was. Any exception is
        /// swallowed, and Nation is set from the thread's culture in every case. Only the calling
        /// thread's CurrentUICulture changes, so this must run on the thread whose UI should be
        /// localized.
        /// </summary>
        public static void SetNationFromRegedit()
        {
            try
            {
                // The language comes from the app configuration value. Nothing is read from the
                // registry in this method.
                string locale = AppConfig.Language;
                // An empty setting skips the culture change, but the finally block still runs.
                // Nation then takes the culture the thread already had.
                if (locale != "")
                {
                    // For "zh-CN" this gives "zh", and for "DE-de" it gives "de" because of
                    // ToLower. For "fr-FR" it gives "fr", which falls to "en". A one-character
                    // setting makes Substring throw ArgumentOutOfRangeException. A null setting
                    // passes the != "" test and throws NullReferenceException here. Both end in
                    // the catch with the culture unchanged.
                    string lang = locale.Substring(0, 2).ToLower();
                    if (lang == "zh")
                    {
                        // "zh-CHS" is the older .NET neutral name for Simplified Chinese. If the
                        // runtime does not recognize a culture name, the CultureInfo constructor
                        // throws CultureNotFoundException. Control then goes to the catch and the
                        // thread keeps its previous culture.
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CHS");
                    }
                    else if (lang == "de")
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de");
                    }
                    else if (lang == "pt")//葡萄牙文
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pt");
                    }
                    else
                    {
                        // Any two-letter prefix other than zh, de or pt selects English, so an
                        // unknown language setting falls back to English instead of keeping the
                        // system culture.
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                    }
                }
            }
            catch
            {
                //异常只是因为部分系统不支持
            }
            finally
            {
                // The finally block runs after success, after an empty setting and after a caught
                // exception. Nation therefore always holds the thread's real UI culture name, such
                // as "zh-CHS", "de" or "en", or the earlier culture when nothing was changed.
                // Nation gets the full culture name and not just the two-letter prefix taken from
                // the setting.
                Nation = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();
            }
        }


        //初始化语言库
        private static bool InitLanguage()
        {
            // The INI file at IniFilePath is read with Encoding.Default, which is the system ANSI
            // code page on .NET Framework and UTF-8 on .NET Core and later. The file's bytes must
            // match that encoding or its text will be decoded wrongly. IniOpt is replaced before
            // LangManager.Init runs, so anything Init reads through IniOpt sees this new instance.
            IniOpt = new IniClass(IniFilePath, Encoding.Default);
            // Loads the language library that the LangAppStruct properties and the NotSupportModel
            // case read through LangManager.IniString.
            LangManager.Init();
            // Always returns true once both calls finish. A failure in the IniClass constructor or
            // in LangManager.Init comes out as an exception rather than a false result, so callers
            // cannot rely on the return value to detect errors.
            return true;
        }
        #endregion

    }
}
