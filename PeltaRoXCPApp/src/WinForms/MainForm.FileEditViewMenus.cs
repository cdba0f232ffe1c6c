/*
 * Handles the main window's File, Edit and View menu commands as part of MainForm. Most handlers
 * return early when XCPProject.ActivePLC is null; otherwise they pass the command to that PLC's
 * ladder form, its helper forms, or to XCPProject. Toolbar options are kept as 1/0 flags in
 * AppConfig. Each toggle flips a flag, saves it with the matching Set call, then reapplies it
 * through SetToolBarVisible or SetToolBarSize. Docked tool windows come from GetInstance and are
 * shown again in their last dock state or on a default side. SetViewMenuCheckState and
 * Menu_ToolBarEnable_Check copy actual window visibility back into the menu checkmarks.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;
using System.Threading;

namespace PeltaRo.XCPApp.WinForms
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Static, so it can be called without a form instance. It does nothing when the project
        /// has no PLCs or plc is null. Otherwise it asks for confirmation with plc.Info.Name
        /// appended to the prompt. Only OK deletes; Cancel or closing the box leaves the project
        /// unchanged.
        /// </summary>
        public static void DelOnePLC(PeltaRo.XCPApp.XCPLC.PLC plc)
        {
            if ((XCPProject.MultiPLC == null) || (XCPProject.MultiPLC.Count == 0)) return;        //没有PLC，退出
            if (plc == null) return;

            if (MessageBox.Show(Lang.NeedDel + plc.Info.Name, Lang.Hint, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                XCPProject.DeletePLC(plc);
            }
        }
        private void toolStripMenuItem34_Click(object sender, EventArgs e)
        {
            // Acts on the active PLC; a null ActivePLC is caught by the null check in DelOnePLC.
            DelOnePLC(XCPProject.ActivePLC);
        }
        /// <summary>
        /// Static entry point used by the menu handler below. Nothing changes unless the serial
        /// dialog for the active PLC returns OK.
        /// </summary>
        public static void EditPLCSerial()
        {
            if (XCPProject.ActivePLC == null) return;
            if (SerialSelForm.GetInstance(XCPProject.ActivePLC).ShowDialog() == DialogResult.OK)
            {
                // Only after OK does the PLC's DllIniFile run and the project get flagged as
                // changed under PrjChangeEnum.SerialInfo.
                XCPProject.ActivePLC.DllIniFile();
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.SerialInfo, true);
                // The method is static, so the status bar is reached through GetInstance(). This
                // refresh comes after the change has been applied.
                GetInstance().ShowSBarSerialInfo();
            }
        }
        private void toolMnuChangePLCSerial_Click(object sender, EventArgs e)
        {
            EditPLCSerial();
        }
        /// <summary>
        /// Exports only the download content of the active PLC. The save dialog's file name is
        /// preset to the PLC name before SelExportModeForm picks the PC or the non-PC format.
        /// </summary>
        private void toolMnuSaveOnlyDownload_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            // Whatever follows, the name is cleared again at the end of this method.
            saveOnlyDownDlg.FileName = XCPProject.ActivePLC.Info.Name;

            if (SelExportModeForm.GetInstance().ShowDialog() == DialogResult.OK)
            {
                if (SelExportModeForm.GetInstance().IsForPC())
                {                                                                                       //导出PC程序
                    // The dialog's Filter is edited in place, so it keeps the last choice. Each
                    // branch swaps the other extension for its own. For example, after a non-PC
                    // export the filter holds ExtName_XCM, and choosing PC replaces it with
                    // ExtName_XCD. If it already holds XCD, Replace changes nothing.
                    saveOnlyDownDlg.Filter = saveOnlyDownDlg.Filter.Replace(Utility.ExtName_XCM, Utility.ExtName_XCD);
                    if (saveOnlyDownDlg.ShowDialog() == DialogResult.OK)
                    {
                        // Saves through XCPProject.Save with SaveModeEnum.OnlyDownload to the
                        // chosen path.
                        XCPProject.Save(saveOnlyDownDlg.FileName, SaveModeEnum.OnlyDownload, false, false);           //仅保存下载三文件
                    }
                }
                else
                {                                                                                       //导出M90Fix下载程序
                    // Mirror of the PC branch: XCD is swapped back to XCM before the dialog is
                    // shown.
                    saveOnlyDownDlg.Filter = saveOnlyDownDlg.Filter.Replace(Utility.ExtName_XCD, Utility.ExtName_XCM);
                    if (saveOnlyDownDlg.ShowDialog() == DialogResult.OK)
                    {
                        // The non-PC export is written by FixDownloadStruct for the active PLC
                        // only. Whatever WriteToFile returns goes straight to Utility.AddMsg.
                        FixDownloadStruct mFix = new FixDownloadStruct();
                        Utility.AddMsg(mFix.WriteToFile(XCPProject.ActivePLC, saveOnlyDownDlg.FileName,
                            false));
                    }
                }
            }
            // Cleared on every path, including Cancel in either dialog, so the next export starts
            // from a fresh name.
            saveOnlyDownDlg.FileName = "";
        }
        private void toolMnuOpenOnlyDownload_Click(object sender, EventArgs e)
        {
            if (openOnlyDownDlg.ShowDialog() == DialogResult.OK)
            {
                // When XCPProject.Open returns false, the progress bar is set to 100 here.
                if (!XCPProject.Open(openOnlyDownDlg.FileName, false))
                {
                    GetInstance().ShowProcessBar(100);
                }
            }
            // Cleared so the next open does not start on the previous file.
            openOnlyDownDlg.FileName = "";
        }

        private void toolMnuPrintSet_Click(object sender, EventArgs e)
        {
            Printer.SetupThePrinting();
        }
        /// <summary>
        /// PrintInit reports through its return value and fills mErrMsg. On true the message goes
        /// to PrinterForm, which opens modally and owned by this form. On false only the
        /// Lang.SelectPrint hint is shown.
        /// </summary>
        private void toolMnuPrint_Click(object sender, EventArgs e)
        {
            string mErrMsg;
            if (XCPProject.PrintInit(out mErrMsg))
            {
                PrinterForm.GetInstance(mErrMsg).ShowDialog(this);
            }
            else
            {
                Utility.ShowInfoMsg(Lang.SelectPrint);
            }
        }
        private void toolMnuQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the recent-projects submenu from XCPProject.Config.XCPPrjPath. The submenu is
        /// cleared first, so calling this again does not duplicate entries, and an empty list
        /// leaves it empty.
        /// </summary>
        public void InitRecRecentPrjPath()
        {
            string mPrjPath;
            int Index = 1;
            toolMnuRecentPrj.DropDownItems.Clear();
            ArrayList mList = XCPProject.Config.XCPPrjPath;                       //当前打开的工程列表
            // Walks the list from last to first, numbering from 1. For example, a list [A, B, C]
            // gives items "1.C", "2.B", "3.A".
            for (int i = mList.Count - 1; i >= 0; i--)                              //反序排列
            {
                mPrjPath = mList[i].ToString();
                ToolStripMenuItem mTemp = new ToolStripMenuItem(Index.ToString() + "." + mPrjPath, null, RecentPrj_Click);
                // The full path is kept in Tag because the item text carries the number prefix;
                // RecentPrj_Click reads the path back from Tag.
                mTemp.Tag = mPrjPath;
                toolMnuRecentPrj.DropDownItems.Add(mTemp);
                Index += 1;
            }
        }
        /// <summary>
        /// One handler shared by every recent-project item. It opens the path stored in the clicked
        /// item's Tag and sets the progress bar to 100 when Open returns false, as the open-only
        /// command does.
        /// </summary>
        private void RecentPrj_Click(object sender, EventArgs e)
        {
            if (!XCPProject.Open(((ToolStripMenuItem)sender).Tag.ToString(), false))
            {
                GetInstance().ShowProcessBar(100);
            }
        }

        /// <summary>
        /// Edit commands all follow one pattern. They return when no PLC is active, otherwise they
        /// pass an EditOptEnum value to the active PLC ladder form's EditLad_Inst. Past the null
        /// check they use thisLadFrm without testing it.
        /// </summary>
        private void toolMnuCut_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            XCPProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.Cut);
        }
        private void toolMnuCopy_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            XCPProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.Copy);
        }
        private void toolMnuPaste_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            XCPProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.Paste);
        }
        private void toolMnuSelAll_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            XCPProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.SelAll);
        }
        private void toolMnuDelete_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            XCPProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.Del);
        }
        private void toolMnuUndo_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            XCPProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.Undo);
        }
        private void toolMnuRedo_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            XCPProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.Redo);
        }
        /// <summary>
        /// Search and replace open the ladder form's own dialogs rather than forms owned here.
        /// </summary>
        private void toolMnuSearch_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            XCPProject.ActivePLC.thisLadFrm.ShowSearchForm();
        }
        private void toolMnuReplace_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            XCPProject.ActivePLC.thisLadFrm.ShowReplaceForm();
        }
        private void toolMnuStepSearch_Click(object sender, EventArgs e)
        {
            // Step search passes false and row search passes true; the flag selects the
            // SearchStepsForm instance's mode.
            ShowSerachRow_Step(false);
        }
        private void toolMnuRowSearch_Click(object sender, EventArgs e)
        {
            ShowSerachRow_Step(true);
        }

        /// <summary>
        /// Does nothing without an active PLC. The first time, the search form opens modeless and
        /// owned by the main window. If it is already visible it is only activated, not shown
        /// again.
        /// </summary>
        private void ShowSerachRow_Step(bool IsRowOrStep)
        {
            if (XCPProject.ActivePLC == null) return;
            Form mForm = SearchStepsForm.GetInstance(IsRowOrStep);
            if (!mForm.Visible)
            {
                mForm.Show(this);
            }
            else
            {
                mForm.Activate();
            }
        }

        /// <summary>
        /// Public so other code can enable or disable the Back and Forward toolbar buttons.
        /// </summary>
        public void SetToolBtnBack_ForwardEanble(bool back, bool forward)
        {
            toolBtnBack.Enabled = back;
            toolBtnForward.Enabled = forward;
        }
        private void toolMnuBack_Click(object sender, EventArgs e)
        {
            // The ladder form is activated before navigating, so the jump happens in the window
            // the user then sees. Forward below uses the same order.
            if (XCPProject.ActivePLC != null)
            {
                XCPProject.ActivePLC.thisLadFrm.Activate();
                XCPProject.ActivePLC.thisLadFrm.LadNavigation.Back();
            }
        }
        private void toolMnuForward_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC != null)
            {
                XCPProject.ActivePLC.thisLadFrm.Activate();
                XCPProject.ActivePLC.thisLadFrm.LadNavigation.Forward();
            }
        }
        /// <summary>
        /// Sets every View checkmark from the real state of its window or bar. With no active PLC
        /// both monitor items are unchecked. With one, a monitor form that is still null leaves its
        /// checkmark as it was.
        /// </summary>
        private void SetViewMenuCheckState()
        {
            if (XCPProject.ActivePLC == null)
            {
                toolMnuRegMoni.Checked = false;
                toolMnuFreeMoni.Checked = false;
            }
            else
            {
                if ((XCPProject.ActivePLC.MoniFrm != null))
                    toolMnuRegMoni.Checked = XCPProject.ActivePLC.MoniFrm.Visible;
                if ((XCPProject.ActivePLC.FreeMoniFrm != null))
                    toolMnuFreeMoni.Checked = XCPProject.ActivePLC.FreeMoniFrm.Visible;
            }
            toolMnuPrjTree.Checked = PrjTreeForm.GetInstance(false).Visible;                           //工程管理窗体
            toolMnuInstClass.Checked = InstClassForm.GetInstance().Visible;                            //指令树
            toolMnuOutPut.Checked = OutPutForm.GetInstance().Visible;                                  //输出窗体
            toolMnuCommonBar.Checked = toolBtnCommon.Visible;
            toolMnuInstInputBar.Checked = toolBtnLadInput.Visible;
            toolMnuPLCOptBar.Checked = toolBtnPLCOpt.Visible;
            toolMnuStatusBar.Checked = SBar.Visible;                                                   //状态栏
            // This item reflects XCPProject.IsCheckPLCFWDownloading rather than a window.
            toolMnuAutoCheckPLCFW.Checked = XCPProject.IsCheckPLCFWDownloading;                        //是否启用PLC固件下载检查
        }

        //工具栏大小
        private void toolMnuICONConvert_Click(object sender, EventArgs e)
        {
            // Any value other than 1 becomes 1, so the flag always ends up 0 or 1. It is saved
            // before SetToolBarSize applies it.
            AppConfig.IsLargeToolBar = AppConfig.IsLargeToolBar == 1 ? 0 : 1;
            AppConfig.SetIsLargeToolBar();
            SetToolBarSize();
        }
        /// <summary>
        /// A flag of 1 selects 32-px images and anything else 16-px. Bar heights and the bar order
        /// are then corrected for both cases.
        /// </summary>
        private void SetToolBarSize()
        {
            if (AppConfig.IsLargeToolBar == 1)
            {
                ChangeToolBarImageSize(32);
            }
            else
            {
                ChangeToolBarImageSize(16);
            }
            // Mono keeps the bar heights set before (the designer's at a start with large icons, when
            // no image changes); .NET lays the auto-sized bars out at the height of their buttons.
            // Its tool strip panel also ignores the bars' locations (the rows follow the order the
            // bars were added in, once: the ladder bar's first, over the menu bar, at every start).
            foreach (ToolStrip bar in new ToolStrip[] { toolBtnCommon, toolBtnPLCOpt, toolBtnLadInput })
            {
                // Each bar's height is its tallest item's preferred height plus the bar's vertical
                // padding plus 3. For example, a 23-px item with 2 px padding above and below
                // gives 23 + 4 + 3 = 30.
                int h = 0;
                foreach (ToolStripItem item in bar.Items) { h = Math.Max(h, item.GetPreferredSize(System.Drawing.Size.Empty).Height); }
                bar.Height = h + bar.Padding.Vertical + 3;
            }
            // Runs only when the ladder input bar starts above the bottom of the common bar. Then
            // each bar is removed and added back in the order menu, common, PLC operation, ladder
            // input, which puts them at the end of the panel's controls in that order.
            if (toolBtnLadInput.Top < toolBtnCommon.Bottom)
            {
                foreach (ToolStrip bar in new ToolStrip[] { mnuXCP, toolBtnCommon, toolBtnPLCOpt, toolBtnLadInput })
                {
                    toolStripContainerMain.TopToolStripPanel.Controls.Remove(bar);
                    toolStripContainerMain.TopToolStripPanel.Controls.Add(bar);
                }
            }
            // Set again after the heights and order have changed.
            toolStripContainerMain.AutoSize = true;
        }
        /// <summary>
        /// Uses toolBtnAddOneNode's image width as the current size. It returns at once when that
        /// already equals mSize, so a repeated call swaps nothing. This relies on the large images
        /// being 32 px wide and the small ones 16.
        /// </summary>
        private void ChangeToolBarImageSize(int mSize)
        {
            if (mSize == toolBtnAddOneNode.Image.Width) return;
            // Any size above 16 picks the large set; 16 or less picks the resources ending in 16.
            // A button added to either list needs its image in the other list too.
            if (mSize > 16)
            {                                                                          //大图标
                // The strip heights set here are replaced by the height calculation in
                // SetToolBarSize, which runs right after this method.
                toolBtnCommon.Size = new System.Drawing.Size(32, 32);
                toolBtnCreateNewPrj.Image = global::PeltaRo.XCPApp.Properties.Resources.New;
                toolBtnOpenPrj.Image = global::PeltaRo.XCPApp.Properties.Resources.open;
                toolBtnSave.Image = global::PeltaRo.XCPApp.Properties.Resources.save;
                toolBtnCut.Image = global::PeltaRo.XCPApp.Properties.Resources.cut;
                toolBtnCopy.Image = global::PeltaRo.XCPApp.Properties.Resources.copy;
                toolBtnPaste.Image = global::PeltaRo.XCPApp.Properties.Resources.paste;
                toolBtnBack.Image = global::PeltaRo.XCPApp.Properties.Resources.back;
                toolBtnForward.Image = global::PeltaRo.XCPApp.Properties.Resources.forward;
                toolBtnPrint.Image = global::PeltaRo.XCPApp.Properties.Resources.Print;
                toolBtnHelp.Image = global::PeltaRo.XCPApp.Properties.Resources.help;
                toolBtnPLCOpt.Size = new System.Drawing.Size(32, 32);
                toolBtnDownload.Image = global::PeltaRo.XCPApp.Properties.Resources.DownLoad;
                toolBtnUpload.Image = global::PeltaRo.XCPApp.Properties.Resources.UpLoad;
                toolBtnRun.Image = global::PeltaRo.XCPApp.Properties.Resources.run;
                toolBtnStop.Image = global::PeltaRo.XCPApp.Properties.Resources.Stop;
                toolBtnLadMonitor.Image = global::PeltaRo.XCPApp.Properties.Resources.LadMoni;
                toolBtnRegMonitor.Image = global::PeltaRo.XCPApp.Properties.Resources.RegMonitor;
                toolBtnFreeMonitor.Image = global::PeltaRo.XCPApp.Properties.Resources.FreeMonitor;
                toolBtnSerialPort.Image = global::PeltaRo.XCPApp.Properties.Resources.SerialPort;
                toolBtnLadInput.Size = new System.Drawing.Size(32, 32);
                toolBtnAddOneNode.Image = global::PeltaRo.XCPApp.Properties.Resources.InsertOneNode;
                toolBtnAddOneRow.Image = global::PeltaRo.XCPApp.Properties.Resources.InsertOneRow;
                toolBtnDelOneNode.Image = global::PeltaRo.XCPApp.Properties.Resources.DelNode;
                toolBtnDelOneRow.Image = global::PeltaRo.XCPApp.Properties.Resources.DelOneRow;
                toolBtnLD.Image = global::PeltaRo.XCPApp.Properties.Resources.LD;
                toolBtnLDI.Image = global::PeltaRo.XCPApp.Properties.Resources.LDI;
                toolBtnLDP.Image = global::PeltaRo.XCPApp.Properties.Resources.LDP;
                toolBtnLDF.Image = global::PeltaRo.XCPApp.Properties.Resources.LDF;
                toolBtnOUT.Image = global::PeltaRo.XCPApp.Properties.Resources.Out;
                toolBtnRST.Image = global::PeltaRo.XCPApp.Properties.Resources.Rst;
                toolBtnSET.Image = global::PeltaRo.XCPApp.Properties.Resources.Set;
                toolBtnBOX.Image = global::PeltaRo.XCPApp.Properties.Resources.Box;
                toolBtnAddHLine.Image = global::PeltaRo.XCPApp.Properties.Resources.HLine;
                toolBtnDelHLine.Image = global::PeltaRo.XCPApp.Properties.Resources.DelHLine;
                toolBtnAddVLine.Image = global::PeltaRo.XCPApp.Properties.Resources.VLine;
                toolBtnDelVLine.Image = global::PeltaRo.XCPApp.Properties.Resources.DelVLine;
                toolBtnAutoSize.Image = global::PeltaRo.XCPApp.Properties.Resources.AutoWidth;
                toolBtnZoomIn.Image = global::PeltaRo.XCPApp.Properties.Resources.ZoomIn;
                toolBtnZoomOut.Image = global::PeltaRo.XCPApp.Properties.Resources.ZoomOut;
                toolBtnToLad.Image = global::PeltaRo.XCPApp.Properties.Resources.Lad;
                toolBtnToInst.Image = global::PeltaRo.XCPApp.Properties.Resources.Inst;
                toolBtnPID.Image = global::PeltaRo.XCPApp.Properties.Resources.PID;
                toolBtnPulse.Image = global::PeltaRo.XCPApp.Properties.Resources.Pulse;
                toolBtnHCNT.Image = global::PeltaRo.XCPApp.Properties.Resources.hcnt;
                toolBtnConfigT.Image = global::PeltaRo.XCPApp.Properties.Resources.T;
                toolBtnCFuncLib.Image = global::PeltaRo.XCPApp.Properties.Resources.C;
                toolBtnSequenceBlock.Image = global::PeltaRo.XCPApp.Properties.Resources.S;
                toolBtnFind.Image = global::PeltaRo.XCPApp.Properties.Resources.Find;
                toolBtnRegComment.Image = global::PeltaRo.XCPApp.Properties.Resources.RegComment;
                toolBtnInstHelp.Image = global::PeltaRo.XCPApp.Properties.Resources.InstHelp;
                toolBtnLock.Image = global::PeltaRo.XCPApp.Properties.Resources.Lock;
                toolBtnUnlock.Image = global::PeltaRo.XCPApp.Properties.Resources.Unlock;
                toolBtnConvert.Image = global::PeltaRo.XCPApp.Properties.Resources.Check;
            }
            else
            {                                                                             //小图标
                toolBtnCommon.Size = new System.Drawing.Size(16, 16);
                toolBtnCreateNewPrj.Image = global::PeltaRo.XCPApp.Properties.Resources.New16;
                toolBtnOpenPrj.Image = global::PeltaRo.XCPApp.Properties.Resources.open16;
                toolBtnSave.Image = global::PeltaRo.XCPApp.Properties.Resources.save16;
                toolBtnCut.Image = global::PeltaRo.XCPApp.Properties.Resources.cut16;
                toolBtnCopy.Image = global::PeltaRo.XCPApp.Properties.Resources.copy16;
                toolBtnPaste.Image = global::PeltaRo.XCPApp.Properties.Resources.paste16;
                toolBtnBack.Image = global::PeltaRo.XCPApp.Properties.Resources.back16;
                toolBtnForward.Image = global::PeltaRo.XCPApp.Properties.Resources.forward16;
                toolBtnPrint.Image = global::PeltaRo.XCPApp.Properties.Resources.Print16;
                toolBtnHelp.Image = global::PeltaRo.XCPApp.Properties.Resources.help16;
                toolBtnPLCOpt.Size = new System.Drawing.Size(16, 16);
                toolBtnDownload.Image = global::PeltaRo.XCPApp.Properties.Resources.DownLoad16;
                toolBtnUpload.Image = global::PeltaRo.XCPApp.Properties.Resources.UpLoad16;
                toolBtnRun.Image = global::PeltaRo.XCPApp.Properties.Resources.run16;
                toolBtnStop.Image = global::PeltaRo.XCPApp.Properties.Resources.Stop16;
                toolBtnLadMonitor.Image = global::PeltaRo.XCPApp.Properties.Resources.LadMoni16;
                toolBtnRegMonitor.Image = global::PeltaRo.XCPApp.Properties.Resources.RegMonitor16;
                toolBtnFreeMonitor.Image = global::PeltaRo.XCPApp.Properties.Resources.FreeMonitor16;
                toolBtnSerialPort.Image = global::PeltaRo.XCPApp.Properties.Resources.SerialPort16;
                toolBtnLadInput.Size = new System.Drawing.Size(16, 16);
                toolBtnAddOneNode.Image = global::PeltaRo.XCPApp.Properties.Resources.InsertOneNode16;
                toolBtnAddOneRow.Image = global::PeltaRo.XCPApp.Properties.Resources.InsertOneRow16;
                toolBtnDelOneNode.Image = global::PeltaRo.XCPApp.Properties.Resources.DelNode16;
                toolBtnDelOneRow.Image = global::PeltaRo.XCPApp.Properties.Resources.DelOneRow16;
                toolBtnLD.Image = global::PeltaRo.XCPApp.Properties.Resources.LD16;
                toolBtnLDI.Image = global::PeltaRo.XCPApp.Properties.Resources.LDI16;
                toolBtnLDP.Image = global::PeltaRo.XCPApp.Properties.Resources.LDP16;
                toolBtnLDF.Image = global::PeltaRo.XCPApp.Properties.Resources.LDF16;
                toolBtnOUT.Image = global::PeltaRo.XCPApp.Properties.Resources.Out16;
                toolBtnRST.Image = global::PeltaRo.XCPApp.Properties.Resources.Rst16;
                toolBtnSET.Image = global::PeltaRo.XCPApp.Properties.Resources.Set16;
                toolBtnBOX.Image = global::PeltaRo.XCPApp.Properties.Resources.Box16;
                toolBtnAddHLine.Image = global::PeltaRo.XCPApp.Properties.Resources.HLine16;
                toolBtnDelHLine.Image = global::PeltaRo.XCPApp.Properties.Resources.DelHLine16;
                toolBtnAddVLine.Image = global::PeltaRo.XCPApp.Properties.Resources.VLine16;
                toolBtnDelVLine.Image = global::PeltaRo.XCPApp.Properties.Resources.DelVLine16;
                toolBtnAutoSize.Image = global::PeltaRo.XCPApp.Properties.Resources.AutoWidth16;
                toolBtnZoomIn.Image = global::PeltaRo.XCPApp.Properties.Resources.ZoomIn16;
                toolBtnZoomOut.Image = global::PeltaRo.XCPApp.Properties.Resources.ZoomOut16;
                toolBtnToLad.Image = global::PeltaRo.XCPApp.Properties.Resources.Lad16;
                toolBtnToInst.Image = global::PeltaRo.XCPApp.Properties.Resources.Inst16;
                toolBtnPID.Image = global::PeltaRo.XCPApp.Properties.Resources.PID16;
                toolBtnPulse.Image = global::PeltaRo.XCPApp.Properties.Resources.Pulse16;
                toolBtnHCNT.Image = global::PeltaRo.XCPApp.Properties.Resources.hcnt16;
                toolBtnConfigT.Image = global::PeltaRo.XCPApp.Properties.Resources.T16;
                toolBtnCFuncLib.Image = global::PeltaRo.XCPApp.Properties.Resources.C16;
                toolBtnSequenceBlock.Image = global::PeltaRo.XCPApp.Properties.Resources.S16;
                toolBtnFind.Image = global::PeltaRo.XCPApp.Properties.Resources.Find16;
                toolBtnRegComment.Image = global::PeltaRo.XCPApp.Properties.Resources.RegComment16;
                toolBtnInstHelp.Image = global::PeltaRo.XCPApp.Properties.Resources.InstHelp16;
                toolBtnLock.Image = global::PeltaRo.XCPApp.Properties.Resources.Lock16;
                toolBtnUnlock.Image = global::PeltaRo.XCPApp.Properties.Resources.Unlock16;
                toolBtnConvert.Image = global::PeltaRo.XCPApp.Properties.Resources.Check16;
            }
        }

        private void SetToolBarVisible()
        {
            // Each bar is visible only when its flag is exactly 1.
            toolBtnCommon.Visible = (AppConfig.IsShowEditBar == 1);
            toolBtnLadInput.Visible = (AppConfig.IsShowLadBar == 1);
            toolBtnPLCOpt.Visible = (AppConfig.IsShowOptBar == 1);
        }

        private void toolMnuCommonBar_Click(object sender, EventArgs e)
        {
            // Like the other two bar toggles below: flip the flag, save it, reapply visibility,
            // then set AutoSize again so the container fits the remaining bars.
            AppConfig.IsShowEditBar = AppConfig.IsShowEditBar == 1 ? 0 : 1;
            AppConfig.SetIsShowEditBar();
            SetToolBarVisible();
            toolStripContainerMain.AutoSize = true;
        }
        private void toolMnuInstInputBar_Click(object sender, EventArgs e)
        {
            AppConfig.IsShowLadBar = AppConfig.IsShowLadBar == 1 ? 0 : 1;
            AppConfig.SetIsShowLadBar();
            SetToolBarVisible();
            toolStripContainerMain.AutoSize = true;
        }
        private void toolMnuPLCOptBar_Click(object sender, EventArgs e)
        {
            AppConfig.IsShowOptBar = AppConfig.IsShowOptBar == 1 ? 0 : 1;
            AppConfig.SetIsShowOptBar();
            SetToolBarVisible();
            toolStripContainerMain.AutoSize = true;
        }
        private void toolMnuPrjTree_Click(object sender, EventArgs e)
        {
            // The tool-window toggles read Visible to choose between showing and Hide. Hide keeps
            // the instance, and its dock state, for the next show.
            if (!PrjTreeForm.GetInstance(false).Visible)                               //显示没有显示的窗体
            {
                PrjTreeFormShow(false);
            }
            else
            {
                PrjTreeForm.GetInstance(false).Hide();
            }
        }
        private void toolMnuInstClass_Click(object sender, EventArgs e)
        {
            if (!InstClassForm.GetInstance().Visible)                                   //显示没有显示的窗体
            {
                InstClassFormShow();
            }
            else
            {
                InstClassForm.GetInstance().Hide();
            }
        }
        private void toolMnuOutPut_Click(object sender, EventArgs e)
        {
            if (!OutPutForm.GetInstance().Visible)                                      //显示没有显示的窗体
            {
                OutPutFormShow();
            }
            else
            {
                OutPutForm.GetInstance().Hide();
            }
        }

        /// <summary>
        /// Unknown (never docked) or Hidden is treated as a first show: the window docks at the
        /// bottom and the bottom dock area is set to 0.35 of the panel. Any other state re-shows
        /// the window where it already is. The portion is set only in the first branch, so a later
        /// re-show keeps the user's sizing.
        /// </summary>
        public void OutPutFormShow()
        {
            DockState mState = OutPutForm.GetInstance().DockState;
            switch (mState)
            {
                case DockState.Unknown:
                case DockState.Hidden:
                    dockPanel1.DockBottomPortion = 0.35;
                    OutPutForm.GetInstance().Show(dockPanel1, DockState.DockBottom);
                    break;
                default:
                    OutPutForm.GetInstance().Show(dockPanel1, mState);
                    break;
            }
        }
        /// <summary>
        /// Same pattern as the output window, but it docks on the left and does not change any
        /// portion. New is passed unchanged to both GetInstance calls.
        /// </summary>
        public void PrjTreeFormShow(bool New)
        {
            DockState mState = PrjTreeForm.GetInstance(New).DockState;
            switch (mState)
            {
                case DockState.Unknown:
                case DockState.Hidden:
                    PrjTreeForm.GetInstance(New).Show(dockPanel1, DockState.DockLeft);
                    break;
                default:
                    PrjTreeForm.GetInstance(New).Show(dockPanel1, mState);
                    break;
            }
        }
        /// <summary>
        /// Same as the project tree: docks on the left the first time, otherwise keeps its earlier
        /// state.
        /// </summary>
        public void InstClassFormShow()
        {
            DockState mState = InstClassForm.GetInstance().DockState;
            switch (mState)
            {
                case DockState.Unknown:
                case DockState.Hidden:
                    InstClassForm.GetInstance().Show(dockPanel1, DockState.DockLeft);
                    break;
                default:
                    InstClassForm.GetInstance().Show(dockPanel1, mState);
                    break;
            }
        }


        /// <summary>
        /// Opens or hides the active PLC's register comment form. When opening, OpenOneForm runs
        /// first and then the grid is filled with FillDGRegComment(false).
        /// </summary>
        private void toolMnuUsedRegList_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            if (XCPProject.ActivePLC.RegShowCommentFrm.Visible)
            {
                XCPProject.ActivePLC.RegShowCommentFrm.Hide();
            }
            else
            {
                XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.ShowRegComment);
                XCPProject.ActivePLC.RegShowCommentFrm.FillDGRegComment(false);
            }
        }
        /// <summary>
        /// Uses the same form as the item above but fills it with FillDGRegComment(true), then
        /// updates its own checkmark. Either item can therefore hide the form the other one opened.
        /// </summary>
        private void toolNodeCommentList_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            if (XCPProject.ActivePLC.RegShowCommentFrm.Visible)
            {
                XCPProject.ActivePLC.RegShowCommentFrm.Hide();
            }
            else
            {
                XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.ShowRegComment);
                XCPProject.ActivePLC.RegShowCommentFrm.FillDGRegComment(true);
            }
            toolMnuEditNodeComment.Checked = XCPProject.ActivePLC.RegShowCommentFrm.Visible;
        }
        private void toolMnuNodeLadComment_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            // Flips IsShowComment on the ladder form's Draw, then syncs the menu item and toolbar
            // button from that value.
            XCPProject.ActivePLC.thisLadFrm.Draw.IsShowComment = !XCPProject.ActivePLC.thisLadFrm.Draw.IsShowComment;
            Menu_ToolBarEnable_Check();
        }

        /// <summary>
        /// With an active PLC that has a ladder form, copies IsShowComment into the menu and
        /// toolbar checkmarks. With no active PLC it disables both instead.
        /// </summary>
        public void Menu_ToolBarEnable_Check()
        {
            if (XCPProject.ActivePLC != null)
            {
                if (XCPProject.ActivePLC.thisLadFrm != null)
                {
                    toolMnuNodeLadComment.Checked = XCPProject.ActivePLC.thisLadFrm.Draw.IsShowComment;
                    toolBtnRegComment.Checked = XCPProject.ActivePLC.thisLadFrm.Draw.IsShowComment;
                }
            }
            else
            {
                toolMnuNodeLadComment.Enabled = false;
                toolBtnRegComment.Enabled = false;
            }
        }

        private void toolMnuStatusBar_Click(object sender, EventArgs e)
        {
            // Only toggles the status bar's visibility; unlike the toolbar toggles, nothing is
            // written to AppConfig.
            SBar.Visible = !SBar.Visible;
        }

        private void toolMnuLadShow_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            // Opens the form as LadEdit when CurDGVisible is false or the form is hidden. Only a
            // visible form with CurDGVisible true is hidden.
            if (!XCPProject.ActivePLC.thisLadFrm.CurDGVisible || !XCPProject.ActivePLC.thisLadFrm.Visible)
                XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.LadEdit);
            else
            {
                if (XCPProject.ActivePLC.thisLadFrm.Visible)
                    XCPProject.ActivePLC.thisLadFrm.Hide();
            }
        }
        private void toolMnuInstListShow_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null) return;
            // The reverse test of the ladder item: opens as InstEdit when CurDGVisible is true or
            // the form is hidden. Only a visible form with CurDGVisible false is hidden.
            if (XCPProject.ActivePLC.thisLadFrm.CurDGVisible || !XCPProject.ActivePLC.thisLadFrm.Visible)
                XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.InstEdit);
            else
            {
                if (XCPProject.ActivePLC.thisLadFrm.Visible)
                    XCPProject.ActivePLC.thisLadFrm.Hide();
            }
        }

        private void toolMnuRegMoni_Click(object sender, EventArgs e)
        {
            // IsActivePLCOnline receives the monitor's label and returns false to stop the
            // command. Past it, MoniFrm is used without a null test.
            if (!IsActivePLCOnline(Lang.RegMonitor)) return;
            if (XCPProject.ActivePLC.MoniFrm.Visible)
                XCPProject.ActivePLC.MoniFrm.Hide();
            else
                XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.RegMoni);
        }
        private void toolMnuFreeMoni_Click(object sender, EventArgs e)
        {
            // Same gate with the free-monitor label. The visible form is hidden, otherwise
            // OpenOneForm opens it as FreeMoni.
            if (!IsActivePLCOnline(Lang.FreeMonitor)) return;
            if (XCPProject.ActivePLC.FreeMoniFrm.Visible)
                XCPProject.ActivePLC.FreeMoniFrm.Hide();
            else
                XCPProject.ActivePLC.OpenOneForm(TreeNodeEnum.FreeMoni);
        }
    }
}
