/*
 * Holds a PLC ladder program as a grid of LadNode cells, twelve per row, kept in an array whose
 * capacity can be larger than the number of rows in use, and keeps a DataGridView sized to match.
 * The RowCount setter changes the used row count, growing or shrinking storage through
 * ReNewLadRows and resizing the grid. The row, cell and clipboard edits change LadNodes in place,
 * then rebuild the cumulative step list LadNodesStep through UpdateLadNodesAccSteps, and most of
 * them also record an undo step and mark the project as changed. The conversion methods first
 * check every cell, then hand LadNodes and the used row count to DllFunc to produce an instruction
 * list or internal code. IsMonitor switches live monitoring by starting or stopping the PLC's
 * monitor timer and updating the main form.
 */
namespace PeltaRo.XCPApp.XCPLC
{
    #region 引用
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using System.Drawing;
    using System.IO;

    using PeltaRo.XCPApp.Common;
    using static PeltaRo.XCPApp.Common.MultiLanguage;
    using PeltaRo.XCPApp.WinForms;
    #endregion

    /// <summary>发出Dll的梯形图指令数组类</summary>
    /// <remarks>创建：2012.07.19</remarks>
    public class Lad
    {
        #region _
        /// <summary>默认行高</summary>
        public const int DefaultDGRowHeight = 50;
        /// <summary>梯形图DLL指令行总长度</summary>
        /// <remarks>因为使用DataGridView，每行本来就有空间，LaDll指令行默认长度只需1000行</remarks>
        public const int DefaultArrRowCount = 1000;
        /// <summary>梯形Dll指令列总长度</summary>
        public const int DefaultColCount = 12;
        /// <summary>梯形Dll指令行总长度增加量</summary>
        /// <remarks>当需要重新分配行时，在额外分配的指令行为DefaultArrAddRows－DefaultArrRowCount，再加上外部增加的行数</remarks>
        private const int DefaultArrAddRows = 500;
        /// <summary>最大程序行数</summary>
        public const int MaxRowsInDll = 5000;//发出Dll中的数组的长度
        /// <summary>指令列长度</summary>
        private const int _ColCount = 12;

        /// <summary>此梯形图所在的PLC</summary>
        public PLC thisPLC;
        /// <summary>梯形图共用DataGridView</summary>
        /// <remarks>程序中的所有操作均通过此DataGridView实现
        /// 此DataGridView使用虚拟模式，实际存储数据的为LadNodes
        /// 使用静态DataGridView避免了创建或释放时的内存占用以及DataGridView耗时问题；
        /// LadNodes也以静态数组进行初始化，在利用DLL的Update函数进行数据刷新时也会方便些</remarks>
        public DataGridView DG;

        /// <summary>行总数</summary>
        /// <remarks>使用此字段要避免与Lad._RowCount或Lad.RowCount混淆，对数组操作是以此字段为依据
        /// 此字段需要的数据已超出数组长度时需要再重新分配数组空间
        /// 当此字段小于实际发出Dll使用的长度时，由于没有对数据数组重新分配空间，其相应的数据会被存储起来，不会丢失
        /// 如果此后需要小于当前数组长度，会自动调回原来的数组数据</remarks>
        private int ArrRowCount;
        /// <summary>行总数</summary>
        private int _RowCount;
        /// <summary>监控开距标志</summary>
        private bool _IsMonitor = false;
        /// <summary>用于隐藏窗口许调整监控状态</summary>
        private bool HideIsMonitor = false;

        /// <summary>此梯形图的每个方格指令存储数组</summary>
        /// <remarks>使用虚拟模式dataGridView实际表示是以从0开始的数组为依据</remarks>
        public LadNode[,] LadNodes;
        /// <summary>梯形图扩展信息</summary>
        public LadDataExtend DataExtend;
        /// <summary>当前焦点所在的结点</summary>
        public LadNode ActiveNode { get { return this[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex]; } }
        #endregion

        /// <summary>初始化DataGridView</summary>
        /// <param name="mDG">DataGridView</param>
        /// <param name="mPLC">此DataGridView所属的PLC</param>
        public void InitDataGridView(DataGridView mDG, PLC mPLC)
        {
            // With a null grid the call does nothing, so thisPLC and DG keep whatever values they
            // had before.
            if (mDG != null)
            {
                thisPLC = mPLC;
                DG = mDG;
                // The grid's size is copied from the used row count and the fixed twelve columns,
                // so a constructor must already have allocated LadNodes before the grid is bound.
                DG.RowCount = _RowCount;
                DG.ColumnCount = _ColCount;
                // ResizeDGHeight reads thisPLC.thisLadFrm and DG, which is why both fields are
                // assigned before this call.
                ResizeDGHeight(_RowCount);
            }
        }

        /// <summary>显示结点上端的注释(实际上修改的是行高)</summary>
        public bool IsShowComment
        {
            // Reads straight through to the ladder form's drawing settings, with no null check on
            // thisLadFrm, unlike ResizeDGHeight.
            get { return thisPLC.thisLadFrm.Draw.IsShowComment; }
        }
        /// <summary>实时监控</summary>
        public bool IsMonitor
        {
            get { return _IsMonitor; }
            set
            {
                // The flag is stored before any side effect, so code run by the timer or the form
                // that reads IsMonitor already sees the new value.
                _IsMonitor = value;
                if (value)
                {//监控时开启时间线程
                    // Enabling monitoring starts the PLC register-monitor timer, and disabling it
                    // stops that timer; every other step below runs in both cases.
                    thisPLC.XCRegMoni.TimerStart();
                }
                else
                {
                    thisPLC.XCRegMoni.TimerStop();
                }
                // The ladder form may not exist yet; in that case only its grid-thread switch is
                // skipped, and the timer and the toolbar button are still updated.
                if (thisPLC.thisLadFrm != null)
                {
                    thisPLC.thisLadFrm.SetThreadDG(value);
                }
                // The main form's monitor button is set to match the new state, both on and off.
                MainForm.GetInstance().SetLadMonitorBtnCheckState(value);
                // Only switching monitoring on touches the PLC status polling timer; switching it
                // off leaves that timer as it was.
                if (value)
                {//监控时定时查询PLC
                    MainForm.GetInstance().SetGetPLCStatusTimerEnable(value);
                }
            }
        }
        /// <summary>发出Dll的梯形图指令数组总个数，用于初始化DataGridView里的数据</summary>
        public int Capacity
        {
            get
            {
                // Capacity is the number of allocated array rows, which can be well above
                // RowCount; rows between the two stay in the array until they are reused or
                // reallocated.
                return ArrRowCount;
            }
        }
        /// <summary>梯形图行结点数</summary>
        public int ColCount
        {
            // This returns DefaultColCount while the array is allocated with _ColCount; both are
            // 12, and the loops in this class mix them, so the two must stay equal.
            get { return DefaultColCount; }
        }
        /// <summary>梯形图列结点数</summary>
        /// <remarks>修改指令行时，需要根据情况重新分配</remarks>
        public int RowCount
        {
            get { return _RowCount; }
            set
            {
                // Negative counts and counts above MaxRowsInDll (5000) throw here before anything
                // changes; AddRow and DelRow catch this and return false instead.
                if (value < 0)
                {
                    throw new IndexOutOfRangeException("RowCount=" + value.ToString());
                }
                if (value > Lad.MaxRowsInDll)
                {
                    throw new IndexOutOfRangeException("Number of rows must be less than " + value.ToString());
                }
                // Any count other than the current capacity goes through ReNewLadRows, which
                // decides whether to really reallocate or just move _RowCount; only a count equal
                // to the capacity is stored directly.
                if (value != ArrRowCount)
                {//需要重新分配
                    ReNewLadRows(value);
                }
                else
                {
                    _RowCount = value;
                }
                // 同步行高、行数 修复Bug159   2015.11.11
                if ((DG != null) && (value != DG.RowCount))
                {
                    // The template height is set before the row count changes, so rows the grid
                    // adds take the current DGRowHeight.
                    DG.RowTemplate.Height = DGRowHeight;
                    DG.RowCount = value;
                }
            }
        }
        /// <summary>在结尾处增加一行</summary>
        /// <returns></returns>
        public bool AddRow()
        {
            // The setter's range check is the only failure path: at 5000 rows the increment
            // throws, the count stays as it was and false is returned.
            try
            {
                RowCount++;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>重新分配指令行的数据空间</summary>
        /// <param name="mRowCount">需要的指令行长度</param>
        /// <returns>成功返回true；失败返回false</returns>
        private bool ReNewLadRows(int mRowCount)
        {
            int i, j;//数组下标中间变量
            int OldRowCount = 0;//原指令长度
            int NewArrRowCount;//重新分配后的数组行数

            // A negative count is refused with no change. Zero is accepted: it skips the shrink
            // branch and falls into the in-place branch, which empties the used rows; with no
            // capacity yet, LadNodes stays unallocated.
            if (mRowCount < 0)
            {
                return false;
            }
            // Capacity rules. The first allocation is DefaultArrRowCount, or the requested rows if
            // more. Growth allocates the requested rows plus DefaultArrAddRows. Example: a capacity
            // of 1000 asked for 1001 rows becomes 1501.
            if (mRowCount > ArrRowCount)
            {//已分配的空间太小，需要全新再分配
                if (ArrRowCount == 0)
                {
                    NewArrRowCount = Math.Max(DefaultArrRowCount, mRowCount);
                }
                else
                {
                    NewArrRowCount = mRowCount + DefaultArrAddRows;
                }
            }
            else if ((ArrRowCount - mRowCount > DefaultArrRowCount) && (mRowCount > 0))
            {//已分配的空间太大(差额超过最少分配的容量)，则需要重分配
                // Shrinking reallocates only when more than DefaultArrRowCount rows would be
                // spare. Example: capacity 3000 asked for 1500 leaves 1500 spare, so the array
                // becomes 2000 rows; asked for 2100 it leaves 900 spare, and the array is kept.
                NewArrRowCount = mRowCount + DefaultArrAddRows;
            }
            else
            {//当前容量刚好够用，则直接设置需要的行数
                // Rows entering or leaving the used range are emptied in both directions. Example:
                // going from 10 rows to 7 clears rows 7 to 9, and going from 7 to 10 clears the
                // same rows, so newly exposed rows always come up blank.
                if (mRowCount != _RowCount)
                {//清除增减的行
                    //Bug12 程序区-未知标识几个结点（添加行时）   2011.02.14
                    int StartRow = Math.Min(mRowCount, _RowCount);
                    int EndRow = Math.Max(mRowCount, _RowCount);
                    for (i = StartRow; i < EndRow; i++)
                    {
                        for (j = 0; j < ColCount; j++)
                        {
                            //SetNodeNull包含清除DataGridView里的显示内容的操作
                            LadNodes[i, j].SetNodeNull(true);
                        }
                    }
                }
                _RowCount = mRowCount;
                return true;
            }

            // The old array is held so its leading rows can be copied into the new one.
            LadNode[,] OldArr = LadNodes;
            LadNodes = new LadNode[NewArrRowCount, _ColCount];
            if (OldArr != null)
            {
                // The old row count is the total element count divided by twelve columns, capped
                // at the request so that a shrink copies only the rows that remain. Example: an
                // old array of 3000 rows with a request for 1500 copies rows 0 to 1499 into a new
                // array of 2000 rows.
                OldRowCount = OldArr.Length / ColCount;
                if (mRowCount < OldRowCount)
                {
                    OldRowCount = mRowCount;
                }
            }
            for (i = 0; i < NewArrRowCount; i++)
            {
                for (j = 0; j < Lad.DefaultColCount; j++)
                {
                    // Every cell is initialised first, and rows below OldRowCount are then
                    // overwritten by the old node, so only rows past the copied range keep the
                    // freshly initialised state.
                    LadNodes[i, j].InitLadNode();
                    if ((i < OldRowCount))
                    {
                        //行数相同，直接赋值
                        LadNodes[i, j] = OldArr[i, j];
                    }
                }
            }
            OldArr = null;
            //此时已经没有指向OldArr的对象了，利用垃圾回收释放这部分内存，防止重分配多次时占用过多的内存
            GC.Collect();

            // On the reallocating paths both counts change only here. Example: a first call with
            // 10 rows leaves ArrRowCount at 1000 and _RowCount at 10.
            ArrRowCount = NewArrRowCount;
            _RowCount = mRowCount;
            return true;
        }
        /// <summary>
        /// 用于从Dll传出的数据源更新lad
        /// </summary>
        /// <param name="mArrRows"></param>
        public void ReNewForDll(int mArrRows)
        {
            // With the same capacity the storage is kept and each used row is emptied through
            // DelLadNode, which also clears compare partners; rows past _RowCount are left
            // untouched. With a different capacity a new array of exactly mArrRows rows is built,
            // with no DefaultArrAddRows margin.
            if (mArrRows != ArrRowCount)
            {
                // 重新分配数组的长度
                LadNodes = new LadNode[mArrRows, _ColCount];
                for (int i = 0; i < mArrRows; i++)
                {
                    for (int j = 0; j < Lad.DefaultColCount; j++)
                    {
                        LadNodes[i, j].InitLadNode();
                    }
                }
                // _RowCount is not changed by this method; only the capacity is updated.
                ArrRowCount = mArrRows;
            }
            else
            {
                for (int i = 0; i < _RowCount; i++)
                {
                    for (int j = 0; j < Lad.DefaultColCount; j++)
                    {
                        DelLadNode(i, j, true);
                    }
                }
            }
        }

        /// <summary>利用V2.5版的DLL数据刷新梯形图(将在一个版本中舍弃)</summary>
        public void Update25VerToCurLadNodes()
        {
            // This local RowCount hides the property, which is why the property is written as
            // this.RowCount in this method.
            int RowCount = 0;
            // The buffer spans MaxRowsInDll rows, the DLL array length given in that constant's
            // own note, and every cell is initialised before D_GetLadNodes fills it.
            OldLadNode25[,] OldNodeArr = new OldLadNode25[MaxRowsInDll, DefaultColCount];

            DllFunc.D_GetRowsCount(ref RowCount);
            if (RowCount == 0)
            {//无任何实际结点
                // An empty program still becomes one used row.
                this.RowCount = 1;//至少要一行，用于建立实时监控线程
                return;
            }
            //取到DLL中原始数据
            for (int j = 0; j < MaxRowsInDll; j++)
            {
                for (int k = 0; k < Lad.DefaultColCount; k++)
                {
                    OldNodeArr[j, k].InitLadNode();
                }
            }
            DllFunc.D_GetLadNodes(OldNodeArr);

            //重新分配数组，生成符合当前的数据长度
            ReNewLadRows(RowCount);

            //赋值到梯形图数组里
            for (int j = 0; j < RowCount; j++)
            {
                for (int k = 0; k < Lad.DefaultColCount; k++)
                {
                    // Each old-format node is converted by UpdateLadNode as it is copied into the
                    // current array; only rows below the DLL's row count are copied.
                    LadNodes[j, k] = OldNodeArr[j, k].UpdateLadNode();
                }
            }
            this.RowCount = RowCount;//设置后自动重新分配数组(如果不重新赋值，则不会生成后续部分的NodeStep
        }

        /// <summary>如果第一个结点不是横线结点(下横线，上下横线)，则会将第一个结点的结点及行符移到最前一个，并清空原结点;
        /// 如果第一个结点是横线结点，则该行都是标号注释，此时清空掉该行所有结点(是为了防止有横线的情况下造成删除行后重画不正常)
        /// 有用于注释，只要第一个为注释的情况下就会有效，不论第一个与注释间是否还有标号
        /// </summary>
        /// <param name="mRowIndex">行号</param>
        /// <param name="mColIndex">此结点上级行中有指令类型结点(此行不操作,为了减少不必要的取出下个结点判断)，其后跟着注释或标号时修正到最前一个</param>
        /// <returns>移动成功或不动移动均返回true,注释或横线标识不在最开始处(出错)返回false,</returns>
        public bool MoveLabel_CommentNodeToFirst(int mRowIndex, int mColIndex)
        {
            // Cells outside the used rows or the twelve columns return false at once, with no
            // change.
            if (!CheckRowColIndex(mRowIndex, mColIndex))
            {
                return false;
            }
            bool Result = false;
            // A label or comment found after column 0 moves to column 0 only when column 0 holds a
            // connection-type cell (NodeType at or below ND_MulLine). If column 0 holds a real
            // node, the label is marked as an error and the row is left as it is.
            if (mColIndex > 0)
            {   //第二个结点开始处理
                if (LadNodes[mRowIndex, mColIndex].IsLabel_Comment())
                {//移动到最开始
                    if (LadNodes[mRowIndex, 0].NodeType <= NodeTypeEnum.ND_MulLine)
                    {
                        LadNodes[mRowIndex, 0] = LadNodes[mRowIndex, mColIndex];
                        // The moved node's connection is reset to NONE at its new place, and its
                        // old cell is deleted together with its vertical lines.
                        LadNodes[mRowIndex, 0].ConnectLineType = ConnectLineTypeEnum.NONE;
                        DelLadNode(mRowIndex, mColIndex, true);
                        Result = true;
                    }
                    else
                    {
                        //Bug175  程序区-红色线路无法识别正常；注释和其它功能在结点使用时，结点显示异常  2017.01.16
                        LadNodes[mRowIndex, mColIndex].SetLadNodeErr();
                    }
                }
            }
            else
            {   //第一个结点的情况，只要是注释类型，则不会执行后三步操作;有可能是横线或是横线与注释并存的标识结点
                // At column 0 nothing moves; a label or comment there simply counts as success.
                if (LadNodes[mRowIndex, mColIndex].IsLabel_Comment())
                {
                    Result = true;
                }
            }
            // On success every cell from column 1 to 11 is deleted along with its vertical lines,
            // so the row keeps only its column-0 node. Example: a comment at column 3 over a line
            // cell at column 0 ends as the comment at column 0 followed by eleven empty cells.
            if (Result)
            { //强行清除
                for (int i = 1; i < Lad.DefaultColCount; i++)
                {
                    DelLadNode(mRowIndex, i, true);
                }
            }
            return Result;
        }

        /// <summary>更新结点的步数信息(单行更新or从该行到结尾的行更新)</summary>
        /// <param name="mRowIndex">行号</param>
        /// <param name="Single_Multi">单行->true,从该行到结尾的行->false</param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool UpdateLadNodesStep(int mRowIndex, bool Single_Multi)
        {
            // Single mode refreshes the twelve cells of one row, and multi mode every row from
            // mRowIndex to the last used row. Each cell takes its step count from the DLL through
            // SetStepFromDllFunc; the first failure returns false and leaves the later cells
            // unchanged. mRowIndex is not range-checked here.
            int i = 0 ;
            if (Single_Multi)
            {
                // 检测Dll中的此行
                for (i = 0; i < Lad.DefaultColCount; i++)
                {
                    if (!LadNodes[mRowIndex, i].SetStepFromDllFunc())
                    {
                        return false;
                    }
                }
            }
            else
            {
                // 检测Dll中从此行到最后
                for (int m = mRowIndex; m < _RowCount; m++)
                {
                    for (i = 0; i < Lad.DefaultColCount; i++)
                    {
                        if (!LadNodes[m, i].SetStepFromDllFunc())
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>更新梯形图行的总步数</summary>
        /// <remarks>与UpdateLadNodesStep不同的是此函数是通过与原来各个行的总步数比较后，得出变化量；
        /// 需要刷新的界面在传入的行号开始(此行号为插入、删除、或手写的行号)
        /// 本函数是单行更新和从该行到结尾的行更新的结合</remarks>
        /// <param name="mRowIndex">起始行</param>
        /// <param name="Single_Multi">单行->true,从该行到结尾的行->false</param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool UpdateLadNodesAccSteps(int mRowIndex, bool Single_Multi)
        {
            int i,j;
            int NewAccSteps = 0;
            int AddSteps ;
            RowSteps Steps = new RowSteps();
            Steps.Visible = true;

            // Entry k of LadNodesStep holds the steps accumulated over rows 0 to k-1, so the list
            // must have exactly _RowCount + 1 entries: the for loop pads it to _RowCount + 2 and
            // the while loop trims it back. Example: with 5 rows and 3 entries, the loop adds
            // entries up to 7 and the trim leaves 6.
            for (i = LadNodesStep.Count; i <= (_RowCount + 1); i++)
            {
                LadNodesStep.Add(Steps);//末尾添加行，==mRowIndex+1
            }
            // ！！！要保证LadNodesStep里的行个数要比实际行多最少1行！！！
            while (LadNodesStep.Count > (_RowCount + 1))
            {
                LadNodesStep.RemoveAt(LadNodesStep.Count - 1);
            }

            if (Single_Multi)
            {//单行更新，此时只需考虑LadNodes中的Step增减值
             //索引为StartRow+1的地方一定需要更新，StartRow的地方可能不用更新
             //比如在上方插入(CtrlL)则索引为StartRow+1的AccSteps起始仍然保存原来的值，此时只需要加上插入的行的步数，并直接写到索引StartRow+1处即可
             //比如在某行修改(这个行的指令类型可能有变化，也有可能没变化)，但这行的总步数只需要更新索引为StartRow+1(如果StartRow+1被修改，则不存在需要从哪开始向后更新的问题，如果没修改，则只需根据变化量向后在稍作更新即可，同样利用索引StartRow+1的AccSteps)
                bool Updated_MoveDown = false;
                // Steps starts as a copy of the old entry after this row, so its AccSteps still
                // holds the old end-of-row total while Visible is worked out again.
                Steps.AccSteps = LadNodesStep[mRowIndex + 1].AccSteps;//赋值操作(StartRow+1)处的AccSteps备用

                for (i = 0; i < Lad.DefaultColCount; i++)
                {
                    // Any connection other than UP or NONE, that is DOWN or BOTH, anywhere in the
                    // row marks the row's step entry as not visible.
                    if (LadNodes[mRowIndex, i].ConnectLineType != ConnectLineTypeEnum.UP
                        && LadNodes[mRowIndex, i].ConnectLineType != ConnectLineTypeEnum.NONE)
                    {
                        Steps.Visible = false;
                    }
                    // This test runs at every column against the value built so far, so a
                    // visibility difference at any point sets Updated_MoveDown; that later makes
                    // the method return true even when no step count changed.
                    if (LadNodesStep[mRowIndex + 1].Visible != Steps.Visible)
                    {
                        Updated_MoveDown = true;//开始步数及其结束步数也要继续向后更新
                    }

                    // Only nodes above ND_MulLine are counted, and the right half of a compare
                    // pair is skipped, so each compare instruction is counted once, at its left
                    // cell.
                    if (LadNodes[mRowIndex, i].NodeType > NodeTypeEnum.ND_MulLine)
                    {//标识类型不计入
                        if (!LadNodes[mRowIndex, i].IsRightCompareLadNode())
                        {//后一个计算
                            NewAccSteps += LadNodes[mRowIndex, i].Step;
                        }
                    }
                }
                // The entry is written back with its old AccSteps still in place, so the next step
                // can still compare the old row length with the new one.
                LadNodesStep[mRowIndex + 1] = Steps;

                if (LadNodesStep[mRowIndex + 1].AccSteps != 0)
                {
                    // AddSteps is the change in this row's length: the old length is the next
                    // entry minus this entry, and the new sum minus that is added to later
                    // entries. Example: entries 10 and 14 give an old length of 4; a new sum of 6
                    // makes AddSteps 2, and entries from mRowIndex+1 on rise by 2.
                    AddSteps = LadNodesStep[mRowIndex + 1].AccSteps - LadNodesStep[mRowIndex].AccSteps;
                    AddSteps = NewAccSteps - AddSteps;
                }
                else
                {
                    // A zero total in the next entry is treated as not yet computed, so the whole
                    // new row sum becomes the shift.
                    AddSteps = NewAccSteps;
                }

                if (AddSteps != 0)
                {//需要向后更新

                    for (i = mRowIndex + 1; i < _RowCount; i++)
                    {//当前累计步数大于循环确定的正整数，则需要进行修正(此语句只会出现在即从下一步数开始要删除掉当前行，导致AddSteps溢出为负值)
                         //T_T为什么会溢出为负的？第一种情况：99T_T出现在红紫列时，如果执行删除此行的操作，则99步之后的行就会出错，由于当前行累计已经为0，而AddStep被确定为-99，就会导致问题    Lad::馆红区了结点后，结点不显示；程序区最后一条指令删除不正确  2010.11.10
                         //第二种情况是：因为为何DG中的参数要比Lad中的参数多1行，是因为在进行UpdateLadAccSteps之前，会先更新Lad中的行数(本来此处是为了对比当前选中的行中的节点和原来选中之前的行中的结点，如果不使用DG的话)，并且其行数值与DG中比要也多1行，当更新行数后，不会自动退回到UpdateLadAccSteps()的地方重设置，所以会多一行

                        if((LadNodesStep[i].AccSteps + AddSteps) < 0)
                        {
                            break;
                        }

                        Steps = LadNodesStep[i];
                        Steps.AccSteps = LadNodesStep[i].AccSteps + AddSteps;
                        LadNodesStep[i] = Steps;
                    }
                    return true;
                }
                else
                {
                    // When the row length is unchanged, true is returned only if visibility
                    // changed; false means no entry after this row was altered.
                    if (Updated_MoveDown)
                    {
                        return true;
                    }
                    return false;
                }
            }
            else
            {//单行更新和从该行到结尾的行更新，要算出每行的总步数，为了方便，多用了一个数组
                // Every row from mRowIndex is summed from scratch and chained: entry i+1 becomes
                // entry i plus the sum of row i, so the entries up to mRowIndex are taken as they
                // stand. Example: entry 2 at 10, row 2 summing 3 and row 3 summing 5 give entries
                // of 13 and 18.
                for (i = mRowIndex; i < RowCount; i++)
                {
                    NewAccSteps = 0;
                    Steps.Visible = true;
                    for (j = 0; j < Lad.DefaultColCount; j++)
                    {
                        if (LadNodes[i, j].ConnectLineType != ConnectLineTypeEnum.UP
                        && LadNodes[i, j].ConnectLineType != ConnectLineTypeEnum.NONE)
                        {
                            Steps.Visible = false;
                        }
                        if (LadNodes[i, j].NodeType > NodeTypeEnum.ND_MulLine)
                        {//标识类型不计入
                            if (!LadNodes[i, j].IsRightCompareLadNode())
                            {//后一个计算
                                NewAccSteps += LadNodes[i, j].Step;
                            }
                        }
                    }
                    Steps.AccSteps = LadNodesStep[i].AccSteps + NewAccSteps;
                    LadNodesStep[i + 1] = Steps;
                }
                return true;
            }
        }
        /// <summary>让此节点到行尾都有横线</summary>
        /// <remarks>当横线要求的列在指令类型的列右侧时，会加入横线至此指令类型同一行的最后一个结点(或包括层叠线类型结点)</remarks>
        /// <param name="mRowIndex">行号</param>
        /// <param name="mColIndex">列号</param>
        public void MakeLineToLast(int mRowIndex, int mColIndex)
        {
            int i;
            int tmpColIndex = 0;
            bool NeedLine = false;
            if (!CheckRowColIndex(mRowIndex, mColIndex))
            {
                return;
            }
            // The scan runs from column 11 down to mColIndex, and each hit overwrites tmpColIndex,
            // so it ends at the leftmost column at or right of mColIndex that holds a node or a
            // vertical connection.
            for (i = ColCount - 1; i >= mColIndex; i--)
            {//10列开始往右判断，最多到指定列
                if (LadNodes[mRowIndex, i].IsExistLadNode() || (LadNodes[mRowIndex, i].ConnectLineType != ConnectLineTypeEnum.NONE))
                {
                    tmpColIndex = i;
                    NeedLine = true;
                }
            }
            if (NeedLine)
            {//增加横线
                // Lines fill from mColIndex up to, but not including, that column. Example: with
                // nodes at columns 5 and 9 and mColIndex 2, columns 2 to 4 get lines; if mColIndex
                // itself holds a node, nothing is added.
                for (i = mColIndex; i < tmpColIndex; i++)
                {
                    LadNodes[mRowIndex, i].AddHLine();
                }
            }
        }

        /// <summary>删除某个位置的结点</summary>
        /// <param name="mRowIndex">指定的行</param>
        /// <param name="mColIndex">指定的列</param>
        /// <param name="IsDelVLine">是否删除竖线</param>
        public void DelLadNode(int mRowIndex, int mColIndex, bool IsDelVLine)
        {
            // Out-of-range cells are ignored without any error.
            if (!CheckRowColIndex(mRowIndex, mColIndex))
            {
                return;
            }
            //2012-07-25 修改比较指令恢复正确的状态
            if ((LadNodes[mRowIndex, mColIndex].IsLeftCompareLadNode()))
            {
                // Deleting either half of a compare instruction also clears its partner cell,
                // which is checked with CheckRowColIndex, so a compare half at the grid edge
                // clears only itself.
                if (CheckRowColIndex(mRowIndex, mColIndex + 1))
                {
                    LadNodes[mRowIndex, mColIndex + 1].SetNodeNull(IsDelVLine);
                }
            }
            else if (LadNodes[mRowIndex, mColIndex].IsRightCompareLadNode())
            {
                if (CheckRowColIndex(mRowIndex, mColIndex - 1))
                {
                    //处理综合设置时背景色  2010.11.11
                    EditConnectLine(mRowIndex, mColIndex, false, false);
                    LadNodes[mRowIndex, mColIndex - 1].SetNodeNull(IsDelVLine);
                }
            }
            // The target cell is always cleared last, passing IsDelVLine on to SetNodeNull as
            // given by the caller.
            LadNodes[mRowIndex, mColIndex].SetNodeNull(IsDelVLine);
        }

        /// <summary>编辑结点(在指定的结点上输入指令-行对象解析器调用)</summary>
        /// <param name="mRowIndex">指定的行</param>
        /// <param name="mColIndex">指定的列</param>
        /// <param name="List">指令内容</param>
        /// <returns></returns>
        public ErrCodeEnum EditLadNode(int mRowIndex, int mColIndex, string List)
        {
            ErrCodeEnum Result = ErrCodeEnum.OK;
            // Text typed into the right half of a compare pair is ignored and OK is returned. Row
            // and column are not range-checked in this method.
            if ((mColIndex != 0) && (LadNodes[mRowIndex, mColIndex - 1].IsLeftCompareLadNode()))
            {//左边一个为比较指令时
                return Result;
            }
            // The node parses the instruction text itself and supplies the error code that is
            // returned.
            Result = LadNodes[mRowIndex, mColIndex].EditLadNode(List);
            //2012-07-16 特殊指令另行处理
            if (LadNodes[mRowIndex, mColIndex].IsLeftCompareLadNode())
            {
                // A compare instruction takes two cells: in columns 0 to 10 it is copied into the
                // next column with its NodeType raised by one and no connection, replacing
                // whatever that cell held; in column 11 there is no room, so the node is marked as
                // an error.
                if (mColIndex != 11)
                {//比较指令放在非最后一列
                    LadNodes[mRowIndex, mColIndex + 1] = LadNodes[mRowIndex, mColIndex];
                    LadNodes[mRowIndex, mColIndex + 1].NodeType += 1;
                    LadNodes[mRowIndex, mColIndex + 1].ConnectLineType = ConnectLineTypeEnum.NONE;
                }
                else
                {
                    LadNodes[mRowIndex, mColIndex].SetLadNodeErr();
                }
            }
            return Result;
        }
        /// <summary>复制比较指令(向后复制)</summary>
        /// <param name="mRowIndex">本行的行号</param>
        /// <param name="mColIndex">本列的列号</param>
        /// <returns></returns>
        private bool CopyCompareNodeToRight(int mRowIndex, int mColIndex)
        {
            bool Result = false;
            if (CheckRowColIndex(mRowIndex, mColIndex) && (LadNodes[mRowIndex, mColIndex].IsCompareLadNode()))
            {
                // ColCount - 2 is 10, so only columns 0 to 9 qualify; a compare in column 10 or 11
                // is marked as an error instead of being copied.
                if (mColIndex < (ColCount - 2))//11－1用来存放结束标记(w等主要是防止下面的语句出现对象未初始化，如果为10，至少可以到11－1)
                {   //这边用来处理有两个比较指令重叠的情况，防止第二个比较指令被替换掉
                    // If the next cell already holds a node, that node is kept and the compare
                    // instruction is marked as an error rather than overwriting it.
                    if (LadNodes[mRowIndex, mColIndex + 1].IsExistLadNode())
                    {
                        LadNodes[mRowIndex, mColIndex].SetLadNodeErr();
                    }
                    else
                    {
                        LadNodes[mRowIndex, mColIndex + 1] = LadNodes[mRowIndex, mColIndex];
                        LadNodes[mRowIndex, mColIndex + 1].NodeType += 1;
                        LadNodes[mRowIndex, mColIndex + 1].ConnectLineType = ConnectLineTypeEnum.NONE;

                        Result = true;
                    }
                }
                else
                {
                    LadNodes[mRowIndex, mColIndex].SetLadNodeErr();
                }
            }
            return Result;
        }

        /// <summary>编辑横线(在指定下级添加横线)</summary>
        /// <remarks>下级新增的纵向横线与原来的纵向横线没有影响(一次完全被纵线包含，如上二下一，但横线可以延伸至与此指定结点同横线); 
        /// 如果有一部分相交(如在上二下一情况下添加上下二的横线)或同向(如在上二下一情况下添加上二)，与其相关的结点的纵向横线都会统一变化; 
        /// 只能在指令类型结点下面添加横向横线，其循环列数为指定列至最大可见层叠结点处</remarks>
        /// <param name="mRowIndex">指定的行</param>
        /// <param name="mColIndex">指定的列</param>
        /// <param name="IsHorizon">要编辑的横线方向(true-横向;false-纵向)</param>
        /// <param name="IsAdd">添加(true)or删除(false)</param>
        /// <returns></returns>
        public bool EditConnectLine(int mRowIndex, int mColIndex, bool IsHorizon, bool IsAdd)
        {
            bool Result = false;
            // A locked column in the row's head-node configuration refuses any edit, and false is
            // returned without marking the project as changed.
            if (thisPLC.thisLadFrm.LadExp.GetHeadNode(mRowIndex).Config.IsLock(mColIndex))
            {//锁定的行不允许编辑节点
                return Result;
            }
            // Right compare halves refuse line edits in the same way, also without marking the
            // project.
            if (LadNodes[mRowIndex, mColIndex].IsRightCompareLadNode())
            {//在右侧比较结点添加横线
                return Result;
            }
            if (IsHorizon)
            {//横向横线
                int ANodeCol = -1;//对应比较指令的列号
                // A left compare's partner cell at mColIndex + 1 receives the same horizontal
                // change as the cell itself.
                if (LadNodes[mRowIndex, mColIndex].IsLeftCompareLadNode())
                {
                    ANodeCol = mColIndex + 1;
                }
                else if (LadNodes[mRowIndex, mColIndex].IsRightCompareLadNode())
                {
                    ANodeCol = mColIndex - 1;
                }
                // Column 11 is never given or stripped of a horizontal line, yet the call still
                // reports success and marks the project.
                if (mColIndex < (ColCount - 1))
                {
                    if (IsAdd)
                    {
                        LadNodes[mRowIndex, mColIndex].AddHLine();
                        if (ANodeCol != -1)
                        {//比较指令的结点也应该加线
                            LadNodes[mRowIndex, ANodeCol].AddHLine();
                        }
                    }
                    else
                    {
                        // Removing a horizontal line clears the whole cell together with its
                        // vertical lines, not just the line.
                        LadNodes[mRowIndex, mColIndex].SetNodeNull(true);
                        if (ANodeCol != -1)
                        {//比较指令的结点也应该删除
                            LadNodes[mRowIndex, ANodeCol].SetNodeNull(true);
                        }
                    }
                }
                Result = true;
            }
            else
            {//纵向横线(只能在竖线及以下的结点处添加/删除，以当前行的横线(ConnectLineType)为准)
                // A vertical segment joins this cell to the cell below. This cell gains DOWN (NONE
                // becomes DOWN, UP becomes BOTH) and the cell below gains UP (NONE becomes UP,
                // DOWN becomes BOTH); cells already in those states are left as they are, and
                // column 0 never takes a new segment.
                if (IsAdd)
                {
                    //2012-07-25 只设置传入行加一条线，同时更改未加的连接符以及相应行的已加连接符
                    if (!(LadNodes[mRowIndex, mColIndex].IsRightCompareLadNode()) && mColIndex > 0)
                    {   /* 不在比较结点的右边且不在第一列 */
                        if (LadNodes[mRowIndex, mColIndex].ConnectLineType == ConnectLineTypeEnum.NONE)
                        {   /* 下：无变有 */
                            LadNodes[mRowIndex, mColIndex].ConnectLineType = ConnectLineTypeEnum.DOWN;
                        }
                        else if (LadNodes[mRowIndex, mColIndex].ConnectLineType == ConnectLineTypeEnum.UP)
                        {   /* 上：无变有 */
                            LadNodes[mRowIndex, mColIndex].ConnectLineType = ConnectLineTypeEnum.BOTH;
                        }
                        // The row below is changed only when it is a used row; on the last row
                        // only this cell changes.
                        if (CheckRowColIndex(mRowIndex + 1, mColIndex))
                        {   //对应行为上一步处理的相反
                            if (LadNodes[mRowIndex + 1, mColIndex].ConnectLineType == ConnectLineTypeEnum.NONE)
                            {
                                LadNodes[mRowIndex + 1, mColIndex].ConnectLineType = ConnectLineTypeEnum.UP;
                            }
                            else if (LadNodes[mRowIndex + 1, mColIndex].ConnectLineType == ConnectLineTypeEnum.DOWN)
                            {
                                LadNodes[mRowIndex + 1, mColIndex].ConnectLineType = ConnectLineTypeEnum.BOTH;
                            }
                        }
                    }
                }
                else
                {   //删除竖线，只要该行有全部删掉，对应行也要删掉(需要检测当前行的连接属性)
                    // Removal mirrors adding: this cell drops DOWN (DOWN becomes NONE, BOTH
                    // becomes UP) and the cell below drops UP (BOTH becomes DOWN, UP becomes
                    // NONE). This path has no column-0 restriction.
                    if (LadNodes[mRowIndex, mColIndex].ConnectLineType == ConnectLineTypeEnum.DOWN)
                    {
                        LadNodes[mRowIndex, mColIndex].ConnectLineType = ConnectLineTypeEnum.NONE;
                    }
                    else if (LadNodes[mRowIndex, mColIndex].ConnectLineType == ConnectLineTypeEnum.BOTH)
                    {
                        LadNodes[mRowIndex, mColIndex].ConnectLineType = ConnectLineTypeEnum.UP;
                    }
                    if (CheckRowColIndex(mRowIndex + 1, mColIndex))
                    {
                        if (LadNodes[mRowIndex + 1, mColIndex].ConnectLineType == ConnectLineTypeEnum.BOTH)
                        {
                            LadNodes[mRowIndex + 1, mColIndex].ConnectLineType = ConnectLineTypeEnum.DOWN;
                        }
                        else if (LadNodes[mRowIndex + 1, mColIndex].ConnectLineType == ConnectLineTypeEnum.UP)
                        {
                            LadNodes[mRowIndex + 1, mColIndex].ConnectLineType = ConnectLineTypeEnum.NONE;

                        }
                    }
                }
                Result = true;
            }
            // Every edit that passes the lock and compare checks marks the program as changed;
            // this method records no undo step itself.
            XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
            return Result;
        }
        /// <summary>将某个节点移到一行中最后一个可见的结点后面(如果第10列有值，则不进行此项操作，已经new ReUndo.NewChange();一次了)</summary>
        /// <remarks>对于LD ANI,取消掉ANI一指令，则会将ANI一设置为LD ANI，从最后面开始一步一步的移动(80列之前)
        ///          对于LS,标识类型结点在自身结点与标识结点都取消掉后，也会先移动到最后一列，并最终都会设置到0行</remarks>
        /// <param name="mRowIndex">需要移动结点的行</param>
        /// <param name="mColIndex">需要移动结点的列</param>
        public bool MoveOutNodeToEnd(int mRowIndex, int mColIndex)
        {
            if (!CheckRowColIndex(mRowIndex, mColIndex))
            {   //行列范围检测
                return false;
            }
            int i;
            bool Changed = false;
            NodeTypeEnum tmpNodeType = LadNodes[mRowIndex, mColIndex].NodeType;
            //2012-07-21 MC指令与结束标志结点及行首结点除外
            if (LadNodes[mRowIndex, mColIndex].NodeInfo == 0)
            {
                switch (tmpNodeType)
                {
                    case NodeTypeEnum.ND_OUT_Inst:
                    case NodeTypeEnum.ND_OUTD_Inst:
                    case NodeTypeEnum.ND_INV_Inst:
                    case NodeTypeEnum.ND_LF_Inst:
                    case NodeTypeEnum.ND_MCR_Inst:
                    case NodeTypeEnum.ND_GROUP_Inst:
                    case NodeTypeEnum.ND_RST2_Inst:
                    case NodeTypeEnum.ND_RSTD_Inst:
                    case NodeTypeEnum.ND_ZRST_Inst:
                    case NodeTypeEnum.ND_SET_Inst:
                    case NodeTypeEnum.ND_SETD_Inst:
                        // Any node to the right of the output blocks the move, and the output node
                        // is marked as an error.
                        for (i = mColIndex + 1; i < Lad.DefaultColCount; i++)
                        {   //原结点向后检测，如果遇到有结点则提示有错无法移动
                            if (LadNodes[mRowIndex, i].IsExistLadNode())
                            {   //Bug166  程序区-LD M304，删除M304、M式指令不显示  2016.10.28
                                LadNodes[mRowIndex, mColIndex].SetLadNodeErr();//本指令类型结点设置出错
                                break;
                            }
                        }
                        //L不管LD-L，则使能强制设置为OFF，输出线圈将无法导通
                        //LDF不管LD-LDF，则侦测强制设置为OFF，侦测前沿脉冲无效
                        //MCR不管MCS，则MCR指令不执行
                        if (LadNodes[mRowIndex, mColIndex].NodeInfo == 0)
                        {//只记录第一个Char的状态
                            // The node is copied before its cell is cleared and takes over column
                            // 11's connection, so the end column keeps its vertical lines. Its old
                            // cell is cleared with false, as passed to SetNodeNull.
                            LadNode tmpNode = LadNodes[mRowIndex, mColIndex];
                            //为了处理出错在显示指令之前结点类型会转为ko_不正常，应将原结点的结点类型属性赋值给tmpNode
                            tmpNode.ConnectLineType = LadNodes[mRowIndex, 11].ConnectLineType;
                            LadNodes[mRowIndex, mColIndex].SetNodeNull(false);
                            // With no vertical connection at column 11, cells from column 10
                            // leftward whose NodeType is below ND_MulLine become ND_LIN, stopping
                            // after the first one that has a connection. Example: if columns 4 to
                            // 10 are below ND_MulLine after the clear and column 3 holds a
                            // contact, columns 10 down to 4 become lines.
                            if (tmpNode.ConnectLineType == ConnectLineTypeEnum.NONE)
                            {
                                for (i = 10; (i >= 0) && (LadNodes[mRowIndex, i].NodeType < NodeTypeEnum.ND_MulLine); i--)
                                {
                                    LadNodes[mRowIndex, i].NodeType = NodeTypeEnum.ND_LIN;
                                    if (LadNodes[mRowIndex, i].ConnectLineType != ConnectLineTypeEnum.NONE)
                                    {
                                        break;
                                    }
                                }
                            }
                            // Column 11 receives the node, replacing whatever it held.
                            LadNodes[mRowIndex, 11] = tmpNode;
                            Changed = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            return Changed;
        }
        /// <summary>删除LadNodes中最后一行</summary>
        /// <remarks>仅限于编辑模式中的LadNodes数据</remarks>
        /// <returns></returns>
        public bool DelRow()
        {
            // The decrement goes through the RowCount setter, so when the capacity is kept the
            // last row's cells are emptied; only going below zero throws, and in that case false
            // is returned.
            try
            {
                RowCount--;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #region 与LadExpand或IL相关
        /// <summary>梯形图行高</summary>
        public int DGRowHeight = DefaultDGRowHeight;
        /// <summary>指令行的结点步数、行总步数的栈内存，方便查找时修改和调用</summary>
        public List<RowSteps> LadNodesStep = new List<RowSteps>();
        #endregion
        #region 构造函数
        /// <summary>用于指定初始化的指令行长度与列长度相同，列长度固定为 <see cref="DefaultColCount"/> </summary>
        /// <param name="mRowCount">用于存储数据的数组里的总行数</param>
        public Lad(int mRowCount)
        {
            // Storage gets at least DefaultArrRowCount rows, with the used count equal to the
            // argument. Example: Lad(10) gives a capacity of 1000 and 10 rows. No grid is bound
            // yet, so DG stays null until InitDataGridView.
            ReNewLadRows(mRowCount);//LadNodes最后一行被设置成END行
            DataExtend = new LadDataExtend(this);
        }
        /// <summary>指定初始化的指令行长度、行数与列长度相同(列长度固定为 <see cref="DefaultColCount"/> ),默认初始化参数，RowsCount＝DefaultArrRowCount</summary>
        /// <param name="mArrRows">用于存储数据的数组里的总行数</param>
        /// <param name="mLadRows">当前程序中梯形图指令行的总行数</param>
        public Lad(int mArrRows, int mLadRows)
        {
            // Storage is sized for mArrRows, then the setter cuts the used count down. Example:
            // (1000, 20) keeps a capacity of 1000 with 20 rows; (3000, 20) leaves more than 1000
            // rows spare, so the array is reallocated to 520 rows.
            ReNewLadRows(mArrRows);
            RowCount = mLadRows;
            DataExtend = new LadDataExtend(this);
        }
        #endregion

        #region 索引器属性
        /// <summary>PLC结点矩阵的索引器(索引从0开始)</summary>
        /// <param name="RowIndex">行索引</param>
        /// <param name="ColIndex">列索引</param>
        /// <returns>返回指定行列位置的PLC指令矩阵结点</returns>
        public  LadNode this[int RowIndex, int ColIndex]
        {
            get
            {
                // Bounds follow the used row count, not the capacity, so rows between RowCount and
                // Capacity can't be reached through the indexer, though the public LadNodes array
                // still exposes them.
                if (!CheckRowColIndex(RowIndex, ColIndex))
                {
                    throw new IndexOutOfRangeException("RowIndex=" + RowIndex.ToString() + ",ColIndex=" + ColIndex.ToString());
                }

                return LadNodes[RowIndex, ColIndex];
            }
            set
            {
                if (!CheckRowColIndex(RowIndex, ColIndex))
                {
                    throw new IndexOutOfRangeException("RowIndex=" + RowIndex.ToString() + ",ColIndex=" + ColIndex.ToString());
                }
                LadNodes[RowIndex, ColIndex] = value;

            }
        }

        /// <summary>检测行列索引有无越界</summary>
        /// <param name="mRowIndex">行索引</param>
        /// <param name="mColIndex">列索引</param>
        /// <returns>有效返回true;违规返回false</returns>
        private bool CheckRowColIndex(int mRowIndex, int mColIndex)
        {
            // Rows are checked against _RowCount and columns against the twelve fixed columns;
            // every guarded method here relies on this test.
            return ((mRowIndex >= 0) && (mRowIndex < _RowCount) && (mColIndex >= 0) && (mColIndex < Lad.DefaultColCount));
        }
        /// <summary>检测行列索引有无越界</summary>
        /// <param name="mColIndex">列索引</param>
        /// <returns>有效返回true;违规返回false</returns>
        private bool CheckColIndex(int mColIndex)
        {
            return ((mColIndex >= 0) && (mColIndex < Lad.DefaultColCount));
        }
        /// <summary>检测行列索引有无越界</summary>
        /// <param name="mRowIndex">行索引</param>
        /// <returns>有效返回true;违规返回false</returns>
        private bool CheckRowIndex(int mRowIndex)
        {
            return ((mRowIndex >= 0) && (mRowIndex < _RowCount));
        }
        #endregion

        #region 编辑菜单
        public void ResizeDGHeight(int c)
        {
            if (thisPLC.thisLadFrm != null)
            {//否则在14.0.2.3(为了切换PLC)的版本中会导致问题;并且无调焦又无调用调焦时，ThisLadFrm像素问题会导致左、右按键切换程序出错
                // The font zoom is the effective height divided by 50, the default row height.
                // Example: a height of 50 gives 1.0, and 0.5 with comments shown.
                int _DGRowHeight = thisPLC.thisLadFrm.Draw.IsShowComment ? DGRowHeight / 2:DGRowHeight;
                 thisPLC.thisLadFrm.Draw.ZoomIn_OutFontSize(_DGRowHeight / 50.0);
            }
            // RowTemplate only affects rows created after this point; rows that already exist keep
            // their height.
            DG.RowTemplate.Height = DGRowHeight;
            DG.Refresh();
        }

        /// <summary>删除一个超矩形框中的所有梯形图单元格中的内容</summary>
        /// <remarks>如果选择框中包含比较节点，处理时应特别考虑，会自动选中对应的所有节点</remarks>
        public void DeleteMultiNodes()
        {
            // StepRow starts at RowCount and drops to the smallest selected row, so step totals
            // are rebuilt only from the topmost row touched.
            int StepRow = RowCount;//第一个不为空的行
            DataGridViewCell[] SCell = new DataGridViewCell[DG.SelectedCells.Count];
            DG.SelectedCells.CopyTo(SCell, 0);
            Point[] points = new Point[SCell.Length];
            for (int i = 0; i < SCell.Length; i++)
            {
                // Points are stored as (column, row), so X is the column and Y is the row
                // throughout this method.
                points[i] = new Point(SCell[i].ColumnIndex, SCell[i].RowIndex);
            }
            // When the lock check fails, the user is asked first: Cancel aborts with nothing
            // deleted; otherwise each point is replaced by every node LadExp returns for it within
            // an SBlock expansion, or kept alone if there are none.
            if (!thisPLC.thisLadFrm.LadExp.CheckEditLockValid(points, true))
            {//到指定的行列检测哪些节点不允许删除，并提示
                if (Utility.ShowAskMsg(LangLad.DeleteHint) == DialogResult.Cancel)
                {//取消删除
                    return;
                }
                //RowColsArr中保存了所有需要删除的位置，此处为了更改后能继续使用此数组
                // Bug12 程序区-未知标识几个结点（添加行时）   2011.02.14
                List<Point> lstCell = new List<Point>();
                Array.ForEach(points, (point) =>
                {
                    // Points already gathered are skipped, because related cells in the same
                    // column can turn up more than once.
                    if (lstCell.IndexOf(point) == -1)
                    {//检测节点时，相同列关联节点也会有重复
                        List<Point> lstNode = thisPLC.thisLadFrm.LadExp.GetAllNodes(point,
                            (LadExpand.ExpandNode en) => { return en.ExpandType.Equals(LadExpand.ExpandTypeEnum.SBlock); });
                        if (lstNode.Count == 0)
                        {
                            lstNode.Add(point);
                        }
                        lstCell.AddRange(lstNode);
                    }
                });
                points = lstCell.ToArray();
            }
            //此处已经包含了比较结点关联的情况，但无需进行复制，因为是要删除
            for (int i = 0; i < points.Length; i++)//上面判断了是否比较节点，此处依次删除，但不更新行连接符
            {
                // DelLadNode takes row then column, hence Y before X; vertical lines are removed
                // together with the nodes.
                DelLadNode(points[i].Y, points[i].X, true);
                if (StepRow > points[i].Y)//防止从底部向上面选中的情况
                {
                    StepRow = points[i].Y;
                }
            }
            // With an empty selection StepRow is still RowCount, so the rebuild only pads or trims
            // the step list and walks no rows.
            UpdateLadNodesAccSteps(StepRow, false);//从第一个不为空的行向下更新总步数
            // An undo step and the changed flag are recorded only when at least one cell was
            // deleted.
            if (points.Length > 0)//保存Undo
            {
                thisPLC.thisLadFrm.ReUndo.NewChange();
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit , true);
            }
        }

        /// <summary>用户选择了梯形图全局结点进行复制</summary>
        /// <remarks> 复制只是将信息存起，不做实际存储操作
        /// 而粘贴或剪切由调用者的函数处理;
        /// 内存中的格式:行->列->Copy左侧比较节点->Copy右侧比较节点(右侧比较结点默认自动填入，不占用一个字节，内存中不用保存，只有选过右侧比较结点)
        /// 内存比想像要大的原因是一个结点的符号最多只要39个字节，但非常用的指令都要占用140多个长度，这样可以避免频繁的重新分配
        /// </remarks>
        /// <returns>Copy剪切板失败，返回false;
        /// Copy成功，也可能复制的结点与原结点信息不一致而变成了标注信息，返回true,此时的Err_Num有值
        /// </returns>
        public ErrCodeEnum CopyMultiNodes()
        {
            return Copy_CutMultiNodes(true);
        }

        /// <summary>裁剪选中的矩形区域</summary>
        /// <returns></returns>
        public ErrCodeEnum CutMultiNodes()
        {
            return Copy_CutMultiNodes(false);
        }

        /// <summary>复制或裁剪梯形图操作的通用函数</summary>
        /// <param name="Copy_Cut">复制真，裁剪假</param>
        /// <returns>状态</returns>
        private ErrCodeEnum Copy_CutMultiNodes(bool Copy_Cut)
        {
            #region 局部变量
            List<CopyLadNode> CopyArr = new List<CopyLadNode>();
            ErrCodeEnum Err_Num = ErrCodeEnum.OK;
            // StartRow and StartCol start at their largest values and end at the selection's
            // top-left corner; each copied node stores its offset from it. Example: cells at row 5
            // column 3 and row 6 column 4 are stored at offsets (0,0) and (1,1).
            int StartRow = RowCount;
            int StartCol = ColCount;
            CopyLadNode tmpCopyNode = new CopyLadNode();
            tmpCopyNode.Node.InitLadNode();
            int i;
            #endregion

            DataGridViewCell[] SCell = new DataGridViewCell[DG.SelectedCells.Count];
            DG.SelectedCells.CopyTo(SCell, 0);
            // A lock failure aborts before anything is copied or cut, and App_Copy is returned.
            if (!thisPLC.thisLadFrm.LadExp.CheckEditLockValid(SCell, true))
            {//检测哪些节点不允许编辑，并提示
                return ErrCodeEnum.App_Copy;
            }

            //2013-06-15 解决复制后没有按复制的相对位置粘贴
            for (i = 0; i < SCell.Length; i++)
            {
                if (StartRow > SCell[i].RowIndex)
                {   //因为是选择框，所以左上角是横、纵行走的最小值
                    StartRow = SCell[i].RowIndex;
                }
                if (StartCol > SCell[i].ColumnIndex)
                {
                    StartCol = SCell[i].ColumnIndex;
                }
            }
            for (i = 0; i < SCell.Length; i++)//从此语句开始正式的Copy或是Cut
            {
                tmpCopyNode.Node = LadNodes[SCell[i].RowIndex, SCell[i].ColumnIndex];
                // A compare half whose partner cell is not also selected is marked as an error in
                // the copy, and the result becomes App_Copy, which keeps the clipboard from being
                // written.
                if (tmpCopyNode.Node.IsLeftCompareLadNode() && !DG[SCell[i].ColumnIndex + 1, SCell[i].RowIndex].Selected
                    || tmpCopyNode.Node.IsRightCompareLadNode() && !DG[SCell[i].ColumnIndex - 1, SCell[i].RowIndex].Selected)
                {   //复制的比较结点数据缺失，无法正确复制(与Cut相反，如果是直接进行Del就可以了)
                    tmpCopyNode.Node.SetLadNodeErr();
                    Err_Num = ErrCodeEnum.App_Copy;
                }
                tmpCopyNode.RowIndex = SCell[i].RowIndex - StartRow;
                tmpCopyNode.ColIndex = SCell[i].ColumnIndex - StartCol;
                
                CopyArr.Add(tmpCopyNode);
                
                // Cut clears each cell and removes its vertical line even when a compare half was
                // incomplete; only the clipboard write depends on Err_Num.
                if (!Copy_Cut)
                {//Cut
                    //每个循环做:1:先Del选择到的结点 2:编辑更新此结点左侧的连接线(4,5,6,7,8,其中124为固定的删除竖线，356为纵向比较结点；7为左侧比较结点；8为右侧比较结点)
                    //以上是直接进行此操作的，使用del操作会会将左侧比较节点修改为错误指令类型(使用32的DelRow不会出现修改状态问题，因为是扩大了范围)，CopyArr此时已经获取到左右比较节点的信息，无需再检测关联问题
                    LadNodes[SCell[i].RowIndex, SCell[i].ColumnIndex].SetNodeNull(true);
                    EditConnectLine(SCell[i].RowIndex, SCell[i].ColumnIndex, false, false);
                }
            }
            // Steps are rebuilt from the top selected row for a plain copy as well as for a cut.
            UpdateLadNodesAccSteps(StartRow, false);//处理累计的步数(从第一个结点不为有效结点的行向后更新)
            // Only a cut that touched at least one cell records an undo step and marks the project
            // as changed.
            if ((SCell.Length > 0) && (!Copy_Cut))
            {//处理Undo
                thisPLC.thisLadFrm.ReUndo.NewChange();
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
            }
            if (Err_Num == ErrCodeEnum.OK)
            {//复制剪切板(构造单次复制粘贴的所有内容)
                // A copy goes to the clipboard: Mono keeps the list itself there, not a serialized
                // image, and the list is cleared next.
                Clipboard.SetData("CopyLadNode", new List<CopyLadNode>(CopyArr));//此步骤是为了处理多个复制
                CopyArr.Clear();
            }
            return Err_Num;
        }

        /// <summary>梯形图模式下的粘贴操作(又有类似于插入结点，右键插入可以为单换行)</summary>
        /// <param name="mRowIndex">本行的行号</param>
        /// <param name="mColIndex">本列的列号</param>
        /// <returns>返回错误类型</returns>
        public ErrCodeEnum PasteMultiNodes(int mRowIndex, int mColIndex)
        {
            List<CopyLadNode> CopyArr = new List<CopyLadNode>();
            ErrCodeEnum Err_Num = ErrCodeEnum.OK;
            //剪切板没有对象
            if (Clipboard.ContainsData("CopyLadNode"))
            {
                // Anything stored under this format that is not a List<CopyLadNode> yields null;
                // that logs PasteErr and returns OK with nothing pasted.
                CopyArr = Clipboard.GetData("CopyLadNode") as List<CopyLadNode>;//List<LadNode>类型
                if (CopyArr == null)
                {
                    Utility.AddMsg(LangLad.PasteErr);
                    return ErrCodeEnum.OK;
                }
                // Mono hands back the clipboard's own list, which is sorted and cleared below.
                CopyArr = new List<CopyLadNode>(CopyArr);
            }
            else
            {
                // An empty clipboard also returns OK and changes nothing.
                return ErrCodeEnum.OK;
            }
            // 需要对CopyLadNodeList数据进行UpdateNodeType()。否则按NodeType排序不准。


            for (int k = 0; k < CopyArr.Count; k++)
            {
                // Each entry is read into a local, updated and stored back, so the list itself
                // holds the updated value.
                CopyLadNode tcln = CopyArr[k];
                tcln.UpdateNode();
                CopyArr[k] = tcln;
            }

            CopyArr.Sort(CopyLadNode.Compare);

            #region 预先根据SenceGlobal进行插入
            // In insert mode, blank rows are inserted at mRowIndex first, as many as the last
            // entry's row offset minus the first entry's plus one. Example: offsets 0 and 2 insert
            // three rows.
            if (AppConfig.IsInsertMode == 1)
            {
                InsertRows(mRowIndex, CopyArr[CopyArr.Count - 1].RowIndex - CopyArr[0].RowIndex + 1);
            }
            #endregion

            //Bug457  2014.07.08
            Point[] SCell = new Point[CopyArr.Count];
            for (int k = 0; k < CopyArr.Count; k++)        //从此语句开始正式的粘贴操作
            {
                CopyLadNode ttmpCopyNode = CopyArr[k];
                SCell[k].Y = mRowIndex + ttmpCopyNode.RowIndex;
                SCell[k].X = mColIndex + ttmpCopyNode.ColIndex;
            }
            // A lock failure returns App_Paste before any cell is written; rows inserted in insert
            // mode stay inserted.
            if (!thisPLC.thisLadFrm.LadExp.CheckEditLockValid(SCell, true))
            {//检测哪些节点不允许编辑，并提示
                return ErrCodeEnum.App_Paste;
            }

            int tmpRowIndex, tmpColIndex;
            try
            {
                for (int k = 0; k < CopyArr.Count; k++)
                {
                    CopyLadNode tmpCopy = CopyArr[k];
                    tmpRowIndex = mRowIndex + tmpCopy.RowIndex;
                    tmpColIndex = mColIndex + tmpCopy.ColIndex;
                    //假设此时处于最后一行，而复制过来的第一行插入时调用InsertRows(与LS相同的处理方法)，会变为倒数第二行再向后移(底下的线消失)，不正确的显示会导致此步检测到
                    //行数过多时当前行会在新的行的后面添加线，如果此处没有增加一行则会导致程序异常终止
                    if (!CheckRowIndex(tmpRowIndex + 1))
                    {
                        RowCount = tmpRowIndex + 2;//设置RowCount会自动判断是否需要增加很大容量的行数
                    }
                    // Cells falling right of column 11 are dropped and the result becomes
                    // App_Paste; cells placed before them stay written.
                    if (CheckColIndex(tmpColIndex))
                    {
                        LadNodes[tmpRowIndex, tmpColIndex] = tmpCopy.Node;
                        MoveOutNodeToEnd(tmpRowIndex, tmpColIndex);                 //处理比较指令、层叠指令、横线超过10列(必须在显示之后，因为横向横线的粘贴只更新颜色列表，保证粘贴的正确性而不会伤及其他结点)
                        MoveLabel_CommentNodeToFirst(tmpRowIndex, tmpColIndex);     //处理标注(注释&标号&横线)后面还有结点(必须在显示之后，因为横向横线的粘贴只更新颜色列表，保证粘贴的正确性而不会伤及其他结点)
                    }
                    else
                    {
                        Err_Num = ErrCodeEnum.App_Paste;
                    }
                }
            }
            catch (Exception )
            {
                return ErrCodeEnum.RowCountMax;
            }

            //由于需要插入行，好多Dll处理不能放在前面，Dll程序需修行同行处理
            if (Err_Num != ErrCodeEnum.App_Paste)
            {   //更新行连接符(竖向横向)，不影响刚刚复制过来的
                for (int k = 0; k < CopyArr.Count; k++)
                {
                    CopyLadNode tmpCopy = CopyArr[k];
                    tmpRowIndex = mRowIndex + tmpCopy.RowIndex;
                    tmpColIndex = mColIndex + tmpCopy.ColIndex;
                    bool Up = false, Down = false;
                    if ((tmpRowIndex > 0))
                    {
                        if (LadNodes[tmpRowIndex - 1, tmpColIndex].ConnectLineType == ConnectLineTypeEnum.BOTH
                            || LadNodes[tmpRowIndex - 1, tmpColIndex].ConnectLineType == ConnectLineTypeEnum.DOWN)
                        {
                            Up = true;
                        }
                    }
                    if (tmpRowIndex < (RowCount - 1))
                    {
                        if (LadNodes[tmpRowIndex + 1, tmpColIndex].ConnectLineType == ConnectLineTypeEnum.BOTH
                            || LadNodes[tmpRowIndex + 1, tmpColIndex].ConnectLineType == ConnectLineTypeEnum.UP)
                        {
                            Down = true;
                        }
                    }
                    if ((Up) && (Down != false))
                    {
                        LadNodes[tmpRowIndex, tmpColIndex].ConnectLineType = ConnectLineTypeEnum.BOTH;
                    }
                    else if (Up)
                    {
                        LadNodes[tmpRowIndex, tmpColIndex].ConnectLineType = ConnectLineTypeEnum.UP;
                    }
                    else if (Down)
                    {
                        LadNodes[tmpRowIndex, tmpColIndex].ConnectLineType = ConnectLineTypeEnum.DOWN;
                    }
                    else
                    {
                        LadNodes[tmpRowIndex, tmpColIndex].ConnectLineType = ConnectLineTypeEnum.NONE;
                    }
                }
            }
            // Steps are rebuilt from the paste row, an undo step recorded and the project marked
            // whenever the clipboard held entries, even when App_Paste is returned.
            if (CopyArr.Count > 0)
            {   //更新步数，并保存Undo
                UpdateLadNodesAccSteps(mRowIndex, false);
                thisPLC.thisLadFrm.ReUndo.NewChange();
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
                CopyArr.Clear();
            }
            return Err_Num;
        }
        #endregion

        /// <summary>检查梯形图所有单元格中的异常并返回异常信息</summary>
        /// <param name="ErrArr">异常信息Arr</param>
        /// <returns></returns>
        public ErrCodeEnum CheckAllNodesErr(List<ErrLadNodeInfo> ErrArr)
        {
            // Nodes above ND_MulLine are parsed again from their own instruction text through
            // EditLadNode before NodeInfo is read. Every cell with a nonzero NodeInfo, line cells
            // included, is then appended to ErrArr with its row and column; ErrArr is not cleared
            // first.
            ErrCodeEnum Result = ErrCodeEnum.OK;
            ErrLadNodeInfo Info;
            for (int i = 0; i < _RowCount; i++)
            {
                for (int j = 0; j < Lad.DefaultColCount; j++)
                {
                    if (LadNodes[i, j].NodeType > NodeTypeEnum.ND_MulLine)
                    {//只检查结点类型大于MulLine的非连接线结点
                        EditLadNode(i, j, LadNodes[i, j].GetStrInstList());//重新编辑指令，原来的结点NodeType会被重设置，这样主要是为了应对调用函数从正确的梯形图到指令表再立即转换回来时早期版本不会出错(如1.0.1.11及上面说到的首条第二个结点为标号时)   2012.05.22
                    }

                    if (LadNodes[i, j].NodeInfo != 0)
                    {
                        Info.RowIndex = i;
                        Info.ColIndex = j;
                        Info.Err = LadNodes[i, j].NodeInfo;
                        ErrArr.Add(Info);
                        Result = ErrCodeEnum.AllLadNodesCheck;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// 根据LadExpand的扩展类型型检查梯形图。
        /// 先根据结点的信息检查，结点信息上有错，就不要再往下判断扩展类型
        /// 如果IsCheckSBlock为True，则根据执行块类型的限制，检查PLC里所有的指令。
        /// 对于SBlock的执行条件来说，是否允许使用该指令。
        /// 对于Main的执行条件来说，是否允许使用该指令。
        /// 换一个SBlock就应该再检查一次，两个执行块之间的指令限制会有不同。
        /// </summary>
        /// <param name="IsCheckSBlock"></param>
        /// <returns></returns>
        public ErrCodeEnum CheckAllNodeIsPermit(bool IsCheckSBlock,out string ErrInfo)
        {
            // The check stops at the first node the DLL rejects for the chosen block kind and
            // returns it prefixed with its row, column and instruction text, tabs turned to
            // spaces. On success ErrInfo holds whatever the last DLL check wrote, or an empty
            // string if no node was checked.
            ErrInfo = "";
            DllFunc.CheckInstCondition SorM;

            if (IsCheckSBlock)
            {
                SorM = DllFunc.CheckInstCondition.SBlock;
            }
            else
            {
                SorM = DllFunc.CheckInstCondition.Main;
            }

            for (int i = 0; i < _RowCount; i++)
            {
                for (int j = 0; j < Lad.DefaultColCount; j++)
                {
                    if (LadNodes[i, j].NodeType > NodeTypeEnum.ND_MulLine)
                    {//只检查结点类型大于MulLine的非连接线结点
                        if (!DllFunc.CheckInstIsPermit(LadNodes[i, j].GetStrInstList(), SorM, out ErrInfo))
                        {
                            ErrInfo = String.Format("Row:{0},Col:{1}:{2}\r\n{3}", i, j, LadNodes[i, j].GetStrInstList().Replace("\t", " "), ErrInfo);
                            return ErrCodeEnum.AllLadNodesCheck;
                        }
                    }
                }
            }
            return ErrCodeEnum.OK;
        }
        /// <summary>
        /// 从梯形图转换到指令表，在转的过程中检测梯形图的合法性。
        /// </summary>
        /// <param name="mInstList"></param>
        /// <param name="ErrArr"></param>
        /// <returns></returns>
        public bool LadToInstList(InstList mInstList, List<ErrLadNodeInfo> ErrArr)
        {
            if (CheckAllNodesErr(ErrArr) != ErrCodeEnum.OK)
            {//未在执行写指令表操作之前检测梯形图所有单元是否有错如果检测有错调用DLL 时程序会Crash
                return false;    //2014.05.29
            }
            // The sequence blocks' lines are adjusted before the DLL reads LadNodes.
            thisPLC.SequenceBlocks.AdjustLine();
            int ReturnResult;
            ErrLadNodeInfo ErrLNI = new ErrLadNodeInfo();
            try
            {
                // translist writes the instruction list to a temporary file and returns -1 on
                // failure together with an error code and the failing cell. A code of OK alongside
                // -1 is reported as App_File_Folder, because the DLL reported no ladder error.
                if (DllFunc.translist(Utility.Path_TmpInstFile, LadNodes, _RowCount, out ReturnResult, out ErrLNI.RowIndex, out ErrLNI.ColIndex) == -1)
                {
                    if (ReturnResult == (ushort)ErrCodeEnum.OK)
                    {
                        ErrLNI.Err = ErrCodeEnum.App_File_Folder;
                    }
                    else
                    {
                        ErrLNI.Err = (ErrCodeEnum)ReturnResult;
                    }

                    ErrArr.Add(ErrLNI);
                    return false;
                }
                // On success the temporary file is read with the system default encoding into the
                // instruction list text box.
                mInstList.txtInstList.Text = File.ReadAllText(Utility.Path_TmpInstFile, Encoding.Default);
                return true;
            }
            catch (Exception ErrMsg)
            {
                // Exceptions are shown to the user and false is returned, with nothing added to
                // ErrArr.
                Utility.ShowErrMsg(ErrMsg.Message);
                return false;
            }


        }
        /// <summary>
        /// 在指定的行列处插入一个单元格。
        /// 该行内如果有超出10列的单元格，则以10列为基准以后的单元格才向后移动
        /// 用于插入单个结点的粘贴
        /// 编辑菜单，插入单元格功能就是使用此函数。
        /// </summary>
        /// <param name="mRowIndex"></param>
        /// <param name="mColIndex"></param>
        /// <returns></returns>
        public bool InsertOneNode(int mRowIndex, int mColIndex)
        {
            #region 局部变量
            int i;
            #endregion

            //原有符号向后移(一个显示数据空行和没有首尾行符的结点)
            //从该行开始向后移，如果有横线，在首尾都要有37,没有则44c，不同的关联是：首，更新横线数组37；中，都不需考虑；尾，44c
            int k = 10;//除了10，6等于倒数第二列(ColIndex列号不能超过9，否则会越界，因为往9列的后面添加东西，我们固定在第10列将state设置为0或255)
            // Selecting the right half of a compare pair inserts before its left half, so the pair
            // moves together.
            if (LadNodes[mRowIndex, mColIndex].IsRightCompareLadNode())
            {//选中了右侧比较节点(向左位移)
                mColIndex--;
            }
            // The scan walks left from column 10 past occupied cells to find the first free one.
            // It returns false with no change when every cell from mColIndex + 1 to 10 holds a
            // node.
            while (LadNodes[mRowIndex, k].IsExistLadNode())//当前结点有显示数据时总会向前循环查找开始处
            {//如果最后一个有结点则向前后退，直到没有符号的结点
                if (k == (mColIndex + 1))
                {
                    return false;
                }
                k--;
            }
            // Cells from mColIndex up to the free cell shift right by one. Example: mColIndex 3
            // with column 7 free moves columns 3 to 6 into 4 to 7.
            for (i = k; i > mColIndex; i--)//更新结点类型数组，stephead，style等不需处理(切换行时本身就要重选行)
            {//关联左侧比较结点时，要考虑对象为空的情况，此时如果选择了一个结点，优先考虑右比较结点
                LadNodes[mRowIndex, i] = LadNodes[mRowIndex, i - 1];
            }
            LadNodes[mRowIndex, mColIndex].SetNodeNull(true);//因为上一步是赋值，显示数据并未清除，清除前一个结点显示
            // The vacated cell loses its vertical line and then gains a horizontal one, so the gap
            // becomes a line cell.
            EditConnectLine(mRowIndex, mColIndex, false, false);//删除纵线
            EditConnectLine(mRowIndex, mColIndex, true, true);//增加横线

            // Only this row changed, so the single-row step update is enough here.
            UpdateLadNodesAccSteps(mRowIndex, true);

            thisPLC.thisLadFrm.ReUndo.NewChange();
            XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
            return true;
        }
        /// <summary>插入空行</summary>
        /// <remarks>与直接对属性RowCount操作不同的是，此函数调用时，会将所有的指令(除了0,9等列的结束标志结点外)向下移</remarks>
        /// <param name="mRowIndex">指定的行号</param>
        /// <param name="Num">添加空行的数量</param>
        public void InsertRows(int mRowIndex, int Num)
        {
            // The count grows first so the shifted rows have room, and RowCount may reallocate
            // LadNodes in doing so.
            RowCount += Num;//扩大行数
            //移动行
            ConnectLineTypeEnum ConnectLineTypeTmp;
            // Rows move from the bottom up so none is overwritten before it is copied, and grid
            // row visibility moves with them. Example: inserting 2 rows at row 3 of 10 moves rows
            // 3 to 9 into 5 to 11.
            for (int i = RowCount - 1; i >= (mRowIndex + Num); i--)
            {
                //同步所有不锁定的行(如果原行所不在行，则新添加的行也不锁定)
                DG.Rows[i].Visible = DG.Rows[i - Num].Visible;
                DG.Rows[i - Num].Visible = true;

                for (int j = 0; j < DefaultColCount; j++)
                {
                    LadNodes[i, j] = LadNodes[i - Num, j];
                }
            }
            //空行内容
            for (int i = mRowIndex; i < (mRowIndex + Num); i++)
            {//以防万一还存着原来的结点类型(解决老版本首行有问题,行复位到7E列 bug no.2036  E501单步未上报   2012.06.26)
                for (int j = 0; j < Lad.DefaultColCount; j++)
                {
                    // The gap rows still hold the nodes that were copied down, so they are emptied
                    // here. A cell whose connection came from above (UP or BOTH) is kept and set
                    // to BOTH, which carries that vertical run through the new rows; only a DOWN
                    // cell loses its vertical line.
                    ConnectLineTypeTmp = LadNodes[i, j].ConnectLineType;//老式的方法是DelLadNode(i, j);done实际需要的信息是这个,但有可能上一行有需要横线类型，暂不增加行横线
                    DelLadNode(i, j, ConnectLineTypeTmp == ConnectLineTypeEnum.DOWN);
                    if ((ConnectLineTypeTmp == ConnectLineTypeEnum.BOTH) || (ConnectLineTypeTmp == ConnectLineTypeEnum.UP))//增加不清除行的情况  Bug128 程序区-未知标识几个结点（添加行时）   2011.02.15
                    {
                        LadNodes[i, j].ConnectLineType = ConnectLineTypeEnum.BOTH;
                    }
                }
            }
            //判断RowStep数据，处理的方法是从该行开始重新判断后续所有行的总步数
            UpdateLadNodesAccSteps(mRowIndex, false);
            // The whole insertion is recorded as a single undo step.
            thisPLC.thisLadFrm.ReUndo.NewChange();
            XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit , true);
        }

        /// <summary>删除行</summary>
        /// <remarks>与直接对属性RowCount操作不同的是，此函数调用时，会将所有的指令(除了0,9等列的结束标志结点外)向上移</remarks>
        /// <param name="mRowIndex">指定的行号</param>
        /// <param name="Num">删除行的数量</param>
        public void DeleteRows(int mRowIndex, int Num)
        {
            // The count is first raised by Num, rows below the removed block move up by Num, the
            // last Num rows of the raised range are emptied, and the count drops back by Num. The
            // total row count therefore stays the same. Example: 10 rows, deleting 2 at row 3:
            // rows 5 to 9 move to 3 to 7, and rows 8 and 9 become blank.
            RowCount += Num;//扩大行数
            //移动行
            for (int i = mRowIndex; i < (_RowCount - Num); i++)
            {
                //同步所有不锁定的行(如果原行所不在行，则新添加的行也不锁定)
                DG.Rows[i].Visible = DG.Rows[i + Num].Visible;
                DG.Rows[i + Num].Visible = true;

                for (int j = 0; j < DefaultColCount; j++)
                {
                    LadNodes[i, j] = LadNodes[i + Num, j];
                }
            }
            //空行内容
            for (int i = _RowCount - Num; i < (_RowCount); i++)
            {//以防万一还存着原来的结点类型(解决老版本首行有问题,行复位到7E列 bug no.2036  E501单步未上报   2012.06.26)
                for (int j = 0; j < Lad.DefaultColCount; j++)
                {
                    // These rows lie past the original count, so they are blank cells that the
                    // shift pulled up into the used range.
                    DelLadNode(i, j, true);
                }
            }
            RowCount -= Num;
            //判断RowStep数据，处理的方法是从该行开始重新判断后续所有行的总步数
            UpdateLadNodesAccSteps(mRowIndex, false);
            thisPLC.thisLadFrm.ReUndo.NewChange();
            XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
        }

        /// <summary>计算梯形图各行的内部码</summary>
        /// <remarks>与LadderToInternalCode的不同：CreateLadInternalCodes中会将本程序的梯形图信息，独立存储到一个DLL转换的内部地方，进行转换，
        /// 此时用户再从梯形图界面转换到指令表界面时将不再需要调用DLL重新转换梯形图</remarks>
        /// 梯形图转换成指令表和转换成单步内部码前需要检查单元格，有错则不转换
        /// <param name="ErrArr">检查梯形图指令数组中的所有单元格的异常信息</param>
        /// <returns></returns>
        public ErrCodeEnum CreateInternalCode(List<ErrLadNodeInfo> ErrArr)
        {
            int ReturnResult;
            ErrLadNodeInfo ErrLNI = new ErrLadNodeInfo();
            // LadderToI is given an empty path and returns 0 on success; the internal code is then
            // saved with the PLC's download info, and that save's result is returned.
            if (DllFunc.LadderToI("", LadNodes, _RowCount, out ReturnResult, out ErrLNI.RowIndex, out ErrLNI.ColIndex) == 0)
            {   // 生成内部码不像编译一样调用过两次txt2with256(程序，变量&与编译无关)，如果错误总是会解释为函数的错误
                return DllFunc.Internal_Save(thisPLC.Info.GetDownloadInfo());//获取内部码成功
            }
            else
            {   //失败返回错误
                // Result codes above 1102 are reported as LadToInternal; lower codes are cast
                // directly to ErrCodeEnum and added to ErrArr with the failing cell.
                if (ReturnResult > 1102)
                {
                    ErrLNI.Err = ErrCodeEnum.LadToInternal;//此函数原型为LaderToInternalCode(),有些指令如BINP前面假如有横线，会导致内存异常
                }
                else
                {
                    ErrLNI.Err = (ErrCodeEnum)ReturnResult;
                }
                ErrArr.Add(ErrLNI);
                return ErrLNI.Err;
            }
        }

        /// <summary>通过梯形图窗体的关闭和显示来设置IsMonitor的值</summary>
        /// <remarks>
        /// 动态监控保存是不允许的，所以所有的窗体模拟在关闭前
        /// 会判断是否处于动态监控状态、如果处于动态监控，则自动关闭动态监控
        /// 然后才检测是否需要保存，如果需要，则提示保存...
        /// 如果是取消保存，则写停止动态监控的数据，如果保存，
        /// 则读数据
        /// 这个状态一旦改变，要修改监控工具栏的监控按钮状态。
        /// </remarks>
        /// <param name="FormVisible">窗体是否可见</param>
        public void SetFormHideMoniVal(bool FormVisible)
        {
            // Hiding the form while monitoring stops monitoring and remembers this in
            // HideIsMonitor. Showing the form again restarts monitoring only if it was stopped
            // that way, and clears the flag; every other combination does nothing.
            if ((FormVisible == false) && (IsMonitor == true))
            {
                IsMonitor = false;
                HideIsMonitor = true;
            }
            else if ((FormVisible == true) && (HideIsMonitor == true))
            {
                IsMonitor = true;
                HideIsMonitor = false;
            }
        }
        /// <summary>检测指定范围在此LadExp内使用的单元格是否为空，如果不为空则返回有内容的第一个单元格的索引</summary>
        /// <param name="RowIndex1">行开始位置(从内向外的不规则的随便查找方法)</param>
        /// <param name="RowIndex2">行结束位置</param>
        /// <param name="ColIndex1">列开始位置</param>
        /// <param name="ColIndex2">列结束位置</param>
        /// <param name="ExistPoint">在指定行列范围中已经存在有效节点的Point</param>
        /// <returns>全为空结点返回true,有非空结点返回false</returns>
        public bool CheckIsEmpty(int RowIndex1,int RowIndex2,int ColIndex1,int ColIndex2,out Point ExistPoint)
        {
            // Indexes at or past the end are clamped to the last row and column; negative indexes
            // are not clamped. A start above its end makes an empty range, which returns true.
            ExistPoint = new Point(0,0);
            if (RowIndex1 >= RowCount)
            {
                RowIndex1 = RowCount - 1;
            }
            if (RowIndex2 >= RowCount)
            {
                RowIndex2 = RowCount - 1;
            }

            if (ColIndex1 >= ColCount)
            {
                ColIndex1 = ColCount - 1;
            }
            if (ColIndex2 >= ColCount)
            {
                ColIndex2 = ColCount - 1;
            }
            for (int i = RowIndex1; i <= RowIndex2; i++)
            {
                for (int j = ColIndex1; j <= ColIndex2; j++)
                {
                    if (LadNodes[i, j].IsExistLadNode())
                    {
                        // ExistPoint receives the row index in X and the column index in Y.
                        ExistPoint.X = i;
                        ExistPoint.Y = j;
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>检测指定行列范围在此LadExp内使用的单元格是否为空</summary>
        /// <param name="RowIndex">行开始位置</param>
        /// <param name="ColIndex1">列开始位置</param>
        /// <param name="ColIndex2">列结束位置</param>
        /// <returns></returns>
        public bool CheckIsEmpty(int RowIndex, int ColIndex1, int ColIndex2)
        {
            Point ExistPoint;
            // Checks columns ColIndex1 to ColIndex2 of a single row, with the same clamping as the
            // full overload.
            return CheckIsEmpty(RowIndex, RowIndex, ColIndex1, ColIndex2, out ExistPoint);
        }
        /// <summary>检测指定行在此LadExp内使用的单元格是否为空</summary>
        /// <param name="RowIndex">行开始位置</param>
        /// <returns></returns>
        public bool CheckIsEmpty(int RowIndex)
        {
            Point ExistPoint;
            // Checks all twelve columns of one row.
            return CheckIsEmpty(RowIndex, RowIndex, 0, ColCount - 1, out ExistPoint);
        }
    }
}
