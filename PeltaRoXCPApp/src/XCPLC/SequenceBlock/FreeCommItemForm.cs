/*
 * Edits a free communication step. SetValue takes a deep copy of the step's T_COMM_ConfigBlock,
 * and the button edits that copy in T_COMMForm. The read-only text shows a summary of the copy,
 * and GetValue hands the copy to the step.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.XCPLC.CfgFuncB;

namespace PeltaRo.XCPApp.XCPLC.SequenceBlock
{
    /// <summary>
    /// 自由通信步的编辑窗口。The frame is edited in T_COMMForm, on a copy of the step's block that
    /// the step takes over on OK.
    /// </summary>
    public class FreeCommItemForm : BaseUserSBlockItemForm
    {
        private T_COMM_ConfigBlock editFreeComm;
        private Button btnFreeComm;

        public FreeCommItemForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.btnFreeComm = new Button();
            this.SuspendLayout();
            this.txtInst.ReadOnly = true;
            this.btnFreeComm.Location = new System.Drawing.Point(105, 93);
            this.btnFreeComm.Size = new System.Drawing.Size(120, 23);
            this.btnFreeComm.Text = "T_COMM ...";
            this.btnFreeComm.Click += new EventHandler(this.btnFreeComm_Click);
            this.ClientSize = new System.Drawing.Size(420, 170);
            this.Controls.Add(this.btnFreeComm);
            this.Name = "FreeCommItemForm";
            this.ResumeLayout(false);
        }

        protected override void SetValue()
        {
            base.SetValue();
            // Copy serializes the whole step, so the edited block shares nothing with the step,
            // and a cancelled form leaves the step as it was.
            editFreeComm = thisItem.Copy().FreeComm;
            ShowFreeComm();
        }

        protected override void GetValue(SequenceBlock.UserBlockItem Item)
        {
            base.GetValue(Item);
            // The instructions come from FreeComm. An empty Inst gives an empty ResultNode, so the
            // ladder draws the step's comment instead.
            Item.Inst = "";
            Item.FreeComm = editFreeComm;
        }

        /// <summary>
        /// The frame in short: send or receive, first register, port and item count.
        /// </summary>
        private void ShowFreeComm()
        {
            FreeCommInfo info = editFreeComm.FreeCommInfo;
            txtInst.Text = info.Inst + " " + info.PLCAddr + " " + info.ComNum + " (" + info.FreeCommItems.Count + ")";
        }

        private void btnFreeComm_Click(object sender, EventArgs e)
        {
            if (T_COMMForm.GetInstance(editFreeComm, thisPLC, false).ShowDialog(this) == DialogResult.OK)
                ShowFreeComm();
        }
    }
}
