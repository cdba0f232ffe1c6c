using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;

namespace PeltaRo.XCPApp.XCPLC.CfgFuncB
{
    /// <summary>
    /// 短信配置块的编辑窗口。The dialog edits a copy of the block; OK writes the copy back once the
    /// phones, the first register and the register budget are valid.
    /// </summary>
    public class T_MSGForm : BaseDialogForm
    {
        /// <summary>
        /// There is one shared dialog. GetInstance rebinds it to the given block and refills it on
        /// every call.
        /// </summary>
        private static T_MSGForm _T_MSGForm;
        private T_MSG_ConfigBlock thisBlock;
        private T_MSG_ConfigBlock editBlock;

        private Label lblPhone;
        private Label lblInfo;
        private Label lblPLCAddr;
        private Label lblComNum;
        private Label lblComment;
        private Label lblRange;
        private TextBox txtPhone;
        private TextBox txtInfo;
        private TextBox txtPLCAddr;
        private ComboBox combComNum;
        private TextBox txtComment;

        public static T_MSGForm GetInstance(T_MSG_ConfigBlock mBlock)
        {
            if (_T_MSGForm == null || _T_MSGForm.IsDisposed)
            {
                _T_MSGForm = new T_MSGForm();
            }
            _T_MSGForm.thisBlock = mBlock;
            // A fresh copy each time means a cancelled or refused edit never touches mBlock.
            _T_MSGForm.editBlock = new T_MSG_ConfigBlock();
            mBlock.Copy(ref _T_MSGForm.editBlock);
            _T_MSGForm.SetValue();
            return _T_MSGForm;
        }

        private T_MSGForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblPhone = new Label();
            this.lblInfo = new Label();
            this.lblPLCAddr = new Label();
            this.lblComNum = new Label();
            this.lblComment = new Label();
            this.lblRange = new Label();
            this.txtPhone = new TextBox();
            this.txtInfo = new TextBox();
            this.txtPLCAddr = new TextBox();
            this.combComNum = new ComboBox();
            this.txtComment = new TextBox();
            this.SuspendLayout();
            this.lblPhone.Location = new System.Drawing.Point(12, 15);
            this.lblPhone.Size = new System.Drawing.Size(80, 20);
            this.lblPhone.Text = "Phone";
            this.txtPhone.Location = new System.Drawing.Point(95, 12);
            this.txtPhone.Size = new System.Drawing.Size(300, 21);
            this.txtPhone.TextChanged += new EventHandler(this.Value_Changed);
            this.lblInfo.Location = new System.Drawing.Point(12, 42);
            this.lblInfo.Size = new System.Drawing.Size(80, 20);
            this.lblInfo.Text = "Message";
            this.txtInfo.Location = new System.Drawing.Point(95, 39);
            this.txtInfo.Size = new System.Drawing.Size(300, 80);
            this.txtInfo.Multiline = true;
            this.txtInfo.TextChanged += new EventHandler(this.Value_Changed);
            this.lblPLCAddr.Location = new System.Drawing.Point(12, 129);
            this.lblPLCAddr.Size = new System.Drawing.Size(80, 20);
            this.lblPLCAddr.Text = MultiLanguage.LangT_COMMForm.FstAddr;
            this.txtPLCAddr.Location = new System.Drawing.Point(95, 126);
            this.txtPLCAddr.Size = new System.Drawing.Size(100, 21);
            this.txtPLCAddr.CharacterCasing = CharacterCasing.Upper;
            this.txtPLCAddr.TextChanged += new EventHandler(this.Value_Changed);
            this.lblComNum.Location = new System.Drawing.Point(210, 129);
            this.lblComNum.Size = new System.Drawing.Size(80, 20);
            this.lblComNum.Text = MultiLanguage.LangT_COMMForm.Com;
            this.combComNum.Location = new System.Drawing.Point(295, 126);
            this.combComNum.Size = new System.Drawing.Size(100, 21);
            this.combComNum.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combComNum.Items.AddRange(new object[] { "K1", "K2", "K3" });
            this.lblRange.Location = new System.Drawing.Point(95, 153);
            this.lblRange.Size = new System.Drawing.Size(300, 20);
            this.lblComment.Location = new System.Drawing.Point(12, 180);
            this.lblComment.Size = new System.Drawing.Size(80, 20);
            this.lblComment.Text = "Comment";
            this.txtComment.Location = new System.Drawing.Point(95, 177);
            this.txtComment.Size = new System.Drawing.Size(300, 21);
            this.ClientSize = new System.Drawing.Size(410, 250);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.lblPLCAddr);
            this.Controls.Add(this.txtPLCAddr);
            this.Controls.Add(this.lblComNum);
            this.Controls.Add(this.combComNum);
            this.Controls.Add(this.lblRange);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtComment);
            this.Name = "T_MSGForm";
            this.Text = "T_MSG";
            this.FormClosing += new FormClosingEventHandler(this.T_MSGForm_FormClosing);
            this.ResumeLayout(false);
        }

        private void SetValue()
        {
            this.Text = editBlock.Inst.Replace("\t", " ");
            txtPhone.Text = editBlock.Phone;
            txtInfo.Text = editBlock.Info;
            txtPLCAddr.Text = editBlock.PLCAddr;
            combComNum.SelectedItem = editBlock.ComNum;
            // If ComNum is not K1, K2 or K3 (for example empty), K2 is selected.
            if (combComNum.SelectedIndex == -1)
                combComNum.SelectedIndex = 1;
            txtComment.Text = editBlock.InstComment;
        }

        private void GetValue()
        {
            editBlock.Phone = txtPhone.Text;
            editBlock.Info = txtInfo.Text;
            // The address is trimmed and already upper-cased by the box; phone and message are
            // kept exactly as typed.
            editBlock.PLCAddr = txtPLCAddr.Text.Trim();
            editBlock.ComNum = combComNum.Text;
            editBlock.InstComment = txtComment.Text;
        }

        /// <summary>
        /// Shows the registers the message takes from the first register, and how many of the
        /// budget are left.
        /// </summary>
        private void Value_Changed(object sender, EventArgs e)
        {
            // The copy does not exist until GetInstance has made it.
            if (editBlock == null)
                return;
            GetValue();
            lblRange.Text = editBlock.GetRegRange() + "  (" + editBlock.LeftWords() + ")";
        }

        private void T_MSGForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
                return;

            GetValue();
            OperandCodeType Code;
            string Err = "";
            // Only the first failing check is reported, in this order: phone, first register, then
            // register budget.
            if (!editBlock.CheckPhone())
                Err = MultiLanguage.LangUtility.InputErr + editBlock.Phone;
            else if (!DllFunc.GetOperandCodeType(editBlock.PLCAddr, out Code))
                Err = MultiLanguage.LangT_COMMForm.FstAddr + ":" + editBlock.PLCAddr;
            else if (editBlock.LeftWords() < 0)
                Err = MultiLanguage.LangUtility.NotLarge + " " + editBlock.GetRegRange();
            if (Err != "")
            {
                Utility.ShowErrMsg(Err);
                // Cancelling the close keeps the dialog open with the user's input intact.
                e.Cancel = true;
                return;
            }
            // The original block changes only here, after every check has passed.
            editBlock.Copy(ref thisBlock);
        }
    }
}
