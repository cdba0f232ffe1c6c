/*
 * Menu and toolbar handlers on the main form drive PLC operations, configuration dialogs,
 * monitoring toggles, window layout and help, and also keep the status bar up to date. Most PLC
 * actions first pass IsActivePLCOnline and then act on XCPProject.ActivePLC, mainly through its
 * Comms object or a singleton dialog from GetInstance. Menu and toolbar enablement is set in one
 * place for each run mode: SetGUIEnable covers a GUIEnable other than Full, and
 * SetMenu_ToolBarEnable covers Full when a project opens or closes. A background worker, MyThd, is
 * started and stopped by SetGetPLCStatusTimerEnable, while GetPLCStatus counts idle polls in
 * CurTimerCount and stops that worker once the limit is reached. The status-bar setters that may
 * be called off the UI thread re-invoke themselves through Invoke.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

using WeifenLuo.WinFormsUI.Docking;

using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.Common;
using ZedGraph;
using static PeltaRo.XCPApp.Common.MultiLanguage;
namespace PeltaRo.XCPApp.WinForms
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Opens the info window for the active PLC. The page shown comes from the clicked item's
        /// Tag, which must hold an integer of PLCInfoShowEnum, or int.Parse throws.
        /// </summary>
        private void toolMnuPLCSelfInfo_Click(object sender, EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.ShowPLCInfo))
                return;

            PLCInfoShowEnum type = (PLCInfoShowEnum)int.Parse(((ToolStripMenuItem)sender).Tag.ToString());
            PLCInfoBaseForm itemInfo = PLCInfoBaseForm.GetInstance(XCPProject.ActivePLC, type);
            itemInfo.Show();
        }

        /// <summary>
        /// Sends the run command, logs the result to the message output, and then refreshes the
        /// status bar so that it shows the new state.
        /// </summary>
        private void toolMnuRun_Click(object sender, EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.Run))
                return;

            #region 更改当前PLC状态为运行

            Utility.AddMsg(XCPProject.ActivePLC.Comms.RunPLC());
            #endregion

            ShowPLCStatus();
        }

        /// <summary>
        /// Counterpart of toolMnuRun_Click: sends the stop command, logs the result and refreshes
        /// the PLC status display.
        /// </summary>
        private void toolMnuStop_Click(object sender, EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.Stop))
                return;

            #region 更改当前PLC状态为停止

            Utility.AddMsg(XCPProject.ActivePLC.Comms.StopPLC());
            #endregion

            ShowPLCStatus();
        }

        /// <summary>
        /// Builds the download files in SourceCode mode only to report program size. The PLC is not
        /// written to. The information text is shown first and the error code second.
        /// </summary>
        private void toolMnuCalcAppSize_Click(object sender, EventArgs e)
        {
            if (!IsActivePLCOnline(toolMnuCalcAppSize.Text))
                return;

            string strMsg;

            // A Tag of "0" means only the current part is calculated. Any other Tag text, not only
            // "1", selects the whole program.
            bool boCalcAll = ((ToolStripMenuItem)sender).Tag.ToString() == "0" ? false : true;

            bool isSourceElec;//是否是混编源文件
            string outPath;//混编源文件文件夹路径
            ErrCodeEnum ErrCode = XCPProject.ActivePLC.Comms.CreateDownloadFiles(boCalcAll, SaveModeEnum.SourceCode, out isSourceElec, out strMsg, out outPath);

            Utility.ShowInfoMsg(strMsg);
            Utility.ShowErrMsg(ErrCode);
        }

        private void toolMnuUserDataDownload_Click(object sender, System.EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.WriteUserData))
                return;

            // The second GetInstance argument is false here and true only in the Serect* handlers
            // below.
            ProgressForm.GetInstance(DownUploadModeEnum.DownloadData, false).ShowDialog();
        }

        private void toolMnuSerectDCode_Data_Click(object sender, System.EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.SecretDownloadCode_Data))
                return;

            ProgressForm.GetInstance(DownUploadModeEnum.SerectDownloadCode_Data, true).ShowDialog();
        }

        private void toolMnuDCode_Click(object sender, System.EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.DownloadCode))
                return;

            ProgressForm.GetInstance(DownUploadModeEnum.DownloadCode, false).ShowDialog();
        }

        private void toolMnuSerectDCode_Click(object sender, System.EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.SecretDownloadCode))
                return;

            ProgressForm.GetInstance(DownUploadModeEnum.SerectDownloadCode, true).ShowDialog();
        }

        /// <summary>
        /// Online download: the PLC must be online and already running. The mode is switched before
        /// the progress dialog downloads, and the PLC is put back into run afterwards.
        /// </summary>
        private void toolMnuDCodeOnLine_Click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem con = (ToolStripMenuItem)sender;

            if (!IsActivePLCOnline(con.Text))
                return;

            #region PLC在线，下载程序

            PLCStatusEnum STATUS;

            // Status is read again here rather than trusted from the earlier online check. A
            // failed read returns silently, with no message shown.
            if (XCPProject.ActivePLC.CheckIsOnLine(out STATUS) != ErrCodeEnum.OK)
                return;

            // Any state other than Run, such as stop, aborts with an info message, and nothing is
            // sent to the PLC.
            if (STATUS != PLCStatusEnum.Run)
            {
                Utility.ShowInfoMsg(Lang.DOnLineNeedPLCRun);
                return;
            }

            //先把PLC设为外部输入方式
            ErrCodeEnum err = XCPProject.ActivePLC.Comms.SwitchOnlineMode();
            
            // If the mode switch fails, the download is not started and the PLC is not restarted.
            if (err != ErrCodeEnum.OK)
            {
                Utility.ShowErrMsg(err);
                return;
            }

            //下载程序
            ProgressForm.GetInstance(DownUploadModeEnum.DownloadCode, int.Parse(con.Tag.ToString()) != 0).ShowDialog();

            #region 写存储器下方错误问题所在
            // The RunPLC result is always passed to ShowErrMsg, so whether a message appears is
            // left to Utility.
            if (err == ErrCodeEnum.OK)
                Utility.ShowErrMsg(XCPProject.ActivePLC.Comms.RunPLC());
            #endregion
            #endregion
        }

        /// <summary>
        /// Uploads the program from the PLC. When the app is not in Full GUI mode, there is no
        /// editor to keep it in, so the result is also saved in SourceCode mode to a fixed file
        /// path.
        /// </summary>
        private void toolMnuUploadCode_Click(object sender, System.EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.UploadDCode))
                return;

            ProgressForm.GetInstance(DownUploadModeEnum.UploadCode, false).ShowDialog();

            if (Program.GUIEnable != GUIEnableEnum.Full)
            {
                XCPProject.Save("c:\\save.xcp", SaveModeEnum.SourceCode, false, false);
            }
        }

        /// <summary>
        /// Same as toolMnuUploadCode_Click, but the upload mode includes data, and it saves to the
        /// same fixed path when GUIEnable is not Full.
        /// </summary>
        private void toolMnuUploadCode_Data_Click(object sender, System.EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.UploadCode_Data))
                return;

            ProgressForm.GetInstance(DownUploadModeEnum.UploadCode_Data, false).ShowDialog();

            if (Program.GUIEnable != GUIEnableEnum.Full)
            {
                XCPProject.Save("c:\\save.xcp", SaveModeEnum.SourceCode, false, false);
            }
        }

        private void toolMnuUploadData_Click(object sender, System.EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.ReadUserData))
                return;

            ProgressForm.GetInstance(DownUploadModeEnum.UploadData, false).ShowDialog();
        }

        private void toolMnuDCode_Data_Click(object sender, System.EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.DownloadCode_Data))
                return;

            ProgressForm.GetInstance(DownUploadModeEnum.DownloadCode_Data, false).ShowDialog();
        }

        //（加上监控后，下拉菜单向下监控菜单的钩选设置方法会有问题，所以单写这一部分，委托调用）
        public void SetLadMonitorBtnCheckState(bool value)
        {
            // Setting the check on always updates both the toolbar button and the menu item, so
            // the two stay in step.
            if (value)
            {
                this.toolBtnLadMonitor.Checked = value;
                this.toolMnuLadMonitor.Checked = value;
            }
            else
            {
                // Clearing is skipped while the project still reports ladder monitoring active
                // anywhere. This keeps the check marks on until no ladder monitor remains.
                if (!XCPProject.IsMonitor(PLC.MoniEnum.Lad))
                {
                    this.toolBtnLadMonitor.Checked = value;
                    this.toolMnuLadMonitor.Checked = value;
                }
            }
        }

        /// <summary>
        /// Register-monitor version of SetLadMonitorBtnCheckState, with the same rule: checking
        /// always applies, and unchecking applies only when XCPProject reports no Reg monitor.
        /// </summary>
        public void SetRegMonitorBtnCheckState(bool value)
        {
            if (value)
            {
                this.toolBtnRegMonitor.Checked = value;
                this.toolMnuRegMonitor.Checked = value;
            }
            else
            {
                if (!XCPProject.IsMonitor(PLC.MoniEnum.Reg))
                {
                    this.toolBtnRegMonitor.Checked = value;
                    this.toolMnuRegMonitor.Checked = value;
                }
            }
        }
        /// <summary>
        /// Free-monitor version of the same rule, keyed on PLC.MoniEnum.Free.
        /// </summary>
        public void SetFreeMonitorBtnCheckState(bool value)
        {
            if (value)
            {
                this.toolBtnFreeMonitor.Checked = value;
                this.toolMnuFreeMonitor.Checked = value;
            }
            else
            {
                if (!XCPProject.IsMonitor(PLC.MoniEnum.Free))
                {
                    this.toolBtnFreeMonitor.Checked = value;
                    this.toolMnuFreeMonitor.Checked = value;
                }
            }
        }
        //监控相关事件，都集中在这里进行处理。
        private void toolMnuLadMonitor_Click(object sender, System.EventArgs e)
        {
            // Unlike most handlers, only a missing PLC is rejected up front. The online check runs
            // later, and only when monitoring is about to be turned on.
            if (XCPProject.ActivePLC == null)
                return;
            // bChecked is the sender's check state as read by GetBtn_MnuChecked. When it is false,
            // the click turns monitoring on, so the PLC must be online first.
            bool bChecked = GetBtn_MnuChecked(sender);
            if (!bChecked)//sender事件触发对象
            {
                //判断PLC当前状态,点击火箭进行监控，不点击不进行监控
                if (!IsActivePLCOnline(Lang.ProcessLadMonitor))
                    return;
            }

            //注意：可以监控，一定不是离线！
            XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.LadEdit);

            // Traced outcomes: if bChecked is true, IsMonitor is flipped (false becomes true, true
            // becomes false). If bChecked is false, IsMonitor is set to true. The ladder editor is
            // opened before this in every case, so XCLad is the form just brought up.
            if (bChecked && !XCPProject.ActivePLC.XCLad.IsMonitor)
            {
                XCPProject.ActivePLC.XCLad.IsMonitor = bChecked;
            }
            else if (bChecked && XCPProject.ActivePLC.XCLad.IsMonitor)
            {
                XCPProject.ActivePLC.XCLad.IsMonitor = !bChecked;
            }
            else if (!bChecked)
                XCPProject.ActivePLC.XCLad.IsMonitor = !bChecked;
        }

        private void toolMnuRegMonitor_Click(object sender, System.EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
                return;
            // Same flow as the ladder handler, but it opens the register monitor form and toggles
            // MoniFrm.IsMonitor.
            bool bChecked = GetBtn_MnuChecked(sender);
            if (!bChecked)
            {
                //判断PLC当前状态,点击火箭进行监控，不点击不进行监控
                if (!IsActivePLCOnline(Lang.ProcessRegMonitor))
                    return;
            }

            XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.RegMoni);

            // With bChecked true, monitoring is flipped. With bChecked false, which passed the
            // online check above, monitoring is set to true.
            if (bChecked && !XCPProject.ActivePLC.MoniFrm.IsMonitor)
            {
                XCPProject.ActivePLC.MoniFrm.IsMonitor = bChecked;
            }
            else if (bChecked && XCPProject.ActivePLC.MoniFrm.IsMonitor)
            {
                XCPProject.ActivePLC.MoniFrm.IsMonitor = !bChecked;
            }
            else if (!bChecked)
                XCPProject.ActivePLC.MoniFrm.IsMonitor = !bChecked;
        }

        private void toolMnuFreeMonitor_Click(object sender, System.EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
                return;

            // Same flow again for the free monitor form, which is opened through
            // TreeNodeEnum.FreeMoni.
            bool bChecked = GetBtn_MnuChecked(sender);
            if (!bChecked)
            {
                //判断PLC当前状态,点击火箭进行监控，不点击不进行监控
                if (!IsActivePLCOnline(Lang.ProcessFreeMonitor))
                    return;
            }

            XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.FreeMoni);

            // Same three-way outcome as above, applied to FreeMoniFrm.IsMonitor.
            if (bChecked && !XCPProject.ActivePLC.FreeMoniFrm.IsMonitor)
            {
                XCPProject.ActivePLC.FreeMoniFrm.IsMonitor = bChecked;
            }
            else if (bChecked && XCPProject.ActivePLC.FreeMoniFrm.IsMonitor)
            {
                XCPProject.ActivePLC.FreeMoniFrm.IsMonitor = !bChecked;
            }
            else if (!bChecked)
                XCPProject.ActivePLC.FreeMoniFrm.IsMonitor = !bChecked;
        }


        private void toolMnuForbidAllOutput_Click(object sender, System.EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.ForbidAllOutput))
                return;

            // The request is the inverse of the current check. The menu check is updated only when
            // the PLC reports OK, so a failed command leaves the displayed state unchanged.
            bool isOn = !GetBtn_MnuChecked(sender);
            if (XCPProject.ActivePLC.Comms.ForbidAllOutput(isOn) == ErrCodeEnum.OK)
                this.toolMnuForbidAllOutput.Checked = isOn;
        }

        private void toolMnuStopPLCPowerON_Click(object sender, System.EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
                return;

            // Needs only a selected PLC and not an online one, because the dialog itself handles
            // the connection.
            ForceStopPLCForm frmFPlc = ForceStopPLCForm.GetInstance();
            frmFPlc.ShowDialog();
        }

        /// <summary>
        /// Converts between the ladder and instruction-list views and then back again, so that both
        /// representations are rebuilt from whichever one is currently shown.
        /// </summary>
        private void toolMnuConvert_Click(object sender, System.EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
                return;

            // Pending UI messages are processed before the conversion starts.
            Application.DoEvents();

            // When CurDGVisible is true, the ladder is the source, so it is converted to the list
            // first and then the list is re-read. Otherwise the list is the source and the order
            // is reversed. ConvComplete is logged only if both steps return true.
            if (XCPProject.ActivePLC.thisLadFrm.CurDGVisible)
            {
                if (XCPProject.ActivePLC.thisLadFrm.LadToInstList())
                {
                    if (XCPProject.ActivePLC.thisLadFrm.InstListToLad(true))
                    {
                        Utility.AddMsg(Lang.ConvComplete);
                    }
                }
            }
            else
            {
                if (XCPProject.ActivePLC.thisLadFrm.InstListToLad(true))
                {
                    if (XCPProject.ActivePLC.thisLadFrm.LadToInstList())
                        Utility.AddMsg(Lang.ConvComplete);
                }
            }
        }

        private void toolMnuPswOpen_Click(object sender, System.EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.OpenPSW))
                return;

            // Unlike the close handler, the result is not shown here.
            XCPProject.ActivePLC.Comms.LockOpt();
        }

        private void toolMnuPswClose_Click(object sender, System.EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.ClosePSW))
                return;

            Utility.ShowErrMsg(XCPProject.ActivePLC.Comms.UnLockPsw());
        }

        private void toolMnuHoldMemClear_Click(object sender, System.EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.CleanHoldMem))
                return;

            // The dialog is created for the active PLC and shown modally. Clearing the retained
            // memory is left to that form.
            ClearNoElecStoreForm frm = ClearNoElecStoreForm.GetInstance(XCPProject.ActivePLC);
            frm.ShowDialog();
        }

        /// <summary>
        /// The configuration handlers from here down do not check whether the PLC is online or
        /// present. They pass ActivePLC as is and open the matching page of the shared
        /// configuration dialog.
        /// </summary>
        private void toolMnuPLCPortSet_Click(object sender, System.EventArgs e)
        {
            PLCConfigBaseForm cfgItem = PLCConfigBaseForm.GetInstance(XCPProject.ActivePLC, ConfigPageEnum.Serial);
            cfgItem.ShowDialog();
        }

        private void toolMnuPswSet_Click(object sender, System.EventArgs e)
        {
            PLCConfigBaseForm cfgItem = PLCConfigBaseForm.GetInstance(XCPProject.ActivePLC, ConfigPageEnum.Psw);
            cfgItem.ShowDialog();
        }

        private void toolMnuBDSet_Click(object sender, System.EventArgs e)
        {
            PLCConfigBaseForm cfgItem = PLCConfigBaseForm.GetInstance(XCPProject.ActivePLC, ConfigPageEnum.BD);
            cfgItem.ShowDialog();
        }

        private void toolMnuCANSet_Click(object sender, System.EventArgs e)
        {
            PLCConfigBaseForm cfgItem = PLCConfigBaseForm.GetInstance(XCPProject.ActivePLC, ConfigPageEnum.CAN);
            cfgItem.ShowDialog();
        }

        private void toolMnuPLCInitValSet_Click(object sender, System.EventArgs e)
        {
            // Opens the register initial-value editor as a document form instead of a modal
            // dialog. ActivePLC must not be null here.
            XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.SetRegInitVal);
        }

        private void toolMnuHoldMemSet_Click(object sender, System.EventArgs e)
        {
            PLCConfigBaseForm cfgItem = PLCConfigBaseForm.GetInstance(XCPProject.ActivePLC, ConfigPageEnum.HoldMem);
            cfgItem.ShowDialog();
        }

        private void toolStripMenuItem32_Click(object sender, System.EventArgs e)
        {
            PLCConfigBaseForm cfgItem = PLCConfigBaseForm.GetInstance(XCPProject.ActivePLC, ConfigPageEnum.Module);
            cfgItem.ShowDialog();
        }

        private void toolMnuMAModuleSet_Click(object sender, System.EventArgs e)
        {
            PLCConfigBaseForm cfgItem = PLCConfigBaseForm.GetInstance(XCPProject.ActivePLC, ConfigPageEnum.MAModule);
            cfgItem.ShowDialog();
        }

        private void toolStripMenuItem27_Click(object sender, System.EventArgs e)
        {
            PLCConfigBaseForm cfgItem = PLCConfigBaseForm.GetInstance(XCPProject.ActivePLC, ConfigPageEnum.Motion);
            cfgItem.ShowDialog();
        }

        private void toolMnuPLCInit_Click(object sender, System.EventArgs e)
        {
            if (!IsActivePLCOnline(Lang.PLCInit))
                return;

            // Shows a message box for success or failure. An OK result is the only case reported
            // as success.
            if (XCPProject.ActivePLC.Comms.InitializePLC() == ErrCodeEnum.OK)
                MessageBox.Show(Lang.PLCInitSuccess, Lang.PLCInit, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(Lang.PLCInitFailure, Lang.PLCInit, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void toolMnuPLCFWUpdate_Click(object sender, System.EventArgs e)
        {
        }

        private void toolStripMenuItem6_Click(object sender, System.EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
                return;

            // Opens the communication mode selection for the active PLC, which is guarded against
            // null above.
            SelCommModeForm frmSelMode = SelCommModeForm.GetInstance(XCPProject.ActivePLC);
            frmSelMode.ShowDialog();
        }

        private void toolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            TCP_IPForm frmSelMode = TCP_IPForm.GetInstance();
            frmSelMode.ShowDialog();
        }

        private void toolMnuFuncLst_Click(object sender, System.EventArgs e)
        {
            // The project tree's function-block list is reloaded only when the dialog is closed
            // with OK, so a cancel leaves the tree untouched.
            if (FuncBlockLstForm.GetInstance(XCPProject.ActivePLC).ShowDialog() == DialogResult.OK)
                PrjTreeForm.LoadBlockLst(XCPProject.ActivePLC, TreeNodeEnum.FuncBlock);
        }

        private void toolMnuSoftSetComPort_Click(object sender, System.EventArgs e)
        {
            SetComPortForm frmSelPort = SetComPortForm.GetInstance();
            frmSelPort.ShowDialog();
        }

        private void toolMnuLadColor_Click(object sender, System.EventArgs e)
        {
            ColorConfigForm frmCFG = ColorConfigForm.GetInstance();
            frmCFG.ShowDialog(this);
        }

        private void toolMnuInstHelp_Click(object sender, System.EventArgs e)
        {
            // Toggles instruction help on the ladder form and then mirrors it to both the menu and
            // the toolbar. Nothing happens when there is no PLC or ladder form.
            if (XCPProject.ActivePLC != null && XCPProject.ActivePLC.thisLadFrm != null)
            {
                XCPProject.ActivePLC.thisLadFrm.HelpEnable = !XCPProject.ActivePLC.thisLadFrm.HelpEnable;
                ShowtoolMnuInstHelp();
            }
        }

        /// <summary>
        /// 显示当前PLC 操作提示
        /// </summary>
        private void ShowtoolMnuInstHelp()
        {
            // HelpEnable is false by default, so with no PLC or ladder form both controls end up
            // unchecked.
            bool bEnble = false;

            if (XCPProject.ActivePLC != null && XCPProject.ActivePLC.thisLadFrm != null)
                bEnble = XCPProject.ActivePLC.thisLadFrm.HelpEnable;

            toolMnuInstHelp.Checked = bEnble;
            toolBtnInstHelp.Checked = toolMnuInstHelp.Checked;
        }

        private void toolMnuAutoCheckPLCFW_Click(object sender, System.EventArgs e)
        {
        }
                //隐藏功能设置新密码
        private void ToolMnuSetDefaultPsw_Click(object sender, System.EventArgs e)
        {
            // The using block disposes the dialog whatever the result, because it is created fresh
            // on each click and not taken from a GetInstance singleton.
            using (SetHidePswForm frmSelPLC = new SetHidePswForm())
            {
                if (frmSelPLC.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
            }
        }

        private void toolMnuCascade_Click(object sender, System.EventArgs e)
        {
            // The three layout handlers apply the WinForms MDI arrangements to the form's MDI
            // children.
            this.LayoutMdi(MdiLayout.Cascade);
        }

        private void toolMnuWindowH_Click(object sender, System.EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void toolMnuWindowV_Click(object sender, System.EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileVertical);
        }

        private void Up_DownForm_Click(object sender, System.EventArgs e)
        {
            // Moves activation to a neighbouring MDI child: a Tag of 0 moves to the previous child
            // and any other integer moves to the next one.
            bool boEnable = true;
            boEnable = int.Parse(((ToolStripMenuItem)(sender)).Tag.ToString()) == 0 ? true : false;

            // Example: with three children and the active one at index 0, a Tag of 0 finds no
            // previous child, so nothing changes. A Tag of 1 activates index 1. The loop breaks
            // after one activation.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i] == this.ActiveMdiChild)
                {
                    if (i > 0 && boEnable == true)
                    {
                        this.MdiChildren[i - 1].Activate();
                        break;
                    }
                    else if (i < this.MdiChildren.Length - 1 && boEnable == false)
                    {
                        this.MdiChildren[i + 1].Activate();
                        break;
                    }
                }
            }

        }

        private void MdiStyle_Click(object sender, System.EventArgs e)
        {
            // A Tag of 0 selects DockingMdi and any other integer selects SystemMdi. Nothing
            // happens if the requested style is already set, which also keeps project forms open
            // when a click repeats the current style.
            if (int.Parse(((ToolStripMenuItem)(sender)).Tag.ToString()) == 0)
            {
                if (this.dockPanel1.DocumentStyle != WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingMdi)
                {
                    // Going to docking mode hides the project forms before the style changes.
                    // Going to system MDI, below, closes them instead.
                    XCPProject.HideXCPProjectAllForm();
                    this.dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingMdi;
                    // The two menu checks are set as a pair, so exactly one style shows as
                    // selected after a change.
                    this.toolMnuDockMdi.Checked = true;
                    this.toolMnuSysMDI.Checked = false;
                }
            }
            else
            {
                if (this.dockPanel1.DocumentStyle != WeifenLuo.WinFormsUI.Docking.DocumentStyle.SystemMdi)
                {
                    XCPProject.CloseXCPProjectAllForm();
                    this.dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.SystemMdi;
                    this.toolMnuDockMdi.Checked = false;
                    this.toolMnuSysMDI.Checked = true;
                }
            }
        }
        private void toolMnuCheckUpdate_Click(object sender, System.EventArgs e)
        {
            // A new SoftUpdate object is made on each click, and the version check is left to it.
            XCPProject.SoftUpdate sn = new XCPProject.SoftUpdate();
            sn.CheckXCPProNewVersion();
        }

        private void toolMnuAbout_Click(object sender, System.EventArgs e)
        {
            using (AboutForm af = new AboutForm())
            {
                af.ShowDialog();
            }
        }

        /// <summary>
        /// 系统帮助菜单，当鼠标点击的时候生成菜单
        /// </summary>
        private void toolMnuHelp_DropDownOpening(object sender, System.EventArgs e)
        {
            // Helper.CreateMenu rebuilds the help items each time the drop-down opens, so they are
            // generated on demand instead of at startup.
            Helper.CreateMenu(this.toolMnuHelp, this.toolBtnHelp);
        }

        /// <summary>
        /// 系统帮助菜单，当鼠标移上去的时候生成菜单
        /// </summary>
        private void toolMnuHelp_Click(object sender, System.EventArgs e)
        {
            // The handler removes itself from the toolbar button's Click first. The menu is built
            // and the click forwarded to Helper only on the first button click, and later clicks
            // no longer come here.
            this.toolBtnHelp.Click -= new System.EventHandler(this.toolMnuHelp_Click);
            Helper.CreateMenu(this.toolMnuHelp, this.toolBtnHelp);
            Helper.toolMnuHelp_Click(sender, e);
        }

        
        /// <summary>
        /// 做为监控的服务器应用程序在启动时，处理相关的界面显示。
        /// </summary>
        public void SetGUIEnable()
        {
            // Used only in the restricted GUI modes: Full returns at once, and all other modes
            // lock the UI down to run, stop, model selection and either download or upload.
            if (Program.GUIEnable == GUIEnableEnum.Full)
                return;
            //工具栏
            EnableToolBar(toolBtnLadInput, false);//梯形图
            // The PLC toolbar items and all top-level menus are disabled first, and then the few
            // allowed controls below are turned back on.
            EnableToolBar(toolBtnCommon, false);//指令输入
            EnableToolBar(toolBtnPLCOpt, false);//PLC操作
            //菜单
            EnableMenu(toolMnuFile, false);//文件
            EnableMenu(toolMnuEdit, false);//编辑
            EnableMenu(toolMnuSearch_Replace, false);//查询替换
            EnableMenu(toolMnuShow, false);//显示
            EnableMenu(toolMnuPLCOpt, false);//PLC操作
            EnableMenu(toolMnuPLCSet, false);//PLC设置
            EnableMenu(toolMnuOption, false);//选项
            EnableMenu(toolMnuWindow, false);//窗口
            EnableMenu(toolMnuHelp, false);//帮助

            toolBtnSerialPort.Enabled = true;//PLC机型选择
            toolBtnRun.Enabled = true;//PLC运行
            toolBtnStop.Enabled = true;//停止
            // boGUIEnable stays true for OnlyDownload and for any mode other than OnlyUpload. The
            // download controls then take this value and the upload controls take its inverse, so
            // exactly one of the two groups is usable.
            bool boGUIEnable = true;
            if (Program.GUIEnable == GUIEnableEnum.OnlyDownload)
            {
                boGUIEnable = true;
            }
            else if (Program.GUIEnable == GUIEnableEnum.OnlyUpload)
            {
                boGUIEnable = false;
            }

            toolMnuDCode.Enabled = boGUIEnable;
            toolMnuDCode_Data.Enabled = boGUIEnable;
            toolMnuSerectDCode.Enabled = boGUIEnable;
            toolMnuSerectDCode_Data.Enabled = boGUIEnable;
            toolMnuDCodeOnLine.Enabled = boGUIEnable;
            toolMnuSerectDCodeOnLine.Enabled = boGUIEnable;
            toolBtnDownload.Enabled = boGUIEnable;

            toolBtnUpload.Enabled = !boGUIEnable;
            toolMnuUploadCode.Enabled = !boGUIEnable;
            toolMnuUploadCode_Data.Enabled = !boGUIEnable;
            // The docking area is hidden, so no editor documents are visible in these modes.
            dockPanel1.Visible = false;
            try
            {
                // Any exception while hiding the ladder form is swallowed, so a missing active PLC
                // or form does not stop startup.
                XCPProject.ActivePLC.thisLadFrm.Visible = false;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// （注意，程序只能在这里进行启用和禁用）在打开和关闭工程时，处理相关的界面显示。
        /// </summary>
        public void SetMenu_ToolBarEnable(bool val, SaveModeEnum SaveMode)
        {
            // Runs only in Full GUI mode, so the restricted layout set by SetGUIEnable is not
            // overwritten when a project opens or closes.
            if (Program.GUIEnable != GUIEnableEnum.Full)
                return;

            bool boVal = val;
            // In OnlyDownload projects boVal is forced to false, which disables editing menus. val
            // still controls the PLC operation toolbar, and the block further down re-enables
            // selected items.
            if (SaveMode == SaveModeEnum.OnlyDownload)//只下载模式
                boVal = false;
            //boVal为true时，是启用菜单。
            //菜单
            EnableMenu(toolMnuFile, boVal);
            // EnableMenu on the Edit menu would overwrite Redo and Undo, so their current states
            // are saved here and restored right after.
            bool redo = toolMnuRedo.Enabled;
            bool undo = toolMnuUndo.Enabled;
            EnableMenu(toolMnuEdit, boVal);
            toolMnuRedo.Enabled = redo;
            toolMnuUndo.Enabled = undo;
            EnableMenu(toolMnuSearch_Replace, boVal);//查询替换
            EnableMenu(toolMnuShow, boVal);//显示
            EnableMenu(toolMnuPLCOpt, boVal);//PLC操作
            EnableMenu(toolMnuPLCSet, boVal);//PLC设置
            EnableMenu(toolMnuOption, boVal);//选项
            EnableMenu(toolMnuWindow, boVal);//窗口
            // The node-comment option is unchecked whenever editing is disabled, so it does not
            // stay on in a closed or download-only project.
            if (!boVal)
            {
                this.toolMnuEditNodeComment.Checked = false;
            }
            EnableToolBar(toolBtnCommon, boVal);
            // The PLC toolbar follows val and not boVal, so it stays usable in OnlyDownload
            // projects while the ladder input toolbar is hidden.
            EnableToolBar(toolBtnPLCOpt, val);
            EnableToolBar(toolBtnLadInput, boVal);
            toolBtnPLCOpt.Visible = val;
            toolBtnLadInput.Visible = boVal;
            toolStripContainerMain.AutoSize = true;
            // Download-only project opened: this re-enables the project tree, monitors, output,
            // PLC operations, options and windows. Upload, ladder monitor, conversion and the
            // function list stay off because they need ladder source.
            if (SaveMode == SaveModeEnum.OnlyDownload)//只下载模式
            {
                if (val == true)
                {
                    toolMnuCloseProject.Enabled = true;
                    toolMnuChangePLCSerial.Enabled = true;
                    toolMnuRegMoni.Enabled = true;
                    toolMnuFreeMoni.Enabled = true;
                    toolMnuPrjTree.Enabled = true;
                    toolMnuPrjTree.Enabled = true;
                    toolMnuOutPut.Enabled = true;
                    EnableMenu(toolMnuPLCOpt, true);
                    toolMnuUploadCode.Enabled = false;
                    toolMnuLadMonitor.Enabled = false;
                    toolMnuConvert.Enabled = false;
                    EnableMenu(toolMnuOption, true);//选项
                    toolMnuFuncLst.Enabled = false;
                    EnableMenu(toolMnuWindow, true);//窗口
                    toolBtnUpload.Enabled = false;
                    toolBtnLadMonitor.Enabled = false;
                }
            }
            // These file, view and port items are enabled whatever val is, so a project can still
            // be created or opened after one is closed.
            toolMnuCreateNewPrj.Enabled = true;
            toolMnuOpenPrj.Enabled = true;
            toolMnuSearch485.Enabled = true;
            toolMnuOpenOnlyDownload.Enabled = true;
            toolMnuSaveOnlyDownload.Enabled = true;
            toolMnuRecentPrj.Enabled = true;
            toolMnuQuit.Enabled = true;
            toolMnuToolBar.Enabled = true;
            toolMnuStatusBar.Enabled = true;
            toolBtnCreateNewPrj.Enabled = true;
            toolBtnOpenPrj.Enabled = true;
            toolBtnHelp.Enabled = true;
            toolMnuSoftSetComPort.Enabled = true;
        }

        //菜单与工具栏的启用关系
        private void EnableMenu(ToolStripMenuItem Root, bool val)
        {
            // Only exact ToolStripMenuItem instances are changed, because the type name is
            // compared as a string. Separators and any subclass of ToolStripMenuItem keep their
            // current state, and the check does not recurse into submenus.
            foreach (object ctrl in Root.DropDownItems)
            {
                if (ctrl.GetType().ToString() == "System.Windows.Forms.ToolStripMenuItem")
                {
                    ((ToolStripMenuItem)(ctrl)).Enabled = val;
                }
            }
        }

        private void EnableToolBar(ToolStrip Root, bool val)
        {
            // Changes only items whose runtime type is exactly ToolStripButton or
            // ToolStripDropDownButton. Other item types, such as separators, labels and combo
            // boxes, are left unchanged.
            foreach (object ctrl in Root.Items)
            {
                if (ctrl.GetType().ToString() == "System.Windows.Forms.ToolStripButton")
                {
                    ((ToolStripButton)(ctrl)).Enabled = val;
                }
                else if (ctrl.GetType().ToString() == "System.Windows.Forms.ToolStripDropDownButton")
                {
                    ((ToolStripDropDownButton)(ctrl)).Enabled = val;
                }
            }
        }

        public void ShowSBarSerialInfo()
        {
            if (XCPProject.ActivePLC != null)
            {
                // Shows the PLC name and the model name for users, separated by a colon, or the
                // no-PLC text when nothing is selected.
                this.SBarSerialInfo.Text = XCPProject.ActivePLC.Info.Name + ":" + XCPProject.ActivePLC.VerInfo.SelInfo.UserSeeModelName;
            }
            else
                this.SBarSerialInfo.Text = Lang.NoSelPLC;
        }

        public void ShowSBarCommMode()
        {
            if (XCPProject.ActivePLC != null)
            {
                // Builds the text from the mode string and the station number. It is cleared to
                // empty when there is no active PLC.
                SBarCommMode.Text = Lang.CommMode + XCPProject.ActivePLC.CommMode.GetModeStr() + Lang.Station + XCPProject.ActivePLC.CommMode.StationNum;
            }
            else
            {
                SBarCommMode.Text = "";
            }
            //如果显示P2P信息，会将之前通讯状态覆盖，这里先做一个空白处理
            ShowSBarP2PInfo("", Color.Black);
        }

        /// <summary>
        /// May be called from any thread: off the UI thread it re-invokes itself through Invoke
        /// with the same arguments. Exceptions, for example after the form is disposed, are
        /// swallowed.
        /// </summary>
        public void ShowSBarP2PInfo(string strInfo, Color c)
        {
            try
            {
                if (!this.InvokeRequired)
                {
                    // The colour and text are written only when the text changes, which avoids
                    // repainting on every poll.
                    if (SBarP2PInfo.Text != strInfo)
                    {
                        SBarP2PInfo.ForeColor = c;
                        SBarP2PInfo.Text = strInfo;
                    }
                }
                else
                {
                    FormHandler d = new FormHandler(ShowSBarP2PInfo);
                    this.Invoke(d, new object[] { strInfo, c });
                }
            }
            catch (System.Exception)
            {

            }
        }

        public void ShowSBarSteps(int Steps)
        {
            // Example: 120 steps gives the Steps label text, a colon, then 120.
            SBarSteps.Text = Lang.Steps + ":" + Steps;
        }

        private void SBarSteps_DoubleClick(object sender, System.EventArgs e)
        {
            // A double-click on the steps field runs the same handler as the step search menu
            // item, passing that item as sender.
            toolMnuStepSearch_Click(toolMnuStepSearch, null);
        }

        private void SBarRowCol_DoubleClick(object sender, System.EventArgs e)
        {
            // A double-click on the row and column field opens the row search in the same way.
            toolMnuRowSearch_Click(toolMnuRowSearch, null);
        }

        public void ShowSBarRowCol(int RowIndex, int ColIndex)
        {
            // Shows the Row label with its index, a comma, then the Col label with its index, for
            // example "Row 3,Col 5" with English labels.
            SBarRowCol.Text = LangUtility.Row + " " + RowIndex + "," + LangUtility.Col + " " + ColIndex;
        }
        //状态栏提示
        public void ShowSBarInfo(string strInfo, System.Drawing.Color C)
        {
            try
            {
                // On the UI thread both the colour and the text are always set. Unlike the P2P and
                // PLC status setters, there is no check for unchanged text. Exceptions are
                // swallowed.
                if (!this.InvokeRequired)
                {
                    SBarInfo.ForeColor = C;
                    SBarInfo.Text = strInfo;
                }
                else
                {
                    FormHandler d = new FormHandler(ShowSBarInfo);
                    this.Invoke(d, new object[] { strInfo, System.Drawing.Color.Red });
                }
            }
            catch (System.Exception)
            {

            }
        }

        private void toolStripContainer1_TopToolStripPanel_Click(object sender, System.EventArgs e)
        {

        }
        //数据上传下装进度条处理
        public void ShowProcessBar(int Percent)
        {
            // The progress value is treated as a percentage. 0 starts an operation by showing the
            // bar and the wait cursor, and 100 ends it by hiding both. A job that never reports
            // 100 leaves the wait cursor on.
            if (Percent == 0)
            {
                Application.UseWaitCursor = true;
                this.SBarProgress.Visible = true;
            }

            // Assigning a value outside the bar's Minimum to Maximum range throws
            // ArgumentOutOfRangeException.
            this.SBarProgress.Value = Percent;

            // During startup, before IsInitOK is set, the same percentage is also sent to the
            // startup splash form.
            if (IsInitOK == false)
            {
                StartupForm.GetInstance().SetProgressVal(Percent);
            }

            //上传完毕时，解除等待光标。
            if (Percent == 100)
            {
                this.SBarProgress.Visible = false;
                Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Thread-safe PLC status setter: it marshals to the UI thread with Invoke, writes only
        /// when the text changes, and swallows exceptions.
        /// </summary>
        public void ShowSBarPLCStatus(string str, System.Drawing.Color c)
        {
            try
            {
                if (!this.InvokeRequired)
                {
                    if (SBarPLCStatus.Text != str)
                    {
                        SBarPLCStatus.ForeColor = c;
                        SBarPLCStatus.Text = str;
                    }
                }
                else
                {
                    FormHandler d = new FormHandler(ShowSBarPLCStatus);
                    this.Invoke(d, new object[] { str, c });
                }
            }
            catch (System.Exception)
            {

            }
        }
        /// <summary>
        /// Pausing is set only when ladder, register or free monitoring is active on the active
        /// PLC, while resuming always clears the flag. Calls from other threads are re-invoked on
        /// the UI thread, and exceptions, including one from a null ActivePLC, are swallowed.
        /// </summary>
        private void PauseMonitor(bool P)
        {
            try
            {
                if (!this.InvokeRequired)
                {
                    if (P == true)
                    {
                        if (XCPProject.ActivePLC.IsMonitor(PLC.MoniEnum.Lad_Reg_Free))
                        {
                            XCPProject.ActivePLC.IsPauseMonitor = true;
                        }
                    }
                    else
                    {
                        XCPProject.ActivePLC.IsPauseMonitor = false;
                    }
                }
                else
                {
                    StopMonitorHandler d = new StopMonitorHandler(PauseMonitor);
                    this.Invoke(d, new object[] { P });
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Starts or stops the status polling worker. Stopping clears the PLC status and P2P fields
        /// and resets the idle poll count.
        /// </summary>
        public void SetGetPLCStatusTimerEnable(bool t)
        {
            if (t)
            {
                MyThd.Start();
            }
            else
            {
                ShowSBarPLCStatus("", System.Drawing.Color.Red);
                ShowSBarP2PInfo("", System.Drawing.Color.Black);
                this.CurTimerCount = 0;
                //停止获取缓存线程
                MyThd.Stop();

                //让面板上恢复默认
                ShowSBarPLCStatus("", System.Drawing.Color.Red);
                // The fields are cleared a second time after Stop, so anything a poll wrote while
                // the worker was ending is replaced by the defaults.
                ShowSBarP2PInfo("", System.Drawing.Color.Black);
                this.CurTimerCount = 0;
            }
        }

        /// <summary>
        /// One status poll. It runs while monitoring is active or until CurTimerCount reaches
        /// AppConfig.MoniCount idle polls, and then stops the worker through
        /// SetGetPLCStatusTimerEnable(false).
        /// </summary>
        public void GetPLCStatus()
        {
            if (XCPProject.ActivePLC != null
                && (XCPProject.IsMonitor(PLC.MoniEnum.Lad_Reg_Free)
                    || (CurTimerCount < AppConfig.MoniCount)
                    )
                )
            {
                // During a download or upload the poll only sleeps for one second and returns, so
                // the counter does not advance and the status is not queried.
                if (XCPProject.ActivePLC.IsDonwload_Upload)
                {
                    //上传下载的时间较长，延迟会更长
                    Thread.Sleep(1000);
                    return;
                }
                //监控状态不累计、收到回应清零
                if (!XCPProject.IsMonitor(PLC.MoniEnum.Lad_Reg_Free))
                {
                    // Example with MoniCount 5 and no monitoring: polls raise the count to 1
                    // through 5, and the sixth call finds 5, which is not below 5, and stops the
                    // worker. Any active monitor resets the count to 0, which keeps polling going.
                    CurTimerCount++;
                }
                else
                {
                    CurTimerCount = 0;
                }

                // The status is refreshed on every poll that reaches this point.
                ShowPLCStatus();

                //方便监控，从站监控，用局部变量快速看到启动现象
                if (
                    XCPProject.ActivePLC != null && XCPProject.ActivePLC.CommMode.Device != null && XCPProject.ActivePLC.CommMode.Device.DeviceType == IPDeviceBase.DeviceTypeEnum.GBox_Slave
                    && CurTimerCount < (AppConfig.MoniCount - 1)
                )
                {
                    // For a GBox_Slave device the count jumps to MoniCount minus 1. With no
                    // monitoring, this allows one more refreshed poll before the worker stops,
                    // instead of the full count.
                    CurTimerCount = (AppConfig.MoniCount - 1);
                }
            }
            else
            {
                //避免 多个 XCPProject.ActivePLC 的监控叠加
                SetGetPLCStatusTimerEnable(false);
            }
        }
    }

}
