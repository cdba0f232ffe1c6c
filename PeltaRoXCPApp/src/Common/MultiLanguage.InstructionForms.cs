/*
 * Supplies the localized UI texts for many of the program's forms, grouped into one nested struct
 * per form inside the static partial MultiLanguage class. Each string property loads lazily: on
 * first read it fetches its value from the current language file by section and key, then keeps it
 * in a private backing field for later reads. Most getters call IniOpt.ReadLangStrValue directly,
 * while the NewPulseForm and T_COMMForm structs pass the backing field by reference to ReadLang.
 * Two array members, OperandType.Type and InstHelp.InstClass, load a whole numbered batch of keys
 * at once. Because these are structs, a cached value is stored only in the instance the getter
 * runs on, so reading through a copy caches into that copy.
 */
using System;
using System.Runtime.InteropServices;

namespace PeltaRo.XCPApp.Common
{
	/// <summary>
	/// 描述以语言为单位的类，读取当前语言文件的内容
	/// </summary>
	public static partial class MultiLanguage
	{
		public partial struct LangMainFormStruct
		{
			/// <summary>
			/// Reads key OVR from section MainForm on the first get and returns the stored value
			/// afterwards.
			/// </summary>
			public string OVR
			{
				get
				{
					// A null check is used rather than an empty check, so an empty string read
					// from the file is kept, while a null result leaves the field null and the
					// next get reads the file again.
					if(_OVR == null)
						_OVR = IniOpt.ReadLangStrValue("MainForm","OVR");
					return _OVR;
				}
			}
		
			public string Ins
			{
				get
				{
					if(_Ins == null)
						_Ins = IniOpt.ReadLangStrValue("MainForm","Ins");
					return _Ins;
				}
			}
		
			/// <summary>
			/// Same load-once pattern as OVR, with key SelectPrint under MainForm.
			/// </summary>
			public string SelectPrint
			{
				get
				{
					if(_SelectPrint == null)
						_SelectPrint = IniOpt.ReadLangStrValue("MainForm","SelectPrint");
					return _SelectPrint;
				}
			}
		}
	
		/// <summary>
		/// Texts for the progress form, all read from section ProgressForm; each key string matches
		/// its property name, so renaming a property must not change its key.
		/// </summary>
		public struct LangProgressFormStruct
		{
			/// <summary>
			/// Null means the text has not been loaded yet; a default instance starts with every
			/// field null, so the first get on it always goes to the file.
			/// </summary>
			string _UploadCodeNow;
			public string UploadCodeNow
			{
				get
				{
					if(_UploadCodeNow == null)
						_UploadCodeNow = IniOpt.ReadLangStrValue("ProgressForm","UploadCodeNow");
					return _UploadCodeNow;
				}
			}
		
			string _UploadDataNow;
			public string UploadDataNow
			{
				get
				{
					if(_UploadDataNow == null)
						_UploadDataNow = IniOpt.ReadLangStrValue("ProgressForm","UploadDataNow");
					return _UploadDataNow;
				}
			}
		
			string _UploadCode_DataNow;
			public string UploadCode_DataNow
			{
				get
				{
					if(_UploadCode_DataNow == null)
						_UploadCode_DataNow = IniOpt.ReadLangStrValue("ProgressForm","UploadCode_DataNow");
					return _UploadCode_DataNow;
				}
			}
		
			/// <summary>
			/// The download and upload texts differ only by key, so copying one getter to add
			/// another means changing both the backing field and the key string.
			/// </summary>
			string _SecretDownloadCode_DataNow;
			public string SecretDownloadCode_DataNow
			{
				get
				{
					if(_SecretDownloadCode_DataNow == null)
						_SecretDownloadCode_DataNow = IniOpt.ReadLangStrValue("ProgressForm","SecretDownloadCode_DataNow");
					return _SecretDownloadCode_DataNow;
				}
			}
		
			string _SecretDownloadCode;
			public string SecretDownloadCode
			{
				get
				{
					if(_SecretDownloadCode == null)
						_SecretDownloadCode = IniOpt.ReadLangStrValue("ProgressForm","SecretDownloadCode");
					return _SecretDownloadCode;
				}
			}
		
			string _DownloadCode_DataNow;
			public string DownloadCode_DataNow
			{
				get
				{
					if(_DownloadCode_DataNow == null)
						_DownloadCode_DataNow = IniOpt.ReadLangStrValue("ProgressForm","DownloadCode_DataNow");
					return _DownloadCode_DataNow;
				}
			}
		
			string _DownloadDataNow;
			public string DownloadDataNow
			{
				get
				{
					if(_DownloadDataNow == null)
						_DownloadDataNow = IniOpt.ReadLangStrValue("ProgressForm","DownloadDataNow");
					return _DownloadDataNow;
				}
			}
		
			string _DownloadCodeNow;
			public string DownloadCodeNow
			{
				get
				{
					if(_DownloadCodeNow == null)
						_DownloadCodeNow = IniOpt.ReadLangStrValue("ProgressForm","DownloadCodeNow");
					return _DownloadCodeNow;
				}
			}
		}
	
		/// <summary>
		/// Section name SearchReplaceFrom must match the section in the language file exactly as
		/// written here.
		/// </summary>
		public struct LangSearchReplaceFromStruct
		{
			string _SearchComplete;
			public string SearchComplete
			{
				get
				{
					if(_SearchComplete == null)
						_SearchComplete = IniOpt.ReadLangStrValue("SearchReplaceFrom","SearchComplete");
					return _SearchComplete;
				}
			}
		
			string _InstList;
			public string InstList
			{
				get
				{
					if(_InstList == null)
						_InstList = IniOpt.ReadLangStrValue("SearchReplaceFrom","InstList");
					return _InstList;
				}
			}
		
			string _Ladder;
			public string Ladder
			{
				get
				{
					if(_Ladder == null)
						_Ladder = IniOpt.ReadLangStrValue("SearchReplaceFrom","Ladder");
					return _Ladder;
				}
			}
		
			string _AndReplace;
			public string AndReplace
			{
				get
				{
					if(_AndReplace == null)
						_AndReplace = IniOpt.ReadLangStrValue("SearchReplaceFrom","AndReplace");
					return _AndReplace;
				}
			}
		
			/// <summary>
			/// Key InistListSearch is looked up exactly as spelled, so the language file must use
			/// the same spelling.
			/// </summary>
			string _InistListSearch;
			public string InistListSearch
			{
				get
				{
					if(_InistListSearch == null)
						_InistListSearch = IniOpt.ReadLangStrValue("SearchReplaceFrom","InistListSearch");
					return _InistListSearch;
				}
			}
		
			string _LadderSearch;
			public string LadderSearch
			{
				get
				{
					if(_LadderSearch == null)
						_LadderSearch = IniOpt.ReadLangStrValue("SearchReplaceFrom","LadderSearch");
					return _LadderSearch;
				}
			}
		
			/// <summary>
			/// Message text for rejected batch-replace input; like the others it is read once per
			/// instance and then reused.
			/// </summary>
			string _BatchReplaceInputErr;
			public string BatchReplaceInputErr
			{
				get
				{
					if(_BatchReplaceInputErr == null)
						_BatchReplaceInputErr = IniOpt.ReadLangStrValue("SearchReplaceFrom","BatchReplaceInputErr");
					return _BatchReplaceInputErr;
				}
			}
		}
		
		/// <summary>
		/// Texts for the communication-mode form, read from section SelCommModeForm, mostly input
		/// error messages and station hints.
		/// </summary>
		public struct LangSelCommModeFormStruct
		{
			string _NeedType;
			public string NeedType
			{
				get
				{
					if(_NeedType == null)
						_NeedType = IniOpt.ReadLangStrValue("SelCommModeForm","NeedType");
					return _NeedType;
				}
			}
		
			string _DeviceTypeCantBe;
			public string DeviceTypeCantBe
			{
				get
				{
					if(_DeviceTypeCantBe == null)
						_DeviceTypeCantBe = IniOpt.ReadLangStrValue("SelCommModeForm","DeviceTypeCantBe");
					return _DeviceTypeCantBe;
				}
			}
		
			string _SelStationFromIPDevTbl;
			public string SelStationFromIPDevTbl
			{
				get
				{
					if(_SelStationFromIPDevTbl == null)
						_SelStationFromIPDevTbl = IniOpt.ReadLangStrValue("SelCommModeForm","SelStationFromIPDevTbl");
					return _SelStationFromIPDevTbl;
				}
			}
		
			/// <summary>
			/// Server1 and Server2 each have their own port and IP error keys, so the two servers
			/// can show different messages.
			/// </summary>
			string _Server2PortInputErr;
			public string Server2PortInputErr
			{
				get
				{
					if(_Server2PortInputErr == null)
						_Server2PortInputErr = IniOpt.ReadLangStrValue("SelCommModeForm","Server2PortInputErr");
					return _Server2PortInputErr;
				}
			}
		
			string _Server1PortInputErr;
			public string Server1PortInputErr
			{
				get
				{
					if(_Server1PortInputErr == null)
						_Server1PortInputErr = IniOpt.ReadLangStrValue("SelCommModeForm","Server1PortInputErr");
					return _Server1PortInputErr;
				}
			}
		
			string _Server2IPInputErr;
			public string Server2IPInputErr
			{
				get
				{
					if(_Server2IPInputErr == null)
						_Server2IPInputErr = IniOpt.ReadLangStrValue("SelCommModeForm","Server2IPInputErr");
					return _Server2IPInputErr;
				}
			}
		
			string _Server1IPInputErr;
			public string Server1IPInputErr
			{
				get
				{
					if(_Server1IPInputErr == null)
						_Server1IPInputErr = IniOpt.ReadLangStrValue("SelCommModeForm","Server1IPInputErr");
					return _Server1IPInputErr;
				}
			}
		
			string _StationNum;
			public string StationNum
			{
				get
				{
					if(_StationNum == null)
						_StationNum = IniOpt.ReadLangStrValue("SelCommModeForm","StationNum");
					return _StationNum;
				}
			}
		
			string _IPDevTblNeedEdit;
			public string IPDevTblNeedEdit
			{
				get
				{
					if(_IPDevTblNeedEdit == null)
						_IPDevTblNeedEdit = IniOpt.ReadLangStrValue("SelCommModeForm","IPDevTblNeedEdit");
					return _IPDevTblNeedEdit;
				}
			}
		}
	
		/// <summary>
		/// Texts for the serial selection form from section SerialSelForm.
		/// </summary>
		public struct LangSerialSelFormStruct
		{
			string _PLCModelNow;
			public string PLCModelNow
			{
				get
				{
					if(_PLCModelNow == null)
						_PLCModelNow = IniOpt.ReadLangStrValue("SerialSelForm","PLCModelNow");
					return _PLCModelNow;
				}
			}
		
			string _NoConnectPLCNow;
			public string NoConnectPLCNow
			{
				get
				{
					if(_NoConnectPLCNow == null)
						_NoConnectPLCNow = IniOpt.ReadLangStrValue("SerialSelForm","NoConnectPLCNow");
					return _NoConnectPLCNow;
				}
			}
		
			string _SelPLCModelNow;
			public string SelPLCModelNow
			{
				get
				{
					if(_SelPLCModelNow == null)
						_SelPLCModelNow = IniOpt.ReadLangStrValue("SerialSelForm","SelPLCModelNow");
					return _SelPLCModelNow;
				}
			}
		
		}
	
		/// <summary>
		/// Labels for the TCP/IP form from section TCP_IPForm; a property such as Name returns the
		/// localized label, not a device name.
		/// </summary>
		public struct LangTCP_IPFormStruct
		{
			string _HintDevIPDev;
			public string HintDevIPDev
			{
				get
				{
					if(_HintDevIPDev == null)
						_HintDevIPDev = IniOpt.ReadLangStrValue("TCP_IPForm","HintDevIPDev");
					return _HintDevIPDev;
				}
			}
		
			string _Comment;
			public string Comment
			{
				get
				{
					if(_Comment == null)
						_Comment = IniOpt.ReadLangStrValue("TCP_IPForm","Comment");
					return _Comment;
				}
			}
		
			string _Port;
			public string Port
			{
				get
				{
					if(_Port == null)
						_Port = IniOpt.ReadLangStrValue("TCP_IPForm","Port");
					return _Port;
				}
			}
		
			string _Mask;
			public string Mask
			{
				get
				{
					if(_Mask == null)
						_Mask = IniOpt.ReadLangStrValue("TCP_IPForm","Mask");
					return _Mask;
				}
			}
		
			string _Name;
			public string Name
			{
				get
				{
					if(_Name == null)
						_Name = IniOpt.ReadLangStrValue("TCP_IPForm","Name");
					return _Name;
				}
			}
		}
	
		/// <summary>
		/// Holds a single text from section InstructionConfig, loaded on first use.
		/// </summary>
		public struct LangInstructionConfigStruct
		{
			string _InstParamsConfig;
			public string InstParamsConfig
			{
				get
				{
					if(_InstParamsConfig == null)
						_InstParamsConfig = IniOpt.ReadLangStrValue("InstructionConfig","InstParamsConfig");
					return _InstParamsConfig;
				}
			}
		}

		/// <summary>
		/// PLSRForm and HCNT24Form both have a Segment property, but they read different sections,
		/// so each form can get its own wording.
		/// </summary>
		public struct LangPLSRFormStruct
		{
			string _Segment;
			public string Segment
			{
				get
				{
					if(_Segment == null)
						_Segment = IniOpt.ReadLangStrValue("PLSRForm","Segment");
					return _Segment;
				}
			}
		
			string _Freq;
			public string Freq
			{
				get
				{
					if(_Freq == null)
						_Freq = IniOpt.ReadLangStrValue("PLSRForm","Freq");
					return _Freq;
				}
			}
		
			string _PlsNum;
			public string PlsNum
			{
				get
				{
					if(_PlsNum == null)
						_PlsNum = IniOpt.ReadLangStrValue("PLSRForm","PlsNum");
					return _PlsNum;
				}
			}
		}
		
		/// <summary>
		/// Texts for the HCNT24 form from section HCNT24Form.
		/// </summary>
		public struct LangHCNT24FormStruct
		{
			string _Segment;
			public string Segment
			{
				get
				{
					if(_Segment == null)
						_Segment = IniOpt.ReadLangStrValue("HCNT24Form","Segment");
					return _Segment;
				}
			}
		
			string _Count;
			public string Count
			{
				get
				{
					if(_Count == null)
						_Count = IniOpt.ReadLangStrValue("HCNT24Form","Count");
					return _Count;
				}
			}
		}

		/// <summary>
		/// Texts from section PLSRConfigForm, one key per pulse instruction name.
		/// </summary>
		public struct LangPLSRConfigFormStruct
		{
			string _PLSF;
			public string PLSF
			{
				get
				{
					if(_PLSF == null)
						_PLSF = IniOpt.ReadLangStrValue("PLSRConfigForm","PLSF");
					return _PLSF;
				}
			}
		
			string _PLSY;
			public string PLSY
			{
				get
				{
					if(_PLSY == null)
						_PLSY = IniOpt.ReadLangStrValue("PLSRConfigForm","PLSY");
					return _PLSY;
				}
			}
		
			string _PLSR;
			public string PLSR
			{
				get
				{
					if(_PLSR == null)
						_PLSR = IniOpt.ReadLangStrValue("PLSRConfigForm","PLSR");
					return _PLSR;
				}
			}
		
			string _PLSA;
			public string PLSA
			{
				get
				{
					if(_PLSA == null)
						_PLSA = IniOpt.ReadLangStrValue("PLSRConfigForm","PLSA");
					return _PLSA;
				}
			}
		
			string _PWM;
			public string PWM
			{
				get
				{
					if(_PWM == null)
						_PWM = IniOpt.ReadLangStrValue("PLSRConfigForm","PWM");
					return _PWM;
				}
			}
		}

		/// <summary>
		/// Texts for the pulse form; these getters hand section, key and backing field to ReadLang,
		/// with the field passed by reference so ReadLang can write it in this instance.
		/// </summary>
		public struct LangNewPulseFormStruct
		{
			string _PTO;
			public string PTO
			{
				get
				{
					// Passing the field with ref lets the result land in this struct's own storage
					// rather than in a copy.
					return ReadLang("NewPulseForm","PTO",ref _PTO);
				}
			}

			string _PTO_Signal;
			public string PTO_Signal
			{
				get 
				{
					return ReadLang("NewPulseForm","PTO_Signal",ref _PTO_Signal);
				}
			}

			string _PTO_Direct;
			public string PTO_Direct
			{
				get
				{
					return ReadLang("NewPulseForm","PTO_Direct",ref _PTO_Direct);
				}
			}

			string _PTOA;
			public string PTOA
			{
				get
				{
					return ReadLang("NewPulseForm","PTOA",ref _PTOA);
				}
			}

			string _PTOA_Direct;
			public string PTOA_Direct
			{
				get
				{
					return ReadLang("NewPulseForm","PTOA_Direct",ref _PTOA_Direct);
				}
			}

			string _PTO_Unlimit;

			string _PTO_Direct_Unlimit;

			string _PTOA_Unlimit;

			string _PTOA_Direct_Unlimit;

			/// <summary>
			/// Same ReadLang call with key PTOAPulseCountLimit under NewPulseForm.
			/// </summary>
			string _PTOAPulseCountLimit;
			public string PTOAPulseCountLimit
			{
				get
				{
					return ReadLang("NewPulseForm","PTOAPulseCountLimit",ref _PTOAPulseCountLimit);
				}
			}
		}

		/// <summary>
		/// Texts for the PID configuration form from section PIDConfigForm.
		/// </summary>
		public struct LangPIDConfigFormStruct
		{
			string _HoldMemRegAddr;
			public string HoldMemRegAddr
			{
				get
				{
					if(_HoldMemRegAddr == null)
						_HoldMemRegAddr = IniOpt.ReadLangStrValue("PIDConfigForm","HoldMemRegAddr");
					return _HoldMemRegAddr;
				}
			}
		
			string _RegRange;
			public string RegRange
			{
				get
				{
					if(_RegRange == null)
						_RegRange = IniOpt.ReadLangStrValue("PIDConfigForm","RegRange");
					return _RegRange;
				}
			}
		
			string _CantRead;
			public string CantRead
			{
				get
				{
					if(_CantRead == null)
						_CantRead = IniOpt.ReadLangStrValue("PIDConfigForm","CantRead");
					return _CantRead;
				}
			}
		}
	
		/// <summary>
		/// Texts for the board info form from section BDInfoForm.
		/// </summary>
		public struct LangBDInfoFormStruct
		{
			string _BDNone;
			public string BDNone
			{
				get
				{
					if(_BDNone == null)
						_BDNone = IniOpt.ReadLangStrValue("BDInfoForm","BDNone");
					return _BDNone;
				}
			}
		
			string _BDSerialPort;
			public string BDSerialPort
			{
				get
				{
					if(_BDSerialPort == null)
						_BDSerialPort = IniOpt.ReadLangStrValue("BDInfoForm","BDSerialPort");
					return _BDSerialPort;
				}
			}
		}
	
		/// <summary>
		/// Texts for the T_COMM form; all its getters go through ReadLang with section T_COMMForm.
		/// </summary>
		public struct LangT_COMMFormStruct
		{		
			string _Const;
			public string Const
			{
				get
				{
					return ReadLang("T_COMMForm","Const",ref _Const);
				}
			}
		
			string _Len;
			public string Len
			{
				get
				{
					return ReadLang("T_COMMForm","Len",ref _Len);
				}
			}
		
			string _Reg;
			public string Reg
			{
				get
				{
					return ReadLang("T_COMMForm","Reg",ref _Reg);
				}
			}
		
			string _Com;
			public string Com
			{
				get
				{
					return ReadLang("T_COMMForm","Com",ref _Com);
				}
			}

			string _NoConfig;
			public string NoConfig
			{
				get
				{
					return ReadLang("T_COMMForm","NoConfig",ref _NoConfig);
				}
			}
		
			string _BufBitCount;
			public string BufBitCount
			{
				get
				{
					return ReadLang("T_COMMForm","BufBitCount",ref _BufBitCount);
				}
			}
		
			string _IsConfig;
			public string IsConfig
			{
				get
				{
					return ReadLang("T_COMMForm","IsConfig",ref _IsConfig);
				}
			}
		
			string _FstAddr;
			public string FstAddr
			{
				get
				{
					return ReadLang("T_COMMForm","FstAddr",ref _FstAddr);
				}
			}
		
			string _Check;
			public string Check
			{
				get
				{
					return ReadLang("T_COMMForm","Check",ref _Check);
				}
			}
		}

		/// <summary>
		/// Loads the operand type names as one numbered list from section OperandType.
		/// </summary>
		public struct LangOperandTypeStruct
		{
			string[] _Type;
			public string[] Type
			{
				get
				{
					// The first read of any index fills the whole array in one pass, so later
					// reads never touch the file.
					if (_Type == null)
						InitString();
					return _Type;
				}
			}
			void InitString()
			{
				// Twelve slots are read from keys Type0 to Type11, so Type[3] holds key Type3 and
				// an index of 12 or more throws IndexOutOfRangeException.
				_Type = new string[12];
				for (int i = 0; i < _Type.Length; i++)
					_Type[i] = IniOpt.ReadLangStrValue("OperandType", "Type" + i);
			}
		}

		/// <summary>
		/// Texts for the instruction help view from section InstHelp, plus the nested operand type
		/// list and the instruction class names.
		/// </summary>
		public struct LangInstHelpStruct
		{
			/// <summary>
			/// A struct field, so the operand type cache is stored inside this instance and is lost
			/// if the containing struct is copied before the first read.
			/// </summary>
			public LangOperandTypeStruct OperandType;

			string _Operand;
			public string Operand
			{
				get
				{
					if(_Operand == null)
						_Operand = IniOpt.ReadLangStrValue("InstHelp","Operand");
					return _Operand;
				}
			}
		
			string _BitOperator;
			public string BitOperator
			{
				get
				{
					if(_BitOperator == null)
						_BitOperator = IniOpt.ReadLangStrValue("InstHelp","BitOperator");
					return _BitOperator;
				}
			}
		
			string _WordOperator;
			public string WordOperator
			{
				get
				{
					if(_WordOperator == null)
						_WordOperator = IniOpt.ReadLangStrValue("InstHelp","WordOperator");
					return _WordOperator;
				}
			}
		
			string _DWordOperator;
			public string DWordOperator
			{
				get
				{
					if(_DWordOperator == null)
						_DWordOperator = IniOpt.ReadLangStrValue("InstHelp","DWordOperator");
					return _DWordOperator;
				}
			}
		
			string _AllowConstant;
			public string AllowConstant
			{
				get
				{
					if(_AllowConstant == null)
						_AllowConstant = IniOpt.ReadLangStrValue("InstHelp","AllowConstant");
					return _AllowConstant;
				}
			}
		
			string _AllowPLabel;
			public string AllowPLabel
			{
				get
				{
					if(_AllowPLabel == null)
						_AllowPLabel = IniOpt.ReadLangStrValue("InstHelp","AllowPLabel");
					return _AllowPLabel;
				}
			}
		
			string _AllowILabel;
			public string AllowILabel
			{
				get
				{
					if(_AllowILabel == null)
						_AllowILabel = IniOpt.ReadLangStrValue("InstHelp","AllowILabel");
					return _AllowILabel;
				}
			}
		
			string _OperatorType;
			public string OperatorType
			{
				get
				{
					if(_OperatorType == null)
						_OperatorType = IniOpt.ReadLangStrValue("InstHelp","OperatorType");
					return _OperatorType;
				}
			}
		
			string _BitType;
			public string BitType
			{
				get
				{
					if(_BitType == null)
						_BitType = IniOpt.ReadLangStrValue("InstHelp","BitType");
					return _BitType;
				}
			}
		
			string _WordType;
			public string WordType
			{
				get
				{
					if(_WordType == null)
						_WordType = IniOpt.ReadLangStrValue("InstHelp","WordType");
					return _WordType;
				}
			}
		
			string _Class;
			public string Class
			{
				get
				{
					if(_Class == null)
						_Class = IniOpt.ReadLangStrValue("InstHelp","Class");
					return _Class;
				}
			}

			/// <summary>
			/// The class names are loaded together by InitString on first access.
			/// </summary>
			string [] _InstClass;
			public string [] InstClass
			{
				get
				{
					if(_InstClass == null)
						InitString();
					return _InstClass;
				}
			}
			void InitString()
			{
				// The array has 14 slots, but the loop starts at 1, so slot 0 stays null and slots
				// 1 to 13 hold keys Class1 to Class13, making InstClass[n] the text of key Class
				// n.
				_InstClass = new string[14];
				for(int i =1; i < _InstClass.Length; i++)
					_InstClass[i] = IniOpt.ReadLangStrValue("InstClass","Class" + i);
			}
		}
	}
}
