namespace PeltaRo.XCPApp.WinForms
{
    partial class SelCommModeForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelCommModeForm));
            this.gboxMode = new System.Windows.Forms.GroupBox();
            this.rdoUDP = new System.Windows.Forms.RadioButton();
            this.rdoCom = new System.Windows.Forms.RadioButton();
            this.rdoOut = new System.Windows.Forms.RadioButton();
            this.rdoLAN = new System.Windows.Forms.RadioButton();
            this.gboxNetType = new System.Windows.Forms.GroupBox();
            this.treeVIPDevices = new System.Windows.Forms.TreeView();
            this.imgLst = new System.Windows.Forms.ImageList(this.components);
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnEditIPDev = new System.Windows.Forms.Button();
            this.gboxLogin = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtServer2Port = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtServer2IP = new PeltaRo.ControlLib.IPTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtServer1Port = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtServer1IP = new PeltaRo.ControlLib.IPTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnDefault = new System.Windows.Forms.Button();
            this.txtTestPort = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.panelUDP = new System.Windows.Forms.Panel();
            this.panelCOM = new System.Windows.Forms.Panel();
            this.UpDownStationNum = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.gboxMode.SuspendLayout();
            this.gboxNetType.SuspendLayout();
            this.gboxLogin.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelUDP.SuspendLayout();
            this.panelCOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownStationNum)).BeginInit();
            this.SuspendLayout();
            // 
            // gboxMode
            // 
            resources.ApplyResources(this.gboxMode, "gboxMode");
            this.gboxMode.Controls.Add(this.rdoUDP);
            this.gboxMode.Controls.Add(this.rdoCom);
            this.gboxMode.Name = "gboxMode";
            this.gboxMode.TabStop = false;
            // 
            // rdoUDP
            // 
            resources.ApplyResources(this.rdoUDP, "rdoUDP");
            this.rdoUDP.Name = "rdoUDP";
            this.rdoUDP.UseVisualStyleBackColor = true;
            this.rdoUDP.Click += new System.EventHandler(this.rdoCom_Click);
            this.rdoUDP.CheckedChanged += new System.EventHandler(this.rdoCom_rdoUDP_CheckedChanged);
            // 
            // rdoCom
            // 
            resources.ApplyResources(this.rdoCom, "rdoCom");
            this.rdoCom.Checked = true;
            this.rdoCom.Name = "rdoCom";
            this.rdoCom.TabStop = true;
            this.rdoCom.UseVisualStyleBackColor = true;
            this.rdoCom.Click += new System.EventHandler(this.rdoCom_Click);
            this.rdoCom.CheckedChanged += new System.EventHandler(this.rdoCom_rdoUDP_CheckedChanged);
            // 
            // rdoOut
            // 
            resources.ApplyResources(this.rdoOut, "rdoOut");
            this.rdoOut.Name = "rdoOut";
            this.rdoOut.UseVisualStyleBackColor = true;
            this.rdoOut.Click += new System.EventHandler(this.rdoCom_Click);
            this.rdoOut.CheckedChanged += new System.EventHandler(this.gboxVisi);
            // 
            // rdoLAN
            // 
            resources.ApplyResources(this.rdoLAN, "rdoLAN");
            this.rdoLAN.Checked = true;
            this.rdoLAN.Name = "rdoLAN";
            this.rdoLAN.TabStop = true;
            this.rdoLAN.UseVisualStyleBackColor = true;
            this.rdoLAN.Click += new System.EventHandler(this.rdoCom_Click);
            // 
            // gboxNetType
            // 
            resources.ApplyResources(this.gboxNetType, "gboxNetType");
            this.gboxNetType.Controls.Add(this.rdoLAN);
            this.gboxNetType.Controls.Add(this.rdoOut);
            this.gboxNetType.Name = "gboxNetType";
            this.gboxNetType.TabStop = false;
            this.gboxNetType.EnabledChanged += new System.EventHandler(this.gboxVisi);
            // 
            // treeVIPDevices
            // 
            resources.ApplyResources(this.treeVIPDevices, "treeVIPDevices");
            this.treeVIPDevices.HideSelection = false;
            this.treeVIPDevices.ImageList = this.imgLst;
            this.treeVIPDevices.Name = "treeVIPDevices";
            this.treeVIPDevices.StateImageList = this.imgLst;
            this.treeVIPDevices.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeVIPDevices_AfterSelect);
            this.treeVIPDevices.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeVIPDevices_BeforeSelect);
            this.treeVIPDevices.Click += new System.EventHandler(this.treeVIPDevices_Click);
            // 
            // imgLst
            // 
            this.imgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
            this.imgLst.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLst.Images.SetKeyName(0, "SelFolder.ico");
            this.imgLst.Images.SetKeyName(1, "Folder.ico");
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.ForeColor = System.Drawing.Color.Red;
            this.lblInfo.Name = "lblInfo";
            // 
            // btnEditIPDev
            // 
            resources.ApplyResources(this.btnEditIPDev, "btnEditIPDev");
            this.btnEditIPDev.Name = "btnEditIPDev";
            this.btnEditIPDev.UseVisualStyleBackColor = true;
            this.btnEditIPDev.Click += new System.EventHandler(this.btnEditIPDev_Click);
            // 
            // gboxLogin
            // 
            resources.ApplyResources(this.gboxLogin, "gboxLogin");
            this.gboxLogin.Controls.Add(this.groupBox4);
            this.gboxLogin.Controls.Add(this.groupBox3);
            this.gboxLogin.Name = "gboxLogin";
            this.gboxLogin.TabStop = false;
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.txtServer2Port);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.txtServer2IP);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // txtServer2Port
            // 
            resources.ApplyResources(this.txtServer2Port, "txtServer2Port");
            this.txtServer2Port.Name = "txtServer2Port";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtServer2IP
            // 
            resources.ApplyResources(this.txtServer2IP, "txtServer2IP");
            this.txtServer2IP.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtServer2IP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtServer2IP.Name = "txtServer2IP";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.txtServer1Port);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.txtServer1IP);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // txtServer1Port
            // 
            resources.ApplyResources(this.txtServer1Port, "txtServer1Port");
            this.txtServer1Port.Name = "txtServer1Port";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtServer1IP
            // 
            resources.ApplyResources(this.txtServer1IP, "txtServer1IP");
            this.txtServer1IP.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtServer1IP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtServer1IP.Name = "txtServer1IP";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtTestPort
            // 
            resources.ApplyResources(this.txtTestPort, "txtTestPort");
            this.txtTestPort.Name = "txtTestPort";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // panelUDP
            // 
            resources.ApplyResources(this.panelUDP, "panelUDP");
            this.panelUDP.Controls.Add(this.treeVIPDevices);
            this.panelUDP.Name = "panelUDP";
            // 
            // panelCOM
            // 
            resources.ApplyResources(this.panelCOM, "panelCOM");
            this.panelCOM.Controls.Add(this.UpDownStationNum);
            this.panelCOM.Controls.Add(this.label1);
            this.panelCOM.Name = "panelCOM";
            // 
            // UpDownStationNum
            // 
            resources.ApplyResources(this.UpDownStationNum, "UpDownStationNum");
            this.UpDownStationNum.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.UpDownStationNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UpDownStationNum.Name = "UpDownStationNum";
            this.UpDownStationNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // SelCommModeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.panelCOM);
            this.Controls.Add(this.panelUDP);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.txtTestPort);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.gboxLogin);
            this.Controls.Add(this.btnEditIPDev);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.gboxNetType);
            this.Controls.Add(this.gboxMode);
            this.Font = null;
            this.Icon = null;
            this.Name = "SelCommModeForm";
            this.Load += new System.EventHandler(this.SelCommModeForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelCommModeForm_FormClosing);
            this.Controls.SetChildIndex(this.gboxMode, 0);
            this.Controls.SetChildIndex(this.gboxNetType, 0);
            this.Controls.SetChildIndex(this.lblInfo, 0);
            this.Controls.SetChildIndex(this.btnEditIPDev, 0);
            this.Controls.SetChildIndex(this.gboxLogin, 0);
            this.Controls.SetChildIndex(this.btnDefault, 0);
            this.Controls.SetChildIndex(this.txtTestPort, 0);
            this.Controls.SetChildIndex(this.button2, 0);
            this.Controls.SetChildIndex(this.panelUDP, 0);
            this.Controls.SetChildIndex(this.panelCOM, 0);
            this.gboxMode.ResumeLayout(false);
            this.gboxMode.PerformLayout();
            this.gboxNetType.ResumeLayout(false);
            this.gboxNetType.PerformLayout();
            this.gboxLogin.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panelUDP.ResumeLayout(false);
            this.panelCOM.ResumeLayout(false);
            this.panelCOM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownStationNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gboxMode;
        private System.Windows.Forms.RadioButton rdoUDP;
        private System.Windows.Forms.RadioButton rdoCom;
        private System.Windows.Forms.RadioButton rdoOut;
        private System.Windows.Forms.RadioButton rdoLAN;
        private System.Windows.Forms.GroupBox gboxNetType;
        private System.Windows.Forms.TreeView treeVIPDevices;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnEditIPDev;
        private System.Windows.Forms.ImageList imgLst;
        private System.Windows.Forms.GroupBox gboxLogin;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtServer2Port;
        private System.Windows.Forms.Label label10;
        private PeltaRo.ControlLib.IPTextBox txtServer2IP;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtServer1Port;
        private System.Windows.Forms.Label label9;
        private PeltaRo.ControlLib.IPTextBox txtServer1IP;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.TextBox txtTestPort;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Panel panelUDP;
        private System.Windows.Forms.Panel panelCOM;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown UpDownStationNum;
    }
}
