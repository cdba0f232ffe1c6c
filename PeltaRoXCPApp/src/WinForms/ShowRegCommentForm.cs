/*
 * Shows and edits a PLC's register comments in a dockable window, with two views that each own
 * sixteen grids indexed by ShowRegEnum: an all-register view and a view of registers used by the
 * ladder program. ShowGrid is the single drawing path: it rescans the ladder into UsedRegArr, then
 * fills the grid for ActiveReg in whichever view IsAllReg selects. Committing a cell edit writes
 * into thisPLC.XCRegInfo.RegComment, a list kept sorted so BinarySearch with IComparerComment can
 * find entries, then records an undo step and marks the project for saving. Toolbar buttons pick
 * the register type through their numeric Tag, and the search box jumps to a named register.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Design;
using WeifenLuo.WinFormsUI.Docking;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;


namespace PeltaRo.XCPApp.WinForms
{
    public partial class ShowRegCommentForm : DockContent
    {
        #region 成员变量及事件处理
        //共用一个寄存器函数
        PLC thisPLC;
        /// <summary>
        /// Number of grids per view, one per ShowRegEnum index; GatherUsedRegInLadNode also uses it
        /// as the count of consecutive addresses a one-word bit-of-word operand occupies (twice
        /// that for two words).
        /// </summary>
        const int RegArrCount = 16;
        /// <summary>
        /// Points at either AllRegDGArr or UsedRegDGArr, as chosen by IsAllReg; every handler
        /// reaches the visible grid as CurDGArr[(int)ActiveReg].
        /// </summary>
        private DataGridView[] CurDGArr;
        private DataGridView[] AllRegDGArr;
        private DataGridView[] UsedRegDGArr;
        /// <summary>
        /// Per-index dirty flags: true means that grid must rebuild its rows before it is shown,
        /// and the Show methods clear the flag after rebuilding. In the all-register view the All
        /// index ignores its flag and is rebuilt on every call.
        /// </summary>
        bool[] AllRegNeedUpdateShow;
        bool[] UsedRegNeedUpdateShow;
        /// <summary>
        /// Register type currently shown; it selects the grid in CurDGArr and the
        /// RegInfo.ShowRegInfo entry used for ranges.
        /// </summary>
        private ShowRegEnum ActiveReg = ShowRegEnum.All;

        /// <summary>
        /// Set while an undo or redo call runs so that a nested Undo or Redo click is ignored until
        /// it returns.
        /// </summary>
        private bool Lock;
        /// <summary>
        /// Maximum number of entries kept in the search history dropdown.
        /// </summary>
        const int SearchCount = 25;
        List<string> SearchList = new List<string>();

        /// <summary>
        /// Rebuilt from scratch by GatherUsedReg on every ShowGrid. After that it is sorted by
        /// register type, then address, then name, and holds at most one entry per type and
        /// address.
        /// </summary>
        private List<UsedRegStruct> UsedRegArr = new List<UsedRegStruct>();
        private bool _IsAllReg = false;
        /// <summary>
        /// Re-entry guard for toolStripSearch_TextChanged, which raises TextChanged again when it
        /// rewrites the text.
        /// </summary>
        private bool IsChanged = false;
        /// <summary>
        /// Switching the view swaps CurDGArr and which panel is visible, then redraws the active
        /// register type. Assigning the current value does nothing.
        /// </summary>
        private bool IsAllReg
        {
            get
            {
                return _IsAllReg;
            }
            set
            {
                if (_IsAllReg != value)
                {
                    if (value)
                    {
                        CurDGArr = AllRegDGArr;
                        AllRegPanel.BringToFront();
                        AllRegPanel.Visible = true;
                        UsedRegPanel.Visible = false;
                    }
                    else
                    {
                        // The used-register view is refused unless the PLC save mode is normal.
                        // Returning here leaves _IsAllReg, CurDGArr and the panels untouched, so
                        // the toggle has no effect.
                        if (thisPLC.Info.SaveMode != SaveModeEnum.normal)
                        {
                            return;
                        }
                        CurDGArr = UsedRegDGArr;
                        UsedRegPanel.BringToFront();
                        AllRegPanel.Visible = false;
                        UsedRegPanel.Visible = true;
                    }
                    // Stored only after the panels are swapped, so the ShowGrid call below already
                    // sees the new view.
                    _IsAllReg = value;
                    ShowGrid(ActiveReg);
                }
            }
        }
        /// <summary>
        /// When true, each DG_CellEndEdit records its own undo step and save mark. Paste, cut and
        /// delete clear it so that a batch of cell commits ends up as a single undo step.
        /// </summary>
        bool CommonEdit = true;

        /// <summary>
        /// InitializeComponent must run before Init, because InitDataGridView adds the new grids to
        /// the panels it creates.
        /// </summary>
        public ShowRegCommentForm(PLC mPLC)
        {
            InitializeComponent();
            thisPLC = mPLC;

            Init();
        }

        /// <summary>
        /// Runs at most once per form. The flag arrays are allocated before IsAllReg is set,
        /// because that assignment (from the initial false to true) runs the setter, which calls
        /// ShowGrid, and GatherUsedReg then writes UsedRegNeedUpdateShow.
        /// </summary>
        private void Init()
        {
            if (AllRegDGArr != null)//不需要重新生成
            {
                return;
            }
            AllRegDGArr = InitDataGridView(true);
            UsedRegDGArr = InitDataGridView(false);
            AllRegNeedUpdateShow = new bool[RegArrCount];
            UsedRegNeedUpdateShow = new bool[RegArrCount];

            IsAllReg = true;
        }

        /// <summary>
        /// Sets the window title and the dock tab text to the PLC name followed by a localized
        /// suffix for the current view.
        /// </summary>
        public void ChangeFormText()
        {
            if (IsAllReg)
            {
                this.Text = thisPLC.Info.Name + MultiLanguage.LangRegCommentForm.RegComment;
                TabText = this.Text;
                return;
            }
            this.Text = thisPLC.Info.Name + MultiLanguage.LangUsedRegForm.UsedReg;
            TabText = this.Text;
        }

        /// <summary>
        /// Marks every grid in both views as dirty (index -1, mode 2) so that the first drawing
        /// rebuilds rows, then sets the title to match the view.
        /// </summary>
        private void ShowRegCommentForm_Load(object sender, EventArgs e)
        {
            SetNeedUpdateShow(-1, true, 2);
            ShowGrid(ActiveReg);
            ChangeFormText();
        }

        /// <summary>
        /// An index of -1 sets all sixteen flags. All_Used_Both picks the arrays: 0 for
        /// all-register, 1 for used-register, 2 for both; any other value changes nothing. Example:
        /// (3, true, 1) marks only UsedRegNeedUpdateShow[3]. An index outside 0..15 other than -1
        /// throws.
        /// </summary>
        public void SetNeedUpdateShow(int index, bool val, int All_Used_Both)
        {
            if (All_Used_Both == 0 || All_Used_Both == 2)
            {
                if (index == -1)
                {
                    for (int i = 0; i < AllRegNeedUpdateShow.Length; i++)
                    {
                        AllRegNeedUpdateShow[i] = val;
                    }
                }
                else
                {
                    AllRegNeedUpdateShow[index] = val;
                }
            }
            if (All_Used_Both == 1 || All_Used_Both == 2)
            {
                if (index == -1)
                {
                    for (int i = 0; i < UsedRegNeedUpdateShow.Length; i++)
                    {
                        UsedRegNeedUpdateShow[i] = val;
                    }
                }
                else
                {
                    UsedRegNeedUpdateShow[index] = val;
                }
            }
        }

        /// <summary>
        /// Creates sixteen grids through Utility.InitOneDataGridView, wires the edit and key
        /// handlers that every grid shares, and adds each grid to its view's panel, where they
        /// overlap and BringToFront decides which one shows.
        /// </summary>
        private DataGridView[] InitDataGridView(bool mIsAllReg)
        {
            DataGridView[] DGArr = new DataGridView[RegArrCount];
            for (int i = 0; i < DGArr.Length; i++)
            {
                Utility.InitOneDataGridView(out DGArr[i]);
                DGArr[i].RowHeadersWidth = 80;
                DGArr[i].CellBeginEdit += new DataGridViewCellCancelEventHandler(DG_CellBeginEdit);
                DGArr[i].CellEndEdit += new DataGridViewCellEventHandler(DG_CellEndEdit);
                DGArr[i].KeyDown += new KeyEventHandler(DG_KeyDown);
                DGArr[i].SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                // A null cell displays as a single space; empty comments are held as null or " ",
                // and both count as "no comment" when an edit is committed.
                DGArr[i].DefaultCellStyle.NullValue = " ";
                // Header visual styles are turned off so that the ForeColor that DG_CellPainting
                // sets on row header cells is actually drawn.
                DGArr[i].EnableHeadersVisualStyles = false;

                if (mIsAllReg)
                {
                    // Only all-register grids colour their row headers, so the used-register view
                    // always draws them in the default colour.
                    DGArr[i].CellPainting += new DataGridViewCellPaintingEventHandler(DG_CellPainting);
                    AllRegPanel.Controls.Add(DGArr[i]);
                }
                else
                {
                    UsedRegPanel.Controls.Add(DGArr[i]);
                }
            }
            return DGArr;
        }

        /// <summary>
        /// For each row header painted in a per-type all-register grid, the header turns blue if
        /// its text equals the ShowRegName of some entry in UsedRegArr, and black otherwise. The
        /// match is a linear scan against the list from the last GatherUsedReg.
        /// </summary>
        private void DG_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == -1 && e.RowIndex > -1)
            {
                if (ActiveReg != ShowRegEnum.All)
                {
                    DataGridView DG = sender as DataGridView;
                    bool usedReg = false;
                    for (int i = 0; i < UsedRegArr.Count; i++)
                    {
                        if (DG.Rows[e.RowIndex].HeaderCell.Value.ToString() == UsedRegArr[i].ShowRegName)
                        {
                            usedReg = true;
                            DG.Rows[e.RowIndex].HeaderCell.Style.ForeColor = Color.Blue;
                            break;
                        }
                    }
                    if (!usedReg)
                    {
                        DG.Rows[e.RowIndex].HeaderCell.Style.ForeColor = Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// A null or whitespace-only value, such as the " " placeholder, is replaced with "" so the
        /// editor opens empty. Column 0 is read whatever column raised the event, because the grids
        /// have one column.
        /// </summary>
        private void DG_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            //为null或为空设置为""
            if (CurDGArr[(int)ActiveReg][0, e.RowIndex].Value == null || CurDGArr[(int)ActiveReg][0, e.RowIndex].Value.ToString().Trim() == "")
            {
                CurDGArr[(int)ActiveReg][0, e.RowIndex].Value = "";
            }
        }

        /// <summary>
        /// Turns the edited row into a RegCommentStruct key from its header and then deletes,
        /// inserts or replaces the matching entry in RegComment. This is also the commit path for
        /// paste, cut and delete through CallCellEdit.
        /// </summary>
        private void DG_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            IComparerComment comparer = new IComparerComment();

            RegCommentStruct RegComment = new RegCommentStruct() { Comment = "" };
            int index;

            // Any failure while reading the header name or Tag, such as a null Tag or text that
            // will not parse, abandons the commit silently and leaves RegComment unchanged.
            try
            {
                RegComment.ShowRegName = CurDGArr[(int)ActiveReg].Rows[e.RowIndex].HeaderCell.Value.ToString();
                // In the All grid of either view, the header Tag holds a RegCommentStruct carrying
                // the type and address. In per-type grids the Tag holds the internal address,
                // stored as a string by ShowAllRegGrid and as an int by ShowUsedRegGrid; both go
                // through ToString and int.Parse.
                if (ActiveReg == ShowRegEnum.All)
                {
                    RegComment.InternalRegType = ((RegCommentStruct)(CurDGArr[(int)ActiveReg].Rows[e.RowIndex].HeaderCell.Tag)).InternalRegType;
                    RegComment.StartAddr = ((RegCommentStruct)(CurDGArr[(int)ActiveReg].Rows[e.RowIndex].HeaderCell.Tag)).StartAddr;
                }
                else
                {
                    RegComment.InternalRegType = RegInfo.ShowRegInfo[(int)ActiveReg].InternalRegType;
                    RegComment.StartAddr = int.Parse(CurDGArr[(int)ActiveReg].Rows[e.RowIndex].HeaderCell.Tag.ToString());
                }
            }
            catch (Exception)
            {
                return;
            }
            // An empty or whitespace-only cell means the comment is deleted: the entry is removed
            // if BinarySearch finds it, and nothing is removed otherwise.
            if (CurDGArr[(int)ActiveReg][0, e.RowIndex].Value == null || CurDGArr[(int)ActiveReg][0, e.RowIndex].Value.ToString().Trim() == "")
            {
                index = thisPLC.XCRegInfo.RegComment.BinarySearch(RegComment, comparer);
                if (index >= 0)
                {
                    thisPLC.XCRegInfo.RegComment.RemoveAt(index);
                }
                if (CommonEdit)
                {
                    thisPLC.RegCommentReUndo.NewChange();
                    XCPProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
                    //UndoRedo队列相关
                }
                // Puts the single-space placeholder back into the cell. DG_CellBeginEdit later
                // clears it, and this same check treats it as no comment.
                CurDGArr[(int)ActiveReg][0, e.RowIndex].Value = " ";

                // The ladder grid is redrawn only when it is showing comments.
                if (thisPLC.thisLadFrm.Draw.IsShowComment)
                {
                    thisPLC.XCLad.DG.Refresh();//DG.Update()不起作用
                }
                return;
            }

            // The comment is stored exactly as typed; only the emptiness check above trims it.
            RegComment.Comment = CurDGArr[(int)ActiveReg][0, e.RowIndex].Value.ToString();
            // BinarySearch is only valid because RegComment is kept sorted by the same comparer. A
            // negative result means there is no entry yet, so the new one is appended and the list
            // is re-sorted to keep that order.
            index = thisPLC.XCRegInfo.RegComment.BinarySearch(RegComment, comparer);
            if (index < 0)
            {
                thisPLC.XCRegInfo.RegComment.Add(RegComment);
                thisPLC.XCRegInfo.RegComment.Sort(comparer);
                if (thisPLC.thisLadFrm.Draw.IsShowComment)
                {
                    thisPLC.XCLad.DG.Refresh();
                }
            }
            else
            {
                // An existing entry for the same register is overwritten in place, so the list
                // order does not change.
                thisPLC.XCRegInfo.RegComment[index] = RegComment;
                if (thisPLC.thisLadFrm.Draw.IsShowComment)
                {
                    thisPLC.XCLad.DG.Refresh();
                }
            }
            // Skipped during paste, cut and delete, which record one undo step for the whole
            // batch.
            if (CommonEdit)
            {
                thisPLC.RegCommentReUndo.NewChange();
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
                //UndoRedo队列相关
            }
        }

        /// <summary>
        /// Every call rescans the whole ladder. Because GatherUsedReg marks all used-register grids
        /// dirty, the used view is always rebuilt here, while per-type all-register grids rebuild
        /// rows only when flagged.
        /// </summary>
        private void ShowGrid(ShowRegEnum Reg)
        {
            GatherUsedReg();
            if (IsAllReg)
            {
                ShowAllRegGrid(Reg);
            }
            else
            {
                ShowUsedRegGrid(Reg);
            }
            CurDGArr[(int)Reg].Refresh();
        }

        #region 全部寄存器注释
        /// <summary>
        /// The All index lists every existing comment, one row per RegComment entry in list order,
        /// rebuilt on every call. A per-type index lists every register in that type's range, and
        /// its comment cells are refilled from RegComment on every call.
        /// </summary>
        private void ShowAllRegGrid(ShowRegEnum Reg)
        {
            if (Reg == ShowRegEnum.All)
            {
                CurDGArr[(int)Reg].ColumnCount = 1;
                CurDGArr[(int)Reg].Columns[0].HeaderCell.Value = MultiLanguage.LangRegCommentForm.Comment;
                CurDGArr[(int)Reg].Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                CurDGArr[(int)Reg].MultiSelect = true;
                CurDGArr[(int)Reg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                CurDGArr[(int)Reg].AlternatingRowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                // Each header Tag holds the comment entry itself, which DG_CellEndEdit reads to
                // get the type and address.
                CurDGArr[(int)Reg].RowCount = thisPLC.XCRegInfo.RegComment.Count;
                for (int i = 0; i < thisPLC.XCRegInfo.RegComment.Count; i++)
                {
                    CurDGArr[(int)Reg].Rows[i].HeaderCell.Value = thisPLC.XCRegInfo.RegComment[i].ShowRegName;
                    CurDGArr[(int)Reg].Rows[i].HeaderCell.Tag = thisPLC.XCRegInfo.RegComment[i];
                    CurDGArr[(int)Reg][0, i].Value = thisPLC.XCRegInfo.RegComment[i].Comment;
                }
            }
            else
            {
                if (AllRegNeedUpdateShow[(int)Reg])
                {
                    CurDGArr[(int)Reg].ColumnCount = 1;
                    CurDGArr[(int)Reg].Columns[0].HeaderCell.Value = MultiLanguage.LangRegCommentForm.Comment;
                    CurDGArr[(int)Reg].Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                    CurDGArr[(int)Reg].MultiSelect = true;
                    CurDGArr[(int)Reg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    CurDGArr[(int)Reg].AlternatingRowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                    // One row per register in the type's range, as given by
                    // RegInfo.ShowRegInfo[(int)Reg].count.
                    CurDGArr[(int)Reg].RowCount = RegInfo.ShowRegInfo[(int)Reg].count;
                    for (int i = 0; i < RegInfo.ShowRegInfo[(int)Reg].count; i++)
                    {
                        if (Reg == ShowRegEnum.X || Reg == ShowRegEnum.Y)
                        {
                            // X and Y numbers are written in octal: with startRegNum 0, row 8 gets
                            // RegName followed by "10".
                            CurDGArr[(int)Reg].Rows[i].HeaderCell.Value = RegInfo.ShowRegInfo[(int)Reg].RegName + Convert.ToString(RegInfo.ShowRegInfo[(int)Reg].startRegNum + i, 8);
                        }
                        else
                        {
                            CurDGArr[(int)Reg].Rows[i].HeaderCell.Value = RegInfo.ShowRegInfo[(int)Reg].RegName + (RegInfo.ShowRegInfo[(int)Reg].startRegNum + i).ToString();
                        }
                        // The Tag holds the internal address (InternalRegStartNum + i), not the
                        // displayed number; DG_CellEndEdit parses it back as StartAddr.
                        CurDGArr[(int)Reg].Rows[i].HeaderCell.Tag = (RegInfo.ShowRegInfo[(int)Reg].InternalRegStartNum + i).ToString();
                    }
                    AllRegNeedUpdateShow[(int)Reg] = false;
                }

                // FirstAddr is the internal address of row 0, so the row of a comment is its
                // StartAddr minus FirstAddr.
                bool GetIt = false;
                int FirstAddr = 0;
                if (CurDGArr[(int)Reg].RowCount > 0)
                {
                    FirstAddr = int.Parse(CurDGArr[(int)Reg].Rows[0].HeaderCell.Tag.ToString());
                }
                // Clears every comment cell first, so that comments deleted since the last drawing
                // do not stay on screen.
                for (int i = 0; i < CurDGArr[(int)Reg].RowCount; i++)
                {
                    if (CurDGArr[(int)Reg][0, i].Value != null)
                    {
                        CurDGArr[(int)Reg][0, i].Value = null;
                    }
                }
                // Assumes the comments for this type and range sit next to each other in
                // RegComment: after the first match, the first entry that does not match ends the
                // scan.
                for (int i = 0; i < thisPLC.XCRegInfo.RegComment.Count; i++)
                {
                    RegCommentStruct rs = thisPLC.XCRegInfo.RegComment[i];
                    if (rs.InternalRegType == RegInfo.ShowRegInfo[(int)Reg].InternalRegType && rs.StartAddr >= FirstAddr && (rs.StartAddr - FirstAddr) < CurDGArr[(int)Reg].RowCount)
                    {
                        // Example: with FirstAddr 100, a comment whose StartAddr is 103 goes to
                        // row 3.
                        CurDGArr[(int)Reg][0, rs.StartAddr - FirstAddr].Value = rs.Comment;
                        GetIt = true;
                    }
                    else if (GetIt)
                    {
                        break;
                    }
                }
            }
            // Raises this grid above the other fifteen in the panel so that it is the one visible.
            CurDGArr[(int)Reg].BringToFront();
        }
        #endregion

        #region 使用寄存器注释
        /// <summary>
        /// 显示使用寄存器注释
        /// </summary>
        private void ShowUsedRegGrid(ShowRegEnum Reg)
        {
            // Rebuilds only when flagged; when called through ShowGrid the flag is always set,
            // because GatherUsedReg has just marked every used grid.
            if (UsedRegNeedUpdateShow[(int)Reg])
            {
                CurDGArr[(int)Reg].ColumnCount = 1;
                CurDGArr[(int)Reg].Columns[0].HeaderCell.Value = MultiLanguage.LangUsedRegForm.Comment;
                CurDGArr[(int)Reg].Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                CurDGArr[(int)Reg].MultiSelect = true;
                CurDGArr[(int)Reg].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                CurDGArr[(int)Reg].AlternatingRowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                // The All index lists every used register. The header Tag holds the type and
                // address for DG_CellEndEdit, and the comment text is taken through
                // RegCommentIndex, where -1 leaves the cell empty.
                if (Reg == ShowRegEnum.All)
                {
                    RegCommentStruct rs = new RegCommentStruct();
                    CurDGArr[(int)Reg].RowCount = UsedRegArr.Count;
                    for (int i = 0; i < UsedRegArr.Count; i++)
                    {
                        CurDGArr[(int)Reg].Rows[i].HeaderCell.Value = UsedRegArr[i].ShowRegName;
                        rs.InternalRegType = UsedRegArr[i].InternalRegType;
                        rs.StartAddr = UsedRegArr[i].StartAddr;
                        CurDGArr[(int)Reg].Rows[i].HeaderCell.Tag = rs;
                        if (UsedRegArr[i].RegCommentIndex != -1)
                        {
                            CurDGArr[(int)Reg][0, i].Value = thisPLC.XCRegInfo.RegComment[UsedRegArr[i].RegCommentIndex].Comment;
                        }
                        else
                        {
                            CurDGArr[(int)Reg][0, i].Value = null;
                        }
                    }
                }
                else
                {
                    // RowCount is first set to the total number of used registers as an upper
                    // bound. Only the registers of the active type inside its internal range are
                    // written, and the row count is then trimmed to Index.
                    int Index = 0;
                    bool GetNomber = false;
                    CurDGArr[(int)Reg].RowCount = UsedRegArr.Count;
                    for (int i = 0; i < UsedRegArr.Count; i++)
                    {
                        // Matches the same register type with an address from InternalRegStartNum
                        // to InternalRegStartNum + count - 1; for example, a start of 200 and
                        // count 100 accept 200 through 299.
                        if (RegInfo.ShowRegInfo[(int)ActiveReg].InternalRegType == UsedRegArr[i].InternalRegType
                            && UsedRegArr[i].StartAddr >= RegInfo.ShowRegInfo[(int)ActiveReg].InternalRegStartNum
                            && UsedRegArr[i].StartAddr <= (RegInfo.ShowRegInfo[(int)ActiveReg].InternalRegStartNum + RegInfo.ShowRegInfo[(int)ActiveReg].count - 1))
                        {
                            CurDGArr[(int)Reg].Rows[Index].HeaderCell.Value = UsedRegArr[i].ShowRegName;
                            // Here the Tag is the int address, whereas per-type all-register grids
                            // store it as a string.
                            CurDGArr[(int)Reg].Rows[Index].HeaderCell.Tag = UsedRegArr[i].StartAddr;
                            if (UsedRegArr[i].RegCommentIndex != -1)
                            {
                                CurDGArr[(int)Reg][0, Index].Value = thisPLC.XCRegInfo.RegComment[UsedRegArr[i].RegCommentIndex].Comment;
                            }
                            else
                            {
                                CurDGArr[(int)Reg][0, Index].Value = null;
                            }
                            GetNomber = true;
                            Index++;
                            continue;
                        }
                        // UsedRegArr is sorted by type and address, so the matches are contiguous
                        // and the first miss after a match ends the scan.
                        if (GetNomber)
                        {
                            break;
                        }
                    }
                    CurDGArr[(int)Reg].RowCount = Index;
                }
                UsedRegNeedUpdateShow[(int)Reg] = false;
            }
            CurDGArr[(int)Reg].BringToFront();
        }

        /// <summary>
        /// 从一个节点中找出使用了的寄存器
        /// </summary>
        /// <param name="node">节点</param>
        private void GatherUsedRegInLadNode(LadNode node)
        {
            // Adds every register operand of one ladder node to UsedRegArr. ur is a struct, so
            // each Add stores a copy and reusing ur across operands is harmless. Nodes at or below
            // ND_NOP and label nodes are skipped.
            UsedRegStruct ur = new UsedRegStruct { RegCommentIndex = -1 };
            if (node.NodeType > NodeTypeEnum.ND_NOP && node.NodeType != NodeTypeEnum.ND_LABEL)
            {
                int OperandCount = node.GetOperandCount();
                for (int i = 0; i < OperandCount; i++)
                {
                    ur.ShowRegName = node.GetStrOperandBase(i);
                    // The first operand with an empty name ends processing for the whole node, so
                    // later operands are not gathered.
                    if (ur.ShowRegName == "")
                    {
                        return;
                    }
                    // Only operands whose type is above NOT_REG count as registers, and label
                    // operands are excluded.
                    if (node.OperandCode[i].Code.OperandType > NodeOperandTypeEnum.NOT_REG
                        && node.OperandCode[i].Code.OperandType != NodeOperandTypeEnum.LabelKind)
                    {
                        ur.InternalRegType = node.OperandCode[i].Code.RegType;
                        // TD and CD operands are folded into T and C, so they share a
                        // used-register entry and comment with the plain timer or counter.
                        if (ur.InternalRegType == InternalRegTypeEnum.TD)
                        {
                            ur.InternalRegType = InternalRegTypeEnum.T;
                        }
                        else if (ur.InternalRegType == InternalRegTypeEnum.CD)
                        {
                            ur.InternalRegType = InternalRegTypeEnum.C;
                        }
                        ur.StartAddr = node.OperandCode[i].Code.RegNo;

                        NodeOperandTypeEnum nType = node.OperandCode[i].Code.OperandType;
                        // A two-word word register occupies two addresses, so both are added.
                        // Example: display name "D100" at address 100 adds "D100" and then "D101",
                        // the second name made by replacing the text "100" with "101".
                        if (node.OperandCode[i].WordNum == 2 && (nType == NodeOperandTypeEnum.WordReg || nType == NodeOperandTypeEnum.ShiftWordReg))
                        {
                            UsedRegArr.Add(ur);
                            int startIndex = ur.StartAddr;
                            ur.StartAddr++;
                            ur.ShowRegName = ur.ShowRegName.Replace(startIndex.ToString(), ur.StartAddr.ToString());
                            UsedRegArr.Add(ur);
                        }
                        else if (nType == NodeOperandTypeEnum.WordRegbyBit || nType == NodeOperandTypeEnum.WordRegbyShiftBit)
                        {
                            // A bit-of-word operand marks 16 consecutive addresses for one word,
                            // or 32 for two. Each name is the display name without its first
                            // character, with the start address text replaced by n; for example, a
                            // start of 10 with one word adds addresses 10 through 25.
                            int RegInternalStartNum = ur.StartAddr;
                            string tempstr = ur.ShowRegName.Substring(1);
                            int UsedWordNum = node.OperandCode[i].WordNum == 1 ? RegArrCount : RegArrCount * 2;
                            for (int n = RegInternalStartNum; n < RegInternalStartNum + UsedWordNum; n++)
                            {
                                ur.StartAddr = n;
                                ur.ShowRegName = ur.ShowRegName.Substring(1);
                                ur.ShowRegName = tempstr.Replace(RegInternalStartNum.ToString(), ur.StartAddr.ToString());
                                UsedRegArr.Add(ur);
                            }
                        }
                        else
                        {
                            UsedRegArr.Add(ur);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 找出所使用的寄存器
        /// </summary>
        private void GatherUsedReg()
        {
            // Clears UsedRegArr and visits every cell of the ladder grid. Config-function and
            // sequence-block nodes are expanded: each instruction string they report is loaded
            // into the node through EditLadNode and then gathered as if it were an ordinary node.
            UsedRegStruct ur = new UsedRegStruct { RegCommentIndex = -1 };
            UsedRegArr.Clear();
            for (int RowIndex = 0; RowIndex < thisPLC.XCLad.RowCount; RowIndex++)
            {
                for (int ColIndex = 0; ColIndex < thisPLC.XCLad.ColCount; ColIndex++)
                {
                    LadNode node = thisPLC.XCLad.LadNodes[RowIndex, ColIndex];
                    string[] Content = null;
                    if (node.IsCfgFuncNode())
                    {
                        PeltaRo.XCPApp.XCPLC.CfgFuncB.ConfigBlock cfgBlock = node.GetConfigFuncNode(thisPLC);
                        if (cfgBlock != null)
                        {
                            Content = cfgBlock.GetUsedRegInstContent();
                        }
                    }
                    else if (node.IsSequenceBlockNode())
                    {
                        PeltaRo.XCPApp.XCPLC.SequenceBlock.SequenceBlock blk = thisPLC.SequenceBlocks.FindSBlock(node.GetStrInstList());
                        if (blk != null)
                        {
                            Content = blk.GetUsedRegInstContent();
                        }
                    }

                    // Nodes with no expanded content, including config or sequence nodes whose
                    // block is not found, are gathered directly.
                    if (Content != null && Content.Length > 0)
                    {
                        for (int i = 0; i < Content.Length; i++)
                        {
                            node.EditLadNode(Content[i]);
                            GatherUsedRegInLadNode(node);
                        }
                    }
                    else
                    {
                        GatherUsedRegInLadNode(node);
                    }
                }
            }

            //排序并删除重复的
            UsedRegArr.Sort(UsedRegStruct.Compare);
            // Removes duplicates after sorting. When two neighbours share type and address, the
            // one with the longer name is removed (the earlier one on equal length), and i--
            // checks the same position again; for example, names "AB" and "ABC" at one address
            // leave only "AB".
            for (int i = 0; i < UsedRegArr.Count; i++)
            {
                if (i + 1 < UsedRegArr.Count)
                {
                    if (UsedRegArr[i].InternalRegType == UsedRegArr[i + 1].InternalRegType && UsedRegArr[i].StartAddr == UsedRegArr[i + 1].StartAddr)
                    {
                        if (UsedRegArr[i].ShowRegName.Length >= UsedRegArr[i + 1].ShowRegName.Length) 
                        {
                            UsedRegArr.RemoveAt(i);
                        }
                        else
                        {
                            UsedRegArr.RemoveAt(i + 1);
                        }
                        i--;
                    }
                }
            }

            //找回寄存器注释的索引
            for (int i = 0; i < UsedRegArr.Count; i++)
            {
                ur = UsedRegArr[i];
                ur.RegCommentIndex = -1;
                if (thisPLC.XCRegInfo.RegComment.Count == 0)
                {
                    UsedRegArr[i] = ur;
                    continue;
                }
                for (int j = 0; j < thisPLC.XCRegInfo.RegComment.Count; j++)
                {
                    if (ur.InternalRegType == thisPLC.XCRegInfo.RegComment[j].InternalRegType
                        && ur.StartAddr == thisPLC.XCRegInfo.RegComment[j].StartAddr)
                    {
                        ur.RegCommentIndex = j;
                        UsedRegArr[i] = ur;
                        break;
                    }
                }
            }

            // The indexes just changed, so every used-register grid must rebuild before it is
            // shown.
            SetNeedUpdateShow(-1, true, 1);// 只刷新已使用的寄存器
        }

        /// <summary>
        /// One used register: display name, internal type and address, plus the position of its
        /// comment in RegComment, or -1 when it has none.
        /// </summary>
        struct UsedRegStruct
        {
            public string ShowRegName;
            public InternalRegTypeEnum InternalRegType;
            public int StartAddr;
            public int RegCommentIndex;

            /// <summary>
            /// Orders by register type, then by address, then by display name using
            /// string.CompareTo; GatherUsedReg's duplicate removal and the contiguous scans in
            /// ShowUsedRegGrid rely on this order.
            /// </summary>
            public static int Compare(UsedRegStruct t1, UsedRegStruct t2)
            {
                if (t1.InternalRegType < t2.InternalRegType)
                {
                    return -1;
                }
                else if (t1.InternalRegType > t2.InternalRegType)
                {
                    return 1;
                }
                if (t1.StartAddr < t2.StartAddr)
                {
                    return -1;
                }
                else if (t1.StartAddr > t2.StartAddr)
                {
                    return 1;
                }
                return t1.ShowRegName.CompareTo(t2.ShowRegName);
            }
        }
        #endregion

        #region 工具栏及各类按钮
        /// <summary>
        /// Checks each plain ToolStripButton whose numeric Tag equals (int)Reg and unchecks every
        /// other tagged one. Buttons without a Tag, such as undo, redo and the view toggle, are
        /// left alone. The exact FullName comparison skips separators, labels and the combo box.
        /// </summary>
        private void SetToolBtnCheck(ShowRegEnum Reg)
        {
            foreach (object obj in toolStrip1.Items)
            {
                if (obj.GetType().FullName == "System.Windows.Forms.ToolStripButton")
                {
                    ToolStripButton Btn = (ToolStripButton)obj;
                    if (Btn.Tag != null)
                    {
                        Btn.Checked = int.Parse(Btn.Tag.ToString()) == (int)Reg;
                    }
                }
            }
        }

        /// <summary>
        /// Shared Click handler for all the register-type buttons. The Tag string is parsed as the
        /// ShowRegEnum value, and the check states are resynced afterwards, because CheckOnClick
        /// alone would leave the previously checked button checked.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            ActiveReg = (ShowRegEnum)int.Parse(((ToolStripButton)sender).Tag.ToString());
            ShowGrid(ActiveReg);
            SetToolBtnCheck(ActiveReg);
        }

        /// <summary>
        /// Upper-cases the query and takes the first ShowRegInfo entry whose RegName is a proper
        /// prefix and whose number does not exceed the last number of its range; X and Y numbers
        /// are parsed as octal. Then it shows that grid, selects the row and records the query in
        /// the history.
        /// </summary>
        private void SearchReg()
        {
            string s = toolStripSearch.Text.ToUpper();
            int Index = -1;
            int LenOfRegName;
            int StartNum = 0;
            for (int i = 0; i < RegInfo.ShowRegInfo.Length; i++)
            {
                LenOfRegName = RegInfo.ShowRegInfo[i].RegName.Length;
                // Requiring a longer string makes sure at least one character follows the register
                // name for the number.
                if (s.Length > LenOfRegName && s.Substring(0, LenOfRegName) == RegInfo.ShowRegInfo[i].RegName)
                {
                    try
                    {
                        if (RegInfo.ShowRegInfo[i].RegName == "X" || RegInfo.ShowRegInfo[i].RegName == "Y")
                        {
                            StartNum = Convert.ToInt32(s.Substring(LenOfRegName), 8);
                        }
                        else
                        {
                            StartNum = int.Parse(s.Substring(LenOfRegName));
                        }
                        // A number beyond this entry's range moves on to the next entry instead of
                        // failing, so another entry with the same prefix can still match.
                        if (StartNum > RegInfo.ShowRegInfo[i].startRegNum + RegInfo.ShowRegInfo[i].count - 1)
                        {
                            continue;
                        }
                        Index = i;
                    }
                    catch (System.Exception)
                    {
                        // An unparsable number ends the whole search silently.
                        return;
                    }
                    break;
                }
            }
            if (Index == -1)
            {
                return;
            }
            ActiveReg = (ShowRegEnum)Index;
            ShowGrid(ActiveReg);
            string RegName;
            if (CurDGArr[Index].RowCount > 0)
            {
                // LenOfRegName is reused to hold the number shown in the grid's first row; indexes
                // 0 and 1 parse it as octal.
                RegName = CurDGArr[Index].Rows[0].HeaderCell.Value.ToString().Replace(RegInfo.ShowRegInfo[Index].RegName, "");
                if (Index == 0 || Index == 1)
                {
                    LenOfRegName = Convert.ToInt32(RegName, 8);
                }
                else
                {
                    LenOfRegName = int.Parse(RegName);
                }
                // The target row is the searched number minus the first row's number; for example,
                // "D105" in a grid starting at D100 selects row 5. Targets outside the grid select
                // nothing and are not added to the history.
                if ((StartNum - LenOfRegName) >= 0 && (StartNum - LenOfRegName) < CurDGArr[Index].RowCount)
                {
                    CurDGArr[Index].CurrentCell = CurDGArr[Index][0, StartNum - LenOfRegName];
                    // If the target lies more than 10 rows below the first visible row, the grid
                    // scrolls so the target sits 3 rows below the top.
                    if (CurDGArr[Index].CurrentCell.RowIndex - CurDGArr[Index].FirstDisplayedCell.RowIndex > 10)
                    {
                        CurDGArr[Index].FirstDisplayedCell = CurDGArr[Index][0, CurDGArr[Index].CurrentCell.RowIndex - 3];
                    }
                    Enqueue(s);
                }
            }
        }

        /// <summary>
        /// Keeps up to 25 past searches with the newest shown first. When the list is full the
        /// oldest entry is dropped, and an earlier copy of the same text is removed before the new
        /// one is added. When the list is full and s is already present, both go and 24 remain.
        /// </summary>
        private void Enqueue(string s)
        {
            int Count = SearchList.Count;
            if (Count == SearchCount)
            {//先进先出
                SearchList.RemoveAt(0);
            }
            for (int i = 0; i < SearchList.Count; i++)
            {
                if (SearchList[i].ToString() == s)
                {
                    SearchList.RemoveAt(i);
                    break;
                }
            }
            SearchList.Add(s);
            toolStripSearch.Items.Clear();
            for (int i = SearchList.Count - 1; i >= 0; i--) //逆向添加
            {
                toolStripSearch.Items.Add(SearchList[i].ToString());
            }
        }

        private void toolStripSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SearchReg();
            }
        }
        #endregion

        /// <summary>
        /// Ctrl+V, Ctrl+X and Delete run batch operations with CommonEdit cleared, so the per-cell
        /// commits record no undo steps of their own; CommonEdit is set back to true afterwards.
        /// </summary>
        private void DG_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.V && e.Control)
            {
                CommonEdit = false;
                PasteComment();
                CommonEdit = true;
            }
            else if (e.KeyCode == Keys.X && e.Control)
            {
                CommonEdit = false;
                CutComment();
                CommonEdit = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                CommonEdit = false;
                DelComment();
                CommonEdit = true;
            }
        }

        /// <summary>
        /// Splits the clipboard text at CRLF and writes one line per row, starting at the current
        /// row and stopping at the grid's last row. Each row is committed through CallCellEdit.
        /// Example: "a\r\n\r\nb" pasted at row 4 sets row 4 to "a", leaves row 5's value and
        /// re-commits it, and sets row 6 to "b".
        /// </summary>
        private void PasteComment()
        {
            int RowIndex = CurDGArr[(int)ActiveReg].CurrentCell.RowIndex;
            string s = Clipboard.GetText();
            int i = 0;
            while (i < s.Length)
            {
                if (RowIndex >= CurDGArr[(int)ActiveReg].RowCount)
                {
                    break;
                }
                int j = s.IndexOf("\r\n", i);
                if (j == -1)
                {
                    // The last piece, which has no trailing CRLF, is written and committed, and
                    // the loop ends.
                    CurDGArr[(int)ActiveReg][0, RowIndex++].Value = s.Substring(i);
                    CallCellEdit(RowIndex - 1, 0);
                    break;
                }
                string ComStr = s.Substring(i, j - i);
                if (ComStr != "")
                {
                    CurDGArr[(int)ActiveReg][0, RowIndex].Value = ComStr;
                }
                RowIndex++;

                CallCellEdit(RowIndex - 1, 0);

                i = j + 2;
            }
            // One undo step and save mark for the whole paste whenever the clipboard held any
            // text.
            if (s.Length > 0)
            {
                thisPLC.RegCommentReUndo.NewChange();
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
                //UndoRedo队列相关
            }
        }

        /// <summary>
        /// 复制选中区城注释，如果复制成功，则返回True。
        /// </summary>
        private bool CopyComment()
        {
            // Builds one CRLF-terminated line per row, from the first selected row to the last.
            // Selected empty cells give " ", and unselected rows in between give an empty line.
            // Example: rows 2 ("a") and 4 (empty) selected give "a\r\n\r\n \r\n".
            int CurIndex = 0;
            string s = "";
            DataGridViewCell[] CellArr = new DataGridViewCell[CurDGArr[(int)ActiveReg].SelectedCells.Count];
            CurDGArr[(int)ActiveReg].SelectedCells.CopyTo(CellArr, 0);
            if (CellArr.Length == 0)
            {
                return false;
            }
            // SelectedCells can come in descending row order, so the array is reversed to walk the
            // rows upward.
            if (CellArr[0].RowIndex > CellArr[CellArr.Length - 1].RowIndex)
            {
                Array.Reverse(CellArr);
            }

            for (int RowIndex = CellArr[0].RowIndex; RowIndex <= CellArr[CellArr.Length - 1].RowIndex; RowIndex++)
            {
                if (RowIndex == CellArr[CurIndex].RowIndex)
                {
                    if (CellArr[CurIndex].Value != null && CellArr[CurIndex].Value.ToString() != "")
                    {
                        s += CellArr[CurIndex].Value.ToString() + "\r\n";
                    }
                    else
                    {
                        s += " " + "\r\n";
                    }
                    CurIndex++;
                }
                else
                {
                    s += "\r\n";
                }
            }

            if (s != "")
            {
                Clipboard.SetText(s);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the selection only after its text has reached the clipboard.
        /// </summary>
        private void CutComment()
        {
            if (CopyComment())
            {
                DelComment();
            }
        }

        /// <summary>
        /// Sets each selected cell to " " and commits it, which DG_CellEndEdit treats as deleting
        /// that register's comment, then records one undo step if anything was selected.
        /// </summary>
        private void DelComment()
        {
            DataGridViewCell[] CellArr = new DataGridViewCell[CurDGArr[(int)ActiveReg].SelectedCells.Count];
            CurDGArr[(int)ActiveReg].SelectedCells.CopyTo(CellArr, 0);

            for (int i = 0; i < CellArr.Length; i++)
            {
                CellArr[i].Value = " ";
                CallCellEdit(CellArr[i].RowIndex, CellArr[i].ColumnIndex);
            }
            if (CellArr.Length > 0)
            {
                thisPLC.RegCommentReUndo.NewChange();
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
                //UndoRedo队列相关
            }
        }

        /// <summary>
        /// Runs the end-edit commit for one cell of the active grid directly, as if the user had
        /// just finished editing it.
        /// </summary>
        private void CallCellEdit(int RowIndex, int ColumnIndex)
        {
            DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(ColumnIndex, RowIndex);
            DG_CellEndEdit(CurDGArr[(int)ActiveReg], e);
        }

        /// <summary>
        /// Lock blocks a second Undo or Redo from starting while this one is still running.
        /// </summary>
        private void toolBtnUndo_Click(object sender, EventArgs e)
        {
            if (Lock == false)
            {
                Lock = true;
                thisPLC.RegCommentReUndo.Undo();
                Lock = false;
            }
        }

        private void toolBtnRedo_Click(object sender, EventArgs e)
        {
            if (Lock == false)
            {
                Lock = true;
                thisPLC.RegCommentReUndo.Redo();
                Lock = false;
            }
        }

        /// <summary>
        /// IsEnd returning 1 disables Redo and returning -1 disables Undo; any other value enables
        /// both.
        /// </summary>
        public void ToolBtnReUndoEnabled()
        {
            if (thisPLC.RegCommentReUndo.IsEnd() == 1)
            {
                toolBtnRedo.Enabled = false;
            }
            else
            {
                toolBtnRedo.Enabled = true;
            }
            if (thisPLC.RegCommentReUndo.IsEnd() == -1)
            {
                toolBtnUndo.Enabled = false;
            }
            else
            {
                toolBtnUndo.Enabled = true;
            }
        }

        #region 其它
        /// <summary>
        /// 填充寄存器表格
        /// </summary>
        public void FillDGRegComment()
        {
            // Redraws the active register type in the current view.
            ShowGrid(ActiveReg);
        }
        /// <summary>
        /// 填充寄存器表格
        /// </summary>
        public void FillDGRegComment(bool mIsAllReg)
        {
            // The setter may refuse the used view, leaving the current one; when the view does
            // change, the setter has already drawn it, so this draws it a second time.
            IsAllReg = mIsAllReg;
            ShowGrid(ActiveReg);
        }

        /// <summary>
        /// Makes this form's PLC the project's active PLC and redraws, so the grid picks up ladder
        /// and comment changes made elsewhere.
        /// </summary>
        private void ShowRegCommentForm_Activated(object sender, EventArgs e)
        {
            XCPProject.ActivePLC = thisPLC;
            ShowGrid(ActiveReg);
        }

        private void ShowRegCommentForm_Enter(object sender, EventArgs e)
        {
            XCPProject.ActivePLC = thisPLC;
        }

        /// <summary>
        /// Returns whichever grid is currently visible, matching the current view and register
        /// type.
        /// </summary>
        public DataGridView GetPrintControl()
        {
            return CurDGArr[(int)ActiveReg];
        }
        #endregion

        private void toolBtnType_Click(object sender, EventArgs e)
        {
            // Flips between the two views; the setter ignores the request for the used view unless
            // the save mode is normal.
            IsAllReg = !IsAllReg;
        }

        private void toolStripSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a history entry runs the search on the selected text.
            SearchReg();
        }

        /// <summary>
        /// Forces the search text to upper case while keeping the caret position. Assigning Text
        /// raises TextChanged again, and IsChanged makes that nested call return at once. On an
        /// exception the guard is reset before rethrowing, so later edits are still handled.
        /// </summary>
        private void toolStripSearch_TextChanged(object sender, EventArgs e)
        {
            if (IsChanged == false)
            {
                IsChanged = true;
            }
            else
            {
                return;
            }
            try
            {
                string s = this.toolStripSearch.Text.ToUpper();
                if (s != this.toolStripSearch.Text)
                {
                    int Start = this.toolStripSearch.SelectionStart;
                    this.toolStripSearch.Text = s;
                    this.toolStripSearch.SelectionStart = Start;
                }
                IsChanged = false;
            }
            catch (Exception)
            {
                IsChanged = false;
                throw;
            }
        }
        #endregion
    }
}
