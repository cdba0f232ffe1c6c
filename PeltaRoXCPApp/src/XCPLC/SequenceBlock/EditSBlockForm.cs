/*
 * Edits one sequence block through a single reused dialog. GetInstance stores the PLC and the
 * target block in static fields, copies the target into a working block and refreshes the
 * controls. The toolbar and grid handlers add, edit, delete and reorder items in the working
 * block's Items list. Each change is followed by InitDG, which rebuilds the grid from that list.
 * On an OK close, a non-empty item list and the comment text are copied back into the target
 * block; an empty list keeps the dialog open.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using static PeltaRo.XCPApp.Common.MultiLanguage;
using PeltaRo.XCPApp.WinForms;

namespace PeltaRo.XCPApp.XCPLC.SequenceBlock
{
    public partial class EditSBlockForm : BaseDialogForm
    {
        /// <summary>
        /// Working copy that every handler changes; rtnSBlock is the caller's block, written only
        /// when the dialog closes with OK.
        /// </summary>
        static SequenceBlock thisSBlock;
        static SequenceBlock rtnSBlock;

        /// <summary>
        /// One form instance is reused across calls and recreated only when null or disposed, so
        /// these statics belong to whichever caller opened it last.
        /// </summary>
        static EditSBlockForm _EditSBlockForm;
        static PLC thisPLC;

        public static EditSBlockForm GetInstance(PLC mPLC, SequenceBlock mSBlock)
        {
            if (_EditSBlockForm == null || _EditSBlockForm.IsDisposed)
            {
                _EditSBlockForm = new EditSBlockForm();
            }

            thisPLC = mPLC;
            rtnSBlock = mSBlock;
            // A fresh block is filled by Copy, so edits land on it rather than on mSBlock until
            // the form closes.
            thisSBlock = new SequenceBlock(thisPLC, 0);
            mSBlock.Copy(ref thisSBlock);
            _EditSBlockForm.SetValue();
            return _EditSBlockForm;
        }

        private EditSBlockForm()
        {
            InitializeComponent();
        }

        private string FormCaption;
        private void SetValue()
        {
            txtComment.Text = thisSBlock.Comment;

            // The designer caption is saved once so each reopen shows it plus the block index, for
            // example the caption followed by " 3", instead of stacking suffixes.
            if (FormCaption == null)
            {
                FormCaption = this.Text;
            }

            this.Text = FormCaption + " " + thisSBlock.Index;
            InitDG();
        }

        private void InitDG()
        {
            // The selected row is remembered and reselected after the rebuild only if it is still
            // in range; deleting the last of 3 rows from row 2 leaves 2 rows, so nothing is
            // reselected.
            int curIndex = 0;
            if (DG.CurrentCell != null)
                curIndex = DG.CurrentCell.RowIndex;

            DG.RowCount = thisSBlock.Items.Count;
            for (int i = 0; i < DG.RowCount; i++)
            {
                DG[0, i].Value = thisSBlock.Items[i].Skip;
                DG[1, i].Value = thisSBlock.Items[i].Comment;
                // A nonzero result node type appends its instruction list to the comment, with
                // tabs turned into spaces so it fits one cell.
                if ((byte)thisSBlock.Items[i].ResultNode.NodeType != 0)
                {
                    DataGridViewCell com = DG[1, i];
                    com.Value = com.Value + ":" + thisSBlock.Items[i].ResultNode.GetStrInstList().Replace("\t", " ");
                }
            }

            if (curIndex < DG.RowCount)
                DG.CurrentCell = DG[0, curIndex];

        }

        /// <summary>
        /// toolBtnDelete
        /// </summary>
        private void toolMnuDelete_Click(object sender, EventArgs e)
        {
            if (DG.CurrentCell == null)
                return;

            int i = DG.CurrentCell.RowIndex;
            if (Utility.ShowAskMsg(LangMainForm.NeedDel) == DialogResult.OK)
            {
                if (i < thisSBlock.Items.Count)
                    thisSBlock.Items.RemoveAt(i);

                InitDG();
            }
        }

        /// <summary>
        /// toolBtnEdit
        /// </summary>
        private void toolMnuEdit_Click(object sender, EventArgs e)
        {
            if (DG.CurrentCell == null)
                return;

            int i = DG.CurrentCell.RowIndex;
            if (i < thisSBlock.Items.Count)
            {
                if (thisSBlock.Items[i].ShowEditForm() == DialogResult.OK)
                    InitDG();
            }

        }
        /// <summary>
        /// toolBtnAdd
        /// </summary>
        private void toolMnuAdd_Click(object sender, EventArgs e)
        {
            // Each menu item's Tag holds the enum value as text, so the Tag strings must stay in
            // step with UserBlockItemTypeEnum.
            SequenceBlock.UserBlockItemTypeEnum thisType =
                (SequenceBlock.UserBlockItemTypeEnum)int.Parse((sender as ToolStripDropDownItem).Tag.ToString());

            SequenceBlock.UserBlockItem item = SequenceBlock.UserBlockItem.Create(thisPLC, thisType);

            // The new item joins the list only if its edit dialog returns OK; cancelling discards
            // it.
            if (BaseUserSBlockItemForm.GetInstance(thisPLC, thisType, item).ShowDialog(this) == DialogResult.OK)
            {
                int curIndex;
                if (DG.CurrentCell == null)
                {
                    thisSBlock.Items.Add(item);
                    curIndex = thisSBlock.Items.Count - 1;
                }
                else
                {
                    // New items go after the current row: with 3 rows and row 0 current, the item
                    // is inserted at 1; with row 2 current, it is appended.
                    if (DG.CurrentCell.RowIndex + 1 >= DG.RowCount)
                    {
                        thisSBlock.Items.Add(item);
                        curIndex = thisSBlock.Items.Count - 1;
                    }
                    else
                    {
                        thisSBlock.Items.Insert(DG.CurrentCell.RowIndex + 1, item);
                        curIndex = DG.CurrentCell.RowIndex + 1;
                    }
                }

                InitDG();
                if (curIndex < DG.RowCount)
                    DG.CurrentCell = DG[0, curIndex];
            }

        }

        /// <summary>
        /// 保存前检查
        /// </summary>
        private bool Check()
        {
            if (thisSBlock.Items.Count == 0)
            {
                Utility.ShowErrMsg(LangCommon.NoData);
                return false;
            }

            return true;
        }

        /// <summary>
        /// An empty item list cancels an OK close and keeps the dialog open; any other result
        /// closes without writing back.
        /// </summary>
        private void EditSBlockForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                if (Check())
                {
                    thisSBlock.Comment = txtComment.Text;
                    thisSBlock.Copy(ref rtnSBlock);
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void DG_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The edit handler works on the current row, not on the row in e.
            this.toolMnuEdit_Click(sender, e);
        }

        private void toolMnuUp_Click(object sender, EventArgs e)
        {
            if (DG.CurrentCell == null)
                return;

            int i = DG.CurrentCell.RowIndex;
            // Moves the item up one place by removing and reinserting it, then keeps the selection
            // on it; row 0 cannot move.
            if (i > 0)
            {
                SequenceBlock.UserBlockItem item = thisSBlock.Items[i];
                thisSBlock.Items.RemoveAt(i);
                thisSBlock.Items.Insert(i - 1, item);

                InitDG();
                DG.CurrentCell = DG[0, i - 1];
            }
        }

        private void toolMnuDown_Click(object sender, EventArgs e)
        {
            if (DG.CurrentCell == null)
                return;

            int i = DG.CurrentCell.RowIndex;
            // Mirrors the move-up handler; the last row cannot move down.
            if (i < thisSBlock.Items.Count - 1)
            {
                SequenceBlock.UserBlockItem item = thisSBlock.Items[i];
                thisSBlock.Items.RemoveAt(i);
                thisSBlock.Items.Insert(i + 1, item);

                InitDG();
                DG.CurrentCell = DG[0, i + 1];
            }
        }
    }
}
