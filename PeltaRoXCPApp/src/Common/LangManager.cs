/*
 * Caches localized strings read through MultiLanguage.ReadLang, keyed by section and key joined
 * with an underscore, so each text is read once and then served from a dictionary. Init must run
 * before IniString or ErrString, because the dictionary starts out null. ErrString builds error
 * text from the "Error" section and appends version details for some codes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using System.Reflection;

using PeltaRo.XCPApp;


namespace PeltaRo.XCPApp.Common
{
    /// <summary>
    /// 多语言管理类
    /// </summary>
    public static class LangManager
    {
        private static Dictionary<string, string> dict = null;
        private static Action<string> ac;
        public static void Init()
        {
            string[] names = Enum.GetNames(typeof(ErrCodeEnum));

            dict = new Dictionary<string, string>();
            // Each error code name starts with a null value.
            Array.ForEach(names, name => dict.Add(name, null));
        }

        private static void Init(object obj)
        {
            Type t = obj.GetType();
            FieldInfo[] infos = t.GetFields();

            Array.ForEach(infos, info =>
            {
                // The section is the type name without "Lang" and "Struct", so a type named
                // "MainLangStruct" reads section "Main". Each public field gets the string stored
                // under its own name.
                string strVal = IniString(t.Name.Replace("Lang", "").Replace("Struct", ""), info.Name);
                info.SetValue(obj, strVal);
            });
        }


        public static string IniString(string sec, string iniKey)
        {
            string key = sec + "_" + iniKey;
            // Adding a null entry first lets the indexer below read the key without throwing.
            if (!dict.ContainsKey(key))
            {
                dict.Add(key, null);
            }

            string valStr = dict[key];
            // Null means the value has not been read yet. An empty string stays cached and is not
            // read again.
            if (valStr == null)
            {
                
                MultiLanguage.ReadLang(sec, iniKey, ref valStr);
                // A value of "." (after trimming) stands for empty text.
                if (valStr.Trim().Equals("."))
                {
                    valStr = string.Empty;
                }

                dict[key] = valStr;
            }
            return valStr;
        }

        /// <summary>
        /// 根据错误码取得错误文本
        /// </summary>
        public static string ErrString(ErrCodeEnum ErrCode)
        {
            string valStr = IniString("Error", "ErrStr" + ErrCode.ToString());
            // Codes not listed here return the text exactly as read.
            switch (ErrCode)
            {
                case ErrCodeEnum.FWSysVersion:
                    valStr = valStr + XCPProject.ActivePLC.VerInfo.SelInfo.FWVerMes;
                    break;
                case ErrCodeEnum.SoftSysVersion:
                    valStr = valStr + XCPProject.ActivePLC.VerInfo.FWInfo.CurSoftVerMes;
                    break;
                case ErrCodeEnum.FWSerialVersion:
                    valStr = valStr + XCPProject.ActivePLC.VerInfo.SelInfo.FWVerMes;
                    break;
                case ErrCodeEnum.SoftSerialVersion:
                    valStr = valStr + XCPProject.ActivePLC.VerInfo.FWInfo.CurSoftVerMes;
                    break;
                case ErrCodeEnum.FileFormatNew:
                    // Adds the project's current file version and the supported version, 1.7, each
                    // on its own line.
                    valStr = valStr + " \r\nThis File Version:" + XCPProject.CurFileVersion + "\r\nSupport File Version:" + 1.7;
                    break;
            }
            return valStr;
        }
    }
}
