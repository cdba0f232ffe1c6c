/*
 * Shows the stored default passwords one per line and, on OK, writes the non-empty lines back to
 * the current user's registry as a multi-string value. Nothing is cached in the form; the box is
 * refilled from the registry on each Load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 设置隐藏的默认口令：解锁PLC时先依次试这些口令(Utility.ReadRegistryHidePsw读回)，
    /// 都不对才询问用户。保存在HKCU\Software\PeltaRo\XCPApp的多字符串值HidePsw中，界面上每行一个口令。
    /// </summary>
    public class SetHidePswForm : Form
    {
        private Label lblInfo;
        private TextBox txtPsw;
        private Button btnOK;
        private Button btnCancel;

        public SetHidePswForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.txtPsw = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(12, 9);
            this.lblInfo.Size = new Size(240, 20);
            this.lblInfo.Text = MultiLanguage.LangPLCConfigBaseForm.Psw + " (1/line)";
            this.txtPsw.Location = new Point(12, 32);
            this.txtPsw.Size = new Size(240, 120);
            this.txtPsw.Multiline = true;
            this.txtPsw.ScrollBars = ScrollBars.Vertical;
            this.txtPsw.Name = "txtPsw";
            this.btnOK.Location = new Point(96, 160);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(177, 160);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(264, 195);
            this.Controls.AddRange(new Control[] { this.lblInfo, this.txtPsw, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "SetHidePswForm";
            this.Text = MultiLanguage.LangMainForm.PswConfig;
            this.Load += new EventHandler(this.SetHidePswForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SetHidePswForm_Load(object sender, EventArgs e)
        {
            string[] Psws;
            Utility.ReadRegistryHidePsw(out Psws);
            txtPsw.Lines = Psws;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> Psws = new List<string>();
                foreach (string Psw in txtPsw.Lines)
                {
                    // Blank lines are dropped, including the one a trailing newline leaves;
                    // duplicates are kept in their order.
                    if (Psw != "")
                    {
                        Psws.Add(Psw);
                    }
                }
                using (RegistryKey Key = Registry.CurrentUser.CreateSubKey(@"Software\PeltaRo\XCPApp"))
                {
                    Key.SetValue("HidePsw", Psws.ToArray(), RegistryValueKind.MultiString);
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure, such as a denied registry write, shows a message and leaves the
                // dialog open with its text intact.
                Utility.ShowErrMsg(ex.Message);
            }
        }
    }
}
