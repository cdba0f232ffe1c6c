/*
 * Lets the user choose which user-data kinds to download. Every DownloadUserDataEnum value is
 * listed as a checkbox. On each Load, the boxes are checked from the caller's list; OK rewrites
 * that same list object with the checked items. Cancel leaves the list unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 选择要下载的用户数据；确定时把选择写回调用者的列表(PLC.Data.SelectUserDataList)。
    /// </summary>
    public class DownloadUserDataForm : Form
    {
        private static DownloadUserDataForm _DownloadUserDataForm;
        private List<PLC.DownloadUserDataEnum> SelList;
        private CheckedListBox chkLstBox;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// The list is changed in place on OK, so the caller's list object stays the same.
        /// </summary>
        public static DownloadUserDataForm GetInstance(ref List<PLC.DownloadUserDataEnum> mSelList)
        {
            if (_DownloadUserDataForm == null || _DownloadUserDataForm.IsDisposed)
            {
                _DownloadUserDataForm = new DownloadUserDataForm();
            }
            // Keeps the caller's list object, so changes made on OK are seen by the caller.
            _DownloadUserDataForm.SelList = mSelList;
            return _DownloadUserDataForm;
        }

        private DownloadUserDataForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.chkLstBox = new CheckedListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.chkLstBox.Location = new Point(12, 12);
            this.chkLstBox.Size = new Size(200, 140);
            this.chkLstBox.Name = "chkLstBox";
            this.chkLstBox.CheckOnClick = true;
            foreach (PLC.DownloadUserDataEnum Item in Enum.GetValues(typeof(PLC.DownloadUserDataEnum)))
            {
                this.chkLstBox.Items.Add(Item);
            }
            this.btnOK.Location = new Point(56, 160);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(137, 160);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(224, 195);
            this.Controls.AddRange(new Control[] { this.chkLstBox, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "DownloadUserDataForm";
            this.Text = MultiLanguage.LangMainForm.WriteUserData;
            this.Load += new EventHandler(this.DownloadUserDataForm_Load);
            this.ResumeLayout(false);
        }

        private void DownloadUserDataForm_Load(object sender, EventArgs e)
        {
            // Set again on every Load, because the reused form would otherwise keep the last
            // checks.
            for (int i = 0; i < chkLstBox.Items.Count; i++)
            {
                chkLstBox.SetItemChecked(i, SelList.Contains((PLC.DownloadUserDataEnum)chkLstBox.Items[i]));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The list is cleared and refilled in list order, which is enum order.
            SelList.Clear();
            foreach (object Item in chkLstBox.CheckedItems)
            {
                SelList.Add((PLC.DownloadUserDataEnum)Item);
            }
            // Setting DialogResult closes a dialog opened with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
