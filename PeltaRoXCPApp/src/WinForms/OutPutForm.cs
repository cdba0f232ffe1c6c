/*
 * Keeps a dockable, single-instance output pane with two tabs: a numbered text log on page 1 and,
 * on page 0, an error list that points back into ladder diagrams or instruction lists. The log
 * text, message counter and error entries live in static fields, so they outlast any one form
 * object and carry into the next form GetInstance creates. AddMsg appends to the log. AddListMsg
 * merges an error into ErrMsgArr by row and column, mirrors it into the ListView through
 * UpdateErrListShow, and starts a timer that drops errors once their source reports OK.
 * Double-clicking an entry moves the editor to that error's place.
 */
#region Include Region
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using PeltaRo.XCPApp.XCPLC;
using WeifenLuo.WinFormsUI.Docking;
using PeltaRo.XCPApp.Common;
using System.Drawing.Drawing2D;
#endregion
//======================================================
namespace PeltaRo.XCPApp.WinForms
{
    public partial class OutPutForm : DockContent
    {
        #region Variable Declaration Region
        /// <summary>
        /// Log text shared by all instances; AddMsg empties it once it reaches 5000 characters.
        /// </summary>
        private static StringBuilder _msg = new StringBuilder();
        /// <summary>
        /// Error entries in list order; each ListView row at position i shows ErrMsgArr[i].
        /// </summary>
        private static List<ErrMsgStruct> ErrMsgArr = new List<ErrMsgStruct>();
        /// <summary>
        /// The tab caption as loaded from resources, kept so a message count can be appended to it
        /// and later removed.
        /// </summary>
        private string FormText;
        private static OutPutForm _OutPutForm;
        public static int InstanceCount = 0;
		/// <summary>
		/// Running message number; it keeps counting when the buffer is emptied and is reset only
		/// by ClearMsg.
		/// </summary>
		static int index = 0;
        #endregion
        #region Constructors Region
        public static OutPutForm GetInstance()
        {
            if (_OutPutForm == null || _OutPutForm.IsDisposed)
            {
                _OutPutForm = new OutPutForm();
                InstanceCount++;
                // Captures the resource tab caption before AddMsg adds a count to TabText.
                _OutPutForm.FormText = _OutPutForm.TabText;
            }
            return _OutPutForm;
        }
        private void OutPutForm_VisibleChanged(object sender, EventArgs e)
        {
            txtOutPut.ScrollToCaret();
        }
        public void AddMsg(string msg, bool IsShow)
        {
            try
            {
                // Calls from other threads are marshalled to the UI thread through Invoke and
                // re-enter this method there.
                if (!this.InvokeRequired)
                {
                    // When the buffer has reached 5000 characters, it is emptied before the new
                    // line is added, so the log restarts but numbering continues.
                    if (_msg.Length >= 5000)
                    {
                        _msg.Remove(0, _msg.Length);
                    }
                    index++;
                    _msg.AppendLine((index)+". " + msg);
                    txtOutPut.Text = _msg.ToString();
                    txtOutPut.SelectionStart = _msg.Length;
                    txtOutPut.ScrollToCaret();
                    SelectPage(1);
                    // After three messages a caption of "Output" reads "Output(3)".
                    TabText = FormText + "(" + (index).ToString() + ")";
                    // The form is shown only when the caller asks and it is hidden; otherwise the
                    // text updates in place.
                    if (IsShow && !this.Visible)
                    {
                        this.Show();
                    }
                }
                else
                {
                    FormHandler method = new FormHandler(AddMsg);
                    this.Invoke(method, new object[] { msg, IsShow });
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Mono hands the focus to a tab control whose page changes; it goes back to the control
        /// that had it, so typing in the program goes on.
        /// </summary>
        private void SelectPage(int Index)
        {
            // Follows ActiveControl from the active form down to the innermost control that has
            // focus, so focus can be given back after the tab changes.
            Control Focused = Form.ActiveForm;
            while (Focused is ContainerControl && ((ContainerControl)Focused).ActiveControl != null)
            {
                Focused = ((ContainerControl)Focused).ActiveControl;
            }
            tabCtlOutPut.SelectedTab = tabCtlOutPut.TabPages[Index];
            if (Focused != null)
            {
                Focused.Focus();
            }
        }
        public void ClearMsg()
        {
            // Resets the numbering, empties the shared buffer and restores the plain caption.
            index=0;
            _msg.Remove(0, _msg.Length);
            txtOutPut.Text = _msg.ToString();
            TabText = FormText;
        }
        private delegate void FormHandler(string msg, bool IsShow);
        private OutPutForm()
        {
            InitializeComponent();
        }
        #endregion
        private void OutPutForm_Load(object sender, EventArgs e)
        {
            
        }
        public void AddListMsg(ErrMsgStruct err)
        {
            // An error with the same row and column as an existing one replaces it in place, so
            // repeated reports for one cell do not stack up.
            int ExistIndex=0;
            //检查有没有已有的相同信息,有则覆盖
            ExistIndex = CheckHasSameErrorAndCover(err);

            if (ExistIndex > -1)
                UpdateErrListShow(ExistIndex);
            else
            {
                ErrMsgArr.Add( err);
                UpdateErrListShow(ErrMsgArr.Count - 1);
            }
            // Starts the 1500 ms check that removes errors whose source no longer reports them.
            if (ErrMsgArr.Count > 0)
            {
                timerChkError.Enabled = true;
            }
            //激活活新加错误
            SelectPage(0);
            if (!this.Visible)
                this.Show();

            
        }
        /// <summary>
        /// func:刷新错误列表显示
        /// </summary>
        /// <param name="Index">如果index大于等于0，则只更新Index处，其他地方更新,如果小于0,那么更新整个列表</param>
        private void UpdateErrListShow(int Index)
        {
            //检查lsit和errlist是否长度一致  不一致了，要么增加，要么删除
            while (listTask.Items.Count != ErrMsgArr.Count)
            {
                // Rows are added at the current ListView count, which appends them at the end and
                // keeps the list and ErrMsgArr index-aligned; extra rows are dropped from the end.
                if (listTask.Items.Count < ErrMsgArr.Count)
                {
                    AddOneErrListShow(listTask.Items.Count);
                }
                else
                {
                    listTask.Items.RemoveAt(listTask.Items.Count - 1);
                }
            }

            //到这里，就完成了list和errlist的长度保持一致。
            if (Index < 0)
            {
                for (int i = 0; i < ErrMsgArr.Count; i++)
                {
                    UpdateOneErrListShow(i);
                }
            }
            else
            {
                UpdateOneErrListShow(Index);
            }
        }
        /// <summary>
        /// func,更新错误列表中的某一项内容，该项内容存在
        /// </summary>
        /// <param name="Index"></param>
        private void UpdateOneErrListShow(int Index)
        {
            ErrMsgStruct info=ErrMsgArr[Index];
            // Column 1 shows the 1-based position, so after earlier rows are removed the remaining
            // rows are renumbered.
            listTask.Items[Index].SubItems[1].Text = (Index + 1).ToString();
            listTask.Items[Index].SubItems[2].Text = info.Info;
            listTask.Items[Index].SubItems[3].Text = info.PrjInfo;
            // A row added with RowIndex or ColIndex of -1 has fewer than six subitems; padding
            // lets columns 4 and 5 be written.
            while (listTask.Items[Index].SubItems.Count < 6)
                listTask.Items[Index].SubItems.Add("");
            if (info.RowIndex > -1)
                listTask.Items[Index].SubItems[4].Text = info.RowIndex.ToString();
            if (info.ColIndex > -1)
                listTask.Items[Index].SubItems[5].Text = info.ColIndex.ToString();
        }
        /// <summary>
        /// func,增加错误列表中的一项，该项对应的内容存在,该函数是直接调用的
        /// </summary>
        /// <param name="Index"></param>
        private void AddOneErrListShow(int Index)
        {
            int ImageIndex=0;
            ErrMsgStruct info = ErrMsgArr[Index];
            // Any rank above ErrSuccess uses image 1; others use image 0.
            if (info.ErrRank > ErrRankEnum.ErrSuccess)
                ImageIndex = 1;
            //增应该一次增加一个
            listTask.Items.Add(info.PrjInfo, ImageIndex);
            listTask.Items[Index].SubItems.Add((Index + 1).ToString());
            listTask.Items[Index].SubItems.Add(info.Info);
            listTask.Items[Index].SubItems.Add(info.PrjInfo);
            if (info.RowIndex > -1)
                listTask.Items[Index].SubItems.Add(info.RowIndex.ToString());
            if (info.ColIndex > -1)
                listTask.Items[Index].SubItems.Add(info.ColIndex.ToString());
        }
        /// <summary>
        /// func,检查有没有相同的，如果有返回同的index,如果没有则返回-1
        /// </summary>
        /// <param name="err">要比较的结构体数量</param>
        /// <returns></returns>
        private int CheckHasSameErrorAndCover(ErrMsgStruct err)
        {
            for (int i = 0; i < ErrMsgArr.Count; i++)
            {
                // Only row and column are compared, so the first entry at, say, row 3 column 2 is
                // overwritten no matter its text or source.
                if (ErrMsgArr[i].RowIndex == err.RowIndex && ErrMsgArr[i].ColIndex == err.ColIndex)
                {
                    ErrMsgArr[i] = err;
                    return i;
                }
            }
            return -1;
        }
        public void ClearListMsg()
        {
            ErrMsgArr.Clear();
            listTask.Items.Clear();
        }
        private void listTask_Resize(object sender, EventArgs e)
        {
            // Adds up the widths of every column except the last, then gives the space left over,
            // less 60 pixels, to column 2. With a 600 pixel list and 400 pixels of those columns,
            // column 2 grows by 140.
            int MaxW = 0;
            for (int i = 0; i < listTask.Columns.Count - 1; i++)
            {
                MaxW += listTask.Columns[i].Width;
            }
            MaxW = listTask.Width - MaxW;
            if (listTask.Columns.Count > 0)
                listTask.Columns[2].Width += (MaxW - 60);
        }
        private void timerChkError_Tick(object sender, EventArgs e)
        {
            //每1.5秒钟检查一次有没有需要删除的错误
            if (ErrMsgArr.Count > 0)
                CheckErrorNeedRemove();
            // The timer stops once the list is empty and starts again on the next AddListMsg.
            if (ErrMsgArr.Count == 0)
            {
                timerChkError.Enabled = false;
            }
        }
        private void CheckErrorNeedRemove()
        {
            ErrMsgStruct info;
            bool HasChange = false;//当发现有可删除的数据后，刷新
            for (int i = 0; i < ErrMsgArr.Count; i++)
            {
               info = ErrMsgArr[i];
               // Only CommonErr entries are checked; other ranks stay until ClearListMsg.
               if (info.ErrRank == ErrRankEnum.CommonErr)
               {
                   // Lad_InstList of 0 marks an error in a ladder diagram; errCls is then a Lad,
                   // and otherwise it is an InstList.
                   if (info.Lad_InstList == 0)
                   {
                       //是梯形图的错误，首先判断是不是存在错误指令
                       if ((UInt16)((Lad)(info.errCls)).LadNodes[info.RowIndex, info.ColIndex].NodeInfo == (UInt16)ErrCodeEnum.OK)
                       {
                           // Stepping i back after RemoveAt makes the loop look next at the entry
                           // that moved into slot i.
                           ErrMsgArr.RemoveAt(i);
                           HasChange = true;
                           i--;
                       }
                   }
                   else
                   {
                       //是指令表的错误
                       if (info.RowIndex < ((InstList)info.errCls).ArrInst.Count)
                       {
                           if ((UInt16)((InstList)info.errCls).ArrInst[info.RowIndex].Err == (UInt16)ErrCodeEnum.OK)
                           {
                               ErrMsgArr.RemoveAt(i);
                               HasChange = true;
                               i--;
                           }
                       }
                       else
                       {
                           //行被删除了!!!
                           ErrMsgArr.RemoveAt(i);
                           HasChange = true;
                           i--;
                       }
                   }
               }
            }
            if (HasChange)
            {
                // Rebuilds every row, because removals shift positions and numbers.
                UpdateErrListShow(-1);
            }
        }
        private void listTask_DoubleClick(object sender, EventArgs e)
        {
            // Selected ListView rows match ErrMsgArr by index through UpdateErrListShow.
            int Index=listTask.SelectedItems[0].Index;
            ErrMsgStruct info = ErrMsgArr[Index];
            //如果该错误指示的行滚动条不可见，实现自动跳行的功能;这个错误信息一定是发生在一个PLC的梯形图编辑界面上的
            if (info.Lad_InstList == 0)
            {
                if (info.RowIndex > -1
                    && info.RowIndex < ((Lad)(info.errCls)).DG.RowCount)
                {
                    // A hidden row is first scrolled to through the ladder explorer; the
                    // visibility check is then repeated before the cell is selected.
                    if (!((Lad)(info.errCls)).DG.Rows[info.RowIndex].Visible)
                    {
                        //告诉Lad->DataGrid需要滚动到哪里,主要是要避免垂直滚动条存在的时候，出现不能定位到更下面的行的问题
                        ((Lad)info.errCls).thisPLC.thisLadFrm.LadExp.GotoTag(info.RowIndex);
                    }
                    if (((Lad)(info.errCls)).DG.Rows[info.RowIndex].Visible)
                    {
                        ((Lad)(info.errCls)).DG.CurrentCell = ((Lad)(info.errCls)).DG[info.ColIndex, info.RowIndex];
                    }
                        
                }
                ((Lad)(info.errCls)).DG.Focus();
            }
            else
            {
                // Instruction list errors scroll the text box to the error's row.
                Utility.ScrollLines(((InstList)(info.errCls)).txtInstList,info.RowIndex);
            }
        }

        private void txtOutPut_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Delete in the log empties it and resets the numbering.
            if (e.KeyCode == Keys.Delete)
                ClearMsg();
        }

        private void OutPutForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
