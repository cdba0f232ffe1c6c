/*
 * Prints or previews either a multi-line TextBox, a DataGridView or caller-drawn content through a
 * single shared PrintDocument. One of the Init overloads picks the source object and a page
 * callback. SetupThePrinting loads the dialog choices and margins into a shared PrintEventArgs. On
 * each page, PrintPage_Event draws the title, lets the callback draw rows and move its start index
 * forward, and then draws a "page / total" footer. The callback's return value decides whether
 * another page follows.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;

namespace PeltaRo.XCPApp.Common
{
    /// <summary>
    /// Static facade over one lazily created instance; Init must run before Priveiw or Print,
    /// because those two use _Printer without creating it.
    /// </summary>
    public class Printer
    {
        /// <summary>
        /// Created once in InitPrinter, with PrintPage_Event attached, and reused for every later
        /// print or preview.
        /// </summary>
        private PrintDocument PrintDoc;
        /// <summary>
        /// Footer page number, incremented before each footer is drawn and reset to 0 by
        /// SetupThePrinting.
        /// </summary>
        private int CurPageNum;
        /// <summary>
        /// DrawString uses Left/Middle/Right both horizontally and vertically, where Left means top
        /// and Right means bottom.
        /// </summary>
        public enum AlignmentEnum
        {
            Left, Middle, Right
        }
        public struct PrintConfigData
        {
            public string PageTitle;
            /// <summary>
            /// 左边距
            /// </summary>
            public int MarginsLeft;
            /// <summary>
            /// 右边距
            /// </summary>
            public int MarginsRight;
            /// <summary>
            /// 上边距
            /// </summary>
            public int MarginsTop;
            /// <summary>
            /// 下边距
            /// </summary>
            public int MarginsBottom;

            /// <summary>
            /// Starts every margin at 40, in the hundredths of an inch that Margins uses.
            /// </summary>
            public PrintConfigData(string Title)
            {
                PageTitle = Title;
                MarginsLeft = 40;
                MarginsRight = 40;
                MarginsTop = 40;
                MarginsBottom = 40;
            }
        }
        /// <summary>
        /// Shared by all print jobs; margins are applied to the page settings in SetupThePrinting,
        /// and the bottom margin also sets the footer band height.
        /// </summary>
        public static PrintConfigData ConfigData = new PrintConfigData("");
        private static Font myFont = new Font("Arial", 8, FontStyle.Regular);
        private static SolidBrush myBrush = new SolidBrush(Color.Black);

        /// <summary>
        /// Source object handed to PrintEvt as sender on every page.
        /// </summary>
        private object obj;
        /// <summary>
        /// Kept across PrintPage events so that the callbacks can carry FstRowIndex and PageCount
        /// from one page to the next.
        /// </summary>
        private PrintEventArgs args;
        /// <summary>
        /// 当前字符串的大小
        /// </summary>
        public static SizeF   CurStrSize;
        /// <summary>
        /// Called once per page; PrintTxt, PrintDG or a caller's handler.
        /// </summary>
        private PrintEventHandler PrintEvt;
        /// <summary>
        /// FstRowIndex and EndRowIndex start as the dialog's FromPage/ToPage but are used as row
        /// indexes by the built-in callbacks.
        /// </summary>
        public delegate bool PrintEventHandler(object sender, ref PrintEventArgs e);      //true 继续打印,false 停止打印
        public struct PrintEventArgs
        {
            public Graphics Graphics;
            public int FstRowIndex;
            public int EndRowIndex;
            public Rectangle Rect;
            public PrintRange PrintRange;
            public int PageCount;
        }
        /// <summary>
        /// When set, PrintTxt draws a line number to the left of each text line.
        /// </summary>
        private bool NeedRowHeader;

        private static Printer _Printer;
        private static void InitPrinter()
        {
            if (_Printer == null)
            {
                _Printer = new Printer();
                _Printer.PrintDoc = new PrintDocument();
                _Printer.PrintDoc.PrintPage += new PrintPageEventHandler(_Printer.PrintPage_Event);
            }
        }

        /// <summary>
        /// Lets the caller draw each page itself; the handler must set PageCount and return true
        /// while pages remain.
        /// </summary>
        public static void Init(PrintEventHandler Event, object o)
        {
            InitPrinter();
            _Printer.obj = o;
            _Printer.PrintEvt = Event;
        }
        /// <summary>
        /// The PrintTxt callback casts obj to TextBox, so obj and the callback must match.
        /// </summary>
        public static void Init(TextBox txt,bool mNeedRowHeader)
        {
            InitPrinter();
            _Printer.obj = txt;
            _Printer.PrintEvt = new PrintEventHandler(_Printer.PrintTxt);
            _Printer.NeedRowHeader = mNeedRowHeader;
        }
        /// <summary>
        /// The PrintDG callback casts obj to DataGridView.
        /// </summary>
        public static void Init(DataGridView DG)
        {
            InitPrinter();
            _Printer.obj = DG;
            _Printer.PrintEvt = new PrintEventHandler(_Printer.PrintDG);
        }
        public static void Priveiw()
        {
            _Printer.PriveiwMe();
        }
        public static void Print()
        {
            _Printer.PrintMe();
        }
        /// <summary>
        /// Shows the printer dialog; returns false if the user cancels.
        /// </summary>
        public static bool SetupThePrinting()
        {
            InitPrinter();
            return _Printer.SetupThePrinting(true);
        }


        /// <summary>
        /// Shrinks the content area by twice the bottom margin, so the footer drawn below it
        /// doesn't overlap rows. The title is drawn first, and this also leaves its measured size
        /// in CurStrSize for PrintTxt.
        /// </summary>
        private void PrintPage_Event(object sender, PrintPageEventArgs e)
        {
            args.Graphics = e.Graphics;
            args.Rect = e.MarginBounds;
            args.Rect.Height -=ConfigData.MarginsBottom*2;
            DrawString(ConfigData.PageTitle, new Rectangle(0, 0, e.MarginBounds.Width, ConfigData.MarginsTop), e.Graphics, AlignmentEnum.Middle, AlignmentEnum.Right);
            bool HasNextPage = PrintEvt(obj, ref args);
            // The callback sets the total page count on its first page, and it is carried here
            // into DocumentName for the footer text.
            PrintDoc.DocumentName = args.PageCount.ToString();
            DrawString((++CurPageNum).ToString() + " / " + PrintDoc.DocumentName, new Rectangle(0, e.MarginBounds.Bottom - ConfigData.MarginsBottom, e.MarginBounds.Width, ConfigData.MarginsBottom), e.Graphics, AlignmentEnum.Middle, AlignmentEnum.Middle);
            if (HasNextPage)
            {
                e.HasMorePages = true;   //true为重复触发这一事件
            }
            else
            {
                // Resets the page counter and the range after the last page, so a following
                // preview or print starts over.
                this.SetupThePrinting(false);
            }
        }

        private void PriveiwMe()
        {
            try
            {
                // Preview runs PrintPage_Event through the same document; the state reset at the
                // end of the previous run means it starts at page one.
                PrintPreviewDialog PreDlg = new PrintPreviewDialog();
                PreDlg.Document = PrintDoc;
                PreDlg.PrintPreviewControl.Zoom = 1;//设置100%显示
                PreDlg.WindowState = FormWindowState.Maximized;
                PreDlg.ShowDialog();
            }
            catch (Exception err)
            {
                Utility.ShowErrMsg(err.Message);
            }
        }
        private void PrintMe()
        {
            try
            {
                // Passing false skips the dialog and only resets the state from the current
                // printer settings.
                if (SetupThePrinting(false))
                {
                    PrintDoc.Print();
                }
            }
            catch (Exception err)
            {
                Utility.ShowErrMsg(err.Message);
            }
        }

       


        /// <summary>
        /// With IsShowDlg, the user's printer and page settings are copied into PrintDoc. Either
        /// way, margins are reapplied and PageCount is set to 0, which makes the next callback
        /// recompute its range.
        /// </summary>
        private bool SetupThePrinting(bool IsShowDlg)
        {
            if (IsShowDlg)
            {
                PrintDialog dlg = new System.Windows.Forms.PrintDialog();
                dlg.AllowCurrentPage = false;
                dlg.AllowPrintToFile = false;
                dlg.AllowSelection = false;
                dlg.AllowSomePages = true;
                dlg.PrintToFile = false;
                dlg.ShowHelp = false;
                dlg.ShowNetwork = true;

                dlg.PrinterSettings = PrintDoc.PrinterSettings;
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                PrintDoc.PrinterSettings = dlg.PrinterSettings;
                PrintDoc.DefaultPageSettings = dlg.PrinterSettings.DefaultPageSettings;
            }
            CurPageNum = 0;
            PrintDoc.DocumentName = "";
            PrintDoc.DefaultPageSettings.Margins = new Margins(ConfigData.MarginsLeft, ConfigData.MarginsRight,ConfigData.MarginsTop,ConfigData.MarginsBottom);
            args.PrintRange = PrintDoc.PrinterSettings.PrintRange;
            args.FstRowIndex = PrintDoc.PrinterSettings.FromPage;
            args.EndRowIndex = PrintDoc.PrinterSettings.ToPage;
            args.PageCount = 0;
            return true;
        }
        /// <summary>
        /// Places str inside Rect. Example: a Rect at X=0 with width 200, text width 50 and Middle
        /// horizontal gives x = 0 + 100 - 25 = 75. Also updates CurStrSize, which callers read as
        /// the line height.
        /// </summary>
        public static void DrawString(string str, Rectangle Rect, Graphics g, AlignmentEnum alg1, AlignmentEnum alg2)
        {
            float x=0, y=0;
            CurStrSize = g.MeasureString(str, myFont);
            switch (alg1)
            { 
                case AlignmentEnum.Left:
                    x = Rect.X;
                    break;
                case AlignmentEnum.Middle:
                    x = Rect.X + Rect.Width / 2 - CurStrSize.Width / 2;
                    break;
                case AlignmentEnum.Right:
                    x = Rect.Right - CurStrSize.Width;
                    break;
                default:
                    x = Rect.X;
                    break;
            }
            switch (alg2)
            { 
                case AlignmentEnum.Left:
                    y = Rect.Top;
                    break;
                case AlignmentEnum.Middle:
                    y = Rect.Top + Rect.Height / 2 - CurStrSize.Height / 2;
                    break;
                case AlignmentEnum.Right:
                    y = Rect.Bottom - CurStrSize.Height;
                    break;
                default:
                    y = Rect.Top + Rect.Height / 2 - CurStrSize.Height / 2;
                    break;
            }
            g.DrawString(str, myFont, myBrush, x, y);
        }
        /// <summary>
        /// On the first page it fixes the line range and estimates the page count. It then draws
        /// lines from FstRowIndex, and if the next line would pass the bottom it stores that line's
        /// index and returns true.
        /// </summary>
        private bool PrintTxt(object sender, ref PrintEventArgs e)
        {
            Rectangle Rect=new Rectangle();
            TextBox txt = (TextBox)sender;
            int Left = e.Rect.Left;
            int Y = e.Rect.Top;
            Rect.Y = Y;
            // PageCount of 0 marks the first page of a run; SetupThePrinting is where it is reset.
            if (e.PageCount == 0)
            {
                // Clamps the dialog's ToPage to the last line index.
                if (e.EndRowIndex > txt.Lines.Length - 1)
                {
                    e.EndRowIndex = txt.Lines.Length - 1;
                }
                switch (e.PrintRange)
                { 
                    case PrintRange.AllPages:
                        e.FstRowIndex = 0;
                        e.EndRowIndex = txt.Lines.Length - 1;
                        break;
                    case PrintRange.CurrentPage:
                        // CurrentPage starts at the caret's line and runs to the end, but printing
                        // stops after one page.
                        e.FstRowIndex = Utility.GetCursorPos(txt).Y;
                        e.EndRowIndex = txt.Lines.Length - 1;
                        break;
                    case PrintRange.Selection:
                        break;
                    case PrintRange.SomePages:
                        break;
                }
                // Example: 120 lines at height 13 in a 1000-high area gives (int)(1560 / 1000) + 1
                // = 2 pages. The height used is the last measured string, which is the title on
                // the first page.
                e.PageCount =(int)((e.EndRowIndex-e.FstRowIndex + 1)*CurStrSize.Height / e.Rect.Height )+ 1;
            }
            Rect.Height = (int)CurStrSize.Height;
            for (int i = e.FstRowIndex; i <= e.EndRowIndex; i++)
            {
                Rect.X = Left;
                if (NeedRowHeader)
                {
                    // Line numbers are relative to this page's first line, so they restart at 0 on
                    // each page.
                    DrawString((i - e.FstRowIndex).ToString(), Rect, e.Graphics, AlignmentEnum.Right, AlignmentEnum.Middle);
                }
                // The leading tab keeps the text clear of the line number drawn at the left edge.
                DrawString("\t" + txt.Lines[i], Rect, e.Graphics, AlignmentEnum.Left, AlignmentEnum.Middle);
                // Positions are computed from the page's first row, not accumulated, so each step
                // uses the latest measured string height.
                Rect.Y = Y + (int)CurStrSize.Height * (i - e.FstRowIndex + 1);
                if (Rect.Y > e.Rect.Bottom)
                {
                    if (e.PrintRange == PrintRange.CurrentPage)
                    {
                        return false;  
                        
                    }
                    // The next page resumes at the line after the one just drawn.
                    e.FstRowIndex = i + 1;
                    if (e.FstRowIndex <= e.EndRowIndex)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Same paging scheme as PrintTxt, but rows have their own heights and hidden rows and
        /// columns are skipped.
        /// </summary>
        private bool PrintDG(object sender, ref PrintEventArgs e)
        {
            Rectangle Rect = new Rectangle();
            DataGridView Dg = (DataGridView)sender;
            int Left = e.Rect.Left;
            int Y = e.Rect.Top;
            Rect.Y = Y;
            if (e.PageCount == 0)
            {
                // Clamps the end index to the last grid row.
                if (e.EndRowIndex > Dg.RowCount - 1)
                {
                    e.EndRowIndex = Dg.RowCount - 1;
                }
                switch (e.PrintRange)
                {
                    case PrintRange.AllPages:
                        e.FstRowIndex = 0;
                        e.EndRowIndex = Dg.RowCount - 1;
                        break;
                    case PrintRange.CurrentPage:
                        // Starts at the grid's current row.
                        e.FstRowIndex = Dg.CurrentRow.Index;
                        e.EndRowIndex = Dg.RowCount - 1;
                        break;
                    case PrintRange.Selection:
                        break;
                    case PrintRange.SomePages:
                        break;
                }
                // Simulates filling pages with the visible row heights. A page is counted whenever
                // the running height passes the bottom, and once more at the last row if it still
                // fits.
                int temp = Y;
                e.PageCount = 0;
                for (int i = e.FstRowIndex; i <= e.EndRowIndex; i++)
                {
                    if (Dg.Rows[i].Visible)
                    {
                        temp += Dg.Rows[i].Height;
                        if (temp > e.Rect.Bottom)
                        {
                            temp = Y;
                            e.PageCount++;
                        }
                        else if (i == e.EndRowIndex)
                        {
                            e.PageCount++;
                        }
                    }
                }
            }

            // Hidden rows are skipped here, as in the page count above.
            for (int i = e.FstRowIndex; i <= e.EndRowIndex; i++)
            {
                if (!Dg.Rows[i].Visible)
                {
                    continue;
                }
                // Cells start to the right of the row-header column.
                Rect.X = Left + Dg.RowHeadersWidth;
                Rect.Height = Dg.Rows[i].Height;
                // Row-header text, if any, is centred in its own column at the left edge.
                if (Dg.Rows[i].HeaderCell.Value != null)
                {
                    Rectangle r = Rect;
                    r.X = Left;
                    r.Width = Dg.RowHeadersWidth;
                    DrawString(Dg.Rows[i].HeaderCell.Value.ToString(), r, e.Graphics, AlignmentEnum.Middle, AlignmentEnum.Middle);
                }
                for (int j = 0; j < Dg.ColumnCount; j++)
                {
                    if (!Dg.Columns[j].Visible)
                    {
                        continue;
                    }
                    Rect.Width = Dg.Columns[j].Width;
                    // Empty cells are left blank, but the column width is still advanced, so later
                    // columns stay aligned.
                    if (Dg[j, i].Value != null)
                    {
                        DrawString(Dg[j, i].Value.ToString(), Rect, e.Graphics,  AlignmentEnum.Left, AlignmentEnum.Middle);  
                    }    
                    Rect.X += Dg.Columns[j].Width;
                }
                // The page breaks after the row that crosses the bottom has already been drawn.
                Rect.Y += Dg.Rows[i].Height;
                if (Rect.Y > e.Rect.Bottom)
                {
                    if (e.PrintRange == PrintRange.CurrentPage)
                    {
                        return false;

                    }
                    // The next page resumes at the row after this one.
                    e.FstRowIndex = i + 1;
                    if (e.FstRowIndex <= e.EndRowIndex)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
