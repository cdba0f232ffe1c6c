/*
 * A shared two-choice export dialog: OK and Cancel only set DialogResult, and the caller reads
 * IsForPC afterwards. The instance is reused until it is disposed, so the last choice stays
 * selected on the next showing; a new instance starts on the PC file.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 导出方式选择：供PC下载的仅下载文件(xcd)，或固定下载文件(xcm)
    /// </summary>
    public class SelExportModeForm : Form
    {
        private static SelExportModeForm _SelExportModeForm;
        private RadioButton rbForPC;
        private RadioButton rbForFix;
        private Button btnOK;
        private Button btnCancel;

        public static SelExportModeForm GetInstance()
        {
            if (_SelExportModeForm == null || _SelExportModeForm.IsDisposed)
            {
                _SelExportModeForm = new SelExportModeForm();
            }
            return _SelExportModeForm;
        }

        private SelExportModeForm()
        {
            InitializeComponent();
        }

        public bool IsForPC()
        {
            return rbForPC.Checked;
        }

        private void InitializeComponent()
        {
            this.rbForPC = new RadioButton();
            this.rbForFix = new RadioButton();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // rbForPC
            // 
            this.rbForPC.Checked = true;
            this.rbForPC.Location = new Point(16, 12);
            this.rbForPC.Name = "rbForPC";
            this.rbForPC.Size = new Size(300, 24);
            this.rbForPC.Text = "Download-only file for the PC (*.xcd)";
            // 
            // rbForFix
            // 
            this.rbForFix.Location = new Point(16, 40);
            this.rbForFix.Name = "rbForFix";
            this.rbForFix.Size = new Size(300, 24);
            this.rbForFix.Text = "Fixed download file (*.xcm)";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(160, 76);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(241, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // SelExportModeForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(328, 111);
            this.Controls.Add(this.rbForPC);
            this.Controls.Add(this.rbForFix);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelExportModeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export";
            this.ResumeLayout(false);
        }
    }
}
