/*
 * Shows and edits a PLC's list of initial register value ranges in two docked grids. The upper
 * grid lists each range (begin, end, count, comment) plus one blank row for adding a range. The
 * lower grid shows the selected range's values ten per row. Load takes a reference to the PLC's
 * own range list, so adding, deleting, replacing or editing values here changes that list directly
 * and then marks the project as needing a save. Values are shown and parsed through the current
 * display style, or as ON/OFF for bit types. Typing, double-click toggling, paste, cut and delete
 * all commit through the same end-edit handler, and the upload and download buttons read or write
 * the selected range while the PLC is online.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;
using WeifenLuo.WinFormsUI.Docking;

namespace PeltaRo.XCPApp.WinForms
{
    public partial class InitRegValForm : DockContent
    {
        /// <summary>
        /// Localized strings, shared by every instance of the form, used for the title and the
        /// column headers.
        /// </summary>
        private static MultiLanguage.LangInitRegValFormStruct Lang = MultiLanguage.LangInitRegValForm;

        /// <summary>
        /// Display and parse style for non-bit values. ShowDetailRec formats with it, and typed,
        /// pasted and default-fill text is parsed with it. The style buttons change it, and
        /// toolBtnDec starts checked to match.
        /// </summary>
        ShowStyleEnum CurShowStyle = ShowStyleEnum.Int_Dec;

        #region 成员变量
        PLC thisPLC;    //当前PLC

        /// <summary>
        /// Stays null until Load assigns it. From then on, every Add, RemoveAt or indexed
        /// assignment here acts on the PLC's own list.
        /// </summary>
        List<InitRegValStruct> InitRegArr = null;               //注意这个数据是直接引用自PLC自身的数据，不可被改变。 
        #endregion

        #region 构造函数
        public InitRegValForm(PLC mPLC)
        {
            // Must run before any control is touched below. The range list is not loaded here;
            // that waits for the Load event.
            InitializeComponent();
            thisPLC = mPLC;
            // Mono 按文字宽度排列工具条中的文本框（空时几乎没有宽度）：给它最小宽度
            toolTxtDefaultVal.TextBox.MinimumSize = new System.Drawing.Size(60, 0);
        }
        #endregion

        #region 界面初始化
        public void ChangeFormText()
        {
            // The title is the PLC name followed by the localized suffix. TabText copies it so the
            // dock tab shows the same text.
            this.Text = thisPLC.Info.Name + Lang.InivRegValue;
            this.TabText = this.Text;
        }
        private void InitRegValForm_Load(object sender, EventArgs e)
        {
            ChangeFormText();

            // This keeps a reference to the list, not a copy, which is why edits here need no
            // separate save-back step.
            InitRegArr = thisPLC.Data.InitRegData;

            // The columns must exist before ShowAllRec writes cells by column index.
            InitDGRec();
            InitDGRecDetail();

            ShowAllRec();   //把数据显示在界面上
            // Shows the first range. If the list is empty, index 0 is past the end and the detail
            // grid is emptied instead.
            ShowDetailRec(0);
        }
        //FormDockToPal停靠一个窗体到一个PANEL上///
        public static void FormDockToPanel(Form F, Panel P)
        {
            // Embeds a form inside a panel. TopLevel must be false before Parent is set, because
            // WinForms rejects a top-level form as a child control. The form is then sized to fill
            // the panel's client area.
            F.Location = new Point(0, 0);
            F.TopLevel = false;
            F.TopMost = false;
            F.ControlBox = false;
            F.FormBorderStyle = FormBorderStyle.None;
            F.StartPosition = FormStartPosition.Manual;
            F.Size = P.ClientSize;
            F.Parent = P;
            F.Visible = true;
        }

        //初始化DataGridView
        void InitDGRec()
        {
            // The columns are begin register, end register, count and comment. Only the comment
            // column is editable, as enforced in DGRec_CellBeginEdit.
            DGRec.ColumnCount = 4;

            DGRec.Columns[0].HeaderText = Lang.Begin;
            DGRec.Columns[1].HeaderText = Lang.End;
            DGRec.Columns[2].HeaderText = Lang.Point;
            DGRec.Columns[3].HeaderText = Lang.Comment;

            DGRec.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            DGRec.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            DGRec.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            DGRec.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;

            // This one row is the blank "add" row. ShowOneRec later keeps RowCount at the list
            // count plus one, so the last row is always blank.
            DGRec.RowCount = 1;
        }
        void InitDGRecDetail()
        {
            // Each detail row holds ten consecutive registers. The headers +0 to +9 are offsets
            // from the start number shown in that row's header cell.
            DGRecDetail.ColumnCount = 10;
            for (int i = 0; i < 10; i++)
            {
                DGRecDetail.Columns[i].HeaderText = "+" + i.ToString();
                DGRecDetail.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            DGRecDetail.RowCount = 0;
        }

        #endregion

        

        #region 编辑-显示-增加-修改-删除
        //DGRec的单元格编辑前事件--只能编辑备注字段
        private void DGRec_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only the comment column can be edited, and never on the trailing blank row, which
            // has no record behind it.
            if (DGRec.CurrentCell.ColumnIndex != 3)
                e.Cancel = true;

            if (DGRec.CurrentCell.RowIndex >= InitRegArr.Count)
                e.Cancel = true;
        }
        //DGRec的单元格编辑结束事件
        private void DGRec_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The row comes from CurrentCell, not from e. A null value leaves the stored comment
            // unchanged.
            if (DGRec[3, DGRec.CurrentCell.RowIndex].Value != null)
            {
                // The record is read, changed and stored back by index, so the change reaches the
                // list even if the element is copied on read.
                InitRegValStruct tempRec = InitRegArr[DGRec.CurrentCell.RowIndex];
                tempRec.Comment = DGRec[3, DGRec.CurrentCell.RowIndex].Value.ToString(); ;
                InitRegArr[DGRec.CurrentCell.RowIndex] = tempRec;
            }
        }
        //判断DGRecDetail的单元格是否有效
        bool IsValidDGRecDetailCell(int RowIndex, int ColumnIndex)
        {
            // A detail cell maps to value index RowIndex*10 + ColumnIndex. For example, with Num
            // 23, cell row 2, column 2 is index 22 and valid, while row 2, column 5 is index 25
            // and invalid. The cell is also invalid when no real range row is selected.
            if (DGRec.CurrentCell == null || DGRec.CurrentCell.RowIndex >= InitRegArr.Count || RowIndex * 10 + ColumnIndex >= InitRegArr[DGRec.CurrentCell.RowIndex].Num)
                return false;

            return true;
        }
        private void DGRecDetail_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Bit types are toggled by double-click instead of typed (their begin-edit is
            // cancelled). The flipped text is then committed through the normal end-edit path.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && IsValidDGRecDetailCell(e.RowIndex, e.ColumnIndex) && RegInfo.IsBit(InitRegArr[DGRec.CurrentCell.RowIndex].InternalRegType))
            {
                if (DGRecDetail[e.ColumnIndex, e.RowIndex].Value.ToString() == "ON")
                    DGRecDetail[e.ColumnIndex, e.RowIndex].Value = "OFF";
                else
                    DGRecDetail[e.ColumnIndex, e.RowIndex].Value = "ON";
                CallCellEdit(e.RowIndex, e.ColumnIndex);
            }
        }

        private void DGRecDetail_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Typing is refused on padding cells past Num and on every cell of a bit-type range.
            if (!IsValidDGRecDetailCell(e.RowIndex, e.ColumnIndex) || RegInfo.IsBit(InitRegArr[DGRec.CurrentCell.RowIndex].InternalRegType))
                e.Cancel = true;
        }
        //DGRecDetail的单元格编辑结束事件
        private void DGRecDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // An empty cell is treated as "0" before parsing.
            if (DGRecDetail[e.ColumnIndex, e.RowIndex].Value == null)
            {
                DGRecDetail[e.ColumnIndex, e.RowIndex].Value = "0";
            }

            Int16 tempShort;
            InitRegValStruct tempInitReg = InitRegArr[DGRec.CurrentCell.RowIndex];

            // Bit cells hold ON/OFF text: "OFF" stores 0 and any other text stores 1. Other types
            // are parsed with CurShowStyle. If parsing fails, the cell is blanked and the stored
            // value is left unchanged.
            if (RegInfo.IsBit(tempInitReg.InternalRegType))
            {
                if (DGRecDetail[e.ColumnIndex, e.RowIndex].Value.ToString() == "OFF")
                    tempShort = 0;
                else
                    tempShort = 1;
            }
            else
            {
                if (!Utility.GetShortFromShowStyle(CurShowStyle,DGRecDetail[e.ColumnIndex, e.RowIndex].Value.ToString(), out tempShort))
                {
                    DGRecDetail[e.ColumnIndex, e.RowIndex].Value = null;
                    return;
                }
            }

            // This second bounds check covers programmatic calls (paste, delete) that can target
            // padding cells. Such cells are set back to blank.
            if (e.RowIndex * 10 + e.ColumnIndex < tempInitReg.Num)
            {
                // ValArr is an array shared with the list entry, so writing into it updates the
                // stored range without reassigning tempInitReg.
                tempInitReg.ValArr[e.RowIndex * 10 + e.ColumnIndex] = tempShort;
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.SetRegInitVal, true);
            }
            else
            {
                DGRecDetail[e.ColumnIndex, e.RowIndex].Value = null;
            }
        }

        //DGRec的双击事件
        private void DGRec_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicking an existing range opens it for editing. Double-clicking the trailing
            // blank row adds a new range.
            if (DGRec.CurrentCell.RowIndex < InitRegArr.Count) //如果当前选择的是已有的一行
            {
                EditRec(false);
            }
            else
            {
                EditRec(true);
            }
        }
        
        //编辑数据域的开始包寄存器等信息
        // 参数：true 表示增加一个数据域
        //       false 表示修改一个数据域
        void EditRec(bool Add_Change)
        {
            // Even an explicit edit request becomes an add when the blank row is selected, so the
            // index below never runs past the list.
            if (DGRec.CurrentCell.RowIndex >= InitRegArr.Count)
                Add_Change = true;

            if (!Add_Change)
            {
                EditInitRegRangeForm tempf;

                if (DGRec.CurrentCell.RowIndex < InitRegArr.Count)
                {
                    // The static thisInitRegVal field carries the record into the dialog and, on
                    // OK, back out. It is set again just before ShowDialog.
                    EditInitRegRangeForm.thisInitRegVal = InitRegArr[DGRec.CurrentCell.RowIndex];
                }
                using (tempf = new EditInitRegRangeForm(thisPLC, false))
                {
                    EditInitRegRangeForm.thisInitRegVal = InitRegArr[DGRec.CurrentCell.RowIndex];
                    if (tempf.ShowDialog() == DialogResult.OK)
                    {
                        // The edited record replaces the old one in place. The summary row and the
                        // detail grid are then redrawn from it.
                        InitRegArr[DGRec.CurrentCell.RowIndex] = EditInitRegRangeForm.thisInitRegVal;
                        ShowOneRec(DGRec.CurrentCell.RowIndex);
                        ShowDetailRec(DGRec.CurrentCell.RowIndex);
                       
                        XCPProject.SetNeedSave_Backup(PrjChangeEnum.SetRegInitVal, true);
                    }
                }
            }
            else
            {
                EditInitRegRangeForm tempf;

                using (tempf = new EditInitRegRangeForm(thisPLC, true))
                {
                    if (tempf.ShowDialog() == DialogResult.OK)
                    {
                        // After Add, ShowOneRec grows the grid by one row, which creates a new
                        // blank row. If the blank row was selected, CurrentCell now points at the
                        // new record, so its detail is shown.
                        InitRegArr.Add(EditInitRegRangeForm.thisInitRegVal);
                        ShowOneRec(InitRegArr.Count - 1);
                        ShowDetailRec(DGRec.CurrentCell.RowIndex);
                        XCPProject.SetNeedSave_Backup(PrjChangeEnum.SetRegInitVal, true);
                    }
                }
            }
        }
        #endregion



        #region DGRecDetail显示

        //1===显示DGRecDetail
        void ShowDetailRec(int index)
        {
            // An index past the list, such as the blank add row, clears the detail grid.
            if (index >= InitRegArr.Count)
            {
                DGRecDetail.RowCount = 0;
                return;
            }

            InitRegValStruct CurInitRegVal = InitRegArr[index];

            bool IsBit = RegInfo.IsBit(CurInitRegVal.InternalRegType);

            //显示初始化工具条 
            toolBtnDec.Visible = !IsBit;
            // The display-style buttons and their separator are hidden for bit types, whose values
            // always show as ON/OFF.
            toolBtnBin.Visible = toolBtnDec.Visible;
            toolBtnHex.Visible = toolBtnDec.Visible;
            toolBtnUnsiged.Visible = toolBtnDec.Visible;
            toolBtnAscii.Visible = toolBtnDec.Visible;
            toolBtnSplter.Visible = toolBtnDec.Visible;

            #region 显示
            //初始化寄存器类型字符串
            string RegTypeString = CurInitRegVal.InternalRegType.ToString();
            // SFD registers are labelled with the FD prefix in the row headers.
            if (CurInitRegVal.InternalRegType == InternalRegTypeEnum.SFD)   //SFD显示成FD
                RegTypeString = "FD";

            //初始化DGRecDetail的行数
            int RowNum = CurInitRegVal.Num / 10;
            // The row count rounds up. For example, Num 23 gives 2 full rows plus one partial row,
            // 3 in all. With SFD and BeginNum 100, the headers would read FD100, FD110 and FD120.
            if (CurInitRegVal.Num % 10 != 0)
                RowNum++;
            DGRecDetail.RowCount = RowNum;

            //初始化DGRecDetail的内容
            for (int j = 0; j < RowNum; j++)
            {
                for (int i = 0; i < 10; i++)
                {
                    DGRecDetail.Rows[j].HeaderCell.Value = RegTypeString + (CurInitRegVal.BeginNum + j * 10);

                    if (j * 10 + i < CurInitRegVal.Num)
                    {
                        if (IsBit)
                        {
                            DGRecDetail[i, j].Value = (CurInitRegVal.ValArr[j * 10 + i] == 0 ? "OFF" : "ON");
                        }
                        else
                        {
                            DGRecDetail[i, j].Value = Utility.GetShowStyleValue(CurShowStyle , CurInitRegVal.ValArr[j * 10 + i]);                           
                        }
                    }
                    else
                    {
                        // Cells past Num in the last row are blanked, so values from a previously
                        // shown longer range do not remain.
                        DGRecDetail[i, j].Value = null;
                    }
                }
            }
            #endregion

        }

        #endregion

        #region  DGRec显示

        //2===显示DGREC的一行
        void ShowOneRec(int index)
        {
            // The row count is reset on every call to the list count plus one, which keeps exactly
            // one blank row at the bottom after an add.
            InitRegValStruct CurReg = InitRegArr[index];

            //显示
            DGRec.RowCount = InitRegArr.Count + 1;
            DGRec[0, index].Value = CurReg.BeginReg;
            DGRec[1, index].Value = CurReg.EndReg;
            DGRec[2, index].Value = CurReg.Num;
            DGRec[3, index].Value = CurReg.Comment;
        }

        //3===显示DGREC的所有行
        void ShowAllRec()
        {
            // ShowOneRec fixes the row count, but only when the list is not empty.
            for (int i = 0; i < InitRegArr.Count; ++i)
            {
                ShowOneRec(i);
            }

            //对于比较旧的行，如果DataSource中的行数比实际少，则清空
            for (int i = InitRegArr.Count; i < DGRec.RowCount; ++i)
            {
                // Rows past the list are cleared. For example, after deleting the only range,
                // Count goes from 1 to 0, the grid keeps 2 rows, and both are blanked here.
                DGRec[0, i].Value = null;
                DGRec[1, i].Value = null;
                DGRec[2, i].Value = null;
                DGRec[3, i].Value = null;
            }
        }

        //删除当前数据域
        void DelOneRec(int index)
        {
            // Deleting on the blank add row does nothing.
            if (index < InitRegArr.Count)
            {
                InitRegArr.RemoveAt(index);
                ShowAllRec();
                // The detail grid now follows whatever range slid into the current row, or empties
                // if none did.
                ShowDetailRec(DGRec.CurrentCell.RowIndex);
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.SetRegInitVal, true);
            }
        }
        private void DGRec_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The Delete key removes the whole selected range without asking for confirmation.
                DelOneRec(DGRec.CurrentCell.RowIndex);
            }
        }
        #endregion

        #region 工具条按钮
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            DelOneRec(DGRec.CurrentCell.RowIndex);
        }
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            EditRec(false);
        }
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            EditRec(true);
        }
        #endregion

        #region 按默认值填充
        /// <summary>
        /// Sets the first Num values of the selected range to Val and redraws. Marking the project
        /// for saving is left to the caller.
        /// </summary>
        void DefaultFillVal(Int16 Val)
        {
            if (DGRec.CurrentCell == null || DGRec.CurrentCell.RowIndex >= InitRegArr.Count)
                return;

            InitRegValStruct CurInitRegVal = InitRegArr[DGRec.CurrentCell.RowIndex];

            for (int i = 0; i < CurInitRegVal.Num; i++)
            {
                CurInitRegVal.ValArr[i] = Val;
            }
            InitRegArr[DGRec.CurrentCell.RowIndex] = CurInitRegVal;
            ShowDetailRec(DGRec.CurrentCell.RowIndex);
        }

        //上载数据域的值
        public ErrCodeEnum UpLoadRegVal(ref InitRegValStruct RegVal)
        {
            // Reads the range from the PLC using StartAddr and Num. The result is written into
            // RegVal through ref, so the caller must store the record back.
            ErrCodeEnum Err;

            if (RegInfo.IsBit(RegVal.InternalRegType))
            {
                System.Collections.BitArray tempBitArr;
                // Bit types are read as coils. Each bit becomes 1 or 0 in a new array of length
                // Num, and that array is only built after a successful read.
                Err = thisPLC.Comms.ReadPLCCoil(RegVal.StartAddr, RegVal.Num, out tempBitArr);
                if (Err != ErrCodeEnum.OK)
                    return Err;

                RegVal.ValArr = new short[RegVal.Num];
                for (int i = 0; i < RegVal.Num; i++)
                {
                    RegVal.ValArr[i] = (short)(tempBitArr[i] ? 1 : 0);
                }
            }
            else
            {
                // Word types are read straight into ValArr.
                Err = thisPLC.Comms.ReadPLCReg(RegVal.StartAddr, RegVal.Num, out RegVal.ValArr);
                if (Err != ErrCodeEnum.OK)
                    return Err;
            }

            return Err;
        }

        ErrCodeEnum UpLoadFillRegVal()
        {
            // The method returns OK without doing anything when no real range is selected or the
            // active PLC is offline.
            if (DGRec.CurrentCell == null || DGRec.CurrentCell.RowIndex >= InitRegArr.Count || !MainForm.GetInstance().IsActivePLCOnline(""))
            {
                return ErrCodeEnum.OK;
            }

            InitRegValStruct CurInitRegVal = InitRegArr[DGRec.CurrentCell.RowIndex];

            ErrCodeEnum Err = UpLoadRegVal(ref CurInitRegVal);
            
            if (Err != ErrCodeEnum.OK)
                return Err;

            // The uploaded values are stored back and shown only if the read succeeded.
            InitRegArr[DGRec.CurrentCell.RowIndex] = CurInitRegVal;
            ShowDetailRec(DGRec.CurrentCell.RowIndex);
            XCPProject.SetNeedSave_Backup(PrjChangeEnum.SetRegInitVal, true);

            return Err;
        }


        /// <summary>
        /// Writes the range's values to the PLC at StartAddr.
        /// </summary>
        public ErrCodeEnum DownloadRegVal(InitRegValStruct RegVal)
        {
            if (RegInfo.IsBit(RegVal.InternalRegType))
            {
                    System.Collections.BitArray tempBitArr;

                    // For bit types, any nonzero value becomes a set bit. The BitArray is sized
                    // from ValArr while the write uses Num as the count.
                    tempBitArr = new System.Collections.BitArray(RegVal.ValArr.Length);             //整个BitArr
                    for (int i = 0; i < tempBitArr.Length; i++)
                    {
                        tempBitArr[i] = ((RegVal.ValArr[i] == 0) ? false : true);
                    }

                    return thisPLC.Comms.WritePLCCoil(RegVal.StartAddr, RegVal.Num, tempBitArr);
            }
            else
            {
                    return thisPLC.Comms.WritePLCReg(RegVal.StartAddr, RegVal.Num, RegVal.ValArr);
            }
        }

        private void toolBtnDownload_Click(object sender, EventArgs e)
        {
            // Like upload, this silently does nothing when no range is selected or the PLC is
            // offline. Otherwise the write result is passed to ShowErrMsg.
            if (DGRec.CurrentCell == null || DGRec.CurrentCell.RowIndex >= InitRegArr.Count || !MainForm.GetInstance().IsActivePLCOnline(""))
            {
                return;
            }

            Utility.ShowErrMsg(DownloadRegVal(InitRegArr[DGRec.CurrentCell.RowIndex]));
        }

        private void toolStripButton7_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter applies the text box value to the whole selected range.
            if (e.KeyCode == Keys.Enter)
            {
                Int16 tempInt16;
                string tempstr = "";
                // ON and OFF are turned into 1 and 0 so they can be parsed like numbers. Any other
                // text is parsed with the current display style.
                if (toolTxtDefaultVal.Text == "ON")
                    tempstr = "1";
                else if (toolTxtDefaultVal.Text == "OFF")
                    tempstr = "0";
                else 
                    tempstr = toolTxtDefaultVal.Text;

                if (Utility.GetShortFromShowStyle(CurShowStyle, tempstr, out tempInt16))
                {
                    DefaultFillVal(tempInt16);
                    XCPProject.SetNeedSave_Backup(PrjChangeEnum.SetRegInitVal, true);
                }
                else
                {
                    // When the text cannot be parsed, all of it is selected so the user can retype
                    // it.
                    toolTxtDefaultVal.SelectAll();
                }
            }
        }
        #endregion

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
           UpLoadFillRegVal();
        }

        private void DGRec_MouseClick(object sender, MouseEventArgs e)
        {
            // Any click in the range grid refreshes the detail grid for the current row.
            RefreshCurDetailRec();
        }

        //刷新当前下位数据区
        public void RefreshCurDetailRec()
        {
            if (DGRec.CurrentCell == null)
                return;
            ShowDetailRec(DGRec.CurrentCell.RowIndex);
        }

        //=========================设置数据格式======================================
        private void ShowStyleToolBtn(ShowStyleEnum ShowStyle)
        {
            // The first five toolbar items are the style buttons, in designer order, with Tags 0,
            // 1, 3, 4 and 5. Only the one whose Tag equals the style's numeric value stays
            // checked. Items from index 5 on have no such Tag.
            for (int i = 0; i < 5; i++)
            {
                if ((int)ShowStyle == int.Parse(toolStripSStyle.Items[i].Tag.ToString()))
                {
                    ((ToolStripButton)toolStripSStyle.Items[i]).Checked = true;
                }
                else
                {
                    ((ToolStripButton)toolStripSStyle.Items[i]).Checked = false;
                }
            }
        }

        private void toolStripButton20_Click(object sender, EventArgs e)
        {
            ToolStripButton buttonSender = (ToolStripButton)sender;
            // The button's Tag is the ShowStyleEnum value as text. Changing the style only redraws
            // the detail grid; stored values are not touched.
            CurShowStyle = (ShowStyleEnum)int.Parse(buttonSender.Tag.ToString());
            ShowStyleToolBtn(CurShowStyle);
            ShowDetailRec(DGRec.CurrentCell.RowIndex);
        }
        #region ---ctrl + c/v/x 操作

        #region 粘贴--取剪切板中数据，并填入数据域
        private void PasteRegVal()
        {
            if (DGRecDetail.CurrentCell == null)
                return;

            // Pasting starts at the current detail cell and fills rightward and downward.
            int StartRow = DGRecDetail.CurrentCell.RowIndex;              //当前选中行
            int StartColumn = DGRecDetail.CurrentCell.ColumnIndex;        //当前选中列

            string[] strRow = { "\r\n" };
            string strTemp = Clipboard.GetText();
            // Clipboard text is split into rows on CRLF and into fields on tabs, the same layout
            // CutRegVal produces.
            string[] completeRows = strTemp.Split(strRow, StringSplitOptions.None);
            string[] value;

            for (int i = 0; i < completeRows.Length; i++)              //对行逐行填充
            {
                // An empty row stops the paste, so the trailing CRLF of copied text adds nothing.
                if (completeRows[i] == "")
                    break;
                if (i + StartRow >= DGRecDetail.RowCount)                  //超出DGRecDetail表格
                    break;
                value = completeRows[i].Split('\t');
                for (int j = 0; j < value.Length; j++)
                {
                    // Empty fields leave the target cell as it was. This covers gaps and the
                    // trailing tab that CutRegVal adds after every field.
                    if (value[j] == "")
                        continue;
                    // Fields past column 9 are dropped. For example, "1\t2" pasted at column 9
                    // writes only the 1.
                    if (j + StartColumn >= DGRecDetail.ColumnCount)        //超出DGRecDetail表格
                        break;

                    DGRecDetail[j + StartColumn, i + StartRow].Value = value[j];
                    // Each pasted value is validated and stored through the end-edit handler. Bad
                    // text or padding cells end up blank.
                    CallCellEdit(i + StartRow, j + StartColumn);
                }
            }
        }
        #endregion

        #region 剪切--搜集数据域中数据,并放入剪切板
        private void CutRegVal()
        {
            int i, j;
            int minRow, minColumn, maxRow, maxColumn;
            System.Text.StringBuilder value = new System.Text.StringBuilder();

            DataGridViewCell[] cell = new DataGridViewCell[DGRecDetail.SelectedCells.Count];
            DGRecDetail.SelectedCells.CopyTo(cell, 0);

            if (cell.Length == 0)
                return;

            // These loops find the bounding box of the selection. For example, cells at row 0,
            // column 1 and row 1, column 3 give a box of 2 rows by 3 columns.
            maxRow = minRow = cell[0].RowIndex;
            maxColumn = minColumn = cell[0].ColumnIndex;
            for (i = 1; i < cell.Length; i++)
            {
                if (minRow > cell[i].RowIndex)
                    minRow = cell[i].RowIndex;
                if (minColumn > cell[i].ColumnIndex)
                    minColumn = cell[i].ColumnIndex;

                if (maxRow < cell[i].RowIndex)
                    maxRow = cell[i].RowIndex;
                if (maxColumn < cell[i].ColumnIndex)
                    maxColumn = cell[i].ColumnIndex;
            }
            // Unselected cells inside the box stay null and are written as empty fields, so the
            // pasted text keeps the same shape.
            string[,] checkvalue = new string[maxRow - minRow + 1, maxColumn - minColumn + 1];
            for (i = cell.Length - 1; i >= 0; i--)
            {
                if (cell[i].Value != null && cell[i].Value.ToString() != "")
                    checkvalue[cell[i].RowIndex - minRow, cell[i].ColumnIndex - minColumn] = cell[i].Value.ToString();
            }

            for (i = 0; i < maxRow - minRow + 1; i++)
            {
                for (j = 0; j < maxColumn - minColumn + 1; j++)
                    value.Append(checkvalue[i, j] + "\t");
                value.Append("\r\n");
            }

            if (value.Length > 0)
            {
                Clipboard.SetText(value.ToString());
                // After copying to the clipboard, the selected cells are reset like a Delete.
                DelRegVal();
            }
        }
        #endregion

        #region 删除--搜集数据域中数据,并置零
        private void DelRegVal()
        {
            if (DGRec.CurrentCell == null || DGRec.CurrentCell.RowIndex >= InitRegArr.Count)
                return;

            DataGridViewCell[] cell = new DataGridViewCell[DGRecDetail.SelectedCells.Count];
            DGRecDetail.SelectedCells.CopyTo(cell, 0);

            string Str;
            // Cleared cells get OFF for bit types and 0 otherwise, and each one is committed
            // through the end-edit path.
            if (RegInfo.IsBit(InitRegArr[DGRec.CurrentCell.RowIndex].InternalRegType))
            {
                Str = "OFF";
            }
            else
            {
                Str = "0";
            }

            for (int i = 0; i < cell.Length; i++)
            {
                cell[i].Value = Str;
                CallCellEdit(cell[i].RowIndex, cell[i].ColumnIndex);
            }
        }
        #endregion

        /// <summary>
        /// Runs the end-edit handler directly so that values set by code are validated and stored
        /// the same way as typed ones.
        /// </summary>
        private void CallCellEdit(int RowIndex, int ColumnIndex) //手动调用异步更改数据
        {
            DataGridViewCellEventArgs ee = new DataGridViewCellEventArgs(ColumnIndex,RowIndex);
            this.DGRecDetail_CellEndEdit(DGRecDetail, ee);
        }
        
        #endregion
        #region ----快捷键设置
        private void DGRecDetail_KeyDown(object sender, KeyEventArgs e)
        {
            // In the detail grid, Delete clears the selected values, Ctrl+X cuts them and Ctrl+V
            // pastes at the current cell.
            if (e.KeyCode == Keys.Delete)                                   // del--清除选中的值
            {
                DelRegVal();
                return;
            }
            if (e.KeyCode == Keys.X && e.Control)                 // ctrl+x--剪切选中的所有值
            {
                CutRegVal();
                return;
            }
            if (e.KeyCode == Keys.V && e.Control)                 // ctrl+v--粘贴在选中的值
            {
                PasteRegVal();
            }
        }
        #endregion

        private void InitRegValForm_Activated(object sender, EventArgs e)
        {
            // Activating the form makes its PLC the active one, so project-wide actions target it.
            // The detail grid is then redrawn from the current data.
            XCPProject.ActivePLC = thisPLC;
            RefreshCurDetailRec();
        }

        private void InitRegValForm_Enter(object sender, EventArgs e)
        {
            // Focus entering the form also makes its PLC the active one.
            XCPProject.ActivePLC = thisPLC;
        }
    }
}
