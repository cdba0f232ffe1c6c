namespace PeltaRo.XCPApp.WinForms
{
    partial class PLSRForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLSRForm));
            this.label21 = new System.Windows.Forms.Label();
            this.numTime = new System.Windows.Forms.NumericUpDown();
            this.lblTime = new System.Windows.Forms.Label();
            this.txtTime = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtY = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtFreq = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtPlsNum = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.rdo16 = new System.Windows.Forms.RadioButton();
            this.rdo32 = new System.Windows.Forms.RadioButton();
            this.gboxPLSR = new System.Windows.Forms.GroupBox();
            this.lblSecNum = new System.Windows.Forms.Label();
            this.numSection = new System.Windows.Forms.NumericUpDown();
            this.rdoSingle = new System.Windows.Forms.RadioButton();
            this.rdoMulti = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panelFreqPlsNum = new System.Windows.Forms.Panel();
            this.panelFreqPlsNumStartAddr = new System.Windows.Forms.Panel();
            this.txtFreqPlsNumAddr = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.gboxDirect = new System.Windows.Forms.GroupBox();
            this.chkDirect = new System.Windows.Forms.CheckBox();
            this.txtDirect = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.numTime)).BeginInit();
            this.gboxPLSR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSection)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelFreqPlsNum.SuspendLayout();
            this.panelFreqPlsNumStartAddr.SuspendLayout();
            this.gboxDirect.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label21
            // 
            this.label21.AccessibleDescription = null;
            this.label21.AccessibleName = null;
            resources.ApplyResources(this.label21, "label21");
            this.label21.Font = null;
            this.label21.Name = "label21";
            // 
            // numTime
            // 
            this.numTime.AccessibleDescription = null;
            this.numTime.AccessibleName = null;
            resources.ApplyResources(this.numTime, "numTime");
            this.numTime.Font = null;
            this.numTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numTime.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numTime.Name = "numTime";
            // 
            // lblTime
            // 
            this.lblTime.AccessibleDescription = null;
            this.lblTime.AccessibleName = null;
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.Font = null;
            this.lblTime.Name = "lblTime";
            // 
            // txtTime
            // 
            this.txtTime.AccessibleDescription = null;
            this.txtTime.AccessibleName = null;
            resources.ApplyResources(this.txtTime, "txtTime");
            this.txtTime.BackgroundImage = null;
            this.txtTime.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTime.Font = null;
            this.txtTime.Name = "txtTime";
            this.txtTime.TextChanged += new System.EventHandler(this.txtTime_TextChanged);
            // 
            // label19
            // 
            this.label19.AccessibleDescription = null;
            this.label19.AccessibleName = null;
            resources.ApplyResources(this.label19, "label19");
            this.label19.Font = null;
            this.label19.Name = "label19";
            // 
            // txtY
            // 
            this.txtY.AccessibleDescription = null;
            this.txtY.AccessibleName = null;
            resources.ApplyResources(this.txtY, "txtY");
            this.txtY.BackgroundImage = null;
            this.txtY.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtY.Font = null;
            this.txtY.Name = "txtY";
            // 
            // label16
            // 
            this.label16.AccessibleDescription = null;
            this.label16.AccessibleName = null;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Font = null;
            this.label16.Name = "label16";
            // 
            // txtFreq
            // 
            this.txtFreq.AccessibleDescription = null;
            this.txtFreq.AccessibleName = null;
            resources.ApplyResources(this.txtFreq, "txtFreq");
            this.txtFreq.BackgroundImage = null;
            this.txtFreq.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFreq.Font = null;
            this.txtFreq.Name = "txtFreq";
            // 
            // label17
            // 
            this.label17.AccessibleDescription = null;
            this.label17.AccessibleName = null;
            resources.ApplyResources(this.label17, "label17");
            this.label17.Font = null;
            this.label17.Name = "label17";
            // 
            // txtPlsNum
            // 
            this.txtPlsNum.AccessibleDescription = null;
            this.txtPlsNum.AccessibleName = null;
            resources.ApplyResources(this.txtPlsNum, "txtPlsNum");
            this.txtPlsNum.BackgroundImage = null;
            this.txtPlsNum.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPlsNum.Font = null;
            this.txtPlsNum.Name = "txtPlsNum";
            // 
            // label18
            // 
            this.label18.AccessibleDescription = null;
            this.label18.AccessibleName = null;
            resources.ApplyResources(this.label18, "label18");
            this.label18.Font = null;
            this.label18.Name = "label18";
            // 
            // rdo16
            // 
            this.rdo16.AccessibleDescription = null;
            this.rdo16.AccessibleName = null;
            resources.ApplyResources(this.rdo16, "rdo16");
            this.rdo16.BackgroundImage = null;
            this.rdo16.Checked = true;
            this.rdo16.Font = null;
            this.rdo16.Name = "rdo16";
            this.rdo16.TabStop = true;
            this.rdo16.UseVisualStyleBackColor = true;
            this.rdo16.CheckedChanged += new System.EventHandler(this.rdo16_CheckedChanged);
            // 
            // rdo32
            // 
            this.rdo32.AccessibleDescription = null;
            this.rdo32.AccessibleName = null;
            resources.ApplyResources(this.rdo32, "rdo32");
            this.rdo32.BackgroundImage = null;
            this.rdo32.Font = null;
            this.rdo32.Name = "rdo32";
            this.rdo32.UseVisualStyleBackColor = true;
            // 
            // gboxPLSR
            // 
            this.gboxPLSR.AccessibleDescription = null;
            this.gboxPLSR.AccessibleName = null;
            resources.ApplyResources(this.gboxPLSR, "gboxPLSR");
            this.gboxPLSR.BackgroundImage = null;
            this.gboxPLSR.Controls.Add(this.lblSecNum);
            this.gboxPLSR.Controls.Add(this.numSection);
            this.gboxPLSR.Controls.Add(this.label21);
            this.gboxPLSR.Controls.Add(this.numTime);
            this.gboxPLSR.Controls.Add(this.lblTime);
            this.gboxPLSR.Font = null;
            this.gboxPLSR.Name = "gboxPLSR";
            this.gboxPLSR.TabStop = false;
            // 
            // lblSecNum
            // 
            this.lblSecNum.AccessibleDescription = null;
            this.lblSecNum.AccessibleName = null;
            resources.ApplyResources(this.lblSecNum, "lblSecNum");
            this.lblSecNum.Font = null;
            this.lblSecNum.Name = "lblSecNum";
            // 
            // numSection
            // 
            this.numSection.AccessibleDescription = null;
            this.numSection.AccessibleName = null;
            resources.ApplyResources(this.numSection, "numSection");
            this.numSection.Font = null;
            this.numSection.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.numSection.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSection.Name = "numSection";
            this.numSection.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSection.ValueChanged += new System.EventHandler(this.numSection_ValueChanged);
            this.numSection.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numSection_KeyUp);
            // 
            // rdoSingle
            // 
            this.rdoSingle.AccessibleDescription = null;
            this.rdoSingle.AccessibleName = null;
            resources.ApplyResources(this.rdoSingle, "rdoSingle");
            this.rdoSingle.BackgroundImage = null;
            this.rdoSingle.Checked = true;
            this.rdoSingle.Font = null;
            this.rdoSingle.Name = "rdoSingle";
            this.rdoSingle.TabStop = true;
            this.rdoSingle.UseVisualStyleBackColor = true;
            this.rdoSingle.CheckedChanged += new System.EventHandler(this.rdoSingle_CheckedChanged);
            // 
            // rdoMulti
            // 
            this.rdoMulti.AccessibleDescription = null;
            this.rdoMulti.AccessibleName = null;
            resources.ApplyResources(this.rdoMulti, "rdoMulti");
            this.rdoMulti.BackgroundImage = null;
            this.rdoMulti.Font = null;
            this.rdoMulti.Name = "rdoMulti";
            this.rdoMulti.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.rdo16);
            this.groupBox2.Controls.Add(this.rdo32);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.rdoSingle);
            this.groupBox3.Controls.Add(this.rdoMulti);
            this.groupBox3.Font = null;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // panelFreqPlsNum
            // 
            this.panelFreqPlsNum.AccessibleDescription = null;
            this.panelFreqPlsNum.AccessibleName = null;
            resources.ApplyResources(this.panelFreqPlsNum, "panelFreqPlsNum");
            this.panelFreqPlsNum.BackgroundImage = null;
            this.panelFreqPlsNum.Controls.Add(this.txtFreq);
            this.panelFreqPlsNum.Controls.Add(this.label17);
            this.panelFreqPlsNum.Controls.Add(this.txtPlsNum);
            this.panelFreqPlsNum.Controls.Add(this.label18);
            this.panelFreqPlsNum.Font = null;
            this.panelFreqPlsNum.Name = "panelFreqPlsNum";
            // 
            // panelFreqPlsNumStartAddr
            // 
            this.panelFreqPlsNumStartAddr.AccessibleDescription = null;
            this.panelFreqPlsNumStartAddr.AccessibleName = null;
            resources.ApplyResources(this.panelFreqPlsNumStartAddr, "panelFreqPlsNumStartAddr");
            this.panelFreqPlsNumStartAddr.BackgroundImage = null;
            this.panelFreqPlsNumStartAddr.Controls.Add(this.txtFreqPlsNumAddr);
            this.panelFreqPlsNumStartAddr.Controls.Add(this.label80);
            this.panelFreqPlsNumStartAddr.Font = null;
            this.panelFreqPlsNumStartAddr.Name = "panelFreqPlsNumStartAddr";
            // 
            // txtFreqPlsNumAddr
            // 
            this.txtFreqPlsNumAddr.AccessibleDescription = null;
            this.txtFreqPlsNumAddr.AccessibleName = null;
            resources.ApplyResources(this.txtFreqPlsNumAddr, "txtFreqPlsNumAddr");
            this.txtFreqPlsNumAddr.BackgroundImage = null;
            this.txtFreqPlsNumAddr.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFreqPlsNumAddr.Font = null;
            this.txtFreqPlsNumAddr.Name = "txtFreqPlsNumAddr";
            // 
            // label80
            // 
            this.label80.AccessibleDescription = null;
            this.label80.AccessibleName = null;
            resources.ApplyResources(this.label80, "label80");
            this.label80.Font = null;
            this.label80.Name = "label80";
            // 
            // gboxDirect
            // 
            this.gboxDirect.AccessibleDescription = null;
            this.gboxDirect.AccessibleName = null;
            resources.ApplyResources(this.gboxDirect, "gboxDirect");
            this.gboxDirect.BackgroundImage = null;
            this.gboxDirect.Controls.Add(this.chkDirect);
            this.gboxDirect.Font = null;
            this.gboxDirect.Name = "gboxDirect";
            this.gboxDirect.TabStop = false;
            // 
            // chkDirect
            // 
            this.chkDirect.AccessibleDescription = null;
            this.chkDirect.AccessibleName = null;
            resources.ApplyResources(this.chkDirect, "chkDirect");
            this.chkDirect.BackgroundImage = null;
            this.chkDirect.Font = null;
            this.chkDirect.Name = "chkDirect";
            this.chkDirect.UseVisualStyleBackColor = true;
            this.chkDirect.CheckedChanged += new System.EventHandler(this.chkDirect_CheckedChanged);
            // 
            // txtDirect
            // 
            this.txtDirect.AccessibleDescription = null;
            this.txtDirect.AccessibleName = null;
            resources.ApplyResources(this.txtDirect, "txtDirect");
            this.txtDirect.BackgroundImage = null;
            this.txtDirect.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDirect.Font = null;
            this.txtDirect.Name = "txtDirect";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // groupBox7
            // 
            this.groupBox7.AccessibleDescription = null;
            this.groupBox7.AccessibleName = null;
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.BackgroundImage = null;
            this.groupBox7.Controls.Add(this.txtDirect);
            this.groupBox7.Controls.Add(this.label1);
            this.groupBox7.Font = null;
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleDescription = null;
            this.groupBox5.AccessibleName = null;
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.BackgroundImage = null;
            this.groupBox5.Controls.Add(this.txtTime);
            this.groupBox5.Controls.Add(this.label19);
            this.groupBox5.Font = null;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.AccessibleDescription = null;
            this.groupBox6.AccessibleName = null;
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.BackgroundImage = null;
            this.groupBox6.Controls.Add(this.txtY);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Font = null;
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.AccessibleDescription = null;
            this.groupBox4.AccessibleName = null;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BackgroundImage = null;
            this.groupBox4.Controls.Add(this.panelFreqPlsNumStartAddr);
            this.groupBox4.Controls.Add(this.panelFreqPlsNum);
            this.groupBox4.Font = null;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // PLSRForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.gboxDirect);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gboxPLSR);
            this.Font = null;
            this.Icon = null;
            this.Name = "PLSRForm";
            this.Load += new System.EventHandler(this.PLSRForm_Load);
            this.Controls.SetChildIndex(this.gboxPLSR, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.groupBox4, 0);
            this.Controls.SetChildIndex(this.groupBox5, 0);
            this.Controls.SetChildIndex(this.groupBox7, 0);
            this.Controls.SetChildIndex(this.groupBox6, 0);
            this.Controls.SetChildIndex(this.gboxDirect, 0);
            ((System.ComponentModel.ISupportInitialize)(this.numTime)).EndInit();
            this.gboxPLSR.ResumeLayout(false);
            this.gboxPLSR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSection)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panelFreqPlsNum.ResumeLayout(false);
            this.panelFreqPlsNum.PerformLayout();
            this.panelFreqPlsNumStartAddr.ResumeLayout(false);
            this.panelFreqPlsNumStartAddr.PerformLayout();
            this.gboxDirect.ResumeLayout(false);
            this.gboxDirect.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown numTime;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.TextBox txtTime;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtY;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtFreq;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtPlsNum;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.RadioButton rdo16;
        private System.Windows.Forms.RadioButton rdo32;
        private System.Windows.Forms.GroupBox gboxPLSR;
        private System.Windows.Forms.Label lblSecNum;
        private System.Windows.Forms.NumericUpDown numSection;
        private System.Windows.Forms.RadioButton rdoSingle;
        private System.Windows.Forms.RadioButton rdoMulti;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Panel panelFreqPlsNum;
        private System.Windows.Forms.Panel panelFreqPlsNumStartAddr;
        private System.Windows.Forms.TextBox txtFreqPlsNumAddr;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.GroupBox gboxDirect;
        private System.Windows.Forms.CheckBox chkDirect;
        private System.Windows.Forms.TextBox txtDirect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox4;
    }
}
