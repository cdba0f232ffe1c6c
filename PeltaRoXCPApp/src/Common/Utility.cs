/*
 * Collects the program's shared helpers in one static class. Path properties build every data path
 * from the program directory, and every runtime path from a PeltaRoXCP folder under the user's
 * temp directory; they are recomputed on each read. Message helpers send text to message boxes,
 * the output window or the status bar, and the error variants skip OK codes and empty text. The
 * rest covers file-based object serialization, file and folder operations that fail quietly, bit
 * and number conversions with display-style formatting and parsing, and WinForms helpers for combo
 * boxes, text boxes and grids. Several file, registry and network helpers catch exceptions and
 * report failure as false, an empty result or nothing at all.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using PeltaRo.XCPApp.WinForms;

namespace PeltaRo.XCPApp.Common
{
    /// <summary>
    /// 公用函数：路径、提示信息、序列化、文件、位操作与界面辅助
    /// 程序目录下放随程序发布的数据(语言、机型、配置块、C编译工具)，
    /// 用户临时目录下的PeltaRoXCP放运行时生成的文件(工程解压、备份、编译中间文件)。
    /// 所有目录路径以目录分隔符结尾。
    /// </summary>
    public static class Utility
    {
        #region 路径
        /// <summary>
        /// The separator is kept as a string so the path properties can concatenate it: "\" on
        /// Windows, "/" where the runtime uses forward slashes.
        /// </summary>
        private static readonly string S = Path.DirectorySeparatorChar.ToString();
        /// <summary>
        /// Any trailing separator is trimmed and exactly one is added back, so a base directory
        /// given with or without the final separator gives the same result.
        /// </summary>
        private static string AppDir { get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + S; } }
        /// <summary>
        /// Tmp, Backup, Acc, Prj and CTmp all sit under this root, so runtime files stay apart from
        /// the shipped data in the program directory.
        /// </summary>
        private static string TmpRoot { get { return Path.GetTempPath().TrimEnd('/', '\\') + S + "PeltaRoXCP" + S; } }

        /// <summary>
        /// The extensions are stored without a leading dot; GetAllFiles prefixes "*." itself, so
        /// pass these constants as they are.
        /// </summary>
        public const string ExtName_XCP = "xcp";
        public const string ExtName_XCD = "xcd";
        public const string ExtName_XCM = "xcm";

        /// <summary>命令行给出的工程文件，空为无</summary>
        public static string Path_StartFile = "";

        //程序目录下的数据
        public static string Path_AppConfig { get { return AppDir + "AppConfig.ini"; } }
        public static string Path_OEMFile { get { return AppDir + "OEM.ini"; } }
        public static string Path_DockPanel { get { return AppDir + "DockPanel.config"; } }
        /// <summary>语言目录：程序目录下以语种命名(如 en)，帮助文件在其下的 Help 目录</summary>
        public static string Path_LangFolder { get { return AppDir + MultiLanguage.Nation + S; } }
        /// <summary>
        /// Nation is read on every access, so after a language switch the next read already points
        /// into the new language folder.
        /// </summary>
        public static string Path_LangDefaultRegComment { get { return Path_LangFolder + "RegComment.XMD"; } }
        public static string Path_SerialFolder { get { return AppDir + "Serial" + S; } }
        public static string Path_HardwareFolder { get { return AppDir + "Hardware" + S; } }
        public static string Path_CfgBlockFolder { get { return AppDir + "CfgBlock" + S; } }
        public static string Path_CfgTempleteInst { get { return Path_CfgBlockFolder + "CfgTemplete.ini"; } }
        public static string Path_CFuncLibFolder { get { return AppDir + "CFuncLib" + S; } }
        public static string Path_ObjectIniFile { get { return AppDir + "Object.ini"; } }
        public static string Path_InstCodeIniFile { get { return AppDir + "InstCode.ini"; } }
        public static string Path_InstInfoXMLFile { get { return AppDir + "InstInfo.xml"; } }

        //C编译工具
        /// <summary>工具所在目录在程序目录下第三层：给链接器的目标文件名为 ..\..\..\ 加程序目录下的路径(Link 据此找回文件)</summary>
        public static string Path_BIN { get { return AppDir + "Compiler" + S + "Tools" + S + "BIN" + S; } }
        /// <summary>
        /// INC, LIB and SMP are siblings of Tools under Compiler; the generated header below goes
        /// to INC while the matching source goes to SMP.
        /// </summary>
        public static string Path_INC { get { return AppDir + "Compiler" + S + "INC" + S; } }
        public static string Path_LIB { get { return AppDir + "Compiler" + S + "LIB" + S; } }
        public static string Path_SMP { get { return AppDir + "Compiler" + S + "SMP" + S; } }
        /// <summary>编译出的功能块目标文件：在程序目录下，以符合上述目标文件名</summary>
        public static string Path_PrjFuncBlcoks { get { return AppDir + "FuncBlocks" + S; } }
        /// <summary>
        /// Compiler intermediates go under the temp root, unlike the SMP and INC files, which stay
        /// inside the program's compiler tree.
        /// </summary>
        public static string Path_TMP { get { return TmpRoot + "CTmp" + S; } }
        public static string Path_useFuncbInst_c { get { return Path_SMP + "useFuncbInst.c"; } }
        public static string Path_useFuncbInst_h { get { return Path_INC + "useFuncbInst.h"; } }
        public static string Path_CFuncAddrFile { get { return Path_SMP + "cfuncaddr.inc"; } }
        public static string Path_SysRegAddrFile { get { return Path_SMP + "sysregaddr.inc"; } }

        //用户临时目录下的运行文件
        public static string Path_TmpFolder { get { return TmpRoot + "Tmp" + S; } }
        public static string Path_BackupFolder { get { return TmpRoot + "Backup" + S; } }
        public static string Path_AccFolder { get { return TmpRoot + "Acc" + S; } }
        public static string Path_Acc_InstInfoFile { get { return Path_AccFolder + "InstInfo.acc"; } }
        /// <summary>工程文件解压目录</summary>
        public static string Path_SaveZipFolder { get { return TmpRoot + "Prj" + S; } }
        /// <summary>
        /// This is the function block folder of the unpacked project, separate from
        /// Path_PrjFuncBlcoks in the program directory.
        /// </summary>
        public static string Path_SavePrjFuncBlocks { get { return Path_SaveZipFolder + "FuncBlocks" + S; } }
        public static string Path_IPDevices { get { return Path_SaveZipFolder + "IPDevices.XMD"; } }
        public static string Path_XCPProUpdate { get { return Path_TmpFolder + "XCPProUpdate.xml"; } }
        public static string Path_TmpInstFile { get { return Path_TmpFolder + "TmpInst.txt"; } }
        public static string Path_ConfigBlockFile { get { return Path_TmpFolder + "ConfigBlock.txt"; } }
        //编译、下载用文件
        public static string Path_PrjHead { get { return Path_TmpFolder + "PrjHead.bin"; } }
        public static string Path_InternalCode { get { return Path_TmpFolder + "InternalCode.bin"; } }
        public static string Path_ExeCode { get { return Path_TmpFolder + "ExeCode.bin"; } }
        public static string Path_FlowCode { get { return Path_TmpFolder + "FlowCode.bin"; } }
        public static string Path_TGFile { get { return Path_TmpFolder + "TG.bin"; } }
        public static string Path_Funcb { get { return Path_TmpFolder + "Funcb.bin"; } }
        public static string Path_FuncbInst { get { return Path_TmpFolder + "FuncbInst.bin"; } }
        public static string Path_FuncBaseTbl { get { return Path_TmpFolder + "FuncBaseTbl.bin"; } }
        public static string Path_ObjBaseTbl { get { return Path_TmpFolder + "ObjBaseTbl.bin"; } }
        public static string Path_InterruptFile { get { return Path_TmpFolder + "Interrupt.bin"; } }
        public static string Path_ConfigTbl { get { return Path_TmpFolder + "ConfigTbl.bin"; } }
        public static string Path_SysfuncbList { get { return Path_TmpFolder + "SysfuncbList.txt"; } }
        public static string Path_SBlocksFile { get { return Path_TmpFolder + "SBlocks.bin"; } }
        #endregion

        #region 提示信息
        /// <summary>
        /// 对话框标题取自语言文件；语言文件未读入或读不出时用英文，错误提示因此不依赖语言文件
        /// </summary>
        private static string Caption(Func<string> Lang, string English)
        {
            // Lang may throw when the language tables are not loaded yet; the exception is
            // swallowed so the English caption can still be used.
            try
            {
                string s = Lang();
                // An empty caption from the language file also falls back to English.
                if (!string.IsNullOrEmpty(s)) { return s; }
            }
            catch (Exception) { }
            return English;
        }

        public static void ShowErrMsg(string Msg)
        {
            ShowErrMsg(Msg, Caption(() => MultiLanguage.LangUtility.Err, "Error"));
        }

        public static void ShowErrMsg(string Msg, string Caption)
        {
            // A null or empty message shows no box, so callers can pass a lookup result without
            // checking it first.
            if (!string.IsNullOrEmpty(Msg))
            {
                MessageBox.Show(Msg, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>IsShow为false时(如自动备份)只写入输出窗口，不弹出对话框</summary>
        public static void ShowErrMsg(string Msg, bool IsShow)
        {
            if (IsShow) { ShowErrMsg(Msg); }
            else { AddHideMsg(Msg); }
        }

        /// <summary>OK不提示</summary>
        public static void ShowErrMsg(ErrCodeEnum Err)
        {
            // The text comes from MultiLanguage.ErrString, so the message follows the current
            // language.
            if (Err != ErrCodeEnum.OK) { ShowErrMsg(MultiLanguage.ErrString(Err)); }
        }

        /// <summary>列出所有非OK的错误，其后附上Info</summary>
        public static void ShowErrMsg(List<ErrCodeEnum> Errs, string Info)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ErrCodeEnum e in Errs)
            {
                // OK entries are skipped. For {OK, A, OK} only A's text is shown, as one line,
                // followed by Info.
                if (e != ErrCodeEnum.OK) { sb.AppendLine(MultiLanguage.ErrString(e)); }
            }
            // If every entry is OK (or the list is empty) nothing is shown, not even Info.
            if (sb.Length > 0) { ShowErrMsg(sb.ToString() + Info); }
        }

        public static void ShowInfoMsg(string Msg)
        {
            ShowInfoMsg(Msg, Caption(() => MultiLanguage.LangUtility.hint, "Information"));
        }

        public static void ShowInfoMsg(string Msg, string Caption)
        {
            if (!string.IsNullOrEmpty(Msg))
            {
                MessageBox.Show(Msg, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public static DialogResult ShowAskMsg(string Msg)
        {
            return ShowAskMsg(Msg, Caption(() => MultiLanguage.LangUtility.Ask, "Question"));
        }

        public static DialogResult ShowAskMsg(string Msg, string Caption)
        {
            // Unlike the error and info helpers, this shows a box even for an empty message; it
            // returns OK or Cancel.
            return MessageBox.Show(Msg, Caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>写入输出窗口并显示该窗口</summary>
        public static void AddMsg(string Msg)
        {
            // The output window is the single instance from GetInstance; passing true makes the
            // window visible.
            if (!string.IsNullOrEmpty(Msg)) { OutPutForm.GetInstance().AddMsg(Msg, true); }
        }

        /// <summary>写入输出窗口，不改变窗口的显示</summary>
        public static void AddHideMsg(string Msg)
        {
            if (!string.IsNullOrEmpty(Msg)) { OutPutForm.GetInstance().AddMsg(Msg, false); }
        }

        public static void AddMsg(ErrCodeEnum Err)
        {
            if (Err != ErrCodeEnum.OK) { AddMsg(MultiLanguage.ErrString(Err)); }
        }

        /// <summary>加入输出窗口的错误列表</summary>
        public static void AddMsg(ErrMsgStruct Err)
        {
            // No OK check is made here; every ErrMsgStruct is added to the list.
            OutPutForm.GetInstance().AddListMsg(Err);
        }

        /// <summary>IsList为true时清除错误列表，否则清除输出信息</summary>
        public static void ClearMsg(bool IsList)
        {
            if (IsList) { OutPutForm.GetInstance().ClearListMsg(); }
            else { OutPutForm.GetInstance().ClearMsg(); }
        }

        public static void ShowSBarInfo(string Info)
        {
            // Status bar text is always drawn in black through this helper.
            MainForm.GetInstance().ShowSBarInfo(Info, Color.Black);
        }

        public static void ShowSBarRowCol(int RowIndex, int ColIndex)
        {
            MainForm.GetInstance().ShowSBarRowCol(RowIndex, ColIndex);
        }

        /// <summary>只写入跟踪输出，不打扰用户</summary>
        public static void Debug(Exception ex)
        {
            Trace.WriteLine(ex.ToString());
        }
        #endregion

        #region 序列化
        /// <summary>IsBinXML为true用BinaryFormatter，否则用obj类型的XmlSerializer</summary>
        public static bool WriteObjectToXMLFile(object obj, string FilePath, bool IsBinXML)
        {
            // The flag only chooses the format; the file name and extension are left to the
            // caller.
            return IsBinXML ? WriteObjectToBinXMLFile(obj, FilePath) : WriteObjectToTextXMLFile(obj, FilePath);
        }

        public static bool ReadObjectFromXMLFile(ref object obj, string FilePath, bool IsBinXML)
        {
            return IsBinXML ? ReadObjectFromBinXMLFile(ref obj, FilePath) : ReadObjectFromTextXMLFile(ref obj, FilePath);
        }

        public static bool WriteObjectToTextXMLFile(object obj, string FilePath)
        {
            try
            {
                // CreateDirectory makes every missing folder on the path and does nothing if they
                // already exist.
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                // FileMode.Create starts the file from empty, overwriting any existing content.
                using (FileStream fs = new FileStream(FilePath, FileMode.Create))
                {
                    // The serializer is built from the runtime type, so a derived object is
                    // written with its own members.
                    new XmlSerializer(obj.GetType()).Serialize(fs, obj);
                }
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>按obj现有的类型读出，失败时obj不变</summary>
        public static bool ReadObjectFromTextXMLFile(ref object obj, string FilePath)
        {
            try
            {
                using (FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                {
                    // obj must already hold an instance, because its type picks the serializer;
                    // obj is replaced only after Deserialize returns.
                    obj = new XmlSerializer(obj.GetType()).Deserialize(fs);
                }
                return true;
            }
            catch (Exception) { return false; }
        }

        public static bool WriteObjectToBinXMLFile(object obj, string FilePath)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                using (FileStream fs = new FileStream(FilePath, FileMode.Create))
                {
                    // BinaryFormatter stores the type information along with the data, which is
                    // why the reader needs no type hint.
                    new BinaryFormatter().Serialize(fs, obj);
                }
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>二进制文件自带类型，obj传入什么都可以</summary>
        public static bool ReadObjectFromBinXMLFile(ref object obj, string FilePath)
        {
            try
            {
                using (FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                {
                    obj = new BinaryFormatter().Deserialize(fs);
                }
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>加密功能块源码：UTF8字节逐个与随位置变化的掩码异或，Decrypt还原</summary>
        public static byte[] Encrypt(string Source)
        {
            // A null Source is treated as empty and gives an empty array.
            return XorMask(Encoding.UTF8.GetBytes(Source ?? ""));
        }

        public static string Decrypt(byte[] Data)
        {
            // Data is cloned because XorMask works in place; applying the same mask twice restores
            // the original bytes, so the caller's array keeps its encrypted content.
            return Data == null ? "" : Encoding.UTF8.GetString(XorMask((byte[])Data.Clone()));
        }

        private static byte[] XorMask(byte[] Data)
        {
            for (int i = 0; i < Data.Length; i++)
            {
                // The mask for position i is 0xA5 + 7*i truncated to a byte. Position 0 uses 0xA5
                // and position 1 uses 0xAC; since 7 and 256 share no factor, the sequence repeats
                // every 256 bytes.
                Data[i] ^= (byte)(0xA5 + i * 7);
            }
            return Data;
        }
        #endregion

        #region 文件
        /// <summary>与System.IO.File同名，类内用到System.IO.File时须写全名</summary>
        public static class File
        {
            /// <summary>
            /// Forwards to the outer DeleteFile, so read-only files are deleted too and errors stay
            /// silent.
            /// </summary>
            public static void Delete(string FilePath)
            {
                DeleteFile(FilePath);
            }

            public static void DeleteDirecory(string Folder)
            {
                try
                {
                    // The recursive delete removes subfolders and files; if it fails partway,
                    // whatever was already removed stays removed.
                    if (Directory.Exists(Folder)) { Directory.Delete(Folder, true); }
                }
                catch (Exception) { }
            }
        }

        /// <summary>删除文件(含只读文件)，文件不存在或删除失败时不报错</summary>
        public static void DeleteFile(string FilePath)
        {
            try
            {
                if (System.IO.File.Exists(FilePath))
                {
                    // The read-only flag is cleared first because File.Delete refuses read-only
                    // files.
                    RemoveFileReadOnly(FilePath);
                    System.IO.File.Delete(FilePath);
                }
            }
            catch (Exception) { }
        }

        /// <summary>删除目录下的所有文件，保留目录</summary>
        public static void DeleteFiles(string Folder)
        {
            if (Directory.Exists(Folder))
            {
                // Only files directly in Folder are deleted; subfolders and their contents stay.
                foreach (string f in Directory.GetFiles(Folder)) { DeleteFile(f); }
            }
        }

        public static bool IsFileReadOnly(string FilePath)
        {
            // A missing file counts as not read-only, so RemoveFileReadOnly does nothing for it.
            return System.IO.File.Exists(FilePath) && (System.IO.File.GetAttributes(FilePath) & FileAttributes.ReadOnly) != 0;
        }

        public static void RemoveFileReadOnly(string FilePath)
        {
            if (IsFileReadOnly(FilePath))
            {
                // Only the ReadOnly flag is cleared; every other attribute is kept.
                System.IO.File.SetAttributes(FilePath, System.IO.File.GetAttributes(FilePath) & ~FileAttributes.ReadOnly);
            }
        }

        /// <summary>各目录(不含子目录)中扩展名为ExtName的文件，"*"为所有文件；按名称排序，不存在的目录跳过</summary>
        public static void GetAllFiles(string[] Folders, List<string> Files, string ExtName)
        {
            foreach (string folder in Folders)
            {
                // Missing folders are skipped without an error.
                if (!Directory.Exists(folder)) { continue; }
                // "*" matches every file; "xcp" becomes "*.xcp". On Windows a three-letter pattern
                // like this also matches longer extensions that start with those letters.
                string[] arr = Directory.GetFiles(folder, ExtName == "*" ? "*" : "*." + ExtName);
                // The ordinal sort gives an order that does not depend on culture. Sorting happens
                // per folder, so the result lists folder by folder in the order given, then by
                // name.
                Array.Sort(arr, StringComparer.Ordinal);
                // The results are appended, so entries already in Files are kept.
                Files.AddRange(arr);
            }
        }

        /// <summary>目录展开为其下(含子目录)所有文件，其它路径原样加入</summary>
        public static void GetAllFileNames(string[] Paths, List<string> Files)
        {
            foreach (string p in Paths)
            {
                if (Directory.Exists(p))
                {
                    // Sorting by full path mixes a folder's own files in among its subfolders'
                    // files in path order.
                    string[] arr = Directory.GetFiles(p, "*", SearchOption.AllDirectories);
                    Array.Sort(arr, StringComparer.Ordinal);
                    Files.AddRange(arr);
                }
                else
                {
                    // Anything that is not an existing directory is added without checking that it
                    // exists.
                    Files.Add(p);
                }
            }
        }

        /// <summary>从目录FromFolder(以分隔符结尾)到ToPath的相对路径，以\分隔(工具参数与 Link 所用的形式)</summary>
        public static string GetRelativePath(string FromFolder, string ToPath)
        {
            Uri to = new Uri(Path.GetFullPath(ToPath));
            // FromFolder must end with a separator; otherwise its last segment is taken as a file
            // name and the result has one ".." too few. From C:\A\B\ to C:\A\C\x.obj gives
            // ../C/x.obj.
            Uri rel = new Uri(Path.GetFullPath(FromFolder)).MakeRelativeUri(to);
            // Paths on different drives have no relative form, so the absolute local path of
            // ToPath is returned.
            if (rel.IsAbsoluteUri) { return to.LocalPath; }
            // Unescaping turns %20 and similar escapes back into characters, and slashes become
            // backslashes, so ../C/x.obj ends up as ..\C\x.obj.
            return Uri.UnescapeDataString(rel.ToString()).Replace('/', '\\');
        }

        /// <summary>相对于BasePath所在目录(BasePath为文件，或以分隔符结尾的目录)的绝对路径</summary>
        public static string GetAbsolutePath(string BasePath, string RelativePath)
        {
            // With BasePath C:\P\a.xcp and RelativePath " sub\b.c " the result is C:\P\sub\b.c;
            // for a directory ending in a separator, GetDirectoryName returns that directory
            // itself.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(BasePath), RelativePath.Trim()));
        }

        /// <summary>是否已有同一程序的其它进程在运行</summary>
        public static bool PrevInstance(string ExePath)
        {
            // The count includes the calling process, so more than one means another copy is
            // running; processes match by file name without extension.
            return Process.GetProcessesByName(Path.GetFileNameWithoutExtension(ExePath)).Length > 1;
        }

        /// <summary>
        /// 读出隐藏密码：HKCU\Software\PeltaRo\XCPApp 的多字符串值 HidePsw，没有时为空数组
        /// </summary>
        public static void ReadRegistryHidePsw(out string[] Psws)
        {
            Psws = null;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\PeltaRo\XCPApp"))
                {
                    // The as cast gives null when the value is missing or is not a multi-string,
                    // and that case is then handled below.
                    if (key != null) { Psws = key.GetValue("HidePsw") as string[]; }
                }
            }
            catch (Exception) { }
            // Callers always get an array and never null.
            if (Psws == null) { Psws = new string[0]; }
        }

        /// <summary>取网页内容，EncodingName为空时按UTF-8；取不到时返回空串</summary>
        public static string GetHtml(string Url, string EncodingName)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    // An empty name selects UTF-8; any other name must be an encoding name the
                    // runtime knows, or the exception ends up as an empty result.
                    wc.Encoding = EncodingName == "" ? Encoding.UTF8 : Encoding.GetEncoding(EncodingName);
                    return wc.DownloadString(Url);
                }
            }
            catch (Exception) { return ""; }
        }

        public static void Wait(int ms)
        {
            // The calling thread is blocked; on the UI thread the window stops responding for that
            // time.
            Thread.Sleep(ms);
        }

        /// <summary>文件格式版本与当前版本比较</summary>
        public static ErrCodeEnum DecideVersion(double FileVersion, double CurVersion)
        {
            // The versions are compared as exact doubles, so only equal values give OK.
            if (FileVersion < CurVersion) { return ErrCodeEnum.FileFormatOld; }
            if (FileVersion > CurVersion) { return ErrCodeEnum.FileFormatNew; }
            return ErrCodeEnum.OK;
        }

        /// <summary>
        /// 比较两个日期：Decide为0相同，1为NewDate较早，2为NewDate较新；日期无法识别时返回false
        /// </summary>
        public static bool CheckDateNew(string CurDate, string NewDate, out int Decide)
        {
            DateTime cur, latest;
            Decide = 0;
            // Both strings are parsed with the invariant culture. If either fails, the method
            // returns false with Decide left at 0.
            if (!DateTime.TryParse(CurDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out cur)
                || !DateTime.TryParse(NewDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out latest))
            {
                return false;
            }
            // Decide is 2 when NewDate is later than CurDate, 1 when it is earlier and 0 when they
            // are equal.
            Decide = latest == cur ? 0 : (latest < cur ? 1 : 2);
            return true;
        }
        #endregion

        #region 位与数值
        public static int GetBit(int Val, int BitIndex)
        {
            return (Val >> BitIndex) & 1;
        }

        public static int GetBits(int Val, int BitIndex, int BitCount)
        {
            // Shifting right brings the field down to bit 0 and the mask keeps BitCount bits. Val
            // 0xB4, BitIndex 2 and BitCount 3 give 0x2D & 7 = 5.
            return (Val >> BitIndex) & Mask(BitCount);
        }

        public static int SetBit(int Val, int BitVal, int BitIndex)
        {
            // Any nonzero BitVal sets the bit; only 0 clears it.
            return BitVal != 0 ? Val | (1 << BitIndex) : Val & ~(1 << BitIndex);
        }

        /// <summary>用Bits的低BitCount位替换Val中从BitIndex起的BitCount位</summary>
        public static int SetBits(int Val, int Bits, int BitIndex, int BitCount)
        {
            int m = Mask(BitCount) << BitIndex;
            // Bits above BitCount are dropped by the mask. Val 0xFF, Bits 2, BitIndex 4 and
            // BitCount 2 give m = 0x30, then 0xCF | 0x20 = 0xEF.
            return (Val & ~m) | ((Bits << BitIndex) & m);
        }

        private static int Mask(int BitCount)
        {
            // C# masks int shift counts to 5 bits, so 1 << 32 would be 1 and the mask would be 0;
            // 32 or more is therefore set to all ones.
            return BitCount >= 32 ? -1 : (1 << BitCount) - 1;
        }

        /// <summary>数组为空或全为0</summary>
        public static bool IsAllZero(short[] Arr)
        {
            // Both null and an empty array count as all zero.
            return Arr == null || Array.TrueForAll(Arr, v => v == 0);
        }

        public static bool IsAllZero(byte[] Arr)
        {
            return Arr == null || Array.TrueForAll(Arr, v => v == 0);
        }

        /// <summary>每两个字节交换高低字节(就地)</summary>
        public static void High_LowByteExchange(byte[] Buf)
        {
            if (Buf == null) { return; }
            // With an odd length the last byte has no partner and is left unchanged.
            for (int i = 0; i + 1 < Buf.Length; i += 2)
            {
                byte b = Buf[i];
                Buf[i] = Buf[i + 1];
                Buf[i + 1] = b;
            }
        }

        /// <summary>32位数占两个字：低字在前</summary>
        public static int ConvToInt(short[] Arr, int Index)
        {
            // The low word is cast to ushort so its sign does not spread into the high half: {-1,
            // 0} gives 65535, not -1.
            return (ushort)Arr[Index] | (Arr[Index + 1] << 16);
        }

        /// <summary>4字节，低字节在前</summary>
        public static int ConvToInt(byte[] Buf, int Index)
        {
            // BitConverter uses the machine's byte order, which is low byte first on little-endian
            // platforms.
            return BitConverter.ToInt32(Buf, Index);
        }

        public static void IntToArr(int Val, short[] Arr, int Index)
        {
            // Each word keeps 16 bits of Val; the high word comes from an arithmetic shift, so a
            // negative Val gives -1 there.
            Arr[Index] = (short)Val;
            Arr[Index + 1] = (short)(Val >> 16);
        }

        /// <summary>从Start起16位组成一个字，Start处为最低位；超出部分为0</summary>
        public static short GetShortFromBitArray(BitArray Bits, int Start)
        {
            // The cast keeps the low 16 bits, so bit Start+15 becomes the sign bit.
            return (short)GetIntFromBitArray(Bits, Start, 16);
        }

        public static int GetIntFromBitArray(BitArray Bits, int Start)
        {
            return GetIntFromBitArray(Bits, Start, 32);
        }

        private static int GetIntFromBitArray(BitArray Bits, int Start, int Count)
        {
            int v = 0;
            // Positions past the end of Bits are read as 0 instead of throwing.
            for (int i = 0; i < Count && Start + i < Bits.Length; i++)
            {
                // For i = 31, 1 << i is the sign bit, so a set bit 31 gives a negative result.
                if (Bits[Start + i]) { v |= 1 << i; }
            }
            return v;
        }

        /// <summary>按显示方式显示16位数</summary>
        public static string GetShowStyleValue(ShowStyleEnum Style, short Val)
        {
            switch (Style)
            {
                // A negative value already gives 16 two's-complement digits; PadLeft only fills
                // out positive values, so 5 becomes 0000000000000101.
                case ShowStyleEnum.Bin: return Convert.ToString(Val, 2).PadLeft(16, '0');
                case ShowStyleEnum.Hex: return ((ushort)Val).ToString("X4");
                // The ushort cast shows -1 as 65535.
                case ShowStyleEnum.NoSign: return ((ushort)Val).ToString();
                // The two bytes are in machine order, so on little-endian 0x4142 gives bytes 0x42,
                // 0x41 and shows as "BA".
                case ShowStyleEnum.Char: return BytesToChars(BitConverter.GetBytes(Val));
                default: return Val.ToString();
            }
        }

        /// <summary>按显示方式显示32位数</summary>
        public static string GetShowStyleValue(ShowStyleEnum Style, int Val)
        {
            switch (Style)
            {
                case ShowStyleEnum.Bin: return Convert.ToString(Val, 2).PadLeft(32, '0');
                // A negative int is formatted as its 8-digit two's-complement hex.
                case ShowStyleEnum.Hex: return Val.ToString("X8");
                case ShowStyleEnum.NoSign: return ((uint)Val).ToString();
                case ShowStyleEnum.Char: return BytesToChars(BitConverter.GetBytes(Val));
                // The bits are reinterpreted, not converted: 0x3F800000 shows as 1.
                case ShowStyleEnum.Float: return BitConverter.ToSingle(BitConverter.GetBytes(Val), 0).ToString();
                default: return Val.ToString();
            }
        }

        /// <summary>低字节在前，控制字符显示为'?'</summary>
        private static string BytesToChars(byte[] Bytes)
        {
            StringBuilder sb = new StringBuilder();
            // Each byte maps straight to the char with the same code, so bytes of 128 and above
            // show as Latin-1 characters.
            foreach (byte b in Bytes) { sb.Append(b < 32 ? '?' : (char)b); }
            return sb.ToString();
        }

        /// <summary>把按显示方式输入的文本转为16位数，无法转换时返回false</summary>
        public static bool GetShortFromShowStyle(ShowStyleEnum Style, string Text, out short Val)
        {
            int v;
            Val = 0;
            // On failure Val stays 0.
            if (!GetValFromShowStyle(Style, Text, 16, out v)) { return false; }
            // The value was range-checked for 16 bits, so the cast only reinterprets it: NoSign
            // 65535 becomes -1.
            Val = (short)v;
            return true;
        }

        public static bool GetIntFromShowStyle(ShowStyleEnum Style, string Text, out int Val)
        {
            return GetValFromShowStyle(Style, Text, 32, out Val);
        }

        private static bool GetValFromShowStyle(ShowStyleEnum Style, string Text, int BitCount, out int Val)
        {
            Val = 0;
            Text = Text.Trim();
            try
            {
                long v;
                switch (Style)
                {
                    case ShowStyleEnum.Bin:
                    case ShowStyleEnum.Hex:
                        int fromBase = Style == ShowStyleEnum.Bin ? 2 : 16;
                        // Convert.ToInt64 returns a long; 16 hex digits with the top bit set give
                        // a negative number, which the check below rejects.
                        v = Convert.ToInt64(Text, fromBase);
                        // Shifting by BitCount must leave nothing. For 16 bits, FFFF passes (and
                        // later becomes -1) while 1FFFF leaves 1 and fails.
                        if (v < 0 || v >> BitCount != 0) { return false; }
                        break;
                    case ShowStyleEnum.NoSign:
                        // Unsigned decimal: the same check limits NoSign to 0 through 2^BitCount -
                        // 1.
                        v = long.Parse(Text, CultureInfo.InvariantCulture);
                        if (v < 0 || v >> BitCount != 0) { return false; }
                        break;
                    case ShowStyleEnum.Char:
                        byte[] b = Encoding.Default.GetBytes(Text);
                        // A 16-bit value takes at most 2 encoded bytes and a 32-bit value at most
                        // 4.
                        if (b.Length > BitCount / 8) { return false; }
                        // Resizing pads with zeros, so short text leaves the high bytes at 0; "A"
                        // becomes {0x41, 0, 0, 0}, which is 0x41 on little-endian.
                        Array.Resize(ref b, 4);
                        v = BitConverter.ToInt32(b, 0);
                        break;
                    case ShowStyleEnum.Float:
                        // Float applies only to 32-bit values; for 16 bits the text is parsed as a
                        // signed decimal.
                        if (BitCount != 32) { goto default; }
                        // float.Parse is given no culture, so unlike the other branches it uses
                        // the current culture's decimal separator; the float's bits are stored as
                        // an int.
                        v = BitConverter.ToInt32(BitConverter.GetBytes(float.Parse(Text)), 0);
                        break;
                    default:
                        v = long.Parse(Text, CultureInfo.InvariantCulture);
                        // Signed range is checked: -32768 through 32767 for 16 bits.
                        if (v < -(1L << (BitCount - 1)) || v >= 1L << (BitCount - 1)) { return false; }
                        break;
                }
                // For 32 bits the cast reinterprets: NoSign 4294967295 becomes -1.
                Val = (int)v;
                return true;
            }
            catch (Exception) { return false; }
        }
        #endregion

        #region 界面
        /// <summary>选中项为ItemStruct时取其Value，否则取选中序号；未选中为-1</summary>
        public static int GetSelectCombVal(ComboBox Comb)
        {
            // Items wrapped in ItemStruct carry their own value; any other item falls back to its
            // position.
            if (Comb.SelectedItem is ItemStruct)
            {
                return Convert.ToInt32(((ItemStruct)Comb.SelectedItem).Value);
            }
            // SelectedIndex is -1 when nothing is selected.
            return Comb.SelectedIndex;
        }

        /// <summary>选中Value为Val的ItemStruct项(其它项按序号)；没有则不选</summary>
        public static void SetCombSelectIndex(ComboBox Comb, int Val)
        {
            for (int i = 0; i < Comb.Items.Count; i++)
            {
                object item = Comb.Items[i];
                // ItemStruct items are matched by Value and other items by position, so mixed
                // lists work; the first match wins.
                if (item is ItemStruct ? Convert.ToInt32(((ItemStruct)item).Value) == Val : i == Val)
                {
                    Comb.SelectedIndex = i;
                    return;
                }
            }
            // With no match the selection is cleared instead of left on an old item.
            Comb.SelectedIndex = -1;
        }

        /// <summary>超出范围时取最近的边界值</summary>
        public static void SetUIControl(NumericUpDown Num, decimal Val)
        {
            // NumericUpDown throws when Value is outside its range, hence the clamp: with Minimum
            // 0 and Maximum 100, 150 becomes 100.
            Num.Value = Math.Max(Num.Minimum, Math.Min(Num.Maximum, Val));
        }

        public static void SetUIControl(ComboBox Comb, int Val)
        {
            SetCombSelectIndex(Comb, Val);
        }

        /// <summary>把窗体嵌入Panel显示，IsFill为true时填满Panel</summary>
        public static void FormDockToPanel(Form Frm, Control Panel, bool IsFill)
        {
            // A Form must stop being top-level before Windows Forms lets it be added as a child
            // control.
            Frm.TopLevel = false;
            Frm.FormBorderStyle = FormBorderStyle.None;
            Frm.Dock = IsFill ? DockStyle.Fill : DockStyle.None;
            // The form is added only when it is not already in Panel, so calling this again just
            // shows it and brings it forward.
            if (Frm.Parent != Panel) { Panel.Controls.Add(Frm); }
            Frm.Show();
            Frm.BringToFront();
        }

        /// <summary>光标位置：X为列，Y为行</summary>
        public static Point GetCursorPos(TextBoxBase Txt)
        {
            string text = Txt.Text;
            // SelectionStart is clamped to the text length.
            int index = Math.Min(Txt.SelectionStart, text.Length);
            int lineStart = index == 0 ? 0 : text.LastIndexOf('\n', index - 1) + 1;
            return new Point(index - lineStart, LineOfCharIndex(text, lineStart));
        }

        /// <summary>第一个可见行的行号</summary>
        public static int GetFirstLineNum(TextBoxBase Txt)
        {
            // The point (1,1) lies just inside the top-left of the client area, so the character
            // found there belongs to the first visible line.
            return LineOfCharIndex(Txt.Text, Txt.GetCharIndexFromPosition(new Point(1, 1)));
        }

        /// <summary>
        /// 按文本中的换行数计算行号(Mono的GetLineFromCharIndex从1开始计数，与.NET不同，故不用它)
        /// </summary>
        private static int LineOfCharIndex(string Text, int Index)
        {
            int line = 0;
            // Only '\n' characters before Index are counted; an Index past the end counts the
            // whole text.
            for (int i = 0; i < Index && i < Text.Length; i++)
            {
                if (Text[i] == '\n') { line++; }
            }
            return line;
        }

        /// <summary>光标移到该行行首并滚动到可见</summary>
        public static void ScrollLines(TextBoxBase Txt, int LineIndex)
        {
            int index = Txt.GetFirstCharIndexFromLine(LineIndex);
            // GetFirstCharIndexFromLine gives -1 for a line that does not exist, and then nothing
            // moves.
            if (index < 0) { return; }
            Txt.SelectionStart = index;
            Txt.SelectionLength = 0;
            // ScrollToCaret brings the line that now holds the zero-length selection into view.
            Txt.ScrollToCaret();
        }

        /// <summary>按方向键移动当前单元格：左右到行尾/行首时换行，跳过隐藏行</summary>
        public static void MoveDGFocusCell(DataGridView DG, Keys Key)
        {
            // Without a current cell there is no position to move from.
            if (DG.CurrentCell == null) { return; }
            int row = DG.CurrentCell.RowIndex, col = DG.CurrentCell.ColumnIndex;
            int rowStep = 0;
            switch (Key)
            {
                case Keys.Right:
                    // With 3 columns, Right from column 2 moves to column 0 of the next row.
                    if (++col >= DG.ColumnCount) { col = 0; rowStep = 1; }
                    break;
                case Keys.Left:
                    // Left from column 0 moves to the last column of the previous row.
                    if (--col < 0) { col = DG.ColumnCount - 1; rowStep = -1; }
                    break;
                case Keys.Down: rowStep = 1; break;
                case Keys.Up: rowStep = -1; break;
                // Any other key leaves the current cell unchanged.
                default: return;
            }
            int r = row + rowStep;
            // Hidden rows are stepped over in the direction of movement; only rows are checked for
            // visibility, not columns.
            while (rowStep != 0 && r >= 0 && r < DG.RowCount && !DG.Rows[r].Visible) { r += rowStep; }
            // Past the first or last row the move is dropped, so the current cell stays where it
            // is.
            if (r < 0 || r >= DG.RowCount) { return; }
            DG.ClearSelection();
            // The grid indexer takes the column first and then the row.
            DG.CurrentCell = DG[col, r];
            DG.CurrentCell.Selected = true;
        }

        /// <summary>按列名建列，设定行数</summary>
        public static void InitDGColumns(DataGridView DG, string[] ColumnNames, bool IsSortable, int RowCount)
        {
            // Setting ColumnCount creates the columns as needed or drops the extra ones.
            DG.ColumnCount = ColumnNames.Length;
            for (int i = 0; i < ColumnNames.Length; i++)
            {
                DG.Columns[i].HeaderText = ColumnNames[i];
                DG.Columns[i].SortMode = IsSortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            }
            // Rows are set after the columns because a DataGridView with no columns does not
            // accept rows.
            DG.RowCount = RowCount;
        }

        /// <summary>新建填满父控件的表格，用户不能增删行</summary>
        public static void InitOneDataGridView(out DataGridView DG)
        {
            // A new grid is created on each call and returned through DG.
            DG = new DataGridView();
            DG.Dock = DockStyle.Fill;
            DG.AllowUserToAddRows = false;
            DG.AllowUserToDeleteRows = false;
            DG.AllowUserToResizeRows = false;
            // Fill mode divides the grid width among the columns.
            DG.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DG.BackgroundColor = SystemColors.Window;
        }
        #endregion
    }
}
