/*
 * Modal dialog that asks for a PLC password. OK and Cancel close it with their DialogResult, and
 * Enter and Esc act as those buttons. The caller then reads LockPsw, and GetInstance reuses one
 * instance until it is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 输入PLC口令的对话框：解锁时PLCComms读取LockPsw
    /// </summary>
    public class PswForm : Form
    {
        private static PswForm _PswForm;
        private Label lblPsw;
        private TextBox txtPsw;
        private Button btnOK;
        private Button btnCancel;

        public static PswForm GetInstance()
        {
            if (_PswForm == null || _PswForm.IsDisposed)
            {
                _PswForm = new PswForm();
            }
            return _PswForm;
        }

        private PswForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 用户输入的口令
        /// </summary>
        public string LockPsw
        {
            // Returns the box text as typed; it stays readable after the dialog closes until the
            // next Shown clears it.
            get { return txtPsw.Text; }
        }

        private void InitializeComponent()
        {
            this.lblPsw = new Label();
            this.txtPsw = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblPsw.Location = new Point(12, 15);
            this.lblPsw.Size = new Size(80, 20);
            this.lblPsw.Text = MultiLanguage.LangPLCConfigBaseForm.Psw;
            this.txtPsw.Location = new Point(95, 12);
            this.txtPsw.Size = new Size(150, 20);
            this.txtPsw.Name = "txtPsw";
            this.txtPsw.UseSystemPasswordChar = true;
            this.btnOK.Location = new Point(89, 45);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new Point(170, 45);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(257, 80);
            this.Controls.AddRange(new Control[] { this.lblPsw, this.txtPsw, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "PswForm";
            this.Text = MultiLanguage.LangPLCConfigBaseForm.Psw;
            this.Shown += new EventHandler(this.PswForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void PswForm_Shown(object sender, EventArgs e)
        {
            // 每次询问都从空口令开始
            txtPsw.Text = "";
            txtPsw.Focus();
        }
    }
}
