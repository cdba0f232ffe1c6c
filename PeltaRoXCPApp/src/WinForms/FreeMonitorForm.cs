/*
 * Shows one PLC's free-monitor entries in a grid and lets the user add, edit, delete, reorder and
 * write values to them. Each entry fills one grid row with its operand, live value, word length,
 * number format and comment. Load takes the PLC's own FreeMoniList object, so every add, delete or
 * swap here changes the PLC's list, and add, edit and delete call SetNeedSave_Backup. New and
 * edited entries come from the EditFreeMoniForm dialog through its static FreeMoni and Count
 * fields, which UpdateFreeMoniList reads after an OK result. The IsMonitor setter starts or stops
 * the PLC's register monitor and the 50 ms timerFreeMoni, whose ticks repaint only the visible
 * rows; hiding the panel pauses monitoring and showing it resumes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.UserControl;
using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.WinForms;

using WeifenLuo.WinFormsUI.Docking;


namespace PeltaRo.XCPApp.WinForms
{
    public partial class FreeMonitorForm : DockContent
    {
        /// <summary>
        /// Static text table for headers and messages, shared by every instance of the form.
        /// </summary>
        private static MultiLanguage.LangFreeMonitorFormStruct Lang = MultiLanguage.LangFreeMonitorForm;
        /// <summary>
        /// Backing field of IsMonitor; assign through the property so the timers and buttons
        /// follow.
        /// </summary>
        bool _IsMonitor;

        /// <summary>
        /// Set when hiding the form stopped an active monitor, so showing it again can restart
        /// monitoring.
        /// </summary>
        bool HideIsMonitor = false;

        readonly PLC thisPLC;
        /// <summary>
        /// Null until Load runs; after that it is the same list object as thisPLC.FreeMoniList.
        /// </summary>
        public List<FreeMoniStruct> FreeMoniList;

        /// <summary>
        /// Sets up the grid columns only; rows are filled in Load, once the PLC's list is taken.
        /// </summary>
        public FreeMonitorForm(PLC mPLC)
        {
            InitializeComponent();
            InitFreeMoniDG();
            thisPLC = mPLC;
        }

        private void FreeMonitorForm_Load(object sender, EventArgs e)
        {
            ChangeFormText();
            FreeMoniList = thisPLC.FreeMoniList;
            // Replaces the 10 blank rows from InitFreeMoniDG with exactly one row per entry; an
            // empty list leaves no rows.
            this.DG.RowCount = FreeMoniList.Count;
            for (int i = 0; i < FreeMoniList.Count; i++)
            {
                InitDGRowInfo(i, FreeMoniList[i]);
            }
        }

        public bool IsMonitor
        {
            get { return _IsMonitor; }
            // Turning on starts the PLC register monitor, enables timerFreeMoni and the main
            // form's PLC status timer. Turning off stops the register monitor but leaves
            // timerFreeMoni running: its next tick sees IsMonitor false, paints the values red
            // once and disables itself.
            set
            {
                _IsMonitor = value;
                if (value)
                {
                    thisPLC.XCRegMoni.TimerStart();
                }
                else
                {
                    thisPLC.XCRegMoni.TimerStop();
                }


                if (value)
                {
                    timerFreeMoni.Enabled = value;
                }
                toolBtnMonitor.Checked = value;
                MainForm.GetInstance().SetFreeMonitorBtnCheckState(value);
                if (value)
                {
                    MainForm.GetInstance().SetGetPLCStatusTimerEnable(value);
                }
            }
        }

        private void InitFreeMoniDG()
        {
            // Column indices are fixed and used throughout: 0 operand, 1 value, 2 word length, 3
            // number format, 4 comment.
            DG.ColumnCount = 5;
            DG.Columns[0].HeaderCell.Value = Lang.Reg;
            DG.Columns[1].HeaderCell.Value = Lang.MoniValue;
            DG.Columns[2].HeaderCell.Value = Lang.WordLen;
            DG.Columns[3].HeaderCell.Value = Lang.NumFormat;
            DG.Columns[4].HeaderCell.Value = Lang.Comment;

            DG.Columns[0].Width = 60;
            DG.Columns[1].Width = 100;
            DG.Columns[2].Width = 50;
            DG.Columns[3].Width = 50;
            // Comment column is five times the operand column, 300.
            DG.Columns[4].Width = DG.Columns[0].Width * 5;

            for (int i = 0; i < 5; i++)
            {
                // Sorting is turned off so grid row i always shows FreeMoniList[i].
                DG.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            DG.RowCount = 10;
        }

        /// <summary>
        /// Passes the operand text to DllFunc.GetOperandMoniComm and returns its success flag.
        /// </summary>
        public bool GetFreeMoniComm(string sOperand, out MonitorCommStruct MoniComm)
        {
            return DllFunc.GetOperandMoniComm(sOperand, out MoniComm);
        }
        private void DG_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header row clicks are ignored.
            if (e.RowIndex == -1)
            {
                return;
            }
            if (e.ColumnIndex == 1 && e.RowIndex < FreeMoniList.Count && DG[e.ColumnIndex, e.RowIndex].Value != null)
            {//修改值,强制为ON或OFF
                if (!IsMonitor)
                {
                    Utility.AddMsg(Lang.FreeMoniStop);
                    return;
                }
                // Writes the inverse of the shown state: a cell reading ON forces the bit to
                // false, OFF forces it to true. Other value texts do nothing here; word values are
                // typed through CellBeginEdit.
                if (DG[e.ColumnIndex, e.RowIndex].Value.ToString() == "ON")
                {
                    thisPLC.XCRegMoni.SetBitOfReg_Coil(FreeMoniList[e.RowIndex].MoniComm, false);
                }
                else if (DG[e.ColumnIndex, e.RowIndex].Value.ToString() == "OFF")
                {
                    thisPLC.XCRegMoni.SetBitOfReg_Coil(FreeMoniList[e.RowIndex].MoniComm, true);
                }
            }
            else if (DG[0, e.RowIndex].Value == null || DG[0, e.RowIndex].Value.ToString() == "")
            {
                if (EditFreeMoniForm.GetInstance(true).ShowDialog() == DialogResult.OK)
                {
                    UpdateFreeMoniList(e.RowIndex, true);
                    XCPProject.SetNeedSave_Backup(PrjChangeEnum.FreeMoni, true);
                }
            }
            else
            {
                // The current entry is handed to the dialog through its static FreeMoni field
                // before it opens in edit mode.
                EditFreeMoniForm.FreeMoni = FreeMoniList[e.RowIndex];
                if (EditFreeMoniForm.GetInstance(false).ShowDialog() == DialogResult.OK)
                {
                    UpdateFreeMoniList(e.RowIndex, false);
                    XCPProject.SetNeedSave_Backup(PrjChangeEnum.FreeMoni, true);
                }
            }

            // When every grid row holds an entry, one blank row is appended so there is always
            // somewhere to double-click for a new entry.
            if (DG.RowCount == FreeMoniList.Count)
            {
                DG.RowCount += 1;
            }
        }

        private void UpdateFreeMoniList(int RowIndex, bool mAdd_Change)
        {
            // Count is how many entries the dialog asked for; zero leaves the list untouched.
            if (EditFreeMoniForm.Count == 0)
            {
                return;
            }
            int i;
            // i is the first row to redraw. In add mode it is the current list length, because new
            // entries are always appended whatever RowIndex is passed; in edit mode it is the
            // edited row.
            if (mAdd_Change)
            {
                if (FreeMoniList.Count == 0)
                {
                    i = 0;
                }
                else
                {
                    i = FreeMoniList.Count;
                }
            }
            else
            {
                i = RowIndex;
            }
            // Single entry: append or replace it and draw just that row.
            if (EditFreeMoniForm.Count == 1)
            {//如果增加数为1，直接添加到列表
                if (mAdd_Change)
                {
                    FreeMoniList.Add(EditFreeMoniForm.FreeMoni);
                }
                else
                {
                    FreeMoniList[RowIndex] = EditFreeMoniForm.FreeMoni;
                }

                // Grow the grid to the list length plus one blank row.
                if (DG.RowCount < FreeMoniList.Count)
                {
                    DG.RowCount = FreeMoniList.Count + 1;
                }
                InitDGRowInfo(i, EditFreeMoniForm.FreeMoni);
                return;
            }


            bool OldIsFloat;
            int OldCount;
            string OldOperand = EditFreeMoniForm.FreeMoni.Val;
            string SaveStr, SaveStr1;
            int StartNo;
            int j;
            // Bit of a word: the text after the dot is the bit number and each further entry takes
            // the next bit. For "D10.3" with Count 3 this yields D10.3, D10.4 and D10.5 with
            // BitOffSet 3, 4 and 5.
            if (EditFreeMoniForm.FreeMoni.MoniComm.ShowBit_Word && !EditFreeMoniForm.FreeMoni.MoniComm.Bit_Word)
            {//如果是字元件的位监控，则特殊处理，如增加数大于1，则生成连续监控的位
                StartNo = int.Parse(OldOperand.Substring(OldOperand.IndexOf('.') + 1));
                SaveStr = OldOperand.Substring(0, OldOperand.IndexOf('.'));
                for (j = StartNo; j < StartNo + EditFreeMoniForm.Count; j++)
                {
                    EditFreeMoniForm.FreeMoni.Val = SaveStr + "." + j.ToString();
                    EditFreeMoniForm.FreeMoni.MoniComm.BitOffSet = j;
                    if (mAdd_Change)
                    {
                        FreeMoniList.Add(EditFreeMoniForm.FreeMoni);
                        RowIndex++;
                    }
                    else
                    {
                        // In edit mode the series overwrites rows from RowIndex onward, appending
                        // once it runs past the end of the list.
                        if (FreeMoniList.Count == RowIndex)
                        {
                            FreeMoniList.Add(EditFreeMoniForm.FreeMoni);
                        }
                        FreeMoniList[RowIndex] = EditFreeMoniForm.FreeMoni;
                        RowIndex++;
                    }
                }
                if (DG.RowCount < FreeMoniList.Count)
                {
                    DG.RowCount = FreeMoniList.Count + 1;
                }
                for (j = i; j < FreeMoniList.Count; j++)
                {
                    InitDGRowInfo(j, FreeMoniList[j]);
                }
                return;
            }


            // Finds the first run of digits: numPos is where it starts, numPos1 where it ends,
            // left at 0 when the digits run to the end. For "D100": numPos 1, numPos1 0, so
            // StartNo 100, SaveStr "D", SaveStr1 "".
            int numPos = 0;
            int numPos1 = 0;
            for (j = 0; j < OldOperand.Length; j++)
            {
                if (char.IsDigit(OldOperand[j]))
                {
                    if (numPos == 0)
                    {
                        numPos = j;
                    }
                }
                else if (numPos != 0)
                {
                    numPos1 = j;
                    break;
                }
            }
            if (numPos1 == 0)
            {
                StartNo = int.Parse(OldOperand.Substring(numPos));
                SaveStr = OldOperand.Substring(0, numPos);
                SaveStr1 = "";
            }
            else
            {
                StartNo = int.Parse(OldOperand.Substring(numPos, numPos1 - numPos));
                SaveStr = OldOperand.Substring(0, numPos);
                SaveStr1 = OldOperand.Substring(numPos1);
            }

            // CD and TD operands are built with the full prefix so GetOperandMoniComm can parse
            // them; the D is stripped again after parsing.
            if (EditFreeMoniForm.FreeMoni.MoniComm.RegType == InternalRegTypeEnum.CD)
            {
                SaveStr = "CD";
            }
            else if (EditFreeMoniForm.FreeMoni.MoniComm.RegType == InternalRegTypeEnum.TD)
            {
                SaveStr = "TD";
            }
            // X and Y addresses are octal: the digits of "X10" give StartNo 8, and each new
            // address is turned back into octal text below.
            if (EditFreeMoniForm.FreeMoni.MoniComm.RegType == InternalRegTypeEnum.X || EditFreeMoniForm.FreeMoni.MoniComm.RegType == InternalRegTypeEnum.Y)
            {
                StartNo = Convert.ToInt32(StartNo.ToString(), 8);
            }
            // Runs Count times; each address advances by the template's MoniComm.Count. From D100
            // with MoniComm.Count 2 and three entries: D100, D102, D104. From X10 with
            // MoniComm.Count 1 and two entries: 8 and 9, written X10 and X11.
            for (j = StartNo; j < StartNo + EditFreeMoniForm.Count; j++)
            {
                // GetOperandMoniComm rebuilds MoniComm from the operand text, so the user's word
                // length and float choice are saved here and put back afterwards.
                OldIsFloat = EditFreeMoniForm.FreeMoni.MoniComm.IsFloat;
                OldCount = EditFreeMoniForm.FreeMoni.MoniComm.Count;
                if (EditFreeMoniForm.FreeMoni.MoniComm.RegType == InternalRegTypeEnum.X || EditFreeMoniForm.FreeMoni.MoniComm.RegType == InternalRegTypeEnum.Y)
                {
                    EditFreeMoniForm.FreeMoni.Val = SaveStr + Convert.ToString(StartNo + (j - StartNo) * OldCount, 8) + SaveStr1;
                }
                else
                {
                    EditFreeMoniForm.FreeMoni.Val = SaveStr + (StartNo + (j - StartNo) * OldCount).ToString() + SaveStr1;
                }

                // Operands that fail to parse are skipped, so the list can gain fewer than Count
                // entries.
                if (DllFunc.GetOperandMoniComm(EditFreeMoniForm.FreeMoni.Val, out EditFreeMoniForm.FreeMoni.MoniComm))
                {
                    if (EditFreeMoniForm.FreeMoni.MoniComm.RegType == InternalRegTypeEnum.CD || EditFreeMoniForm.FreeMoni.MoniComm.RegType == InternalRegTypeEnum.TD)
                    {
                        // Removes every D from the text for display, so CD5 is shown as C5 and TD5
                        // as T5.
                        EditFreeMoniForm.FreeMoni.Val = EditFreeMoniForm.FreeMoni.Val.Replace("D", "");
                    }
                    EditFreeMoniForm.FreeMoni.MoniComm.Count = OldCount;
                    EditFreeMoniForm.FreeMoni.MoniComm.IsFloat = OldIsFloat;
                    if (mAdd_Change)
                    {
                        FreeMoniList.Add(EditFreeMoniForm.FreeMoni);
                        RowIndex++;
                    }
                    else
                    {
                        if (FreeMoniList.Count == RowIndex)
                        {
                            FreeMoniList.Add(EditFreeMoniForm.FreeMoni);
                        }
                        FreeMoniList[RowIndex] = EditFreeMoniForm.FreeMoni;
                        RowIndex++;
                    }
                }
            }
            if (DG.RowCount < FreeMoniList.Count)
            {
                DG.RowCount = FreeMoniList.Count + 1;
            }
            // Redraws every row from the first new or changed entry to the end of the list.
            for (j = i; j < FreeMoniList.Count; j++)
            {
                InitDGRowInfo(j, FreeMoniList[j]);
            }

        }

        /// <summary>
        /// Fills the operand, word length, format and comment cells of one row; the value cell is
        /// left to FillFreeMoni.
        /// </summary>
        private void InitDGRowInfo(int RowIndex, FreeMoniStruct FreeMoni)
        {
            DG[0, RowIndex].Value = FreeMoni.Val;
            if (FreeMoni.MoniComm.ShowBit_Word)
            {
                DG[2, RowIndex].Value = Lang.Bit;
                DG[3, RowIndex].Value = "-";
            }
            else
            {
                // MoniComm.Count of 1 or 16 shows as a single word even when IsFloat is set; any
                // other count shows float or double word.
                if (FreeMoni.MoniComm.Count == 1 || FreeMoni.MoniComm.Count == 16)
                {
                    DG[2, RowIndex].Value = Lang.SWord;
                }
                else if (FreeMoni.MoniComm.IsFloat)
                {
                    DG[2, RowIndex].Value = Lang.Float;
                }
                else
                {
                    DG[2, RowIndex].Value = Lang.DWord;
                }
                // An unlisted ShowStyle leaves the format cell as it was.
                switch (FreeMoni.ShowStyle)
                {
                    case ShowStyleEnum.Bin:
                        DG[3, RowIndex].Value = Lang.Bin;
                        break;
                    case ShowStyleEnum.Char:
                        DG[3, RowIndex].Value = "ASCII";
                        break;
                    case ShowStyleEnum.Decimal:
                        DG[3, RowIndex].Value = Lang.Dec;
                        break;
                    case ShowStyleEnum.Hex:
                        DG[3, RowIndex].Value = Lang.Hex;
                        break;
                    case ShowStyleEnum.NoSign:
                        DG[3, RowIndex].Value = Lang.NoSign;
                        break;
                    default:
                        break;
                }
            }
            DG[4, RowIndex].Value = FreeMoni.Comment;
        }


        private void DG_Scroll(object sender, ScrollEventArgs e)
        {
            // While monitoring the timer refreshes rows as they scroll in; otherwise the last
            // values held in PLC memory are painted red so newly visible rows are not blank.
            if (!IsMonitor)
            {
                FillFreeMoni(Color.Red);
            }
        }

        private void timerFreeMoni_Tick(object sender, EventArgs e)
        {
            // Blue marks live values; after monitoring stops, one last red repaint marks them
            // stale before the timer turns itself off.
            if (IsMonitor)
            {
                FillFreeMoni(Color.Blue);
            }
            else
            {
                FillFreeMoni(Color.Red);
                timerFreeMoni.Enabled = false;
            }
        }

        /// <summary>
        /// Updates only the rows on screen, reading each value from the register monitor's memory
        /// copy through GetValStrFromPLCMem, and rewrites the comment cell too. Scroll position and
        /// list length come from the PLC's FreeMoniFrm, while the cells written are this form's DG.
        /// </summary>
        private void FillFreeMoni(Color C)
        {
            // Mono scrolls the grid while it is docked, before Load has taken the list.
            if (FreeMoniList == null || thisPLC.FreeMoniFrm.DG.FirstDisplayedScrollingRowIndex < 0)
            {
                return;
            }
            int FirstRowIndex = thisPLC.FreeMoniFrm.DG.FirstDisplayedScrollingRowIndex;
            // Partly shown rows are counted. The end is capped at the list length so blank rows
            // are skipped: first row 5 with 10 shown gives 15, cut to 12 when the list holds 12.
            int LastRowIndex = FirstRowIndex + thisPLC.FreeMoniFrm.DG.DisplayedRowCount(true); ;
            if (LastRowIndex > thisPLC.FreeMoniFrm.FreeMoniList.Count - 1)
            {
                LastRowIndex = thisPLC.FreeMoniFrm.FreeMoniList.Count;
            }
            for (int i = FirstRowIndex; i < LastRowIndex; i++)
            {
                DG[1, i].Style.ForeColor = C;
                DG[4, i].Value = FreeMoniList[i].Comment;
                DG[1, i].Value = thisPLC.XCRegMoni.GetValStrFromPLCMem(FreeMoniList[i].MoniComm, FreeMoniList[i].ShowStyle);
            }
        }

        private void DG_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Cancelled by default, so only the value cell of a list row can be typed into, and
            // only while monitoring; every other cell, comments included, is read-only here.
            e.Cancel = true;
            if (e.ColumnIndex == 1 && e.RowIndex < FreeMoniList.Count && DG[e.ColumnIndex, e.RowIndex].Value != null)
            {//修改值,强制为ON或OFF
                // Bit rows showing ON or OFF are toggled by double-click instead of typing.
                if (DG[e.ColumnIndex, e.RowIndex].Value.ToString() == "ON")
                {
                    e.Cancel = true;
                    return;
                }
                else if (DG[e.ColumnIndex, e.RowIndex].Value.ToString() == "OFF")
                {
                    e.Cancel = true;
                    return;
                }
                if (!IsMonitor)
                {
                    Utility.AddMsg(Lang.FreeMoniStop);
                    return;
                }
                e.Cancel = false;
            }
        }

        private void DG_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Typed text is written to the PLC through XCPProject.ActivePLC, which Activated and
            // Enter set to this form's PLC.
            if (e.ColumnIndex == 4)
            {
                return;
            }
            if (e.RowIndex < FreeMoniList.Count && DG[e.ColumnIndex, e.RowIndex].Value != null)
            {
                // Single word: the text is parsed as a short by the entry's ShowStyle; text that
                // fails to parse is ignored.
                if (FreeMoniList[e.RowIndex].MoniComm.Count == 1 || FreeMoniList[e.RowIndex].MoniComm.Count == 16)
                {
                    short i;
                    if (Utility.GetShortFromShowStyle(FreeMoniList[e.RowIndex].ShowStyle, DG[e.ColumnIndex, e.RowIndex].Value.ToString(), out i))
                    {
                        XCPProject.ActivePLC.XCRegMoni.SetWordOfReg_Coil(FreeMoniList[e.RowIndex].MoniComm, i);
                    }
                }
                else if (FreeMoniList[e.RowIndex].MoniComm.IsFloat)
                {
                    string Msg = "";
                    try
                    {
                        Msg = DG[e.ColumnIndex, e.RowIndex].Value.ToString();
                        float i = float.Parse(Msg);
                        // The float's IEEE bits are sent as an Int32: 1.5 becomes 0x3FC00000. A
                        // parse failure shows an error with the typed text.
                        XCPProject.ActivePLC.XCRegMoni.SetWordOfReg_Coil(FreeMoniList[e.RowIndex].MoniComm, BitConverter.ToInt32(BitConverter.GetBytes(i), 0));
                    }
                    catch (Exception)
                    {
                        Utility.ShowErrMsg(MultiLanguage.LangUtility.InputErr + Msg);
                    }
                }
                else
                {
                    Int32 i;
                    // Double word: parsed as Int32 by ShowStyle; text that fails to parse is
                    // ignored.
                    if (Utility.GetIntFromShowStyle(FreeMoniList[e.RowIndex].ShowStyle, DG[e.ColumnIndex, e.RowIndex].Value.ToString(), out i))
                    {
                        XCPProject.ActivePLC.XCRegMoni.SetWordOfReg_Coil(FreeMoniList[e.RowIndex].MoniComm, i);
                    }
                }
            }
        }

        /// <summary>
        /// Add button: opens the dialog in add mode; entries are appended after the list whatever
        /// row index is passed.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (EditFreeMoniForm.GetInstance(true).ShowDialog() == DialogResult.OK)
            {
                UpdateFreeMoniList(DG.RowCount - 1, true);
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.FreeMoni, true);
            }
        }

        /// <summary>
        /// Edit button: edits the selected entry; a blank row gives the NoSelRow message.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            if (DG.CurrentCell == null)
            {
                return;
            }
            if (DG.CurrentCell.RowIndex < FreeMoniList.Count)
            {
                EditFreeMoniForm.FreeMoni = FreeMoniList[DG.CurrentCell.RowIndex];
                if (EditFreeMoniForm.GetInstance(false).ShowDialog() == DialogResult.OK)
                {
                    UpdateFreeMoniList(DG.CurrentCell.RowIndex, false);
                    XCPProject.SetNeedSave_Backup(PrjChangeEnum.FreeMoni, true);
                }
            }
            else
            {
                Utility.AddMsg(Lang.NoSelRow);
            }
        }

        private void toolBtnDelOne_Click(object sender, EventArgs e)
        {
            if (DG.CurrentCell == null)
            {
                return;
            }
            DelFreeMoni(DG.CurrentCell.RowIndex, 1);
        }

        /// <summary>
        /// Rows past the list are ignored, so deleting all of an empty list does nothing. After
        /// RemoveRange the whole list is redrawn, the grid is cut to list length plus one, and that
        /// last row is cleared because it still shows the entry that moved up. Example: five
        /// entries, delete row 2: rows 0 to 3 redrawn, RowCount 5, row 4 cleared, then padded back
        /// to 10 rows.
        /// </summary>
        private void DelFreeMoni(int rowIndex, int count)
        {
            if (rowIndex < FreeMoniList.Count)
            {
                FreeMoniList.RemoveRange(rowIndex, count);
                for (int i = 0; i < FreeMoniList.Count; i++)
                {
                    InitDGRowInfo(i, FreeMoniList[i]);
                }
                DG.RowCount = FreeMoniList.Count + 1;
                for (int i = 0; i < 5; i++)
                {
                    DG[i, DG.RowCount - 1].Value = null;
                }

                if (DG.RowCount < 10)
                {
                    DG.RowCount = 10;
                }
                
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.FreeMoni, true);
            }
        }

        private void toolBtnDeleteAll_Click(object sender, EventArgs e)
        {
            DelFreeMoni(0, FreeMoniList.Count);
        }

        private void DG_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the current row; Enter on the operand column acts like
            // double-clicking that cell, opening the add or edit dialog.
            if (e.KeyCode == Keys.Delete)
            {
                toolBtnDelOne_Click(null, null);
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (DG.CurrentCell != null && DG.CurrentCell.ColumnIndex == 0)
                {
                    DG_CellDoubleClick(DG, new DataGridViewCellEventArgs(DG.CurrentCell.ColumnIndex, DG.CurrentCell.RowIndex));
                }
            }
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            MoveFreeMoni(true);
        }

        /// <summary>
        /// Up_Down true moves up. SourceIndex is the upper row of the swapped pair: moving row 3 up
        /// swaps rows 2 and 3 and selects row 2. Moving the first row up, the last entry down, or
        /// any blank row does nothing.
        /// </summary>
        private void MoveFreeMoni(bool Up_Down)
        {
            if (DG.CurrentCell == null)
            {
                return;
            }
            FreeMoniStruct TempFreeMoni;
            int SourceIndex = DG.CurrentCell.RowIndex;
            if (Up_Down)
            {
                SourceIndex--;
            }
            if (SourceIndex >= 0 && SourceIndex + 1 < FreeMoniList.Count)
            {
                TempFreeMoni = FreeMoniList[SourceIndex];
                FreeMoniList[SourceIndex] = FreeMoniList[SourceIndex + 1];
                FreeMoniList[SourceIndex + 1] = TempFreeMoni;

                InitDGRowInfo(SourceIndex, FreeMoniList[SourceIndex]);
                InitDGRowInfo(SourceIndex + 1, FreeMoniList[SourceIndex + 1]);
                if (Up_Down)
                {
                    DG.CurrentCell = DG[DG.CurrentCell.ColumnIndex, DG.CurrentCell.RowIndex - 1];
                }
                else
                {
                    DG.CurrentCell = DG[DG.CurrentCell.ColumnIndex, DG.CurrentCell.RowIndex + 1];
                }
            }
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            MoveFreeMoni(false);
        }

        private void toolBtnMonitor_Click(object sender, EventArgs e)
        {
            PLCStatusEnum tempStatus;
            // Monitoring toggles only when CheckIsOnLine returns 0. The button's Checked state
            // mirrors IsMonitor, so the new state is its inverse.
            if (thisPLC.CheckIsOnLine(out tempStatus) == 0)
            {
                IsMonitor = !((ToolStripButton)sender).Checked;
            }
            else
            {
                Utility.ShowErrMsg(Lang.OfflineCantFreeMonitor);
            }
        }

        #region MyRegion
        /// <summary>
        /// Nothing to do here; HideOnClose makes closing hide the panel, and VisibleChanged pauses
        /// monitoring.
        /// </summary>
        private void FreeMonitorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion

        private void FreeMonitorForm_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding stops monitoring and remembers it; showing restarts it only if the hide had
            // stopped it.
            if (!Visible)//隐藏时停止监控
            {
                if (IsMonitor)
                {
                    IsMonitor = false;
                    HideIsMonitor = true;
                }
            }
            else
            {
                if (HideIsMonitor)
                {
                    IsMonitor = true;
                    HideIsMonitor = false;
                }
            }
        }
        /// <summary>
        /// Sets both the window title and the dock tab text to the PLC name followed by the
        /// free-monitor caption.
        /// </summary>
        public void ChangeFormText()
        {
            this.Text = thisPLC.Info.Name + " - " + Lang.FreeMonitor;
            TabText = Text;
        }
        /// <summary>
        /// Activating or entering this form makes its PLC the active one, which CellEndEdit writes
        /// through.
        /// </summary>
        private void FreeMonitorForm_Activated(object sender, EventArgs e)
        {
            XCPProject.ActivePLC = thisPLC;
        }

        private void FreeMonitorForm_Enter(object sender, EventArgs e)
        {
            XCPProject.ActivePLC = thisPLC;
        }

        /// <summary>
        /// Returns the grid itself, not a copy.
        /// </summary>
        public DataGridView GetPrintControl()
        {
            return DG;
        }
    }
}
