/*
 * Holds the whole open project as static state shared across the application: the list of PLCs,
 * the active PLC, the IP device list, the function blocks and one set of per-category dirty flags.
 * Init, Open, Save, CloseXCPProject and CreateNewXCPProject work together. InitXCPProject resets
 * every shared field. Open and Save serialize the parts to a staging folder and then zip or unzip
 * them with the project file. Before any action that would discard the project,
 * CheckNeedSaveAndSave asks the user about unsaved changes. Backup and Restore reuse Save and Open
 * with the binary flag set, so the recorded save path and dirty flags stay untouched.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml.Serialization;
using System.IO.Ports;

using PeltaRo.XCPApp.WinForms;
using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.XCPLC.FuncB;
using PeltaRo.XCPApp.XCPLC.CfgFuncB;
using PeltaRo.XCPApp.Communication;
using PeltaRo.XCPApp.Common;

using PeltaRo.XCPApp.Properties;

namespace PeltaRo.XCPApp
{
    public class XCPProject
    {
        /// <summary>
        /// Version text read from the last opened project file. ShowXCPProVer uses it to add a
        /// "saved by" note to error messages, and an empty value suppresses that note.
        /// </summary>
        public static string XCPProVer = "";
        /// <summary>
        /// File format version of the project that was opened. It is 0 for a new project or after
        /// InitXCPProject, which makes Save skip its format-mismatch prompt. A successful normal
        /// save sets it to the current format version.
        /// </summary>
        public static double CurFileVersion = 0;

        /// <summary>
        /// All PLCs of the project in display order. It is null only before the first
        /// InitXCPProject, and several loops below check for that. Index 0 is the PLC activated
        /// after Open and the one whose name is used for backup file names.
        /// </summary>
        public static List<PLC> MultiPLC = null;
        /// <summary>
        /// Backing field of ActivePLC. Writing it directly skips the DLL switch and the menu
        /// refresh that the property setter performs.
        /// </summary>
        public static PLC _ActivePLC = null;
        /// <summary>
        /// Replaced by a new list on init, and replaced again by the list that the deserializer
        /// produces on Open.
        /// </summary>
        public static List<IPDeviceBase> IPDevices = null;
        public static FuncBlockLst FuncBlocks = null;
        public static TempleteResource TempleteRes;

        /// <summary>
        /// 需要保存的项
        /// </summary>
        private static NeedSaveStruct[] NeedSave = new NeedSaveStruct[11];

        #region 最近打开的方案文档

        /// <summary>
        /// Path of the project file on disk. It stays empty until a normal save or a non-binary
        /// open sets it, and Backup and Restore never change it.
        /// </summary>
        public static string PrjSavePath = "";

        /// <summary>
        /// Application settings wrapper. InitConfigStruct must run before any of its properties are
        /// used, because the wrapped settings object is unset until then.
        /// </summary>
        public static XCPConfigFile Config = new XCPConfigFile();
        /// <summary>
        /// Constructed through the one-argument constructor so that FileList is a real empty list
        /// and not null.
        /// </summary>
        public static SeriableBackupInfo BackupInfo = new SeriableBackupInfo(null);

        /// <summary>
        /// Shortcut to the localized strings used by this class for prompts and change
        /// descriptions.
        /// </summary>
        private static MultiLanguage.LangXCPProjectStruct Lang
        {
            get { return MultiLanguage.LangXCPProject; }
        }

        #endregion

        #region 正在活动的PLC
        /// <summary>
        /// 正在活动的PLC
        /// </summary>
        public static PLC ActivePLC
        {
            // Returns the cached field with no side effects.
            get
            {
                return _ActivePLC;
            }
            // Loads the edit functions of the new PLC only when a different, non-null PLC becomes
            // active, so re-assigning the same PLC skips the reload. The menus and status bar are
            // refreshed on every assignment. Null disables the menus and uses SourceCode as the
            // placeholder save mode.
            set
            {
                if ((_ActivePLC != value) && (value != null))
                {
                    DllFunc.C_FuncEdit(value);
                }
                _ActivePLC = value;
                if (value != null)
                {
                    MainForm.GetInstance().SetMenu_ToolBarEnable(true, value.Info.SaveMode);
                    MainForm.GetInstance().Menu_ToolBarEnable_Check();
                }
                else
                {
                    MainForm.GetInstance().SetMenu_ToolBarEnable(false, XCPLC.SaveModeEnum.SourceCode);
                }
                MainForm.GetInstance().ShowSBarSerialInfo();
                MainForm.GetInstance().ShowSBarCommMode();
            }
        }
        #endregion

        #region 是否检查PLC固件更新成功
        /// <summary>
        /// Stored in the application config as an integer. Only the value 1 reads as true, so any
        /// other stored number reads as false.
        /// </summary>
        public static bool IsCheckPLCFWDownloading
        {
            get
            {
                if (AppConfig.IsCheckPLCFWDownloading == 1)
                {
                    return true;
                }
                return false;
            }
            // Writes 1 or 0 and persists it immediately, so the setting survives a restart without
            // any project save.
            set
            {
                if (value)
                {
                    AppConfig.IsCheckPLCFWDownloading = 1;
                }
                else
                {
                    AppConfig.IsCheckPLCFWDownloading = 0;
                }
                AppConfig.SetIsCheckPLCFWDownloading();
            }
        }
        #endregion

        #region 保存方案的标定操作
        /// <summary>
        /// Indexed by casting PrjChangeEnum to int, so every enum value used must be smaller than
        /// the length of the NeedSave array, which is 11.
        /// </summary>
        public static bool IsNeedSave(PrjChangeEnum item)
        {
            return NeedSave[(int)item].NeedSave;
        }

        /// <summary>
        /// The backup flag is set together with the save flag, but it is cleared separately by a
        /// successful Backup. A change can therefore be saved yet still pending backup, or the
        /// other way round.
        /// </summary>
        public static bool IsNeedBackup(PrjChangeEnum item)
        {
            return NeedSave[(int)item].NeedBackup;
        }

        /// <summary>
        /// True if any category has a pending backup. The loop reads copies of the struct elements,
        /// which is fine here because nothing is written.
        /// </summary>
        public static bool IsNeedBackup()
        {
            foreach (NeedSaveStruct ns in NeedSave)
            {
                if (ns.NeedBackup)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Marks a change as needing both a save and a backup. This is the usual call after an
        /// edit. Passing false clears both flags for that category.
        /// </summary>
        public static void SetNeedSave_Backup(PrjChangeEnum item, bool val)
        {
            NeedSave[(int)item].NeedSave = val;
            NeedSave[(int)item].NeedBackup = val;
        }

        public static void SetNeedBackup(PrjChangeEnum item, bool val)
        {
            NeedSave[(int)item].NeedBackup = val;
        }

        /// <summary>
        /// The for loop writes through the array index. Because NeedSaveStruct is a value type, a
        /// foreach loop would only modify copies.
        /// </summary>
        public static void ClearNeedBackup()
        {
            for (int i = 0; i < NeedSave.Length; i++)
            {
                NeedSave[i].NeedBackup = false;
            }
        }

        /// <summary>
        /// Only the save flags are reset. Backup flags survive, so a change that was saved still
        /// triggers the next backup.
        /// </summary>
        private static void ClearNeedSave()
        {
            for (int i = 0; i < NeedSave.Length; i++)
            {
                NeedSave[i].NeedSave = false;
            }
        }

        /// <summary>
        /// Builds a numbered, line-separated list of the categories that need saving, for the save
        /// prompt. The counter i advances only for flagged entries. For example, if only
        /// ProgramEdit and CommMode are flagged, the text becomes "1"+CodeChanged and then
        /// "2"+CommModeChanged. The method returns false and an empty string when nothing is
        /// flagged.
        /// </summary>
        private static bool IsNeedSave(out string rtnStr)
        {
            bool bRtn = false;
            int i = 1;
            rtnStr = "";
            for (int n = 0; n < NeedSave.Length; n++)
            {
                if (NeedSave[n].NeedSave)
                {
                    switch ((PrjChangeEnum)n)
                    {
                        case PrjChangeEnum.ProgramEdit:
                            {
                                rtnStr += i.ToString() + Lang.CodeChanged + "\r\n";
                                break;
                            }
                        case PrjChangeEnum.RegComment:
                            {
                                rtnStr += i.ToString() + Lang.RegCommentChanged + "\r\n";
                                break;
                            }
                        case PrjChangeEnum.SetRegInitVal:
                            {
                                rtnStr += i.ToString() + Lang.RegInitValueChanged + "\r\n";
                                break;
                            }
                        case PrjChangeEnum.PLCInfo:
                            {
                                rtnStr += i.ToString() + Lang.PLCRecordChanged + "\r\n";
                                break;
                            }
                        case PrjChangeEnum.FreeMoni:
                            {
                                rtnStr += i.ToString() + Lang.FreeMonitorChanged + "\r\n";
                                break;
                            }
                        case PrjChangeEnum.ConfigInfo:
                            {
                                rtnStr += i.ToString() + Lang.PLCConfigChanged + "\r\n";
                                break;
                            }
                        case PrjChangeEnum.SerialInfo:
                            {
                                rtnStr += i.ToString() + Lang.PLCModelChanged + "\r\n";
                                break;
                            }
                        case PrjChangeEnum.XCPProject:
                            {
                                rtnStr += i.ToString() + Lang.PrjChanged + "\r\n";
                                break;
                            }
                        case PrjChangeEnum.IPDevice:
                            {
                                rtnStr += i.ToString() + Lang.IPDevLstChanged + "\r\n";
                                break;
                            }
                        case PrjChangeEnum.CommMode:
                            {
                                rtnStr += i.ToString() + Lang.CommModeChanged + "\r\n";
                                break;
                            }
                        case PrjChangeEnum.CFuncB:
                            {
                                rtnStr += i.ToString() + Lang.CFuncBChanged + "\r\n";
                                break;
                            }
                    }
                    // The counter is incremented outside the switch, so a flagged index with no
                    // matching case still consumes a number.
                    i++;
                    bRtn = true;
                }
            }
            return bRtn;
        }
        #endregion

        #region XCPPro新的加/打开/保存函数

        /// <summary>
        /// Resets the application to an empty project. Monitoring is stopped, and the old PLCs are
        /// closed while MultiPLC still holds them, before the lists are replaced. Setting ActivePLC
        /// to null goes through the setter and disables the PLC menus. The serial port is reopened
        /// from the saved settings. The working folders are created if missing, and the save flags
        /// are cleared so that no prompt refers to the discarded project.
        /// </summary>
        public static void InitXCPProject()
        {
            // Must run before MultiPLC is replaced, because it iterates the current PLCs. It does
            // nothing on the first call, when MultiPLC is still null.
            SetMonitor(PLC.MoniEnum.Lad_Reg_Free, false);
            MainForm.GetInstance().SetGetPLCStatusTimerEnable(false);
            MainForm.GetInstance().Text = MultiLanguage.LangAboutForm.ProductName;
            ComPort.InitComPort(Config.PortName, Config.BaudRate, Config.Parity, Config.DataBits, Config.StopBits);
            InitRes();
            Utility.AddMsg(RegInfo.InitRegInfo());
            ClearNeedSave();
            // A change of the project in memory, pending or latched by the backup timer, is not
            // backed up into the next one.
            ClearNeedBackup();
            MainForm.GetInstance().ClearBackupLatch();
            PrjSavePath = "";
            // Runs before the list is nulled, so each old PLC gets its ClosePLC call.
            CloseXCPProjectAllPLC();
            // Assigned through the property so that the menus and status bar switch to the no-PLC
            // state.
            ActivePLC = null;
            MultiPLC = null;
            MultiPLC = new List<PLC>();

            IPDevices = null;
            IPDevices = new List<IPDeviceBase>();

            FuncBlocks = null;
            FuncBlocks = new FuncBlockLst();

            #region 初始化几个固定的窗体

            // The tree form is obtained with the true argument and then hidden. Open and
            // CreateNewXCPProject show it again once a PLC exists.
            PrjTreeForm.GetInstance(true).Hide();
            InstClassForm.GetInstance().Hide();
            OutPutForm.GetInstance().Hide();

            OutPutForm.GetInstance().ClearListMsg();

            #endregion

            #region 模板和配置功能模块

            // A fresh template resource is built for each project, so configuration instances from
            // the previous project are not carried over.
            TempleteRes = new TempleteResource();
            TempleteRes.InitConfigInst();
            #endregion

            // Zero marks "not opened from a file", which turns off the version-mismatch prompt in
            // Save.
            CurFileVersion = 0;
            // Lets pending window messages run so that the hidden forms and the reset title
            // repaint before the caller continues.
            System.Windows.Forms.Application.DoEvents();
        }
        
        /// <summary>
        /// If the active PLC has a lock password and reports Stop status, it is locked before the
        /// project is closed. After that the user is asked about unsaved changes, and the project
        /// is reset only when the user did not cancel and any requested save succeeded.
        /// </summary>
        public static void CloseXCPProject()
        {
            if (ActivePLC != null)
            {
                if (ActivePLC.Data.LockPsw.Trim() != "")
                {
                    // GetPLCStatus is called first so that SpecReg.PLCStatus holds a fresh value.
                    // The && short-circuit skips the status check when communication fails.
                    if (ActivePLC.Comms.GetPLCStatus() == ErrCodeEnum.OK && ActivePLC.Comms.SpecReg.PLCStatus == PLCStatusEnum.Stop)
                    {
                        ActivePLC.Comms.LockOpt();
                    }
                }
            }
            if (CheckNeedSaveAndSave())
            {
                InitXCPProject();
            }
        }

        /// <summary>
        /// Aborts if the user cancels the save prompt. AddPLC shows the model selection dialog. If
        /// that dialog is cancelled, MultiPLC stays empty and no editor layout is loaded.
        /// </summary>
        public static void CreateNewXCPProject()
        {
            if (CheckNeedSaveAndSave() == false)
            {
                return;
            }
            InitXCPProject();
            AddPLC();

            if (MultiPLC.Count > 0)
            {
                MainForm.GetInstance().LoadDockPanelStyle();
                HideXCPProjectAllForm();
                MultiPLC[0].OpenOneForm(TreeNodeEnum.LadEdit);
                MainForm.GetInstance().OutPutFormShow();
                MainForm.GetInstance().InstClassFormShow();
                MainForm.GetInstance().PrjTreeFormShow(true);
                // AddPLC flagged the project as changed. Clearing only the save flags makes the
                // fresh project start clean while its backup flag stays set.
                ClearNeedSave();
            }
        }

        /// <summary>
        /// Writes the project info, IP devices and function blocks, then each PLC, into the staging
        /// folder. It then zips the listed files into FilePath and checks the first two bytes of
        /// the result. Returns false on any failure or user refusal, always after moving the
        /// progress bar to 100. IsBackup only turns off the message boxes and the version prompt.
        /// IsBinXML or OnlyDownload leaves PrjSavePath, the title and the dirty flags untouched.
        /// </summary>
        public static bool Save(string FilePath, SaveModeEnum SaveMode, bool IsBinXML, bool IsBackup)
        {
            Utility.ClearMsg(false);

            MainForm.GetInstance().ShowProcessBar(0);

            ErrCodeEnum rtn;
            SeriableXCPProject XCPPro = new SeriableXCPProject();
            SeriableIPDevices XCPIPDevice = new SeriableIPDevices();
            SeriableFuncBlockLst SeriableFuncBlocks = new SeriableFuncBlockLst();

            // A read-only target makes the user choose. Confirming clears the read-only attribute.
            // Refusing aborts before anything is written.
            if (Utility.IsFileReadOnly(FilePath))
            {
                DialogResult dlg = Utility.ShowAskMsg(
                    string.Format(
                        MultiLanguage.LangCommon.FileReadOnly, FilePath)
                        + "\r\n"
                        + MultiLanguage.LangCommon.IsContinue);

                if (dlg == DialogResult.OK)
                {
                    Utility.RemoveFileReadOnly(FilePath);
                }
                else
                {
                    MainForm.GetInstance().ShowProcessBar(100);
                    return false;
                }
            }

            // The three writers run in order, and each runs only if the previous one succeeded.
            // WriteToFile also fills XCPPro.PLCCount and PLCNames, which are later used to build
            // the zip file list.
            rtn = XCPPro.WriteToFile(IsBinXML);
            if (rtn == ErrCodeEnum.OK)
            {
                rtn = XCPIPDevice.WriteToFile(IPDevices, IsBinXML);
            }
            if (rtn == ErrCodeEnum.OK)
            {
                rtn = SeriableFuncBlocks.WriteToFile(FuncBlocks.FuncBlocks, SaveMode, IsBinXML);
            }
            if (rtn != ErrCodeEnum.OK)
            {
                // The second argument is false for backups, which keeps a periodic backup failure
                // from popping up a dialog.
                Utility.ShowErrMsg(Lang.SavePrjFailure + MultiLanguage.ErrString(rtn), !IsBackup);
                MainForm.GetInstance().ShowProcessBar(100);
                return false;
            }

            MainForm.GetInstance().ShowProcessBar(10);

            int i;
            for (i = 0; i < MultiPLC.Count; i++)
            {
                rtn = MultiPLC[i].Save(SaveMode, IsBinXML);
                if (rtn != ErrCodeEnum.OK)
                {
                    Utility.ShowErrMsg(Lang.SavePrjFailure + MultiLanguage.ErrString(rtn), !IsBackup);
                    MainForm.GetInstance().ShowProcessBar(100);
                    return false;
                }
            }
            MainForm.GetInstance().ShowProcessBar(60);

            // Applies only to a project opened from a file whose format differs from the one this
            // code writes. Confirming overwrites FilePath + ".bak" with the existing file before
            // the new format replaces it. Refusing aborts the save. Note that the staging folder
            // has already been written by this point.
            if (CurFileVersion != 0
                && !IsBackup
                && CurFileVersion != SeriableXCPProject.CurFileVersion)
            {
                string s = Lang.CurAppSaveFileVer + SeriableXCPProject.CurFileVersion + "\r\n"
                    + Lang.OpenSaveFileVer + CurFileVersion + "\r\n"
                    + Lang.AskNeedSave;
                DialogResult dlg = Utility.ShowAskMsg(s, Lang.Ask);
                if (dlg == DialogResult.OK)
                {
                    if (File.Exists(FilePath))
                    {
                        File.Copy(FilePath, FilePath + ".bak", true);
                    }
                }
                else
                {
                    MainForm.GetInstance().ShowProcessBar(100);
                    return false;
                }
            }

            // With no PLCs nothing is zipped, and FilePath is left as it was. The method still
            // continues to the success path.
            if (MultiPLC.Count > 0)
            {
                // One entry per PLC, followed by three fixed entries: the project info, the
                // function block path and the IP device file. For example, two PLCs give a
                // five-element array with PrjInfo.XMD at index 2.
                string[] filePaths = new string[XCPPro.PLCCount + 1 + 1 + 1];
                for (i = 0; i < XCPPro.PLCCount; i++)
                {
                    filePaths[i] = Utility.Path_SaveZipFolder + XCPPro.PLCNames[i];
                }
                filePaths[XCPPro.PLCCount] = Utility.Path_SaveZipFolder + "PrjInfo.XMD";
                filePaths[XCPPro.PLCCount + 1] = Utility.Path_SavePrjFuncBlocks;
                filePaths[XCPPro.PLCCount + 2] = Utility.Path_SaveZipFolder + "IPDevices.XMD";
                if (ZipClass.ZipFolder(filePaths, FilePath))
                {
                    // The save counts as failed if either of the first two bytes of the written
                    // file is zero. PLCOem.Save runs on the file only when both bytes are
                    // non-zero.
                    byte[] btMark = new byte[2];
                    FileStream fs = new FileStream(FilePath, FileMode.Open);
                    fs.Read(btMark, 0, btMark.Length);
                    fs.Close();
                    if ((btMark[0] == 0x00) ||
                        (btMark[1] == 0x00))
                    {
                        Utility.ShowErrMsg(Lang.SaveError + ":" + FilePath);
                        MainForm.GetInstance().ShowProcessBar(100);
                        return false;
                    }
                    else
                    {
                        PLCOem.Save(FilePath);
                    }
                }
                else
                {
                    Utility.ShowErrMsg(Lang.SaveError + ":" + FilePath, !IsBackup);
                    MainForm.GetInstance().ShowProcessBar(100);
                    return false;
                }
            }

            // The dock layout is stored on every successful save path, including backups.
            MainForm.GetInstance().SaveDockPanelStyle();

            MainForm.GetInstance().ShowProcessBar(100);

            // Binary or download-only saves, which include backups, return here. They do not mark
            // the project saved and do not change its path, so the user is still prompted later.
            if ((SaveMode == SaveModeEnum.OnlyDownload) ||
                (IsBinXML == true))
            {
                return true;
            }
            else
            {
                PrjSavePath = FilePath;
                ClearNeedSave();
                // After a normal save the file matches the current format, so the next save to it
                // will not ask about versions again.
                CurFileVersion = SeriableXCPProject.CurFileVersion;
                MainForm.GetInstance().Text = MultiLanguage.LangAboutForm.ProductName + " - " + FilePath;
                return true;
            }
        }

        /// <summary>
        /// Empty string when the opened file carried no version text, so callers can append the
        /// result unconditionally.
        /// </summary>
        public static string ShowXCPProVer()
        {
            if (XCPProVer != null && XCPProVer != "")
            {
                return string.Format(MultiLanguage.LangCommon.SaveBy, XCPProVer);
            }
            return "";
        }

        /// <summary>
        /// Gate used before any action that would discard the project. It returns true to let the
        /// caller proceed. False means the user cancelled or the save failed. With nothing flagged
        /// it returns true without asking.
        /// </summary>
        public static bool CheckNeedSaveAndSave()
        {
            string str;
            bool bRtn = true;
            if (IsNeedSave(out str))
            {
                // With no PLCs there is nothing to write, so the flags are dropped silently
                // instead of prompting.
                if (MultiPLC.Count == 0)
                {
                    ClearNeedSave();
                }
                else
                {
                    DialogResult dlg = MessageBox.Show(str
                        + Lang.AskNeedSave,
                        Lang.Hint,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);
                    if (dlg == DialogResult.Yes)
                    {
                        // Delegates to the main form, which chooses the path, for example with a
                        // save dialog for an unnamed project. A failed or abandoned save blocks
                        // the caller just like Cancel.
                        if (MainForm.GetInstance().SaveXCPProject(SaveModeEnum.SourceCode) == false)
                        {
                            bRtn = false;
                        }
                    }
                    else if (dlg == DialogResult.Cancel)
                    {
                        bRtn = false;
                    }
                    else if (dlg == DialogResult.No)
                    {
                        // Discarding only clears the save flags. The caller is then expected to
                        // reset or replace the project.
                        ClearNeedSave();
                    }
                }
            }
            return bRtn;
        }

        /// <summary>
        /// Loads a project file into freshly reset state. The file is unpacked into the staging
        /// folder, then project info, IP devices, function blocks and each PLC are read in that
        /// order. If unzipping fails, the file is treated as the older single-PLC format. Errors
        /// from each step are collected in err and shown together. From the project-info prompt
        /// onward the method returns true even when parts failed, and false only before that point
        /// or when the user declines.
        /// </summary>
        public static bool Open(string FilePath, bool IsBinXML)
        {
            List<ErrCodeEnum> err = new List<ErrCodeEnum>();
            bool IsOpen;
            bool IsOldFile = false;

            Utility.ClearMsg(false);

            if (!File.Exists(FilePath))
            {
                Utility.ShowErrMsg(Lang.FileNotExist + FilePath, Lang.CantOpen);
                return false;
            }

            // Checked before InitXCPProject, so cancelling leaves the current project intact.
            // After this point the old project is gone even if the open fails.
            if (CheckNeedSaveAndSave() == false)
            {
                return false;
            }

            // The recent list is updated only once the main form is fully initialized, but the
            // menu is rebuilt either way.
            if (MainForm.IsInitOK)
            {
                Config.InsertRecentPrjPath(FilePath);
            }
            MainForm.GetInstance().InitRecRecentPrjPath();

            InitXCPProject();

            SeriableXCPProject XCPPro = new SeriableXCPProject();
            SeriableIPDevices XCPIPDevice = new SeriableIPDevices();
            SeriableFuncBlockLst SeriableFuncBlocks = new SeriableFuncBlockLst();

            MainForm.GetInstance().ShowProcessBar(0);
            /// * 清除以前解压缩的数据
            if (Directory.Exists(Utility.Path_SaveZipFolder))
            {
                // Removes files left from an earlier open or save, so that stale PLC or device
                // files cannot be read as part of this project.
                Directory.Delete(Utility.Path_SaveZipFolder, true);
            }

            ///*** 打开新的系统文件; ***/////////
            Stream istream = PLCOem.Open(FilePath);
            // A null stream aborts after the project was already reset, so the user is left with
            // an empty project.
            if (istream == null)
            {
                Utility.ShowErrMsg(Lang.CantOpen + ": " + FilePath);
                return false;
            }
            // A false result does not abort. It selects the older-format branch below.
            IsOpen = ZipClass.UnZipFile(istream, Utility.Path_SaveZipFolder);

            MainForm.GetInstance().ShowProcessBar(10);

            err.Clear();
            if (IsOpen)
            {
                err.Add(XCPPro.ReadFromFile(IsBinXML));
                // Copied even when the read failed, so the version prompt and later checks see
                // whatever the struct holds.
                CurFileVersion = XCPPro.FileVersion;
                XCPProVer = XCPPro.XCPProVer;
                if (err[0] != ErrCodeEnum.OK)
                {
                    // OpenPrjInfo means the info file could not be read at all, so the method
                    // stops with an empty project. Other errors, such as a newer format, let the
                    // user choose to continue.
                    if (err[0] == ErrCodeEnum.OpenPrjInfo)
                    {
                        return false;
                    }
                    else
                    {
                        if (Utility.ShowAskMsg(MultiLanguage.ErrString(err[0]) + "\r\n" + ShowXCPProVer()) == DialogResult.OK)
                        {
                            err[0] = ErrCodeEnum.OK;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // Opening a file in another format copies it to FilePath + ".bak", with the
                // read-only attribute cleared before and after the copy. This keeps a copy in the
                // old format before any later save overwrites it.
                if (CurFileVersion != SeriableXCPProject.CurFileVersion)
                {
                    string bakFileName = FilePath + ".bak";
                    Utility.RemoveFileReadOnly(bakFileName);
                    File.Copy(FilePath, bakFileName, true);
                    Utility.RemoveFileReadOnly(bakFileName);
                }
                // Files of format 1.0 carry no IP device list, so the read is skipped and the
                // empty list from init stays in place.
                if (err[0] == ErrCodeEnum.OK && CurFileVersion != 1.0)
                {
                    err.Add(XCPIPDevice.ReadFromFile(out IPDevices, IsBinXML));
                }
                if (err[0] == ErrCodeEnum.OK)
                {
                    err.Add(SeriableFuncBlocks.ReadFromFile(out FuncBlocks.FuncBlocks, IsBinXML));
                }

                // The progress bar goes from 45 to about 85 across the PLCs, in integer steps of
                // 40/PLCCount. For example, three PLCs add 13 each and reach 84. The loop only
                // runs when PLCCount > 0, so the division never has a zero divisor.
                int nProccess = 45;
                PLC Plc;
                bool IsNewPLC;
                for (int i = 0; i < XCPPro.PLCCount; i++)
                {
                    // Each PLC is added before it is opened, and removed again when Open reports
                    // IsNewPLC as false. Only PLCs that loaded as new stay in the project.
                    Plc = new PLC(XCPPro.PLCNames[i]);
                    MultiPLC.Add(Plc);
                    err.Add(Plc.Open(IsBinXML, out IsNewPLC));
                    if (IsNewPLC == false)
                    {
                        MultiPLC.RemoveAt(MultiPLC.Count - 1);
                    }

                    nProccess += 40 / XCPPro.PLCCount;
                    MainForm.GetInstance().ShowProcessBar(nProccess);
                }

                // The count is realigned to the PLCs actually kept, because the activation check
                // below tests XCPPro.PLCCount.
                XCPPro.PLCCount = MultiPLC.Count;

                /// *** 必须先检查版本信，再显示错误信息
                Utility.ShowErrMsg(err, ShowXCPProVer());
                MainForm.GetInstance().ShowProcessBar(85);
            }
            else//*** 先从OLE文件中读取信息 ***//
            {
                // Older-format file: the user is told, and a single PLC named "PLC1" is read from
                // it with OpenOldFile.
                Utility.ShowInfoMsg(Lang.HintOldVersion, Lang.Hint);
                PLC Plc = new PLC("PLC1");
                MultiPLC.Add(Plc);
                err.Add(Plc.OpenOldFile(FilePath));
                IsOldFile = true;
                Utility.ShowErrMsg(err, ShowXCPProVer());
            }

            // The first PLC becomes active only when at least one PLC was loaded. Otherwise the
            // project stays empty but the method still returns true.
            if ((IsOpen == true && XCPPro.PLCCount > 0)
                || (IsOldFile == true))
            {
                ActivePLC = MultiPLC[0];
                MainForm.GetInstance().LoadDockPanelStyle();
                HideXCPProjectAllForm();
                MainForm.GetInstance().ShowProcessBar(90);
                if (MultiPLC[0].Info.SaveMode == SaveModeEnum.SourceCode)
                {
                    // Reopens whichever editor view was saved as visible. A PLC saved in another
                    // mode gets no editor opened.
                    if (MultiPLC[0].thisLadFrm.CurDGVisible)		//如果显示的是梯形图，则打开之
                    {
                        MultiPLC[0].OpenOneForm(TreeNodeEnum.LadEdit);
                        if (IsOldFile)
                        {
                            // For an older-format file the ladder is converted to an instruction
                            // list and back, and the ladder is rebuilt only when the first
                            // conversion succeeds.
                            if (ActivePLC.thisLadFrm.LadToInstList())
                            {
                                ActivePLC.thisLadFrm.InstListToLad(true);
                            }
                        }
                        // Records the loaded state as the undo baseline.
                        ActivePLC.thisLadFrm.ReUndo.NewChange();
                    }
                    else
                    {
                        MultiPLC[0].OpenOneForm(TreeNodeEnum.InstEdit);
                    }
                }

                MainForm.GetInstance().OutPutFormShow();
                MainForm.GetInstance().InstClassFormShow();
                MainForm.GetInstance().PrjTreeFormShow(true);

                // Binary opens, which Restore uses, do not set the title or PrjSavePath. A
                // restored project therefore asks for a path on its next save.
                if (IsBinXML == false)
                {
                    MainForm.GetInstance().Text = MultiLanguage.LangAboutForm.ProductName + " - " + FilePath;
                    PrjSavePath = FilePath;
                }
            }
            MainForm.GetInstance().ShowProcessBar(100);
            return true;
        }

        #endregion

        #region 多PLC功能

        /// <summary>
        /// The loops in this and the next two methods are guarded because they can run before the
        /// first InitXCPProject has created MultiPLC.
        /// </summary>
        public static void HideXCPProjectAllForm()
        {
            if (MultiPLC == null)
            {
                return;
            }
            foreach (PLC Plc in MultiPLC)
            {
                Plc.HideAllForm();
            }
        }

        public static void CloseXCPProjectAllForm()
        {
            if (MultiPLC == null)
            {
                return;
            }
            foreach (PLC Plc in MultiPLC)
            {
                Plc.CloseAllForm();
            }
        }

        /// <summary>
        /// 仅在打开方案和关闭方案时才用此函数
        /// </summary>
        private static void CloseXCPProjectAllPLC()
        {
            if (MultiPLC == null)
            {
                return;
            }
            foreach (PLC Plc in MultiPLC)
            {
                Plc.ClosePLC();
            }
        }


        /// <summary>
        /// 创建第一个的默认名称.PLC1, PLC2...
        /// </summary>
        /// <returns></returns>
        private static string CreateDefaultName()
        {
            // Scans the PLCs from last to first. Each name has every "PLC" substring removed, and
            // a numeric remainder plus one is returned if no PLC already has that name. For
            // example, with PLC1 and PLC2 the last one gives "PLC3". With no PLCs, or with no name
            // that parses as a number, the result is "PLC1".
            int num = -1;
            bool bExist;
            for (int i = MultiPLC.Count - 1; i >= 0; i--)
            {
                if (int.TryParse(MultiPLC[i].Info.Name.Replace("PLC", ""), out num))
                {
                    num++;
                    bExist = false;
                    for (int n = 0; n < MultiPLC.Count; n++)
                    {
                        if ("PLC" + num.ToString() == MultiPLC[n].Info.Name)
                        {
                            bExist = true;
                            break;
                        }
                    }
                    if (!bExist)
                    {
                        return "PLC" + num.ToString();
                    }
                }
            }
            return "PLC1";
        }

        /// <summary>
        /// 	插入新PLC的机型选择画面
        /// </summary>
        public static void AddPLC()
        {
            // The name is proposed before the dialog. If the user cancels model selection, the PLC
            // object is dropped and MultiPLC is unchanged.
            PLC plc = new PLC(CreateDefaultName());
            if (SerialSelForm.GetInstance(plc).ShowDialog() == DialogResult.OK)
            {
                MultiPLC.Add(plc);
                SetNeedSave_Backup(PrjChangeEnum.XCPProject, true);
                // Activated before DllIniFile, so the setter's edit-function load and the menu
                // refresh refer to the new PLC.
                ActivePLC = plc;
                ActivePLC.DllIniFile();
                MainForm.GetInstance().ShowNewActivePLC();
            }
        }

        /// <summary>
        /// 插入默认PLC，从配置文件开始初始化
        /// </summary>
        /// <param name="StationNum"></param>
        public static void AddDefaultPLC(byte StationNum)
        {
            // Adds a PLC without asking for a model. SelectPLCVerInfo fills the model information
            // instead.
            MainForm.GetInstance().ShowProcessBar(0);
            PLC plc = new PLC(CreateDefaultName());
            plc.CommMode.StationNum = StationNum;
            MultiPLC.Add(plc);
            ActivePLC = plc;
            MainForm.GetInstance().ShowProcessBar(10);
            SetNeedSave_Backup(PrjChangeEnum.XCPProject, true);
            SerialSelForm.SelectPLCVerInfo(plc);
            MainForm.GetInstance().ShowProcessBar(90);
            MainForm.GetInstance().ShowNewActivePLC();
            MainForm.GetInstance().ShowProcessBar(100);
            // The default PLC leaves the save flags clear, so an untouched default project closes
            // without a prompt. The backup flag set above remains.
            ClearNeedSave();
        }

        public static void AddDefaultPLC()
        {
            AddDefaultPLC(1);
        }

        /// <summary>
        /// Returns the first PLC with the given station number, or null if none matches. Duplicate
        /// station numbers resolve to the earliest in the list.
        /// </summary>
        public static PLC GetPLC(byte StationNum)
        {
            for (int i = 0; i < MultiPLC.Count; i++)
            {
                if (MultiPLC[i].CommMode.StationNum == StationNum)
                {
                    return MultiPLC[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 删除指定的PLC
        /// </summary>
        public static void DeletePLC(PLC mPLC)
        {
            // When the active PLC is deleted, the last of the others becomes active before removal.
            if (mPLC == ActivePLC)
            {
                // Picks the last PLC, or the one before it if the last is the one being deleted.
                // For example, with three PLCs, deleting index 2 activates index 1, and deleting
                // index 0 or 1 activates index 2.
                if (MultiPLC.Count > 1)
                {
                    ActivePLC = MultiPLC[MultiPLC.Count - (MultiPLC[MultiPLC.Count - 1] == mPLC ? 2 : 1)];
                }
                else
                {
                    ActivePLC = null;
                }
            }
            // Removal happens after the new active PLC is chosen, so the setter never sees a PLC
            // that is no longer in the list.
            MultiPLC.Remove(mPLC);
            mPLC.HideAllForm();
            MainForm.GetInstance().InstClassFormShow();
            MainForm.GetInstance().PrjTreeFormShow(true);
            mPLC = null;

            SetNeedSave_Backup(PrjChangeEnum.XCPProject, true);
        }

        /// <summary>
        /// Creates the backup, temp and project function block folders when missing. Backup and
        /// Save depend on these folders existing.
        /// </summary>
        private static void InitRes()
        {
            if (!Directory.Exists(Utility.Path_BackupFolder))
            {
                Directory.CreateDirectory(Utility.Path_BackupFolder);
            }
            if (!Directory.Exists(Utility.Path_TmpFolder))
            {
                Directory.CreateDirectory(Utility.Path_TmpFolder);
            }
            if (!Directory.Exists(Utility.Path_PrjFuncBlcoks))
            {
                Directory.CreateDirectory(Utility.Path_PrjFuncBlcoks);
            }
        }

        /// <summary>
        /// 检测是否有名字相同的plc
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool CheckNewPLCNameValid(string str)
        {
            // Rejects an empty name or an exact, case-sensitive match with an existing PLC name.
            // Surrounding spaces are not trimmed.
            if (str == "")
            {
                return false;
            }
            for (int i = 0; i < MultiPLC.Count; i++)
            {
                if (str == MultiPLC[i].Info.Name)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region 同时操作所有PLC
        /// <summary>
        /// Applies the same monitor switch to every PLC, and does nothing before the list exists.
        /// </summary>
        public static void SetMonitor(PLC.MoniEnum m, bool val)
        {
            if (MultiPLC == null)
            {
                return;
            }
            for (int i = 0; i < MultiPLC.Count; i++)
            {
                MultiPLC[i].SetMonitor(m, val);
            }
        }

        /// <summary>
        /// True as soon as any PLC has the given monitor mode on. Unlike SetMonitor, it requires
        /// MultiPLC to be non-null.
        /// </summary>
        public static bool IsMonitor(PLC.MoniEnum Moni)
        {
            for (int i = 0; i < MultiPLC.Count; i++)
            {
                if (MultiPLC[i].IsMonitor(Moni) == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pause and resume flip only the pause flag. The monitor modes set by SetMonitor stay as
        /// they are.
        /// </summary>
        public static void PauseMoni()
        {
            if (MultiPLC == null)
            {
                return;
            }
            for (int i = 0; i < MultiPLC.Count; i++)
            {
                MultiPLC[i].IsPauseMonitor = true;
            }
        }

        public static void ResumeMoni()
        {
            for (int i = 0; i < MultiPLC.Count; i++)
            {
                MultiPLC[i].IsPauseMonitor = false;
            }
        }
        #endregion

        #region 打印功能
        public static void Print()
        {
            Printer.Print();
        }

        public static void Priview()
        {
            Printer.Priveiw();
        }

        /// <summary>
        /// The window to print is the one holding the focus: DockPanelSuite sets IsActivated from
        /// Windows focus hooks, which it does not install under Mono.
        /// </summary>
        public static bool PrintInit(out string PrintName)
        {
            // Checked in a fixed order: monitor form, active function block, register comment, PLC
            // comment, then the ladder editor. A focused monitor form returns true without
            // preparing the printer and with an empty name. The result is false when no PLC is
            // active or none of these forms has focus.
            PrintName = "";

            if (ActivePLC != null)
            {
                if (ActivePLC.MoniFrm.ContainsFocus)
                {
                    return true;
                }
                if (ActivePLC.FuncBlocks.ActiveFuncBlock != null
                    && ActivePLC.FuncBlocks.ActiveFuncBlock.FuncBlockFrm.ContainsFocus)
                {
                    Printer.Init(ActivePLC.FuncBlocks.ActiveFuncBlock.FuncBlockFrm.GetPrintControl(), true);
                    PrintName = ActivePLC.FuncBlocks.ActiveFuncBlock.FuncBlockFrm.Text;
                    return true;
                }
                if (ActivePLC.RegShowCommentFrm.ContainsFocus)
                {
                    Printer.Init(ActivePLC.RegShowCommentFrm.GetPrintControl());
                    PrintName = ActivePLC.RegShowCommentFrm.Text;
                    return true;
                }
                if (ActivePLC.SetPLCCommentFrm.ContainsFocus)
                {
                    Printer.Init(ActivePLC.SetPLCCommentFrm.GetPrintControl(), false);
                    PrintName = ActivePLC.SetPLCCommentFrm.Text;
                    return true;
                }
                if (ActivePLC.thisLadFrm.ContainsFocus)
                {
                    // The ladder form prints either the diagram grid or the instruction text,
                    // depending on which view is showing.
                    if (ActivePLC.thisLadFrm.CurDGVisible)
                    {
                        Printer.Init(new Printer.PrintEventHandler(ActivePLC.thisLadFrm.PrintDG), ActivePLC.thisLadFrm.DG);
                    }
                    else
                    {
                        Printer.Init(new Printer.PrintEventHandler(ActivePLC.thisLadFrm.PrintTxt), ActivePLC.thisLadFrm.txtInstList);
                    }
                    PrintName = ActivePLC.thisLadFrm.Text;
                    return true;
                }
                return false;
            }
            return false;
        }
        #endregion

        #region 新的备份和还原文件功能

        /// <summary>
        /// Writes a binary snapshot into the backup folder, keeping at most ten listed files. Older
        /// list entries and unlisted .bak files are removed first. Returns false only when the
        /// project has no PLCs, so a failed save is reported through the message list and not
        /// through the return value.
        /// </summary>
        public static bool Backup()
        {
            if (MultiPLC.Count == 0)
            {
                return false;
            }
            // Trims from the front until nine entries remain, so adding one keeps the list at ten.
            // For example, twelve entries lose the first three. After that, entries whose file is
            // missing are dropped, and every .bak file not in the list is deleted.
            if (BackupInfo.FileList.Count >= 10)
            {
                while (BackupInfo.FileList.Count >= 10)
                {
                    BackupInfo.FileList.RemoveAt(0);
                }
                for (int i = BackupInfo.FileList.Count - 1; i >= 0; i--)
                {
                    if (!File.Exists(Utility.Path_BackupFolder + BackupInfo.FileList[i]))
                    {
                        BackupInfo.FileList.RemoveAt(i);
                    }
                }

                Array.ForEach(Directory.GetFiles(Utility.Path_BackupFolder, "*.bak"),
                    delegate(string file)
                    {
                        if (BackupInfo.FileList.IndexOf(Path.GetFileName(file)) == -1)
                        {
                            Utility.File.Delete(file);
                        }
                    }
                );
            }

            // Built from the first PLC's name and each time field appended as a plain number, with
            // no zero padding or separators.
            string FileName = MultiPLC[0].Info.Name
                + "_" + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day
                + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + ".bak";

            // The name is listed before the save. It stays listed even if the save fails.
            BackupInfo.FileList.Add(FileName);
            // The binary flag keeps this save from changing PrjSavePath or clearing the save
            // flags, and the backup flag silences error dialogs.
            if (Save(Utility.Path_BackupFolder + FileName, XCPLC.SaveModeEnum.SourceCode, true, true))
            {
                ClearNeedBackup();
            }
            else
            {
                Utility.AddMsg(ErrCodeEnum.BackupPrj);
            }
            return true;
        }

        public static bool Restore()
        {
            string bak;
            // IsSuccessClose false is taken to mean the last session did not end normally. The
            // folder at Path_AccFolder is deleted, and the user may reopen the newest backup,
            // which is the last list entry.
            if (!BackupInfo.IsSuccessClose)
            {
                if (Directory.Exists(Utility.Path_AccFolder))
                {
                    Directory.Delete(Utility.Path_AccFolder, true);
                }
                bak = Lang.NeedRestore;
                if (Utility.ShowAskMsg(bak, Lang.Ask) == DialogResult.OK)
                {
                    if (BackupInfo.FileList.Count > 0)
                    {
                        // Opened as binary, so the restored project has no save path and its title
                        // stays the plain product name.
                        if (Open(Utility.Path_BackupFolder +
                            BackupInfo.FileList[BackupInfo.FileList.Count - 1], true))
                        {
                            return true;
                        }
                    }
                    MainForm.GetInstance().ShowProcessBar(100);
                    return false;
                }
            }
            return false;
        }
        #endregion

        #region 序列化结构
        /// <summary>
        /// Persisted list of backup file names plus a flag telling whether the last session closed
        /// normally. It is written to and read from BackupInfo.data in the backup folder.
        /// </summary>
        [Serializable]
        public struct SeriableBackupInfo
        {
            public const double CurVersion = 1.0F;

            public double Version;
            public bool IsSuccessClose;
            public List<string> FileList;

            /// <summary>
            /// Structs cannot declare a parameterless constructor here, so this one fills the
            /// defaults: the current version, IsSuccessClose false and an empty FileList.
            /// </summary>
            public SeriableBackupInfo(Object o)
            {
                Version = CurVersion;
                IsSuccessClose = false;
                FileList = new List<string>();
            }

            /// <summary>
            /// 将当前备份信息写入文件
            /// </summary>
            public ErrCodeEnum WriteToFile(bool IsBinXML)
            {
                Version = CurVersion;
                if (Utility.WriteObjectToXMLFile(this, Utility.Path_BackupFolder + "BackupInfo.data", IsBinXML))
                {
                    return ErrCodeEnum.OK;
                }
                return ErrCodeEnum.SaveBackup;
            }

            /// <summary>
            /// 从文件中读取备份信息
            /// </summary>
            public ErrCodeEnum ReadFromFile(bool IsBinXML)
            {
                // The struct is boxed so that the reader can replace it. The result is then copied
                // back into this, so a failed read leaves the fields unchanged.
                Object o = this;
                if (Utility.ReadObjectFromXMLFile(ref o, Utility.Path_BackupFolder + "BackupInfo.data", IsBinXML))
                {
                    this = (SeriableBackupInfo)o;
                    return ErrCodeEnum.OK;
                }
                return ErrCodeEnum.OpenPrjInfo;
            }
        }

        /// <summary>
        /// Project header stored as PrjInfo.XMD inside the project zip. It records the format
        /// version, the writing program's version and the ordered PLC names that Open uses to load
        /// each PLC.
        /// </summary>
        [Serializable]
        public struct SeriableXCPProject
        {
            public const double V1_3 = 1.3;
            private const double V1_4 = 1.4;
            private const double V1_5 = 1.5;
            private const double V1_6 = 1.6;
            private const double V1_7 = 1.7;
            public const double CurFileVersion = 1.7;
            public const int CurVersion = 1;

            public string XCPProVer;
            public double FileVersion;
            public int Version;
            public int PLCCount;
            public string[] PLCNames;

            /// <summary>
            /// 将当前方案信息写入文件
            /// </summary>
            public ErrCodeEnum WriteToFile(bool IsBinXML)
            {
                // Every write stamps the current format and version and takes the PLC list from
                // MultiPLC. Save relies on PLCCount and PLCNames being filled here.
                XCPProVer = "3.3m";
                FileVersion = CurFileVersion;
                Version = CurVersion;
                PLCCount = MultiPLC.Count;
                PLCNames = new string[PLCCount];
                for (int i = 0; i < PLCCount; i++)
                {
                    PLCNames[i] = MultiPLC[i].Info.Name;
                }
                if (Utility.WriteObjectToXMLFile(this, Utility.Path_SaveZipFolder + "PrjInfo.XMD", IsBinXML))
                {
                    return ErrCodeEnum.OK;
                }
                return ErrCodeEnum.SavePrjInfo;
            }

            /// <summary>
            /// 从文件中读取方案信息
            /// </summary>
            public ErrCodeEnum ReadFromFile(bool IsBinXML)
            {
                bool IsOpen;
                Object o = this;
                // Reads from the staging folder, so the project file must already be unzipped
                // there.
                IsOpen = Utility.ReadObjectFromXMLFile(ref o, Utility.Path_SaveZipFolder + "PrjInfo.XMD", IsBinXML);
                if (IsOpen)
                {
                    this = (SeriableXCPProject)o;
                }
                else
                {
                    return ErrCodeEnum.OpenPrjInfo;
                }

                // A file from a newer format is reported as FileFormatNew after its fields are
                // loaded. Open then lets the user decide whether to continue.
                if (this.FileVersion > CurFileVersion)
                {
                    return ErrCodeEnum.FileFormatNew;
                }
                // Any difference in the structure version is only reported as a message and does
                // not fail the read.
                Utility.AddMsg(Utility.DecideVersion(Version, CurVersion));

                return ErrCodeEnum.OK;
            }
        }

        /// <summary>
        /// Update feed: a list of releases, each with a date, a version text and a link.
        /// CheckXCPProNewVersion treats the first entry as the latest.
        /// </summary>
        [Serializable]
        public struct SoftUpdate
        {
            public const int CurXmlVer = 1;

            public int XmlVer;
            public List<Update> UpdateList;

            [Serializable]
            public struct Update
            {
                public string Date;
                public string Version;
                public string Url;
            }

            /// <summary>
            /// Downloads the feed text, writes it to Path_XCPProUpdate and deserializes it into
            /// this struct. The first entry's date is compared with a fixed reference date. Results
            /// 0 and 1 show an update notice, and 2 offers to open the release link. A failed read
            /// or a failed date comparison shows a single error message.
            /// </summary>
            public void CheckXCPProNewVersion()
            {
                string DelUrl;
                Object o = this;

                // The feed address comes from the OEM settings when that configuration exists.
                // Otherwise a built-in address is used.
                if (AppOem.Exist)
                {
                    DelUrl = AppOem.GetString("setup", "UpdateUrl");
                }
                else
                {
                    DelUrl = "http://www.update.example/XCPProUpdate.xml";
                }
                string HttpStr = Utility.GetHtml(DelUrl, "");
                File.WriteAllText(Utility.Path_XCPProUpdate, HttpStr);
                if (Utility.ReadObjectFromXMLFile(ref o, Utility.Path_XCPProUpdate, false))
                {
                    this = (SoftUpdate)o;
                    int decide;
                    // Assumes the feed has at least one entry, because index 0 is read without a
                    // count check.
                    Update last = UpdateList[0];
                    if (Utility.CheckDateNew("2013-04-07", last.Date, out decide))
                    {
                        switch (decide)
                        {
                            case 0:
                            case 1:
                                {
                                    Utility.ShowInfoMsg(MultiLanguage.LangCommon.NeedtUpdate);
                                    break;
                                }
                            case 2:
                                {
                                    if (Utility.ShowAskMsg(MultiLanguage.LangCommon.NewSoftUpdate + "\r\n" + last.Version + " " + last.Date) == DialogResult.OK)
                                    {
                                        Uri updateUri;
                                        // Only an absolute http or https link is passed to
                                        // Process.Start, which hands it to the system's default
                                        // handler. Any other scheme shows an error.
                                        if (!Uri.TryCreate(last.Url, UriKind.Absolute, out updateUri)
                                            || (updateUri.Scheme != Uri.UriSchemeHttp && updateUri.Scheme != Uri.UriSchemeHttps))
                                        {
                                            Utility.ShowErrMsg(MultiLanguage.LangCommon.CantGetUpdateInfo);
                                            break;
                                        }
                                        try
                                        {
                                            Process.Start(updateUri.AbsoluteUri);
                                        }
                                        catch (System.ComponentModel.Win32Exception err)
                                        {
                                            Utility.ShowErrMsg(err.Message);
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                    else
                    {
                        Utility.ShowErrMsg(MultiLanguage.LangCommon.CantGetUpdateInfo);
                    }
                }
                else
                {
                    Utility.ShowErrMsg(MultiLanguage.LangCommon.CantGetUpdateInfo);
                }
            }
        }
        #endregion

        /// <summary>
        /// Wrapper over the application settings. Each setter writes through to the settings and
        /// saves at once, and any exception from the save is swallowed. Because this is a struct
        /// held in a static field, calls on XCPProject.Config modify the stored copy. A copy taken
        /// into a local variable would not.
        /// </summary>
        public struct XCPConfigFile
        {
            Settings config;
            /// <summary>
            /// Maximum number of recent project paths kept.
            /// </summary>
            const int RecentPrjCount = 6;

            public ArrayList XCPPrjPath
            {
                get
                {
                    return config.XCPPrjPath;
                }
                set
                {
                    config.XCPPrjPath = value;

                    ConfigSave();
                }
            }

            /// <summary>
            /// Save failures are ignored, so a setter never throws over an unwritable settings
            /// file, but the value is then kept in memory only.
            /// </summary>
            void ConfigSave()
            {
                try
                {
                    config.Save();
                }
                catch (Exception)
                {

                }
            }

            public string PortName
            {
                get
                {
                    return config.PortName;
                }
                set
                {
                    config.PortName = value;

                    ConfigSave();
                }
            }

            public int BaudRate
            {
                get
                {
                    return config.BaudRate;
                }
                set
                {
                    config.BaudRate = value;

                    ConfigSave();
                }
            }
            public int DataBits
            {
                get
                {
                    return config.DataBits;
                }
                set
                {
                    config.DataBits = value;

                    ConfigSave();
                }
            }
            public StopBits StopBits
            {
                get
                {
                    // The stored value is converted back to the serial port enum that
                    // ComPort.InitComPort expects.
                    return (StopBits)config.StopBits;
                }
                set
                {
                    config.StopBits = value;

                    ConfigSave();
                }
            }
            public Parity Parity
            {
                get
                {
                    return (Parity)config.Parity;
                }
                set
                {
                    config.Parity = value;

                    ConfigSave();
                }
            }

            /// <summary>
            /// Keeps at most six paths, with the newest last. When the list is full the oldest is
            /// dropped first. A path equal to the newest entry is not added again, but an earlier
            /// occurrence of the same path is kept. For example, six entries plus a new path gives
            /// six entries ending with the new path.
            /// </summary>
            public void InsertRecentPrjPath(string strPath)
            {
                if (XCPPrjPath.Count >= RecentPrjCount)
                {
                    XCPPrjPath.RemoveAt(0);
                }
                if (XCPPrjPath.Count > 0)
                {
                    string tmp = XCPPrjPath[XCPPrjPath.Count - 1].ToString();
                    if (tmp == strPath)
                    {
                        return;
                    }
                }
                XCPPrjPath.Add(strPath);

                try
                {
                    ConfigSave();
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Must be called before any property is read, because config is unset in a default
            /// struct. A missing recent-path list is replaced with an empty one sized for six
            /// entries. The result is always true.
            /// </summary>
            public bool InitConfigStruct()
            {
                config = Settings.Default;
                if (config.XCPPrjPath == null)
                {
                    config.XCPPrjPath = new ArrayList(RecentPrjCount);
                }
                return true;
            }
        }

        /// <summary>
        /// One pair of flags per PrjChangeEnum category. NeedSave drives the unsaved-changes
        /// prompt, and NeedBackup drives Backup. The two are set together by SetNeedSave_Backup but
        /// cleared separately.
        /// </summary>
        struct NeedSaveStruct
        {
            public bool NeedSave;
            public bool NeedBackup;
        }
    }
}
