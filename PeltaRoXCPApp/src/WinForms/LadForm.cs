/*
 * Hosts one PLC's program in two interchangeable views: a ladder diagram painted cell by cell into
 * a virtual-mode grid, and a plain-text instruction list with a step-number gutter drawn beside
 * it. CurDGVisible decides which view shows. LadToInstList and InstListToLad convert between the
 * views through the PLC's Lad and InstList objects, and switch the view only when conversion
 * succeeds. Grid edits go through EditOneInst and the Lad multi-node methods, then renumber the
 * row-header steps with UpdateDGSteps and, where text changed, record an undo point and flag the
 * project for saving. Screen and print painting both go through DrawCell, while RefreshLad, run by
 * the MyThread built in the constructor, invalidates visible cells during monitoring. Key and
 * context-menu actions funnel through EditLad_Inst, which sends them to the ladder or the text
 * editor by the current view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Threading;

using WeifenLuo.WinFormsUI.Docking;
using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.XCPLC.SequenceBlock;
using PeltaRo.XCPApp.UserControl;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 梯形图和指令表的编辑操作
    /// </summary>
    public enum EditOptEnum { SelAll, Copy, Paste, Cut, Del, Redo, Undo, InsertOneRow, DelOneRow }

    /// <summary>
    /// A docked document window holding one PLC's ladder grid (DG), its instruction-list text box
    /// (txtInstList inside panel1) and the floating instruction input (txtInst). The Lad and
    /// InstList objects belong to the PLC and are only borrowed here; the form reads and writes
    /// them directly.
    /// </summary>
    public class LadForm : DockContent
    {
        /// <summary>
        /// Localised captions shared by every instance; InitDGMenu shadows it with the free-monitor
        /// strings inside its number-format block.
        /// </summary>
        private static MultiLanguage.LangLadFormStruct Lang = MultiLanguage.LangLadForm;
        /// <summary>
        /// Grid column of a sequence block's condition node; the next column holds its result node.
        /// InitDGMenu maps a right-click on either column to that node, and RefreshLad also
        /// invalidates block cells at or right of this column.
        /// </summary>
        private const int SqBlocks_BaseCol = 10;
        /// <summary>
        /// Shared renderer: DrawCell re-targets it at a fresh surface and sets ForeColor for each
        /// cell, so its state is valid only during one DrawCell call.
        /// </summary>
        public DrawLadNode Draw;
        /// <summary>
        /// NewChange is called only after an EditOneInst that changed a cell's text; Undo and Redo
        /// are reached through EditLadKey.
        /// </summary>
        public LadRedoUndo ReUndo;
        PLC thisPLC;
        Lad thisLad;
        InstList thisInstList;
        public LadExpand LadExp;
        /// <summary>
        /// Width given to every ladder column, and four times it to the last column. In Fill mode
        /// ResizeDGWidth recomputes it from the grid width; otherwise it keeps the value ZoomIn_Out
        /// last scaled it to.
        /// </summary>
        public int DGColWidth;
        /// <summary>
        /// Snapshot of the instruction-list text taken right after a successful ladder-to-list
        /// conversion.
        /// </summary>
        private string tmpInstList = "";
        /// <summary>
        /// Created stopped; SetThreadDG starts and stops it, and RefreshLad stops it itself once
        /// monitoring ends.
        /// </summary>
        MyThread Thd;
        public Navigation LadNavigation;
        /// <summary>
        /// Written when this form is hidden and read when it becomes visible again, to decide
        /// whether the shared search/replace window is shown once more.
        /// </summary>
        private bool IsSearchReplaceFormVisible;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timerLad;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        public System.Windows.Forms.TextBox txtInstList;
        private System.Windows.Forms.PictureBox picSteps;
        private System.Windows.Forms.ContextMenuStrip DGMenu;
        private System.Windows.Forms.Timer timerDG;
        public InstructionInput txtInst;
        public MyDataGridView DG;

        /// <summary>
        /// Backing field for CurDGVisible; writing it directly skips the panel, grid, timer and
        /// caption updates the property setter performs.
        /// </summary>
        public bool _CurDGVisible = true;
        /// <summary>
        /// Order matters here: the instruction list gets its text box before any conversion, the
        /// Lad initialises DG before LadExpand and DrawLadNode are built on it, and
        /// ShowHideRegComment dereferences Draw, so it can only run after Draw exists.
        /// </summary>
        public LadForm(PLC mPLC)
        {
            InitializeComponent();

            thisPLC = mPLC;
            thisInstList = thisPLC.XCList;
            thisInstList.txtInstList = txtInstList;
            thisLad = thisPLC.XCLad;
            thisLad.InitDataGridView(DG, thisPLC);
            LadExp = new LadExpand(thisLad, thisPLC);
            Draw = new DrawLadNode(thisLad, thisPLC);
            // ShowHideRegComment flips Draw.IsShowComment rather than setting it, so with the
            // setting at 1 the renderer starts in the opposite state from the one DrawLadNode was
            // built with.
            if (AppConfig.IsShowLadComment == 1)
            {
                ShowHideRegComment(null, null);
            }
            ReUndo = new LadRedoUndo(thisPLC, 11);
            Thd = new MyThread("Thread_RefreshLad", RefreshLad, 250);        //显示监控值线程

            LadNavigation = new Navigation(thisPLC, DG);
        }

        /// <summary>
        /// True shows the ladder grid, false the instruction-list panel; exactly one of them is
        /// visible after each set.
        /// </summary>
        public bool CurDGVisible
        {
            get { return _CurDGVisible; }
            set
            {
                _CurDGVisible = value;
                panel1.Visible = !value;
                DG.Visible = value;
                // timerLad redraws the step gutter, so it runs only while the text view is
                // showing.
                timerLad.Enabled = !value;
                ChangeFormText();
            }
        }

        public bool HelpEnable
        {
            get { return txtInst.HelpEnable; }
            set { txtInst.HelpEnable = value; }
        }
        /// <summary>
        /// The dock tab text is copied from the caption so the tab and title always name the PLC
        /// and the active editor.
        /// </summary>
        public void ChangeFormText()
        {
            if (CurDGVisible)
            {
                this.Text = thisPLC.Info.Name + " - " + Lang.LadEdit;
            }
            else
            {
                this.Text = thisPLC.Info.Name + " - " + Lang.InstEdit;
            }
            base.TabText = this.Text;
        }

        /// <summary>
        /// Reapplies the view state on first load, because the setter may not have run yet, and
        /// tells the main form which view is current so its menus match.
        /// </summary>
        private void LadForm_Load(object sender, EventArgs e)
        {
            ChangeFormText();
            panel1.Visible = !CurDGVisible;
            DG.Visible = CurDGVisible;
            DG.BackgroundColor = AppConfig.AppColor.Root;
            MainForm.GetInstance().ChooseLad_Inst(CurDGVisible);
        }

        #region 打印相关的处理

        /// <summary>
        /// Printer callback for the instruction-list text box; Printer calls it with the same args
        /// per page. It returns true while rows remain for another page and false when printing is
        /// done or a single current page has been printed.
        /// </summary>
        public bool PrintTxt(object sender, ref Printer.PrintEventArgs e)
        {
            Rectangle rect = new Rectangle();
            TextBox PrintTxtBox = (TextBox)sender;
            int l = e.Rect.Left;
            int t = e.Rect.Top;

            rect.Y = t;
            // Setup runs only on the first call, while PageCount is still 0; later pages reuse the
            // indices saved in e.
            if (e.PageCount == 0)
            {
                // The end row is clamped to the last text line before the range is chosen;
                // Selection and SomePages keep the caller's start row with only this clamp.
                if (e.EndRowIndex > PrintTxtBox.Lines.Length - 1)
                {
                    e.EndRowIndex = PrintTxtBox.Lines.Length - 1;
                }

                switch (e.PrintRange)
                {
                    case System.Drawing.Printing.PrintRange.AllPages:
                        e.FstRowIndex = 0;
                        e.EndRowIndex = PrintTxtBox.Lines.Length - 1;
                        break;

                    case System.Drawing.Printing.PrintRange.CurrentPage:
                        // CurrentPage starts at the caret's line and runs to the end, but the loop
                        // below stops after one page.
                        e.FstRowIndex = Utility.GetCursorPos(PrintTxtBox).Y;
                        e.EndRowIndex = PrintTxtBox.Lines.Length - 1;
                        break;

                    case System.Drawing.Printing.PrintRange.Selection:
                        break;

                    case System.Drawing.Printing.PrintRange.SomePages:
                        break;
                }

                // Page count is rows times line height over page height plus one; 120 rows at 20
                // high on a 600-high page gives 2400 / 600 + 1 = 5 pages.
                e.PageCount = ((e.EndRowIndex - e.FstRowIndex + 1) * (int)Printer.CurStrSize.Height / e.Rect.Height) + 1;
            }

            rect.Height = (int)Printer.CurStrSize.Height;

            int i;
            for (i = e.FstRowIndex; i <= e.EndRowIndex; i++)
            {
                rect.X = l ;

                // Step numbers come from ArrInst at the same index as the text line, so ArrInst
                // must hold an entry for every printed line; blank entries get no number.
                if (thisInstList.ArrInst[i].strInst != "")
                {
                    Printer.DrawString(thisInstList.ArrInst[i].AccSteps.ToString(), rect, e.Graphics, Printer.AlignmentEnum.Right, Printer.AlignmentEnum.Middle);
                }

                Printer.DrawString("\t" + PrintTxtBox.Lines[i], rect, e.Graphics, Printer.AlignmentEnum.Left, Printer.AlignmentEnum.Middle);

                // Y is recomputed from the row's offset within this page, since FstRowIndex
                // restarts each page; with top 100, line height 20, FstRowIndex 40 and i 42 the
                // next row lands at 100 + 20 * 3 = 160.
                rect.Y = t + (int)Printer.CurStrSize.Height * (i - e.FstRowIndex + 1);

                // Once the next row would start below the page, CurrentPage printing stops; other
                // ranges save the next row as the new start and ask for another page, unless that
                // row is past the end.
                if (rect.Y > e.Rect.Bottom)
                {
                    if (e.PrintRange == System.Drawing.Printing.PrintRange.CurrentPage)
                    {
                        return false;
                    }
                    else
                    {
                        e.FstRowIndex = i + 1;
                        if (e.FstRowIndex <= e.EndRowIndex)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        //若返回True说明打印还未结束
        public bool PrintDG(object sender, ref Printer.PrintEventArgs e)
        {
            Rectangle rect = new Rectangle();
            DataGridView PrintDG = (DataGridView)sender;
            // The left margin is widened by half; a 40-unit margin becomes 60.
            int l = (int)((float)e.Rect.Left * 1.5);
            int t = e.Rect.Top;

            // Columns are only ever shrunk to fit: a 900-wide page for a 1020-wide grid gives -120
            // / 12 = -10 per column, while a wider page clamps the correction to 0 so the drawing
            // keeps its screen size.
            int cw = (e.Rect.Width - PrintDG.Width);
            int CorrectWidth = cw / 12;
            if (CorrectWidth > 0)
            {
                CorrectWidth = 0;    //不能再放大了
            }
            rect.Y = t;

            // Like PrintTxt, range and page count are worked out only on the first call and
            // carried in e across pages.
            if(e.PageCount == 0)
            {
                if (e.EndRowIndex > thisLad.RowCount - 1)
                {
                    e.EndRowIndex = thisLad.RowCount - 1;
                }

                switch (e.PrintRange)
                {
                    case System.Drawing.Printing.PrintRange.AllPages:
                        e.FstRowIndex = 0;
                        e.EndRowIndex = thisLad.RowCount - 1;
                        break;

                    case System.Drawing.Printing.PrintRange.CurrentPage:
                        // CurrentPage starts at the grid's current row; the loop below stops after
                        // one page.
                        e.FstRowIndex = PrintDG.CurrentRow.Index;
                        e.EndRowIndex = thisLad.RowCount - 1;
                        break;

                    case System.Drawing.Printing.PrintRange.Selection:
                        DataGridViewSelectedCellCollection dgvSlc = PrintDG.SelectedCells;
                        break;

                    case System.Drawing.Printing.PrintRange.SomePages:
                        break;
                }

				//根据展开行数计算总页数
				int pagestart = t;
				// Pages are counted over visible rows only, so collapsed rows take no space. With
				// top 0, bottom 200 and rows 50 high, six visible rows run 50, 100, 150, 200, then
				// 250 overflows (page 1, restart at 0), and the sixth row is the last, giving page
				// 2.
				e.PageCount = 0;
				for (int i = e.FstRowIndex; i <= e.EndRowIndex; ++i)
				{
					if (PrintDG.Rows[i].Visible == true)
					{
						pagestart += thisLad.DGRowHeight;
						if (pagestart > e.Rect.Bottom)
						{
							pagestart = t;
							e.PageCount += 1;
						}
						//最后一页
						else if (i == (e.EndRowIndex))
						{
							e.PageCount += 1;
						}
					}
				}            
            }

			// Hidden rows are skipped without moving Y, matching the page count above.
			for (int i = e.FstRowIndex; i <= e.EndRowIndex; i++)
            {
				if (PrintDG.Rows[i].Visible == true)
				{
					rect.X = l;
					rect.Height = thisLad.DGRowHeight;
					Rectangle LadTagRect = rect;
					LadTagRect.X = rect.X - rect.Width;
					// The row's expand-tag colour is painted on a white background just left of
					// the first column.
					LadExp.DrawTagColor(e.Graphics, LadTagRect, i, Color.White);

					for (int j = 0; j < thisLad.ColCount; j++)
					{
						rect.Width = PrintDG.Columns[j].Width + CorrectWidth;
						// DrawCell in print mode draws straight onto the page with a white fill
						// and black ink.
						DrawCell(i, j, e.Graphics, rect, true);

						rect.X += (PrintDG.Columns[j].Width + CorrectWidth);
					}

					rect.Y += thisLad.DGRowHeight;

					// Same paging rule as the text printout: CurrentPage ends after one page,
					// other ranges continue from the next row.
					if (rect.Y > e.Rect.Bottom)
					{
						if (e.PrintRange == System.Drawing.Printing.PrintRange.CurrentPage)
						{
							return false;
						}
						else
						{
							e.FstRowIndex = i + 1;
							if (e.FstRowIndex <= e.EndRowIndex)
							{
								return true;
							}
						}
					}
				}
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Paints one ladder cell. On screen it draws into a cell-sized bitmap at origin 0,0 and
        /// copies that to the cell bounds afterwards; for print it draws directly on the page
        /// Graphics at the given rectangle.
        /// </summary>
        private void DrawCell(int RowIndex, int ColIndex, Graphics Graphic, Rectangle CellRect, bool IsPrint)
        {
            Pen mypen = new Pen(Color.Empty, 1);
            Rectangle MyCellRect;
            Bitmap mybitmap = null;
            Graphics MyGraphic;

            if (IsPrint)
            {
                MyCellRect = CellRect;
                MyGraphic = Graphic;
            }
            else
            {
                MyCellRect = new Rectangle(0, 0, CellRect.Width, CellRect.Height);
                mybitmap = new Bitmap(MyCellRect.Width, MyCellRect.Height);
                MyGraphic = Graphics.FromImage(mybitmap);
            }

            if (Draw != null)
            {
                // Points the shared renderer at this call's surface; every Draw call below depends
                // on it.
                Draw.ReSetGraphics(MyGraphic);
            }

            // Background comes from the row's expand head node: its own brush inside its
            // configured column range, otherwise its parent's brush, so a head node used outside
            // its range needs a parent.
            LadExpand.ExpandNode node = LadExp.GetHeadNode(RowIndex);

            if (IsPrint)
            {
                MyGraphic.FillRectangle(Brushes.White, MyCellRect);
            }
            else if (node.Config.IsInColRange(ColIndex))
            {
                MyGraphic.FillRectangle(node.Config.NodeBrush, MyCellRect);
            }
            else
            {
                MyGraphic.FillRectangle(node.Parent.Config.NodeBrush, MyCellRect);
            }

            if (!IsPrint)
            {
                // The dark selection fill is used only for multi-cell selections; a single
                // selected cell is marked by the dashed current-cell frame instead.
                if (DG.SelectedCells.Count > 1)
                {
                    if (DG[ColIndex, RowIndex].Selected)
                    {
                        mypen.Color = Color.DarkBlue;
                        MyGraphic.FillRectangle(mypen.Brush, MyCellRect.X, MyCellRect.Y, MyCellRect.Width, MyCellRect.Height);

                        Draw.ForeColor = Color.White;
                    }
                    else
                    {
                        Draw.ForeColor = AppConfig.AppColor.Line;
                    }
                }
                else
                {
                    Draw.ForeColor = AppConfig.AppColor.Line;
                }
            }
            else
            {
                Draw.ForeColor = Color.Black;
            }

            // A whole-row comment is always drawn as column 0's node, with X moved back to where
            // column 0 starts, so each cell shows its slice of one continuous comment. On screen,
            // with column 0 at x 40 and this cell at x 240, the bitmap is drawn from x -200.
            if (thisLad[RowIndex, 0].NodeType == NodeTypeEnum.ND_COMMENT)
            {
                //如果是整行注释
                Rectangle MyCellRect2 = MyCellRect;
                if (IsPrint)
                {
                    Rectangle r = DG.GetCellDisplayRectangle(0, DG.FirstDisplayedScrollingRowIndex, false);
                    MyCellRect2.X = r.X;
                }
                else
                {
                    MyCellRect2.X = DG.GetCellDisplayRectangle(0, DG.FirstDisplayedScrollingRowIndex, false).X - CellRect.X;
                }
                Draw.DrawNode(RowIndex, 0, MyCellRect2);
            }
            else
            {
                //其他情况
                Draw.DrawNode(RowIndex, ColIndex, MyCellRect);
            }

            //绘制当前单元格的虚线框
            if (!IsPrint && DG.CurrentCell != null)
            {
                if (DG.CurrentCell.ColumnIndex == ColIndex && DG.CurrentCell.RowIndex == RowIndex)
                {
                    // While search/replace is open, the current cell is framed in thicker blue
                    // dashes inset by one pixel; the width is restored so the rail lines below
                    // stay one pixel wide.
                    if (SearchReplaceForm.GetInstance().Visible)//当前搜索替换窗口可见时用蓝色加粗加亮虚线表示当前单元格
                    {
                        mypen.Color = Color.Blue;
                        mypen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        mypen.Width += 1;
                        MyGraphic.DrawRectangle(mypen, MyCellRect.X + 1, MyCellRect.Y + 1, MyCellRect.Width - 2, MyCellRect.Height - 2);
                        mypen.Width -= 1;
                    }
                    else
                    {
                        mypen.Color = Color.Black;
                        mypen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        MyGraphic.DrawRectangle(mypen, MyCellRect.X, MyCellRect.Y, MyCellRect.Width - 1, MyCellRect.Height - 1);
                    }
                }
            }

            //绘制竖线，只画左右两条，不然竖线有宽度
            if (ColIndex == 0 || ColIndex == DG.Columns.Count - 1)
            {
                int tmpx;
                if (ColIndex == 0)
                {
                    tmpx = MyCellRect.Left;
                }
                else
                {
                    // Right is one past the last pixel, so the last column's rail is drawn at
                    // Right - 1 to stay inside the cell.
                    tmpx = MyCellRect.Right - 1;
                }
                mypen.Color = IsPrint ? Color.Black : AppConfig.AppColor.Line; 
                mypen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                MyGraphic.DrawLine(mypen, tmpx, MyCellRect.Top, tmpx, MyCellRect.Bottom);
            }

            // Only the screen path creates the bitmap and its Graphics, so only it copies and
            // releases them; the print path leaves the page Graphics to the printer.
            if (!IsPrint)
            {
                Graphic.DrawImage(mybitmap, CellRect.Left, CellRect.Top);
                mybitmap.Dispose();
                mypen.Dispose();
                MyGraphic.Dispose();
            }
        }
        #region 控制交互及梯形图编辑
        /// <summary>
        /// The column-header row keeps its default painting. Row headers get the expand tag, data
        /// cells get DrawCell, and Handled stops the grid from painting over the result, since a
        /// virtual-mode read-only grid holds no cell values of its own.
        /// </summary>
        private void DG_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            //表格行头单元格绘制梯形图行指示标识
            if (e.ColumnIndex == -1)
            {
                LadExp.DrawTag(e.Graphics, e.CellBounds, e.RowIndex);
            }
            else
            {
                DrawCell(e.RowIndex, e.ColumnIndex, e.Graphics, e.CellBounds, false);
            }
            e.Handled = true;
        }

        void DG_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void DG_Resize(object sender, EventArgs e)
        {
            ResizeDGWidth();
        }

        /// <summary>
        /// In Fill mode the width beside the row headers and a vertical scroll bar is split into
        /// ColumnCount + 3 units: one for each column and four for the last. A grid with 1500 of
        /// room and 12 columns gives 100 per column and 400 for the last. The columns keep these
        /// widths themselves: Mono's Fill would override them and overflow the grid by its
        /// rounding, which scrolls the first column out of sight.
        /// </summary>
        void ResizeDGWidth()
        {
            if (DG.ColumnCount == 0)
            {
                return;
            }

            if (DG.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill)
            {
                // Outside Fill mode DGColWidth keeps whatever ZoomIn_Out last set.
                // A grid still too small for its columns (while it is being laid out) gives them
                // their least width.
                DGColWidth = Math.Max(DG.Columns[0].MinimumWidth, (DG.ClientSize.Width - DG.RowHeadersWidth - SystemInformation.VerticalScrollBarWidth) / (DG.ColumnCount + 3));
            }

            //设置列宽
            for (int i = 0; i < DG.ColumnCount; i++)
            {
                // Each column's own mode is set to None so the explicit Width below sticks even
                // while the grid-wide mode is Fill.
                DG.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                DG.Columns[i].Width = DGColWidth;
            }

            DG.Columns[DG.ColumnCount - 1].Width = DGColWidth * 4;
        }

        /// <summary>
        /// Turning auto on restores Fill, locks user column resizing and recomputes widths; the row
        /// height is reset to 50 only while register comments are hidden, otherwise the current
        /// height is kept. Turning it off only unlocks manual resizing.
        /// </summary>
        public void AutoSizeRowColumns(bool auto)
        {
            if (auto)
            {
                DG.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                DG.AllowUserToResizeColumns = false;
                ResizeDGWidth();
                if (!Draw.IsShowComment)
                {
                    thisLad.DGRowHeight = 50;
                    thisLad.ResizeDGHeight(thisLad.RowCount);
                }
            }
            else
            {
                DG.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                DG.AllowUserToResizeColumns = true;
            }

        }

        /// <summary>
        /// Scales the base column width, but in Fill mode ResizeDGWidth immediately recomputes it
        /// from the grid, so the column zoom only shows outside Fill. The row height changes only
        /// when the scaled height stays above 10: 50 * 0.8 gives 40, while 12 * 0.8 = 9.6 is
        /// ignored.
        /// </summary>
        public void ZoomIn_Out(double z)     //按指定比例缩放
        {
            DGColWidth = (int)(DGColWidth * z);
            ResizeDGWidth();
            if (thisLad.DGRowHeight * z > 10)
            {
                thisLad.DGRowHeight = (int)(thisLad.DGRowHeight * z);
                thisLad.ResizeDGHeight(thisLad.RowCount);
            }
        }
 
        /// <summary>
        /// Widens the floating input to fit its text, at least 220 pixels, otherwise the measured
        /// width plus 10, and shifts it left when it would cross its parent's right edge.
        /// </summary>
        private void ResizeTxtInput()
        {
            int t;
            Graphics g = txtInst.CreateGraphics();

            string tmps = txtInst.Text;
            // Spaces are measured as a visible letter, because MeasureString gives trailing spaces
            // little or no width and the box would be too narrow while typing between operands.
            tmps = tmps.Replace(" ", "C");
            SizeF sf = g.MeasureString(tmps, txtInst.Font);
            if (sf.Width < 220)
            {
                t = 220;
            }
            else
            {
                t = (int)(sf.Width + 10);
            }
            txtInst.Width = t;

            if (txtInst.Left + t >= txtInst.Parent.Right)
            {
                txtInst.Left = txtInst.Parent.Right - t - 10;
            }
        }

        /// <summary>
        /// Return and Escape only hide the box and refocus the grid; leaving the box fires
        /// txtInst_Leave, which does the commit. Escape clears the text first, so that commit sees
        /// empty text and changes nothing.
        /// </summary>
        private void txtInst_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtInst.Visible = false;
                DG.Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                txtInst.Text = "";
                txtInst.Visible = false;
                DG.Focus();
            }
            else if (e.KeyCode == Keys.Tab)
            {
                // Tab selects the first space-separated word, the operator, so the next keystrokes
                // replace it; Handled keeps focus in the box.
                e.Handled = true;
                string[] strPara = txtInst.Text.Split(new char[]{ ' ' });
                int SelStart = txtInst.Text.IndexOf(strPara[0]);
                txtInst.SelectionStart = SelStart;
                txtInst.SelectionLength = strPara[0].Length;
            }
        }

        /// <summary>
        /// Positions the current cell and delegates; out-of-range coordinates do nothing, and the
        /// edit's result code is dropped.
        /// </summary>
        public void EditOneInst(string strInst, int RowIndex, int ColIndex)
        {
            if(RowIndex >= thisLad.RowCount || RowIndex < 0 || ColIndex >= thisLad.ColCount || ColIndex < 0)
            {
                return;
            }
            DG.CurrentCell = DG[ColIndex, RowIndex];
            EditOneInst(strInst);
        }

        /// <summary>
        /// Replaces the current cell's node with strInst. Errors are logged and returned early; on
        /// success the row is connected to the right edge, output and comment nodes are moved to
        /// their fixed columns, steps are renumbered from the edited row, and an undo point is
        /// recorded only if the cell's text changed.
        /// </summary>
        public ErrCodeEnum EditOneInst(string strInst)
        {
            string oldValue = "";
            string newValue = "";
            ErrCodeEnum result;
            ErrMsgStruct MyErrMsg;

			if (DG.CurrentCell == null)
			{
                return ErrCodeEnum.InstPosErr;
			}

            int ChangedRowIndex = DG.CurrentCell.RowIndex;

            //扩充梯形图的行数
            if (DG.CurrentCell.RowIndex == DG.RowCount - 1)
            {
                if (thisLad.RowCount + 1 > 5000)
                {
                    return ErrCodeEnum.RowCountMax;
                }
                else
                {
                    thisLad.RowCount += 1;
                }
            }

            // A compare instruction spans two cells; editing its right half moves to the left half
            // so the whole node is replaced.
            if (thisLad.LadNodes[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].IsRightCompareLadNode())
            {
                DG.CurrentCell = DG[DG.CurrentCell.ColumnIndex - 1, DG.CurrentCell.RowIndex];
            }

            LadNode theLadNode = thisLad[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex];
            // The old text is kept to decide later whether data zones, the undo history and the
            // save flag need updating.
            if(theLadNode.IsExistLadNode())
            {
                LadNode SaveOldValue = thisLad[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex];
                oldValue = SaveOldValue.GetStrInstList();
            }
            //删除要编辑的原有节点
            thisLad.DelLadNode(DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex, false);

            //整行注释节点不能编辑到列0以外的列
            if (thisLad.LadNodes[DG.CurrentCell.RowIndex, 0].IsLabel_Comment() && DG.CurrentCell.ColumnIndex > 0)
            {
                return ErrCodeEnum.InstPosErr;
            }

            //编辑指令
            result = thisLad.EditLadNode(DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex, strInst);
            // When InitErrMsg builds a message for result, the edit stops there after logging it.
            if(ErrMsgStruct.InitErrMsg(out MyErrMsg, ErrRankEnum.CommonErr, result, this.Text, 0, DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex, thisLad))
            {
                Utility.AddMsg(MyErrMsg);
                return result;
            }

            newValue = thisLad[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].GetStrInstList();
            // Data zones are renamed only when an existing instruction was replaced by a different
            // one; a fresh insert or a cleared cell leaves them alone.
            if (oldValue != newValue)
            {
                if (newValue != "" && oldValue != "")
                {
					thisLad.DataExtend.UpdateInstDataZone(oldValue, newValue);
                }
            }

            if (result == 0 || !thisLad.LadNodes[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].IsLabel_Comment())
            {
                //连接本行到最右边
                thisLad.MakeLineToLast(DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex + 1);
            }

            // If the new node was an output moved to the end or a comment moved to the front, the
            // cursor goes to the last column of the row.
            if (thisLad.MoveOutNodeToEnd(DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex) || 
                thisLad.MoveLabel_CommentNodeToFirst(DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex))
            {
                DG.CurrentCell = DG[DG.Columns.Count - 1, DG.CurrentCell.RowIndex];
            }

            //如果原先的单元格变为比较指令中原先的被比较的单元格 就将光标移到右边
            if (thisLad.LadNodes[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].IsLeftCompareLadNode())
            {
                DG.CurrentCell = DG[DG.CurrentCell.ColumnIndex + 1, DG.CurrentCell.RowIndex];
            }

            //更新所有指令节点的步数
            if (thisLad.UpdateLadNodesAccSteps(ChangedRowIndex, true))
            {
                //更新表格指示列的步数
                UpdateDGSteps(ChangedRowIndex);
            }
            
            //刷新界面
            DG.Refresh();

            // Re-entering the same text leaves undo history and the project's save state
            // untouched.
            if (oldValue != newValue)
            {
                ReUndo.NewChange();
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
            }
            return ErrCodeEnum.OK;
        }

        //更新DG表格指示列的步数
        public void UpdateDGSteps(int mRowIndex)
        {
            if (thisLad.LadNodesStep.Count == 0)
            {
                return;
            }

            int tmpRowIndex = -1;
            for (int i = mRowIndex; i < DG.RowCount; i++)
            {
                if (i + 1 < DG.RowCount)
                {
                    if (thisLad.LadNodesStep[i + 1].AccSteps - thisLad.LadNodesStep[i].AccSteps > 0)
                    {
                        if (thisLad.LadNodesStep[i].Visible)
                        {
                            DG.Rows[i].HeaderCell.Value = (thisLad.LadNodesStep[i].AccSteps).ToString();
                        }
                        else
                        {
                            DG.Rows[i].HeaderCell.Value = "";
                        }
                        tmpRowIndex = i + 1;
                    }
                    else
                    {
                        DG.Rows[i].HeaderCell.Value = "";
                    }
                }
                else
                {
                    DG.Rows[i].HeaderCell.Value = "";
                }
            }

            // The row just after the last step-bearing row is always left blank.
            if (tmpRowIndex != -1)
            {
                DG.Rows[tmpRowIndex].HeaderCell.Value = "";
            }

            // The status bar gets the total held in the next-to-last step entry.
            if (thisLad.LadNodesStep.Count >= 2)
            {
                MainForm.GetInstance().ShowSBarSteps(thisLad.LadNodesStep[thisLad.LadNodesStep.Count - 2].AccSteps);
            }
        }

        private void DG_KeyUp(object sender, KeyEventArgs e)
        {
           
        }

        /// <summary>
        /// Commit point for the floating input. The text is taken and cleared before anything else,
        /// so a second Leave has nothing to commit; empty text or a lone ASCII or full-width
        /// semicolon is ignored.
        /// </summary>
        private void txtInst_Leave(object sender, EventArgs e)
        {
            txtInst.Visible = false;

            ErrCodeEnum result;
            string newIstStr = txtInst.Text;
            txtInst.Text = "";

            if (newIstStr == "" || newIstStr == ";" || newIstStr == "；")
            {
                return;
            }

			if (DG.CurrentCell == null)
			{
				return;
			}

            result = EditOneInst(newIstStr);
            if (result != ErrCodeEnum.OK)
            {
                Utility.AddMsg(result);
                DG.Focus();
            }
            else
            {
                // After a successful edit the cursor moves right; at the last column it stays, and
                // on the grid's last row one more row is added so there is always a row to move
                // down to.
                if (DG.CurrentCell.ColumnIndex == DG.Columns.Count - 1)
                {
                    if (DG.CurrentCell.RowIndex == DG.RowCount - 1)
                    {
                        thisLad.RowCount += 1;
                    }
                    return;
                }
                else
                {
                    Utility.MoveDGFocusCell(DG, Keys.Right);
                }
            }
        }

        /// <summary>
        /// Ladder-side handling of shared edit commands. Paste and cut renumber steps from row 0
        /// because they can touch any rows; paste renumbers only when it succeeded, while copy
        /// leaves the grid untouched and needs no refresh.
        /// </summary>
        private void EditLadKey(EditOptEnum opt)
        {
            switch (opt)
            {
                case EditOptEnum.SelAll:
                    DG.SelectAll();
                    break;

                case EditOptEnum.Copy:
                    Utility.ShowErrMsg(thisLad.CopyMultiNodes());
                    break;

                case EditOptEnum.Paste:
                    ErrCodeEnum result;
                    result = thisLad.PasteMultiNodes(DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex);
                    Utility.ShowErrMsg(result);
                    if (result == ErrCodeEnum.OK)
                    {
                        UpdateDGSteps(0);
                    }
                    DG.Refresh();
                    break;

                case EditOptEnum.Cut:
                    Utility.ShowErrMsg(thisLad.CutMultiNodes());
                    UpdateDGSteps(0);
                    DG.Refresh();
                    break;

                case EditOptEnum.Del:
                    DeleteMultiNodes();
                    break;

                case EditOptEnum.Redo:
                    ReUndo.Redo();
                    break;

                case EditOptEnum.Undo:
                    ReUndo.Undo();
                    break;

                case EditOptEnum.InsertOneRow:
                    LadExpand.ExpandNode enodm = LadExp.GetHeadNode(DG.CurrentCell.RowIndex);
                    // Row insert and delete are refused on a tagged row whose expand head is
                    // base-locked; untagged rows are never blocked.
                    if ((LadExp.TagType(DG.CurrentCell.RowIndex) != LadExpand.TagTypeEnum.None) && (enodm.Config.GetBaseLock()))
                    {
                        break;
                    }
                    else
                    {
                        InsertRows(1);
                    }
                    break;

                case EditOptEnum.DelOneRow:
                    LadExpand.ExpandNode en = LadExp.GetHeadNode(DG.CurrentCell.RowIndex);
                    if ((LadExp.TagType(DG.CurrentCell.RowIndex) != LadExpand.TagTypeEnum.None) && (en.Config.GetBaseLock()))
                    {
                        break;
                    }
                    else
                    {
                        DeleteRows(1);
                    }
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Branches are tested in order and the first match wins, so a key combination is handled
        /// by the earliest branch that accepts it.
        /// </summary>
        private void DG_KeyDown(object sender, KeyEventArgs e)
        {
            string nodeInst = "";
            // Return on a cell holding an instruction (types from ND_CONTACT up) opens the inline
            // editor on its current text.
            if(e.KeyCode == Keys.Return && thisLad[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].NodeType >= NodeTypeEnum.ND_CONTACT)
            {
                nodeInst = thisLad[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].GetStrInstList();
                ShowListInst(nodeInst);
                e.Handled = true;
            }
            else if(!e.Control && e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
            {
                ShowListInst(e.KeyCode.ToString());
            }
            else if (e.KeyCode == Keys.OemSemicolon)
            {
                ShowListInst(";");
            }
            else if (!e.Shift && e.KeyCode == Keys.Delete)
            {
                EditLad_Inst(EditOptEnum.Del);
            }
            else if(e.Control && e.KeyCode == Keys.C)
            {
                EditLad_Inst(EditOptEnum.Copy);   
            }
            else if(e.Control && e.KeyCode == Keys.X)
            {
                EditLad_Inst(EditOptEnum.Cut);
            }
            else if(e.Control && e.KeyCode == Keys.V)
            {
                EditLad_Inst(EditOptEnum.Paste);
            }
            else if(e.Control && e.KeyCode == Keys.A)
            {
                EditLad_Inst(EditOptEnum.SelAll);
            }
            else if(e.Control && e.KeyCode == Keys.Z)
            {
                EditLad_Inst(EditOptEnum.Undo);
            }
            else if(e.Control && e.KeyCode == Keys.Y)
            {
                EditLad_Inst(EditOptEnum.Redo);
            }
            else if(!e.Shift && e.KeyCode == Keys.Insert)
            {
                InsertOneNode();
            }
            else if(e.Shift && e.KeyCode == Keys.Insert)
            {
                EditLad_Inst(EditOptEnum.InsertOneRow);
            }
            else if(!e.Shift && e.KeyCode == Keys.Delete)
            {
                EditLad_Inst(EditOptEnum.Del);  
            }
            else if(e.Shift && e.KeyCode == Keys.Delete)
            {
                EditLad_Inst(EditOptEnum.DelOneRow);
            }
            else if(!e.Shift && e.KeyCode == Keys.F5)
            {
                ChangeInst("LD");
            }
            else if(!e.Shift && e.KeyCode == Keys.F6)
            {
                ChangeInst("LDI");
            }
            else if(e.Shift && e.KeyCode == Keys.F5)
            {
                ChangeInst("LDP");
            }
            else if(e.Shift && e.KeyCode == Keys.F6)
            {
                ChangeInst("LDF");
            }
            else if(!e.Shift && e.KeyCode == Keys.F7)
            {
                ChangeInst("OUT");
            }
            else if(e.Shift && e.KeyCode == Keys.F7)
            {
                ChangeInst("SET");
            }
            else if(e.Shift && e.KeyCode == Keys.F8)
            {
                ChangeInst("RST");
            }
            else if(!e.Shift && e.KeyCode == Keys.F11)
            {
                EditMultiConnectLines(true, true);
            }
            else if(e.Shift && e.KeyCode == Keys.F11)
            {
                EditMultiConnectLines(true, false);
            }
            else if(!e.Shift && e.KeyCode == Keys.F12)
            {
                EditMultiConnectLines(false, true);
            }
            else if(e.Shift && e.KeyCode == Keys.F12)
            {
                EditMultiConnectLines(false, false);
            }
            else if(e.Control && e.KeyCode == Keys.F)
            {
                ShowSearchForm();
            }
            else if(e.Control && e.KeyCode == Keys.R)
            {
                ShowReplaceForm();
            }
            else if(e.KeyCode == Keys.Insert)
            {
                InsertOneNode();
            }
            else if(e.Control && e.KeyCode == Keys.Q)
            {
                //显示当前节点的信息
                DG.CurrentCell.ToolTipText = thisLad.LadNodes[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].ShowNodeMsg(thisPLC);
            }
            else if (DG.SelectedCells.Count == 1)
            {
                if ((e.KeyCode == Keys.Right && DG.CurrentCell.ColumnIndex == DG.Columns.Count - 1) ||
                    (e.KeyCode == Keys.Left && DG.CurrentCell.ColumnIndex == 0))
                {
                    Utility.MoveDGFocusCell(DG, e.KeyCode);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Replaces the operator of every selected cell that holds a node, keeping its operands. A
        /// single selected cell scrolled out of view is left alone with a message naming it, and a
        /// single empty cell opens the editor prefilled with the operator and a space.
        /// </summary>
        public void ChangeInst(string Operator)
        {
            DataGridViewCell[] dCells = new DataGridViewCell[DG.SelectedCells.Count];
            DG.SelectedCells.CopyTo(dCells, 0);
            if (dCells.Length == 1)//单元格定位在显示屏以外则弹出消息提示，不处理
            {
                int RowIndex = dCells[0].RowIndex;
                int ColIndex = dCells[0].ColumnIndex;
                int FirstRowIndex = DG.FirstDisplayedScrollingRowIndex;
                if ((RowIndex < FirstRowIndex) || (RowIndex >= FirstRowIndex + DG.DisplayedRowCount(true)))
                {
                    string strInst = "";
                    if (RowIndex < thisLad.RowCount)
                    {
                        strInst = thisLad.LadNodes[RowIndex, ColIndex].GetStrInstList().Replace("\t", " ");
                    }
                    Utility.AddMsg(string.Format("row:{0},col:{1},\"{2}\" didn't change", RowIndex, ColIndex, strInst));
                    return;
                }
            }
            for (int i = 0; i < dCells.Length; i++)
            {
                if (thisLad.LadNodes[dCells[i].RowIndex, dCells[i].ColumnIndex].IsExistLadNode())
                {
                    thisLad.LadNodes[dCells[i].RowIndex, dCells[i].ColumnIndex].EditLadNode(Operator + " " + thisLad.LadNodes[dCells[i].RowIndex, dCells[i].ColumnIndex].GetStrOperand());
                }
                else if (dCells.Length == 1)//如果没有选中任何单元格只弹出指令帮助框
                {
                    ShowListInst(Operator + " ");
                }
            }
            DG.Refresh();
        }

        public void ShowSearchForm()
        {
            // Search and replace share one window instance; it is shown owned by this form, or
            // just activated when already open.
            Form SearchForm = SearchReplaceForm.GetInstance(true);
            if (!SearchForm.Visible)
                SearchForm.Show(this);
            else
                SearchForm.Activate();
        }

        public void ShowReplaceForm()
        {
            Form ReplaceForm = SearchReplaceForm.GetInstance(false);
            if (!ReplaceForm.Visible)
                ReplaceForm.Show(this);
            else
                ReplaceForm.Activate();
        }

        /// <summary>
        /// When this form hides, the shared search/replace window is hidden with it.
        /// </summary>
        public void SearchReplaceFormVisible(bool IsVisible)//当窗体从隐藏到显示时恢复搜索替换窗体的显示状态 
        {
            SearchReplaceForm form = SearchReplaceForm.GetInstance();
            if (IsVisible && IsSearchReplaceFormVisible)
            {
                form.Show(this);
            }
            else if (!IsVisible)
            {
                if (form.Visible)
                {
                    form.Hide();
                }
                IsSearchReplaceFormVisible = form.Visible;
            }
        }

        /// <summary>
        /// Sets the instruction index on the input before showing it, so the input knows which
        /// entry it edits.
        /// </summary>
        public void ShowListInst(string s, int InstIndex)
        {
            txtInst.InstIndex = InstIndex;
            ShowListInst(s);
        }

        /// <summary>
        /// Opens the floating input under the current cell. Columns locked by the row's expand head
        /// refuse editing.
        /// </summary>
        public void ShowListInst(string s)
        {
            //是锁定的头节点不能编辑指令
            LadExpand.ExpandNode en = LadExp.GetHeadNode(DG.CurrentCell.RowIndex);
            if (en.Config.IsLock(DG.CurrentCell.ColumnIndex))
            {
                return;
            }

            Rectangle rect = DG.GetCellDisplayRectangle(DG.CurrentCell.ColumnIndex, DG.CurrentCell.RowIndex, true);
            txtInst.Left = rect.Left;
            // The box sits over the lower part of the cell: a cell at y 100 that is 50 high puts
            // its top at 150 - 16 - 3 = 131.
            txtInst.Top = rect.Bottom - rect.Height / 3 - 3;

            //如果是注释，打开输入法；如果是指令，输入的指令显示为大写
            if (s.Length > 0 && s.Substring(0, 1) == ";")
            {
                txtInst.ImeMode = ImeMode.On;
                txtInst.CharacterCasing = CharacterCasing.Normal;
            }
            else
            {
                txtInst.ImeMode = ImeMode.Close;
                txtInst.CharacterCasing = CharacterCasing.Upper;
            }

            txtInst.Visible = true;
            txtInst.Focus();
            // A single character is sent as a keystroke after focusing, so it goes through the
            // box's normal typing and casing; longer text is set directly with the caret at its
            // end. Tabs become spaces either way.
            if (s.Length == 1)
            {
                SendKeys.Send(s.Replace("\t", " "));
            }
            else
            {
                txtInst.Text = s.Replace("\t", " ");
                txtInst.SelectionStart = s.Length;
            }

            ResizeTxtInput();
        }

        /// <summary>
        /// Rebuilds the instruction list from the ladder. On success the caret goes to the end, the
        /// caret line is parsed, the step gutter is redrawn, the text is snapshotted and the text
        /// view is shown; on failure each ladder error is listed and the ladder view stays.
        /// </summary>
        public bool LadToInstList()
        {
            List<ErrLadNodeInfo> errArr = new List<ErrLadNodeInfo>();
            thisInstList.ArrInst.Clear();
            Utility.ClearMsg(true);

            if (thisLad.LadToInstList(thisInstList, errArr))
            {
                txtInstList.SelectionStart = txtInstList.Text.Length;
                thisInstList.EditInstList(Utility.GetCursorPos(txtInstList).Y);

                UpdateInstListSteps();
                tmpInstList = txtInstList.Text;
                CurDGVisible = false;
                return true;
            }
            else
            {
                ShowAllLadErr(errArr);
                return false;
            }
        }

        /// <summary>
        /// Checks the whole ladder, listing errors or clearing the message list when everything is
        /// OK.
        /// </summary>
        public ErrCodeEnum CheckAllNodesErr()
        {
            ErrCodeEnum result;
            List<ErrLadNodeInfo> errArr = new List<ErrLadNodeInfo>();

            result = thisLad.CheckAllNodesErr(errArr);
            if (result != ErrCodeEnum.OK)
            {
                ShowAllLadErr(errArr);
            }
            else
            {
                Utility.ClearMsg(true);
            }

            return result;
        }

        /// <summary>
        /// Checks the whole instruction list; unlike the ladder check, a clean result leaves
        /// earlier messages in place.
        /// </summary>
        public ErrCodeEnum CheckAllInstListErr()
        {
            ErrCodeEnum result;
            List<ErrInstInfo> errArr = new List<ErrInstInfo>();

            result = thisInstList.CheckAllInstListErr(errArr);
            if (result != ErrCodeEnum.OK)
            {
                ShowAllInstListErr(errArr);
            }

            return result;
        }

        /// <summary>
        /// Each error becomes a compile-rank message pointing at its row and column in the ladder.
        /// </summary>
        public void ShowAllLadErr(List<ErrLadNodeInfo> errArr)
        {
            ErrMsgStruct MyErrMsg;

            for (int i = 0; i < errArr.Count; i++)
            {
                if (ErrMsgStruct.InitErrMsg(out MyErrMsg, ErrRankEnum.CompileErr, errArr[i].Err, this.Text, 0, 
                    errArr[i].RowIndex, errArr[i].ColIndex, thisLad))
                {
                    Utility.AddMsg(MyErrMsg);
                }
            }
        }

        /// <summary>
        /// Each error becomes a compile-rank message pointing at its line of the instruction list,
        /// with no column.
        /// </summary>
        public void ShowAllInstListErr(List<ErrInstInfo> errArr)
        {
            ErrMsgStruct MyErrMsg;

            for (int j = 0; j < errArr.Count; j++)
            {
                if (ErrMsgStruct.InitErrMsg(out MyErrMsg, ErrRankEnum.CompileErr, errArr[j].Err, this.Text, 1, 
                    errArr[j].RowIndex, -1, thisInstList))
                {
                    Utility.AddMsg(MyErrMsg);
                }
            }
        }

        bool CheckChange()
        {
            return true;
        }

        /// <summary>
        /// On success the expand tree is rebuilt with errors shown and fully expanded, sequence
        /// blocks get their step rows and then their lines, and the steps the conversion gave the
        /// nodes are summed from row 0 before the ladder is shown. On failure the list view stays,
        /// with its errors.
        /// </summary>
        public bool InstListToLad(bool ForceUpdate)
        {
            List<ErrInstInfo> errArr = new List<ErrInstInfo>();
            Utility.ClearMsg(true);

            {
                if (thisInstList.InstListToLad(thisLad, errArr))
                {
                    InitLadExpand(true);
                    LadExp.ExpandAll(true);
                    thisPLC.SequenceBlocks.FixSize();
                    thisPLC.SequenceBlocks.AdjustLine();
                    if (thisLad.UpdateLadNodesAccSteps(0, false))
                    {
                        UpdateDGSteps(0);
                    }
                    DG.Refresh();
                }
                else
                {
                    ShowAllInstListErr(errArr);
                    return false;
                }
            }

			CurDGVisible = true;
            return true;
        }

        /// <summary>
        /// 快捷键操作 
        /// </summary>
        public void InsertOneNode()
        {
            thisLad.InsertOneNode(DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex);
            DG.Refresh();
        }

        /// <summary>
        /// Steps are renumbered from the current row down, since rows above the insertion keep
        /// their numbers.
        /// </summary>
        public void InsertRows(int Num)
        {
            thisLad.InsertRows(DG.CurrentCell.RowIndex, Num);
            UpdateDGSteps(DG.CurrentCell.RowIndex);
            DG.Refresh();
        }

        public void DeleteRows(int Num)
        {
            thisLad.DeleteRows(DG.CurrentCell.RowIndex, Num);
            UpdateDGSteps(DG.CurrentCell.RowIndex);
            DG.Refresh();
        }

		/// <summary>
		/// Steps are renumbered from row 0 because the deleted selection can span any rows; the
		/// cursor then moves one cell right.
		/// </summary>
		public void DeleteMultiNodes()
		{
			thisLad.DeleteMultiNodes();
			UpdateDGSteps(0);
			Utility.MoveDGFocusCell(DG, Keys.Right);

			DG.Refresh();
		}


        /// <summary>
        /// Adds or removes a horizontal or vertical line on every selected cell. Horizontal edits
        /// move the cursor right without renumbering; vertical edits renumber steps from the
        /// current row and move the cursor down.
        /// </summary>
        public void EditMultiConnectLines(bool IsHorizon, bool Add_Del)
        {
            DataGridViewCell[] dCells = new DataGridViewCell[DG.SelectedCells.Count];
            DG.SelectedCells.CopyTo(dCells, 0);

            for (int i = 0; i < dCells.Length; i++)
            {
                thisLad.EditConnectLine(dCells[i].RowIndex, dCells[i].ColumnIndex, IsHorizon, Add_Del);
            }

            if (IsHorizon)
            {
                Utility.MoveDGFocusCell(DG, Keys.Right);
            }
            else
            {
                //更新所有指令节点的步数
                if (thisLad.UpdateLadNodesAccSteps(DG.CurrentCell.RowIndex, true))
                {
                    //更新表格指示列的步数
                    UpdateDGSteps(DG.CurrentCell.RowIndex);
                }
                Utility.MoveDGFocusCell(DG, Keys.Down);
            }

            DG.Refresh();
        }

        //调整列宽
        void DG_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (DG.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill)
                return;
            Int32 _InColumnIndex = e.Column.Index;
            Int32 LastColIndex = DG.Columns.Count - 1;
        }



        //显示单元格中指令的注释
        void DG_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                if (!XCPProject.ActivePLC.XCLad.IsShowComment && !txtInst.Visible)
                {
                    e.ToolTipText = thisLad.LadNodes[e.RowIndex, e.ColumnIndex].ShowNodeMsg(thisPLC);
                }
            }
        }
        void DG_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            Utility.ShowSBarRowCol(e.RowIndex, e.ColumnIndex);
        }

        void DG_SelectionChanged(object sender, EventArgs e)
        {

        }

        void DG_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {

        }

        /// <summary>
        /// Shows the text caret's line and column in the status bar, passing Y as the row and X as
        /// the column.
        /// </summary>
        void ShowSBarRowCol()
        {
            Point p = Utility.GetCursorPos(txtInstList);
            Utility.ShowSBarRowCol(p.Y, p.X);
        }

        private void LadForm_Resize(object sender, EventArgs e)
        {

        }

        private void LadForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerLad.Enabled = false;
        }

        /// <summary>
        /// While the text view is shown, redraws the step gutter when needed; once the text box is
        /// hidden the timer switches itself off.
        /// </summary>
        private void timerLad_Tick_1(object sender, EventArgs e)
        {
            if (txtInstList.Visible)
            {
                ScrollAndShowSteps();
            }
            else
            {
                timerLad.Enabled = false;
            }
        }

        /// <summary>
        /// Monitoring refresh run by Thd. It walks displayed rows from the first scrolled row,
        /// counting only visible rows so collapsed rows do not use up the displayed count, and
        /// invalidates cells holding a node or a sequence-block item so they repaint with fresh
        /// values.
        /// </summary>
        private void RefreshLad()
        {
            //监控状态刷新梯形图上的监控值
            if (thisLad.IsMonitor)
            {
                try
                {
                    //梯形图表格在初始化完成前进行监控值的刷新会出错 这里先在出错时不用输出错误信息
                    if (DG.FirstDisplayedScrollingRowIndex < 0)
			        {
				        return;
			        }
                    int DisplayedRowsNum = 0;            //已显示的行数
                    int StartColIndex = DG.FirstDisplayedScrollingColumnIndex;
                    int StartRowIndex = DG.FirstDisplayedScrollingRowIndex;
                    int ColCount = DG.DisplayedColumnCount(true) + StartColIndex;
                    int RowCount = DG.DisplayedRowCount(true);

                    // The register monitor is paused while cells are queued for repaint and
                    // resumed in finally, so an exception in the walk still resumes it; exceptions
                    // themselves are swallowed.
                    thisPLC.XCRegMoni.ThreadPause();

					SequenceBlock.UserBlockItem tmpb;
					int i = StartRowIndex;
                    while (DisplayedRowsNum < RowCount)
                    {
                        if (i >= DG.RowCount)
                        {
                            break;
                        }
                        if (DG.Rows[i].Visible)
                        {
                            DisplayedRowsNum += 1;
                            for (int j = StartColIndex; j < ColCount; j++)
                            {
                                if (thisLad.LadNodes[i, j].IsExistLadNode() && j < DG.ColumnCount && i< DG.RowCount)
                                {
                                    DG.InvalidateCell(j, i);
                                }
                                else if(j >= SqBlocks_BaseCol && thisPLC.SequenceBlocks.FindBlockItem(i, out tmpb))
                                {
                                    DG.InvalidateCell(j, i);
                                }
                            }
                            // A 1 ms pause between rows spreads the invalidation over time instead
                            // of requesting every repaint at once.
                            Thread.Sleep(1);
                        }
                        i++;
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    thisPLC.XCRegMoni.ThreadResume();
                }
            }
            else
            {
                // Once monitoring ends the thread stops itself; SetThreadDG restarts it.
                Thd.Stop();
            }
        }

        private void timerDG_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Makes this form's PLC the project's active PLC whenever the window is activated or
        /// entered.
        /// </summary>
        private void LadForm_Activated(object sender, EventArgs e)
        {
			XCPProject.ActivePLC = thisPLC;
		}

        #region 梯形图右键菜单
        /// <summary>
        /// Rebuilds the right-click menu from scratch for the current cell on every right-click, so
        /// its items always match the node and monitoring state at that moment.
        /// </summary>
        private void InitDGMenu()
        {
            //先清除梯形图菜单内容
            DGMenu.Items.Clear();

            //后面命名点击处理不单独为监控值实用 将监控值和方法信息一块封装到菜单的Tag属性中
            //处理节点操作数监控值的子菜单
            ToolStripMenuItem subMenuItem;
            ToolStripItem si;
            int i;
            LadNode node = thisLad.LadNodes[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex];
			SequenceBlock.UserBlockItem tmpb;
			// In a sequence-block row, the condition and result columns map to the block's own
			// nodes rather than the ladder node stored in that cell.
			if (thisPLC.SequenceBlocks.FindBlockItem(DG.CurrentCell.RowIndex, out tmpb))
			{
				if (DG.CurrentCell.ColumnIndex == SqBlocks_BaseCol)
				{
					node = tmpb.GetConditionNode();
				}
				else if (DG.CurrentCell.ColumnIndex == SqBlocks_BaseCol + 1)
				{
					node = tmpb.ResultNode;
				}
			}

            if (node.IsExistLadNode())
            {
                string configName;
                if (InstructionConfig.IsNeedConfig(node, out configName))
                {
                    si = DGMenu.Items.Add(configName, null, ConfigInstruction);
                    DGMenu.Items.Add(new ToolStripSeparator());
                }

                // During monitoring, each operand that resolves to a register address gets items
                // for changing its value. The menu item's Tag carries operand, address and
                // caption, so one shared handler serves every operand.
                if(thisLad.IsMonitor)
                {
                    int OpCount = node.GetOperandCount();
                    for (i = 0; i < OpCount; i++)
                    {
                        MonitorCommStruct commInfo;
                        if (node.OperandCode[i].GetRegAddrAndCount(out commInfo, node.GetStrOperand(i)))
                        {
                            ChangeNodeValMoni changeInfo;
                            changeInfo.Operand = node.OperandCode[i];
                            changeInfo.MoniComm = commInfo;
                            changeInfo.Caption = node.GetStrOperand(i);
                            // Bit operands get ON and OFF items, captioned as a bit register or a
                            // bit of a word. Word values built from bits use Count 16 for single
                            // and anything else for double width; plain words use Count 1 for
                            // single and anything else for double.
                            if (commInfo.ShowBit_Word)
                            {
                                if (commInfo.Bit_Word)
                                {
                                    si = DGMenu.Items.Add(Lang.SetBitReg + node.GetStrOperand(i) + Lang.ON, null, ChangeNodeBitOn);
                                    si.Tag = changeInfo;
                                    si = DGMenu.Items.Add(Lang.SetBitReg + node.GetStrOperand(i) + Lang.Off, null, ChangeNodeBitOff);
                                    si.Tag = changeInfo;
                                }
                                else
                                {
                                    si = DGMenu.Items.Add(Lang.SetBitOfWord + node.GetStrOperand(i) + Lang.ON, null, ChangeNodeBitOn);
                                    si.Tag = changeInfo;
                                    si = DGMenu.Items.Add(Lang.SetBitOfWord + node.GetStrOperand(i) + Lang.Off, null, ChangeNodeBitOff);
                                    si.Tag = changeInfo;
                                }
                            }
                            else if (commInfo.Bit_Word)
                            {
                                if (commInfo.Count == 16)
                                {
                                    si = DGMenu.Items.Add(Lang.EditSWordOfBit + node.GetStrOperand(i) + Lang.OfValue, null, ChangeNodeValFormShow);
                                    si.Tag = changeInfo;                          
                                }
                                else
                                {
                                    si = DGMenu.Items.Add(Lang.EditDWordOfBit + node.GetStrOperand(i) + Lang.OfValue, null, ChangeNodeValFormShow);
                                    si.Tag = changeInfo;
                                }
                            }
                            else
                            {
                                if (commInfo.Count == 1)
                                {
                                    si = DGMenu.Items.Add(Lang.EditSWord + node.GetStrOperand(i) + Lang.OfValue, null, ChangeNodeValFormShow);
                                    si.Tag = changeInfo;
                                }
                                else
                                {
                                    si = DGMenu.Items.Add(Lang.EditDWord + node.GetStrOperand(i) + Lang.OfValue,null, ChangeNodeValFormShow);
                                    si.Tag = changeInfo;
                                }
                            }
                        }
                    }
                }

                // Comment editing is offered only for nodes with no error that have at least one
                // commentable operand.
                if (node.NodeInfo == ErrCodeEnum.OK)
                {
                    List<int> MyCommentList = node.GetCommentOperandList();
                    if (MyCommentList.Count > 0)
                    {
                        if (thisLad.IsMonitor)
                        {
                            DGMenu.Items.Add(new ToolStripSeparator());  
                        }
                        si = DGMenu.Items.Add(Lang.EditRegComment, null, ChangeRegCommentFormShow);
                        si.Tag = node;
                        DGMenu.Items.Add(new ToolStripSeparator());  
                    }
                }
            }

            // Adding a row comment edits the current row when it is empty; otherwise a row is
            // inserted first so the comment does not replace the row's contents.
            EventHandler AddRowCommentEvt = new EventHandler((s, e) =>
            {
                if (thisLad.CheckIsEmpty(DG.CurrentCell.RowIndex))
                {
                    ShowListInst(";");
                }
                else
                {
                    InsertRows(1);
                    ShowListInst(";");
                }
            });
            DGMenu.Items.Add(Lang.AddRowComment, null, AddRowCommentEvt);

            si = DGMenu.Items.Add(Lang.ShowRegComment, null, ShowHideRegComment);
            DGMenu.Items.Add(new ToolStripSeparator());

            // Cut, copy, paste, search and replace items send the matching Ctrl keystroke, so they
            // run through DG_KeyDown exactly like the keyboard shortcuts.
            DGMenu.Items.Add(Lang.Cut, Properties.Resources.cut16, MenuCutNode);
            DGMenu.Items.Add(Lang.Copy, Properties.Resources.copy16, MenuCopyNode);
            DGMenu.Items.Add(Lang.Paste, Properties.Resources.paste16, MenuPasteNode);
            DGMenu.Items.Add(new ToolStripSeparator());

            DGMenu.Items.Add(Lang.Search, Properties.Resources.Find16, ShowSearchForm);
            DGMenu.Items.Add(Lang.Replace,null, ShowReplaceForm);//搜索替换窗口

            if (thisLad.IsMonitor)
            {
                // Local Lang shadows the static field so the number-format captions come from the
                // free-monitor strings.
                MultiLanguage.LangFreeMonitorFormStruct Lang = MultiLanguage.LangFreeMonitorForm;
                DGMenu.Items.Add(new ToolStripSeparator());
                subMenuItem = (ToolStripMenuItem)DGMenu.Items.Add(Lang.NumFormat);
                si = subMenuItem.DropDownItems.Add(Lang.Dec, null, ShowMoniValStyle);
                si.Tag = ShowStyleEnum.Decimal;
                if (Draw.MoniValStyle == ShowStyleEnum.Decimal)
                {
                    ((ToolStripMenuItem)si).Checked = true;
                }
                si = subMenuItem.DropDownItems.Add(Lang.Bin, null, ShowMoniValStyle);
                si.Tag = ShowStyleEnum.Bin;
                if (Draw.MoniValStyle == ShowStyleEnum.Bin)
                {
                    ((ToolStripMenuItem)si).Checked = true;
                }
                si = subMenuItem.DropDownItems.Add(Lang.Hex, null, ShowMoniValStyle);
                si.Tag = ShowStyleEnum.Hex;
                if (Draw.MoniValStyle == ShowStyleEnum.Hex)
                {
                    ((ToolStripMenuItem)si).Checked = true;
                }
                si = subMenuItem.DropDownItems.Add(Lang.NoSign, null, ShowMoniValStyle);
                si.Tag = ShowStyleEnum.NoSign;
                if (Draw.MoniValStyle == ShowStyleEnum.NoSign)
                {
                    ((ToolStripMenuItem)si).Checked = true;
                }
                si = subMenuItem.DropDownItems.Add("ASCII", null, ShowMoniValStyle);
                si.Tag = ShowStyleEnum.Char;
                if (Draw.MoniValStyle == ShowStyleEnum.Char)
                {
                    ((ToolStripMenuItem)si).Checked = true;
                }
            }

            // ExpandStatus 1 offers collapsing the current tag and 2 offers expanding it;
            // expand-all and collapse-all appear whenever the expand tree has any tag.
            int rowExpandStatus = LadExp.ExpandStatus(DG.CurrentCell.RowIndex);
            if (rowExpandStatus != 0 || LadExp.RootTreeNode.Nodes.Count > 0)
            {
                DGMenu.Items.Add(new ToolStripSeparator());
                subMenuItem = (ToolStripMenuItem)DGMenu.Items.Add(Lang.Expand_Collapse);
                if (rowExpandStatus == 1)
                {
                    subMenuItem.DropDownItems.Add(Lang.CollapseCurrent,null,CollapseCurrent);
                }
                else if (rowExpandStatus == 2)
                {
                    subMenuItem.DropDownItems.Add(Lang.ExpandCurrent, null, ExpandCurrent);
                }

                if (LadExp.RootTreeNode.Nodes.Count > 0)
                {
                    subMenuItem.DropDownItems.Add(Lang.ExpandAll, null, ExpandAll);
                    subMenuItem.DropDownItems.Add(Lang.CollapseAll,null,CollapseAll);
                }
            }
        }

        /// <summary>
        /// The format value travels in the menu item's Tag; the renderer uses it from the next
        /// repaint on.
        /// </summary>
        private void ShowMoniValStyle(object sender, EventArgs e)
        {
            ShowStyleEnum newShowStyle = (ShowStyleEnum)((ToolStripItem)sender).Tag;
            Draw.MoniValStyle = newShowStyle;
        }

        private void MenuCutNode(object sender, EventArgs e)
        {
            SendKeys.Send("^x");
        }

        private void MenuCopyNode(object sender, EventArgs e)
        {
            SendKeys.Send("^c");
        }

        private void MenuPasteNode(object sender, EventArgs e)
        {
            SendKeys.Send("^v");
        }

        private void ShowSearchForm(object sender, EventArgs e)
        {
            SendKeys.Send("^f");
        }

        private void ShowReplaceForm(object sender, EventArgs e)
        {
            SendKeys.Send("^r");
        }

        private void ExpandCurrent(object sender,EventArgs e)
        {
            LadExp.ExpandCurrentTag(DG.CurrentCell.RowIndex, true);
        }

        private void CollapseCurrent(object sender,EventArgs e)
        {
            LadExp.ExpandCurrentTag(DG.CurrentCell.RowIndex, false);
        }

        private void ExpandAll(object sender, EventArgs e)
        {
            LadExp.ExpandAll(true);
        }

        private void CollapseAll(object sender, EventArgs e)
        {
            LadExp.ExpandAll(false);
        }

        private void ConfigInstruction(object sender, EventArgs e)
        {
            InstructionConfig.Show(thisLad, DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex);
        }

        /// <summary>
        /// Flips comment display on the renderer and has the main form refresh its menu and toolbar
        /// state to match.
        /// </summary>
        private void ShowHideRegComment(object sender, EventArgs e)
        {
            Draw.IsShowComment = !Draw.IsShowComment;
            MainForm.GetInstance().Menu_ToolBarEnable_Check();
        }

        private void ChangeRegCommentFormShow(object sender, EventArgs e)
        {
            // The comment editor is modal and released when it closes.
            using (EditRegCommentForm commentForm = new EditRegCommentForm(thisPLC, (LadNode)((ToolStripItem)sender).Tag))
            {
                commentForm.ShowDialog();
            }
        }

        /// <summary>
        /// Forces the operand's bit on, or off in the handler below, through the register monitor,
        /// then repaints so the new value shows.
        /// </summary>
        private void ChangeNodeBitOn(object sender, EventArgs e)
        {
            ChangeNodeValMoni changeNodeValMoni = (ChangeNodeValMoni)((ToolStripItem)sender).Tag;
            thisPLC.XCRegMoni.SetBitOfReg_Coil(changeNodeValMoni.MoniComm, true);
            DG.Refresh();
        }
        
        private void ChangeNodeBitOff(object sender, EventArgs e)
        {
            ChangeNodeValMoni changeNodeValMoni = (ChangeNodeValMoni)((ToolStripItem)sender).Tag;
            thisPLC.XCRegMoni.SetBitOfReg_Coil(changeNodeValMoni.MoniComm, false);
            DG.Refresh();
        }

        /// <summary>
        /// The shared value editor is configured with the operand, its address and its caption
        /// before opening modally; the grid repaints only when the dialog returns OK.
        /// </summary>
        private void ChangeNodeValFormShow(object sender, EventArgs e)
        {
            ChangeNodeValMoni changeNodeValMoni = (ChangeNodeValMoni)((ToolStripItem)sender).Tag;
            //设置相应的参数
            EditOperandValForm.GetInstance().Operand = changeNodeValMoni.Operand;//设置操作数
            EditOperandValForm.GetInstance().MoniComm = changeNodeValMoni.MoniComm;//设置寄存器监控参数
            EditOperandValForm.GetInstance().Caption = changeNodeValMoni.Caption;
            if(EditOperandValForm.GetInstance().ShowDialog() == DialogResult.OK)
            {
                DG.Refresh();
            }
        }

        private void DGMenu_Opening(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// A right-click moves the current cell only when at most one cell is selected, so a
        /// multi-cell selection survives opening the menu; the menu is built here, before it opens.
        /// </summary>
        private void DG_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (!(e.ColumnIndex < 0 || e.RowIndex < 0))
                {
                    if (DG.SelectedCells.Count <= 1)
                    {
                        DG.CurrentCell = DG[e.ColumnIndex, e.RowIndex];
                    }
                    InitDGMenu();
                }
            }
        }

        #endregion 

        public void SetThreadDG(bool val)
        {
            if (val)
                Thd.Start();
            else
                Thd.Stop();
            DG.Invalidate();//是为了能显示监控值或选中单元格线
        }

        private void LadForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Hiding the window pauses monitor values for this ladder and hides the search/replace
        /// window with it.
        /// </summary>
        private void LadForm_VisibleChanged(object sender, EventArgs e)
        {
            thisLad.SetFormHideMoniVal(this.Visible);   //窗体隐藏暂停监控          
            SearchReplaceFormVisible(this.Visible); //搜索替换窗体根据当前窗体的显示状态更改自己的显示状态
        }

        private void panel1_VisibleChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Jumps to a step number in whichever view is showing.
        /// </summary>
        public void GotoSteps(int Steps)
        {
            if (CurDGVisible)
            {
                GotoLadSteps(Steps);
            }
            else
            {
                GotoInstSteps(Steps);
            }
        }

        /// <summary>
        /// Walks nodes row by row, adding each node's steps and skipping right halves of compare
        /// nodes, and selects the first node reached once the running total is no longer below
        /// Steps. Nodes of 1, 1, 3 and 2 steps with Steps 5 total 1, 2, 5, and the fourth node
        /// becomes current; Steps 0 selects the first node.
        /// </summary>
        private void GotoLadSteps(int Steps)
        {
            int TotalSteps = 0;
            int SelRowIndex = 0;
            int SelColIndex = 0;

            // Steps must lie within the total held in the next-to-last step entry.
            if (Steps < 0 || Steps > thisLad.LadNodesStep[thisLad.LadNodesStep.Count - 2].AccSteps)
            {
                return;
            }

            for (int rowIndex = 0; rowIndex < thisLad.RowCount; rowIndex++)
            {
                for (int colIndex = 0; colIndex < thisLad.ColCount; colIndex++)
                {
                    if (Steps > TotalSteps)
                    {
                        if (thisLad.LadNodes[rowIndex, colIndex].IsExistLadNode())
                        {
                            if (!thisLad.LadNodes[rowIndex, colIndex].IsRightCompareLadNode())
                            {
                                TotalSteps += thisLad.LadNodes[rowIndex, colIndex].Step;
                                SelRowIndex = rowIndex;
                                SelColIndex = colIndex;
                            }
                        }
                    }
                    else
                    {
                        if (thisLad.LadNodes[rowIndex, colIndex].IsExistLadNode())
                        {
                            if (!thisLad.LadNodes[rowIndex, colIndex].IsRightCompareLadNode())
                            {
                                TotalSteps += thisLad.LadNodes[rowIndex, colIndex].Step;
                                SelRowIndex = rowIndex;
                                SelColIndex = colIndex;

                                DG.CurrentCell = DG[SelColIndex, SelRowIndex];
                                return;
                            }
                        }
                    }
                }
            }

        }

        private void LadForm_Enter(object sender, EventArgs e)
        {
			XCPProject.ActivePLC = thisPLC;
		}

        /// <summary>
        /// Double-click opens the fitting editor: the config-block editor for config function
        /// nodes, the block editor inside a sequence-block range, otherwise the inline editor
        /// prefilled with the cell's text.
        /// </summary>
        private void DG_MouseDoubleClick(object sender, MouseEventArgs e)
        {
			if (DG.CurrentCell == null)
			{
				return;
			}

            int RowIndex = DG.CurrentCell.RowIndex;
            int ColIndex = DG.CurrentCell.ColumnIndex;
            if (RowIndex >= 0 && RowIndex < DG.RowCount && ColIndex >= 0 && ColIndex < DG.ColumnCount &&
                e.X > DG.RowHeadersWidth)   //加e.X > DG.RowHeadersWidth使得当点击指示列空位置时不会切换硬件结构状态
            {
                if (thisLad.LadNodes[RowIndex, ColIndex].IsCfgFuncNode())
                {
                    //设置配置功能块的标志或者在线修改调节参数并下载
                    thisPLC.ConfigBlocks.EditConfigBlock(thisLad.LadNodes[RowIndex, ColIndex].Operator, RowIndex, ColIndex);

                }
				else if (LadExp.GetTag(RowIndex).IsInRange(ColIndex, LadExpand.ExpandTypeEnum.SBlock))
				{
					thisPLC.SequenceBlocks.ShowEditBlockItem(RowIndex, ColIndex);
				}
                else
                {
                    ShowListInst(thisLad.LadNodes[RowIndex, ColIndex].GetStrInstList());
                }
            }
        }

        private void txtInst_KeyUp(object sender, KeyEventArgs e)
        {
            ResizeTxtInput();
        }

        /// <summary>
        /// Clicking a row header toggles the expand tag on that row.
        /// </summary>
        private void DG_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //处理梯形图折叠事件
            if (e.ColumnIndex == -1 && e.RowIndex > -1)
            {
                LadExp.ExpandTag(e.RowIndex);
            }
        }
        public void InitLadExpand(bool IsShowErrMsg)
        {
            LadExp.InitLadExpand(IsShowErrMsg);
        }
        /// <summary>
        /// Optionally swaps in a new root tree node, then rebuilds the expand state without error
        /// messages.
        /// </summary>
        public void InitLadExpand(TreeNode Node)
        {
            if (Node != null)
            {
                LadExp.RootTreeNode = Node;
            }

            InitLadExpand(false);
        }
        public void GotoTag(LadExpand.ExpandNode mExpNode)
        {
            LadExp.GotoTag(mExpNode);
        }
        public void GotoTag(int RowIndex)
        {
            LadExp.GotoTag(RowIndex);
        }

        /// <summary>
        /// Around the new scroll position, rows within 30 above are forced back to the ladder row
        /// height before they come into view; a scroll to 100 fixes rows 70 to 129.
        /// </summary>
        private void DG_Scroll(object sender, ScrollEventArgs e)
        {
            //梯形图交换屏幕时设置多出的行为正确的行高

            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                int RowIndex1 = e.NewValue - 30;
                int RowIndex2 = e.NewValue + 30;
                if (RowIndex1 < 0)
                {
                    RowIndex1 = 0;
                }
                if (RowIndex2 >= DG.RowCount)
                {
                    RowIndex2 = DG.RowCount - 1;
                }
                for (int i = RowIndex1; i < RowIndex2; i++)
                {
                    if (DG.Rows[i].Height != thisLad.DGRowHeight)
                    {
                        DG.Rows[i].Height = thisLad.DGRowHeight;
                    }
                }
            }
        }

        /// <summary>
        /// Every row is forced to the ladder row height just before painting, covering rows the
        /// scroll handler did not reach.
        /// </summary>
        private void DG_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (DG.Rows[e.RowIndex].Height != thisLad.DGRowHeight)
            {
                DG.Rows[e.RowIndex].Height = thisLad.DGRowHeight;
            }
        }

        /// <summary>
        /// When the current row lies outside the displayed rows, scrolls it to the top of the grid.
        /// </summary>
        public void ShowCurrentCell() //让当前光标显示在屏幕上
        {
			if (DG.CurrentCell == null)
			{
				return;
			}

            int VisibleRowCount = DG.DisplayedRowCount(false);
            int firstRow = DG.FirstDisplayedScrollingRowIndex;
            int CurrentCellRow = DG.CurrentCell.RowIndex;
            if (CurrentCellRow > (firstRow + VisibleRowCount - 1) || CurrentCellRow < firstRow)
            {
                DG.FirstDisplayedScrollingRowIndex = CurrentCellRow;
            }
        }

        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
        }
        #endregion


        /// <summary>
        /// Redraws the step gutter only when the text box's first visible line changed or picSteps
        /// was repainted since the last draw.
        /// </summary>
        private void ScrollAndShowSteps()
        {
            int tmpFirstLine = Utility.GetFirstLineNum(txtInstList);
            if (oldFirstLine != tmpFirstLine || needDraw)
            {
                oldFirstLine = tmpFirstLine;
                UpdateInstListSteps();
            }
        }

        #region 指令列表功能区
        /// <summary>
        /// Sends a shared edit command to the ladder or the text editor by the view currently
        /// shown.
        /// </summary>
        public void EditLad_Inst(EditOptEnum opt)
        {
            if (CurDGVisible)
            {
                EditLadKey(opt);
            }
            else
            {
                EditInstKey(opt);
            }
        }

        /// <summary>
        /// Text-side handling of the shared edit commands; row insert and delete have no text
        /// meaning and fall to default.
        /// </summary>
        private void EditInstKey(EditOptEnum opt)
        {
            switch (opt)
            {
                case EditOptEnum.SelAll:
                    txtInstList.SelectAll();
                    break;

                case EditOptEnum.Copy:
                    txtInstList.Copy();
                    break;

                case EditOptEnum.Paste:
                    txtInstList.Paste();
                    break;

                case EditOptEnum.Cut:
                    txtInstList.Cut();
                    break;

                case EditOptEnum.Del:
                    // The clipboard text is restored after the cut, so Delete removes the
                    // selection without replacing the clipboard; one that held no text is
                    // cleared again.
                    string tmp = Clipboard.GetText();
                    txtInstList.Cut();
                    if (tmp == "")
                        Clipboard.Clear();
                    else
                        Clipboard.SetText(tmp);
                    break;

                case EditOptEnum.Redo:
                    // Redo also calls Undo, since a second Undo on a TextBox reverses the first.
                    txtInstList.Undo();
                    break;

                case EditOptEnum.Undo:
                    txtInstList.Undo();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// After an unmodified key the caret line is re-parsed and any error logged, the gutter is
        /// redrawn unless the key was an arrow, and the project is flagged changed; Ctrl+A selects
        /// all text.
        /// </summary>
        private void txtInstList_KeyUp(object sender, KeyEventArgs e)
        {
            ShowSBarRowCol();
            e.Handled = true;

            if (!e.Control && !e.Shift && !e.Alt)
            {
                ErrMsgStruct MyErrMsg;
                int MyCurPos = Utility.GetCursorPos(txtInstList).Y;
                ErrCodeEnum result = thisInstList.EditInstList(MyCurPos);
                if (ErrMsgStruct.InitErrMsg(out MyErrMsg, ErrRankEnum.CommonErr, result, this.Text, 1, MyCurPos, -1, thisInstList))
                {
                    Utility.AddMsg(MyErrMsg);
                }

                if (e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)
                {
                    UpdateInstListSteps();
                }

                XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
            }
            else if(e.Control && e.KeyCode == Keys.A)
            {
                EditInstKey(EditOptEnum.SelAll);
            }
        }

        //更新行LC3--步数
        public void UpdateInstListSteps()
        {
            Graphics MyGraphics = picSteps.CreateGraphics();

            float rowHeight = txtInstList.Font.Height + 1;
            float mylocY = 0;
            int nLineCount = 0;
            int FirstLineNum = 0; // 第一行的行号
            SolidBrush mySolidBrush = new System.Drawing.SolidBrush(Color.Green);
            Brush eraseBrush = new System.Drawing.SolidBrush(picSteps.BackColor);

            if (thisInstList.ArrInst.Count > 0)
            {
                FirstLineNum = Utility.GetFirstLineNum(txtInstList);
                // Visible line count is box height over font height plus one: a 400-high box with
                // a 15-high font gives rows 16 high and 25 lines.
                nLineCount = (int)(txtInstList.Height / rowHeight);
                if (thisInstList.ArrInst.Count < nLineCount)
                {
                    // With fewer instructions than visible lines, the count drops to one less than
                    // the instruction count and the area below is erased, clearing numbers left
                    // from longer text.
                    nLineCount = thisInstList.ArrInst.Count - 1;
                    MyGraphics.FillRectangle(eraseBrush, 0, (nLineCount - 1) * rowHeight, 100, txtInstList.Height);
                    //先擦除步数窗口多余的绿色字体
                }

                try
                {
                    for (int i = FirstLineNum; i < nLineCount + FirstLineNum; i++)
                    {
                        //循环绘制指令步数表 
                        mylocY = rowHeight * (i - FirstLineNum);
                        //先擦除可能的错误显示
                        MyGraphics.FillRectangle(eraseBrush, 0, mylocY, 100, txtInstList.Font.Height);

                        // Each line is erased first, then gets a red question mark for an
                        // instruction with an error or its green step count for a non-blank
                        // instruction; index errors past the list's end are swallowed.
                        if (thisInstList.ArrInst[i].Err != 0)
                        {
                            //绘制红色问号代表指令错误
                            mySolidBrush.Color = Color.Red;
                            MyGraphics.DrawString("?", txtInstList.Font, mySolidBrush, 40, mylocY);
                            mySolidBrush.Color = Color.Green;
                        }
                        else if (thisInstList.ArrInst[i].strInst != "")
                        {
                            MyGraphics.DrawString(thisInstList.ArrInst[i].AccSteps.ToString(), txtInstList.Font, mySolidBrush, 5, mylocY);
                        }
                    }
                }
                catch (Exception)
                {
                    
                }
                needDraw = false;
            }

            if (thisInstList.ArrInst.Count > 0)
            {
                // The status bar shows the last entry's step total.
                MainForm.GetInstance().ShowSBarSteps(thisInstList.ArrInst[thisInstList.ArrInst.Count - 1].AccSteps);
            }

        }

        void txtInstList_Click(object sender, EventArgs e)
        {
            ShowSBarRowCol();
        }

        private void txtInstList_Resize(object sender, EventArgs e)
        {
        }

        private void txtInstList_MouseDown(object sender, MouseEventArgs e)
        {
            UpdateInstListSteps();
        }

        private void picSteps_Paint(object sender, PaintEventArgs e)
        {
            needDraw = true;
        }

        /// <summary>
        /// While the text view is visible the gutter timer runs every 100 ms; when it hides during
        /// monitoring the interval goes back to 500.
        /// </summary>
        private void txtInstList_VisibleChanged(object sender, EventArgs e)
        {
            if (txtInstList.Visible)
            {
                timerLad.Interval = 100;
                timerLad.Enabled = true;
            }
            else
            {
                if (thisLad.IsMonitor)
                {
                    timerLad.Interval = 500;
                    timerLad.Enabled = true;
                }
            }
        }

        /// <summary>
        /// First visible text line seen at the last gutter redraw.
        /// </summary>
        private int oldFirstLine = 0;

        /// <summary>
        /// Set by picSteps painting and cleared after the gutter is redrawn.
        /// </summary>
        private bool needDraw = false;

        private void GotoInstSteps(int Steps)
        {
            if (Steps < 0 || Steps > thisInstList.ArrInst[thisInstList.ArrInst.Count - 1].AccSteps)
            {
                return;
            }
            for (int i = 0; i < thisInstList.ArrInst.Count; i++)
            {
                int step = thisInstList.ArrInst[i].AccSteps;
                if (Steps <= step)
                {
                    if (Steps < step)
                    {
                        if (i > 0)
                        {
                            Utility.ScrollLines(txtInstList, i - 1);
                        }
                        else
                        {
                            Utility.ScrollLines(txtInstList, i);
                        }
                        return;
                    }
                    else
                    {
                        if (Steps == step)
                        {
                            Utility.ScrollLines(txtInstList, i);
                            return;
                        }
                    }
                }
            }
        }
        #endregion          //end 指令列表功能区

        #region 窗体设计器生成的代码
        /// <summary>
        /// Releases the container-owned components, including both timers, the context menu and the
        /// tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. DG is a read-only virtual-mode grid with cell selection, no cell
        /// borders, Fill columns and rows 50 high; txtInst is added to the content panel first so
        /// it sits in front of the grid. HideOnClose makes closing the tab hide the window rather
        /// than dispose it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LadForm));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.txtInst = new InstructionInput();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.txtInstList = new System.Windows.Forms.TextBox();
            this.picSteps = new System.Windows.Forms.PictureBox();
            this.DG = new MyDataGridView(this.components);
            this.DGMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.timerLad = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerDG = new System.Windows.Forms.Timer(this.components);
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.AccessibleDescription = null;
            this.toolStripContainer1.AccessibleName = null;
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.AccessibleDescription = null;
            this.toolStripContainer1.BottomToolStripPanel.AccessibleName = null;
            this.toolStripContainer1.BottomToolStripPanel.BackgroundImage = null;
            resources.ApplyResources(this.toolStripContainer1.BottomToolStripPanel, "toolStripContainer1.BottomToolStripPanel");
            this.toolStripContainer1.BottomToolStripPanel.Font = null;
            this.toolTip1.SetToolTip(this.toolStripContainer1.BottomToolStripPanel, resources.GetString("toolStripContainer1.BottomToolStripPanel.ToolTip"));
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AccessibleDescription = null;
            this.toolStripContainer1.ContentPanel.AccessibleName = null;
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            this.toolStripContainer1.ContentPanel.BackgroundImage = null;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.txtInst);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.DG);
            this.toolStripContainer1.ContentPanel.Font = null;
            this.toolTip1.SetToolTip(this.toolStripContainer1.ContentPanel, resources.GetString("toolStripContainer1.ContentPanel.ToolTip"));
            this.toolStripContainer1.Font = null;
            // 
            // toolStripContainer1.LeftToolStripPanel
            // 
            this.toolStripContainer1.LeftToolStripPanel.AccessibleDescription = null;
            this.toolStripContainer1.LeftToolStripPanel.AccessibleName = null;
            this.toolStripContainer1.LeftToolStripPanel.BackgroundImage = null;
            resources.ApplyResources(this.toolStripContainer1.LeftToolStripPanel, "toolStripContainer1.LeftToolStripPanel");
            this.toolStripContainer1.LeftToolStripPanel.Font = null;
            this.toolTip1.SetToolTip(this.toolStripContainer1.LeftToolStripPanel, resources.GetString("toolStripContainer1.LeftToolStripPanel.ToolTip"));
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.RightToolStripPanel
            // 
            this.toolStripContainer1.RightToolStripPanel.AccessibleDescription = null;
            this.toolStripContainer1.RightToolStripPanel.AccessibleName = null;
            this.toolStripContainer1.RightToolStripPanel.BackgroundImage = null;
            resources.ApplyResources(this.toolStripContainer1.RightToolStripPanel, "toolStripContainer1.RightToolStripPanel");
            this.toolStripContainer1.RightToolStripPanel.Font = null;
            this.toolTip1.SetToolTip(this.toolStripContainer1.RightToolStripPanel, resources.GetString("toolStripContainer1.RightToolStripPanel.ToolTip"));
            this.toolTip1.SetToolTip(this.toolStripContainer1, resources.GetString("toolStripContainer1.ToolTip"));
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.AccessibleDescription = null;
            this.toolStripContainer1.TopToolStripPanel.AccessibleName = null;
            this.toolStripContainer1.TopToolStripPanel.BackgroundImage = null;
            resources.ApplyResources(this.toolStripContainer1.TopToolStripPanel, "toolStripContainer1.TopToolStripPanel");
            this.toolStripContainer1.TopToolStripPanel.Font = null;
            this.toolTip1.SetToolTip(this.toolStripContainer1.TopToolStripPanel, resources.GetString("toolStripContainer1.TopToolStripPanel.ToolTip"));
            // 
            // txtInst
            // 
            this.txtInst.AccessibleDescription = null;
            this.txtInst.AccessibleName = null;
            resources.ApplyResources(this.txtInst, "txtInst");
            this.txtInst.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtInst.BackgroundImage = null;
            this.txtInst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtInst.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtInst.Font = null;
            this.txtInst.Name = "txtInst";
            this.toolTip1.SetToolTip(this.txtInst, resources.GetString("txtInst.ToolTip"));
            this.txtInst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInst_KeyDown);
            this.txtInst.Leave += new System.EventHandler(this.txtInst_Leave);
            this.txtInst.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtInst_KeyUp);
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.txtInstList);
            this.panel1.Controls.Add(this.picSteps);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.panel1.VisibleChanged += new System.EventHandler(this.panel1_VisibleChanged);
            // 
            // splitter1
            // 
            this.splitter1.AccessibleDescription = null;
            this.splitter1.AccessibleName = null;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.BackgroundImage = null;
            this.splitter1.Font = null;
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            this.toolTip1.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip"));
            // 
            // txtInstList
            // 
            this.txtInstList.AcceptsTab = true;
            this.txtInstList.AccessibleDescription = null;
            this.txtInstList.AccessibleName = null;
            resources.ApplyResources(this.txtInstList, "txtInstList");
            this.txtInstList.BackColor = System.Drawing.SystemColors.Window;
            this.txtInstList.BackgroundImage = null;
            this.txtInstList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInstList.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtInstList.Name = "txtInstList";
            this.toolTip1.SetToolTip(this.txtInstList, resources.GetString("txtInstList.ToolTip"));
            this.txtInstList.VisibleChanged += new System.EventHandler(this.txtInstList_VisibleChanged);
            this.txtInstList.Click += new System.EventHandler(this.txtInstList_Click);
            this.txtInstList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtInstList_KeyUp);
            this.txtInstList.Resize += new System.EventHandler(this.txtInstList_Resize);
            this.txtInstList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtInstList_MouseDown);
            // 
            // picSteps
            // 
            this.picSteps.AccessibleDescription = null;
            this.picSteps.AccessibleName = null;
            resources.ApplyResources(this.picSteps, "picSteps");
            this.picSteps.BackgroundImage = null;
            this.picSteps.Font = null;
            this.picSteps.ImageLocation = null;
            this.picSteps.Name = "picSteps";
            this.picSteps.TabStop = false;
            this.toolTip1.SetToolTip(this.picSteps, resources.GetString("picSteps.ToolTip"));
            this.picSteps.Paint += new System.Windows.Forms.PaintEventHandler(this.picSteps_Paint);
            // 
            // DG
            // 
            this.DG.AccessibleDescription = null;
            this.DG.AccessibleName = null;
            this.DG.AllowUserToAddRows = false;
            this.DG.AllowUserToDeleteRows = false;
            this.DG.AllowUserToResizeColumns = false;
            resources.ApplyResources(this.DG, "DG");
            this.DG.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DG.BackgroundColor = System.Drawing.Color.White;
            this.DG.BackgroundImage = null;
            this.DG.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DG.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.DG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DG.ContextMenuStrip = this.DGMenu;
            this.DG.Font = null;
            this.DG.Name = "DG";
            this.DG.ReadOnly = true;
            this.DG.RowTemplate.Height = 50;
            this.DG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.DG.StandardTab = true;
            this.toolTip1.SetToolTip(this.DG, resources.GetString("DG.ToolTip"));
            this.DG.VirtualMode = true;
            this.DG.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DG_CellMouseUp);
            this.DG.Scroll += new System.Windows.Forms.ScrollEventHandler(this.DG_Scroll);
            this.DG.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DG_CellMouseClick);
            this.DG.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.DG_RowPrePaint);
            this.DG.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DG_MouseDoubleClick);
            this.DG.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DG_CellMouseDown);
            this.DG.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.DG_CellStateChanged);
            this.DG.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DG_CellPainting);
            this.DG.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.DG_CellToolTipTextNeeded);
            this.DG.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DG_KeyDown);
            this.DG.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_CellEnter);
            this.DG.Resize += new System.EventHandler(this.DG_Resize);
            this.DG.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DG_ColumnWidthChanged);
            this.DG.SelectionChanged += new System.EventHandler(this.DG_SelectionChanged);
            this.DG.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DG_KeyUp);
            // 
            // DGMenu
            // 
            this.DGMenu.AccessibleDescription = null;
            this.DGMenu.AccessibleName = null;
            resources.ApplyResources(this.DGMenu, "DGMenu");
            this.DGMenu.BackgroundImage = null;
            this.DGMenu.Font = null;
            this.DGMenu.Name = "DGMenu";
            this.toolTip1.SetToolTip(this.DGMenu, resources.GetString("DGMenu.ToolTip"));
            this.DGMenu.Opening += new System.ComponentModel.CancelEventHandler(this.DGMenu_Opening);
            // 
            // timerLad
            // 
            this.timerLad.Interval = 500;
            this.timerLad.Tick += new System.EventHandler(this.timerLad_Tick_1);
            // 
            // toolTip1
            // 
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // timerDG
            // 
            this.timerDG.Interval = 250;
            this.timerDG.Tick += new System.EventHandler(this.timerDG_Tick);
            // 
            // LadForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.toolStripContainer1);
            this.Font = null;
            this.HideOnClose = true;
            this.Name = "LadForm";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ToolTipText = null;
            this.Load += new System.EventHandler(this.LadForm_Load);
            this.Activated += new System.EventHandler(this.LadForm_Activated);
            this.Enter += new System.EventHandler(this.LadForm_Enter);
            this.VisibleChanged += new System.EventHandler(this.LadForm_VisibleChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LadForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LadForm_FormClosing);
            this.Resize += new System.EventHandler(this.LadForm_Resize);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
