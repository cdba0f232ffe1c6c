/*
 * Supplies localized error message strings as static read-only properties. Each one reads the
 * "Error" section with a key spelled exactly like the property name. The earlier properties check
 * their own underscore-prefixed field for null, call IniOpt.ReadLangStrValue on a miss and store
 * the result in that field. The later properties pass the same section, the key and their field by
 * ref to ReadLang instead. No property takes arguments or needs another to be read first, and
 * reading a property is what starts its lookup.
 */
namespace PeltaRo.XCPApp.Common
{
	/// <summary>
	/// 多语言信息类
	/// </summary>
	public static partial class MultiLanguage
	{

		/// <summary>
		/// The field behind this property acts as a one-entry cache: while it is null the getter
		/// asks the language reader, and once it holds text every later get returns it without
		/// another lookup.
		/// </summary>
		public static string ErrStrBeforeRBracketHasDot
		{
			get
			{
				// The null test is the only cache check. If the reader hands back null, nothing is
				// cached and the next access repeats the lookup. Any non-null text is kept for as
				// long as the field holds it.
				if (_ErrStrBeforeRBracketHasDot == null)
				{
					// The section is "Error" and the key equals the property name. Renaming the
					// property without also renaming the entry in the language data, or the
					// reverse, breaks the lookup, because nothing here checks that the key exists.
					_ErrStrBeforeRBracketHasDot = IniOpt.ReadLangStrValue("Error", "ErrStrBeforeRBracketHasDot");
				}
				// The getter returns the field rather than the call result, so this read and all
				// later ones see the same stored value.
				return _ErrStrBeforeRBracketHasDot;
			}
		}

		/// <summary>
		/// Same lazy pattern as the property above, with its own field and key. Each property
		/// caches on its own, so reading one message never loads or refreshes another.
		/// </summary>
		public static string ErrStrAfterRBracketHasOther
		{
			get
			{
				if (_ErrStrAfterRBracketHasOther == null)
				{
					// Example: the first read of ErrStrAfterRBracketHasOther finds the field null
					// and reads Error/ErrStrAfterRBracketHasOther. It stores that text, and a
					// second read then returns the stored text without calling IniOpt.
					_ErrStrAfterRBracketHasOther = IniOpt.ReadLangStrValue("Error", "ErrStrAfterRBracketHasOther");
				}
				return _ErrStrAfterRBracketHasOther;
			}
		}

		/// <summary>
		/// After the first successful lookup, later changes to the language source are not seen
		/// here while the field stays non-null. Only an assignment to the field itself makes the
		/// getter look again.
		/// </summary>
		public static string ErrStrWordbyBitHasDot
		{
			get
			{
				if (_ErrStrWordbyBitHasDot == null)
				{
					_ErrStrWordbyBitHasDot = IniOpt.ReadLangStrValue("Error", "ErrStrWordbyBitHasDot");
				}
				return _ErrStrWordbyBitHasDot;
			}
		}

		/// <summary>
		/// When adding a property in this style, the key string, the field in the null test, the
		/// field assigned and the field returned must all agree. A copied block that updates only
		/// some of them returns another message's text or reloads every time.
		/// </summary>
		public static string ErrStrAfterRBracketDotOrNone
		{
			get
			{
				if (_ErrStrAfterRBracketDotOrNone == null)
				{
					// The key must match the entry byte for byte, including letter case and the
					// "Dot"/"Or"/"None" parts. A misspelled key simply returns whatever the reader
					// gives for a missing entry.
					_ErrStrAfterRBracketDotOrNone = IniOpt.ReadLangStrValue("Error", "ErrStrAfterRBracketDotOrNone");
				}
				return _ErrStrAfterRBracketDotOrNone;
			}
		}


		/// <summary>
		/// The three ErrStrOpTypeBan* properties differ only in key and field. Each is loaded on
		/// first use, independently of the other two.
		/// </summary>
		public static string ErrStrOpTypeBanLabel
		{
			get
			{
				if (_ErrStrOpTypeBanLabel == null)
				{
					_ErrStrOpTypeBanLabel = IniOpt.ReadLangStrValue("Error", "ErrStrOpTypeBanLabel");
				}
				return _ErrStrOpTypeBanLabel;
			}
		}

		public static string ErrStrOpTypeBanILabel
		{
			get
			{
				if (_ErrStrOpTypeBanILabel == null)
				{
					_ErrStrOpTypeBanILabel = IniOpt.ReadLangStrValue("Error", "ErrStrOpTypeBanILabel");
				}
				return _ErrStrOpTypeBanILabel;
			}
		}

		public static string ErrStrOpTypeBanPLabel
		{
			get
			{
				if (_ErrStrOpTypeBanPLabel == null)
				{
					_ErrStrOpTypeBanPLabel = IniOpt.ReadLangStrValue("Error", "ErrStrOpTypeBanPLabel");
				}
				return _ErrStrOpTypeBanPLabel;
			}
		}

		/// <summary>
		/// Reading this property never throws on its own part. Any failure comes from
		/// IniOpt.ReadLangStrValue, and since the field is assigned only after that call returns, a
		/// throwing lookup leaves the field null for the next attempt.
		/// </summary>
		public static string ErrStrPLabelNumErr
		{
			get
			{
				if (_ErrStrPLabelNumErr == null)
				{
					_ErrStrPLabelNumErr = IniOpt.ReadLangStrValue("Error", "ErrStrPLabelNumErr");
				}
				return _ErrStrPLabelNumErr;
			}
		}

		public static string ErrStrPLabelRangeOver
		{
			get
			{
				if (_ErrStrPLabelRangeOver == null)
				{
					_ErrStrPLabelRangeOver = IniOpt.ReadLangStrValue("Error", "ErrStrPLabelRangeOver");
				}
				return _ErrStrPLabelRangeOver;
			}
		}

		public static string ErrStrILabelLenErr
		{
			get
			{
				if (_ErrStrILabelLenErr == null)
				{
					_ErrStrILabelLenErr = IniOpt.ReadLangStrValue("Error", "ErrStrILabelLenErr");
				}
				return _ErrStrILabelLenErr;
			}
		}

		public static string ErrStrILabelNumErr
		{
			get
			{
				if (_ErrStrILabelNumErr == null)
				{
					_ErrStrILabelNumErr = IniOpt.ReadLangStrValue("Error", "ErrStrILabelNumErr");
				}
				return _ErrStrILabelNumErr;
			}
		}

		/// <summary>
		/// ErrStrILabelSecondRangeOver and ErrStrILabelFirstRangeOver are separate entries with
		/// separate fields. The order in which they are declared or read has no effect on the text
		/// either returns.
		/// </summary>
		public static string ErrStrILabelSecondRangeOver
		{
			get
			{
				if (_ErrStrILabelSecondRangeOver == null)
				{
					_ErrStrILabelSecondRangeOver = IniOpt.ReadLangStrValue("Error", "ErrStrILabelSecondRangeOver");
				}
				return _ErrStrILabelSecondRangeOver;
			}
		}

		/// <summary>
		/// Like every getter of this shape, it assigns at most once per successful lookup. Repeated
		/// reads cost only a null comparison.
		/// </summary>
		public static string ErrStrILabelFirstRangeOver
		{
			get
			{
				if (_ErrStrILabelFirstRangeOver == null)
				{
					_ErrStrILabelFirstRangeOver = IniOpt.ReadLangStrValue("Error", "ErrStrILabelFirstRangeOver");
				}
				return _ErrStrILabelFirstRangeOver;
			}
		}

		public static string ErrStrNoRangeNotMatchOpType
		{
			get
			{
				if (_ErrStrNoRangeNotMatchOpType == null)
				{
					_ErrStrNoRangeNotMatchOpType = IniOpt.ReadLangStrValue("Error", "ErrStrNoRangeNotMatchOpType");
				}
				return _ErrStrNoRangeNotMatchOpType;
			}
		}

		public static string ErrStrEleOpSignErr
		{
			get
			{
				if (_ErrStrEleOpSignErr == null)
				{
					_ErrStrEleOpSignErr = IniOpt.ReadLangStrValue("Error", "ErrStrEleOpSignErr");
				}
				return _ErrStrEleOpSignErr;
			}
		}

		/// <summary>
		/// The four ErrStrNotSupport*EleType properties that follow use distinct keys. Swapping a
		/// key between them would show one message under another property's name without any
		/// compile error.
		/// </summary>
		public static string ErrStrNotSupportBitEleType
		{
			get
			{
				if (_ErrStrNotSupportBitEleType == null)
				{
					_ErrStrNotSupportBitEleType = IniOpt.ReadLangStrValue("Error", "ErrStrNotSupportBitEleType");
				}
				return _ErrStrNotSupportBitEleType;
			}
		}

		public static string ErrStrNotSupportWordEleType
		{
			get
			{
				if (_ErrStrNotSupportWordEleType == null)
				{
					_ErrStrNotSupportWordEleType = IniOpt.ReadLangStrValue("Error", "ErrStrNotSupportWordEleType");
				}
				return _ErrStrNotSupportWordEleType;
			}
		}

		public static string ErrStrNotSupportOffBitEleType
		{
			get
			{
				if (_ErrStrNotSupportOffBitEleType == null)
				{
					_ErrStrNotSupportOffBitEleType = IniOpt.ReadLangStrValue("Error", "ErrStrNotSupportOffBitEleType");
				}
				return _ErrStrNotSupportOffBitEleType;
			}
		}

		public static string ErrStrNotSupportOffWordEleType
		{
			get
			{
				if (_ErrStrNotSupportOffWordEleType == null)
				{
					_ErrStrNotSupportOffWordEleType = IniOpt.ReadLangStrValue("Error", "ErrStrNotSupportOffWordEleType");
				}
				return _ErrStrNotSupportOffWordEleType;
			}
		}

		/// <summary>
		/// Each key is a plain string literal, not derived from the property by reflection. This is
		/// why the literal has to be edited by hand whenever the property is renamed.
		/// </summary>
		public static string ErrStrNotSupportBitOfWord
		{
			get
			{
				if (_ErrStrNotSupportBitOfWord == null)
				{
					_ErrStrNotSupportBitOfWord = IniOpt.ReadLangStrValue("Error", "ErrStrNotSupportBitOfWord");
				}
				return _ErrStrNotSupportBitOfWord;
			}
		}

		public static string ErrStrNotSupportWordCombyBit
		{
			get
			{
				if (_ErrStrNotSupportWordCombyBit == null)
				{
					_ErrStrNotSupportWordCombyBit = IniOpt.ReadLangStrValue("Error", "ErrStrNotSupportWordCombyBit");
				}
				return _ErrStrNotSupportWordCombyBit;
			}
		}

		public static string ErrStrNotSupportBitOfOffWord
		{
			get
			{
				if (_ErrStrNotSupportBitOfOffWord == null)
				{
					_ErrStrNotSupportBitOfOffWord = IniOpt.ReadLangStrValue("Error", "ErrStrNotSupportBitOfOffWord");
				}
				return _ErrStrNotSupportBitOfOffWord;
			}
		}

		public static string ErrStrNotSupportWordCombyOffBit
		{
			get
			{
				if (_ErrStrNotSupportWordCombyOffBit == null)
				{
					_ErrStrNotSupportWordCombyOffBit = IniOpt.ReadLangStrValue("Error", "ErrStrNotSupportWordCombyOffBit");
				}
				return _ErrStrNotSupportWordCombyOffBit;
			}
		}

		/// <summary>
		/// Same cached lookup. The message text comes only from the language data, so changing
		/// wording needs no code change here, only the entry under Error/ErrStrBitNumErr.
		/// </summary>
		public static string ErrStrBitNumErr
		{
			get
			{
				if (_ErrStrBitNumErr == null)
				{
					_ErrStrBitNumErr = IniOpt.ReadLangStrValue("Error", "ErrStrBitNumErr");
				}
				return _ErrStrBitNumErr;
			}
		}

		public static string ErrStrDotMoreThanOne
		{
			get
			{
				if (_ErrStrDotMoreThanOne == null)
				{
					_ErrStrDotMoreThanOne = IniOpt.ReadLangStrValue("Error", "ErrStrDotMoreThanOne");
				}
				return _ErrStrDotMoreThanOne;
			}
		}

		/// <summary>
		/// Lazy like the rest. If the entry is missing and the reader returns null, callers that
		/// concatenate or format this value receive null from here on every read until the lookup
		/// succeeds.
		/// </summary>
		public static string ErrStrBracketNotMatch
		{
			get
			{
				if (_ErrStrBracketNotMatch == null)
				{
					_ErrStrBracketNotMatch = IniOpt.ReadLangStrValue("Error", "ErrStrBracketNotMatch");
				}
				return _ErrStrBracketNotMatch;
			}
		}

		public static string ErrStrNotSupportOpType
		{
			get
			{
				if (_ErrStrNotSupportOpType == null)
				{
					_ErrStrNotSupportOpType = IniOpt.ReadLangStrValue("Error", "ErrStrNotSupportOpType");
				}
				return _ErrStrNotSupportOpType;
			}
		}

		/// <summary>
		/// Only the key and field names distinguish this getter from its neighbours. The control
		/// path is identical: test, fill on the first miss, return.
		/// </summary>
		public static string ErrStrConstantRangeOver
		{
			get
			{
				if (_ErrStrConstantRangeOver == null)
				{
					_ErrStrConstantRangeOver = IniOpt.ReadLangStrValue("Error", "ErrStrConstantRangeOver");
				}
				return _ErrStrConstantRangeOver;
			}
		}

		public static string ErrStrOffAfterRBracketHasOther
		{
			get
			{
				if (_ErrStrOffAfterRBracketHasOther == null)
				{
					_ErrStrOffAfterRBracketHasOther = IniOpt.ReadLangStrValue("Error", "ErrStrOffAfterRBracketHasOther");
				}
				return _ErrStrOffAfterRBracketHasOther;
			}
		}

		public static string ErrStrOffAfterRBracketNotDot
		{
			get
			{
				if (_ErrStrOffAfterRBracketNotDot == null)
				{
					_ErrStrOffAfterRBracketNotDot = IniOpt.ReadLangStrValue("Error", "ErrStrOffAfterRBracketNotDot");
				}
				return _ErrStrOffAfterRBracketNotDot;
			}
		}

		public static string ErrStrEleTypeNotMatch
		{
			get
			{
				if (_ErrStrEleTypeNotMatch == null)
				{
					_ErrStrEleTypeNotMatch = IniOpt.ReadLangStrValue("Error", "ErrStrEleTypeNotMatch");
				}
				return _ErrStrEleTypeNotMatch;
			}
		}

		public static string ErrStrEleSpecErr
		{
			get
			{
				if (_ErrStrEleSpecErr == null)
				{
					_ErrStrEleSpecErr = IniOpt.ReadLangStrValue("Error", "ErrStrEleSpecErr");
				}
				return _ErrStrEleSpecErr;
			}
		}

		public static string ErrStrOffOverSpecRange
		{
			get
			{
				if (_ErrStrOffOverSpecRange == null)
				{
					_ErrStrOffOverSpecRange = IniOpt.ReadLangStrValue("Error", "ErrStrOffOverSpecRange");
				}
				return _ErrStrOffOverSpecRange;
			}
		}

		public static string ErrStrEleNoNumber
		{
			get
			{
				if (_ErrStrEleNoNumber == null)
				{
					_ErrStrEleNoNumber = IniOpt.ReadLangStrValue("Error", "ErrStrEleNoNumber");
				}
				return _ErrStrEleNoNumber;
			}
		}

		public static string ErrStrOffNoNumber
		{
			get
			{
				if (_ErrStrOffNoNumber == null)
				{
					_ErrStrOffNoNumber = IniOpt.ReadLangStrValue("Error", "ErrStrOffNoNumber");
				}
				return _ErrStrOffNoNumber;
			}
		}

		public static string ErrStrNumOverSpecRange
		{
			get
			{
				if (_ErrStrNumOverSpecRange == null)
				{
					_ErrStrNumOverSpecRange = IniOpt.ReadLangStrValue("Error", "ErrStrNumOverSpecRange");
				}
				return _ErrStrNumOverSpecRange;
			}
		}

		/// <summary>
		/// This message has its own key and cache like every other entry. The getter does not fall
		/// back to any other message when its own lookup yields null.
		/// </summary>
		public static string ErrStrUnknowErr
		{
			get
			{
				if (_ErrStrUnknowErr == null)
				{
					_ErrStrUnknowErr = IniOpt.ReadLangStrValue("Error", "ErrStrUnknowErr");
				}
				return _ErrStrUnknowErr;
			}
		}

		public static string ErrStrConstantNoNum
		{
			get
			{
				if (_ErrStrConstantNoNum == null)
				{
					_ErrStrConstantNoNum = IniOpt.ReadLangStrValue("Error", "ErrStrConstantNoNum");
				}
				return _ErrStrConstantNoNum;
			}
		}

		/// <summary>
		/// The file-related messages below (ErrStrInterFileDestroy through
		/// ErrStrCantOpenInteruptFile) go through the same reader as all others. Their text is
		/// therefore also unavailable when the language data cannot be read.
		/// </summary>
		public static string ErrStrInterFileDestroy
		{
			get
			{
				if (_ErrStrInterFileDestroy == null)
				{
					_ErrStrInterFileDestroy = IniOpt.ReadLangStrValue("Error", "ErrStrInterFileDestroy");
				}
				return _ErrStrInterFileDestroy;
			}
		}

		public static string ErrStrAddrFileOpenFail
		{
			get
			{
				if (_ErrStrAddrFileOpenFail == null)
				{
					_ErrStrAddrFileOpenFail = IniOpt.ReadLangStrValue("Error", "ErrStrAddrFileOpenFail");
				}
				return _ErrStrAddrFileOpenFail;
			}
		}

		public static string ErrStrAddrGreatNum
		{
			get
			{
				if (_ErrStrAddrGreatNum == null)
				{
					_ErrStrAddrGreatNum = IniOpt.ReadLangStrValue("Error", "ErrStrAddrGreatNum");
				}
				return _ErrStrAddrGreatNum;
			}
		}

		public static string ErrStrExtAddrGreatNum
		{
			get
			{
				if (_ErrStrExtAddrGreatNum == null)
				{
					_ErrStrExtAddrGreatNum = IniOpt.ReadLangStrValue("Error", "ErrStrExtAddrGreatNum");
				}
				return _ErrStrExtAddrGreatNum;
			}
		}

		public static string ErrStrFunAddrGreatArrNum
		{
			get
			{
				if (_ErrStrFunAddrGreatArrNum == null)
				{
					_ErrStrFunAddrGreatArrNum = IniOpt.ReadLangStrValue("Error", "ErrStrFunAddrGreatArrNum");
				}
				return _ErrStrFunAddrGreatArrNum;
			}
		}

		/// <summary>
		/// The trailing number is part of the identifier and of the key string. Changing one
		/// without the other breaks the match, as for any other key.
		/// </summary>
		public static string ErrStrFunAddrGreat100
		{
			get
			{
				if (_ErrStrFunAddrGreat100 == null)
				{
					_ErrStrFunAddrGreat100 = IniOpt.ReadLangStrValue("Error", "ErrStrFunAddrGreat100");
				}
				return _ErrStrFunAddrGreat100;
			}
		}

		public static string ErrStrTTableNoInstCode
		{
			get
			{
				if (_ErrStrTTableNoInstCode == null)
				{
					_ErrStrTTableNoInstCode = IniOpt.ReadLangStrValue("Error", "ErrStrTTableNoInstCode");
				}
				return _ErrStrTTableNoInstCode;
			}
		}

		public static string ErrStrParamGreatTotal
		{
			get
			{
				if (_ErrStrParamGreatTotal == null)
				{
					_ErrStrParamGreatTotal = IniOpt.ReadLangStrValue("Error", "ErrStrParamGreatTotal");
				}
				return _ErrStrParamGreatTotal;
			}
		}

		public static string ErrStrNotExistLabel
		{
			get
			{
				if (_ErrStrNotExistLabel == null)
				{
					_ErrStrNotExistLabel = IniOpt.ReadLangStrValue("Error", "ErrStrNotExistLabel");
				}
				return _ErrStrNotExistLabel;
			}
		}

		/// <summary>
		/// Same pattern. The key keeps the property's exact spelling and capital letters, which the
		/// lookup needs for a match.
		/// </summary>
		public static string ErrStrXYNotOctLetter
		{
			get
			{
				if (_ErrStrXYNotOctLetter == null)
				{
					_ErrStrXYNotOctLetter = IniOpt.ReadLangStrValue("Error", "ErrStrXYNotOctLetter");
				}
				return _ErrStrXYNotOctLetter;
			}
		}

		public static string ErrStrUserCodeOverFlow
		{
			get
			{
				if (_ErrStrUserCodeOverFlow == null)
				{
					_ErrStrUserCodeOverFlow = IniOpt.ReadLangStrValue("Error", "ErrStrUserCodeOverFlow");
				}
				return _ErrStrUserCodeOverFlow;
			}
		}

		public static string ErrStrNoInstTempl
		{
			get
			{
				if (_ErrStrNoInstTempl == null)
				{
					_ErrStrNoInstTempl = IniOpt.ReadLangStrValue("Error", "ErrStrNoInstTempl");
				}
				return _ErrStrNoInstTempl;
			}
		}

		public static string ErrStrNoIndirectFuncAddr
		{
			get
			{
				if (_ErrStrNoIndirectFuncAddr == null)
				{
					_ErrStrNoIndirectFuncAddr = IniOpt.ReadLangStrValue("Error", "ErrStrNoIndirectFuncAddr");
				}
				return _ErrStrNoIndirectFuncAddr;
			}
		}

		/// <summary>
		/// This message is read through the same IniOpt.ReadLangStrValue call it would describe a
		/// failure of. If that reader returns null, this property returns null too and retries on
		/// the next access.
		/// </summary>
		public static string ErrStrReadIniFile
		{
			get
			{
				if (_ErrStrReadIniFile == null)
				{
					_ErrStrReadIniFile = IniOpt.ReadLangStrValue("Error", "ErrStrReadIniFile");
				}
				return _ErrStrReadIniFile;
			}
		}

		public static string ErrStrInstTempl
		{
			get
			{
				if (_ErrStrInstTempl == null)
				{
					_ErrStrInstTempl = IniOpt.ReadLangStrValue("Error", "ErrStrInstTempl");
				}
				return _ErrStrInstTempl;
			}
		}

		public static string ErrStrNoFuncAddr
		{
			get
			{
				if (_ErrStrNoFuncAddr == null)
				{
					_ErrStrNoFuncAddr = IniOpt.ReadLangStrValue("Error", "ErrStrNoFuncAddr");
				}
				return _ErrStrNoFuncAddr;
			}
		}

		public static string ErrStrNoDirectAddr
		{
			get
			{
				if (_ErrStrNoDirectAddr == null)
				{
					_ErrStrNoDirectAddr = IniOpt.ReadLangStrValue("Error", "ErrStrNoDirectAddr");
				}
				return _ErrStrNoDirectAddr;
			}
		}

		public static string ErrStrCantOpenInterFile
		{
			get
			{
				if (_ErrStrCantOpenInterFile == null)
				{
					_ErrStrCantOpenInterFile = IniOpt.ReadLangStrValue("Error", "ErrStrCantOpenInterFile");
				}
				return _ErrStrCantOpenInterFile;
			}
		}

		public static string ErrStrCantOpenConfigFile
		{
			get
			{
				if (_ErrStrCantOpenConfigFile == null)
				{
					_ErrStrCantOpenConfigFile = IniOpt.ReadLangStrValue("Error", "ErrStrCantOpenConfigFile");
				}
				return _ErrStrCantOpenConfigFile;
			}
		}

		public static string ErrStrCantOpenTerFile
		{
			get
			{
				if (_ErrStrCantOpenTerFile == null)
				{
					_ErrStrCantOpenTerFile = IniOpt.ReadLangStrValue("Error", "ErrStrCantOpenTerFile");
				}
				return _ErrStrCantOpenTerFile;
			}
		}

		public static string ErrStrCantOpenProjFile
		{
			get
			{
				if (_ErrStrCantOpenProjFile == null)
				{
					_ErrStrCantOpenProjFile = IniOpt.ReadLangStrValue("Error", "ErrStrCantOpenProjFile");
				}
				return _ErrStrCantOpenProjFile;
			}
		}

		public static string ErrStrInteruptSign
		{
			get
			{
				if (_ErrStrInteruptSign == null)
				{
					_ErrStrInteruptSign = IniOpt.ReadLangStrValue("Error", "ErrStrInteruptSign");
				}
				return _ErrStrInteruptSign;
			}
		}

		public static string ErrStrSTLFollowEnd
		{
			get
			{
				if (_ErrStrSTLFollowEnd == null)
				{
					_ErrStrSTLFollowEnd = IniOpt.ReadLangStrValue("Error", "ErrStrSTLFollowEnd");
				}
				return _ErrStrSTLFollowEnd;
			}
		}

		public static string ErrStrCantOpenInteruptFile
		{
			get
			{
				if (_ErrStrCantOpenInteruptFile == null)
				{
					_ErrStrCantOpenInteruptFile = IniOpt.ReadLangStrValue("Error", "ErrStrCantOpenInteruptFile");
				}
				return _ErrStrCantOpenInteruptFile;
			}
		}

		/// <summary>
		/// ErrStrNoMatchForNext and ErrStrForNextOverFlow further down are separate entries. Each
		/// one is cached only in its own field.
		/// </summary>
		public static string ErrStrNoMatchForNext
		{
			get
			{
				if (_ErrStrNoMatchForNext == null)
				{
					_ErrStrNoMatchForNext = IniOpt.ReadLangStrValue("Error", "ErrStrNoMatchForNext");
				}
				return _ErrStrNoMatchForNext;
			}
		}

		public static string ErrStrCantUseSpec
		{
			get
			{
				if (_ErrStrCantUseSpec == null)
				{
					_ErrStrCantUseSpec = IniOpt.ReadLangStrValue("Error", "ErrStrCantUseSpec");
				}
				return _ErrStrCantUseSpec;
			}
		}

		/// <summary>
		/// Underscores in the property name are copied literally into the key, so
		/// "ErrStrNoMatchSTL_STLE" must appear with the underscore in the language data.
		/// </summary>
		public static string ErrStrNoMatchSTL_STLE
		{
			get
			{
				if (_ErrStrNoMatchSTL_STLE == null)
				{
					_ErrStrNoMatchSTL_STLE = IniOpt.ReadLangStrValue("Error", "ErrStrNoMatchSTL_STLE");
				}
				return _ErrStrNoMatchSTL_STLE;
			}
		}

		public static string ErrStrForNextOverFlow
		{
			get
			{
				if (_ErrStrForNextOverFlow == null)
				{
					_ErrStrForNextOverFlow = IniOpt.ReadLangStrValue("Error", "ErrStrForNextOverFlow");
				}
				return _ErrStrForNextOverFlow;
			}
		}

		public static string ErrStrSTL_STLEOverFlow
		{
			get
			{
				if (_ErrStrSTL_STLEOverFlow == null)
				{
					_ErrStrSTL_STLEOverFlow = IniOpt.ReadLangStrValue("Error", "ErrStrSTL_STLEOverFlow");
				}
				return _ErrStrSTL_STLEOverFlow;
			}
		}

		/// <summary>
		/// Like all getters in this style, the body does nothing but cache and return. It formats
		/// no arguments, so callers that need details in the text must add them.
		/// </summary>
		public static string ErrStrCantSupportInterVer
		{
			get
			{
				if (_ErrStrCantSupportInterVer == null)
				{
					_ErrStrCantSupportInterVer = IniOpt.ReadLangStrValue("Error", "ErrStrCantSupportInterVer");
				}
				return _ErrStrCantSupportInterVer;
			}
		}

		public static string ErrStrSpecFunc
		{
			get
			{
				if (_ErrStrSpecFunc == null)
				{
					_ErrStrSpecFunc = IniOpt.ReadLangStrValue("Error", "ErrStrSpecFunc");
				}
				return _ErrStrSpecFunc;
			}
		}

		public static string ErrStrModelNoSupportFunc
		{
			get
			{
				if (_ErrStrModelNoSupportFunc == null)
				{
					_ErrStrModelNoSupportFunc = IniOpt.ReadLangStrValue("Error", "ErrStrModelNoSupportFunc");
				}
				return _ErrStrModelNoSupportFunc;
			}
		}

		public static string ErrStrModelNoReg
		{
			get
			{
				if (_ErrStrModelNoReg == null)
				{
					_ErrStrModelNoReg = IniOpt.ReadLangStrValue("Error", "ErrStrModelNoReg");
				}
				return _ErrStrModelNoReg;
			}
		}

		public static string ErrStrInstLong
		{
			get
			{
				if (_ErrStrInstLong == null)
				{
					_ErrStrInstLong = IniOpt.ReadLangStrValue("Error", "ErrStrInstLong");
				}
				return _ErrStrInstLong;
			}
		}

		/// <summary>
		/// The digits in the name are part of the key. The getter compares no values and enforces
		/// no limit itself.
		/// </summary>
		public static string ErrStrRowNodesLarge12
		{
			get
			{
				if (_ErrStrRowNodesLarge12 == null)
				{
					_ErrStrRowNodesLarge12 = IniOpt.ReadLangStrValue("Error", "ErrStrRowNodesLarge12");
				}
				return _ErrStrRowNodesLarge12;
			}
		}

        /// <summary>
        /// From here on the getters call ReadLang instead of writing the null test inline. The
        /// section/key pair follows the same rule, with the key equal to the property name.
        /// </summary>
        public static string ErrStrOpenFileFailure
        {
            // The backing field is passed by ref, so any value ReadLang assigns lands directly in
            // _ErrStrOpenFileFailure and later reads see it. The getter returns whatever ReadLang
            // returns.
            get { return ReadLang("Error", "ErrStrOpenFileFailure", ref _ErrStrOpenFileFailure); }
        }

        /// <summary>
        /// 未与最右侧的竖线左侧相连
        /// </summary>
        public static string ErrStrNotConnectWithRightMasterLine
        {
            // The ref argument must be this property's own field. Pointing two properties at one
            // field would let either lookup overwrite the other's stored text.
            get { return ReadLang("Error", "ErrStrNotConnectWithRightMasterLine", ref _ErrStrNotConnectWithRightMasterLine); }
        }

        /// <summary>
        /// 副节点第一行与主节点交叉
        /// </summary>
        public static string ErrStrNodeErr
        {
            // Same section, key and own-field triple. Adding a message in this style needs a
            // matching key string and a distinct field passed by ref.
            get { return ReadLang("Error", "ErrStrNodeErr", ref _ErrStrNodeErr); }
        }

        /// <summary>
        /// 主节点个数超过范围
        /// </summary>
        public static string ErrStrMC_Over
        {
            // The key contains an underscore and must match the language entry exactly as written
            // here.
            get { return ReadLang("Error", "ErrStrMC_Over", ref _ErrStrMC_Over); }
        }

        /// <summary>
        /// 比较函数下面存在竖线
        /// </summary>
        public static string ErrStrVerticalLineInCompareNode
        {
            // Only the key and field distinguish this line from its neighbours. A copy-paste edit
            // has to change both, otherwise the wrong text is returned or stored.
            get { return ReadLang("Error", "ErrStrVerticalLineInCompareNode", ref _ErrStrVerticalLineInCompareNode); }
        }

        /// <summary>
        /// 主节点及副节点其第一个分支左侧不相连
        /// </summary>
        public static string ErrStrLeftNotConnect
        {
            // ErrStrLeftNotConnect and ErrStrRightNotConnect read separate keys into separate
            // fields. Reading one does not load the other.
            get { return ReadLang("Error", "ErrStrLeftNotConnect", ref _ErrStrLeftNotConnect); }
        }

        /// <summary>
        /// 主节点及副节点其第一个分支右侧不相连
        /// </summary>
        public static string ErrStrRightNotConnect
        {
            get { return ReadLang("Error", "ErrStrRightNotConnect", ref _ErrStrRightNotConnect); }
        }

        /// <summary>
        /// 副节点左侧不相连
        /// </summary>
        public static string ErrStrLeftMidNotConnect
        {
            // The Mid/Bottom variants that follow (ErrStrLeftMidNotConnect,
            // ErrStrLeftBottomNotConnect) are independent entries with their own fields, looked up
            // on first read.
            get { return ReadLang("Error", "ErrStrLeftMidNotConnect", ref _ErrStrLeftMidNotConnect); }
        }

        /// <summary>
        /// 副节点左下第一行不相连
        /// </summary>
        public static string ErrStrLeftBottomNotConnect
        {
            get { return ReadLang("Error", "ErrStrLeftBottomNotConnect", ref _ErrStrLeftBottomNotConnect); }
        }

        /// <summary>
        /// 主节点及副节点其第一个分支自连接（即左侧与右侧自连接）
        /// </summary>
        public static string ErrStrSelfConnect
        {
            // The whole getter is a single expression, so no local state exists. Everything that
            // persists between reads lives in the ref field.
            get { return ReadLang("Error", "ErrStrSelfConnect", ref _ErrStrSelfConnect); }
        }

        /// <summary>
        /// 行无法能流，导致无法检查
        /// </summary>
        public static string ErrStrFlowPending
        {
            // ErrStrFlowPending and ErrStrFlowCanNotSure are distinct keys. Callers choosing
            // between them decide which text appears, and this property only supplies the string.
            get { return ReadLang("Error", "ErrStrFlowPending", ref _ErrStrFlowPending); }
        }

        /// <summary>
        /// 行无法确定能流，可能导致下载失败
        /// </summary>
        public static string ErrStrFlowCanNotSure
        {
            get { return ReadLang("Error", "ErrStrFlowCanNotSure", ref _ErrStrFlowCanNotSure); }
        }

        /// <summary>
        /// 主节点各分支上下行没有复位(Top2NODE内容未全部复位)
        /// </summary>
        public static string ErrStrTop2NodeNotComplete
        {
            // The Top2/Top3/Mid/Bottom/Frame properties down to ErrStrFrameShouldNotAppear follow
            // one naming scheme. Each key string still has to be kept in step with its property by
            // hand.
            get { return ReadLang("Error", "ErrStrTop2NodeNotComplete", ref _ErrStrTop2NodeNotComplete); }
        }

        /// <summary>
        /// 副节点主节点交点不拆分(TOP3NODE内容未全部复位)
        /// </summary>
        public static string ErrStrTop3NodeNotComplete
        {
            get { return ReadLang("Error", "ErrStrTop3NodeNotComplete", ref _ErrStrTop3NodeNotComplete); }
        }

        /// <summary>
        /// 副节点左侧与主节点相连(MIDNODE内容未全部复位)
        /// </summary>
        public static string ErrStrMidShouldNotAppear
        {
            get { return ReadLang("Error", "ErrStrMidShouldNotAppear", ref _ErrStrMidShouldNotAppear); }
        }

        /// <summary>
        /// 副节点与主节点交叉(BOTTOMNODE内容未全部复位)
        /// </summary>
        public static string ErrStrBottomShouldNotAppear
        {
            get { return ReadLang("Error", "ErrStrBottomShouldNotAppear", ref _ErrStrBottomShouldNotAppear); }
        }

        /// <summary>
        /// 脉冲驱动指令(龙门轴指令)未能检查(FRAMENODE内容未全部复位)
        /// </summary>
        public static string ErrStrFrameShouldNotAppear
        {
            get { return ReadLang("Error", "ErrStrFrameShouldNotAppear", ref _ErrStrFrameShouldNotAppear); }
        }

        /// <summary>
        /// 左侧不能为竖线!
        /// </summary>
        public static string ErrStrLeftIsML
        {
            // ErrStrLeftIsML, ErrStrLeftMidIsML and ErrStrLeftBottomIsML each pass their own
            // field. Sharing one would mix their texts.
            get { return ReadLang("Error", "ErrStrLeftIsML", ref _ErrStrLeftIsML); }
        }

        /// <summary>
        /// 副节点左侧不能为竖线!
        /// </summary>
        public static string ErrStrLeftMidIsML
        {
            get { return ReadLang("Error", "ErrStrLeftMidIsML", ref _ErrStrLeftMidIsML); }
        }

        /// <summary>
        /// 副节点左下第一行不能为竖线!
        /// </summary>
        public static string ErrStrLeftBottomIsML
        {
            get { return ReadLang("Error", "ErrStrLeftBottomIsML", ref _ErrStrLeftBottomIsML); }
        }

        /// <summary>
        /// 副节点第一行不与左侧相连
        /// </summary>
        public static string ErrStrNodeAlone
        {
            get { return ReadLang("Error", "ErrStrNodeAlone", ref _ErrStrNodeAlone); }
        }

        /// <summary>
        /// 连接不正常
        /// </summary>
        public static string ErrStrLinkLogicError
        {
            // Same ReadLang call shape. The value comes back untouched, so any trimming or
            // formatting is up to the caller.
            get { return ReadLang("Error", "ErrStrLinkLogicError", ref _ErrStrLinkLogicError); }
        }

        /// <summary>
        /// 节点操作数个数大于10个
        /// </summary>
        public static string ErrStrMCSLarger10
        {
            // The number in the name is just part of the key. This getter performs no count or
            // comparison.
            get { return ReadLang("Error", "ErrStrMCSLarger10", ref _ErrStrMCSLarger10); }
        }

        /// <summary>
        /// 主节点个数应略大于副节点
        /// </summary>
        public static string ErrStrMCRLargerMCS
        {
            // Independent entry with its own field, read on first access like its neighbours.
            get { return ReadLang("Error", "ErrStrMCRLargerMCS", ref _ErrStrMCRLargerMCS); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查Y输出脉冲(SINGLECOUNT版本不一致)
        /// </summary>
        public static string ErrStrERR_SINGLECOUNT_ConflictResources
        {
            // The ConflictResources family from here to the end of the class uses keys with the
            // "ErrStrERR_" prefix and a mixed-case middle part. The key must keep that exact
            // spelling, since nothing builds it from parts.
            get { return ReadLang("Error", "ErrStrERR_SINGLECOUNT_ConflictResources", ref _ErrStrERR_SINGLECOUNT_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查Y输出脉冲(DOUBLECOUNT版本不一致)
        /// </summary>
        public static string ErrStrERR_DOUBLECOUNT_ConflictResources
        {
            // Same shape as the SINGLECOUNT entry above, with its own key and field. Adding a new
            // family member means one more key string, one more field and one more getter of this
            // form.
            get { return ReadLang("Error", "ErrStrERR_DOUBLECOUNT_ConflictResources", ref _ErrStrERR_DOUBLECOUNT_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查PWM输出(ABCOUNT版本不一致)
        /// </summary>
        public static string ErrStrERR_ABCOUNT_ConflictResources
        {
            get { return ReadLang("Error", "ErrStrERR_ABCOUNT_ConflictResources", ref _ErrStrERR_ABCOUNT_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查高速输入脉冲(HTMR版本不一致)
        /// </summary>
        public static string ErrStrERR_HTMR_ConflictResources
        {
            get { return ReadLang("Error", "ErrStrERR_HTMR_ConflictResources", ref _ErrStrERR_HTMR_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查PLSR及指令绝对定位(PLSR版本不一致)
        /// </summary>
        public static string ErrStrERR_PLSR_ConflictResources
        {
            get { return ReadLang("Error", "ErrStrERR_PLSR_ConflictResources", ref _ErrStrERR_PLSR_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查DRVI与ECAM,ONLINEDRVI版本不一致
        /// </summary>
        public static string ErrStrERR_DRVI_ConflictResources
        {
            // Only the key and ref field change from line to line in this family. Each property is
            // loaded independently on first read.
            get { return ReadLang("Error", "ErrStrERR_DRVI_ConflictResources", ref _ErrStrERR_DRVI_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查DRVA版本不一致
        /// </summary>
        public static string ErrStrERR_DRVA_ConflictResources
        {
            get { return ReadLang("Error", "ErrStrERR_DRVA_ConflictResources", ref _ErrStrERR_DRVA_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查PLSY版本不一致
        /// </summary>
        public static string ErrStrERR_PLSY_ConflictResources
        {
            get { return ReadLang("Error", "ErrStrERR_PLSY_ConflictResources", ref _ErrStrERR_PLSY_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查MPLSR版本不一致
        /// </summary>
        public static string ErrStrERR_MPLSR_ConflictResources
        {
            // ErrStrERR_MPLSR_ConflictResources and ErrStrERR_MPLSRY_ConflictResources below
            // differ by one letter in both key and field. A typo that merges them would return the
            // same text for both.
            get { return ReadLang("Error", "ErrStrERR_MPLSR_ConflictResources", ref _ErrStrERR_MPLSR_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查PLSA及相关指令绝对定位版本不一致
        /// </summary>
        public static string ErrStrERR_PLSA_ConflictResources
        {
            get { return ReadLang("Error", "ErrStrERR_PLSA_ConflictResources", ref _ErrStrERR_PLSA_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查MPLSRY版本不一致
        /// </summary>
        public static string ErrStrERR_MPLSRY_ConflictResources
        {
            get { return ReadLang("Error", "ErrStrERR_MPLSRY_ConflictResources", ref _ErrStrERR_MPLSRY_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查PLSF版本不一致
        /// </summary>
        public static string ErrStrERR_PLSF_ConflictResources
        {
            get { return ReadLang("Error", "ErrStrERR_PLSF_ConflictResources", ref _ErrStrERR_PLSF_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查ZRN版本不一致
        /// </summary>
        public static string ErrStrERR_ZRN_ConflictResources
        {
            get { return ReadLang("Error", "ErrStrERR_ZRN_ConflictResources", ref _ErrStrERR_ZRN_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查PWM版本不一致
        /// </summary>
        public static string ErrStrERR_PWM_ConflictResources
        {
            // Same ReadLang call shape with its own key and field.
            get { return ReadLang("Error", "ErrStrERR_PWM_ConflictResources", ref _ErrStrERR_PWM_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查FRQM版本不一致
        /// </summary>
        public static string ErrStrERR_FRQM_ConflictResources
        {
            get { return ReadLang("Error", "ErrStrERR_FRQM_ConflictResources", ref _ErrStrERR_FRQM_ConflictResources); }
        }

        /// <summary>
        /// 顺控表FPGA脉冲版本不一致，顺控表不能并用
        /// </summary>
        public static string ErrStrERR_SequenceFPGAPulse_ConflictResources
        {
            // The key is longer than the others in this family but follows the same rule:
            // identical to the property name, in the "Error" section.
            get { return ReadLang("Error", "ErrStrERR_SequenceFPGAPulse_ConflictResources", ref _ErrStrERR_SequenceFPGAPulse_ConflictResources); }
        }

        /// <summary>
        /// 该机种不支持HSC24指令
        /// </summary>
        public static string ErrStrERR_Gram_HSC24_Unsupport
        {
            // This entry ends in "_Unsupport" rather than "_ConflictResources", yet it is read the
            // same way, by exact key in the "Error" section.
            get { return ReadLang("Error", "ErrStrERR_Gram_HSC24_Unsupport", ref _ErrStrERR_Gram_HSC24_Unsupport); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查FOLLOW版本不一致
        /// </summary>
        public static string ErrStrERR_FOLLOW_ConflictResources
        {
            get { return ReadLang("Error", "ErrStrERR_FOLLOW_ConflictResources", ref _ErrStrERR_FOLLOW_ConflictResources); }
        }
        
        /// <summary>
        /// 重复编号冲突, 请检查PTF版本不一致
        /// </summary>
        public static string ErrStrERR_PTF_ConflictResources
        {
            get { return ReadLang("Error", "ErrStrERR_PTF_ConflictResources", ref _ErrStrERR_PTF_ConflictResources); }
        }

        /// <summary>
        /// 重复编号冲突, 请检查DSZR版本不一致
        /// </summary>
        public static string ErrStrERR_DSZR_ConflictResources
        {
            // Last entry of the family. Its key and ref field pair with nothing else in the class,
            // so it can be edited or removed without affecting any other getter here.
            get { return ReadLang("Error", "ErrStrERR_DSZR_ConflictResources", ref _ErrStrERR_DSZR_ConflictResources); }
        }
    }
}
