/*
 * Runs the GBOX connect sequence on a BackgroundWorker so the dialog stays responsive. The connect
 * button starts the worker. DoWork logs in to the server if needed, asks it to wake the device,
 * then polls for the device's endpoint. Progress text reaches the label through ProgressChanged on
 * the UI thread, and the result code is shown on completion. Closing is refused while the worker
 * is busy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;
using static PeltaRo.XCPApp.Common.MultiLanguage;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 让GBOX连上GPRS：登录服务器，请服务器唤醒GBOX，然后向服务器查询GBOX的地址，
    /// 直到GBOX登录到服务器或超过WaitTimes次查询。
    /// </summary>
    public class ConnectToGBOXForm : Form
    {
        /// <summary>
        /// With a 3000 ms sleep before each query, polling waits at most about 10 × 3 s = 30 s.
        /// </summary>
        private const int WaitTimes = 10;
        private const int WaitInterval = 3000;
        private static ConnectToGBOXForm _ConnectToGBOXForm;
        private IPDeviceBase Dev;
        private Label lblInfo;
        private Button btnConnect;
        private Button btnClose;
        private BackgroundWorker BGWork;

        public static ConnectToGBOXForm GetInstance(IPDeviceBase mDev)
        {
            if (_ConnectToGBOXForm == null || _ConnectToGBOXForm.IsDisposed)
            {
                _ConnectToGBOXForm = new ConnectToGBOXForm();
            }
            // Dev is replaced on each call, so a reused dialog works on the latest device.
            _ConnectToGBOXForm.Dev = mDev;
            return _ConnectToGBOXForm;
        }

        private ConnectToGBOXForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.btnConnect = new Button();
            this.btnClose = new Button();
            this.BGWork = new BackgroundWorker();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(12, 9);
            this.lblInfo.Size = new Size(280, 40);
            this.lblInfo.Name = "lblInfo";
            this.btnConnect.Location = new Point(136, 56);
            this.btnConnect.Size = new Size(75, 23);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Text = LangPrjTreeForm.ConnectToGBOX;
            this.btnConnect.Click += new EventHandler(this.btnConnect_Click);
            this.btnClose.Location = new Point(217, 56);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.BGWork.WorkerReportsProgress = true;
            this.BGWork.DoWork += new DoWorkEventHandler(this.BGWork_DoWork);
            this.BGWork.ProgressChanged += new ProgressChangedEventHandler(this.BGWork_ProgressChanged);
            this.BGWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BGWork_RunWorkerCompleted);
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(304, 91);
            this.Controls.AddRange(new Control[] { this.lblInfo, this.btnConnect, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "ConnectToGBOXForm";
            this.Text = "GBOX";
            this.Load += new EventHandler(this.ConnectToGBOXForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.ConnectToGBOXForm_FormClosing);
            this.ResumeLayout(false);
        }

        private void ConnectToGBOXForm_Load(object sender, EventArgs e)
        {
            lblInfo.Text = Dev.DeviceName;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Disabled so a second click cannot start the worker while it is busy, which
            // BackgroundWorker would refuse with an exception.
            btnConnect.Enabled = false;
            BGWork.RunWorkerAsync();
        }

        private void ConnectToGBOXForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 连接过程中不关闭
            e.Cancel = BGWork.IsBusy;
        }

        private void BGWork_DoWork(object sender, DoWorkEventArgs e)
        {
            XCPSoftDev Soft = Dev.SoftDev;
            ErrCodeEnum E = ErrCodeEnum.OK, LoginInfo;
            // When already connected, login is skipped and E stays OK.
            if (!Soft.IsConnectToServer)
            {
                BGWork.ReportProgress(0, LangModbus.LoginNow);
                E = Soft.LoginToServerProcess(out LoginInfo);
            }
            if (E == ErrCodeEnum.OK)
            {
                BGWork.ReportProgress(0, LangModbus.LoginSuccess);
                E = Soft.WakeUp();
            }
            if (E == ErrCodeEnum.OK)
            {
                // Preset to ConnectGPRS so the loop runs; this is the result if no query succeeds.
                E = ErrCodeEnum.ConnectGPRS;
                for (int i = 0; i < WaitTimes && E != ErrCodeEnum.OK; i++)
                {
                    IPEndPoint Point;
                    NetWorkTypeEnum NetWorkType;
                    BGWork.ReportProgress(i, LangModbus.AskTBOXInfo + " " + (i + 1));
                    // The sleep comes before every query, including the first.
                    System.Threading.Thread.Sleep(WaitInterval);
                    if (Soft.GetDeviceInfoFromServer(out Point, out NetWorkType) == ErrCodeEnum.OK)
                    {
                        // The first successful query stores the endpoint, and E = OK ends the
                        // loop.
                        Dev.SetIPPoint(Point, false);
                        E = ErrCodeEnum.OK;
                    }
                }
            }
            // The code is passed to RunWorkerCompleted through e.Result.
            e.Result = E;
        }

        private void BGWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblInfo.Text = (string)e.UserState;
        }

        private void BGWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnConnect.Enabled = true;
            // Every result code, OK included, goes both to the label and to ShowErrMsg.
            lblInfo.Text = ErrString((ErrCodeEnum)e.Result);
            Utility.ShowErrMsg((ErrCodeEnum)e.Result);
        }
    }
}
