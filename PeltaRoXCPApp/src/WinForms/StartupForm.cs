using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 启动画面：程序名与初始化进度(0~100)，主窗体加载完后关闭
    /// </summary>
    public class StartupForm : Form
    {
        private static StartupForm _StartupForm;
        private Label lblProductName;
        private ProgressBar progressBar;

        public static StartupForm GetInstance()
        {
            // A closed splash is disposed, so a later call builds a new one instead of returning
            // the dead form.
            if (_StartupForm == null || _StartupForm.IsDisposed)
            {
                _StartupForm = new StartupForm();
            }
            return _StartupForm;
        }

        private StartupForm()
        {
            InitializeComponent();
            lblProductName.Text = MultiLanguage.LangAboutForm.ProductName;
        }

        /// <summary>
        /// 消息循环开始前也要显示进度，所以设值后立即重绘
        /// </summary>
        public void SetProgressVal(int Val)
        {
            // ProgressBar.Value throws outside Minimum..Maximum, so the value is clamped first;
            // for example 120 shows as 100 and -5 as 0.
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, Val));
            Refresh();
            // Mono paints the child controls only from the message queue.
            Application.DoEvents();
        }

        private void InitializeComponent()
        {
            this.lblProductName = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // lblProductName
            // 
            this.lblProductName.Font = new Font(SystemFonts.DefaultFont.FontFamily, 16F, FontStyle.Bold);
            this.lblProductName.Location = new Point(12, 30);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new Size(376, 60);
            this.lblProductName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 120);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(376, 20);
            // 
            // StartupForm
            // 
            this.ClientSize = new Size(400, 160);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "StartupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
