/*
 * Implements the main window's status bar, toolbar and menu handlers for editing ladder programs,
 * plus the timers for backup, menu refresh and test mode. Most handlers return at once when
 * XCPProject.ActivePLC is null and otherwise forward to that PLC's ladder form (thisLadFrm).
 * ShowPLCStatus reads the online state, writes the status-bar text and colour, and pauses or
 * resumes monitoring. IsActivePLCOnline and the status-bar double-click build on that method. The
 * C function library menu is built from files on disk into a nested dropdown tree whose leaf items
 * carry the loaded function block in Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.XCPLC.CfgFuncB;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;
using ZedGraph;

namespace PeltaRo.XCPApp.WinForms
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 显示PLC运行状态，只在内部函数调用，不要外部调用
        /// </summary>
        /// <returns></returns>
        private bool ShowPLCStatus()
        {
            // This is called with true before any check, so it runs on every path, including the
            // offline return and the no-PLC return.
            SetGetPLCStatusTimerEnable(true);
            if (XCPProject.ActivePLC != null)
            {
                // P2P info is written only when a device exists; without one, that status-bar
                // field keeps its earlier text.
                if (XCPProject.ActivePLC.CommMode.Device != null)
                {
                    ShowSBarP2PInfo(XCPProject.ActivePLC.CommMode.Device.SoftDev.P2PInfo, Color.Black);
                }
                PLCStatusEnum status;
                // Any result other than NoErr counts as offline, and status is read only on the
                // online branch.
                if (XCPProject.ActivePLC.CheckIsOnLine(out status) != ErrCodeEnum.NoErr)
                {
                    ShowSBarPLCStatus(Lang.Offline, Color.Red);
                    // PauseMonitor(true) is called only when monitoring is not already paused, so
                    // repeated offline polls do not call it again.
                    if (XCPProject.ActivePLC.IsPauseMonitor == false)
                    {
                        PauseMonitor(true);
                    }
                    return false;
                }
                else
                {
                    Int16 ScanCyc;
                    if (status == PLCStatusEnum.Run)
                    {
                        // The register is read only while the PLC runs, and the value is shown in
                        // milliseconds. For example, 5 gives the localized Run and ScanCyc words
                        // with ":5ms".
                        XCPProject.ActivePLC.Comms.ReadPLCReg(16394, out ScanCyc);
                        ShowSBarPLCStatus(Lang.Run + " ," + Lang.ScanCyc + ":" + ScanCyc + "ms", Color.Green);
                    }
                    else if (status == PLCStatusEnum.Stop)
                    {
                        
                        ShowSBarPLCStatus(Lang.Stop, Color.Blue);
                    }
                    else
                    {
                        // Any status other than Run or Stop falls into this branch and shows the
                        // download-online text.
                        ShowSBarPLCStatus(Lang.DownloadOnline, Color.Blue);
                    }
                    // Monitoring resumes only if it was paused and IsDonwload_Upload is false, so
                    // an ongoing transfer does not get monitoring switched back on.
                    if ((XCPProject.ActivePLC != null) && (XCPProject.ActivePLC.IsPauseMonitor == true) && (XCPProject.ActivePLC.IsDonwload_Upload == false))
                    {
                        PauseMonitor(false);
                    }
                    return true;
                }
            }
            else
            {
                // With no active PLC the status text is emptied and false is returned, which
                // IsActivePLCOnline treats as offline.
                ShowSBarPLCStatus("", Color.Green);
                return false;
            }
        }
        private void SBarInsertMode_DoubleClick(object sender, EventArgs e)
        {
            // Toggles between 1 and 0. Any stored value other than 1 becomes 1.
            AppConfig.IsInsertMode = AppConfig.IsInsertMode == 1 ? 0 : 1;
            // The new mode is stored through AppConfig before the label is updated.
            AppConfig.SetIsInsertMode();
            SBarInsertMode.Text = AppConfig.IsInsertMode == 1 ? Lang.Ins : Lang.OVR;
        }
        private void SBarCommMode_DoubleClick(object sender, EventArgs e)
        {
            // Reuses the menu item's click handler, passing that item as sender and null event
            // args.
            toolStripMenuItem6_Click(toolStripMenuItem6, null);
        }
        private void SBarSerialInfo_DoubleClick(object sender, EventArgs e)
        {
            EditPLCSerial();
        }
        /// <summary>
        /// 插入一个单元
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InsertOneNode(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            // The insert itself is done by the ladder form at its current position.
            XCPProject.ActivePLC.thisLadFrm.InsertOneNode();
        }
        /// <summary>
        /// 插入一行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InsertOneRow(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            XCPProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.InsertOneRow);
        }
        /// <summary>
        /// 删除行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteRows(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            XCPProject.ActivePLC.thisLadFrm.EditLad_Inst(EditOptEnum.DelOneRow);
        }
        /// <summary>
        /// 改成输入为LD指令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddLD(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            // Each Add handler in this group passes its mnemonic as plain text to ChangeInst on
            // the ladder form.
            XCPProject.ActivePLC.thisLadFrm.ChangeInst("LD");
        }
        /// <summary>
        /// 改成输入LDI指令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddLDI(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            XCPProject.ActivePLC.thisLadFrm.ChangeInst("LDI");
        }
        /// <summary>
        /// 改成输入LDP指令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddLDP(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            XCPProject.ActivePLC.thisLadFrm.ChangeInst("LDP");
        }
        /// <summary>
        /// 改成输入LDF指令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddLDF(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            XCPProject.ActivePLC.thisLadFrm.ChangeInst("LDF");
        }
        /// <summary>
        /// 改成输入OUT指令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddOUT(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            XCPProject.ActivePLC.thisLadFrm.ChangeInst("OUT");
        }
        /// <summary>
        /// 改成输入RST指令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddRST(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            XCPProject.ActivePLC.thisLadFrm.ChangeInst("RST");
        }
        /// <summary>
        /// 改成输入SET指令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddSET(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            XCPProject.ActivePLC.thisLadFrm.ChangeInst("SET");
        }
        /// <summary>
        /// 改成输入BOX指令--指令输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddBOX(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            // Unlike the other Add handlers, BOX does not touch the ladder form and opens the
            // instruction class dialog through InstClassFormShow.
            InstClassFormShow();
        }
        /// <summary>
        /// 梯形图编辑界面-添加水平连接线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddHLine(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            // Across the four line handlers the flags pair up as their summaries describe: the
            // first flag is true for horizontal and false for vertical, and the second is true to
            // add and false to delete.
            XCPProject.ActivePLC.thisLadFrm.EditMultiConnectLines(true, true);
        }
        /// <summary>
        /// 梯形图编辑界面-删除水平连接线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DelHLine(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            XCPProject.ActivePLC.thisLadFrm.EditMultiConnectLines(true, false);
        }

        /// <summary>
        /// 梯形图编辑界面-添加垂直连接线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddVLine(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            XCPProject.ActivePLC.thisLadFrm.EditMultiConnectLines(false, true);
        }


        /// <summary>
        /// 梯形图编辑界面-删除垂直连接线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void DelVLine(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            XCPProject.ActivePLC.thisLadFrm.EditMultiConnectLines(false, false);
        }
        private void toolBtnPID_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            // The row comes from the grid's current cell, but the column is always the last ladder
            // column (ColCount - 1) whatever column is selected, so the examined element is the
            // one that ends the current row.
            int row = XCPProject.ActivePLC.thisLadFrm.DG.CurrentCell.RowIndex;
            int col = XCPProject.ActivePLC.XCLad.ColCount - 1;
            string str = XCPProject.ActivePLC.XCLad[row, col].GetStrInstList();
            switch (XCPProject.ActivePLC.XCLad[row, col].Operator)
            {
                case "PID":
                    // When Show returns false for the element's own instruction text, the dialog
                    // is opened again with the fixed text meaning "PID cannot be modified".
                    if (!InstructionConfig.Show(str, XCPProject.ActivePLC.XCLad, row, col))
                    {
                        InstructionConfig.Show("PID 不能修改", XCPProject.ActivePLC.XCLad, row, col);
                        return;
                    }
                    break;
                default:
                    // Any other operator also opens the dialog with the fixed text, so every click
                    // on this button opens the dialog.
                    InstructionConfig.Show("PID 不能修改", XCPProject.ActivePLC.XCLad, row, col);
                    break;
            }
        }
        private void toolBtnPLSR_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            int row = XCPProject.ActivePLC.thisLadFrm.DG.CurrentCell.RowIndex;
            int col = XCPProject.ActivePLC.XCLad.ColCount - 1;
            string str = XCPProject.ActivePLC.XCLad[row, col].GetStrInstList();
            switch (XCPProject.ActivePLC.XCLad[row, col].Operator)
            {
                // The accepted operators are PLSF, PLSY, PLSR, PLSA and PWM, each with its
                // D-prefixed form; anything else goes to the default message.
                case "PLSF":
                case "DPLSF":
                case "PLSY":
                case "DPLSY":
                case "PLSR":
                case "DPLSR":
                case "PLSA":
                case "DPLSA":
                case "PWM":
                case "DPWM":
                    if (!InstructionConfig.Show(str, XCPProject.ActivePLC.XCLad, row, col))
                    {
                        InstructionConfig.Show("PLSR 不能修改", XCPProject.ActivePLC.XCLad, row, col);
                        return;
                    }
                    break;
                default:
                    InstructionConfig.Show("PLSR 不能修改", XCPProject.ActivePLC.XCLad, row, col);
                    break;
            }

        }
        private void toolBtnItemPTO_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            int row = XCPProject.ActivePLC.thisLadFrm.DG.CurrentCell.RowIndex;
            int col = XCPProject.ActivePLC.XCLad.ColCount - 1;
            string str = XCPProject.ActivePLC.XCLad[row, col].GetStrInstList();
            switch (XCPProject.ActivePLC.XCLad[row, col].Operator)
            {
                case "PTO":
                case "PTOA":
                    // Only PTO and PTOA reach the dialog with their own instruction text.
                    if (!InstructionConfig.Show(str, XCPProject.ActivePLC.XCLad, row, col))
                    {
                        InstructionConfig.Show("PTO 不能修改", XCPProject.ActivePLC.XCLad, row, col);
                        return;
                    }
                    break;
                default:
                    InstructionConfig.Show("PTO 不能修改", XCPProject.ActivePLC.XCLad, row, col);
                    break;
            }

        }
        private void toolBtnHCNT_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            int row = XCPProject.ActivePLC.thisLadFrm.DG.CurrentCell.RowIndex;
            int col = XCPProject.ActivePLC.XCLad.ColCount - 1;
            string str = XCPProject.ActivePLC.XCLad[row, col].GetStrInstList();
            switch (XCPProject.ActivePLC.XCLad[row, col].Operator)
            {
                // This handler accepts only the OUT operator in the last column and opens the
                // dialog with a fixed OUT message otherwise.
                case "OUT":
                    if (!InstructionConfig.Show(str, XCPProject.ActivePLC.XCLad, row, col))
                    {
                        InstructionConfig.Show("OUT 不能修改", XCPProject.ActivePLC.XCLad, row, col);
                        return;
                    }
                    break;
                default:
                    InstructionConfig.Show("OUT 不能修改", XCPProject.ActivePLC.XCLad, row, col);
                    break;
            }
        }
        private void toolMnuItemT_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mnuItem = (ToolStripMenuItem)sender;
            PLC plc = XCPProject.ActivePLC;
            int row = plc.thisLadFrm.DG.CurrentCell.RowIndex;
            // Unlike the PID, pulse and counter handlers, the actual selected column is used here.
            int col = plc.thisLadFrm.DG.CurrentCell.ColumnIndex;
            ConfigInstTypeEnum configInstType = ConfigInstTypeEnum.NONE;
            // The menu item's Tag is parsed as an integer. 0 selects T_MSG and 3 selects T_COMM. 1
            // and 2 leave NONE but still reach EditConfigBlock. Any other number returns without
            // editing, and a non-numeric Tag makes int.Parse throw.
            switch (int.Parse(mnuItem.Tag.ToString()))
            {
                case 0:
                    configInstType = ConfigInstTypeEnum.T_MSG;
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    configInstType = ConfigInstTypeEnum.T_COMM;
                    break;
                default:
                    return;
            }
            plc.ConfigBlocks.EditConfigBlock(configInstType, row, col);
        }
        private void toolBtnSequenceBlock_Click(object sender, EventArgs e)
        {
            PLC plc = XCPProject.ActivePLC;
            
            int row = plc.thisLadFrm.DG.CurrentCell.RowIndex;
            int col = plc.thisLadFrm.DG.CurrentCell.ColumnIndex;

            // The sequence block editor receives the grid's selected row and column directly.
            plc.SequenceBlocks.Edit(row,col);
        }
        /// <summary>
        /// 梯形图编辑界面-编辑行列尺寸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoSizeRowColumns(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            // The grid's current AllowUserToResizeColumns value is passed on and then mirrored
            // into the menu check mark. The button copies the menu so that both show the same
            // state.
            bool value = XCPProject.ActivePLC.thisLadFrm.DG.AllowUserToResizeColumns;
            XCPProject.ActivePLC.thisLadFrm.AutoSizeRowColumns(value);
            toolMnuAutoSize.Checked = value;
            toolBtnAutoSize.Checked = toolMnuAutoSize.Checked;
        }
        private void ZoomIn(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            // A factor of 1.1 is passed to zoom in and 0.9 to zoom out.
            XCPProject.ActivePLC.thisLadFrm.ZoomIn_Out(1.1);
        }
        private void ZoomOut(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            XCPProject.ActivePLC.thisLadFrm.ZoomIn_Out(0.9);
        }
        private void ToLad(object sender, EventArgs e)
        {
            ToLad();
        }
        public void ToLad()
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            // Pending window messages are processed before the view state is read.
            Application.DoEvents();
            // When the ladder grid is already visible there is nothing to convert, so the method
            // returns.
            if (XCPProject.ActivePLC.thisLadFrm.CurDGVisible)
            {
                return;
            }
            // On a failed conversion only the ToLad check mark is cleared, and the rest of the
            // toolbar stays as it was.
            if (XCPProject.ActivePLC.thisLadFrm.InstListToLad(false))
            {
                EnableLadInput(true);
            }
            else
            {
                toolBtnToLad.Checked = false;
            }
        }
        private void ToInst(object sender, EventArgs e)
        {
            ToInst();
        }
        public void ToInst()
        {

            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            // The mirror of ToLad: conversion to the instruction list runs only while the ladder
            // grid is visible.
            if (!XCPProject.ActivePLC.thisLadFrm.CurDGVisible)
            {
                return;
            }
            if (XCPProject.ActivePLC.thisLadFrm.LadToInstList())
            {
                EnableLadInput(false);
            }
            else
            {
                toolBtnToInst.Checked = false;
            }

        }
        /// <summary>
        /// A true mTag means ladder mode: the ladder input toolbar is enabled, ToLad is checked and
        /// ToInst unchecked. False reverses the checks. The two toggle buttons and Convert are
        /// enabled in both cases.
        /// </summary>
        private void EnableLadInput(bool mTag)
        {
            EnableToolBar(toolBtnLadInput, mTag);
            toolBtnToLad.Enabled = true;
            toolBtnToLad.Checked = mTag;
            toolBtnToInst.Enabled = true;
            toolBtnToInst.Checked = !mTag;
            toolBtnConvert.Enabled = true;
        }
        private bool GetBtn_MnuChecked(object sender)
        {

            // Compares the full type name as a string. Any sender that is not a ToolStripButton is
            // cast to ToolStripMenuItem, which throws for any other type.
            if (sender.GetType().ToString() == "System.Windows.Forms.ToolStripButton")
            {
                return ((ToolStripButton)sender).Checked;
            }
            else
            {
                return ((ToolStripMenuItem)sender).Checked;
            }

        }

        public void ToolBtnReUndoEnabled()
        {
            if (XCPProject.ActivePLC != null)
            {
                if (XCPProject.ActivePLC.thisLadFrm != null)
                {
                    // IsEnd() returning 1 disables redo and -1 disables undo. Any other value
                    // enables both.
                    if (XCPProject.ActivePLC.thisLadFrm.ReUndo.IsEnd() == 1)
                    {
                        toolMnuRedo.Enabled = false;
                    }
                    else
                    {
                        toolMnuRedo.Enabled = true;
                    }

                    if (XCPProject.ActivePLC.thisLadFrm.ReUndo.IsEnd() == -1)
                    {
                        toolMnuUndo.Enabled = false;
                    }
                    else
                    {
                        toolMnuUndo.Enabled = true;
                    }
                }
                else
                {
                    // Without a ladder form, or without an active PLC below, both undo and redo
                    // are disabled.
                    toolMnuRedo.Enabled = false;
                    toolMnuUndo.Enabled = false;
                }
            }
            else
            {
                toolMnuRedo.Enabled = false;
                toolMnuUndo.Enabled = false;
            }
        }

        /// <summary>
        /// Sets only the two check marks from the flag and runs no conversion.
        /// </summary>
        public void ChooseLad_Inst(bool Lad_Inst)
        {
            toolBtnToInst.Checked = !Lad_Inst;
            toolBtnToLad.Checked = Lad_Inst;

        }


        #region C函数库相关

        /// <summary>
        /// 创建菜单项
        /// </summary>
        private void toolCreateMnuCFuncLib_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC != null)
            {
                // Tag holds the FuncBlock stored by CreateCFuncLibMenu. A new ID from CreateFuncID
                // is set before import, because the menu copy carries ID 0. After import, the
                // project tree is reloaded and the C function editor is opened.
                PeltaRo.XCPApp.XCPLC.FuncB.FuncBlock monFunc = (PeltaRo.XCPApp.XCPLC.FuncB.FuncBlock)((ToolStripMenuItem)sender).Tag;
                monFunc.Info.SetFuncIDJustForOpen(PeltaRo.XCPApp.XCPLC.FuncB.FuncBlockDesStruct.CreateFuncID());
                XCPProject.ActivePLC.FuncBlocks.ImportFuncBlock(monFunc);
                PrjTreeForm.LoadBlockLst(XCPProject.ActivePLC, TreeNodeEnum.FuncBlock);
                DllFunc.C_FuncEdit(XCPProject.ActivePLC);

            }
        }

        private void CreateCFuncLibMenu()
        {
            // Collects every file name found under the C function library folder.
            List<string> list = new List<string>();
            string[] paths = { Utility.Path_CFuncLibFolder };
            Utility.GetAllFileNames(paths, list);
            foreach (string str in list)
            {
                // Files whose extension is exactly ".scc" are skipped, and the comparison is
                // case-sensitive.
                if (!System.IO.Path.GetExtension(str).Equals(".scc"))
                {
                    PeltaRo.XCPApp.XCPLC.FuncB.FuncBlock funcBlock;
                    // Files that fail to load as a function block are skipped with no message.
                    if (PeltaRo.XCPApp.XCPLC.FuncB.FuncBlockLst.GetFuncBlockFromDisk(str, out funcBlock))
                    {
                        // The menu copy gets ID 0. A real ID is assigned only when the item is
                        // clicked.
                        funcBlock.Info.SetFuncIDJustForOpen(0);
                        if (!string.IsNullOrEmpty(funcBlock.Info.Author))
                        {
                            // Every occurrence of the stored author text in the source is replaced
                            // by LangAboutForm.CompanyName, and then Author itself is set to that
                            // name.
                            funcBlock.SourceCode = funcBlock.SourceCode.Replace(funcBlock.Info.Author, PeltaRo.XCPApp.Common.MultiLanguage.LangAboutForm.CompanyName);
                        }
                        funcBlock.Info.Author = PeltaRo.XCPApp.Common.MultiLanguage.LangAboutForm.CompanyName;

                        // The library folder prefix is removed and the rest is split on
                        // backslashes. For example, "Math\Filter\Avg.x" gives
                        // ["Math","Filter","Avg.x"], which AddBtnItem turns into nested items. The
                        // leaf's file-name text is then replaced below.
                        string tmpStr = str.Replace(Utility.Path_CFuncLibFolder, "");
                        string[] mTagStr = tmpStr.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                        ToolStripMenuItem mnuItem = AddBtnItem(mTagStr);
                        mnuItem.Image = global::PeltaRo.XCPApp.Properties.Resources.C16;
                        mnuItem.ImageScaling = ToolStripItemImageScaling.None;
                        // Only the first line of the comment is used in the menu text. The name is
                        // padded left-aligned to 10 characters, so "AVG" and "Average" give "AVG
                        // Average". Longer names are not cut.
                        string[] CommentFunc = funcBlock.Info.Comment.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        if ((CommentFunc != null) && (CommentFunc.Length > 0))
                        {
                            mnuItem.Text = string.Format("{0,-10}{1}", funcBlock.Info.FuncBlockName, CommentFunc[0].Trim());
                        }
                        else
                        {
                            mnuItem.Text = funcBlock.Info.FuncBlockName;
                        }
                        mnuItem.ToolTipText = funcBlock.Info.Comment;
                        // Tag is set after AddBtnItem returns. This matters because AddBtnItem
                        // reuses only items whose Tag is null, so function leaves are never taken
                        // as folders.
                        mnuItem.Click += new EventHandler(toolCreateMnuCFuncLib_Click);
                        mnuItem.Tag = funcBlock;
                    } // if 
                } // if 
            }
        }

        /// <summary>
        /// Walks the path segments level by level. At each level it reuses an item with the same
        /// text and a null Tag, or else adds a new one, then descends into that item's
        /// DropDownItems. It returns the last item, or null for an empty array.
        /// </summary>
        private ToolStripMenuItem AddBtnItem(string[] Arr)
        {
            ToolStripMenuItem newItem = null;
            ToolStripItemCollection items = toolBtnCFuncLib.DropDownItems;
            for (int i = 0; i < Arr.Length; i++)
            {
                bool bIsExist = false;
                int nIndex = 0;
                for (int j = 0; j < items.Count; j++)
                {
                    if (items[j].Text.Equals(Arr[i]))
                    {
                        if (items[j].Tag == null)
                        {
                            bIsExist = true;
                            nIndex = j;
                            break;
                        }
                    }

                }
                if (bIsExist == false)
                {
                    newItem = new ToolStripMenuItem(Arr[i]);
                    items.Add(newItem);
                    items = newItem.DropDownItems;
                }
                else
                {
                    newItem = (ToolStripMenuItem)items[nIndex];
                    items = newItem.DropDownItems;
                }
            }
            return newItem;
        }
        #endregion

        /// <summary>
        /// 检查是否在线，不在线则弹出框。
        /// </summary>
        public bool IsActivePLCOnline(string str)
        {
            if (XCPProject.ActivePLC == null)
            {
                return false;
            }

            // ShowPLCStatus also refreshes the status bar and may pause monitoring as a side
            // effect of this check.
            if (ShowPLCStatus() == false)
            {
                // An empty str gives the generic offline message. Otherwise str is appended to the
                // "can't when offline" text.
                if (str == "")
                {
                    Utility.ShowErrMsg(Lang.OfflineNow);
                }
                else
                {
                    Utility.ShowErrMsg(Lang.CantWhenOffline + str);
                }
                return false;
            }
            return true;
        }

        private void SBarPLCStatus_DoubleClick(object sender, EventArgs e)
        {
            // When MyThd.Thd is not alive, the pause flag is cleared and the status is refreshed.
            // Otherwise status polling, monitoring and the port are closed, and SetOneRecLen is
            // called on the active PLC's comms.
            if (MyThd.Thd.IsAlive == false)
            {
                if (XCPProject.ActivePLC != null)
                {
                    XCPProject.ActivePLC.IsPauseMonitor = false;
                }
                ShowPLCStatus();
            }
            else
            {
                CloseStatus_Monitor_ComPort();
                XCPProject.ActivePLC.Comms.SetOneRecLen(64, true);
            }

        }
        public void CloseStatus_Monitor_ComPort()
        {
            // The order is: stop the status timer, set the pause flag, wait 50 ms, then close the
            // port only if it is open.
            SetGetPLCStatusTimerEnable(false);
            if (XCPProject.ActivePLC != null)
            {
                XCPProject.ActivePLC.IsPauseMonitor = true;
            }
            System.Threading.Thread.Sleep(50);
            if (ComPort.IsOpening())
            {
                ComPort.Close();
            }
        }
        private void SBarPLCStatus_MouseEnter(object sender, EventArgs e)
        {
            // The hand cursor appears only when the status text is not empty, and ShowPLCStatus
            // empties it when no PLC is active.
            if (SBarPLCStatus.Text != "")
            {
                this.Cursor = Cursors.Hand;
            }
        }

        private void SBarPLCStatus_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }


        #region  自动备份相关
        private void timerBackup_Tick(object sender, EventArgs e)
        {
            // The timer stays off while the tick runs and is turned back on at the end. When
            // backup is disabled it returns and leaves the timer off.
            timerBackup.Enabled = false;

            if (AppConfig.Backup_Enable == false)
            {
                timerBackup.Enabled = false;
                return;
            }

            // Each latch takes and clears the project's need-backup flag once. Later edits then
            // set the flag again without affecting the running count.
            if (LadBackup == false)
            {
                if (XCPProject.IsNeedBackup(PrjChangeEnum.ProgramEdit) == true)
                {
                    XCPProject.SetNeedBackup(PrjChangeEnum.ProgramEdit, false);
                    LadBackup = true;
                }
            }
            if (ConfigBackup == false)
            {
                // IsNeedBackup and ClearNeedBackup are called here without a change kind, unlike
                // the program-edit call above.
                if (XCPProject.IsNeedBackup() == true)
                {
                    XCPProject.ClearNeedBackup();
                    ConfigBackup = true;
                }
            }

            if (LadBackup || ConfigBackup)
            {
                // BackupCount grows by one per tick while either latch is set. With Backup_LadTime
                // 5 and a program edit latched at the first tick, the backup runs on the fifth
                // tick. A config latch set later shares the same count and does not restart it.
                BackupCount++;

                if (((LadBackup == true) && (BackupCount >= AppConfig.Backup_LadTime))
                 || ((ConfigBackup == true) && (BackupCount >= AppConfig.Backup_ConfigTime)))
                {
                    XCPProject.Backup();
                    XCPProject.BackupInfo.WriteToFile(false);
                    // After a backup the counter and both latches start over.
                    BackupCount = 0;
                    LadBackup = false;
                    ConfigBackup = false;
                }
            }
            timerBackup.Enabled = true;
        }

        /// <summary>
        /// Resets the counter and both latches without writing a backup.
        /// </summary>
        public void ClearBackupLatch()
        {
            BackupCount = 0;
            LadBackup = false;
            ConfigBackup = false;
        }
        #endregion



        /// <summary>
        /// 窗口拖拽相关函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is opened. When Open returns false the progress bar is
            // set to 100.
            Array files = (Array)e.Data.GetData(DataFormats.FileDrop);
            string filename = files.GetValue(0).ToString();
            if (!XCPProject.Open(filename, false))
            {
                ShowProcessBar(100);
            }
        }
        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            //检查拖拽数据是否为文件。
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                Array files = (Array)e.Data.GetData(DataFormats.FileDrop);
                string filename = files.GetValue(0).ToString();
                // Only the XCP and XCD project extensions are accepted, compared in lower case,
                // and accepted drops use the Link effect.
                if ((System.IO.Path.GetExtension(filename).ToLower() == "." + Utility.ExtName_XCP)
                    || (System.IO.Path.GetExtension(filename).ToLower() == "." + Utility.ExtName_XCD))
                {
                    e.Effect = DragDropEffects.Link;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// 定时刷新菜单栏，工具栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerRefreshMenu_ToolBarState_Tick(object sender, EventArgs e)
        {
            SetViewMenuCheckState();
            SetGUIEnable();
            //多台PLC，且当前PLC不为空，那么就要刷新当前PLC机型串口机型。
            if ((XCPProject.MultiPLC.Count > 1) && (XCPProject.ActivePLC != null))
            {
                XCPProject.ActivePLC.FixSerialModelInDll();
            }
        }


        /// <summary>
        /// 用于自动化测试的函数。仅做适量修改
        /// </summary>
        private void timerTestMode_Tick(object sender, EventArgs e)
        {
            // The timer is off during the work and turned back on in finally. Any exception is
            // caught with no handling. The command is read from a fixed status file with line
            // breaks removed, and the result is written back to the same file, replacing the
            // command.
            timerTestMode.Enabled = false;
            try
            {
                CloseStatus_Monitor_ComPort();
                ErrCodeEnum err;

                string file = "c:\\test\\status.txt";
                string str = System.IO.File.ReadAllText(file).Replace("\r\n", "").Replace("\n", "");
                if ((str == "check") || (str == "download"))
                {
                    // For both "check" and "download", the editor switches to the instruction
                    // list, loads the program text from file, clears ArrInst, and rebuilds it up
                    // to the last line index.
                    ToInst();
                    XCPProject.ActivePLC.XCList.txtInstList.Text = System.IO.File.ReadAllText("c:\\test\\download.plc");
                    XCPProject.ActivePLC.XCList.ArrInst.Clear();
                    err = XCPProject.ActivePLC.XCList.EditInstList(XCPProject.ActivePLC.XCList.txtInstList.Lines.Length - 1);

                    // err is overwritten by the full instruction list check. Only "check" writes
                    // this result and returns; "download" carries on.
                    err = XCPProject.ActivePLC.thisLadFrm.CheckAllInstListErr();
                    if (str == "check")
                    {
                        System.IO.File.WriteAllText(file, err == ErrCodeEnum.NoErr ? "ok" : "error:" + Common.MultiLanguage.ErrString(err), Encoding.Default);
                        return;
                    }
                }

                if (str == "download")
                {
                    string listStr = System.IO.File.ReadAllText("c:\\test\\download.plc");
                    // The download stops at the first failure: model selection, then stopping the
                    // PLC. Each failure closes the port and writes an error text to the status
                    // file.
                    if (!SerialSelForm.SelectPLCVerInfo(XCPProject.ActivePLC))
                    {
                        CloseStatus_Monitor_ComPort();
                        System.IO.File.WriteAllText(file, "error:无法修改机型", Encoding.Default);
                        return;
                    }
                    
                    if (XCPProject.ActivePLC.Comms.StopPLC() != ErrCodeEnum.NoErr)
                    {
                        CloseStatus_Monitor_ComPort();
                        System.IO.File.WriteAllText(file, "error:停止PLC失败", Encoding.Default);
                        return;
                    }

                    // Success means the download progress dialog returned OK, and only then is the
                    // PLC set to run.
                    bool bSuccess = ProgressForm.GetInstance(DownUploadModeEnum.DownloadCode, false).ShowDialog() == DialogResult.OK;
                    if (bSuccess)
                    {
                        XCPProject.ActivePLC.Comms.RunPLC();
                    }
                    CloseStatus_Monitor_ComPort();
                    System.IO.File.WriteAllText(file, bSuccess ? "ok" : "error:下载失败", Encoding.Default);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                timerTestMode.Enabled = true;
            }
        }




        /// <summary>
        /// 被系统调用
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components only when called with disposing true, then lets
            // the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


    }
}
