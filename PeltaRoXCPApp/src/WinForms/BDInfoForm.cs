/*
 * Shows a PLC's expansion-board details in a single form instance whose tabs stand for up to two
 * boards. InitBDInfoPanel names the tabs from BDConfig and BDConfig2 and removes the second tab
 * when BDData2Enable is false. It reads board data only when the first board's config is neither
 * None nor SerialPort. ReadBDInfo fills one shared set of labels for the selected tab's board and
 * moves panel1 onto that tab, and each tab switch repeats the read. Neither the constructor nor
 * the empty Load handler calls InitBDInfoPanel, so a caller runs it after GetInstance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using static PeltaRo.XCPApp.Common.MultiLanguage;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    public partial class BDInfoForm : Form
    {
        private PLC thisPLC = null;
        /// <summary>
        /// Holds the single open instance; GetInstance rebuilds it only after it is closed and
        /// disposed.
        /// </summary>
        private static BDInfoForm _BDInfoForm = null;
        private TabPage Page2;

        /// <summary>
        /// A live instance is returned as is, so a PLC passed later is ignored until that form is
        /// disposed.
        /// </summary>
        public static BDInfoForm GetInstance(PLC mPLC)
        {
            if (_BDInfoForm == null || _BDInfoForm.IsDisposed)
            {
                _BDInfoForm = new BDInfoForm(mPLC);
            }
            return _BDInfoForm;
        }

        private BDInfoForm(PLC mPLC)
        {
            InitializeComponent();
            this.thisPLC = mPLC;
        }

        private void BDInfoForm_Load(object sender, EventArgs e)
        {

        }

        public void InitBDInfoPanel()
        {
            #region tabCtl
            // Page2 is passed by ref so SetTabCtl can assign it; the lines below read Page2.Text
            // and need it set.
            ConfigBDForm.SetTabCtl(this.tabCtl, ref Page2, this.thisPLC);
            if (thisPLC.Data.BDConfig2 == BDConfigEnum.None)
            {
                Page2.Text             = LangBDInfoForm.BDNone;
            }
            else if (thisPLC.Data.BDConfig2 == BDConfigEnum.SerialPort)
            {
                Page2.Text             = LangBDInfoForm.BDSerialPort;
            }
            else
            {
                Page2.Text             = thisPLC.Data.BDConfig2.ToString().Replace("_", "-");
            }
            if (!thisPLC.Data.BDData2Enable(thisPLC))
            {
                // The count check keeps a second call from removing the tab again.
                if (tabCtl.TabPages.Count == 2)
                {
                    tabCtl.TabPages.Remove(this.Page2);
                }
            }
            #endregion

            if (thisPLC.Data.BDConfig == BDConfigEnum.None)
            {
                tabCtl.TabPages[0].Text = LangBDInfoForm.BDNone;
                panel1.Visible = false;
            }
            else if (thisPLC.Data.BDConfig == BDConfigEnum.SerialPort)
            {
                tabCtl.TabPages[0].Text = LangBDInfoForm.BDSerialPort;
                panel1.Visible = false;
            }
            else
            {
                tabCtl.TabPages[0].Text = thisPLC.Data.BDConfig.ToString().Replace("_", "-");
                panel1.Visible = true;
                ReadBDInfo();
            }
        }

        private void ReadBDInfo()
        {
            #region --- 获取拓展板数据 ---
            PLCModuleStruct module885 = new PLCModuleStruct();
            // The Page2 tab reads the BD2Info slot, and any other tab reads BDInfo.
            SpecRegAddrEnum phySlot = (SpecRegAddrEnum)(tabCtl.SelectedTab == this.Page2 ? SpecRegAddrEnum.BD2Info : SpecRegAddrEnum.BDInfo);
            if (module885.InitModuleInfo(thisPLC,phySlot))
            {
                lblInPointNum.Text = module885.GetInBitNum().ToString();
                lblOutPointNum.Text = module885.GetOutBitNum().ToString();

                lblInByteNum.Text = module885.GetInByteNum().ToString();
                lblOutByteNum.Text = module885.GetOutByteNum().ToString();

                lblAddrLen.Text = module885.GetAddrLen().ToString();

                lblMainVersion.Text = module885.GetMainVersion().ToString();
                lblSubVersion.Text = module885.GetSubVersion().ToString();

                lblInfo.Text = module885.GetBDModuleOEMInfo();

            }
            else
            {
                // When InitModuleInfo fails, the labels are cleared so no values from another
                // board remain.
                lblInPointNum.Text = "";
                lblOutPointNum.Text = "";

                lblInByteNum.Text = "";
                lblOutByteNum.Text = "";

                lblAddrLen.Text = "";

                lblMainVersion.Text = "";
                lblSubVersion.Text = "";

                lblInfo.Text = "";
            }
            // Both tabs share one panel, so it is moved under the selected tab to show there.
            this.panel1.Parent  = (Control)this.tabCtl.SelectedTab;
            #endregion

          
        }

        /// <summary>
        /// Re-reads on every switch, because the data shown depends on which tab is selected.
        /// </summary>
        private void tabCtl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReadBDInfo();
        }

      
    }
}
