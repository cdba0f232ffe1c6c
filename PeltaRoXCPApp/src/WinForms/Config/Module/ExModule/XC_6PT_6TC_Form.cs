/*
 * Edits the configuration of a six-channel temperature module, with a filter setting and a
 * control-template setting per channel. The settings are packed into the first three bytes of
 * ModuleData.ConfigInfo, two channels per byte. InitControl fills the drop-down lists and
 * InitModuleDataToControl unpacks the stored bytes into selections. After that, every selection
 * change repacks all three bytes through GatherModuleDataFromControl. ShowLayout shows the
 * template panel only for the XC_6PT_P and XC_6TC_P module types, and the template bits are read
 * and written only for those types.
 */
namespace PeltaRo.XCPApp.WinForms.Config.Module.ExModule
{
    /// <summary>
    /// 6PT XC-6PT-P 6通道PT温度模块 和  6TC 温度模块编辑类
    /// </summary>
    public class XC_6PT_6TC_Form : BaseExModuleForm
    {
        private System.Windows.Forms.GroupBox gbox6TC_6PT;
        /// <summary>
        /// Holds the six template combo boxes and their labels, so ShowLayout can hide them
        /// together with one Visible flag.
        /// </summary>
        private System.Windows.Forms.Panel panelCtrlTempl;
        private System.Windows.Forms.ComboBox combTC6CtlTempl;
        private System.Windows.Forms.ComboBox combTC1CtlTempl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox combTC5CtlTempl;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox combTC2CtlTempl;
        private System.Windows.Forms.ComboBox combTC4CtlTempl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox combTC3CtlTempl;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.Label label97;
        /// <summary>
        /// The filter combo boxes are numbered by channel; odd channels use bits 2-3 of their byte
        /// and even channels use bits 6-7.
        /// </summary>
        private System.Windows.Forms.ComboBox comb6PT6TC_Filter6;
        private System.Windows.Forms.ComboBox comb6PT6TC_Filter5;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.ComboBox comb6PT6TC_Filter1;
        private System.Windows.Forms.ComboBox comb6PT6TC_Filter2;
        private System.Windows.Forms.ComboBox comb6PT6TC_Filter4;
        private System.Windows.Forms.ComboBox comb6PT6TC_Filter3;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        /// <summary>
        /// 必要的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改发接方法中的内容设计器。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XC_6PT_6TC_Form));
            this.gbox6TC_6PT = new System.Windows.Forms.GroupBox();
            this.panelCtrlTempl = new System.Windows.Forms.Panel();
            this.combTC6CtlTempl = new System.Windows.Forms.ComboBox();
            this.combTC1CtlTempl = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.combTC5CtlTempl = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.combTC2CtlTempl = new System.Windows.Forms.ComboBox();
            this.combTC4CtlTempl = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.combTC3CtlTempl = new System.Windows.Forms.ComboBox();
            this.label62 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.label96 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.comb6PT6TC_Filter6 = new System.Windows.Forms.ComboBox();
            this.comb6PT6TC_Filter5 = new System.Windows.Forms.ComboBox();
            this.label60 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.comb6PT6TC_Filter1 = new System.Windows.Forms.ComboBox();
            this.comb6PT6TC_Filter2 = new System.Windows.Forms.ComboBox();
            this.comb6PT6TC_Filter4 = new System.Windows.Forms.ComboBox();
            this.comb6PT6TC_Filter3 = new System.Windows.Forms.ComboBox();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.gbox6TC_6PT.SuspendLayout();
            this.panelCtrlTempl.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbox6TC_6PT
            // 
            resources.ApplyResources(this.gbox6TC_6PT, "gbox6TC_6PT");
            this.gbox6TC_6PT.Controls.Add(this.panelCtrlTempl);
            this.gbox6TC_6PT.Controls.Add(this.label62);
            this.gbox6TC_6PT.Controls.Add(this.label63);
            this.gbox6TC_6PT.Controls.Add(this.label94);
            this.gbox6TC_6PT.Controls.Add(this.label95);
            this.gbox6TC_6PT.Controls.Add(this.label96);
            this.gbox6TC_6PT.Controls.Add(this.label97);
            this.gbox6TC_6PT.Controls.Add(this.comb6PT6TC_Filter6);
            this.gbox6TC_6PT.Controls.Add(this.comb6PT6TC_Filter5);
            this.gbox6TC_6PT.Controls.Add(this.label60);
            this.gbox6TC_6PT.Controls.Add(this.label61);
            this.gbox6TC_6PT.Controls.Add(this.comb6PT6TC_Filter1);
            this.gbox6TC_6PT.Controls.Add(this.comb6PT6TC_Filter2);
            this.gbox6TC_6PT.Controls.Add(this.comb6PT6TC_Filter4);
            this.gbox6TC_6PT.Controls.Add(this.comb6PT6TC_Filter3);
            this.gbox6TC_6PT.Controls.Add(this.label56);
            this.gbox6TC_6PT.Controls.Add(this.label57);
            this.gbox6TC_6PT.Controls.Add(this.label58);
            this.gbox6TC_6PT.Controls.Add(this.label59);
            this.gbox6TC_6PT.Name = "gbox6TC_6PT";
            this.gbox6TC_6PT.TabStop = false;
            // 
            // panelCtrlTempl
            // 
            resources.ApplyResources(this.panelCtrlTempl, "panelCtrlTempl");
            this.panelCtrlTempl.Controls.Add(this.combTC6CtlTempl);
            this.panelCtrlTempl.Controls.Add(this.combTC1CtlTempl);
            this.panelCtrlTempl.Controls.Add(this.label3);
            this.panelCtrlTempl.Controls.Add(this.label15);
            this.panelCtrlTempl.Controls.Add(this.combTC5CtlTempl);
            this.panelCtrlTempl.Controls.Add(this.label8);
            this.panelCtrlTempl.Controls.Add(this.label4);
            this.panelCtrlTempl.Controls.Add(this.combTC2CtlTempl);
            this.panelCtrlTempl.Controls.Add(this.combTC4CtlTempl);
            this.panelCtrlTempl.Controls.Add(this.label2);
            this.panelCtrlTempl.Controls.Add(this.label1);
            this.panelCtrlTempl.Controls.Add(this.combTC3CtlTempl);
            this.panelCtrlTempl.Name = "panelCtrlTempl";
            // 
            // combTC6CtlTempl
            // 
            resources.ApplyResources(this.combTC6CtlTempl, "combTC6CtlTempl");
            this.combTC6CtlTempl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combTC6CtlTempl.FormattingEnabled = true;
            this.combTC6CtlTempl.Name = "combTC6CtlTempl";
            this.combTC6CtlTempl.SelectedIndexChanged += new System.EventHandler(this.comb6PT6TC_SelectedIndexChanged);
            // 
            // combTC1CtlTempl
            // 
            resources.ApplyResources(this.combTC1CtlTempl, "combTC1CtlTempl");
            this.combTC1CtlTempl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combTC1CtlTempl.FormattingEnabled = true;
            this.combTC1CtlTempl.Name = "combTC1CtlTempl";
            this.combTC1CtlTempl.SelectedIndexChanged += new System.EventHandler(this.comb6PT6TC_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // combTC5CtlTempl
            // 
            resources.ApplyResources(this.combTC5CtlTempl, "combTC5CtlTempl");
            this.combTC5CtlTempl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combTC5CtlTempl.FormattingEnabled = true;
            this.combTC5CtlTempl.Name = "combTC5CtlTempl";
            this.combTC5CtlTempl.SelectedIndexChanged += new System.EventHandler(this.comb6PT6TC_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // combTC2CtlTempl
            // 
            resources.ApplyResources(this.combTC2CtlTempl, "combTC2CtlTempl");
            this.combTC2CtlTempl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combTC2CtlTempl.FormattingEnabled = true;
            this.combTC2CtlTempl.Name = "combTC2CtlTempl";
            this.combTC2CtlTempl.SelectedIndexChanged += new System.EventHandler(this.comb6PT6TC_SelectedIndexChanged);
            // 
            // combTC4CtlTempl
            // 
            resources.ApplyResources(this.combTC4CtlTempl, "combTC4CtlTempl");
            this.combTC4CtlTempl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combTC4CtlTempl.FormattingEnabled = true;
            this.combTC4CtlTempl.Name = "combTC4CtlTempl";
            this.combTC4CtlTempl.SelectedIndexChanged += new System.EventHandler(this.comb6PT6TC_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // combTC3CtlTempl
            // 
            resources.ApplyResources(this.combTC3CtlTempl, "combTC3CtlTempl");
            this.combTC3CtlTempl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combTC3CtlTempl.FormattingEnabled = true;
            this.combTC3CtlTempl.Name = "combTC3CtlTempl";
            this.combTC3CtlTempl.SelectedIndexChanged += new System.EventHandler(this.comb6PT6TC_SelectedIndexChanged);
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // label63
            // 
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            // 
            // label94
            // 
            resources.ApplyResources(this.label94, "label94");
            this.label94.Name = "label94";
            // 
            // label95
            // 
            resources.ApplyResources(this.label95, "label95");
            this.label95.Name = "label95";
            // 
            // label96
            // 
            resources.ApplyResources(this.label96, "label96");
            this.label96.Name = "label96";
            // 
            // label97
            // 
            resources.ApplyResources(this.label97, "label97");
            this.label97.Name = "label97";
            // 
            // comb6PT6TC_Filter6
            // 
            resources.ApplyResources(this.comb6PT6TC_Filter6, "comb6PT6TC_Filter6");
            this.comb6PT6TC_Filter6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comb6PT6TC_Filter6.FormattingEnabled = true;
            this.comb6PT6TC_Filter6.Name = "comb6PT6TC_Filter6";
            this.comb6PT6TC_Filter6.SelectedIndexChanged += new System.EventHandler(this.comb6PT6TC_SelectedIndexChanged);
            // 
            // comb6PT6TC_Filter5
            // 
            resources.ApplyResources(this.comb6PT6TC_Filter5, "comb6PT6TC_Filter5");
            this.comb6PT6TC_Filter5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comb6PT6TC_Filter5.FormattingEnabled = true;
            this.comb6PT6TC_Filter5.Name = "comb6PT6TC_Filter5";
            this.comb6PT6TC_Filter5.SelectedIndexChanged += new System.EventHandler(this.comb6PT6TC_SelectedIndexChanged);
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            // 
            // comb6PT6TC_Filter1
            // 
            resources.ApplyResources(this.comb6PT6TC_Filter1, "comb6PT6TC_Filter1");
            this.comb6PT6TC_Filter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comb6PT6TC_Filter1.FormattingEnabled = true;
            this.comb6PT6TC_Filter1.Name = "comb6PT6TC_Filter1";
            this.comb6PT6TC_Filter1.SelectedIndexChanged += new System.EventHandler(this.comb6PT6TC_SelectedIndexChanged);
            // 
            // comb6PT6TC_Filter2
            // 
            resources.ApplyResources(this.comb6PT6TC_Filter2, "comb6PT6TC_Filter2");
            this.comb6PT6TC_Filter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comb6PT6TC_Filter2.FormattingEnabled = true;
            this.comb6PT6TC_Filter2.Name = "comb6PT6TC_Filter2";
            this.comb6PT6TC_Filter2.SelectedIndexChanged += new System.EventHandler(this.comb6PT6TC_SelectedIndexChanged);
            // 
            // comb6PT6TC_Filter4
            // 
            resources.ApplyResources(this.comb6PT6TC_Filter4, "comb6PT6TC_Filter4");
            this.comb6PT6TC_Filter4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comb6PT6TC_Filter4.FormattingEnabled = true;
            this.comb6PT6TC_Filter4.Name = "comb6PT6TC_Filter4";
            this.comb6PT6TC_Filter4.SelectedIndexChanged += new System.EventHandler(this.comb6PT6TC_SelectedIndexChanged);
            // 
            // comb6PT6TC_Filter3
            // 
            resources.ApplyResources(this.comb6PT6TC_Filter3, "comb6PT6TC_Filter3");
            this.comb6PT6TC_Filter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comb6PT6TC_Filter3.FormattingEnabled = true;
            this.comb6PT6TC_Filter3.Name = "comb6PT6TC_Filter3";
            this.comb6PT6TC_Filter3.SelectedIndexChanged += new System.EventHandler(this.comb6PT6TC_SelectedIndexChanged);
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // XC_6PT_6TC_Form
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gbox6TC_6PT);
            this.Name = "XC_6PT_6TC_Form";
            this.gbox6TC_6PT.ResumeLayout(false);
            this.gbox6TC_6PT.PerformLayout();
            this.panelCtrlTempl.ResumeLayout(false);
            this.panelCtrlTempl.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Only builds the controls; the lists are filled later by InitControl, not here.
        /// </summary>
        public XC_6PT_6TC_Form()
        {
            InitializeComponent();
        }

        public override void GatherModuleDataFromControl()
        {
            // InitModuleDataToControl sets this flag while it changes selections, and each change
            // fires this method through the shared handler; returning early stops half-loaded
            // controls from overwriting ConfigInfo.
            if (IsInitTaging)
                return;
            // The bytes start at zero and are rebuilt from the controls alone, so bits 1 and 5
            // always end up cleared, and so does anything ConfigInfo held before.
            byte firstConfigByte = 0;
            byte secondConfigByte = 0;
            byte thirdConfigByte = 0;

            // Each byte covers two channels: bit 0 is the odd channel's template, bits 2-3 its
            // filter, bit 4 the even channel's template, bits 6-7 its filter. For example, filter
            // 3 and template 1 on channel 1 with filter 1 and template 0 on channel 2 give 1 + 12
            // + 0 + 64 = 77.
            firstConfigByte = (byte)(Common.Utility.SetBits(firstConfigByte, (int)Common.Utility.GetSelectCombVal(comb6PT6TC_Filter1), 2/*bit*/, 2/*lenbit*/));
            firstConfigByte = (byte)(Common.Utility.SetBits(firstConfigByte, (int)Common.Utility.GetSelectCombVal(comb6PT6TC_Filter2), 6/*bit*/, 2/*lenbit*/));

            secondConfigByte = (byte)(Common.Utility.SetBits(secondConfigByte, (int)Common.Utility.GetSelectCombVal(comb6PT6TC_Filter3), 2/*bit*/, 2/*lenbit*/));
            secondConfigByte = (byte)(Common.Utility.SetBits(secondConfigByte, (int)Common.Utility.GetSelectCombVal(comb6PT6TC_Filter4), 6/*bit*/, 2/*lenbit*/));

            thirdConfigByte = (byte)(Common.Utility.SetBits(thirdConfigByte, (int)Common.Utility.GetSelectCombVal(comb6PT6TC_Filter5), 2/*bit*/, 2/*lenbit*/));
            thirdConfigByte = (byte)(Common.Utility.SetBits(thirdConfigByte, (int)Common.Utility.GetSelectCombVal(comb6PT6TC_Filter6), 6/*bit*/, 2/*lenbit*/));

            // Other module types keep the template bits at 0, whatever their hidden combo boxes
            // show.
            switch (ModuleType.Type)
            {
                case PLCExModuleEnum.XC_6PT_P:
                case PLCExModuleEnum.XC_6TC_P:
                    firstConfigByte = (byte)(Common.Utility.SetBits(firstConfigByte, (int)Common.Utility.GetSelectCombVal(combTC1CtlTempl), 0, 1));
                    firstConfigByte = (byte)(Common.Utility.SetBits(firstConfigByte, (int)Common.Utility.GetSelectCombVal(combTC2CtlTempl), 4, 1));

                    secondConfigByte = (byte)(Common.Utility.SetBits(secondConfigByte, (int)Common.Utility.GetSelectCombVal(combTC3CtlTempl), 0, 1));
                    secondConfigByte = (byte)(Common.Utility.SetBits(secondConfigByte, (int)Common.Utility.GetSelectCombVal(combTC4CtlTempl), 4, 1));

                    thirdConfigByte = (byte)(Common.Utility.SetBits(thirdConfigByte, (int)Common.Utility.GetSelectCombVal(combTC5CtlTempl), 0, 1));
                    thirdConfigByte = (byte)(Common.Utility.SetBits(thirdConfigByte, (int)Common.Utility.GetSelectCombVal(combTC6CtlTempl), 4, 1));

                    break;
                default:
                    break;
            }

            // This writes into the existing array in place, so ConfigInfo must already hold at
            // least three bytes.
            this.ModuleData.ConfigInfo[0] = firstConfigByte;
            this.ModuleData.ConfigInfo[1] = secondConfigByte;
            this.ModuleData.ConfigInfo[2] = thirdConfigByte;
        }

        public override void InitModuleDataToControl()
        {
            // With no stored configuration the controls keep their current selections and the flag
            // is never set.
            if (this.ModuleData.ConfigInfo == null)
            {
                return;
            }
            // Set before any selection changes so the SelectedIndexChanged events below do not
            // repack the bytes midway.
            IsInitTaging = true;
            #region Filter
            byte firstConfigByte = this.ModuleData.ConfigInfo[0];
            // GetBits reads the same offsets and widths that GatherModuleDataFromControl writes,
            // so a byte read and written back unchanged yields the same value in those fields.
            Common.Utility.SetCombSelectIndex(this.comb6PT6TC_Filter1, Common.Utility.GetBits(firstConfigByte, 2, 2));
            Common.Utility.SetCombSelectIndex(this.comb6PT6TC_Filter2, Common.Utility.GetBits(firstConfigByte, 6, 2));

            byte secondConfigByte = this.ModuleData.ConfigInfo[1];
            Common.Utility.SetCombSelectIndex(this.comb6PT6TC_Filter3, Common.Utility.GetBits(secondConfigByte, 2, 2));
            Common.Utility.SetCombSelectIndex(this.comb6PT6TC_Filter4, Common.Utility.GetBits(secondConfigByte, 6, 2));

            byte thirdConfigByte = this.ModuleData.ConfigInfo[2];
            Common.Utility.SetCombSelectIndex(this.comb6PT6TC_Filter5, Common.Utility.GetBits(thirdConfigByte, 2, 2));
            Common.Utility.SetCombSelectIndex(this.comb6PT6TC_Filter6, Common.Utility.GetBits(thirdConfigByte, 6, 2));
            #endregion

            #region templ
            // Template selections are restored only for the module types whose template panel
            // ShowLayout makes visible.
            switch (ModuleType.Type)
            {
                case PLCExModuleEnum.XC_6PT_P:
                case PLCExModuleEnum.XC_6TC_P:

                    Common.Utility.SetCombSelectIndex(this.combTC1CtlTempl, Common.Utility.GetBits(firstConfigByte, 0, 1));
                    Common.Utility.SetCombSelectIndex(this.combTC2CtlTempl, Common.Utility.GetBits(firstConfigByte, 4, 1));

                    Common.Utility.SetCombSelectIndex(this.combTC3CtlTempl, Common.Utility.GetBits(secondConfigByte, 0, 1));
                    Common.Utility.SetCombSelectIndex(this.combTC4CtlTempl, Common.Utility.GetBits(secondConfigByte, 4, 1));

                    Common.Utility.SetCombSelectIndex(this.combTC5CtlTempl, Common.Utility.GetBits(thirdConfigByte, 0, 1));
                    Common.Utility.SetCombSelectIndex(this.combTC6CtlTempl, Common.Utility.GetBits(thirdConfigByte, 4, 1));
                    break;
                default:
                    break;
            }
            #endregion
            // Cleared only after all twelve selections are set, so later user changes repack
            // ConfigInfo again.
            IsInitTaging = false;
        }

        /// <summary>
        /// All twelve combo boxes share this handler, so any single change rebuilds all three
        /// configuration bytes.
        /// </summary>
        private void comb6PT6TC_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.GatherModuleDataFromControl();
        }


        /// <summary>
        /// The filter and template lists must be filled here before InitModuleDataToControl can
        /// select items by index.
        /// </summary>
        public override void InitControl()
        {
            PLCConfigBaseForm.InitFilterComb(comb6PT6TC_Filter1);
            PLCConfigBaseForm.InitFilterComb(comb6PT6TC_Filter2);
            PLCConfigBaseForm.InitFilterComb(comb6PT6TC_Filter3);
            PLCConfigBaseForm.InitFilterComb(comb6PT6TC_Filter4);
            PLCConfigBaseForm.InitFilterComb(comb6PT6TC_Filter5);
            PLCConfigBaseForm.InitFilterComb(comb6PT6TC_Filter6);

            PLCConfigBaseForm.InitTemplComb(this.combTC1CtlTempl);
            PLCConfigBaseForm.InitTemplComb(this.combTC2CtlTempl);
            PLCConfigBaseForm.InitTemplComb(this.combTC3CtlTempl);
            PLCConfigBaseForm.InitTemplComb(this.combTC4CtlTempl);
            PLCConfigBaseForm.InitTemplComb(this.combTC5CtlTempl);
            PLCConfigBaseForm.InitTemplComb(this.combTC6CtlTempl);
        }

        /// <summary>
        /// Only the template panel's visibility depends on module type; the filter combo boxes stay
        /// visible for every type.
        /// </summary>
        public override void ShowLayout()
        {
            this.panelCtrlTempl.Visible = (this.ModuleType.Type == PLCExModuleEnum.XC_6PT_P ||
                this.ModuleType.Type == PLCExModuleEnum.XC_6TC_P);
        }
    }
}
