/*
 * Scans a range of 485 station numbers for devices that answer. The button passes From and To to a
 * background worker, which asks each station in turn for its device ID through the active PLC's
 * connection and reports the station and any reply. The same button cancels a running scan, and
 * closing the form also asks to cancel; the loop checks for this before each station.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.Communication;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 搜索485总线上的站：用当前PLC的通讯方式，依次向每个站号读设备ID，列出应答的站号和设备类型。
    /// 每次读取后PLC的站号即复原。
    /// </summary>
    public class Search485Form : Form
    {
        private static Search485Form _Search485Form;
        private Label lblRange;
        private NumericUpDown UpDownFrom;
        private NumericUpDown UpDownTo;
        private Button btnSearch;
        private ListBox lstStation;
        private Label lblInfo;
        private BackgroundWorker BGWork;

        public static Search485Form GetInstance()
        {
            if (_Search485Form == null || _Search485Form.IsDisposed)
            {
                _Search485Form = new Search485Form();
            }
            return _Search485Form;
        }

        private Search485Form()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblRange = new Label();
            this.UpDownFrom = new NumericUpDown();
            this.UpDownTo = new NumericUpDown();
            this.btnSearch = new Button();
            this.lstStation = new ListBox();
            this.lblInfo = new Label();
            this.BGWork = new BackgroundWorker();
            ((ISupportInitialize)(this.UpDownFrom)).BeginInit();
            ((ISupportInitialize)(this.UpDownTo)).BeginInit();
            this.SuspendLayout();
            this.lblRange.Location = new Point(12, 14);
            this.lblRange.Size = new Size(70, 20);
            this.lblRange.Text = MultiLanguage.LangMainForm.Station;
            this.UpDownFrom.Location = new Point(85, 12);
            this.UpDownFrom.Size = new Size(55, 20);
            this.UpDownFrom.Minimum = 1;
            this.UpDownFrom.Maximum = 254;
            this.UpDownFrom.Value = 1;
            this.UpDownFrom.Name = "UpDownFrom";
            this.UpDownTo.Location = new Point(150, 12);
            this.UpDownTo.Size = new Size(55, 20);
            this.UpDownTo.Minimum = 1;
            this.UpDownTo.Maximum = 254;
            this.UpDownTo.Value = 32;
            this.UpDownTo.Name = "UpDownTo";
            this.btnSearch.Location = new Point(215, 10);
            this.btnSearch.Size = new Size(75, 23);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Text = MultiLanguage.LangUtility.Search;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.lstStation.Location = new Point(12, 42);
            this.lstStation.Size = new Size(278, 160);
            this.lstStation.Name = "lstStation";
            this.lblInfo.Location = new Point(12, 208);
            this.lblInfo.Size = new Size(278, 20);
            this.lblInfo.Name = "lblInfo";
            this.BGWork.WorkerReportsProgress = true;
            this.BGWork.WorkerSupportsCancellation = true;
            this.BGWork.DoWork += new DoWorkEventHandler(this.BGWork_DoWork);
            this.BGWork.ProgressChanged += new ProgressChangedEventHandler(this.BGWork_ProgressChanged);
            this.BGWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BGWork_RunWorkerCompleted);
            this.ClientSize = new Size(302, 236);
            this.Controls.AddRange(new Control[] { this.lblRange, this.UpDownFrom, this.UpDownTo, this.btnSearch, this.lstStation, this.lblInfo });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "Search485Form";
            this.Text = "485 " + MultiLanguage.LangUtility.Search;
            this.FormClosing += new FormClosingEventHandler(this.Search485Form_FormClosing);
            ((ISupportInitialize)(this.UpDownFrom)).EndInit();
            ((ISupportInitialize)(this.UpDownTo)).EndInit();
            this.ResumeLayout(false);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // 按钮在搜索时用于停止
            if (BGWork.IsBusy)
            {
                BGWork.CancelAsync();
                return;
            }
            if (XCPProject.ActivePLC == null)
            {
                Utility.ShowErrMsg(MultiLanguage.LangCommon.NeedPLC);
                return;
            }
            lstStation.Items.Clear();
            btnSearch.Text = MultiLanguage.LangMainForm.Stop;
            // The range goes to the worker as {from, to}; if From is above To, the loop runs for
            // no station and the search completes at once.
            BGWork.RunWorkerAsync(new int[] { (int)UpDownFrom.Value, (int)UpDownTo.Value });
        }

        /// <summary>
        /// Like the status poll, each station gets short timeouts and two attempts, restored
        /// inside the Modbus lock.
        /// </summary>
        private void BGWork_DoWork(object sender, DoWorkEventArgs e)
        {
            int[] Range = (int[])e.Argument;
            PLC thisPLC = XCPProject.ActivePLC;
            for (int i = Range[0]; i <= Range[1] && !BGWork.CancellationPending; i++)
            {
                CustomProtocol.DeviceInfo Dev;
                ErrCodeEnum E;
                // The PLC's station number, the retry count and the port timeouts are borrowed for
                // one request and put back before the lock is released, so other code taking
                // Modbus.LockObject sees only its own settings.
                lock (Modbus.LockObject)
                {
                    byte OldStation = thisPLC.CommMode.StationNum;
                    thisPLC.CommMode.StationNum = (byte)i;
                    Modbus.Retrytimes = 2;
                    ComPort.SetTimeout(200, 120);
                    E = thisPLC.Comms.ReadDeviceID(out Dev);
                    ComPort.SetAutoTimeout();
                    Modbus.Retrytimes = 3;
                    thisPLC.CommMode.StationNum = OldStation;
                }
                // The station number travels in the progress-percentage slot and is shown as is; a
                // null user state marks no reply, so nothing is added to the list.
                BGWork.ReportProgress(i, E == ErrCodeEnum.OK ? MultiLanguage.LangMainForm.Station + i + ": " + Dev.ID : null);
            }
        }

        private void BGWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblInfo.Text = MultiLanguage.LangMainForm.Station + e.ProgressPercentage;
            if (e.UserState != null)
            {
                lstStation.Items.Add(e.UserState);
            }
        }

        private void BGWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnSearch.Text = MultiLanguage.LangUtility.Search;
            // A cancelled run also ends here with the same completion text; only an exception from
            // the worker shows a different message.
            lblInfo.Text = e.Error != null ? e.Error.Message : MultiLanguage.LangSearchReplaceFrom.SearchComplete;
        }

        private void Search485Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            BGWork.CancelAsync();
        }
    }
}
