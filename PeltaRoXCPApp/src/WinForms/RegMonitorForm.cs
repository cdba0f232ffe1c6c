/*
 * Displays and edits PLC register values live. Each register view is a grid whose rows hold
 * ColCount consecutive registers, grouped by the model's sections. InitGridShow lays out each
 * view's sections, ShowGrid builds a view's rows when it is first needed, and FillGrid paints the
 * visible cells from the memory image held by thisPLC.XCRegMoni. While IsMonitor is set, a 50 ms
 * timer repaints in OnColor; otherwise values are painted red. GetCellMoniComm turns a cell into a
 * register description that reading, editing and bit toggling all share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;
using WeifenLuo.WinFormsUI.Docking;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 寄存器监控窗口：每种寄存器一个表格，每行 ColCount 个寄存器，按段(RegSection)排列。
    /// RegMoni.GatherDataMoni reads GridShow[ActiveReg] and lays the rows out the same way as
    /// BuildRows: in the T and C views each row of numbers takes two grid rows, the coil states
    /// and then the current values.
    /// </summary>
    public class RegMonitorForm : DockContent
    {
        private static MultiLanguage.LangRegMonitorFormStruct Lang = MultiLanguage.LangRegMonitorForm;

        /// <summary>
        /// Layout of one view: its grid, the internal register type it reads, the name the user
        /// sees, the registers per row and the sections shown.
        /// </summary>
        public struct GridShowStruct
        {
            public DataGridView DG;
            public InternalRegTypeEnum RegType;
            public string UserRegName;
            public int ColCount;
            public List<RegSectionDetailStruct> RegSection;
        }

        readonly PLC thisPLC;
        /// <summary>
        /// Indexed by the ShowRegEnum integer value; All has no entry.
        /// </summary>
        public GridShowStruct[] GridShow;
        public ShowRegEnum ActiveReg = ShowRegEnum.X;
        /// <summary>
        /// Set for every view by InitGridShow and cleared by ShowGrid after BuildRows, so rows are
        /// rebuilt only when a view is shown after a layout change.
        /// </summary>
        private bool[] NeedUpdateShow;
        private bool _IsMonitor;
        /// <summary>
        /// True only while the form is hidden after monitoring was running, so showing it again
        /// restarts monitoring.
        /// </summary>
        private bool HideIsMonitor = false;
        /// <summary>
        /// Text color of values while monitoring, taken from AppConfig at construction and replaced
        /// by ChangeOnColor.
        /// </summary>
        private Color OnColor;

        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton toolBtnMonitor;
        private ToolStripComboBox cmbSection;
        private Panel panel1;
        private Timer timerMoni;

        public RegMonitorForm(PLC mPLC)
        {
            InitializeComponent();
            thisPLC = mPLC;
            OnColor = AppConfig.AppColor.Monitor;
            InitGridShow();
        }

        /// <summary>
        /// Same pattern as FreeMonitorForm: stopping only clears the flag, and the timer's next
        /// tick paints the values red and switches itself off.
        /// </summary>
        public bool IsMonitor
        {
            get { return _IsMonitor; }
            set
            {
                _IsMonitor = value;
                if (value)
                {
                    // Starts the register monitor's own timer and this form's repaint timer
                    // together.
                    thisPLC.XCRegMoni.TimerStart();
                    timerMoni.Enabled = true;
                }
                else
                {
                    thisPLC.XCRegMoni.TimerStop();
                }
                toolBtnMonitor.Checked = value;
                MainForm.GetInstance().SetRegMonitorBtnCheckState(value);
                if (value)
                {
                    // The PLC status timer is switched on when monitoring starts; stopping leaves
                    // it as it is.
                    MainForm.GetInstance().SetGetPLCStatusTimerEnable(value);
                }
            }
        }

        /// <summary>
        /// Rebuilds the register layout of every view from the PLC model. Views up to FD8000 use
        /// the model's sections (D and FD only those below 8000, as RegInfo.GetRegRangeInfo); ID,
        /// QD, ED and FS are one range of internal numbers taken from RegInfo.ShowRegInfo.
        /// </summary>
        public void InitGridShow()
        {
            // All is excluded, so there are ShowRegEnum.All views numbered from 0.
            int n = (int)ShowRegEnum.All;
            if (GridShow == null)
            {
                GridShow = new GridShowStruct[n];
                NeedUpdateShow = new bool[n];
            }
            for (int i = 0; i < n; i++)
            {
                ShowRegStruct show = RegInfo.ShowRegInfo[i];
                // A later call keeps the existing grids and their handlers and replaces only the
                // layout data.
                if (GridShow[i].DG == null)
                {
                    GridShow[i].DG = NewGrid();
                }
                GridShow[i].RegType = show.InternalRegType;
                GridShow[i].UserRegName = show.RegName;
                // Eight per row for X and Y matches their octal numbering in ShowName; the other
                // views show ten.
                GridShow[i].ColCount = (i == (int)ShowRegEnum.X || i == (int)ShowRegEnum.Y) ? 8 : 10;
                GridShow[i].RegSection = new List<RegSectionDetailStruct>();
                if (i < (int)ShowRegEnum.ID)
                {
                    // RegSectionInfo is indexed by the internal register type minus one, and a
                    // null section array leaves the view with no sections.
                    RegSectionDetailStruct[] secs = thisPLC.XCRegInfo.RegSectionInfo[(int)show.InternalRegType - 1].SecDetail;
                    for (int j = 0; secs != null && j < secs.Length; j++)
                    {
                        // For D and FD a section is kept only if it starts below 8000; every
                        // section of the other types is kept.
                        if (secs[j].NumMin < 8000 || (show.InternalRegType != InternalRegTypeEnum.D && show.InternalRegType != InternalRegTypeEnum.FD))
                        {
                            GridShow[i].RegSection.Add(secs[j]);
                        }
                    }
                }
                else
                {
                    RegSectionDetailStruct sec = new RegSectionDetailStruct();
                    sec.NumMin = sec.UserNumStart = show.InternalRegStartNum;
                    // For example, a start of 100 with a count of 50 gives the single section 100
                    // to 149.
                    sec.NumMax = show.InternalRegStartNum + show.count - 1;
                    GridShow[i].RegSection.Add(sec);
                }
                NeedUpdateShow[i] = true;
            }
        }

        private DataGridView NewGrid()
        {
            DataGridView DG;
            Utility.InitOneDataGridView(out DG);
            DG.RowHeadersWidth = 80;
            DG.AllowUserToAddRows = false;
            DG.SelectionMode = DataGridViewSelectionMode.CellSelect;
            DG.CellBeginEdit += new DataGridViewCellCancelEventHandler(DG_CellBeginEdit);
            DG.CellEndEdit += new DataGridViewCellEventHandler(DG_CellEndEdit);
            DG.CellDoubleClick += new DataGridViewCellEventHandler(DG_CellDoubleClick);
            DG.Scroll += new ScrollEventHandler(DG_Scroll);
            panel1.Controls.Add(DG);
            return DG;
        }

        /// <summary>
        /// Each row's Tag is its first register number and its header Tag the last number of its
        /// section. The loop is the one in RegMoni.GatherDataMoni, so the rows it reads are the
        /// rows shown.
        /// </summary>
        private void BuildRows(int i)
        {
            GridShowStruct g = GridShow[i];
            // T and C use two grid rows per line of registers, so RowIndex advances by 2 and every
            // line starts on an even row.
            int step = (i == (int)ShowRegEnum.T || i == (int)ShowRegEnum.C) ? 2 : 1;
            List<int[]> rows = new List<int[]>();
            int RowIndex = 0;
            int PrevMax = 0;
            foreach (RegSectionDetailStruct sec in g.RegSection)
            {
                // If a section starts inside the previous section's last ColCount-aligned block,
                // the index steps back one line. With ColCount 10 and a previous end of 95, the
                // limit is 95 - 5 + 9 = 99. A section from 97 then takes that last grid row, and
                // being later in the list its Tags overwrite the earlier ones; one from 99 on
                // starts a new row.
                if (sec.NumMin > 0 && PrevMax > 0 && sec.NumMin < PrevMax - PrevMax % g.ColCount + g.ColCount - 1)
                {
                    RowIndex -= step;
                }
                PrevMax = sec.NumMax;
                for (int j = sec.NumMin; j <= sec.NumMax; j += g.ColCount)
                {
                    // Each entry holds the grid row, the first register of the line and the last
                    // register of its section.
                    rows.Add(new int[] { RowIndex, j, sec.NumMax });
                    RowIndex += step;
                }
            }
            g.DG.Rows.Clear();
            g.DG.ColumnCount = g.ColCount;
            for (int c = 0; c < g.ColCount; c++)
            {
                g.DG.Columns[c].HeaderText = c.ToString();
                g.DG.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // RowIndex now equals the number of grid rows needed; setting RowCount creates them
            // before their Tags are assigned.
            g.DG.RowCount = RowIndex;
            foreach (int[] row in rows)
            {
                for (int k = 0; k < step; k++)
                {
                    // Both rows of a T or C line carry the same register numbers; GetCellMoniComm
                    // tells them apart by an odd row index.
                    g.DG.Rows[row[0] + k].Tag = row[1];
                    g.DG.Rows[row[0] + k].HeaderCell.Tag = row[2];
                    g.DG.Rows[row[0] + k].HeaderCell.Value = ShowName(i, row[1], k == 1);
                }
            }
        }

        /// <summary>
        /// The name the user sees for an internal number; X and Y are octal, and the value rows of
        /// the T and C views are named TD and CD.
        /// </summary>
        private string ShowName(int i, int Num, bool IsValueRow)
        {
            ShowRegStruct show = RegInfo.ShowRegInfo[i];
            // The value rows use the enum value five places after the view's register type, named
            // with ToString.
            string name = IsValueRow ? ((InternalRegTypeEnum)((byte)GridShow[i].RegType + 5)).ToString() : show.RegName;
            // For example, in an X view with RegName X, startRegNum 0 and InternalRegStartNum 0,
            // internal number 9 is named X11 in octal; other views use decimal.
            return name + Convert.ToString(show.startRegNum + Num - show.InternalRegStartNum, GridShow[i].ColCount == 8 ? 8 : 10);
        }

        public void ShowGrid(ShowRegEnum Reg)
        {
            int i = (int)Reg;
            // Values at or past GridShow.Length, such as ShowRegEnum.All, have no monitor view and
            // are ignored.
            if (i >= GridShow.Length)
            {
                return;
            }
            ActiveReg = Reg;
            if (NeedUpdateShow[i])
            {
                BuildRows(i);
                NeedUpdateShow[i] = false;
            }
            GridShow[i].DG.BringToFront();
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                if (item is ToolStripButton && item.Tag != null)
                {
                    ((ToolStripButton)item).Checked = (int)item.Tag == i;
                }
            }
            // Combo entries follow RegSection order, which cmbSection_SelectedIndexChanged uses to
            // map an index back to a section.
            cmbSection.Items.Clear();
            foreach (RegSectionDetailStruct sec in GridShow[i].RegSection)
            {
                cmbSection.Items.Add(ShowName(i, sec.NumMin, false) + "-" + ShowName(i, sec.NumMax, false));
            }
            // The page is painted at once, red when not monitoring.
            FillGrid(IsMonitor ? OnColor : Color.Red);
        }

        public void ChangeOnColor(Color C)
        {
            OnColor = C;
        }

        public void ChangeFormText()
        {
            this.Text = thisPLC.Info.Name + " - " + Lang.RegMonitor;
            TabText = Text;
        }

        /// <summary>
        /// One register of the active view at a grid cell; false for cells past the section end.
        /// </summary>
        private bool GetCellMoniComm(int RowIndex, int ColIndex, out MonitorCommStruct Moni)
        {
            Moni = new MonitorCommStruct();
            DataGridView DG = GridShow[(int)ActiveReg].DG;
            // Negative indexes, as grid events give for header cells, and rows without a Tag give
            // false.
            if (RowIndex < 0 || ColIndex < 0 || DG.Rows[RowIndex].Tag == null)
            {
                return false;
            }
            // For example, a row Tag of 90 in column 7 gives register 97, which is rejected if its
            // section ends at 95.
            int n = (int)DG.Rows[RowIndex].Tag + ColIndex;
            if (n > (int)DG.Rows[RowIndex].HeaderCell.Tag)
            {
                return false;
            }
            Moni.RegType = GridShow[(int)ActiveReg].RegType;
            if ((ActiveReg == ShowRegEnum.T || ActiveReg == ShowRegEnum.C) && RowIndex % 2 == 1)
            {
                // Odd rows of T and C views are the value rows, so the type moves five places on
                // to the value register type.
                Moni.RegType = (InternalRegTypeEnum)((byte)Moni.RegType + 5);
            }
            InternalRegInfoStruct info = RegInfo.InterRegInfo[(byte)Moni.RegType - 1];
            // The address is the type's start address from RegInfo.InterRegInfo plus the internal
            // number.
            Moni.FirstAddr = Moni.EndAddr = info.StartAddr + n;
            Moni.Count = 1;
            Moni.Bit_Word = Moni.ShowBit_Word = info.Bit_Word;
            Moni.OffSet = -1;
            Moni.OperandString = Moni.RegType.ToString() + n;
            return true;
        }

        /// <summary>
        /// Reads the PLC memory image directly, so a register beyond the image shows blank.
        /// </summary>
        private string GetValStr(MonitorCommStruct Moni)
        {
            // Undoes the start-address offset added in GetCellMoniComm to get the index into the
            // memory image.
            int n = Moni.FirstAddr - RegInfo.InterRegInfo[(byte)Moni.RegType - 1].StartAddr;
            if (Moni.Bit_Word)
            {
                System.Collections.BitArray bits = thisPLC.XCRegMoni.GetPLCBitMemBuf(Moni.RegType);
                return n < bits.Length ? (bits[n] ? "ON" : "OFF") : "";
            }
            short[] words = thisPLC.XCRegMoni.GetPLCWordMemBuf(Moni.RegType);
            return n < words.Length ? words[n].ToString() : "";
        }

        private void FillGrid(Color C)
        {
            DataGridView DG = GridShow[(int)ActiveReg].DG;
            // A negative index means no row is displayed, for example in a view with no rows, so
            // nothing is painted.
            if (DG.FirstDisplayedScrollingRowIndex < 0)
            {
                return;
            }
            if (DG.DefaultCellStyle.ForeColor != C)
            {
                DG.DefaultCellStyle.ForeColor = C;
                // Mono repaints only the cells whose value changes.
                DG.Invalidate();
            }
            int FirstRowIndex = DG.FirstDisplayedScrollingRowIndex;
            // DisplayedRowCount(true) also counts a partly visible last row, and Min keeps the
            // range inside the grid.
            int LastRowIndex = Math.Min(DG.RowCount, FirstRowIndex + DG.DisplayedRowCount(true));
            MonitorCommStruct Moni;
            for (int r = FirstRowIndex; r < LastRowIndex; r++)
            {
                for (int c = 0; c < DG.ColumnCount; c++)
                {
                    // The cell being edited keeps the text the user is typing.
                    if (DG.IsCurrentCellInEditMode && DG.CurrentCell.RowIndex == r && DG.CurrentCell.ColumnIndex == c)
                    {
                        continue;
                    }
                    // Cells past their section's end keep whatever they already hold.
                    if (GetCellMoniComm(r, c, out Moni))
                    {
                        DG[c, r].Value = GetValStr(Moni);
                    }
                }
            }
        }

        private void timerMoni_Tick(object sender, EventArgs e)
        {
            if (IsMonitor)
            {
                FillGrid(OnColor);
            }
            else
            {
                FillGrid(Color.Red);
                // This red repaint is the last tick after monitoring stops; later repaints come
                // from scrolling or changing the page or section.
                timerMoni.Enabled = false;
            }
        }

        private void DG_Scroll(object sender, ScrollEventArgs e)
        {
            // While monitoring the timer repaints; otherwise rows scrolled into view are filled
            // once from the stored image.
            if (!IsMonitor)
            {
                FillGrid(Color.Red);
            }
        }

        /// <summary>
        /// Only word registers are typed in; bits are switched by double-click.
        /// </summary>
        private void DG_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            MonitorCommStruct Moni;
            // Editing is cancelled for cells outside a section and for bit registers.
            e.Cancel = !GetCellMoniComm(e.RowIndex, e.ColumnIndex, out Moni) || Moni.Bit_Word;
        }

        private void DG_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            MonitorCommStruct Moni;
            DataGridView DG = (DataGridView)sender;
            // An emptied cell writes nothing.
            if (!GetCellMoniComm(e.RowIndex, e.ColumnIndex, out Moni) || DG[e.ColumnIndex, e.RowIndex].Value == null)
            {
                return;
            }
            short val;
            // Text that GetShortFromShowStyle rejects as a decimal short shows InputValErr and
            // writes nothing.
            if (!Utility.GetShortFromShowStyle(ShowStyleEnum.Decimal, DG[e.ColumnIndex, e.RowIndex].Value.ToString(), out val))
            {
                Utility.ShowErrMsg(Lang.InputValErr);
                return;
            }
            // The result text of the write goes to Utility.ShowErrMsg.
            Utility.ShowErrMsg(thisPLC.XCRegMoni.SetWordOfReg_Coil(Moni, val));
        }

        private void DG_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            MonitorCommStruct Moni;
            if (GetCellMoniComm(e.RowIndex, e.ColumnIndex, out Moni) && Moni.Bit_Word)
            {
                // Writes ON unless the cell now reads ON, so a blank value beyond the image also
                // writes ON.
                Utility.ShowErrMsg(thisPLC.XCRegMoni.SetBitOfReg_Coil(Moni, GetValStr(Moni) != "ON"));
            }
        }

        private void toolBtnReg_Click(object sender, EventArgs e)
        {
            // The Tag holds the view index set in InitializeComponent.
            ShowGrid((ShowRegEnum)(int)((ToolStripItem)sender).Tag);
        }

        /// <summary>
        /// Scrolls to the first row of the chosen section.
        /// </summary>
        private void cmbSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the items in ShowGrid can leave no selection, so -1 is ignored.
            if (cmbSection.SelectedIndex < 0)
            {
                return;
            }
            DataGridView DG = GridShow[(int)ActiveReg].DG;
            int first = GridShow[(int)ActiveReg].RegSection[cmbSection.SelectedIndex].NumMin;
            for (int r = 0; r < DG.RowCount; r++)
            {
                // Tags are boxed ints, so Equals compares their values, and the first row whose
                // line starts at the section's NumMin is the one scrolled to.
                if (Equals(DG.Rows[r].Tag, first))
                {
                    DG.FirstDisplayedScrollingRowIndex = r;
                    FillGrid(IsMonitor ? OnColor : Color.Red);
                    break;
                }
            }
        }

        private void toolBtnMonitor_Click(object sender, EventArgs e)
        {
            PLCStatusEnum tempStatus;
            // A CheckIsOnLine result of 0 is taken as online; monitoring then toggles from the
            // button's current check state.
            if (thisPLC.CheckIsOnLine(out tempStatus) == 0)
            {
                IsMonitor = !toolBtnMonitor.Checked;
            }
            else
            {
                Utility.ShowErrMsg(Lang.CantRegMonitorWhenOffline);
            }
        }

        private void RegMonitorForm_Load(object sender, EventArgs e)
        {
            ChangeFormText();
            ShowGrid(ActiveReg);
        }

        /// <summary>
        /// Hiding stops monitoring and showing again resumes it, as in FreeMonitorForm.
        /// </summary>
        private void RegMonitorForm_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
            {
                if (IsMonitor)
                {
                    IsMonitor = false;
                    HideIsMonitor = true;
                }
            }
            else if (HideIsMonitor)
            {
                IsMonitor = true;
                HideIsMonitor = false;
            }
        }

        private void RegMonitorForm_Activated(object sender, EventArgs e)
        {
            // Both Activated and Enter make this form's PLC the project's active one.
            XCPProject.ActivePLC = thisPLC;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new ToolStrip();
            this.toolBtnMonitor = new ToolStripButton();
            this.cmbSection = new ToolStripComboBox();
            this.panel1 = new Panel();
            this.timerMoni = new Timer(this.components);
            this.SuspendLayout();
            this.toolBtnMonitor.Text = "Monitor";
            this.toolBtnMonitor.Click += new EventHandler(this.toolBtnMonitor_Click);
            this.toolStrip1.Items.Add(this.toolBtnMonitor);
            this.toolStrip1.Items.Add(new ToolStripSeparator());
            for (int i = 0; i < (int)ShowRegEnum.All; i++)
            {
                ToolStripButton btn = new ToolStripButton(((ShowRegEnum)i).ToString());
                btn.Tag = i;
                btn.Click += new EventHandler(this.toolBtnReg_Click);
                this.toolStrip1.Items.Add(btn);
            }
            this.toolStrip1.Items.Add(new ToolStripSeparator());
            this.cmbSection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSection.SelectedIndexChanged += new EventHandler(this.cmbSection_SelectedIndexChanged);
            this.toolStrip1.Items.Add(this.cmbSection);
            this.panel1.Dock = DockStyle.Fill;
            this.timerMoni.Interval = 50;
            this.timerMoni.Tick += new EventHandler(this.timerMoni_Tick);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.ClientSize = new Size(770, 300);
            this.HideOnClose = true;
            this.Name = "RegMonitorForm";
            this.Load += new EventHandler(this.RegMonitorForm_Load);
            this.Activated += new EventHandler(this.RegMonitorForm_Activated);
            this.Enter += new EventHandler(this.RegMonitorForm_Activated);
            this.VisibleChanged += new EventHandler(this.RegMonitorForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
