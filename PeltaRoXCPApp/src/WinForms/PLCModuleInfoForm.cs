/*
 * Shows the expansion modules found on the connected PLC, one row each. InitModuleInfoPanel checks
 * up to seven module slots in order. For each slot it reads the status registers, and for a
 * present module also the information block, before adding a row. The first communication failure
 * ends the scan and adds an error row. GetInstance keeps one panel, bound to the PLC it was first
 * built with.
 */
using System;
using System.Windows.Forms;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.XCPLC;

namespace PeltaRo.XCPApp.WinForms
{
    /// <summary>
    /// PLC信息窗口中的扩展模块面板：读出7个扩展模块的状态(每个8个寄存器)和信息(每个20个寄存器)，
    /// 列出存在的模块。
    /// </summary>
    public class PLCModuleInfoForm : Form
    {
        private const int ModuleCount = 7;
        private static PLCModuleInfoForm _PLCModuleInfoForm;
        private PLC thisPLC;
        private ListView lstModule;

        /// <summary>
        /// mPLC is used only when a new instance is built, as for the other panels.
        /// </summary>
        public static PLCModuleInfoForm GetInstance(PLC mPLC)
        {
            if (_PLCModuleInfoForm == null || _PLCModuleInfoForm.IsDisposed)
            {
                _PLCModuleInfoForm = new PLCModuleInfoForm(mPLC);
            }
            return _PLCModuleInfoForm;
        }

        private PLCModuleInfoForm(PLC mPLC)
        {
            InitializeComponent();
            thisPLC = mPLC;
        }

        private void InitializeComponent()
        {
            this.lstModule = new ListView();
            this.SuspendLayout();
            this.lstModule.Dock = DockStyle.Fill;
            this.lstModule.View = View.Details;
            this.lstModule.FullRowSelect = true;
            this.lstModule.Columns.Add("No.", 40);
            this.lstModule.Columns.Add("Module", 150);
            this.lstModule.Columns.Add("In", 50);
            this.lstModule.Columns.Add("Out", 50);
            this.lstModule.Columns.Add("Version", 70);
            this.lstModule.Name = "lstModule";
            this.Controls.Add(this.lstModule);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "PLCModuleInfoForm";
            this.ResumeLayout(false);
        }

        public void InitModuleInfoPanel()
        {
            lstModule.Items.Clear();
            ErrCodeEnum E = ErrCodeEnum.OK;
            // With E in the loop condition, the first failure ends the scan even though the body
            // uses continue.
            for (int i = 0; i < ModuleCount && E == ErrCodeEnum.OK; i++)
            {
                PLCModuleStruct Module = new PLCModuleStruct();
                Module.InitStruct();
                // Slot i's status starts 8·i registers after Mdoule1Status and its information
                // block 20·i after Module1Info. For example, the third slot (i = 2) is at +16 and
                // +40.
                E = thisPLC.Comms.ReadPLCReg((int)SpecRegAddrEnum.Mdoule1Status + i * 8, 8, out Module.Status);
                if (E != ErrCodeEnum.OK || !Module.IsExist)
                {
                    // An absent module is skipped and the scan moves on. A failed read also
                    // reaches continue, but the loop condition then stops the scan.
                    continue;
                }
                if (!Module.InitModuleInfo(thisPLC, (SpecRegAddrEnum)((int)SpecRegAddrEnum.Module1Info + i * 20)))
                {
                    // InitModuleInfo reports only true or false, so a general error code stands in
                    // for the failure.
                    E = ErrCodeEnum.Common;
                    break;
                }
                lstModule.Items.Add(new ListViewItem(new string[] { (i + 1).ToString(), Module.GetExModuleOEMInfo(),
                    Module.GetInBitNum().ToString(), Module.GetOutBitNum().ToString(),
                    Module.GetMainVersion() + "." + Module.GetSubVersion() }));
            }
            // Rows added before a failure stay, and the error row is appended below them.
            if (E != ErrCodeEnum.OK)
            {
                lstModule.Items.Add(new ListViewItem(new string[] { "", MultiLanguage.ErrString(E) }));
            }
            else if (lstModule.Items.Count == 0)
            {
                // The "no module" row appears only when every read succeeded and no slot held a
                // module.
                lstModule.Items.Add(new ListViewItem(new string[] { "", MultiLanguage.LangPLCModuleInfoForm.NoModule }));
            }
        }
    }
}
