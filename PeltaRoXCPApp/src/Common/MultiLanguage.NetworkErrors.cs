/*
 * Supplies localized device and network error messages. Each message is read lazily from the
 * "DevError" section of the language file through IniOpt.ReadLangStrValue, using a key that
 * matches the property name. Every getter works the same way: on first access its cached field is
 * null, so the string is read and stored, and later accesses return the stored value without
 * reading the file again. Only null triggers a read, so a lookup that yields null is retried on
 * the next access, while an empty string stays cached. No setup order is needed, because each
 * property does its own read on first get.
 */
using PeltaRo.XCPApp.Common;
namespace PeltaRo.XCPApp.Common
{
    /// <summary>
    /// 本类实现多语言功能
    /// </summary>
    public static partial class MultiLanguage
    {
        public static string ErrRegisterNetworkType
        {
            get
            {
                // The null check is the only cache test, so after this property's first non-null
                // read, later edits to the language file are not seen.
                if (_ErrRegisterNetworkType == null)
                {
                    _ErrRegisterNetworkType = IniOpt.ReadLangStrValue("DevError", "ErrRegisterNetworkType");
                }
                return _ErrRegisterNetworkType;
            }
        }
        public static string ErrGetDeviceInfoFromServer
        {
            get
            {
                if (_ErrGetDeviceInfoFromServer == null)
                {
                    // The section and key are literal strings. Renaming this property does not
                    // change the key, so the ini entry must be renamed separately if the two
                    // should stay matched.
                    _ErrGetDeviceInfoFromServer = IniOpt.ReadLangStrValue("DevError", "ErrGetDeviceInfoFromServer");
                }
                return _ErrGetDeviceInfoFromServer;
            }
        }
        public static string ErrTransmitCmd
        {
            get
            {
                if (_ErrTransmitCmd == null)
                {
                    _ErrTransmitCmd = IniOpt.ReadLangStrValue("DevError", "ErrTransmitCmd");
                }
                return _ErrTransmitCmd;
            }
        }
        public static string ErrHeartCmdToServer
        {
            get
            {
                // The key is read exactly as written, so it must match the ini entry's spelling
                // and case as the lookup compares them.
                if (_ErrHeartCmdToServer == null)
                {
                    _ErrHeartCmdToServer = IniOpt.ReadLangStrValue("DevError", "ErrHeartCmdToServer");
                }
                return _ErrHeartCmdToServer;
            }
        }
        public static string ErrPunchHole
        {
            get
            {
                // Each property keeps its own cached field. Reading one message never fills or
                // refreshes another.
                if (_ErrPunchHole == null)
                {
                    _ErrPunchHole = IniOpt.ReadLangStrValue("DevError", "ErrPunchHole");
                }
                return _ErrPunchHole;
            }
        }
        public static string ErrNATTraversing
        {
            get
            {
                if (_ErrNATTraversing == null)
                {
                    _ErrNATTraversing = IniOpt.ReadLangStrValue("DevError", "ErrNATTraversing");
                }
                return _ErrNATTraversing;
            }
        }
        public static string ErrConnectGPRS
        {
            get
            {
                if (_ErrConnectGPRS == null)
                {
                    _ErrConnectGPRS = IniOpt.ReadLangStrValue("DevError", "ErrConnectGPRS");
                }
                return _ErrConnectGPRS;
            }
        }
        public static string ErrDisconnectGPRS
        {
            get
            {
                if (_ErrDisconnectGPRS == null)
                {
                    // This message and the connect message above use separate keys, so each needs
                    // its own entry in the language file.
                    _ErrDisconnectGPRS = IniOpt.ReadLangStrValue("DevError", "ErrDisconnectGPRS");
                }
                return _ErrDisconnectGPRS;
            }
        }
        public static string ErrGetNextServerInfo
        {
            get
            {
                if (_ErrGetNextServerInfo == null)
                {
                    _ErrGetNextServerInfo = IniOpt.ReadLangStrValue("DevError", "ErrGetNextServerInfo");
                }
                return _ErrGetNextServerInfo;
            }
        }

        /// <summary>
        /// PLC唤醒失败
        /// </summary>
        public static string ErrWakeUp
        {
            get
            {
                if (_ErrWakeUp == null)
                {
                    // This lookup uses the same pattern and section as the network messages above.
                    _ErrWakeUp = IniOpt.ReadLangStrValue("DevError", "ErrWakeUp");
                }
                return _ErrWakeUp;
            }
        }




        //funcB
        public static string ErrNotSupportFuncB
        {
            get
            {
                if (_ErrNotSupportFuncB == null)
                {
                    // The funcB messages share the "DevError" section with the network ones, so
                    // every key in this class must be unique within that one section.
                    _ErrNotSupportFuncB = IniOpt.ReadLangStrValue("DevError", "ErrNotSupportFuncB");
                }
                return _ErrNotSupportFuncB;
            }
        }
        public static string ErrFuncBCompile
        {
            get
            {
                if (_ErrFuncBCompile == null)
                {
                    _ErrFuncBCompile = IniOpt.ReadLangStrValue("DevError", "ErrFuncBCompile");
                }
                return _ErrFuncBCompile;
            }
        }
        public static string ErrFuncBLink
        {
            get
            {
                if (_ErrFuncBLink == null)
                {
                    _ErrFuncBLink = IniOpt.ReadLangStrValue("DevError", "ErrFuncBLink");
                }
                return _ErrFuncBLink;
            }
        }
        public static string ErrNotSupportSBlock
        {
            get
            {
                if (_ErrNotSupportSBlock == null)
                {
                    _ErrNotSupportSBlock = IniOpt.ReadLangStrValue("DevError", "ErrNotSupportSBlock");
                }
                return _ErrNotSupportSBlock;
            }
        }
        public static string ErrExpand_Collapse
        {
            get
            {
                if (_ErrExpand_Collapse == null)
                {
                    // The underscore in the key is passed through unchanged. The ini entry must
                    // use the same spelling.
                    _ErrExpand_Collapse = IniOpt.ReadLangStrValue("DevError", "ErrExpand_Collapse");
                }
                return _ErrExpand_Collapse;
            }
        }
        public static string ErrCantFindBlock
        {
            get
            {
                if (_ErrCantFindBlock == null)
                {
                    // A missing entry shows up here only as whatever ReadLangStrValue returns.
                    // This getter adds no fallback text of its own.
                    _ErrCantFindBlock = IniOpt.ReadLangStrValue("DevError", "ErrCantFindBlock");
                }
                return _ErrCantFindBlock;
            }
        }

    }
}
