/*
 * Shows a PLC's clock in one label and lets the user write the clock back to the PLC. GetInstance
 * hands out one shared form. Once its timer is enabled, each 800 ms tick starts the background
 * worker if it is idle, and the worker keeps calling clock.ReadFromPLC until the timer is
 * disabled, leaving the result code in ReadErr. Each tick formats whatever the clock struct last
 * held, so the label can lag the PLC by a read, and turns the label red while the last read
 * failed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    public class ClockInfoForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker BGWork;
        private System.Windows.Forms.Button btnWriteClockInfo;

        #region 单子模式


        /// <summary>
        /// Replaced only when null or disposed, so a closed form is rebuilt with the PLC passed at
        /// that call, while a live one keeps its first PLC and ignores the argument.
        /// </summary>
        private static ClockInfoForm _ClockInfoForm;
        private PeltaRo.XCPApp.XCPLC.PLC thisPLC;
        private PeltaRo.XCPApp.XCPLC.ClockInfoStruct clock;
        private PeltaRo.XCPApp.Common.ErrCodeEnum ReadErr;


        public static ClockInfoForm GetInstance(PeltaRo.XCPApp.XCPLC.PLC mPLC)
        {
            if (_ClockInfoForm == null || _ClockInfoForm.IsDisposed)
            {
                _ClockInfoForm = new ClockInfoForm(mPLC);
            }

            return _ClockInfoForm;
        }

        #endregion
        /// <summary>
        /// Indexed by the parsed weekday with 0 as Sunday; the range check in timer1_Tick lets
        /// through only 0 to 6, so both arrays are read at the same positions.
        /// </summary>
        string[] zhWeek = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };
        string[] enWeek = { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };

        ClockInfoForm(PeltaRo.XCPApp.XCPLC.PLC mPLC)
        {
            InitializeComponent();
            this.thisPLC = mPLC;
        }

        public void SetTimerEnable(Boolean t)
        {
            timer1.Enabled = t;
        }

        protected override void Dispose(System.Boolean disposing)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClockInfoForm));
            this.lblInfo = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.BGWork = new System.ComponentModel.BackgroundWorker();
            this.btnWriteClockInfo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.AccessibleDescription = null;
            this.lblInfo.AccessibleName = null;
            this.lblInfo.Font = null;
            this.lblInfo.Name = "lblInfo";
            // 
            // timer1
            // 
            this.timer1.Interval = 800;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // BGWork
            // 
            this.BGWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BGWork_DoWork);
            // 
            // btnWriteClockInfo
            // 
            resources.ApplyResources(this.btnWriteClockInfo, "btnWriteClockInfo");
            this.btnWriteClockInfo.AccessibleDescription = null;
            this.btnWriteClockInfo.AccessibleName = null;
            this.btnWriteClockInfo.BackgroundImage = null;
            this.btnWriteClockInfo.Font = null;
            this.btnWriteClockInfo.Name = "btnWriteClockInfo";
            this.btnWriteClockInfo.UseVisualStyleBackColor = true;
            this.btnWriteClockInfo.Click += new System.EventHandler(this.btnWriteClockInfo_Click);
            // 
            // ClockInfoForm
            // 
            resources.ApplyResources(this, "$this");
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnWriteClockInfo);
            this.Controls.Add(this.lblInfo);
            this.Font = null;
            this.Icon = null;
            this.Name = "ClockInfoForm";
            this.Load += new System.EventHandler(this.ClockInfoForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        private void ClockInfoForm_Load(object sender, EventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!this.BGWork.IsBusy)
            {
                BGWork.RunWorkerAsync();
            }

            // The text is refreshed only after a successful read, so after a failed read the
            // previous time stays on screen.
            if (ReadErr == ErrCodeEnum.OK)
            {
                string str = clock.Year + "-" + clock.Month + "-" + clock.Day + " " + clock.Hour + ":" + clock.Minute + ":" + clock.Second + "  ";

                try
                {
                    // A Week that is not a number, or a Nation shorter than two characters, throws
                    // here or in the language test and lands in the catch, which shows ???? in
                    // place of a weekday; Week "3" gives Wednesday, or 星期三 when Nation starts with
                    // zh.
                    Int16 weekIndex = Int16.Parse(clock.Week);
                    if (weekIndex < 0 || weekIndex > 6)
                    {
                        this.lblInfo.Text = str + "????";
                    }
                    else if (MultiLanguage.Nation.Substring(0, 2).ToLower() == "zh")
                    {
                        this.lblInfo.Text = str + zhWeek[weekIndex];
                    }
                    else
                    {
                        this.lblInfo.Text = str + enWeek[weekIndex];
                    }
                }
                catch
                {
                    this.lblInfo.Text = str + "????";
                }
            }

            // Red marks that the time shown is from an earlier read because the latest one failed.
            if (ReadErr != ErrCodeEnum.OK)
            {
                lblInfo.ForeColor = Color.Red;
            }
            else
            {
                lblInfo.ForeColor = Color.Black;
            }
        }

        void BGWork_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Reads run back to back for as long as the timer is on; SetTimerEnable(false) ends
            // the loop after the current read, and the first tick after re-enabling starts the
            // worker again.
            while (this.timer1.Enabled)
            {
                ReadErr = clock.ReadFromPLC(this.thisPLC);
            }
        }

        /// <summary>
        /// Writes through the same clock struct that the reader fills, and passes the returned code
        /// to Utility.ShowErrMsg.
        /// </summary>
        private void btnWriteClockInfo_Click(object sender, EventArgs e)
        {
            //设置时间
            Utility.ShowErrMsg(clock.WriteToPLC(this.thisPLC));
        }
    }
}
