/*
 * Shows the PLC's current scan cycle in a borderless panel. A background worker reads the
 * scan-cycle special register over and over while the timer is enabled, and leaves the value and
 * error code in fields. Each 800 ms tick starts that worker if it is idle and copies the latest
 * values to the label. SetTimerEnable turns the polling on and off, and the worker's loop ends
 * after its current read once the timer is off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// PLC信息窗口中的扫描周期面板：定时读出PLC当前的扫描周期(ms)，读取出错时文字变红。
    /// </summary>
    public class ScanCycForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblInfo;
        private Timer timer1;
        private System.ComponentModel.BackgroundWorker BGWork;

        private static ScanCycForm _ScanCycForm;
        private PLC thisPLC;
        private short ScanCyc;
        /// <summary>
        /// Starts as Common rather than OK, so the label shows no value and is drawn red until the
        /// first read succeeds.
        /// </summary>
        private ErrCodeEnum ReadErr = ErrCodeEnum.Common;

        /// <summary>
        /// A form that is still alive keeps the PLC it was first given; mPLC is only used when a
        /// new form is created.
        /// </summary>
        public static ScanCycForm GetInstance(PLC mPLC)
        {
            if (_ScanCycForm == null || _ScanCycForm.IsDisposed)
            {
                _ScanCycForm = new ScanCycForm(mPLC);
            }
            return _ScanCycForm;
        }

        private ScanCycForm(PLC mPLC)
        {
            InitializeComponent();
            thisPLC = mPLC;
        }

        public void SetTimerEnable(bool t)
        {
            timer1.Enabled = t;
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
            this.components = new System.ComponentModel.Container();
            this.lblInfo = new Label();
            this.timer1 = new Timer(this.components);
            this.BGWork = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(20, 20);
            this.lblInfo.Size = new Size(300, 20);
            this.lblInfo.Name = "lblInfo";
            this.timer1.Interval = 800;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.BGWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BGWork_DoWork);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ScanCycForm";
            this.ResumeLayout(false);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!this.BGWork.IsBusy)
            {
                BGWork.RunWorkerAsync();
            }
            if (ReadErr == ErrCodeEnum.OK)
            {
                lblInfo.Text = MultiLanguage.LangMainForm.ScanCyc + ":" + ScanCyc + "ms";
            }
            lblInfo.ForeColor = ReadErr == ErrCodeEnum.OK ? Color.Black : Color.Red;
        }

        void BGWork_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Reads back to back rather than once per tick; each tick only shows what the latest
            // read left in ScanCyc and ReadErr.
            while (this.timer1.Enabled)
            {
                ReadErr = thisPLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.CurScanCyc, out ScanCyc);
            }
        }
    }
}
