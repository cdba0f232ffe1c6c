namespace PeltaRo.XCPApp.WinForms
{
    partial class PLSRConfigForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLSRConfigForm));
            this.gboxSelect = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.combPLSR = new System.Windows.Forms.ComboBox();
            this.panelPLSF = new System.Windows.Forms.Panel();
            this.panelPLSR = new System.Windows.Forms.Panel();
            this.panelPLSY = new System.Windows.Forms.Panel();
            this.panelPWM = new System.Windows.Forms.Panel();
            this.gboxSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxSelect
            // 
            this.gboxSelect.AccessibleDescription = null;
            this.gboxSelect.AccessibleName = null;
            resources.ApplyResources(this.gboxSelect, "gboxSelect");
            this.gboxSelect.BackgroundImage = null;
            this.gboxSelect.Controls.Add(this.label1);
            this.gboxSelect.Controls.Add(this.combPLSR);
            this.gboxSelect.Font = null;
            this.gboxSelect.Name = "gboxSelect";
            this.gboxSelect.TabStop = false;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // combPLSR
            // 
            this.combPLSR.AccessibleDescription = null;
            this.combPLSR.AccessibleName = null;
            resources.ApplyResources(this.combPLSR, "combPLSR");
            this.combPLSR.BackgroundImage = null;
            this.combPLSR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPLSR.Font = null;
            this.combPLSR.FormattingEnabled = true;
            this.combPLSR.Name = "combPLSR";
            this.combPLSR.SelectedIndexChanged += new System.EventHandler(this.combPLSR_SelectedIndexChanged);
            // 
            // panelPLSF
            // 
            this.panelPLSF.AccessibleDescription = null;
            this.panelPLSF.AccessibleName = null;
            resources.ApplyResources(this.panelPLSF, "panelPLSF");
            this.panelPLSF.BackgroundImage = null;
            this.panelPLSF.Font = null;
            this.panelPLSF.Name = "panelPLSF";
            // 
            // panelPLSR
            // 
            this.panelPLSR.AccessibleDescription = null;
            this.panelPLSR.AccessibleName = null;
            resources.ApplyResources(this.panelPLSR, "panelPLSR");
            this.panelPLSR.BackgroundImage = null;
            this.panelPLSR.Font = null;
            this.panelPLSR.Name = "panelPLSR";
            this.panelPLSR.Resize += new System.EventHandler(this.panelPLSR_Resize);
            // 
            // panelPLSY
            // 
            this.panelPLSY.AccessibleDescription = null;
            this.panelPLSY.AccessibleName = null;
            resources.ApplyResources(this.panelPLSY, "panelPLSY");
            this.panelPLSY.BackgroundImage = null;
            this.panelPLSY.Font = null;
            this.panelPLSY.Name = "panelPLSY";
            // 
            // panelPWM
            // 
            this.panelPWM.AccessibleDescription = null;
            this.panelPWM.AccessibleName = null;
            resources.ApplyResources(this.panelPWM, "panelPWM");
            this.panelPWM.BackgroundImage = null;
            this.panelPWM.Font = null;
            this.panelPWM.Name = "panelPWM";
            // 
            // PLSRConfigForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.panelPWM);
            this.Controls.Add(this.panelPLSY);
            this.Controls.Add(this.panelPLSR);
            this.Controls.Add(this.panelPLSF);
            this.Controls.Add(this.gboxSelect);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PLSRConfigForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.PLSRConfigForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PLSRConfigForm_FormClosing);
            this.gboxSelect.ResumeLayout(false);
            this.gboxSelect.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gboxSelect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox combPLSR;
        private System.Windows.Forms.Panel panelPLSF;
        private System.Windows.Forms.Panel panelPLSR;
        private System.Windows.Forms.Panel panelPLSY;
        private System.Windows.Forms.Panel panelPWM;
    }
}
