/*
 * Extends MyDataGridView with spreadsheet-style keyboard editing. Ctrl+V pastes tab- and
 * CRLF-separated clipboard text as a block starting at the current cell, Ctrl+X sends a copy
 * keystroke and then blanks the selection, and Delete blanks the selection. Every cell these paths
 * change is passed to DG_CellEndEdit as if the user had finished editing it. That keeps the rule
 * that a blank first column holds a single space for pasted and deleted cells too.
 * DG_CellBeginEdit clears that space when an edit starts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.UserControl
{
    public partial class AdvEditDataGridView : MyDataGridView
    {
        public AdvEditDataGridView()
        {
            InitializeComponent();
            Init();
        }

        public AdvEditDataGridView(IContainer container)
        {
            // Registering with the container lets it dispose this grid along with its other
            // components.
            container.Add(this);

            InitializeComponent();
            Init();
        }

        private void Init()
        {
            this.CellBeginEdit += new DataGridViewCellCancelEventHandler(DG_CellBeginEdit);
            this.CellEndEdit += new DataGridViewCellEventHandler(DG_CellEndEdit);
            this.KeyDown += new KeyEventHandler(DG_KeyDown);

            // Null cells display as a single space.
            this.DefaultCellStyle.NullValue = " ";
        }
        

        private void DG_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+V is tested before Ctrl+X. Delete acts with or without modifier keys.
            if (e.KeyCode == Keys.V && e.Control)
            {
                PasteComment();
            }
            else if (e.KeyCode == Keys.X && e.Control)
            {
                CutComment();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                DelComment();
            }
        }

        private void CallCellEdit(int RowIndex, int ColumnIndex)
        {
            // DataGridViewCellEventArgs takes the column first and then the row, the reverse of
            // this method's parameters.
            DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(ColumnIndex, RowIndex);
            DG_CellEndEdit(this, e);
        }

        private void PasteComment()
        {
            int RowIndex = this.CurrentCell.RowIndex;
            int ColumnIndex = this.CurrentCell.ColumnIndex;

            string ss = Clipboard.GetText();
            int nextpos;
            string linestr;
            string[] cols;
            // Each pass consumes one CRLF-terminated line and writes it to one grid row, moving
            // down one row per line. Text that ends in CRLF leaves i equal to the length, so no
            // empty extra row is pasted. For example, pasting a, tab, b, CRLF, c at row 2, column
            // 1 puts a and b in columns 1 and 2 of row 2, then c in column 1 of row 3.
            for (int i = 0; i < ss.Length; )
            {
                nextpos = ss.IndexOf("\r\n", i);

                if (nextpos == -1)
                {
                    // Lines beyond the last grid row are dropped.
                    if (RowIndex >= this.RowCount)
                        return;

                    cols = ss.Substring(i).Split('\t');

                    for (int j = ColumnIndex; j - ColumnIndex < cols.Length; j++)
                    {
                        // Tab fields past the last column are dropped; this break and the continue
                        // in the loop below have the same effect.
                        if (j >= this.ColumnCount) break;

                        this[j, RowIndex].Value = cols[j - ColumnIndex];
                        CallCellEdit(RowIndex, j);
                    }

                    RowIndex += 1;
                    return;
                }
                else
                {
                    if (RowIndex >= this.RowCount)
                        return;

                    linestr = ss.Substring(i, nextpos - i);
                    cols = linestr.Split('\t');

                    for (int j = ColumnIndex; j - ColumnIndex < cols.Length; j++)
                    {
                        if (j >= this.ColumnCount)
                            continue;

                        this[j, RowIndex].Value = cols[j - ColumnIndex];
                        CallCellEdit(RowIndex, j);
                    }

                    RowIndex += 1;
                    i = nextpos + 2;
                }
            }
        }

        private bool CopyComment()
        {
            int index = 0;
            string ustr = "";
            DataGridViewCell[] cells = new DataGridViewCell[this.SelectedCells.Count];
            this.SelectedCells.CopyTo(cells, 0);

            if (cells[0].RowIndex > cells[cells.Length - 1].RowIndex)
                Array.Reverse(cells);

            for (int i = cells[0].RowIndex; i <= cells[cells.Length - 1].RowIndex; i++)
            {
                if (i == cells[index].RowIndex)
                {
                    if (cells[index].Value != null && cells[index].Value.ToString() != "")
                        ustr += cells[index].Value + "\r\n";
                    else
                        ustr += " \r\n";
                    index += 1;
                }
                else
                {
                    ustr += "\r\n";
                }
            }

            if (ustr != "")
            {
                Clipboard.SetText(ustr);
                return true;
            }
            return false;
        }

        private void CutComment()
        {
            // The Ctrl+C keystroke is sent and waited for before DelComment runs, so the copy sees
            // the values before they are overwritten.
            SendKeys.SendWait("^c");
            DelComment();
        }

        private void DelComment()
        {
            DataGridViewCell[] cells = new DataGridViewCell[this.SelectedCells.Count];
            this.SelectedCells.CopyTo(cells, 0);

            for (int i = 0; i < cells.Length; i++)
            {
                // Cells are set to a space rather than null or empty, matching the blank marker
                // that DG_CellEndEdit uses for column 0.
                cells[i].Value = " ";
                CallCellEdit(cells[i].RowIndex, cells[i].ColumnIndex);
            }
        }

        #region productis 

        private void DG_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only column 0 of the edited row is checked, whichever column was edited. A null or
            // whitespace-only value there is normalised to one space.
            if (this[0, e.RowIndex].Value == null || this[0, e.RowIndex].Value.ToString().Trim() == "")
            {
                this[0, e.RowIndex].Value = " ";
            }
        }
        private void DG_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (this[0, e.RowIndex].Value == null || this[0, e.RowIndex].Value.ToString().Trim() == "")
            {
                // The placeholder space in column 0 is cleared when editing begins, so its editor
                // opens empty rather than holding a leading space.
                this[0, e.RowIndex].Value = "";
            }
        }

        #endregion
    }
}
