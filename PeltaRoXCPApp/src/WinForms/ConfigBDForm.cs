/*
 * Edits the configuration of up to two expansion boards: a board type per slot plus a block of
 * configuration bytes. PLCDataToTempData copies PLC.Data into the temp arrays. InitBDPanel fills
 * the combos and docks one editor form per slot. The user's edits change the temp copies.
 * TempDataToPLCData copies them back, while ReadDataFromPLC and WriteDataToPLC exchange the bytes
 * with the device registers. GetInstance reuses one shared form and replaces its static PLC on
 * every call. PLCDataToTempData must run before the other public methods, because tmpBDData starts
 * out holding nulls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms.Config.Module.BDModule;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// 配置页：BD板。第一页为 BD（BDConfig/BDData），第二页为 BD2（BDConfig2/BDData2，仅部分机型）。
    /// 选择板卡类型后在下方显示该板的配置窗口，配置字节在暂存的 PLCModuleStruct 中编辑。
    /// </summary>
    public class ConfigBDForm : Form
    {
        private static ConfigBDForm _ConfigBDForm = null;
        private static PLC thisPLC = null;
        /// <summary>
        /// Register addresses indexed by slot, where 0 is the first board and 1 is the second;
        /// BDInfoAddr uses the same indexing.
        /// </summary>
        private static readonly int[] BDAddr = { (int)SpecRegAddrEnum.BDModuleConfigInfo, (int)SpecRegAddrEnum.BDModule2ConfigInfo };
        private static readonly SpecRegAddrEnum[] BDInfoAddr = { SpecRegAddrEnum.BDInfo, SpecRegAddrEnum.BD2Info };

        private System.ComponentModel.IContainer components = null;
        private TabControl tabCtl;
        private TabPage Page2;
        /// <summary>
        /// All per-slot arrays hold two entries. The Tag of each combo holds its slot index so the
        /// shared handler knows which slot changed.
        /// </summary>
        private ComboBox[] combBD = new ComboBox[2];
        private Panel[] panelBD = new Panel[2];
        private BaseBDModuleForm[] BDForm = new BaseBDModuleForm[2];

        /// <summary>
        /// Working copies that the editors change. PLC.Data changes only through TempDataToPLCData.
        /// </summary>
        private BDConfigEnum[] tmpBDConfig = new BDConfigEnum[2];
        private PLCModuleStruct[] tmpBDData = new PLCModuleStruct[2];

        public static ConfigBDForm GetInstance(PLC mPLC)
        {
            // A new form is built only when none exists or the host has disposed the old one.
            if (_ConfigBDForm == null || _ConfigBDForm.IsDisposed)
            {
                _ConfigBDForm = new ConfigBDForm();
            }
            // The PLC is replaced even when the form is reused, so every later call works on the
            // most recently passed PLC.
            thisPLC = mPLC;
            return _ConfigBDForm;
        }

        private ConfigBDForm()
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
            this.tabCtl = new TabControl();
            this.SuspendLayout();
            for (int i = 0; i < 2; i++)
            {
                TabPage page = new TabPage("BD" + (i == 0 ? "" : "2"));
                combBD[i] = new ComboBox();
                combBD[i].DropDownStyle = ComboBoxStyle.DropDownList;
                combBD[i].Location = new Point(8, 8);
                combBD[i].Size = new Size(200, 20);
                combBD[i].Tag = i;
                combBD[i].SelectedIndexChanged += new EventHandler(this.combBD_SelectedIndexChanged);
                panelBD[i] = new Panel();
                panelBD[i].Location = new Point(0, 36);
                panelBD[i].Size = new Size(440, 320);
                page.Controls.Add(combBD[i]);
                page.Controls.Add(panelBD[i]);
                this.tabCtl.TabPages.Add(page);
            }
            this.tabCtl.Dock = DockStyle.Fill;
            this.tabCtl.Name = "tabCtl";
            this.ClientSize = new Size(460, 400);
            this.Controls.Add(this.tabCtl);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ConfigBDForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 第二页（BD2）只在支持第二块板的机型上显示；第一次调用时记下第二页。
        /// </summary>
        public static void SetTabCtl(TabControl tabCtl, ref TabPage Page2, PLC mPLC)
        {
            // The second page is remembered while it is still at index 1, so it can be re-added
            // after being removed. The first call therefore needs both pages present.
            if (Page2 == null)
            {
                Page2 = tabCtl.TabPages[1];
            }
            bool enable = mPLC.Data.BDData2Enable(mPLC);
            // Pages are added or removed only when their presence differs from the enable state,
            // which prevents duplicate pages.
            if (enable && !tabCtl.TabPages.Contains(Page2))
            {
                tabCtl.TabPages.Add(Page2);
            }
            else if (!enable && tabCtl.TabPages.Contains(Page2))
            {
                tabCtl.TabPages.Remove(Page2);
            }
        }

        public void PLCDataToTempData()
        {
            tmpBDConfig[0] = thisPLC.Data.BDConfig;
            tmpBDConfig[1] = thisPLC.Data.BDConfig2;
            tmpBDData[0] = thisPLC.Data.BDData.Copy();
            tmpBDData[1] = thisPLC.Data.BDData2.Copy();
        }

        public void InitBDPanel()
        {
            SetTabCtl(tabCtl, ref Page2, thisPLC);
            for (int i = 0; i < 2; i++)
            {
                // The combo is rebuilt on every call. Each item's Value is the BDConfigEnum
                // number, which ShowBD uses to select the stored type.
                combBD[i].Items.Clear();
                ItemStruct item;
                item.Name = MultiLanguage.LangBDInfoForm.BDNone;
                item.Value = (int)BDConfigEnum.None;
                combBD[i].Items.Add(item);
                item.Name = MultiLanguage.LangBDInfoForm.BDSerialPort;
                item.Value = (int)BDConfigEnum.SerialPort;
                combBD[i].Items.Add(item);
                foreach (BaseBDModuleForm.BDModuleTypeStruct t in BaseBDModuleForm.ModuleTypeArr)
                {
                    item.Name = t.UserSeeName;
                    item.Value = (int)t.Type;
                    combBD[i].Items.Add(item);
                }
                // Both slots are shown even when the second page is hidden.
                ShowBD(i);
            }
        }

        /// <summary>
        /// 按暂存的板卡类型选中下拉项并显示该板的配置窗口
        /// </summary>
        private void ShowBD(int i)
        {
            // With Tag set to null, the SelectedIndexChanged handler returns early during this
            // programmatic selection. Otherwise it would clear the config bytes and call ShowBD
            // again.
            combBD[i].Tag = null;
            Utility.SetCombSelectIndex(combBD[i], (int)tmpBDConfig[i]);
            combBD[i].Tag = i;
            if (BDForm[i] != null)
            {
                // The previous editor is disposed before a new one is created, so only one editor
                // per slot stays docked.
                BDForm[i].Dispose();
                BDForm[i] = null;
            }
            // CreateForm can return null, in which case the panel is left without an editor.
            BDForm[i] = BaseBDModuleForm.CreateForm(tmpBDConfig[i]);
            if (BDForm[i] != null)
            {
                // The editor receives the temp struct itself rather than a copy, so its edits land
                // directly in tmpBDData.
                BDForm[i].ModuleData = tmpBDData[i];
                BDForm[i].InitModuleDataToControl();
                Utility.FormDockToPanel(BDForm[i], panelBD[i], true);
            }
        }

        /// <summary>
        /// 用户改选板卡类型时配置字节清零
        /// </summary>
        private void combBD_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comb = (ComboBox)sender;
            if (comb.Tag == null)
            {
                return;
            }
            int i = (int)comb.Tag;
            tmpBDConfig[i] = (BDConfigEnum)Utility.GetSelectCombVal(comb);
            // Changing the type zeroes the config bytes so old bytes are not read under the new
            // board type. The array keeps its length.
            Array.Clear(tmpBDData[i].ConfigInfo, 0, tmpBDData[i].ConfigInfo.Length);
            ShowBD(i);
        }

        public bool TempDataToPLCData()
        {
            thisPLC.Data.BDConfig = tmpBDConfig[0];
            thisPLC.Data.BDData = tmpBDData[0].Copy();
            thisPLC.Data.BDConfig2 = tmpBDConfig[1];
            thisPLC.Data.BDData2 = tmpBDData[1].Copy();
            return true;
        }

        private int BDCount
        {
            // Returns 2 when the second board is enabled for this model and 1 otherwise, so read
            // and write touch slot 1 only when it is supported.
            get { return thisPLC.Data.BDData2Enable(thisPLC) ? 2 : 1; }
        }

        /// <summary>
        /// 读板卡信息识别类型（识别不出时保持所选类型），再读配置字节
        /// </summary>
        public bool ReadDataFromPLC()
        {
            for (int i = 0; i < BDCount; i++)
            {
                PLCModuleStruct info = new PLCModuleStruct();
                BaseBDModuleForm.BDModuleTypeStruct t;
                // The stored type is overwritten only when the info read succeeds and the type is
                // recognised. Otherwise the user's selection stays.
                if (info.InitModuleInfo(thisPLC, BDInfoAddr[i]) && BaseBDModuleForm.GetBDModuleType(info.GetModuleInfo(), out t))
                {
                    tmpBDConfig[i] = t.Type;
                }
                byte[] val;
                // The byte length is halved to get a count of 16-bit registers; for example, 20
                // bytes are read as 10 registers. On failure the method returns at once, and slot
                // 0 may already have been updated.
                if (thisPLC.Comms.ReadPLCReg(BDAddr[i], tmpBDData[i].ConfigInfo.Length / 2, out val) != ErrCodeEnum.OK)
                {
                    return false;
                }
                tmpBDData[i].ConfigInfo = val;
                ShowBD(i);
            }
            return true;
        }

        public bool WriteDataToPLC()
        {
            for (int i = 0; i < BDCount; i++)
            {
                // The register write is skipped when the type is not above Uart1, and that slot
                // counts as success. Short-circuit evaluation means the write runs only for higher
                // types.
                if (tmpBDConfig[i] > BDConfigEnum.Uart1 &&
                    thisPLC.Comms.WritePLCReg(BDAddr[i], tmpBDData[i].ConfigInfo.Length / 2, tmpBDData[i].ConfigInfo) != ErrCodeEnum.OK)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
