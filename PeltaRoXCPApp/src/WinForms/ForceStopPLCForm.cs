/*
 * Sends stop commands from a background worker while the user power-cycles the PLC. Start resets
 * the cancel flag and runs the worker. The worker calls StopPLC repeatedly until it succeeds, is
 * cancelled, or MaxTime runs out. Closing during a run only asks the worker to cancel and defers
 * the close, and the completion handler then closes the form or shows the result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 上电停止PLC：用户给PLC重新上电期间，不停地发送停止命令，直到PLC进入停止状态
    /// (在用户程序占用通讯口之前)，或用户取消、超过一分钟。
    /// </summary>
    public class ForceStopPLCForm : Form
    {
        private static ForceStopPLCForm _ForceStopPLCForm;
        private static MultiLanguage.LangForceStopPLCFormStruct Lang = MultiLanguage.LangForceStopPLCForm;
        private Label lblInfo;
        private Button btnStart;
        private Button btnCancel;
        private BackgroundWorker BGWork;
        /// <summary>
        /// Time limit in milliseconds, so one run lasts at most about one minute plus the last
        /// StopPLC call.
        /// </summary>
        private const int MaxTime = 60000;
        private bool IsCancel;

        public static ForceStopPLCForm GetInstance()
        {
            if (_ForceStopPLCForm == null || _ForceStopPLCForm.IsDisposed)
            {
                _ForceStopPLCForm = new ForceStopPLCForm();
            }
            return _ForceStopPLCForm;
        }

        private ForceStopPLCForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.btnStart = new Button();
            this.btnCancel = new Button();
            this.BGWork = new BackgroundWorker();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(12, 9);
            this.lblInfo.Size = new Size(300, 60);
            this.lblInfo.Name = "lblInfo";
            this.btnStart.Location = new Point(156, 78);
            this.btnStart.Size = new Size(75, 23);
            this.btnStart.Name = "btnStart";
            this.btnStart.Text = "Start";
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            this.btnCancel.Location = new Point(237, 78);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.BGWork.WorkerSupportsCancellation = true;
            this.BGWork.DoWork += new DoWorkEventHandler(this.BGWork_DoWork);
            this.BGWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BGWork_RunWorkerCompleted);
            this.AcceptButton = this.btnStart;
            this.ClientSize = new Size(324, 113);
            this.Controls.AddRange(new Control[] { this.lblInfo, this.btnStart, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "ForceStopPLCForm";
            this.Text = MultiLanguage.LangMainForm.Stop;
            this.Load += new EventHandler(this.ForceStopPLCForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.ForceStopPLCForm_FormClosing);
            this.ResumeLayout(false);
        }

        private void ForceStopPLCForm_Load(object sender, EventArgs e)
        {
            lblInfo.Text = Lang.Info;
            btnStart.Enabled = true;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            btnStart.Enabled = false;
            // Reset so that a cancel from an earlier run does not make this run close the form
            // when it ends.
            IsCancel = false;
            BGWork.RunWorkerAsync();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ForceStopPLCForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 发送线程结束后才关闭
            if (BGWork.IsBusy)
            {
                IsCancel = true;
                BGWork.CancelAsync();
                // RunWorkerCompleted calls Close again after the worker ends, and that close goes
                // through because IsBusy is then false.
                e.Cancel = true;
            }
        }

        private void BGWork_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts as a non-OK code so the loop always sends at least once.
            ErrCodeEnum E = ErrCodeEnum.PLCStop;
            DateTime Start = DateTime.Now;
            // All three conditions are checked only between calls; a StopPLC call in progress is
            // not interrupted.
            while (E != ErrCodeEnum.OK && !BGWork.CancellationPending && (DateTime.Now - Start).TotalMilliseconds < MaxTime)
            {
                E = XCPProject.ActivePLC.Comms.StopPLC();
            }
            e.Result = E;
        }

        private void BGWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnStart.Enabled = true;
            ErrCodeEnum E = (ErrCodeEnum)e.Result;
            // If a stop succeeded at the same moment as a cancel, E is OK and the success branch
            // runs instead of closing.
            if (E != ErrCodeEnum.OK && IsCancel)
            {
                // 取消或关闭窗体时停止发送
                Close();
            }
            else if (E == ErrCodeEnum.OK)
            {
                lblInfo.Text = Lang.SuccessStop;
                Utility.ShowInfoMsg(Lang.SuccessStop);
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // After a timeout the last error is shown, and Start is enabled again so the user
                // can retry.
                lblInfo.Text = Lang.Info + "\r\n" + MultiLanguage.ErrString(E);
            }
        }
    }
}
