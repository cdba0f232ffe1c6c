namespace PeltaRo.XCPApp.WinForms
{
    partial class BDInfoForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDInfoForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblInPointNum = new System.Windows.Forms.Label();
            this.lblOutPointNum = new System.Windows.Forms.Label();
            this.lblOutByteNum = new System.Windows.Forms.Label();
            this.lblInByteNum = new System.Windows.Forms.Label();
            this.lblSubVersion = new System.Windows.Forms.Label();
            this.lblMainVersion = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblAddrLen = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabCtl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel1.SuspendLayout();
            this.tabCtl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.Name = "label8";
            // 
            // lblInPointNum
            // 
            this.lblInPointNum.AccessibleDescription = null;
            this.lblInPointNum.AccessibleName = null;
            resources.ApplyResources(this.lblInPointNum, "lblInPointNum");
            this.lblInPointNum.Font = null;
            this.lblInPointNum.Name = "lblInPointNum";
            // 
            // lblOutPointNum
            // 
            this.lblOutPointNum.AccessibleDescription = null;
            this.lblOutPointNum.AccessibleName = null;
            resources.ApplyResources(this.lblOutPointNum, "lblOutPointNum");
            this.lblOutPointNum.Font = null;
            this.lblOutPointNum.Name = "lblOutPointNum";
            // 
            // lblOutByteNum
            // 
            this.lblOutByteNum.AccessibleDescription = null;
            this.lblOutByteNum.AccessibleName = null;
            resources.ApplyResources(this.lblOutByteNum, "lblOutByteNum");
            this.lblOutByteNum.Font = null;
            this.lblOutByteNum.Name = "lblOutByteNum";
            // 
            // lblInByteNum
            // 
            this.lblInByteNum.AccessibleDescription = null;
            this.lblInByteNum.AccessibleName = null;
            resources.ApplyResources(this.lblInByteNum, "lblInByteNum");
            this.lblInByteNum.Font = null;
            this.lblInByteNum.Name = "lblInByteNum";
            // 
            // lblSubVersion
            // 
            this.lblSubVersion.AccessibleDescription = null;
            this.lblSubVersion.AccessibleName = null;
            resources.ApplyResources(this.lblSubVersion, "lblSubVersion");
            this.lblSubVersion.Font = null;
            this.lblSubVersion.Name = "lblSubVersion";
            // 
            // lblMainVersion
            // 
            this.lblMainVersion.AccessibleDescription = null;
            this.lblMainVersion.AccessibleName = null;
            resources.ApplyResources(this.lblMainVersion, "lblMainVersion");
            this.lblMainVersion.Font = null;
            this.lblMainVersion.Name = "lblMainVersion";
            // 
            // lblInfo
            // 
            this.lblInfo.AccessibleDescription = null;
            this.lblInfo.AccessibleName = null;
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Font = null;
            this.lblInfo.Name = "lblInfo";
            // 
            // lblAddrLen
            // 
            this.lblAddrLen.AccessibleDescription = null;
            this.lblAddrLen.AccessibleName = null;
            resources.ApplyResources(this.lblAddrLen, "lblAddrLen");
            this.lblAddrLen.Font = null;
            this.lblAddrLen.Name = "lblAddrLen";
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lblInfo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblAddrLen);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblSubVersion);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.lblMainVersion);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblOutByteNum);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.lblInByteNum);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.lblOutPointNum);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.lblInPointNum);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // tabCtl
            // 
            this.tabCtl.AccessibleDescription = null;
            this.tabCtl.AccessibleName = null;
            resources.ApplyResources(this.tabCtl, "tabCtl");
            this.tabCtl.BackgroundImage = null;
            this.tabCtl.Controls.Add(this.tabPage1);
            this.tabCtl.Controls.Add(this.tabPage2);
            this.tabCtl.Font = null;
            this.tabCtl.Name = "tabCtl";
            this.tabCtl.SelectedIndex = 0;
            this.tabCtl.SelectedIndexChanged += new System.EventHandler(this.tabCtl_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.AccessibleDescription = null;
            this.tabPage1.AccessibleName = null;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackgroundImage = null;
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Font = null;
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.AccessibleDescription = null;
            this.tabPage2.AccessibleName = null;
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackgroundImage = null;
            this.tabPage2.Font = null;
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // BDInfoForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.tabCtl);
            this.Font = null;
            this.Icon = null;
            this.Name = "BDInfoForm";
            this.Load += new System.EventHandler(this.BDInfoForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabCtl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblInPointNum;
        private System.Windows.Forms.Label lblOutPointNum;
        private System.Windows.Forms.Label lblOutByteNum;
        private System.Windows.Forms.Label lblInByteNum;
        private System.Windows.Forms.Label lblSubVersion;
        private System.Windows.Forms.Label lblMainVersion;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblAddrLen;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabCtl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
    }
}
