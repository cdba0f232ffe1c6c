/*
 * Lays out eight analog input rows, each with a mode list (voltage or current), a range list and a
 * filter list, and binds every list to configuration bits through Cfg entries. Changing a mode
 * rebuilds that row's range list before the data is gathered again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PeltaRo.XCPApp.WinForms.Config.Module.ExModule
{
    /// <summary>
    /// 8通道模拟量输入模块（XC-8AD、XC-8AD-B）。每通道与 XC_4AD2DA_Form 的输入通道相同：
    /// 位0量程、位1方式（电压/电流）、位2-3滤波，每字节两个通道（高通道偏移4）。
    /// </summary>
    public class XC_8AD_Form : BaseExModuleForm
    {
        private const int ChannelNum = 8;
        private System.ComponentModel.IContainer components = null;
        private GroupBox gbox8AD;
        private ComboBox[] combSelMode;
        private ComboBox[] combVal;
        private ComboBox[] combFilter;

        public XC_8AD_Form()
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
            this.gbox8AD = new GroupBox();
            this.combSelMode = new ComboBox[ChannelNum];
            this.combVal = new ComboBox[ChannelNum];
            this.combFilter = new ComboBox[ChannelNum];
            this.gbox8AD.SuspendLayout();
            this.SuspendLayout();
            for (int i = 0; i < ChannelNum; i++)
            {
                Label lbl = new Label();
                lbl.Location = new Point(10, 23 + i * 28);
                lbl.Size = new Size(50, 20);
                lbl.Text = "AD" + (i + 1);
                this.gbox8AD.Controls.Add(lbl);
                this.combSelMode[i] = NewComb(70, 20 + i * 28);
                this.combSelMode[i].SelectedIndexChanged += new EventHandler(this.combSelMode_SelectedIndexChanged);
                this.combVal[i] = NewComb(180, 20 + i * 28);
                this.combFilter[i] = NewComb(290, 20 + i * 28);
            }
            this.gbox8AD.Dock = DockStyle.Fill;
            this.gbox8AD.Name = "gbox8AD";
            this.gbox8AD.TabStop = false;
            this.ClientSize = new Size(410, 260);
            this.Controls.Add(this.gbox8AD);
            this.Name = "XC_8AD_Form";
            this.gbox8AD.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ComboBox NewComb(int x, int y)
        {
            ComboBox comb = new ComboBox();
            comb.DropDownStyle = ComboBoxStyle.DropDownList;
            comb.Location = new Point(x, y);
            comb.Size = new Size(100, 20);
            comb.SelectedIndexChanged += new EventHandler(this.comb_SelectedIndexChanged);
            this.gbox8AD.Controls.Add(comb);
            return comb;
        }

        public override void InitCfgArray()
        {
            CfgArray = new List<Cfg>();
            // 方式项在前，设置方式时会重建量程列表，之后才设置量程
            for (int i = 0; i < ChannelNum; i++)
            {
                // Example for index 5 (AD6): mode at byte 2 bit 5, range at byte 2 bit 4 and
                // filter at byte 2 bits 6-7.
                CfgArray.Add(Cfg.Create(Cfg.CombType.Elec_Vol, combSelMode[i], combVal[i], i / 2, (i % 2) * 4 + 1, 1));
            }
            for (int i = 0; i < ChannelNum; i++)
            {
                CfgArray.Add(Cfg.Create(Cfg.CombType.NULL, combVal[i], i / 2, (i % 2) * 4, 1));
                CfgArray.Add(Cfg.Create(Cfg.CombType.Filter, combFilter[i], i / 2, (i % 2) * 4 + 2, 2));
            }
        }

        /// <summary>
        /// Runs for every list; mode lists also carry the mode handler, added after this one.
        /// </summary>
        private void comb_SelectedIndexChanged(object sender, EventArgs e)
        {
            GatherModuleDataFromControl();
        }

        /// <summary>
        /// 方式 0 为电压量程，其它为电流量程；Tag 是对应的量程框
        /// </summary>
        private void combSelMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comb = (ComboBox)sender;
            // The range list is refilled each time the mode changes, with voltage ranges for index
            // 0 and current ranges for any other index.
            if (comb.SelectedIndex == 0)
            {
                PLCConfigBaseForm.InitVolComb((ComboBox)comb.Tag);
            }
            else
            {
                PLCConfigBaseForm.InitElecComb((ComboBox)comb.Tag);
            }
            // Handlers run in the order they were added, so a mode change gathers once before the
            // range list is rebuilt and once after; this second pass stores the refreshed range.
            GatherModuleDataFromControl();
        }
    }
}
