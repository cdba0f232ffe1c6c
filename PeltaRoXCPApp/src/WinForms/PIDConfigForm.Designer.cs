namespace PeltaRo.XCPApp.WinForms
{
    partial class PIDConfigForm : PeltaRo.XCPApp.WinForms.InstCfgBaseForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// 释放所有正在使用的资源。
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PIDConfigForm));
            this.txtPV = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtParam = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtSV = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panelAD = new System.Windows.Forms.Panel();
            this.combAutoCtlMode = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.combAutoMethod = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.numAD = new System.Windows.Forms.NumericUpDown();
            this.panelPIDCfg = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.numIntegral = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numProportion = new System.Windows.Forms.NumericUpDown();
            this.numDiff = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.rdoAutoPID = new System.Windows.Forms.RadioButton();
            this.rdoHandPID = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.numSampleTimer = new System.Windows.Forms.NumericUpDown();
            this.numDeadSection = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.numPIDLimit = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.gboxDirect = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.rdoPositive = new System.Windows.Forms.RadioButton();
            this.rdoNegative = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelAdvConfig = new System.Windows.Forms.Panel();
            this.numAdvLowerLimit = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.numAdvUpperLimit = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.numAdvDiff = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numAdvFilterNum = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.rdoAdvance = new System.Windows.Forms.RadioButton();
            this.rdoCommon = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.gBoxOverShoot = new System.Windows.Forms.GroupBox();
            this.panelOvershoot = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.numNoOvershootCount = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.numNoOvershootAdd = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.rdoUnOvershoot = new System.Windows.Forms.RadioButton();
            this.rdoEnOvershoot = new System.Windows.Forms.RadioButton();
            this.toolTipPID = new System.Windows.Forms.ToolTip(this.components);
            this.lblParamInfo = new System.Windows.Forms.Label();
            this.lblSuggestionValue = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.panelAD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAD)).BeginInit();
            this.panelPIDCfg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIntegral)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProportion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDeadSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPIDLimit)).BeginInit();
            this.gboxDirect.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelAdvConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAdvLowerLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAdvUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAdvDiff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAdvFilterNum)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.gBoxOverShoot.SuspendLayout();
            this.panelOvershoot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNoOvershootCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNoOvershootAdd)).BeginInit();
            this.SuspendLayout();
            // 
            // txtPV
            // 
            this.txtPV.AccessibleDescription = null;
            this.txtPV.AccessibleName = null;
            resources.ApplyResources(this.txtPV, "txtPV");
            this.txtPV.BackgroundImage = null;
            this.txtPV.Font = null;
            this.txtPV.Name = "txtPV";
            this.toolTipPID.SetToolTip(this.txtPV, resources.GetString("txtPV.ToolTip"));
            // 
            // label21
            // 
            this.label21.AccessibleDescription = null;
            this.label21.AccessibleName = null;
            resources.ApplyResources(this.label21, "label21");
            this.label21.Font = null;
            this.label21.Name = "label21";
            this.toolTipPID.SetToolTip(this.label21, resources.GetString("label21.ToolTip"));
            // 
            // txtParam
            // 
            this.txtParam.AccessibleDescription = null;
            this.txtParam.AccessibleName = null;
            resources.ApplyResources(this.txtParam, "txtParam");
            this.txtParam.BackgroundImage = null;
            this.txtParam.Font = null;
            this.txtParam.Name = "txtParam";
            this.toolTipPID.SetToolTip(this.txtParam, resources.GetString("txtParam.ToolTip"));
            this.txtParam.TextChanged += new System.EventHandler(this.txtParam_TextChanged);
            // 
            // label19
            // 
            this.label19.AccessibleDescription = null;
            this.label19.AccessibleName = null;
            resources.ApplyResources(this.label19, "label19");
            this.label19.Font = null;
            this.label19.Name = "label19";
            this.toolTipPID.SetToolTip(this.label19, resources.GetString("label19.ToolTip"));
            // 
            // txtSV
            // 
            this.txtSV.AccessibleDescription = null;
            this.txtSV.AccessibleName = null;
            resources.ApplyResources(this.txtSV, "txtSV");
            this.txtSV.BackgroundImage = null;
            this.txtSV.Font = null;
            this.txtSV.Name = "txtSV";
            this.toolTipPID.SetToolTip(this.txtSV, resources.GetString("txtSV.ToolTip"));
            // 
            // label17
            // 
            this.label17.AccessibleDescription = null;
            this.label17.AccessibleName = null;
            resources.ApplyResources(this.label17, "label17");
            this.label17.Font = null;
            this.label17.Name = "label17";
            this.toolTipPID.SetToolTip(this.label17, resources.GetString("label17.ToolTip"));
            // 
            // label22
            // 
            this.label22.AccessibleDescription = null;
            this.label22.AccessibleName = null;
            resources.ApplyResources(this.label22, "label22");
            this.label22.Font = null;
            this.label22.Name = "label22";
            this.toolTipPID.SetToolTip(this.label22, resources.GetString("label22.ToolTip"));
            // 
            // txtOutput
            // 
            this.txtOutput.AccessibleDescription = null;
            this.txtOutput.AccessibleName = null;
            resources.ApplyResources(this.txtOutput, "txtOutput");
            this.txtOutput.BackgroundImage = null;
            this.txtOutput.Font = null;
            this.txtOutput.Name = "txtOutput";
            this.toolTipPID.SetToolTip(this.txtOutput, resources.GetString("txtOutput.ToolTip"));
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.panelAD);
            this.groupBox3.Controls.Add(this.panelPIDCfg);
            this.groupBox3.Controls.Add(this.rdoAutoPID);
            this.groupBox3.Controls.Add(this.rdoHandPID);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.numSampleTimer);
            this.groupBox3.Controls.Add(this.numDeadSection);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.numPIDLimit);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Font = null;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.toolTipPID.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            // 
            // panelAD
            // 
            this.panelAD.AccessibleDescription = null;
            this.panelAD.AccessibleName = null;
            resources.ApplyResources(this.panelAD, "panelAD");
            this.panelAD.BackgroundImage = null;
            this.panelAD.Controls.Add(this.combAutoCtlMode);
            this.panelAD.Controls.Add(this.label28);
            this.panelAD.Controls.Add(this.combAutoMethod);
            this.panelAD.Controls.Add(this.label26);
            this.panelAD.Controls.Add(this.label25);
            this.panelAD.Controls.Add(this.numAD);
            this.panelAD.Font = null;
            this.panelAD.Name = "panelAD";
            this.toolTipPID.SetToolTip(this.panelAD, resources.GetString("panelAD.ToolTip"));
            // 
            // combAutoCtlMode
            // 
            this.combAutoCtlMode.AccessibleDescription = null;
            this.combAutoCtlMode.AccessibleName = null;
            resources.ApplyResources(this.combAutoCtlMode, "combAutoCtlMode");
            this.combAutoCtlMode.BackgroundImage = null;
            this.combAutoCtlMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAutoCtlMode.Font = null;
            this.combAutoCtlMode.FormattingEnabled = true;
            this.combAutoCtlMode.Items.AddRange(new object[] {
            resources.GetString("combAutoCtlMode.Items"),
            resources.GetString("combAutoCtlMode.Items1"),
            resources.GetString("combAutoCtlMode.Items2")});
            this.combAutoCtlMode.Name = "combAutoCtlMode";
            this.toolTipPID.SetToolTip(this.combAutoCtlMode, resources.GetString("combAutoCtlMode.ToolTip"));
            // 
            // label28
            // 
            this.label28.AccessibleDescription = null;
            this.label28.AccessibleName = null;
            resources.ApplyResources(this.label28, "label28");
            this.label28.Font = null;
            this.label28.Name = "label28";
            this.toolTipPID.SetToolTip(this.label28, resources.GetString("label28.ToolTip"));
            // 
            // combAutoMethod
            // 
            this.combAutoMethod.AccessibleDescription = null;
            this.combAutoMethod.AccessibleName = null;
            resources.ApplyResources(this.combAutoMethod, "combAutoMethod");
            this.combAutoMethod.BackgroundImage = null;
            this.combAutoMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAutoMethod.Font = null;
            this.combAutoMethod.FormattingEnabled = true;
            this.combAutoMethod.Items.AddRange(new object[] {
            resources.GetString("combAutoMethod.Items"),
            resources.GetString("combAutoMethod.Items1")});
            this.combAutoMethod.Name = "combAutoMethod";
            this.toolTipPID.SetToolTip(this.combAutoMethod, resources.GetString("combAutoMethod.ToolTip"));
            this.combAutoMethod.SelectedIndexChanged += new System.EventHandler(this.combAutoMethod_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.AccessibleDescription = null;
            this.label26.AccessibleName = null;
            resources.ApplyResources(this.label26, "label26");
            this.label26.Font = null;
            this.label26.Name = "label26";
            this.toolTipPID.SetToolTip(this.label26, resources.GetString("label26.ToolTip"));
            // 
            // label25
            // 
            this.label25.AccessibleDescription = null;
            this.label25.AccessibleName = null;
            resources.ApplyResources(this.label25, "label25");
            this.label25.Font = null;
            this.label25.Name = "label25";
            this.toolTipPID.SetToolTip(this.label25, resources.GetString("label25.ToolTip"));
            // 
            // numAD
            // 
            this.numAD.AccessibleDescription = null;
            this.numAD.AccessibleName = null;
            resources.ApplyResources(this.numAD, "numAD");
            this.numAD.Font = null;
            this.numAD.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numAD.Name = "numAD";
            this.toolTipPID.SetToolTip(this.numAD, resources.GetString("numAD.ToolTip"));
            // 
            // panelPIDCfg
            // 
            this.panelPIDCfg.AccessibleDescription = null;
            this.panelPIDCfg.AccessibleName = null;
            resources.ApplyResources(this.panelPIDCfg, "panelPIDCfg");
            this.panelPIDCfg.BackgroundImage = null;
            this.panelPIDCfg.Controls.Add(this.label2);
            this.panelPIDCfg.Controls.Add(this.numIntegral);
            this.panelPIDCfg.Controls.Add(this.label5);
            this.panelPIDCfg.Controls.Add(this.label3);
            this.panelPIDCfg.Controls.Add(this.label8);
            this.panelPIDCfg.Controls.Add(this.label6);
            this.panelPIDCfg.Controls.Add(this.numProportion);
            this.panelPIDCfg.Controls.Add(this.numDiff);
            this.panelPIDCfg.Controls.Add(this.label7);
            this.panelPIDCfg.Font = null;
            this.panelPIDCfg.Name = "panelPIDCfg";
            this.toolTipPID.SetToolTip(this.panelPIDCfg, resources.GetString("panelPIDCfg.ToolTip"));
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            this.toolTipPID.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // numIntegral
            // 
            this.numIntegral.AccessibleDescription = null;
            this.numIntegral.AccessibleName = null;
            resources.ApplyResources(this.numIntegral, "numIntegral");
            this.numIntegral.Font = null;
            this.numIntegral.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numIntegral.Name = "numIntegral";
            this.toolTipPID.SetToolTip(this.numIntegral, resources.GetString("numIntegral.ToolTip"));
            this.numIntegral.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            this.toolTipPID.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            this.toolTipPID.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.Name = "label8";
            this.toolTipPID.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            this.toolTipPID.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // numProportion
            // 
            this.numProportion.AccessibleDescription = null;
            this.numProportion.AccessibleName = null;
            resources.ApplyResources(this.numProportion, "numProportion");
            this.numProportion.Font = null;
            this.numProportion.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numProportion.Name = "numProportion";
            this.toolTipPID.SetToolTip(this.numProportion, resources.GetString("numProportion.ToolTip"));
            this.numProportion.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            // 
            // numDiff
            // 
            this.numDiff.AccessibleDescription = null;
            this.numDiff.AccessibleName = null;
            resources.ApplyResources(this.numDiff, "numDiff");
            this.numDiff.Font = null;
            this.numDiff.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numDiff.Name = "numDiff";
            this.toolTipPID.SetToolTip(this.numDiff, resources.GetString("numDiff.ToolTip"));
            this.numDiff.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            this.toolTipPID.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // rdoAutoPID
            // 
            this.rdoAutoPID.AccessibleDescription = null;
            this.rdoAutoPID.AccessibleName = null;
            resources.ApplyResources(this.rdoAutoPID, "rdoAutoPID");
            this.rdoAutoPID.BackgroundImage = null;
            this.rdoAutoPID.Font = null;
            this.rdoAutoPID.Name = "rdoAutoPID";
            this.toolTipPID.SetToolTip(this.rdoAutoPID, resources.GetString("rdoAutoPID.ToolTip"));
            this.rdoAutoPID.UseVisualStyleBackColor = true;
            // 
            // rdoHandPID
            // 
            this.rdoHandPID.AccessibleDescription = null;
            this.rdoHandPID.AccessibleName = null;
            resources.ApplyResources(this.rdoHandPID, "rdoHandPID");
            this.rdoHandPID.BackgroundImage = null;
            this.rdoHandPID.Checked = true;
            this.rdoHandPID.Font = null;
            this.rdoHandPID.Name = "rdoHandPID";
            this.rdoHandPID.TabStop = true;
            this.toolTipPID.SetToolTip(this.rdoHandPID, resources.GetString("rdoHandPID.ToolTip"));
            this.rdoHandPID.UseVisualStyleBackColor = true;
            this.rdoHandPID.CheckedChanged += new System.EventHandler(this.rdoHandPID_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            this.toolTipPID.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // numSampleTimer
            // 
            this.numSampleTimer.AccessibleDescription = null;
            this.numSampleTimer.AccessibleName = null;
            resources.ApplyResources(this.numSampleTimer, "numSampleTimer");
            this.numSampleTimer.Font = null;
            this.numSampleTimer.Maximum = new decimal(new int[] {
            -1,
            0,
            0,
            0});
            this.numSampleTimer.Name = "numSampleTimer";
            this.toolTipPID.SetToolTip(this.numSampleTimer, resources.GetString("numSampleTimer.ToolTip"));
            this.numSampleTimer.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // numDeadSection
            // 
            this.numDeadSection.AccessibleDescription = null;
            this.numDeadSection.AccessibleName = null;
            resources.ApplyResources(this.numDeadSection, "numDeadSection");
            this.numDeadSection.Font = null;
            this.numDeadSection.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numDeadSection.Name = "numDeadSection";
            this.toolTipPID.SetToolTip(this.numDeadSection, resources.GetString("numDeadSection.ToolTip"));
            // 
            // label16
            // 
            this.label16.AccessibleDescription = null;
            this.label16.AccessibleName = null;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Font = null;
            this.label16.Name = "label16";
            this.toolTipPID.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
            // 
            // numPIDLimit
            // 
            this.numPIDLimit.AccessibleDescription = null;
            this.numPIDLimit.AccessibleName = null;
            resources.ApplyResources(this.numPIDLimit, "numPIDLimit");
            this.numPIDLimit.Font = null;
            this.numPIDLimit.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numPIDLimit.Name = "numPIDLimit";
            this.toolTipPID.SetToolTip(this.numPIDLimit, resources.GetString("numPIDLimit.ToolTip"));
            // 
            // label14
            // 
            this.label14.AccessibleDescription = null;
            this.label14.AccessibleName = null;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Font = null;
            this.label14.Name = "label14";
            this.toolTipPID.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            this.toolTipPID.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // gboxDirect
            // 
            this.gboxDirect.AccessibleDescription = null;
            this.gboxDirect.AccessibleName = null;
            resources.ApplyResources(this.gboxDirect, "gboxDirect");
            this.gboxDirect.BackgroundImage = null;
            this.gboxDirect.Controls.Add(this.label15);
            this.gboxDirect.Controls.Add(this.label13);
            this.gboxDirect.Controls.Add(this.rdoPositive);
            this.gboxDirect.Controls.Add(this.rdoNegative);
            this.gboxDirect.Font = null;
            this.gboxDirect.Name = "gboxDirect";
            this.gboxDirect.TabStop = false;
            this.toolTipPID.SetToolTip(this.gboxDirect, resources.GetString("gboxDirect.ToolTip"));
            // 
            // label15
            // 
            this.label15.AccessibleDescription = null;
            this.label15.AccessibleName = null;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Font = null;
            this.label15.Name = "label15";
            this.toolTipPID.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
            // 
            // label13
            // 
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Font = null;
            this.label13.Name = "label13";
            this.toolTipPID.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
            // 
            // rdoPositive
            // 
            this.rdoPositive.AccessibleDescription = null;
            this.rdoPositive.AccessibleName = null;
            resources.ApplyResources(this.rdoPositive, "rdoPositive");
            this.rdoPositive.BackgroundImage = null;
            this.rdoPositive.Font = null;
            this.rdoPositive.Name = "rdoPositive";
            this.toolTipPID.SetToolTip(this.rdoPositive, resources.GetString("rdoPositive.ToolTip"));
            this.rdoPositive.UseVisualStyleBackColor = true;
            // 
            // rdoNegative
            // 
            this.rdoNegative.AccessibleDescription = null;
            this.rdoNegative.AccessibleName = null;
            resources.ApplyResources(this.rdoNegative, "rdoNegative");
            this.rdoNegative.BackgroundImage = null;
            this.rdoNegative.Checked = true;
            this.rdoNegative.Font = null;
            this.rdoNegative.Name = "rdoNegative";
            this.rdoNegative.TabStop = true;
            this.toolTipPID.SetToolTip(this.rdoNegative, resources.GetString("rdoNegative.ToolTip"));
            this.rdoNegative.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.panelAdvConfig);
            this.groupBox1.Controls.Add(this.rdoAdvance);
            this.groupBox1.Controls.Add(this.rdoCommon);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTipPID.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // panelAdvConfig
            // 
            this.panelAdvConfig.AccessibleDescription = null;
            this.panelAdvConfig.AccessibleName = null;
            resources.ApplyResources(this.panelAdvConfig, "panelAdvConfig");
            this.panelAdvConfig.BackgroundImage = null;
            this.panelAdvConfig.Controls.Add(this.numAdvLowerLimit);
            this.panelAdvConfig.Controls.Add(this.label20);
            this.panelAdvConfig.Controls.Add(this.numAdvUpperLimit);
            this.panelAdvConfig.Controls.Add(this.label18);
            this.panelAdvConfig.Controls.Add(this.label11);
            this.panelAdvConfig.Controls.Add(this.numAdvDiff);
            this.panelAdvConfig.Controls.Add(this.label12);
            this.panelAdvConfig.Controls.Add(this.label9);
            this.panelAdvConfig.Controls.Add(this.numAdvFilterNum);
            this.panelAdvConfig.Controls.Add(this.label10);
            this.panelAdvConfig.Font = null;
            this.panelAdvConfig.Name = "panelAdvConfig";
            this.toolTipPID.SetToolTip(this.panelAdvConfig, resources.GetString("panelAdvConfig.ToolTip"));
            // 
            // numAdvLowerLimit
            // 
            this.numAdvLowerLimit.AccessibleDescription = null;
            this.numAdvLowerLimit.AccessibleName = null;
            resources.ApplyResources(this.numAdvLowerLimit, "numAdvLowerLimit");
            this.numAdvLowerLimit.Font = null;
            this.numAdvLowerLimit.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numAdvLowerLimit.Minimum = new decimal(new int[] {
            32767,
            0,
            0,
            -2147483648});
            this.numAdvLowerLimit.Name = "numAdvLowerLimit";
            this.toolTipPID.SetToolTip(this.numAdvLowerLimit, resources.GetString("numAdvLowerLimit.ToolTip"));
            // 
            // label20
            // 
            this.label20.AccessibleDescription = null;
            this.label20.AccessibleName = null;
            resources.ApplyResources(this.label20, "label20");
            this.label20.Font = null;
            this.label20.Name = "label20";
            this.toolTipPID.SetToolTip(this.label20, resources.GetString("label20.ToolTip"));
            // 
            // numAdvUpperLimit
            // 
            this.numAdvUpperLimit.AccessibleDescription = null;
            this.numAdvUpperLimit.AccessibleName = null;
            resources.ApplyResources(this.numAdvUpperLimit, "numAdvUpperLimit");
            this.numAdvUpperLimit.Font = null;
            this.numAdvUpperLimit.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numAdvUpperLimit.Minimum = new decimal(new int[] {
            32767,
            0,
            0,
            -2147483648});
            this.numAdvUpperLimit.Name = "numAdvUpperLimit";
            this.toolTipPID.SetToolTip(this.numAdvUpperLimit, resources.GetString("numAdvUpperLimit.ToolTip"));
            this.numAdvUpperLimit.Value = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            // 
            // label18
            // 
            this.label18.AccessibleDescription = null;
            this.label18.AccessibleName = null;
            resources.ApplyResources(this.label18, "label18");
            this.label18.Font = null;
            this.label18.Name = "label18";
            this.toolTipPID.SetToolTip(this.label18, resources.GetString("label18.ToolTip"));
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Font = null;
            this.label11.Name = "label11";
            this.toolTipPID.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            // 
            // numAdvDiff
            // 
            this.numAdvDiff.AccessibleDescription = null;
            this.numAdvDiff.AccessibleName = null;
            resources.ApplyResources(this.numAdvDiff, "numAdvDiff");
            this.numAdvDiff.Font = null;
            this.numAdvDiff.Name = "numAdvDiff";
            this.toolTipPID.SetToolTip(this.numAdvDiff, resources.GetString("numAdvDiff.ToolTip"));
            this.numAdvDiff.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Font = null;
            this.label12.Name = "label12";
            this.toolTipPID.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Font = null;
            this.label9.Name = "label9";
            this.toolTipPID.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // numAdvFilterNum
            // 
            this.numAdvFilterNum.AccessibleDescription = null;
            this.numAdvFilterNum.AccessibleName = null;
            resources.ApplyResources(this.numAdvFilterNum, "numAdvFilterNum");
            this.numAdvFilterNum.Font = null;
            this.numAdvFilterNum.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numAdvFilterNum.Name = "numAdvFilterNum";
            this.toolTipPID.SetToolTip(this.numAdvFilterNum, resources.GetString("numAdvFilterNum.ToolTip"));
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Font = null;
            this.label10.Name = "label10";
            this.toolTipPID.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // rdoAdvance
            // 
            this.rdoAdvance.AccessibleDescription = null;
            this.rdoAdvance.AccessibleName = null;
            resources.ApplyResources(this.rdoAdvance, "rdoAdvance");
            this.rdoAdvance.BackgroundImage = null;
            this.rdoAdvance.Font = null;
            this.rdoAdvance.Name = "rdoAdvance";
            this.toolTipPID.SetToolTip(this.rdoAdvance, resources.GetString("rdoAdvance.ToolTip"));
            this.rdoAdvance.UseVisualStyleBackColor = true;
            // 
            // rdoCommon
            // 
            this.rdoCommon.AccessibleDescription = null;
            this.rdoCommon.AccessibleName = null;
            resources.ApplyResources(this.rdoCommon, "rdoCommon");
            this.rdoCommon.BackgroundImage = null;
            this.rdoCommon.Checked = true;
            this.rdoCommon.Font = null;
            this.rdoCommon.Name = "rdoCommon";
            this.rdoCommon.TabStop = true;
            this.toolTipPID.SetToolTip(this.rdoCommon, resources.GetString("rdoCommon.ToolTip"));
            this.rdoCommon.UseVisualStyleBackColor = true;
            this.rdoCommon.CheckedChanged += new System.EventHandler(this.rdoCommon_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.AccessibleDescription = null;
            this.groupBox4.AccessibleName = null;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BackgroundImage = null;
            this.groupBox4.Controls.Add(this.txtSV);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Font = null;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.toolTipPID.SetToolTip(this.groupBox4, resources.GetString("groupBox4.ToolTip"));
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleDescription = null;
            this.groupBox5.AccessibleName = null;
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.BackgroundImage = null;
            this.groupBox5.Controls.Add(this.txtPV);
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Font = null;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            this.toolTipPID.SetToolTip(this.groupBox5, resources.GetString("groupBox5.ToolTip"));
            // 
            // groupBox6
            // 
            this.groupBox6.AccessibleDescription = null;
            this.groupBox6.AccessibleName = null;
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.BackgroundImage = null;
            this.groupBox6.Controls.Add(this.txtParam);
            this.groupBox6.Controls.Add(this.label19);
            this.groupBox6.Font = null;
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            this.toolTipPID.SetToolTip(this.groupBox6, resources.GetString("groupBox6.ToolTip"));
            // 
            // groupBox7
            // 
            this.groupBox7.AccessibleDescription = null;
            this.groupBox7.AccessibleName = null;
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.BackgroundImage = null;
            this.groupBox7.Controls.Add(this.label22);
            this.groupBox7.Controls.Add(this.txtOutput);
            this.groupBox7.Font = null;
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            this.toolTipPID.SetToolTip(this.groupBox7, resources.GetString("groupBox7.ToolTip"));
            // 
            // gBoxOverShoot
            // 
            this.gBoxOverShoot.AccessibleDescription = null;
            this.gBoxOverShoot.AccessibleName = null;
            resources.ApplyResources(this.gBoxOverShoot, "gBoxOverShoot");
            this.gBoxOverShoot.BackgroundImage = null;
            this.gBoxOverShoot.Controls.Add(this.panelOvershoot);
            this.gBoxOverShoot.Controls.Add(this.rdoUnOvershoot);
            this.gBoxOverShoot.Controls.Add(this.rdoEnOvershoot);
            this.gBoxOverShoot.Font = null;
            this.gBoxOverShoot.Name = "gBoxOverShoot";
            this.gBoxOverShoot.TabStop = false;
            this.toolTipPID.SetToolTip(this.gBoxOverShoot, resources.GetString("gBoxOverShoot.ToolTip"));
            // 
            // panelOvershoot
            // 
            this.panelOvershoot.AccessibleDescription = null;
            this.panelOvershoot.AccessibleName = null;
            resources.ApplyResources(this.panelOvershoot, "panelOvershoot");
            this.panelOvershoot.BackgroundImage = null;
            this.panelOvershoot.Controls.Add(this.label27);
            this.panelOvershoot.Controls.Add(this.numNoOvershootCount);
            this.panelOvershoot.Controls.Add(this.label24);
            this.panelOvershoot.Controls.Add(this.numNoOvershootAdd);
            this.panelOvershoot.Controls.Add(this.label23);
            this.panelOvershoot.Font = null;
            this.panelOvershoot.Name = "panelOvershoot";
            this.toolTipPID.SetToolTip(this.panelOvershoot, resources.GetString("panelOvershoot.ToolTip"));
            // 
            // label27
            // 
            this.label27.AccessibleDescription = null;
            this.label27.AccessibleName = null;
            resources.ApplyResources(this.label27, "label27");
            this.label27.Font = null;
            this.label27.Name = "label27";
            this.toolTipPID.SetToolTip(this.label27, resources.GetString("label27.ToolTip"));
            // 
            // numNoOvershootCount
            // 
            this.numNoOvershootCount.AccessibleDescription = null;
            this.numNoOvershootCount.AccessibleName = null;
            resources.ApplyResources(this.numNoOvershootCount, "numNoOvershootCount");
            this.numNoOvershootCount.Font = null;
            this.numNoOvershootCount.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numNoOvershootCount.Name = "numNoOvershootCount";
            this.toolTipPID.SetToolTip(this.numNoOvershootCount, resources.GetString("numNoOvershootCount.ToolTip"));
            this.numNoOvershootCount.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // label24
            // 
            this.label24.AccessibleDescription = null;
            this.label24.AccessibleName = null;
            resources.ApplyResources(this.label24, "label24");
            this.label24.Font = null;
            this.label24.Name = "label24";
            this.toolTipPID.SetToolTip(this.label24, resources.GetString("label24.ToolTip"));
            // 
            // numNoOvershootAdd
            // 
            this.numNoOvershootAdd.AccessibleDescription = null;
            this.numNoOvershootAdd.AccessibleName = null;
            resources.ApplyResources(this.numNoOvershootAdd, "numNoOvershootAdd");
            this.numNoOvershootAdd.Font = null;
            this.numNoOvershootAdd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numNoOvershootAdd.Name = "numNoOvershootAdd";
            this.toolTipPID.SetToolTip(this.numNoOvershootAdd, resources.GetString("numNoOvershootAdd.ToolTip"));
            this.numNoOvershootAdd.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label23
            // 
            this.label23.AccessibleDescription = null;
            this.label23.AccessibleName = null;
            resources.ApplyResources(this.label23, "label23");
            this.label23.Font = null;
            this.label23.Name = "label23";
            this.toolTipPID.SetToolTip(this.label23, resources.GetString("label23.ToolTip"));
            // 
            // rdoUnOvershoot
            // 
            this.rdoUnOvershoot.AccessibleDescription = null;
            this.rdoUnOvershoot.AccessibleName = null;
            resources.ApplyResources(this.rdoUnOvershoot, "rdoUnOvershoot");
            this.rdoUnOvershoot.BackgroundImage = null;
            this.rdoUnOvershoot.Font = null;
            this.rdoUnOvershoot.Name = "rdoUnOvershoot";
            this.toolTipPID.SetToolTip(this.rdoUnOvershoot, resources.GetString("rdoUnOvershoot.ToolTip"));
            this.rdoUnOvershoot.UseVisualStyleBackColor = true;
            // 
            // rdoEnOvershoot
            // 
            this.rdoEnOvershoot.AccessibleDescription = null;
            this.rdoEnOvershoot.AccessibleName = null;
            resources.ApplyResources(this.rdoEnOvershoot, "rdoEnOvershoot");
            this.rdoEnOvershoot.BackgroundImage = null;
            this.rdoEnOvershoot.Checked = true;
            this.rdoEnOvershoot.Font = null;
            this.rdoEnOvershoot.Name = "rdoEnOvershoot";
            this.rdoEnOvershoot.TabStop = true;
            this.toolTipPID.SetToolTip(this.rdoEnOvershoot, resources.GetString("rdoEnOvershoot.ToolTip"));
            this.rdoEnOvershoot.UseVisualStyleBackColor = true;
            this.rdoEnOvershoot.CheckedChanged += new System.EventHandler(this.rdoEnOvershoot_CheckedChanged);
            // 
            // toolTipPID
            // 
            this.toolTipPID.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // lblParamInfo
            // 
            this.lblParamInfo.AccessibleDescription = null;
            this.lblParamInfo.AccessibleName = null;
            resources.ApplyResources(this.lblParamInfo, "lblParamInfo");
            this.lblParamInfo.Font = null;
            this.lblParamInfo.ForeColor = System.Drawing.Color.Red;
            this.lblParamInfo.Name = "lblParamInfo";
            this.toolTipPID.SetToolTip(this.lblParamInfo, resources.GetString("lblParamInfo.ToolTip"));
            // 
            // lblSuggestionValue
            // 
            this.lblSuggestionValue.AccessibleDescription = null;
            this.lblSuggestionValue.AccessibleName = null;
            resources.ApplyResources(this.lblSuggestionValue, "lblSuggestionValue");
            this.lblSuggestionValue.Font = null;
            this.lblSuggestionValue.Name = "lblSuggestionValue";
            this.toolTipPID.SetToolTip(this.lblSuggestionValue, resources.GetString("lblSuggestionValue.ToolTip"));
            // 
            // PIDConfigForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.lblSuggestionValue);
            this.Controls.Add(this.lblParamInfo);
            this.Controls.Add(this.gBoxOverShoot);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.gboxDirect);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.Icon = null;
            this.Name = "PIDConfigForm";
            this.toolTipPID.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.groupBox4, 0);
            this.Controls.SetChildIndex(this.groupBox5, 0);
            this.Controls.SetChildIndex(this.gboxDirect, 0);
            this.Controls.SetChildIndex(this.groupBox6, 0);
            this.Controls.SetChildIndex(this.groupBox7, 0);
            this.Controls.SetChildIndex(this.gBoxOverShoot, 0);
            this.Controls.SetChildIndex(this.lblParamInfo, 0);
            this.Controls.SetChildIndex(this.lblSuggestionValue, 0);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panelAD.ResumeLayout(false);
            this.panelAD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAD)).EndInit();
            this.panelPIDCfg.ResumeLayout(false);
            this.panelPIDCfg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIntegral)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProportion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDeadSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPIDLimit)).EndInit();
            this.gboxDirect.ResumeLayout(false);
            this.gboxDirect.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelAdvConfig.ResumeLayout(false);
            this.panelAdvConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAdvLowerLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAdvUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAdvDiff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAdvFilterNum)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.gBoxOverShoot.ResumeLayout(false);
            this.gBoxOverShoot.PerformLayout();
            this.panelOvershoot.ResumeLayout(false);
            this.panelOvershoot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNoOvershootCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNoOvershootAdd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.TextBox txtPV;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtParam;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtSV;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numSampleTimer;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numDiff;
        private System.Windows.Forms.NumericUpDown numProportion;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numIntegral;
		private System.Windows.Forms.GroupBox gboxDirect;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.RadioButton rdoPositive;
		private System.Windows.Forms.RadioButton rdoNegative;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panelAdvConfig;
		private System.Windows.Forms.NumericUpDown numAdvLowerLimit;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.NumericUpDown numAdvUpperLimit;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.NumericUpDown numDeadSection;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.NumericUpDown numPIDLimit;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.NumericUpDown numAdvDiff;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.NumericUpDown numAdvFilterNum;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.RadioButton rdoAdvance;
		private System.Windows.Forms.RadioButton rdoCommon;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.RadioButton rdoAutoPID;
		private System.Windows.Forms.RadioButton rdoHandPID;
		private System.Windows.Forms.Panel panelPIDCfg;
		private System.Windows.Forms.GroupBox gBoxOverShoot;
		private System.Windows.Forms.Panel panelOvershoot;
		private System.Windows.Forms.NumericUpDown numNoOvershootCount;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.NumericUpDown numNoOvershootAdd;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.RadioButton rdoUnOvershoot;
		private System.Windows.Forms.RadioButton rdoEnOvershoot;
        private System.Windows.Forms.NumericUpDown numAD;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel panelAD;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ToolTip toolTipPID;
        private System.Windows.Forms.Label lblParamInfo;
        private System.Windows.Forms.Label lblSuggestionValue;
        private System.Windows.Forms.ComboBox combAutoMethod;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox combAutoCtlMode;
        private System.Windows.Forms.Label label28;
    }
}
