/*
 * Edits the PLC lock password: PLCDataToTempData loads the stored value trimmed, InitPswPanel puts
 * it into both boxes, and TempDataToPLCData checks the two entries and stores the result.
 */
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 配置页：用户密码（6个字符或不设，下载时写入PLC；空密码存为6个空格）
    /// </summary>
    public class ConfigPswForm : Form
    {
        private static MultiLanguage.LangConfigPswFormStruct Lang = MultiLanguage.LangConfigPswForm;
        private static ConfigPswForm _ConfigPswForm = null;
        private static PLC thisPLC = null;
        private System.ComponentModel.IContainer components = null;
        private Label lblPsw;
        private TextBox txtPsw;
        private Label lblPsw2;
        private TextBox txtPsw2;
        private string tmpPsw;

        public static ConfigPswForm GetInstance(PLC mPLC)
        {
            if (_ConfigPswForm == null || _ConfigPswForm.IsDisposed)
            {
                _ConfigPswForm = new ConfigPswForm();
            }
            thisPLC = mPLC;
            return _ConfigPswForm;
        }

        private ConfigPswForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblPsw = new Label();
            this.txtPsw = new TextBox();
            this.lblPsw2 = new Label();
            this.txtPsw2 = new TextBox();
            this.SuspendLayout();
            this.lblPsw.Location = new Point(12, 23);
            this.lblPsw.Size = new Size(100, 20);
            this.lblPsw.Text = MultiLanguage.LangPLCConfigBaseForm.Psw;
            this.txtPsw.Location = new Point(120, 20);
            this.txtPsw.Name = "txtPsw";
            this.txtPsw.PasswordChar = '*';
            this.txtPsw.Size = new Size(120, 21);
            this.lblPsw2.Location = new Point(12, 53);
            this.lblPsw2.Size = new Size(100, 20);
            this.lblPsw2.Text = "Confirm";
            this.txtPsw2.Location = new Point(120, 50);
            this.txtPsw2.Name = "txtPsw2";
            this.txtPsw2.PasswordChar = '*';
            this.txtPsw2.Size = new Size(120, 21);
            this.ClientSize = new Size(460, 400);
            this.Controls.AddRange(new Control[] { this.lblPsw, this.txtPsw, this.lblPsw2, this.txtPsw2 });
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ConfigPswForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void PLCDataToTempData()
        {
            // Trim turns the six-space "no password" value into an empty string, so both boxes
            // show empty.
            tmpPsw = thisPLC.Data.LockPsw.Trim();
        }

        public void InitPswPanel()
        {
            txtPsw.Text = tmpPsw;
            txtPsw2.Text = tmpPsw;
        }

        public bool TempDataToPLCData()
        {
            if (txtPsw.Text != txtPsw2.Text)
            {
                Utility.ShowErrMsg(Lang.Input2PswErr);
                return false;
            }
            // Accepts either no password or exactly 6 characters.
            if (txtPsw.Text.Length != 0 && txtPsw.Text.Length != 6)
            {
                Utility.ShowErrMsg(Lang.PswLength);
                return false;
            }
            tmpPsw = txtPsw.Text;
            // An empty password is stored as six spaces, which PLCDataToTempData trims back to
            // empty.
            thisPLC.Data.LockPsw = (tmpPsw == "") ? "      " : tmpPsw;
            return true;
        }
    }
}
