/*
 * Builds one grid row per distinct register among the node's operands and reads each row's current
 * comment from the PLC. Rows are added in the same order as Regs, so grid row i and Regs[i]
 * describe the same register. OK writes the grid back in that order, keeps the sorted list
 * searchable, and refreshes the open comment table and the ladder grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// Edits the register comments of one ladder node's operands (one row per operand that
    /// LadNode.GetCommentOperandList gives). OK writes them into the PLC's sorted comment list the
    /// way ShowRegCommentForm does: an empty comment removes the entry.
    /// </summary>
    public class EditRegCommentForm : Form
    {
        readonly PLC thisPLC;
        private List<RegCommentStruct> Regs = new List<RegCommentStruct>();

        private DataGridView DG;
        private Button btnOK;
        private Button btnCancel;

        public EditRegCommentForm(PLC mPLC, LadNode mNode)
        {
            InitializeComponent();
            thisPLC = mPLC;
            foreach (int i in mNode.GetCommentOperandList())
            {
                RegCommentStruct reg = new RegCommentStruct();
                reg.ShowRegName = mNode.GetStrOperandBase(i);
                reg.InternalRegType = mNode.OperandCode[i].Code.RegType;
                reg.StartAddr = mNode.OperandCode[i].Code.RegNo;
                // TD and CD share the comment of T and C (RegInfo.GetComment), so "TD5" is kept as T5.
                if (reg.InternalRegType == InternalRegTypeEnum.TD || reg.InternalRegType == InternalRegTypeEnum.CD)
                {
                    reg.InternalRegType = reg.InternalRegType == InternalRegTypeEnum.TD ? InternalRegTypeEnum.T : InternalRegTypeEnum.C;
                    reg.ShowRegName = reg.ShowRegName.Remove(1, 1);
                }
                // Two operands on one register, for example TD5 and T5 after folding, give a
                // single row; skipping keeps Regs and the grid rows aligned by index.
                if (Regs.Exists(r => r.InternalRegType == reg.InternalRegType && r.StartAddr == reg.StartAddr))
                {
                    continue;
                }
                // Read with the folded type, so a TD operand shows the T comment.
                reg.Comment = thisPLC.XCRegInfo.GetComment(reg.InternalRegType, reg.StartAddr);
                Regs.Add(reg);
                DG.Rows.Add(reg.ShowRegName, reg.Comment);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited; otherwise its typed text would not yet be
            // in the cell's Value.
            DG.EndEdit();
            IComparerComment comparer = new IComparerComment();
            bool changed = false;
            for (int i = 0; i < Regs.Count; i++)
            {
                RegCommentStruct reg = Regs[i];
                object val = DG[1, i].Value;
                // A cell with no value counts as empty, and trimming makes an all-space comment
                // empty too, which removes the entry below.
                reg.Comment = val == null ? "" : val.ToString().Trim();
                if (reg.Comment == Regs[i].Comment)
                {
                    continue;
                }
                changed = true;
                // BinarySearch needs RegComment sorted by this same comparer; a negative result
                // means the register has no entry yet.
                int index = thisPLC.XCRegInfo.RegComment.BinarySearch(reg, comparer);
                if (reg.Comment == "")
                {
                    if (index >= 0)
                    {
                        thisPLC.XCRegInfo.RegComment.RemoveAt(index);
                    }
                }
                else if (index >= 0)
                {
                    thisPLC.XCRegInfo.RegComment[index] = reg;
                }
                else
                {
                    // Appending breaks the order, so the list is re-sorted with the same comparer
                    // that later binary searches rely on.
                    thisPLC.XCRegInfo.RegComment.Add(reg);
                    thisPLC.XCRegInfo.RegComment.Sort(comparer);
                }
            }
            // One undo step and one save mark cover all rows edited in this dialog.
            if (changed)
            {
                thisPLC.RegCommentReUndo.NewChange();
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
                thisPLC.RegShowCommentFrm.FillDGRegComment();
                thisPLC.XCLad.DG.Refresh();
            }
            // Set even when nothing changed, so OK always closes the dialog.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.DG = new DataGridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.DG.Location = new System.Drawing.Point(12, 12);
            this.DG.Size = new System.Drawing.Size(360, 150);
            this.DG.AllowUserToAddRows = false;
            this.DG.AllowUserToDeleteRows = false;
            this.DG.RowHeadersVisible = false;
            this.DG.ColumnCount = 2;
            this.DG.Columns[0].HeaderText = MultiLanguage.LangFreeMonitorForm.Reg;
            this.DG.Columns[0].ReadOnly = true;
            this.DG.Columns[0].Width = 80;
            this.DG.Columns[1].HeaderText = MultiLanguage.LangRegCommentForm.Comment;
            this.DG.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(216, 172);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(297, 172);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { this.DG, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 207);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "EditRegCommentForm";
            this.Text = MultiLanguage.LangLadForm.EditRegComment;
            this.ResumeLayout(false);
        }
    }
}
