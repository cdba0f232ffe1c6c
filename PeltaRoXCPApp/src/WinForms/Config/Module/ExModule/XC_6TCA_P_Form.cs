/*
 * Lays out six thermocouple rows, each with lists for thermocouple type, control mode and filter,
 * and binds every list to bits of the module's configuration bytes through Cfg entries. Any
 * selection change calls GatherModuleDataFromControl, which writes the current choices back into
 * the module data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module.ExModule
{
    /// <summary>
    /// 6通道热电偶模块 XC-6TCA-P：控制方式与滤波的位置同 XC_6PT_6TC_Form 的 "_P" 型
    /// （字节0-2，每字节两通道：位0控制方式、位2-3滤波，高通道偏移4），
    /// 另加热电偶类型，放在字节3-5（每通道4位，低通道在低4位）。
    /// </summary>
    public class XC_6TCA_P_Form : BaseExModuleForm
    {
        private const int ChannelNum = 6;
        private System.ComponentModel.IContainer components = null;
        private GroupBox gbox6TCA;
        private ComboBox[] combTCType;
        private ComboBox[] combCtlTempl;
        private ComboBox[] combFilter;

        public XC_6TCA_P_Form()
        {
            InitializeComponent();
        }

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
            this.gbox6TCA = new GroupBox();
            this.combTCType = new ComboBox[ChannelNum];
            this.combCtlTempl = new ComboBox[ChannelNum];
            this.combFilter = new ComboBox[ChannelNum];
            this.gbox6TCA.SuspendLayout();
            this.SuspendLayout();
            for (int i = 0; i < ChannelNum; i++)
            {
                Label lbl = new Label();
                lbl.Location = new Point(10, 23 + i * 28);
                lbl.Size = new Size(50, 20);
                lbl.Text = "TC" + (i + 1);
                this.gbox6TCA.Controls.Add(lbl);
                this.combTCType[i] = NewComb(70, 20 + i * 28);
                this.combCtlTempl[i] = NewComb(180, 20 + i * 28);
                this.combFilter[i] = NewComb(290, 20 + i * 28);
            }
            this.gbox6TCA.Dock = DockStyle.Fill;
            this.gbox6TCA.Name = "gbox6TCA";
            this.gbox6TCA.TabStop = false;
            this.ClientSize = new Size(410, 210);
            this.Controls.Add(this.gbox6TCA);
            this.Name = "XC_6TCA_P_Form";
            this.gbox6TCA.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each list is added to the group box and wired to the shared handler here, so creating it
        /// is enough for it to take part in gathering.
        /// </summary>
        private ComboBox NewComb(int x, int y)
        {
            ComboBox comb = new ComboBox();
            comb.DropDownStyle = ComboBoxStyle.DropDownList;
            comb.Location = new Point(x, y);
            comb.Size = new Size(100, 20);
            comb.SelectedIndexChanged += new EventHandler(this.comb_SelectedIndexChanged);
            this.gbox6TCA.Controls.Add(comb);
            return comb;
        }

        public override void InitCfgArray()
        {
            CfgArray = new List<Cfg>();
            for (int i = 0; i < ChannelNum; i++)
            {
                // Example for index 3 (TC4): control mode at byte 1 bit 4, filter at byte 1 bits
                // 6-7, thermocouple type at byte 4 bits 4-7.
                CfgArray.Add(Cfg.Create(Cfg.CombType.TemplTime, combCtlTempl[i], i / 2, (i % 2) * 4, 1));
                CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combFilter[i], i / 2, (i % 2) * 4 + 2, 2));
                CfgArray.Add(Cfg.Create(Cfg.CombType.TC, combTCType[i], 3 + i / 2, (i % 2) * 4, 4));
            }
        }

        private void comb_SelectedIndexChanged(object sender, EventArgs e)
        {
            GatherModuleDataFromControl();
        }
    }
}
