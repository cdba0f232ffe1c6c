using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// Searches the active PLC's program for a run of whole words (an operator, an operand, or
    /// e.g. "LD X0"), case-insensitive, in the ladder or in the instruction list, whichever is
    /// shown, and replaces it. Ladder nodes are changed through LadForm.EditOneInst, so undo,
    /// errors and the save flag work as for typed input. One instance, owned by the LadForm that
    /// showed it; LadForm.DrawCell asks GetInstance().Visible on every paint.
    /// </summary>
    public class SearchReplaceForm : Form
    {
        private static MultiLanguage.LangSearchReplaceFromStruct Lang = MultiLanguage.LangSearchReplaceFrom;
        private static SearchReplaceForm _SearchReplaceForm;
        private bool IsSearch = true;
        /// <summary>
        /// Set once the end was reached, so the next search starts again from the top.
        /// </summary>
        private bool FromStart;

        private Label lblFind;
        private TextBox txtFind;
        private Label lblReplace;
        private TextBox txtReplace;
        private Button btnFindNext;
        private Button btnReplace;
        private Button btnReplaceAll;

        public static SearchReplaceForm GetInstance()
        {
            if (_SearchReplaceForm == null || _SearchReplaceForm.IsDisposed)
            {
                _SearchReplaceForm = new SearchReplaceForm();
            }
            return _SearchReplaceForm;
        }

        /// <summary>
        /// IsSearch true shows the search only; false adds the replace fields.
        /// </summary>
        public static SearchReplaceForm GetInstance(bool IsSearch)
        {
            SearchReplaceForm form = GetInstance();
            form.IsSearch = IsSearch;
            form.lblReplace.Visible = form.txtReplace.Visible = form.btnReplace.Visible = form.btnReplaceAll.Visible = !IsSearch;
            form.ChangeFormText();
            return form;
        }

        private SearchReplaceForm()
        {
            InitializeComponent();
        }

        private LadForm ActiveLadForm
        {
            get { return XCPProject.ActivePLC == null ? null : XCPProject.ActivePLC.thisLadFrm; }
        }

        private void ChangeFormText()
        {
            LadForm frm = ActiveLadForm;
            this.Text = (frm == null || frm.CurDGVisible ? Lang.LadderSearch : Lang.InistListSearch) + (IsSearch ? "" : Lang.AndReplace);
        }

        /// <summary>
        /// The find text as a pattern of whole, blank-separated words; null when it is empty.
        /// </summary>
        private Regex GetPattern()
        {
            string[] words = txtFind.Text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return null;
            }
            for (int i = 0; i < words.Length; i++)
            {
                words[i] = Regex.Escape(words[i]);
            }
            return new Regex(@"(?<!\S)" + string.Join(@"\s+", words) + @"(?!\S)", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Instruction text of a ladder cell as LadNode.GetStrInstList gives it; the right half of a
        /// compare pair gives "" so each pair is found once.
        /// </summary>
        private static string GetCellText(Lad mLad, int RowIndex, int ColIndex)
        {
            LadNode node = mLad.LadNodes[RowIndex, ColIndex];
            return node.IsRightCompareLadNode() ? "" : node.GetStrInstList();
        }

        /// <summary>
        /// Moves to the next match after the current cell or line. Returns false and reports the
        /// end of the search when there is none.
        /// </summary>
        private bool FindNext(Regex Pattern)
        {
            LadForm frm = ActiveLadForm;
            if (frm == null || Pattern == null)
            {
                return false;
            }
            if (frm.CurDGVisible)
            {
                Lad mLad = XCPProject.ActivePLC.XCLad;
                int start = (FromStart || frm.DG.CurrentCell == null) ? 0 : frm.DG.CurrentCell.RowIndex * mLad.ColCount + frm.DG.CurrentCell.ColumnIndex + 1;
                for (int k = start; k < mLad.RowCount * mLad.ColCount; k++)
                {
                    int r = k / mLad.ColCount;
                    int c = k % mLad.ColCount;
                    if (Pattern.IsMatch(GetCellText(mLad, r, c)))
                    {
                        FromStart = false;
                        if (!frm.DG.Rows[r].Visible)
                        {
                            frm.GotoTag(r);
                        }
                        frm.DG.CurrentCell = frm.DG[c, r];
                        frm.ShowCurrentCell();
                        frm.DG.Refresh();
                        return true;
                    }
                }
            }
            else
            {
                TextBox txt = frm.txtInstList;
                int pos = FromStart ? 0 : txt.SelectionStart + txt.SelectionLength;
                Match m = Pattern.Match(txt.Text, Math.Min(pos, txt.Text.Length));
                if (m.Success)
                {
                    FromStart = false;
                    txt.Select(m.Index, m.Length);
                    txt.ScrollToCaret();
                    return true;
                }
            }
            FromStart = true;
            Utility.ShowInfoMsg(Lang.SearchComplete);
            return false;
        }

        /// <summary>
        /// Replaces the match in the current cell or in the selection. Returns false when the
        /// current cell or selection does not hold a match.
        /// </summary>
        private bool ReplaceCurrent(Regex Pattern)
        {
            LadForm frm = ActiveLadForm;
            if (frm.CurDGVisible)
            {
                if (frm.DG.CurrentCell == null)
                {
                    return false;
                }
                int r = frm.DG.CurrentCell.RowIndex;
                int c = frm.DG.CurrentCell.ColumnIndex;
                string s = GetCellText(XCPProject.ActivePLC.XCLad, r, c);
                if (!Pattern.IsMatch(s))
                {
                    return false;
                }
                frm.EditOneInst(Pattern.Replace(s, ReplaceText, 1), r, c);
                // EditOneInst may move the cursor (outputs to the last column); the search goes on
                // from the edited cell.
                frm.DG.CurrentCell = frm.DG[c, r];
                return true;
            }
            TextBox txt = frm.txtInstList;
            Match m = Pattern.Match(txt.SelectedText);
            if (!m.Success || m.Length != txt.SelectionLength)
            {
                return false;
            }
            int line = txt.GetLineFromCharIndex(txt.SelectionStart);
            txt.SelectedText = txtReplace.Text.Trim();
            XCPProject.ActivePLC.XCList.EditInstList(line);
            frm.UpdateInstListSteps();
            XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
            return true;
        }

        /// <summary>
        /// The replace text as a Regex.Replace replacement ("$" taken literally).
        /// </summary>
        private string ReplaceText
        {
            get { return txtReplace.Text.Trim().Replace("$", "$$"); }
        }

        private bool CheckInput(Regex Pattern)
        {
            if (Pattern == null || txtReplace.Text.Trim() == "" || ActiveLadForm == null)
            {
                Utility.ShowErrMsg(Lang.BatchReplaceInputErr);
                return false;
            }
            return true;
        }

        private void btnFindNext_Click(object sender, EventArgs e)
        {
            ChangeFormText();
            FindNext(GetPattern());
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            Regex Pattern = GetPattern();
            if (CheckInput(Pattern))
            {
                ReplaceCurrent(Pattern);
                FindNext(Pattern);
            }
        }

        /// <summary>
        /// Replaces every match from the top to the end.
        /// </summary>
        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            Regex Pattern = GetPattern();
            if (!CheckInput(Pattern))
            {
                return;
            }
            LadForm frm = ActiveLadForm;
            if (frm.CurDGVisible)
            {
                Lad mLad = XCPProject.ActivePLC.XCLad;
                for (int r = 0; r < mLad.RowCount; r++)
                {
                    for (int c = 0; c < mLad.ColCount; c++)
                    {
                        string s = GetCellText(mLad, r, c);
                        if (Pattern.IsMatch(s))
                        {
                            if (!frm.DG.Rows[r].Visible)
                            {
                                frm.GotoTag(r);
                            }
                            frm.EditOneInst(Pattern.Replace(s, ReplaceText), r, c);
                        }
                    }
                }
            }
            else
            {
                TextBox txt = frm.txtInstList;
                string[] lines = txt.Lines;
                for (int i = 0; i < lines.Length; i++)
                {
                    if (Pattern.IsMatch(lines[i]))
                    {
                        int start = txt.GetFirstCharIndexFromLine(i);
                        txt.Select(start, lines[i].Length);
                        txt.SelectedText = Pattern.Replace(lines[i], ReplaceText);
                        XCPProject.ActivePLC.XCList.EditInstList(i);
                    }
                }
                frm.UpdateInstListSteps();
                XCPProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
            }
            FromStart = true;
            Utility.ShowInfoMsg(Lang.SearchComplete);
        }

        /// <summary>
        /// Closing only hides the window, so the one instance lives on.
        /// </summary>
        private void SearchReplaceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void SearchReplaceForm_VisibleChanged(object sender, EventArgs e)
        {
            // The ladder draws its current cell in blue while this window is shown.
            if (ActiveLadForm != null)
            {
                ActiveLadForm.DG.Invalidate();
            }
        }

        private void InitializeComponent()
        {
            this.lblFind = new Label();
            this.txtFind = new TextBox();
            this.lblReplace = new Label();
            this.txtReplace = new TextBox();
            this.btnFindNext = new Button();
            this.btnReplace = new Button();
            this.btnReplaceAll = new Button();
            this.SuspendLayout();
            this.lblFind.AutoSize = true;
            this.lblFind.Location = new System.Drawing.Point(12, 15);
            this.lblFind.Text = MultiLanguage.LangLadForm.Search;
            this.txtFind.Location = new System.Drawing.Point(90, 12);
            this.txtFind.Size = new System.Drawing.Size(200, 21);
            this.lblReplace.AutoSize = true;
            this.lblReplace.Location = new System.Drawing.Point(12, 45);
            this.lblReplace.Text = MultiLanguage.LangLadForm.Replace;
            this.txtReplace.Location = new System.Drawing.Point(90, 42);
            this.txtReplace.Size = new System.Drawing.Size(200, 21);
            this.btnFindNext.Location = new System.Drawing.Point(300, 10);
            this.btnFindNext.Size = new System.Drawing.Size(90, 23);
            this.btnFindNext.Text = "Find next";
            this.btnFindNext.Click += new EventHandler(this.btnFindNext_Click);
            this.btnReplace.Location = new System.Drawing.Point(300, 40);
            this.btnReplace.Size = new System.Drawing.Size(90, 23);
            this.btnReplace.Text = "Replace";
            this.btnReplace.Click += new EventHandler(this.btnReplace_Click);
            this.btnReplaceAll.Location = new System.Drawing.Point(300, 70);
            this.btnReplaceAll.Size = new System.Drawing.Size(90, 23);
            this.btnReplaceAll.Text = "Replace all";
            this.btnReplaceAll.Click += new EventHandler(this.btnReplaceAll_Click);
            this.Controls.AddRange(new Control[] { this.lblFind, this.txtFind, this.lblReplace, this.txtReplace, this.btnFindNext, this.btnReplace, this.btnReplaceAll });
            this.AcceptButton = this.btnFindNext;
            this.ClientSize = new System.Drawing.Size(402, 104);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "SearchReplaceForm";
            this.FormClosing += new FormClosingEventHandler(this.SearchReplaceForm_FormClosing);
            this.VisibleChanged += new EventHandler(this.SearchReplaceForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
