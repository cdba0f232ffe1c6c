/*
 * Keeps at most one live jump window per mode and, on Go, moves to the entered number in the
 * active PLC's ladder form. Step numbers go to that form's GotoSteps with no check here. Row
 * numbers select a grid row when the ladder grid is shown, and a line of the instruction list
 * otherwise; rows past the end are ignored. A user close only hides the window, so the cached
 * instance and its last number are reused.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// Goes to a row or to a step of the active PLC's program, in the ladder or in the
    /// instruction list, whichever is shown. One window per mode.
    /// </summary>
    public class SearchStepsForm : Form
    {
        /// <summary>
        /// Slot 0 holds the row window and slot 1 the step window; a disposed entry is replaced on
        /// the next GetInstance.
        /// </summary>
        private static SearchStepsForm[] _SearchStepsForm = new SearchStepsForm[2];
        private readonly bool IsRowOrStep;

        private Label lblNum;
        private NumericUpDown numVal;
        private Button btnGoto;

        /// <summary>
        /// IsRowOrStep true goes to a row (index from 0), false to a step.
        /// </summary>
        public static SearchStepsForm GetInstance(bool IsRowOrStep)
        {
            int i = IsRowOrStep ? 0 : 1;
            if (_SearchStepsForm[i] == null || _SearchStepsForm[i].IsDisposed)
            {
                _SearchStepsForm[i] = new SearchStepsForm(IsRowOrStep);
            }
            return _SearchStepsForm[i];
        }

        private SearchStepsForm(bool mIsRowOrStep)
        {
            // Set before InitializeComponent, which reads it to pick the label text and the
            // caption.
            IsRowOrStep = mIsRowOrStep;
            InitializeComponent();
        }

        private void btnGoto_Click(object sender, EventArgs e)
        {
            if (XCPProject.ActivePLC == null)
            {
                return;
            }
            LadForm frm = XCPProject.ActivePLC.thisLadFrm;
            int val = (int)numVal.Value;
            if (!IsRowOrStep)
            {
                frm.GotoSteps(val);
            }
            else if (frm.CurDGVisible)
            {
                // The spin box minimum is zero by default, so only the upper bound needs a check;
                // for example, 40 with 30 rows does nothing.
                if (val >= frm.DG.RowCount)
                {
                    return;
                }
                // A row inside a collapsed section is shown first, as Navigation does.
                if (!frm.DG.Rows[val].Visible)
                {
                    frm.GotoTag(val);
                }
                frm.DG.CurrentCell = frm.DG[0, val];
                frm.ShowCurrentCell();
            }
            else
            {
                if (val >= frm.txtInstList.Lines.Length)
                {
                    return;
                }
                frm.txtInstList.SelectionStart = frm.txtInstList.GetFirstCharIndexFromLine(val);
                frm.txtInstList.SelectionLength = 0;
                frm.txtInstList.ScrollToCaret();
            }
            // Brings the ladder window forward; this window is not hidden by the jump.
            frm.Activate();
        }

        private void SearchStepsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void InitializeComponent()
        {
            this.lblNum = new Label();
            this.numVal = new NumericUpDown();
            this.btnGoto = new Button();
            this.SuspendLayout();
            this.lblNum.AutoSize = true;
            this.lblNum.Location = new System.Drawing.Point(12, 15);
            this.lblNum.Text = IsRowOrStep ? MultiLanguage.LangUtility.RowNum : MultiLanguage.LangUtility.StepNum;
            this.numVal.Location = new System.Drawing.Point(90, 12);
            this.numVal.Size = new System.Drawing.Size(100, 21);
            this.numVal.Maximum = 1000000;
            this.btnGoto.Location = new System.Drawing.Point(200, 11);
            this.btnGoto.Text = "Go";
            this.btnGoto.Click += new EventHandler(this.btnGoto_Click);
            this.Controls.AddRange(new Control[] { this.lblNum, this.numVal, this.btnGoto });
            this.AcceptButton = this.btnGoto;
            this.ClientSize = new System.Drawing.Size(287, 46);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "SearchStepsForm";
            this.Text = this.lblNum.Text;
            this.FormClosing += new FormClosingEventHandler(this.SearchStepsForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
