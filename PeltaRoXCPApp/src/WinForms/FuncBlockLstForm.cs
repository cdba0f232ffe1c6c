/*
 * Lists every function block of the project in a check list, with the blocks the given PLC already
 * uses checked, and on closing with OK brings the PLC's block list in line with the check marks.
 * GetInstance reuses one form across calls, binds it to the PLC it is given and rebuilds the list
 * each time, so the marks always reflect the PLC passed last. GetFuncBFilePathsFromDlg is separate
 * from that flow and only asks the user for .FCB files.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;
using PeltaRo.XCPApp.XCPLC.FuncB;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 选择PLC使用的工程函数块。Every block of the project is listed and the ones the PLC uses
    /// are checked; OK adds the newly checked blocks to the PLC and takes the unchecked ones out.
    /// </summary>
    public class FuncBlockLstForm : BaseDialogForm
    {
        /// <summary>
        /// One shared form, built again only after the previous one has been disposed.
        /// </summary>
        private static FuncBlockLstForm _FuncBlockLstForm;
        private PLC thisPLC;

        private CheckedListBox lstFuncBlocks;
        private OpenFileDialog openDlg;

        public static FuncBlockLstForm GetInstance(PLC mPLC)
        {
            if (_FuncBlockLstForm == null || _FuncBlockLstForm.IsDisposed)
            {
                _FuncBlockLstForm = new FuncBlockLstForm();
            }
            // thisPLC must be set before SetValue, because SetValue reads thisPLC.FuncBlocks to
            // decide each check mark.
            _FuncBlockLstForm.thisPLC = mPLC;
            _FuncBlockLstForm.SetValue();
            return _FuncBlockLstForm;
        }

        private FuncBlockLstForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lstFuncBlocks = new CheckedListBox();
            this.openDlg = new OpenFileDialog();
            this.SuspendLayout();
            this.lstFuncBlocks.Location = new System.Drawing.Point(12, 12);
            this.lstFuncBlocks.Size = new System.Drawing.Size(300, 260);
            this.lstFuncBlocks.CheckOnClick = true;
            this.openDlg.Filter = "*.FCB|*.FCB";
            this.openDlg.Multiselect = true;
            this.ClientSize = new System.Drawing.Size(325, 320);
            this.Controls.Add(this.lstFuncBlocks);
            this.Name = "FuncBlockLstForm";
            this.Text = MultiLanguage.LangPrjTreeForm.IncFuncBFromPrj;
            this.FormClosing += new FormClosingEventHandler(this.FuncBlockLstForm_FormClosing);
            this.ResumeLayout(false);
        }

        private void SetValue()
        {
            lstFuncBlocks.Items.Clear();
            foreach (FuncBlock f in XCPProject.FuncBlocks.FuncBlocks)
            {
                // The list item is the FuncBlock object itself, so the closing handler can cast it
                // back. It is checked when IndexOf finds it in the PLC's list.
                lstFuncBlocks.Items.Add(f, thisPLC.FuncBlocks.FuncBlocks.IndexOf(f) != -1);
            }
        }

        private void FuncBlockLstForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any other result, such as Cancel or the close box, leaves the PLC's list untouched.
            if (this.DialogResult != DialogResult.OK)
                return;

            for (int i = 0; i < lstFuncBlocks.Items.Count; i++)
            {
                FuncBlock f = (FuncBlock)lstFuncBlocks.Items[i];
                bool IsUsed = thisPLC.FuncBlocks.FuncBlocks.IndexOf(f) != -1;
                // Only rows whose mark differs from the PLC's current use take action. Newly
                // checked blocks are imported by name, and newly unchecked ones are closed and
                // removed. Unchanged rows do nothing.
                if (lstFuncBlocks.GetItemChecked(i) && !IsUsed)
                {
                    thisPLC.FuncBlocks.ImportFuncBlockFromPrjFuncList(f.Info.FuncBlockName);
                }
                else if (!lstFuncBlocks.GetItemChecked(i) && IsUsed)
                {
                    //移除时删除已经打开的函数块编辑窗口
                    f.CloseForm();
                    thisPLC.FuncBlocks.FuncBlocks.Remove(f);
                }
            }
            // The project is marked changed on every OK, even when no row changed.
            XCPProject.SetNeedSave_Backup(PrjChangeEnum.CFuncB, true);
        }

        /// <summary>
        /// Asks for .FCB files to import; none when the dialog is cancelled.
        /// </summary>
        public string[] GetFuncBFilePathsFromDlg()
        {
            if (openDlg.ShowDialog() == DialogResult.OK)
            {
                return openDlg.FileNames;
            }
            return new string[0];
        }
    }
}
