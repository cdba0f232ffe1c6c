/*
 * Holds the application's localized text in one static class. Groups of text sit in public static
 * fields, and single error messages are read from a language INI file on first use and then kept
 * in memory. Every lookup goes through IniOpt.ReadLangStrValue with a section and a key. ReadLang
 * fills a string that the caller owns, passed by reference, while each ErrStr property fills its
 * own private backing field. The Nation property sets the current language code and calls
 * InitLanguage. IniFilePath decides which Language.Ini to use: the language folder first, then a
 * folder named after the nation, and then an English folder.
 */
using System;

namespace PeltaRo.XCPApp.Common
{
	/// <summary>
	/// 已移除全局变量，使用静态变量替代原先的全局变量。
	/// 原先存储在语言文件中的字符串现在统一存储在结构体中。
	/// 仍然保留原先的使用方式。
	/// </summary>
	public static partial class MultiLanguage
	{
		/// <summary>
		/// App字符
		/// </summary>
		public static LangAppStruct LangApp;
		/// <summary>
		/// 公共字符
		/// </summary>
		public static LangCommonStruct LangCommon;
		/// <summary>
		/// 工具字符
		/// </summary>
		public static LangUtilityStruct LangUtility;
		/// <summary>
		/// Modbus字符
		/// </summary>
		public static LangModbusStruct LangModbus;
		/// <summary>
		/// PLCComms字符
		/// </summary>
		public static LangPLCCommsStruct LangPLCComms;
		/// <summary>
		/// FuncBlockLst字符：以后不推荐使用该变量
		/// </summary>
		public static LangFuncBlockLstStruct LangFuncBlockLst;
		/// <summary>
		/// Lad字符
		/// </summary>
		public static LangLadStruct LangLad;
		/// <summary>
		/// LadNode字符
		/// </summary>
		public static LangLadNodeStruct LangLadNode;
		/// <summary>
		/// PLC字符
		/// </summary>
		public static LangPLCStruct LangPLC;
		/// <summary>
		/// RegMoni字符
		/// </summary>
		public static LangRegMoniStruct LangRegMoni;
		/// <summary>
		/// TBOXDev字符
		/// </summary>
		public static LangTBOXDevStruct LangTBOXDev;
		/// <summary>
		/// XCPProject字符
		/// </summary>
		public static LangXCPProjectStruct LangXCPProject;
		/// <summary>
		/// SBlock字符
		/// </summary>
		public static LangSBlockStruct LangSBlock;
		/// <summary>
		/// 配置CAN界面字符
		/// </summary>
		public static LangConfigCANFormStruct LangConfigCANForm;
		/// <summary>
		/// 配置保持型寄存器界面字符
		/// </summary>
		public static LangConfigHoldMemFormStruct LangConfigHoldMemForm;
		/// <summary>
		/// 配置PLC模块界面字符
		/// </summary>
		public static LangConfigPLCModuleFormStruct LangConfigPLCModuleForm;
		/// <summary>
		/// 配置PLC串口界面字符
		/// </summary>
		public static LangConfigPLCSerialFormStruct LangConfigPLCSerialForm;
		/// <summary>
		/// 配置密码界面字符
		/// </summary>
		public static LangConfigPswFormStruct LangConfigPswForm;
		/// <summary>
		/// PLC配置基类界面字符
		/// </summary>
		public static LangPLCConfigBaseFormStruct LangPLCConfigBaseForm;
		/// <summary>
		/// 设置COM端口界面字符
		/// </summary>
		public static LangSetComPortFormStruct LangSetComPortForm;
		/// <summary>
		/// 错误信息界面字符
		/// </summary>
		public static LangErrInfoFormStruct LangErrInfoForm;
		/// <summary>
		/// PLC信息基类界面字符
		/// </summary>
		public static LangPLCInfoBaseFormStruct LangPLCInfoBaseForm;
		/// <summary>
		/// PLC模块信息界面字符
		/// </summary>
		public static LangPLCModuleInfoFormStruct LangPLCModuleInfoForm;
		/// <summary>
		/// 自由监控界面字符
		/// </summary>
		public static LangFreeMonitorFormStruct LangFreeMonitorForm;
		/// <summary>
		/// 指令块界面字符
		/// </summary>
		public static LangFuncBlockFormStruct LangFuncBlockForm;
		/// <summary>
		/// 初始寄存器值界面字符
		/// </summary>
		public static LangInitRegValFormStruct LangInitRegValForm;
		/// <summary>
		/// 梯形图界面字符
		/// </summary>
		public static LangLadFormStruct LangLadForm;
		/// <summary>
		/// 树结构界面字符
		/// </summary>
		public static LangPrjTreeFormStruct LangPrjTreeForm;
		/// <summary>
		/// 寄存器批注界面字符
		/// </summary>
		public static LangRegCommentFormStruct LangRegCommentForm;
		/// <summary>
		/// 寄存器监控界面字符
		/// </summary>
		public static LangRegMonitorFormStruct LangRegMonitorForm;
		/// <summary>
		/// 设置PLC批注界面字符
		/// </summary>
		public static LangSetPLCCommentFormStruct LangSetPLCCommentForm;
		/// <summary>
		/// 使用过的寄存器界面字符
		/// </summary>
		public static LangUsedRegFormStruct LangUsedRegForm;
		/// <summary>
		/// 关于界面字符
		/// </summary>
		public static LangAboutFormStruct LangAboutForm;
		/// <summary>
		/// 编辑自由监控界面字符
		/// </summary>
		public static LangEditFreeMoniFormStruct LangEditFreeMoniForm;
		/// <summary>
		/// 编辑指令块界面字符
		/// </summary>
		public static LangEditFuncBlockInfoFormStruct LangEditFuncBlockInfoForm;
		/// <summary>
		/// 初始寄存器范围值界面字符
		/// </summary>
		public static LangEditInitRegRangeFormStruct LangEditInitRegRangeForm;
		/// <summary>
		/// 编辑IP地址界面字符
		/// </summary>
		public static LangEditIPDeviceFormStruct LangEditIPDeviceForm;
		/// <summary>
		/// 编辑操作数界面字符
		/// </summary>
		public static LangEditOperandValFormStruct LangEditOperandValForm;
		/// <summary>
		/// 强置停止PLC界面字符
		/// </summary>
		public static LangForceStopPLCFormStruct LangForceStopPLCForm;
		/// <summary>
		/// 主界面字符
		/// </summary>
		public static LangMainFormStruct LangMainForm;
		/// <summary>
		/// 进度条界面字符
		/// </summary>
		public static LangProgressFormStruct LangProgressForm;
		/// <summary>
		/// 查找替换界面字符
		/// </summary>
		public static LangSearchReplaceFromStruct LangSearchReplaceFrom;
		/// <summary>
		/// 选择通信方式界面字符
		/// </summary>
		public static LangSelCommModeFormStruct LangSelCommModeForm;
		/// <summary>
		/// 串口选择界面字符
		/// </summary>
		public static LangSerialSelFormStruct LangSerialSelForm;
		/// <summary>
		/// TCP串口选择界面字符
		/// </summary>
		public static LangTCP_IPFormStruct LangTCP_IPForm;
		/// <summary>
		/// 梯形图指令配置字符
		/// </summary>
		public static LangInstructionConfigStruct LangInstructionConfig;
		/// <summary>
		/// 老脉冲SR界面字符
		/// </summary>
		public static LangPLSRFormStruct LangPLSRForm;
		/// <summary>
		/// 脉冲SR配置字符
		/// </summary>
		public static LangHCNT24FormStruct LangHCNT24Form;
		/// <summary>
		/// PLSR脉冲配置界面字符
		/// </summary>
		public static LangPLSRConfigFormStruct LangPLSRConfigForm;
		/// <summary>
		/// 新脉冲配置界面字符
		/// </summary>
		public static LangNewPulseFormStruct LangNewPulseConfigForm;
		/// <summary>
		/// PID配置界面字符
		/// </summary>
		public static LangPIDConfigFormStruct LangPIDConfigForm;
		/// <summary>
		/// 扩展板诊断界面字符
		/// </summary>
		public static LangBDInfoFormStruct LangBDInfoForm;
		/// <summary>
		/// 通信界面字符
		/// </summary>
		public static LangT_COMMFormStruct LangT_COMMForm;
		/// <summary>
		/// 梯形图指令帮助
		/// </summary>
		public static LangInstHelpStruct LangInstHelp;

		/// <summary>
		/// Reader shared by ReadLang and by every ErrStr property. It starts as null, and each
		/// lookup calls ReadLangStrValue on it directly, so it must be assigned before the first
		/// lookup or that call throws NullReferenceException.
		/// </summary>
		private static PeltaRo.XCPApp.Common.IniClass IniOpt = null;

		/// <summary>
		/// 语言文本
		/// </summary>
		/// <param name="Section">文本部分</param>
		/// <param name="Key">键名</param>
		/// <param name="Lang">语言文本</param>
		/// <returns>非空文本，空则尝试重新读取语言文件</returns>
		public static string ReadLang(string Section, string Key, ref string Lang)
		{
			// Both null and "" count as not loaded, so a key whose text came back empty is asked
			// for again on the next call. The ErrStr properties differ here: they only read again
			// on null. The result is written through ref into the caller's own variable, and that
			// variable is the cache. For example, passing a field that holds "" reads Section/Key
			// once and leaves the text in that field.
			if (Lang == null || Lang == "") { Lang = IniOpt.ReadLangStrValue(Section, Key); }
			// Returns the same value now held in Lang. A non-empty value passes straight through
			// with no file access, so the caller can use either the return value or its own
			// variable.
			return Lang;
		}

		#region "1.1.9 MultiLanguage模块变量"
		/// <summary>
		/// Backing fields for the error messages. Null here means the text has not been read yet,
		/// and the matching property replaces it with the value from the Error section of the
		/// language file on first access. The fields are private, so only code inside MultiLanguage
		/// can set one back to null to force a fresh read.
		/// </summary>
		private static string _ErrStrNotDefine = null;
		private static string _ErrStrNull = null;
		private static string _ErrStrNoInst = null;
		private static string _ErrStrInstPosErr = null;
		private static string _ErrStrConstantKNotMatch = null;
		private static string _ErrStrInstErr = null;
		private static string _ErrStrLackOp = null;
		private static string _ErrStrOpWithoutVal = null;
		private static string _ErrStrOpTypeErr = null;
		private static string _ErrStrUnwantedOp = null;
		private static string _ErrStrNumberLenErr = null;
		private static string _ErrStrInstStringLenErr = null;
		private static string _ErrStrOver5Op = null;
		private static string _ErrStrOffTypeErr = null;
		private static string _ErrStrOffRangeOver = null;
		private static string _ErrStrOp1Op2TypeNotSame = null;
		private static string _ErrStrOp1BigThanOp2 = null;
		private static string _ErrStrBitOfRegRangeOver = null;
		private static string _ErrStrOpValErr = null;
		private static string _ErrStrBorHOpOver = null;
		private static string _ErrStrLRBrackMatchErr = null;
		private static string _ErrStrLBrackOverOne = null;
		private static string _ErrStrRBrackOverOne = null;
		private static string _ErrStrDotOverOne = null;
		private static string _ErrStrOpStringLenErr = null;
		private static string _ErrStrOpNumErr = null;
		private static string _ErrStrBitOpErr = null;
		private static string _ErrStrOpBanConstant = null;
		private static string _ErrStrOpBan32Constant = null;
		private static string _ErrStrOpBanLabel = null;
		private static string _ErrStrEleNotExist = null;
		private static string _ErrStrOffNumTypeErr = null;
		private static string _ErrStrBitRangeErr = null;
		private static string _ErrStrFirstLetterErr = null;
		private static string _ErrStrBeforeLBracketHasLBracket = null;
		private static string _ErrStrBeforeLBracketHasRBracket = null;
		private static string _ErrStrBeforeLBracketHasDot = null;
		private static string _ErrStrBeforeLBracketWantRBracket = null;
		private static string _ErrStrBeforeRBracketHasRBracket = null;
		private static string _ErrStrBeforeRBracketHasDot = null;
		private static string _ErrStrAfterRBracketHasOther = null;
		private static string _ErrStrWordbyBitHasDot = null;
		private static string _ErrStrAfterRBracketDotOrNone = null;
		private static string _ErrStrOpTypeBanLabel = null;
		private static string _ErrStrOpTypeBanILabel = null;
		private static string _ErrStrOpTypeBanPLabel = null;
		private static string _ErrStrPLabelNumErr = null;
		private static string _ErrStrPLabelRangeOver = null;
		private static string _ErrStrILabelLenErr = null;
		private static string _ErrStrILabelNumErr = null;
		private static string _ErrStrILabelSecondRangeOver = null;
		private static string _ErrStrILabelFirstRangeOver = null;
		private static string _ErrStrNoRangeNotMatchOpType = null;
		private static string _ErrStrEleOpSignErr = null;
		private static string _ErrStrNotSupportBitEleType = null;
		private static string _ErrStrNotSupportWordEleType = null;
		private static string _ErrStrNotSupportOffBitEleType = null;
		private static string _ErrStrNotSupportOffWordEleType = null;
		private static string _ErrStrNotSupportBitOfWord = null;
		private static string _ErrStrNotSupportWordCombyBit = null;
		private static string _ErrStrNotSupportBitOfOffWord = null;
		private static string _ErrStrNotSupportWordCombyOffBit = null;
		private static string _ErrStrBitNumErr = null;
		private static string _ErrStrDotMoreThanOne = null;
		private static string _ErrStrBracketNotMatch = null;
		private static string _ErrStrNotSupportOpType = null;
		private static string _ErrStrConstantRangeOver = null;
		private static string _ErrStrOffAfterRBracketHasOther = null;
		private static string _ErrStrOffAfterRBracketNotDot = null;
		private static string _ErrStrEleTypeNotMatch = null;
		private static string _ErrStrEleSpecErr = null;
		private static string _ErrStrOffOverSpecRange = null;
		private static string _ErrStrEleNoNumber = null;
		private static string _ErrStrOffNoNumber = null;
		private static string _ErrStrNumOverSpecRange = null;
		private static string _ErrStrUnknowErr = null;
		private static string _ErrStrConstantNoNum = null;
		private static string _ErrStrInterFileDestroy = null;
		private static string _ErrStrAddrFileOpenFail = null;
		private static string _ErrStrAddrGreatNum = null;
		private static string _ErrStrExtAddrGreatNum = null;
		private static string _ErrStrFunAddrGreatArrNum = null;
		private static string _ErrStrFunAddrGreat100 = null;
		private static string _ErrStrTTableNoInstCode = null;
		private static string _ErrStrParamGreatTotal = null;
		private static string _ErrStrNotExistLabel = null;
		private static string _ErrStrXYNotOctLetter = null;
		private static string _ErrStrUserCodeOverFlow = null;
		private static string _ErrStrNoInstTempl = null;
		private static string _ErrStrNoIndirectFuncAddr = null;
		private static string _ErrStrReadIniFile = null;
		private static string _ErrStrInstTempl = null;
		private static string _ErrStrNoFuncAddr = null;
		private static string _ErrStrNoDirectAddr = null;
		private static string _ErrStrCantOpenInterFile = null;
		private static string _ErrStrCantOpenConfigFile = null;
		private static string _ErrStrCantOpenTerFile = null;
		private static string _ErrStrCantOpenProjFile = null;
		private static string _ErrStrInteruptSign = null;
		private static string _ErrStrSTLFollowEnd = null;
		private static string _ErrStrCantOpenInteruptFile = null;
		private static string _ErrStrNoMatchForNext = null;
		private static string _ErrStrCantUseSpec = null;
		private static string _ErrStrNoMatchSTL_STLE = null;
		private static string _ErrStrForNextOverFlow = null;
		private static string _ErrStrSTL_STLEOverFlow = null;
		private static string _ErrStrCantSupportInterVer = null;
		private static string _ErrStrSpecFunc = null;
		private static string _ErrStrModelNoSupportFunc = null;
		private static string _ErrStrModelNoReg = null;
		private static string _ErrStrInstLong = null;
		private static string _ErrStrRowNodesLarge12 = null;
		private static string _ErrStrOpenFileFailure = null;
		private static string _ErrStrNotConnectWithRightMasterLine = null;
		private static string _ErrStrNodeErr = null;
		private static string _ErrStrMC_Over = null;
		private static string _ErrStrVerticalLineInCompareNode = null;
		private static string _ErrStrLeftNotConnect = null;
		private static string _ErrStrRightNotConnect = null;
		private static string _ErrStrLeftMidNotConnect = null;
		private static string _ErrStrLeftBottomNotConnect = null;
		private static string _ErrStrSelfConnect = null;
		private static string _ErrStrFlowPending = null;
		private static string _ErrStrFlowCanNotSure = null;
		private static string _ErrStrTop2NodeNotComplete = null;
		private static string _ErrStrTop3NodeNotComplete = null;
		private static string _ErrStrMidShouldNotAppear = null;
		private static string _ErrStrBottomShouldNotAppear = null;
		private static string _ErrStrFrameShouldNotAppear = null;
		private static string _ErrStrLeftIsML = null;
		private static string _ErrStrLeftMidIsML = null;
		private static string _ErrStrLeftBottomIsML = null;
		private static string _ErrStrNodeAlone = null;
		private static string _ErrStrLinkLogicError = null;
		private static string _ErrStrMCSLarger10 = null;
		private static string _ErrStrMCRLargerMCS = null;
		private static string _ErrStrERR_SINGLECOUNT_ConflictResources = null;
		private static string _ErrStrERR_DOUBLECOUNT_ConflictResources = null;
		private static string _ErrStrERR_ABCOUNT_ConflictResources = null;
		private static string _ErrStrERR_HTMR_ConflictResources = null;
		private static string _ErrStrERR_PLSR_ConflictResources = null;
		private static string _ErrStrERR_DRVI_ConflictResources = null;
		private static string _ErrStrERR_DRVA_ConflictResources = null;
		private static string _ErrStrERR_PLSY_ConflictResources = null;
		private static string _ErrStrERR_MPLSR_ConflictResources = null;
		private static string _ErrStrERR_PLSA_ConflictResources = null;
		private static string _ErrStrERR_MPLSRY_ConflictResources = null;
		private static string _ErrStrERR_PLSF_ConflictResources = null;
		private static string _ErrStrERR_ZRN_ConflictResources = null;
		private static string _ErrStrERR_PWM_ConflictResources = null;
		private static string _ErrStrERR_FRQM_ConflictResources = null;
		private static string _ErrStrERR_SequenceFPGAPulse_ConflictResources = null;
		private static string _ErrStrERR_Gram_HSC24_Unsupport = null;
		private static string _ErrStrERR_FOLLOW_ConflictResources = null;
		private static string _ErrStrERR_PTF_ConflictResources = null;
		private static string _ErrStrERR_DSZR_ConflictResources = null;
		private static string _ErrStrERR_PTO_K1_ConflictResources = null;
		private static string _ErrStrERR_ExternInt_ConflictResources = null;
		private static string _ErrStrERR_PLSAY_ConflictResources = null;
		private static string _ErrStrERR_PTOA_ConflictResources = null;
		private static string _ErrStrERR_PTO_K2_ConflictResources = null;
		private static string _ErrStrERR_DSPLSR_ConflictResources = null;
		private static string _ErrStrERR_DSPLSA_ConflictResources = null;
		private static string _ErrStrERR_MotionCnotrol_ConflictResources = null;
		private static string _ErrStrERR_BDAndPulsePort_ConflictResources = null;
		private static string _ErrStrUnsupportERR_HSC_SETCD = null;
		private static string _ErrStrUnsupportERR_HSCR = null;
		private static string _ErrStrUnsupportERR_MOV_HSC = null;
		private static string _ErrStrUnsupportERR_HCNT = null;
		private static string _ErrStrUnsupportERR_HCNT24 = null;
		private static string _ErrStrUnsupportERR_STR = null;
		private static string _ErrStrUnsupportERR_STRR = null;
		private static string _ErrStrUnsupportERR_STRS = null;
		private static string _ErrStrUnsupportERR_PLSR = null;
		private static string _ErrStrUnsupportERR_DRVI = null;
		private static string _ErrStrUnsupportERR_DRVA = null;
		private static string _ErrStrUnsupportERR_PLSY = null;
		private static string _ErrStrUnsupportERR_MPLSR = null;
		private static string _ErrStrUnsupportERR_PLSA = null;
		private static string _ErrStrUnsupportERR_PLSAY = null;
		private static string _ErrStrUnsupportERR_MPLSRY = null;
		private static string _ErrStrUnsupportERR_PLSF = null;
		private static string _ErrStrUnsupportERR_ZRN = null;
		private static string _ErrStrUnsupportERR_PWM = null;
		private static string _ErrStrUnsupportERR_FRQM = null;
		private static string _ErrStrUnsupportERR_FOLLOW = null;
		private static string _ErrStrUnsupportERR_PTO_K1 = null;
		private static string _ErrStrUnsupportERR_PTOA_K1 = null;
		private static string _ErrStrUnsupportERR_PTO_K2 = null;
		private static string _ErrStrUnsupportERR_PTF = null;
		private static string _ErrStrUnsupportERR_DSZR = null;
		private static string _ErrStrUnsupportERR_DSPLSR = null;
		private static string _ErrStrUnsupportERR_DSMPLSR = null;
		private static string _ErrStrUnsupportERR_DSMPLSRY = null;
		private static string _ErrStrUnsupportERR_DSPLSA = null;
		private static string _ErrStrUnsupportERR_DSMPLSA = null;
		private static string _ErrStrUnsupportERR_DSMPLSAY = null;
		private static string _ErrStrApp_Copy = null;
		private static string _ErrStrApp_Paste = null;
		private static string _Err_App_File_Folder = null;
		private static string _ErrClipBoard = null;
		private static string _ErrFileReadWrite = null;
		private static string _Err_ComPort_Timeout = null;
		private static string _ErrComPort_OpenError = null;
		private static string _ErrComPort_HasOpened = null;
		private static string _ErrComPort_NotExist = null;
		private static string _ErrCommFast = null;
		private static string _ErrModBus_CRC = null;
		private static string _ErrModBus_DeviceAddr = null;
		private static string _ErrModBus_FuncCode = null;
		private static string _ErrModBus_RegAddr = null;
		private static string _ErrModBus_RegData = null;
		private static string _ErrModBus_FlashWrite = null;
		private static string _ErrModBus_ReadReg = null;
		private static string _ErrModBus_WriteReg = null;
		private static string _ErrModBus_ReadFile = null;
		private static string _ErrModBus_WirteFile = null;
		private static string _ErrModBus_Undefined = null;
		private static string _ErrModBus_FileNum = null;
		private static string _ErrModBus_RecordNum = null;
		private static string _ErrRegInit = null;
		private static string _ErrPLCRun = null;
		private static string _ErrPLCStop = null;
		private static string _ErrPLCDownloadOnline = null;
		private static string _ErrModel_Serial = null;
		private static string _ErrFWSysVersion = null;
		private static string _ErrSoftSysVersion = null;
		private static string _ErrFWSerialVersion = null;
		private static string _ErrSoftSerialVersion = null;
		private static string _ErrWriteFlashValidate = null;
		private static string _ErrAllLadNodesCheck = null;
		private static string _ErrAllInstListCheck = null;
		private static string _ErrLadToInternal = null;
		private static string _ErrLockPsw = null;
		private static string _ErrUnLockPsw = null;
		private static string _ErrGramCheck = null;
		private static string _ErrInternalCodeNull = null;
		private static string _ErrSaveInternalCode = null;
		private static string _ErrTGCountMax = null;
		private static string _ErrRowCountMax = null;
		private static string _ErrInternalToFlowCode = null;
		private static string _ErrCreateProjectHead = null;
		private static string _ErrCreateExeCode = null;
		private static string _ErrCreateTGFile = null;
		private static string _ErrUserSpace = null;
		private static string _ErrCancel = null;
		private static string _ErrRegMoni = null;
		private static string _ErrSavePLCInfo = null;
		private static string _ErrSaveLadNodes = null;
		private static string _ErrSaveConfigData = null;
		private static string _ErrSaveRegComment = null;
		private static string _ErrSaveFreeMoniList = null;
		private static string _ErrSaveLadDataExtend = null;
		private static string _ErrSaveOnlyDownload = null;
		private static string _ErrOpenPLCInfo = null;
		private static string _ErrOpenLadNodes = null;
		private static string _ErrOpenConfigData = null;
		private static string _ErrOpenRegComment = null;
		private static string _ErrOpenFreeMoniList = null;
		private static string _ErrOpenLadDataExtend = null;
		private static string _ErrFileNoCompatible = null;
		private static string _ErrFileFormatOld = null;
		private static string _ErrFileFormatNew = null;
		private static string _ErrCfgFileFormatOld = null;
		private static string _ErrCfgFileFormatNew = null;
		private static string _ErrSavePrjInfo = null;
		private static string _ErrSaveBackup = null;
		private static string _ErrSaveConfigBlcok = null;
		private static string _ErrSaveSequenceBlcok = null;
		private static string _ErrOpenPrjInfo = null;
		private static string _ErrOpenXCPConfigFile = null;
		private static string _ErrOpenIPDevices = null;
		private static string _ErrOpenOldXCPFile = null;
		private static string _ErrOpenConfigBlcok = null;
		private static string _ErrOpenSequenceBlcok = null;
		private static string _ErrUDPTimeout = null;
		private static string _ErrUDPBroadcast = null;
		private static string _ErrRemoteHostClose = null;
		private static string _ErrLoginServer1 = null;
		private static string _ErrLoginServer2 = null;
		private static string _ErrRegisterNetworkType = null;
		private static string _ErrGetDeviceInfoFromServer = null;
		private static string _ErrTransmitCmd = null;
		private static string _ErrHeartCmdToServer = null;
		private static string _ErrPunchHole = null;
		private static string _ErrNATTraversing = null;
		private static string _ErrConnectGPRS = null;
		private static string _ErrDisconnectGPRS = null;
		private static string _ErrGetNextServerInfo = null;
		private static string _ErrWakeUp = null;
		private static string _ErrNotSupportFuncB = null;
		private static string _ErrFuncBCompile = null;
		private static string _ErrFuncBLink = null;
		private static string _ErrNotSupportSBlock = null;
		private static string _ErrExpand_Collapse = null;
		private static string _ErrCantFindBlock = null;
		#endregion
		#region "1.1.9 MultiLanguage模块属性--如果不存在，则定义并读取信息；否则直接返回"
		/// <summary>
		/// Every property in this region follows the same pattern. The first read takes the text
		/// from section "Error", using a key identical to the property name, and stores it in the
		/// private field. Later reads return the stored string without touching the file.
		/// </summary>
		public static string ErrStrNotDefine
		{
			get
			{
				// Only null triggers a read. If ReadLangStrValue returns an empty string, that
				// empty text is kept and returned from then on. If it returns null, the field
				// stays null and the next access tries the file again.
				if (_ErrStrNotDefine == null)
				{
					// Section and key are literal strings, so renaming the property does not
					// change which INI entry is read. The key has to be edited separately to match
					// the language file.
					_ErrStrNotDefine = IniOpt.ReadLangStrValue("Error", "ErrStrNotDefine");
				}
				return _ErrStrNotDefine;
			}
		}
		/// <summary>
		/// Loads once, the same way as ErrStrNotDefine. The section is "Error" for every property
		/// in this region, so all of these messages must sit under that one section in
		/// Language.Ini.
		/// </summary>
		public static string ErrStrNull
		{
			get
			{
				if (_ErrStrNull == null)
				{
					_ErrStrNull = IniOpt.ReadLangStrValue("Error", "ErrStrNull");
				}
				return _ErrStrNull;
			}
		}
		/// <summary>
		/// After the first call, each read is only a field load and a null comparison. Once loaded,
		/// the property can be read repeatedly, for example inside a loop, without more INI access.
		/// </summary>
		public static string ErrStrNoInst
		{
			get
			{
				if (_ErrStrNoInst == null)
				{
					_ErrStrNoInst = IniOpt.ReadLangStrValue("Error", "ErrStrNoInst");
				}
				return _ErrStrNoInst;
			}
		}
		public static string ErrStrInstPosErr
		{
			get
			{
				if (_ErrStrInstPosErr == null)
				{
					_ErrStrInstPosErr = IniOpt.ReadLangStrValue("Error", "ErrStrInstPosErr");
				}
				return _ErrStrInstPosErr;
			}
		}
		public static string ErrStrConstantKNotMatch
		{
			get
			{
				if (_ErrStrConstantKNotMatch == null)
				{
					// Worked case: the first read of ErrStrConstantKNotMatch finds the field null
					// and calls ReadLangStrValue("Error", "ErrStrConstantKNotMatch") once. A
					// second read finds the field non-null and returns the same string with no
					// second lookup.
					_ErrStrConstantKNotMatch = IniOpt.ReadLangStrValue("Error", "ErrStrConstantKNotMatch");
				}
				return _ErrStrConstantKNotMatch;
			}
		}
		public static string ErrStrInstErr
		{
			get
			{
				if (_ErrStrInstErr == null)
				{
					_ErrStrInstErr = IniOpt.ReadLangStrValue("Error", "ErrStrInstErr");
				}
				return _ErrStrInstErr;
			}
		}
		public static string ErrStrLackOp
		{
			get
			{
				if (_ErrStrLackOp == null)
				{
					_ErrStrLackOp = IniOpt.ReadLangStrValue("Error", "ErrStrLackOp");
				}
				return _ErrStrLackOp;
			}
		}
		public static string ErrStrOpWithoutVal
		{
			get
			{
				if (_ErrStrOpWithoutVal == null)
				{
					_ErrStrOpWithoutVal = IniOpt.ReadLangStrValue("Error", "ErrStrOpWithoutVal");
				}
				return _ErrStrOpWithoutVal;
			}
		}
		public static string ErrStrOpTypeErr
		{
			get
			{
				if (_ErrStrOpTypeErr == null)
				{
					_ErrStrOpTypeErr = IniOpt.ReadLangStrValue("Error", "ErrStrOpTypeErr");
				}
				return _ErrStrOpTypeErr;
			}
		}
		public static string ErrStrUnwantedOp
		{
			get
			{
				if (_ErrStrUnwantedOp == null)
				{
					_ErrStrUnwantedOp = IniOpt.ReadLangStrValue("Error", "ErrStrUnwantedOp");
				}
				return _ErrStrUnwantedOp;
			}
		}
		public static string ErrStrNumberLenErr
		{
			get
			{
				if (_ErrStrNumberLenErr == null)
				{
					_ErrStrNumberLenErr = IniOpt.ReadLangStrValue("Error", "ErrStrNumberLenErr");
				}
				return _ErrStrNumberLenErr;
			}
		}
		public static string ErrStrInstStringLenErr
		{
			get
			{
				if (_ErrStrInstStringLenErr == null)
				{
					_ErrStrInstStringLenErr = IniOpt.ReadLangStrValue("Error", "ErrStrInstStringLenErr");
				}
				return _ErrStrInstStringLenErr;
			}
		}
		/// <summary>
		/// There is only a getter, so code outside the class can read the text but cannot replace
		/// it. Changing the message means changing the language file and clearing the backing field
		/// from inside MultiLanguage.
		/// </summary>
		public static string ErrStrOver5Op
		{
			get
			{
				if (_ErrStrOver5Op == null)
				{
					_ErrStrOver5Op = IniOpt.ReadLangStrValue("Error", "ErrStrOver5Op");
				}
				return _ErrStrOver5Op;
			}
		}
		public static string ErrStrOffTypeErr
		{
			get
			{
				if (_ErrStrOffTypeErr == null)
				{
					_ErrStrOffTypeErr = IniOpt.ReadLangStrValue("Error", "ErrStrOffTypeErr");
				}
				return _ErrStrOffTypeErr;
			}
		}
		/// <summary>
		/// The text is returned exactly as read, with no formatting here. Any placeholders inside
		/// the message are left for the caller to fill in.
		/// </summary>
		public static string ErrStrOffRangeOver
		{
			get
			{
				if (_ErrStrOffRangeOver == null)
				{
					_ErrStrOffRangeOver = IniOpt.ReadLangStrValue("Error", "ErrStrOffRangeOver");
				}
				return _ErrStrOffRangeOver;
			}
		}
		public static string ErrStrOp1Op2TypeNotSame
		{
			get
			{
				if (_ErrStrOp1Op2TypeNotSame == null)
				{
					_ErrStrOp1Op2TypeNotSame = IniOpt.ReadLangStrValue("Error", "ErrStrOp1Op2TypeNotSame");
				}
				return _ErrStrOp1Op2TypeNotSame;
			}
		}
		public static string ErrStrOp1BigThanOp2
		{
			get
			{
				if (_ErrStrOp1BigThanOp2 == null)
				{
					_ErrStrOp1BigThanOp2 = IniOpt.ReadLangStrValue("Error", "ErrStrOp1BigThanOp2");
				}
				return _ErrStrOp1BigThanOp2;
			}
		}
		public static string ErrStrBitOfRegRangeOver
		{
			get
			{
				if (_ErrStrBitOfRegRangeOver == null)
				{
					_ErrStrBitOfRegRangeOver = IniOpt.ReadLangStrValue("Error", "ErrStrBitOfRegRangeOver");
				}
				return _ErrStrBitOfRegRangeOver;
			}
		}
		public static string ErrStrOpValErr
		{
			get
			{
				if (_ErrStrOpValErr == null)
				{
					_ErrStrOpValErr = IniOpt.ReadLangStrValue("Error", "ErrStrOpValErr");
				}
				return _ErrStrOpValErr;
			}
		}
		/// <summary>
		/// If the read throws, for example because IniOpt is still null, the assignment never
		/// happens and nothing is stored. The field stays null, so the next access tries again.
		/// </summary>
		public static string ErrStrBorHOpOver
		{
			get
			{
				if (_ErrStrBorHOpOver == null)
				{
					_ErrStrBorHOpOver = IniOpt.ReadLangStrValue("Error", "ErrStrBorHOpOver");
				}
				return _ErrStrBorHOpOver;
			}
		}
		public static string ErrStrLRBrackMatchErr
		{
			get
			{
				if (_ErrStrLRBrackMatchErr == null)
				{
					_ErrStrLRBrackMatchErr = IniOpt.ReadLangStrValue("Error", "ErrStrLRBrackMatchErr");
				}
				return _ErrStrLRBrackMatchErr;
			}
		}
		public static string ErrStrLBrackOverOne
		{
			get
			{
				if (_ErrStrLBrackOverOne == null)
				{
					_ErrStrLBrackOverOne = IniOpt.ReadLangStrValue("Error", "ErrStrLBrackOverOne");
				}
				return _ErrStrLBrackOverOne;
			}
		}
		/// <summary>
		/// Pairs with ErrStrLBrackOverOne. Each message has its own key and its own field, so they
		/// are loaded and stored independently.
		/// </summary>
		public static string ErrStrRBrackOverOne
		{
			get
			{
				if (_ErrStrRBrackOverOne == null)
				{
					_ErrStrRBrackOverOne = IniOpt.ReadLangStrValue("Error", "ErrStrRBrackOverOne");
				}
				return _ErrStrRBrackOverOne;
			}
		}
		public static string ErrStrDotOverOne
		{
			get
			{
				if (_ErrStrDotOverOne == null)
				{
					_ErrStrDotOverOne = IniOpt.ReadLangStrValue("Error", "ErrStrDotOverOne");
				}
				return _ErrStrDotOverOne;
			}
		}
		public static string ErrStrOpStringLenErr
		{
			get
			{
				if (_ErrStrOpStringLenErr == null)
				{
					_ErrStrOpStringLenErr = IniOpt.ReadLangStrValue("Error", "ErrStrOpStringLenErr");
				}
				return _ErrStrOpStringLenErr;
			}
		}
		public static string ErrStrOpNumErr
		{
			get
			{
				if (_ErrStrOpNumErr == null)
				{
					_ErrStrOpNumErr = IniOpt.ReadLangStrValue("Error", "ErrStrOpNumErr");
				}
				return _ErrStrOpNumErr;
			}
		}
		public static string ErrStrBitOpErr
		{
			get
			{
				if (_ErrStrBitOpErr == null)
				{
					_ErrStrBitOpErr = IniOpt.ReadLangStrValue("Error", "ErrStrBitOpErr");
				}
				return _ErrStrBitOpErr;
			}
		}
		public static string ErrStrOpBanConstant
		{
			get
			{
				if (_ErrStrOpBanConstant == null)
				{
					_ErrStrOpBanConstant = IniOpt.ReadLangStrValue("Error", "ErrStrOpBanConstant");
				}
				return _ErrStrOpBanConstant;
			}
		}
		/// <summary>
		/// Uses a key separate from ErrStrOpBanConstant's, with its own field. Reading one of the
		/// two never loads or changes the other.
		/// </summary>
		public static string ErrStrOpBan32Constant
		{
			get
			{
				if (_ErrStrOpBan32Constant == null)
				{
					_ErrStrOpBan32Constant = IniOpt.ReadLangStrValue("Error", "ErrStrOpBan32Constant");
				}
				return _ErrStrOpBan32Constant;
			}
		}
		public static string ErrStrOpBanLabel
		{
			get
			{
				if (_ErrStrOpBanLabel == null)
				{
					_ErrStrOpBanLabel = IniOpt.ReadLangStrValue("Error", "ErrStrOpBanLabel");
				}
				return _ErrStrOpBanLabel;
			}
		}
		/// <summary>
		/// The backing field is static, so once read, the text is shared by every caller in the
		/// process.
		/// </summary>
		public static string ErrStrEleNotExist
		{
			get
			{
				if (_ErrStrEleNotExist == null)
				{
					_ErrStrEleNotExist = IniOpt.ReadLangStrValue("Error", "ErrStrEleNotExist");
				}
				return _ErrStrEleNotExist;
			}
		}
		public static string ErrStrOffNumTypeErr
		{
			get
			{
				if (_ErrStrOffNumTypeErr == null)
				{
					_ErrStrOffNumTypeErr = IniOpt.ReadLangStrValue("Error", "ErrStrOffNumTypeErr");
				}
				return _ErrStrOffNumTypeErr;
			}
		}
		public static string ErrStrBitRangeErr
		{
			get
			{
				if (_ErrStrBitRangeErr == null)
				{
					_ErrStrBitRangeErr = IniOpt.ReadLangStrValue("Error", "ErrStrBitRangeErr");
				}
				return _ErrStrBitRangeErr;
			}
		}
		/// <summary>
		/// This getter does not look at Nation or IniFilePath. The language of the stored text is
		/// whatever file IniOpt was reading at the time of first access.
		/// </summary>
		public static string ErrStrFirstLetterErr
		{
			get
			{
				if (_ErrStrFirstLetterErr == null)
				{
					_ErrStrFirstLetterErr = IniOpt.ReadLangStrValue("Error", "ErrStrFirstLetterErr");
				}
				return _ErrStrFirstLetterErr;
			}
		}
		/// <summary>
		/// The bracket-order properties from here on differ only in their key suffix. Each property
		/// must pair its own field with its own key; otherwise one message would be stored and
		/// shown under another property's name.
		/// </summary>
		public static string ErrStrBeforeLBracketHasLBracket
		{
			get
			{
				if (_ErrStrBeforeLBracketHasLBracket == null)
				{
					_ErrStrBeforeLBracketHasLBracket = IniOpt.ReadLangStrValue("Error", "ErrStrBeforeLBracketHasLBracket");
				}
				return _ErrStrBeforeLBracketHasLBracket;
			}
		}
		public static string ErrStrBeforeLBracketHasRBracket
		{
			get
			{
				if (_ErrStrBeforeLBracketHasRBracket == null)
				{
					_ErrStrBeforeLBracketHasRBracket = IniOpt.ReadLangStrValue("Error", "ErrStrBeforeLBracketHasRBracket");
				}
				return _ErrStrBeforeLBracketHasRBracket;
			}
		}
		public static string ErrStrBeforeLBracketHasDot
		{
			get
			{
				if (_ErrStrBeforeLBracketHasDot == null)
				{
					_ErrStrBeforeLBracketHasDot = IniOpt.ReadLangStrValue("Error", "ErrStrBeforeLBracketHasDot");
				}
				return _ErrStrBeforeLBracketHasDot;
			}
		}
		public static string ErrStrBeforeLBracketWantRBracket
		{
			get
			{
				if (_ErrStrBeforeLBracketWantRBracket == null)
				{
					_ErrStrBeforeLBracketWantRBracket = IniOpt.ReadLangStrValue("Error", "ErrStrBeforeLBracketWantRBracket");
				}
				return _ErrStrBeforeLBracketWantRBracket;
			}
		}
		public static string ErrStrBeforeRBracketHasRBracket
		{
			get
			{
				if (_ErrStrBeforeRBracketHasRBracket == null)
				{
					_ErrStrBeforeRBracketHasRBracket = IniOpt.ReadLangStrValue("Error", "ErrStrBeforeRBracketHasRBracket");
				}
				return _ErrStrBeforeRBracketHasRBracket;
			}
		}
		#endregion

		/// <summary>
		/// Current language code, kept in m_Nation. Reading it has no side effects; setting it
		/// does.
		/// </summary>
		public static string Nation
		{
			get { return m_Nation; }
			// The stored code is updated before InitLanguage runs, so InitLanguage already sees
			// the new Nation.
			set
			{
				// This comparison only guards the assignment. InitLanguage below runs on every
				// set, even when the same value is assigned again, so assigning the current value
				// re-runs InitLanguage without changing the language.
				if (m_Nation != value)
				{
					//更改语种
					m_Nation = value;					
				}
				//强制刷新已加载的语言文本
				InitLanguage();				
			}
		}

		/// <summary>
		/// Tries up to three locations and returns the first path that exists. The last fallback,
		/// the English path, is returned whether or not the file is there.
		/// </summary>
		public static string IniFilePath
		{
			get
			{
				// Path_LangFolder is joined to the file name by plain string concatenation. It
				// must already end with a directory separator for the result to name a file inside
				// that folder.
				string _value = PeltaRo.XCPApp.Common.Utility.Path_LangFolder + "Language.Ini";
				//如果语言文件不存在，则
				if (!System.IO.File.Exists(_value))
				{
					//默认使用简体
					if (Nation.Substring(0, 2).ToLower() == "zh") { Nation = "zh-CHS"; }
					// Second choice is a folder named after Nation under the program's startup
					// directory. The line above first checks Nation.Substring(0, 2).ToLower(),
					// which needs Nation to be at least two characters long. Because of ToLower,
					// "ZH-CN" also matches, and any "zh..." value is rewritten to "zh-CHS". For
					// example, "zh-TW" becomes StartupPath\zh-CHS\Language.Ini. That rewrite goes
					// through the Nation setter, so reading this property can also run
					// InitLanguage.
					_value = System.Windows.Forms.Application.StartupPath + "\\" + Nation + "\\Language.Ini";
					//如果语言文件不存在，则
					if (!System.IO.File.Exists(_value))
					{
						//默认使用英文
						_value = System.Windows.Forms.Application.StartupPath + "\\en\\Language.Ini";
					}
				}
				// For example, with Nation "fr" and neither the language-folder file nor
				// StartupPath\fr\Language.Ini present, the result is StartupPath\en\Language.Ini.
				// That path is not checked for existence, so the caller's open of the returned
				// path can still fail.
				return _value;
			}
		}
	}
}
